// Stand-in for Microsoft.Reporting.WebForms (see Report.cs): the plain renderers. Each writes the
// report title, its parameters (name: values) and each data source as a table of its columns and rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// Turns a report's title, parameters and data tables into PDF, SpreadsheetML, RTF or an HTML
    /// fragment, and LocalReport.Render and the viewer call it. The real ReportViewer renderers lay
    /// out the RDLC design, but each format here shows only plain text and tables. The PDF is built
    /// from Lines, cut to 140 characters a line and 50 lines a page. The other formats walk the
    /// same parameters and tables themselves.
    /// </summary>
    internal static class Renderers
    {
        internal static string Cell(object v)
        {
            if (v == null || v == DBNull.Value) return "";
            // Dates show as dd-MM-yyyy, with HH:mm added when there is a time of day, whatever the
            // culture. The real renderers follow the report's own formats and language.
            if (v is DateTime d) return d.TimeOfDay == TimeSpan.Zero ? d.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture) : d.ToString("dd-MM-yyyy HH:mm", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        static string ParamText(ReportParameter p) => p.Name + ": " + string.Join(", ", p.Values.Cast<string>());

        /// <summary>Text lines of the report: title, parameters, then each source's header and rows (cells split by " | ").</summary>
        static List<string> Lines(string title, IList<ReportParameter> parameters, IList<string> names, IList<DataTable> tables)
        {
            var lines = new List<string> { title, "" };
            foreach (var p in parameters) lines.Add(ParamText(p));
            for (int t = 0; t < tables.Count; t++)
            {
                lines.Add("");
                lines.Add("[" + names[t] + "] " + tables[t].Rows.Count + " row(s)");
                lines.Add(string.Join(" | ", tables[t].Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow r in tables[t].Rows) lines.Add(string.Join(" | ", r.ItemArray.Select(Cell)));
            }
            return lines;
        }

        static string PdfText(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '(' || c == ')' || c == '\\') sb.Append('\\').Append(c);
                else if (c < 32 || c > 126) sb.Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>A PDF 1.4 file: A4 landscape pages of Courier text, 50 lines a page, long lines cut.</summary>
        internal static byte[] Pdf(string title, IList<ReportParameter> parameters, IList<string> names, IList<DataTable> tables)
        {
            const int perPage = 50, maxChars = 140;
            var lines = Lines(title, parameters, names, tables).Select(l => l.Length > maxChars ? l.Substring(0, maxChars) : l).ToList();
            var pages = new List<List<string>>();
            for (int i = 0; i < lines.Count; i += perPage) pages.Add(lines.Skip(i).Take(perPage).ToList());
            var objects = new List<string>();
            // 1 catalog, 2 pages, 3 font, then per page: page object and content stream
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            var kids = string.Join(" ", Enumerable.Range(0, pages.Count).Select(i => (4 + 2 * i) + " 0 R"));
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>");
            foreach (var page in pages)
            {
                int pageObj = objects.Count + 1;
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (pageObj + 1) + " 0 R >>");
                var content = new StringBuilder("BT /F1 9 Tf 11 TL 30 565 Td\n");
                foreach (var l in page) content.Append("(").Append(PdfText(l)).Append(") '\n");
                content.Append("ET");
                objects.Add("<< /Length " + Encoding.ASCII.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }
            var ms = new MemoryStream();
            var offsets = new List<long>();
            void W(string s) { var b = Encoding.ASCII.GetBytes(s); ms.Write(b, 0, b.Length); }
            W("%PDF-1.4\n");
            for (int i = 0; i < objects.Count; i++) { offsets.Add(ms.Position); W((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n"); }
            long xref = ms.Position;
            W("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (var o in offsets) W(o.ToString("D10") + " 00000 n \n");
            W("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R /Info << /Title (" + PdfText(title) + ") >> >>\nstartxref\n" + xref + "\n%%EOF\n");
            return ms.ToArray();
        }

        static string X(string s) => System.Security.SecurityElement.Escape(s ?? "");

        /// <summary>An Excel workbook in SpreadsheetML (XML Spreadsheet 2003): one sheet per data source, parameters above the table.</summary>
        internal static byte[] Excel(string title, IList<ReportParameter> parameters, IList<string> names, IList<DataTable> tables)
        {
            var sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n");
            sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n");
            void Row(IEnumerable<object> cells)
            {
                sb.Append("<Row>");
                foreach (var c in cells)
                {
                    bool num = c is int || c is long || c is short || c is decimal || c is double || c is float;
                    sb.Append("<Cell><Data ss:Type=\"").Append(num ? "Number" : "String").Append("\">").Append(X(Cell(c))).Append("</Data></Cell>");
                }
                sb.Append("</Row>\n");
            }
            for (int t = 0; t < Math.Max(1, tables.Count); t++)
            {
                string sheet = tables.Count == 0 ? title : names[t] ?? ("Sheet" + (t + 1));
                if (sheet.Length > 31) sheet = sheet.Substring(0, 31);
                sb.Append("<Worksheet ss:Name=\"").Append(X(sheet)).Append("\"><Table>\n");
                Row(new object[] { title });
                foreach (var p in parameters) Row(new object[] { p.Name, string.Join(", ", p.Values.Cast<string>()) });
                if (tables.Count > 0)
                {
                    Row(tables[t].Columns.Cast<DataColumn>().Select(c => (object)c.ColumnName));
                    foreach (DataRow r in tables[t].Rows) Row(r.ItemArray);
                }
                sb.Append("</Table></Worksheet>\n");
            }
            sb.Append("</Workbook>\n");
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        static string Rtf(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c > 127) sb.Append("\\u").Append((int)c).Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>A Word document in RTF: the title, the parameters and each data source as a table.</summary>
        internal static byte[] Word(string title, IList<ReportParameter> parameters, IList<string> names, IList<DataTable> tables)
        {
            var sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\fs18\n");
            sb.Append("{\\b\\fs28 ").Append(Rtf(title)).Append("}\\par\n");
            foreach (var p in parameters) sb.Append(Rtf(ParamText(p))).Append("\\par\n");
            for (int t = 0; t < tables.Count; t++)
            {
                sb.Append("\\par{\\b ").Append(Rtf(names[t] ?? "")).Append("}\\par\n");
                var cols = tables[t].Columns.Cast<DataColumn>().ToList();
                void Row(IEnumerable<string> cells)
                {
                    sb.Append("\\trowd");
                    for (int i = 1; i <= cols.Count; i++) sb.Append("\\cellx").Append(i * 1400);
                    foreach (var c in cells) sb.Append(" ").Append(Rtf(c)).Append("\\cell");
                    sb.Append("\\row\n");
                }
                Row(cols.Select(c => c.ColumnName));
                foreach (DataRow r in tables[t].Rows) Row(r.ItemArray.Select(Cell));
            }
            sb.Append("}");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }

        /// <summary>The report as an HTML fragment: the viewer's page body.</summary>
        internal static string Html(string title, IList<ReportParameter> parameters, IList<string> names, IList<DataTable> tables)
        {
            var sb = new StringBuilder();
            sb.Append("<div class=\"rv-report\"><h3 class=\"rv-title\">").Append(HttpUtility.HtmlEncode(title)).Append("</h3>");
            if (parameters.Count > 0)
            {
                sb.Append("<dl class=\"rv-parameters\">");
                foreach (var p in parameters)
                    sb.Append("<dt>").Append(HttpUtility.HtmlEncode(p.Name)).Append("</dt><dd>").Append(HttpUtility.HtmlEncode(string.Join(", ", p.Values.Cast<string>()))).Append("</dd>");
                sb.Append("</dl>");
            }
            for (int t = 0; t < tables.Count; t++)
            {
                sb.Append("<table class=\"rv-data\" data-source=\"").Append(HttpUtility.HtmlAttributeEncode(names[t] ?? "")).Append("\" border=\"1\" cellspacing=\"0\"><thead><tr>");
                foreach (DataColumn c in tables[t].Columns) sb.Append("<th>").Append(HttpUtility.HtmlEncode(c.ColumnName)).Append("</th>");
                sb.Append("</tr></thead><tbody>");
                foreach (DataRow r in tables[t].Rows)
                {
                    sb.Append("<tr>");
                    foreach (var v in r.ItemArray) sb.Append("<td>").Append(HttpUtility.HtmlEncode(Cell(v))).Append("</td>");
                    sb.Append("</tr>");
                }
                sb.Append("</tbody></table>");
            }
            sb.Append("</div>");
            return sb.ToString();
        }
    }
}
