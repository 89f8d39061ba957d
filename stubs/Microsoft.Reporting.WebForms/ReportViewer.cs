// Stand-in for Microsoft.Reporting.WebForms (see Report.cs): the ReportViewer Web Forms control.
// It shows its LocalReport as HTML with a toolbar of the export formats left visible; an export is a
// postback to the control, which answers with the rendered file. The report is kept in the session
// between the first load (where pages set it up) and the postbacks, as the real viewer does.
using System;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    [ToolboxData("<{0}:ReportViewer runat=\"server\"></{0}:ReportViewer>")]
    public class ReportViewer : WebControl, IPostBackEventHandler
    {
        private LocalReport localReport = new LocalReport();

        public ReportViewer() : base(HtmlTextWriterTag.Div) { }

        [Browsable(false)]
        public LocalReport LocalReport => localReport;
        public ProcessingMode ProcessingMode { get; set; }
        public bool ShowFindControls { get; set; } = true;
        public bool ShowExportControls { get; set; } = true;
        public bool ShowPrintButton { get; set; } = true;
        public bool ShowRefreshButton { get; set; } = true;
        public bool ShowToolBar { get; set; } = true;
        public bool AsyncRendering { get; set; } = true;
        public bool SizeToReportContent { get; set; }
        public string DocumentMapWidth { get; set; }
        public string Font_Names { get; set; }
        public bool InteractiveDeviceInfos { get; set; }
        public string WaitMessageFont_Names { get; set; }

        string SessionKey => "Microsoft.Reporting.WebForms:" + (Page?.AppRelativeVirtualPath ?? "") + ":" + UniqueID;

        protected override void OnLoad(EventArgs e)
        {
            // On a postback the page sets nothing again: take back the report shown on the first load.
            if (Page != null && Page.IsPostBack && HttpContext.Current?.Session?[SessionKey] is LocalReport kept)
                localReport = kept;
            base.OnLoad(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (HttpContext.Current?.Session != null) HttpContext.Current.Session[SessionKey] = localReport;
            base.OnPreRender(e);
        }

        /// <summary>Export: eventArgument is the format's name.</summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            var ext = localReport.ListRenderingExtensions().FirstOrDefault(x => string.Equals(x.Name, eventArgument, StringComparison.OrdinalIgnoreCase));
            if (ext == null || !ext.Visible || !ShowExportControls) return;
            byte[] bytes = localReport.Render(ext.Name, null, out string mimeType, out _, out string extension, out _, out _);
            var response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = mimeType;
            response.AddHeader("content-disposition", "attachment; filename=\"" + localReport.Title + "." + extension + "\"");
            response.BinaryWrite(bytes);
            response.End();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (ShowToolBar && ShowExportControls && !string.IsNullOrEmpty(localReport.ReportPath))
            {
                writer.Write("<div class=\"rv-toolbar\">Export: ");
                foreach (var ext in localReport.ListRenderingExtensions().Where(x => x.Visible))
                {
                    string script = Page != null ? Page.ClientScript.GetPostBackClientHyperlink(this, ext.Name) : "#";
                    writer.Write("<a class=\"rv-export\" data-format=\"" + ext.Name + "\" href=\"" + HttpUtility.HtmlAttributeEncode(script) + "\">" + HttpUtility.HtmlEncode(ext.LocalizedName) + "</a> ");
                }
                writer.Write("</div>");
            }
            if (string.IsNullOrEmpty(localReport.ReportPath))
            {
                writer.Write("<div class=\"rv-empty\">The report definition has not been specified.</div>");
                return;
            }
            var tables = localReport.DataSources.Select(d => d.ToTable()).ToList();
            writer.Write(Renderers.Html(localReport.Title, localReport.Parameters, localReport.DataSources.Select(d => d.Name).ToList(), tables));
        }
    }
}
