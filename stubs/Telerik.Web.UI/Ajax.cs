// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// Page-level helpers. The pages post back normally, so the AJAX controls only render their
// content (RadAjaxPanel also runs its ResponseScripts once the page has loaded); the script,
// style-sheet and decoration managers add nothing of their own.
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadScriptManager : ScriptManager { }

    public class RadAjaxManager : Control { }

    /// <summary>A panel; ResponseScripts run when the page has loaded.</summary>
    public class RadAjaxPanel : Panel
    {
        readonly List<string> _scripts = new List<string>();

        public List<string> ResponseScripts { get { return _scripts; } }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (_scripts.Count > 0) Util.StartupScript(this, ClientID + "_scripts", string.Join(";\n", _scripts) + ";");
        }
    }

    /// <summary>The "loading" indicator of AJAX requests: never shown.</summary>
    public class RadAjaxLoadingPanel : Panel
    {
        protected override void Render(HtmlTextWriter writer) { }
    }

    /// <summary>Holds markup with code blocks; renders it as it is.</summary>
    public class RadCodeBlock : Control { }

    /// <summary>Holds script markup; renders it as it is.</summary>
    public class RadScriptBlock : Control { }

    public class RadStyleSheetManager : Control { }

    public class RadFormDecorator : Control { }

    /// <summary>Lays its panes and bars out side by side.</summary>
    public class RadSplitter : Panel
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            Style["display"] = "flex";
            base.AddAttributesToRender(writer);
        }
    }

    public class RadPane : Panel { }

    public class RadSplitBar : WebControl
    {
        public RadSplitBar() : base(HtmlTextWriterTag.Div) { }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            Style["width"] = "4px";
            Style["background"] = "#ccc";
            base.AddAttributesToRender(writer);
        }
    }
}
