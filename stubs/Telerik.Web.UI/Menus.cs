// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// RadMenu / RadContextMenu and RadToolBar: nested lists of links. An item with NavigateUrl is a
// plain link; a menu item without one posts back and raises ItemClick. Items set up in markup
// or code (text, enabled, visible, added items) are kept in view state.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>Base of menu and toolbar items.</summary>
    public abstract class ControlItem
    {
        protected ControlItem() { Text = ""; Value = ""; NavigateUrl = ""; Target = ""; ImageUrl = ""; Enabled = true; Visible = true; }

        public string Text { get; set; }
        public string Value { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public string NavigateUrl { get; set; }
        public string Target { get; set; }
        public string ImageUrl { get; set; }

        internal virtual IEnumerable<ControlItem> Children { get { return Enumerable.Empty<ControlItem>(); } }

        internal object Save()
        {
            return new object[] { GetType().Name, Text, Value, Enabled, Visible, NavigateUrl, Target, ImageUrl, Children.Select(c => c.Save()).ToArray() };
        }

        internal static ControlItem Load(object state)
        {
            var s = (object[])state;
            ControlItem item;
            switch ((string)s[0])
            {
                case "RadToolBarButton": item = new RadToolBarButton(); break;
                case "RadToolBarSplitButton": item = new RadToolBarSplitButton(); break;
                default: item = new RadMenuItem(); break;
            }
            item.Text = (string)s[1]; item.Value = (string)s[2]; item.Enabled = (bool)s[3]; item.Visible = (bool)s[4];
            item.NavigateUrl = (string)s[5]; item.Target = (string)s[6]; item.ImageUrl = (string)s[7];
            foreach (var c in (object[])s[8]) item.AddChild(Load(c));
            return item;
        }

        internal virtual void AddChild(ControlItem child) { }

        internal string LinkHtml(Control owner, string postBackArgument, bool enabled)
        {
            var sb = new StringBuilder();
            string img = ImageUrl.Length > 0 ? "<img src=\"" + HttpUtility.HtmlAttributeEncode(owner.ResolveClientUrl(ImageUrl)) + "\" alt=\"\" /> " : "";
            if (!enabled || !Enabled)
                sb.Append("<span class=\"rmLink rmDisabled\" style=\"color:#999\">").Append(img).Append(HttpUtility.HtmlEncode(Text)).Append("</span>");
            else
            {
                string href = NavigateUrl.Length > 0 ? owner.ResolveClientUrl(NavigateUrl)
                    : postBackArgument != null ? "javascript:" + owner.Page.ClientScript.GetPostBackEventReference(owner, postBackArgument) : "#";
                sb.Append("<a class=\"rmLink\" href=\"").Append(HttpUtility.HtmlAttributeEncode(href)).Append("\"");
                if (Target.Length > 0) sb.Append(" target=\"").Append(HttpUtility.HtmlAttributeEncode(Target)).Append("\"");
                sb.Append(">").Append(img).Append(HttpUtility.HtmlEncode(Text)).Append("</a>");
            }
            return sb.ToString();
        }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadMenuItem : ControlItem
    {
        readonly RadMenuItemCollection _items = new RadMenuItemCollection();

        public RadMenuItem() { }
        public RadMenuItem(string text) { Text = text ?? ""; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadMenuItemCollection Items { get { return _items; } }

        internal override IEnumerable<ControlItem> Children { get { return _items; } }
        internal override void AddChild(ControlItem child) { _items.Add((RadMenuItem)child); }
    }

    public class RadMenuItemCollection : Collection<RadMenuItem>
    {
        /// <summary>The item of this level with the value, or null.</summary>
        public RadMenuItem FindItemByValue(string value) { return this.FirstOrDefault(i => i.Value == value); }
    }

    public class RadMenuEventArgs : EventArgs
    {
        public RadMenuEventArgs(RadMenuItem item) { Item = item; }
        public RadMenuItem Item { get; private set; }
    }

    public delegate void RadMenuEventHandler(object sender, RadMenuEventArgs e);

    [ParseChildren(true), PersistChildren(false)]
    public class RadMenu : WebControl, IPostBackEventHandler
    {
        readonly RadMenuItemCollection _items = new RadMenuItemCollection();

        public string Skin { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadMenuItemCollection Items { get { return _items; } }

        public event RadMenuEventHandler ItemClick;

        /// <summary>Drop-down behaviour of menus and toolbars (sub-lists open on hover).</summary>
        internal const string Css =
            "<style type=\"text/css\">.RadMenu ul{list-style:none;margin:0;padding:0}.RadMenu .rmRootGroup>li{display:inline-block;position:relative;padding:2px 8px}" +
            ".RadMenu li ul{display:none;position:absolute;left:0;top:100%;background:#fff;border:1px solid #aaa;z-index:1000;min-width:180px}" +
            ".RadMenu li li{position:relative;padding:2px 8px;white-space:nowrap}.RadMenu li li ul{left:100%;top:0}.RadMenu li:hover>ul{display:block}" +
            ".RadContextMenu ul{display:block;position:static}</style>";

        protected override object SaveViewState()
        {
            return new object[] { base.SaveViewState(), _items.Select(i => i.Save()).ToArray() };
        }

        protected override void LoadViewState(object savedState)
        {
            var a = savedState as object[];
            if (a == null || a.Length != 2) { base.LoadViewState(savedState); return; }
            base.LoadViewState(a[0]);
            _items.Clear();
            foreach (var s in (object[])a[1]) _items.Add((RadMenuItem)ControlItem.Load(s));
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            RadMenuItem item = null;
            var level = _items;
            foreach (var part in (eventArgument ?? "").Split(':'))
            {
                int i;
                if (!int.TryParse(part, out i) || i < 0 || i >= level.Count) return;
                item = level[i];
                level = item.Items;
            }
            if (item == null || !item.Enabled) return;
            var h = ItemClick;
            if (h != null) h(this, new RadMenuEventArgs(item));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
                Page.ClientScript.RegisterClientScriptBlock(typeof(RadMenu), "style", RadMenu.Css);
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, MenuCssClass + (string.IsNullOrEmpty(CssClass) ? "" : " " + CssClass));
            var style = Style.Value;
            if (!string.IsNullOrEmpty(style)) writer.AddAttribute(HtmlTextWriterAttribute.Style, style);
            foreach (string k in Attributes.Keys) if (k != "style" && k != "class") writer.AddAttribute(k, Attributes[k]);
        }

        internal virtual string MenuCssClass { get { return "RadMenu"; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var sb = new StringBuilder();
            RenderLevel(sb, _items, "", true);
            writer.Write(sb.ToString());
        }

        void RenderLevel(StringBuilder sb, RadMenuItemCollection items, string path, bool root)
        {
            sb.Append(root ? "<ul class=\"rmRootGroup\">" : "<ul class=\"rmGroup\">");
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                if (!item.Visible) continue;
                string p = path.Length == 0 ? i.ToString() : path + ":" + i;
                sb.Append("<li class=\"rmItem\">").Append(item.LinkHtml(this, ItemClick != null ? p : null, IsEnabled));
                if (item.Items.Count > 0) RenderLevel(sb, item.Items, p, false);
                sb.Append("</li>");
            }
            sb.Append("</ul>");
        }
    }

    /// <summary>A menu shown by script: $find(clientId).show(domEvent) opens it at the mouse, .hide() closes it.</summary>
    public class RadContextMenu : RadMenu
    {
        internal override string MenuCssClass { get { return "RadMenu RadContextMenu"; } }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Util.RegisterClientRegistry(this);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            Style["display"] = "none";
            Style["position"] = "absolute";
            Style["background"] = "#fff";
            Style["border"] = "1px solid #aaa";
            Style["z-index"] = "3500";
            base.AddAttributesToRender(writer);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            string id = Util.Js(ClientID);
            writer.Write("<script type=\"text/javascript\">(function(){var el=document.getElementById('" + id + "');" +
                "var o={get_id:function(){return '" + id + "';},dispose:function(){}," +
                "showAt:function(x,y){el.style.left=x+'px';el.style.top=y+'px';el.style.display='block';}," +
                "show:function(ev){ev=ev||window.event;o.showAt(ev.pageX||ev.clientX,ev.pageY||ev.clientY);if(ev.preventDefault)ev.preventDefault();return false;}," +
                "hide:function(){el.style.display='none';}};" +
                "document.addEventListener('click',function(){o.hide();});window.__radRegister(o);})();</script>");
        }
    }

    // ---- toolbar ----

    public abstract class RadToolBarItem : ControlItem { }

    public class RadToolBarButton : RadToolBarItem
    {
    }

    /// <summary>A button with a drop-down list of Buttons.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadToolBarSplitButton : RadToolBarItem
    {
        readonly RadToolBarButtonCollection _buttons = new RadToolBarButtonCollection();

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadToolBarButtonCollection Buttons { get { return _buttons; } }

        internal override IEnumerable<ControlItem> Children { get { return _buttons; } }
        internal override void AddChild(ControlItem child) { _buttons.Add((RadToolBarButton)child); }
    }

    public class RadToolBarItemCollection : Collection<RadToolBarItem>
    {
        public RadToolBarItem FindItemByValue(string value) { return this.FirstOrDefault(i => i.Value == value); }
    }

    public class RadToolBarButtonCollection : Collection<RadToolBarButton>
    {
        public RadToolBarButton FindButtonByValue(string value) { return this.FirstOrDefault(i => i.Value == value); }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadToolBar : WebControl
    {
        readonly RadToolBarItemCollection _items = new RadToolBarItemCollection();

        public string Skin { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadToolBarItemCollection Items { get { return _items; } }

        protected override object SaveViewState()
        {
            return new object[] { base.SaveViewState(), _items.Select(i => i.Save()).ToArray() };
        }

        protected override void LoadViewState(object savedState)
        {
            var a = savedState as object[];
            if (a == null || a.Length != 2) { base.LoadViewState(savedState); return; }
            base.LoadViewState(a[0]);
            _items.Clear();
            foreach (var s in (object[])a[1]) _items.Add((RadToolBarItem)ControlItem.Load(s));
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (string.IsNullOrEmpty(CssClass)) CssClass = "RadMenu RadToolBar";
            base.AddAttributesToRender(writer);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
                Page.ClientScript.RegisterClientScriptBlock(typeof(RadMenu), "style", RadMenu.Css);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var sb = new StringBuilder("<ul class=\"rmRootGroup\">");
            foreach (var item in _items)
            {
                if (!item.Visible) continue;
                // Toolbar items are rendered with no postback argument, so in this stub a button
                // or split-button entry without NavigateUrl becomes a link to "#" and a click
                // never reaches the server, and RadToolBar has no click event; in Telerik a
                // toolbar button posts back by default and raises the toolbar's ButtonClick event.
                sb.Append("<li class=\"rtbItem\">").Append(item.LinkHtml(this, null, IsEnabled));
                var split = item as RadToolBarSplitButton;
                if (split != null && split.Buttons.Count > 0)
                {
                    sb.Append("<ul class=\"rmGroup\">");
                    foreach (var b in split.Buttons)
                        if (b.Visible) sb.Append("<li>").Append(b.LinkHtml(this, null, IsEnabled && item.Enabled)).Append("</li>");
                    sb.Append("</ul>");
                }
                sb.Append("</li>");
            }
            writer.Write(sb.Append("</ul>").ToString());
        }
    }
}
