// Stand-in for Microsoft.Reporting.WebForms (ReportViewer for ASP.NET Web Forms), written for this
// project because the real library is not served for net48/Mono. Only the members that the project
// calls. It reads no RDLC layout: a report is its title (the RDLC file name), its parameters and its
// data sources, each shown as a table; Render turns that into PDF, Excel (SpreadsheetML) or Word (RTF).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// Holds the report's path, display name, parameters and data sources, and renders them through
    /// Renderers; ReportViewer keeps a LocalReport in the session between requests. No RDLC file is
    /// read: Render needs ReportPath to be set, but only its file name is used, as the title.
    /// </summary>
    [Serializable]
    public sealed class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name) { Name = name; }
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }
        public ReportDataSource(string name, DataTable dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }

        /// <summary>The source as a table: a DataTable or DataView as it is, a list of objects by their public properties.</summary>
        internal DataTable ToTable()
        {
            if (Value == null) return new DataTable(Name);
            if (Value is DataTable dt) return dt;
            if (Value is DataView dv) return dv.ToTable();
            if (Value is DataSet ds) return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable(Name);
            var table = new DataTable(Name);
            if (Value is IEnumerable items)
            {
                PropertyDescriptorCollection props = null;
                foreach (var item in items)
                {
                    if (props == null)
                    {
                        props = TypeDescriptor.GetProperties(item);
                        foreach (PropertyDescriptor p in props) table.Columns.Add(p.Name, typeof(object));
                    }
                    var row = table.NewRow();
                    foreach (PropertyDescriptor p in props) row[p.Name] = p.GetValue(item) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
            }
            return table;
        }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name] => this.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    [Serializable]
    public sealed class ReportParameter
    {
        public ReportParameter() { }
        public ReportParameter(string name) { Name = name; }
        public ReportParameter(string name, string value) : this(name, value, true) { }
        public ReportParameter(string name, string value, bool isVisible) { Name = name; Values.Add(value); Visible = isVisible; }
        public ReportParameter(string name, string[] values) : this(name, values, true) { }
        public ReportParameter(string name, string[] values, bool isVisible) { Name = name; if (values != null) Values.AddRange(values); Visible = isVisible; }
        public string Name { get; set; }
        public StringCollection Values { get; } = new StringCollection();
        public bool Visible { get; set; } = true;
    }

    [Serializable]
    public sealed class Warning
    {
        internal Warning(string code, string message) { Code = code; Message = message; }
        public string Code { get; }
        public string Message { get; }
        public Severity Severity => Severity.Warning;
    }

    public enum Severity { Warning, Error }

    public enum ProcessingMode { Local, Remote }

    /// <summary>An export format of the viewer; the viewer's toolbar offers it while m_isVisible is true.</summary>
    [Serializable]
    public sealed class RenderingExtension
    {
        private readonly string m_name;
        private readonly string m_localizedName;
        private bool m_isVisible = true;
        internal RenderingExtension(string name, string localizedName) { m_name = name; m_localizedName = localizedName; }
        public string Name => m_name;
        public string LocalizedName => m_localizedName;
        public bool Visible => m_isVisible;
    }

    public class LocalReportException : Exception
    {
        public LocalReportException(string message) : base(message) { }
    }

    [Serializable]
    public class LocalReport
    {
        private readonly List<RenderingExtension> extensions = new List<RenderingExtension>
        {
            new RenderingExtension("Excel", "Excel"),
            new RenderingExtension("PDF", "PDF"),
            new RenderingExtension("WORD", "Word"),
        };
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public string ReportPath { get; set; }
        public string DisplayName { get; set; }
        public bool EnableExternalImages { get; set; }
        public bool EnableHyperlinks { get; set; }
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        /// <summary>The parameters set so far, in the order first set (a name set again takes the new values).</summary>
        public IList<ReportParameter> Parameters => parameters.AsReadOnly();

        public void SetParameters(ReportParameter parameter) => SetParameters(new[] { parameter });

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            // Any name is accepted, and a repeated name replaces the earlier parameter. The real
            // LocalReport throws when a parameter is not defined in the report.
            foreach (var p in parameters)
            {
                if (p == null) continue;
                int i = this.parameters.FindIndex(x => string.Equals(x.Name, p.Name, StringComparison.OrdinalIgnoreCase));
                if (i >= 0) this.parameters[i] = p; else this.parameters.Add(p);
            }
        }

        public RenderingExtension[] ListRenderingExtensions() => extensions.ToArray();

        /// <summary>
        /// Does nothing here; the real method releases the sandboxed application domain used for
        /// report processing.
        /// </summary>
        public void ReleaseSandboxAppDomain() { }

        /// <summary>
        /// Empty here; the real Refresh processes the report again.
        /// </summary>
        public void Refresh() { }

        /// <summary>The report's title: DisplayName, else the layout file's name.</summary>
        public string Title
        {
            get
            {
                if (!string.IsNullOrEmpty(DisplayName)) return DisplayName;
                if (string.IsNullOrEmpty(ReportPath)) return "Report";
                return System.IO.Path.GetFileNameWithoutExtension(ReportPath.Replace('\\', '/'));
            }
        }

        public byte[] Render(string format) => Render(format, null, out _, out _, out _, out _, out _);

        public byte[] Render(string format, string deviceInfo)
            => Render(format, deviceInfo, out _, out _, out _, out _, out _);

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // deviceInfo is ignored, and streams and warnings always come back empty; the real
            // renderers read the device information.
            encoding = null;
            streams = new string[0];
            var warn = new List<Warning>();
            if (string.IsNullOrEmpty(ReportPath))
                throw new LocalReportException("The report definition for report 'Report' has not been specified.");
            var tables = DataSources.Select(d => d.ToTable()).ToList();
            var names = DataSources.Select(d => d.Name).ToList();
            switch ((format ?? "").ToUpperInvariant())
            {
                case "PDF":
                    mimeType = "application/pdf"; fileNameExtension = "pdf";
                    warnings = warn.ToArray();
                    return Renderers.Pdf(Title, parameters, names, tables);
                case "EXCEL":
                // EXCELOPENXML and WORDOPENXML give .xls and .doc output here, not the .xlsx and
                // .docx files that the real extensions produce.
                case "EXCELOPENXML":
                    mimeType = "application/vnd.ms-excel"; fileNameExtension = "xls";
                    warnings = warn.ToArray();
                    return Renderers.Excel(Title, parameters, names, tables);
                case "WORD":
                case "WORDOPENXML":
                    mimeType = "application/msword"; fileNameExtension = "doc";
                    warnings = warn.ToArray();
                    return Renderers.Word(Title, parameters, names, tables);
                case "HTML4.0":
                case "HTML5":
                    mimeType = "text/html"; fileNameExtension = "html";
                    warnings = warn.ToArray();
                    return System.Text.Encoding.UTF8.GetBytes(Renderers.Html(Title, parameters, names, tables));
                default:
                    throw new LocalReportException("The rendering extension '" + format + "' is not supported.");
            }
        }
    }
}
