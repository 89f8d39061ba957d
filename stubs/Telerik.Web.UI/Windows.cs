// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// RadWindowManager shows RadAlert messages as a dialog box in the page and holds RadWindows.
// A RadWindow is a hidden box (an iframe for NavigateUrl, or its ContentTemplate) that scripts
// open with $find(clientId).show() and close with .close(); VisibleOnPageLoad shows it at once.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true), PersistChildren(false)]
    public class RadWindowManager : WebControl
    {
        readonly RadWindowCollection _windows;
        readonly List<string> _alerts = new List<string>();

        public RadWindowManager() { _windows = new RadWindowCollection(this); }

        /// <summary>
        /// Skin is stored but never read in this stub, so every skin renders with the same inline
        /// styles; in Telerik the Skin property picks the control's visual look.
        /// </summary>
        public string Skin { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadWindowCollection Windows { get { return _windows; } }

        /// <summary>Shows a message box (text may hold HTML) with an OK button; clientCallBackFunction,
        /// when given, is the name of a script function called when it is closed.</summary>
        public void RadAlert(string text, Unit width, Unit height, string title, string clientCallBackFunction, string imgUrl = null)
        {
            string id = ClientID + "_alert" + _alerts.Count;
            string close = "document.getElementById('" + id + "').style.display='none';" +
                (string.IsNullOrEmpty(clientCallBackFunction) ? "" : "if(window['" + Util.Js(clientCallBackFunction) + "'])window['" + Util.Js(clientCallBackFunction) + "'](true);");
            string img = string.IsNullOrEmpty(imgUrl) ? "" :
                "<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(imgUrl.Replace("//", "/"))) + "\" alt=\"\" style=\"vertical-align:middle;margin-right:8px\" />";
            _alerts.Add("<div id=\"" + id + "\" class=\"RadAlert\" role=\"alertdialog\" style=\"position:fixed;top:80px;left:50%;transform:translateX(-50%);" +
                "min-width:" + (width.IsEmpty ? "300px" : width.ToString()) + ";min-height:" + (height.IsEmpty ? "0" : height.ToString()) +
                ";background:#fff;border:1px solid #888;box-shadow:0 2px 10px rgba(0,0,0,.3);z-index:4000\">" +
                "<div class=\"rwTitlebar\" style=\"background:#e8e8e8;padding:4px 8px;font-weight:bold\">" + HttpUtility.HtmlEncode(title ?? "") + "</div>" +
                "<div class=\"rwDialogText\" style=\"padding:10px\">" + img + (text ?? "") + "</div>" +
                "<div style=\"text-align:center;padding:6px\"><button type=\"button\" onclick=\"" + HttpUtility.HtmlAttributeEncode(close) + "\">OK</button></div></div>");
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            foreach (var a in _alerts) writer.Write(a);
        }
    }

    public class RadWindowCollection : Collection<RadWindow>
    {
        readonly Control _owner;
        internal RadWindowCollection(Control owner) { _owner = owner; }
        protected override void InsertItem(int index, RadWindow item) { base.InsertItem(index, item); _owner.Controls.Add(item); }
    }

    public class RadWindow : WebControl
    {
        Control _content;

        /// <summary>
        /// As with the manager, Skin is kept and ignored here, while Telerik applies the named skin
        /// to the window.
        /// </summary>
        public string Skin { get; set; }

        public string Title { get { return (string)ViewState["Title"] ?? ""; } set { ViewState["Title"] = value; } }

        /// <summary>Page shown in the window (loaded when the window opens).</summary>
        public string NavigateUrl { get { return (string)ViewState["NavigateUrl"] ?? ""; } set { ViewState["NavigateUrl"] = value; } }

        /// <summary>Show the window when the page loads.</summary>
        public bool VisibleOnPageLoad
        {
            get { object o = ViewState["VisibleOnPageLoad"]; return o != null && (bool)o; }
            set { ViewState["VisibleOnPageLoad"] = value; }
        }

        /// <summary>Grey out the page behind the window while it is open.</summary>
        public bool Modal { get; set; }

        /// <summary>Name of a script function called as fn(window, args) when the window closes.</summary>
        public string OnClientClose { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateInstance(TemplateInstance.Single), Browsable(false)]
        public ITemplate ContentTemplate { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (ContentTemplate != null)
            {
                _content = new PlaceHolder { ID = ID + "_C" };
                ContentTemplate.InstantiateIn(_content);
                Controls.Add(_content);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Util.RegisterClientRegistry(this);
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "RadWindow" + (string.IsNullOrEmpty(CssClass) ? "" : " " + CssClass));
            if (Modal) writer.AddAttribute("data-modal", "true");
            if (!string.IsNullOrEmpty(OnClientClose)) writer.AddAttribute("data-onclose", OnClientClose);
            writer.AddStyleAttribute("display", VisibleOnPageLoad ? "block" : "none");
            writer.AddStyleAttribute("position", "fixed");
            writer.AddStyleAttribute("top", "40px");
            writer.AddStyleAttribute("left", "50%");
            writer.AddStyleAttribute("transform", "translateX(-50%)");
            writer.AddStyleAttribute("width", Width.IsEmpty ? "600px" : Width.ToString());
            writer.AddStyleAttribute("height", Height.IsEmpty ? "400px" : Height.ToString());
            writer.AddStyleAttribute("background", "#fff");
            writer.AddStyleAttribute("border", "1px solid #888");
            writer.AddStyleAttribute("box-shadow", "0 2px 10px rgba(0,0,0,.3)");
            writer.AddStyleAttribute("z-index", "3000");
        }

        protected override void RenderContents(HtmlTextWriter w)
        {
            string id = Util.Js(ClientID);
            w.Write("<div class=\"rwTitlebar\" style=\"background:#e8e8e8;padding:4px 8px;height:20px\"><span class=\"rwTitle\" style=\"font-weight:bold\">" +
                HttpUtility.HtmlEncode(Title) + "</span><a href=\"#\" style=\"float:right;text-decoration:none\" onclick=\"$find('" + id + "').close();return false;\">&#215;</a></div>");
            if (_content != null)
            {
                w.Write("<div class=\"rwContent\" style=\"overflow:auto;height:calc(100% - 28px)\">");
                _content.RenderControl(w);
                w.Write("</div>");
            }
            else
            {
                string url = NavigateUrl.Length > 0 ? HttpUtility.HtmlAttributeEncode(ResolveClientUrl(NavigateUrl)) : "";
                w.Write("<iframe name=\"" + ClientID + "\" frameborder=\"0\" style=\"width:100%;height:calc(100% - 28px);border:0\"" +
                    (VisibleOnPageLoad && url.Length > 0 ? " src=\"" + url + "\"" : " data-src=\"" + url + "\"") + "></iframe>");
            }
            w.Write("<script type=\"text/javascript\">(function(){var el=document.getElementById('" + id + "'),f=el.getElementsByTagName('iframe')[0],mask=null;" +
                "var o={BrowserWindow:window,get_id:function(){return '" + id + "';},dispose:function(){}," +
                "show:function(){if(f&&f.getAttribute('data-src')&&!f.getAttribute('src'))f.src=f.getAttribute('data-src');" +
                "if(el.getAttribute('data-modal')&&!mask){mask=document.createElement('div');mask.style.cssText='position:fixed;left:0;top:0;right:0;bottom:0;background:rgba(0,0,0,.3);z-index:2999';document.body.appendChild(mask);}" +
                "el.style.display='block';}," +
                "close:function(arg){el.style.display='none';if(mask){mask.parentNode.removeChild(mask);mask=null;}var cb=el.getAttribute('data-onclose');" +
                "if(cb&&window[cb])window[cb](o,{get_argument:function(){return arg;}});}," +
                "hide:function(){el.style.display='none';}," +
                "setUrl:function(u){if(!f)return;f.setAttribute('data-src',u);if(el.style.display!='none')f.src=u;else f.removeAttribute('src');}," +
                "set_title:function(t){el.getElementsByTagName('span')[0].innerHTML=t;}," +
                "get_contentFrame:function(){return f;}};" +
                "if(f)f.radWindow=o;window.__radRegister(o);})();</script>");
        }
    }
}
