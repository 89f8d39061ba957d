// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// Writes the rows a RadGrid shows to the response as an Excel (HTML table), CSV, Word (HTML)
// or PDF (plain text table) file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace Telerik.Web.UI
{
    internal static class GridExporter
    {
        /// <summary>
        /// Any command name other than CSV, Word or PDF falls to the Excel branch, which sends the
        /// same HTML table as the Word branch under an .xls name and the Excel content type.
        /// </summary>
        internal static void Write(HttpResponse response, string kind, string fileName, bool attachment, List<string> header, List<List<string>> rows)
        {
            byte[] body;
            string type, ext;
            switch (kind)
            {
                case RadGrid.ExportToCsvCommandName:
                    body = Csv(header, rows); type = "text/csv"; ext = ".csv"; break;
                case RadGrid.ExportToWordCommandName:
                    body = Html(header, rows); type = "application/msword"; ext = ".doc"; break;
                case RadGrid.ExportToPdfCommandName:
                    body = Pdf(header, rows); type = "application/pdf"; ext = ".pdf"; break;
                default:
                    body = Html(header, rows); type = "application/vnd.ms-excel"; ext = ".xls"; break;
            }
            response.Clear();
            response.ContentType = type;
            response.AddHeader("Content-Disposition", (attachment ? "attachment" : "inline") + "; filename=\"" + fileName + ext + "\"");
            response.BinaryWrite(body);
            response.End();
        }

        static byte[] Html(List<string> header, List<List<string>> rows)
        {
            var sb = new StringBuilder();
            sb.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\">");
            sb.Append("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /></head><body><table border=\"1\"><tr>");
            foreach (var h in header) sb.Append("<th>").Append(HttpUtility.HtmlEncode(h)).Append("</th>");
            sb.Append("</tr>");
            foreach (var r in rows)
            {
                sb.Append("<tr>");
                foreach (var v in r) sb.Append("<td style=\"mso-number-format:'\\@'\">").Append(HttpUtility.HtmlEncode(v)).Append("</td>");
                sb.Append("</tr>");
            }
            sb.Append("</table></body></html>");
            return Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(sb.ToString())).ToArray();
        }

        static byte[] Csv(List<string> header, List<List<string>> rows)
        {
            var sb = new StringBuilder();
            Func<string, string> q = v => "\"" + (v ?? "").Replace("\"", "\"\"") + "\"";
            sb.Append(string.Join(",", header.Select(q))).Append("\r\n");
            foreach (var r in rows) sb.Append(string.Join(",", r.Select(q))).Append("\r\n");
            return Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(sb.ToString())).ToArray();
        }

        /// <summary>A landscape A4 PDF: the table as monospaced text lines, 50 lines a page.</summary>
        static byte[] Pdf(List<string> header, List<List<string>> rows)
        {
            var all = new List<List<string>> { header };
            all.AddRange(rows);
            int n = header.Count;
            // Each column is cut to at most 40 characters and set in Courier with WinAnsi
            // encoding, and any character above 255 becomes '?'. Telerik's PDF export instead lays
            // out the grid's rendered HTML with its styles and fonts.
            var widths = Enumerable.Range(0, n).Select(i => Math.Min(40, all.Max(r => i < r.Count ? (r[i] ?? "").Length : 0))).ToArray();
            Func<List<string>, string> line = r => string.Join("  ", Enumerable.Range(0, n).Select(i =>
            {
                string v = i < r.Count ? (r[i] ?? "") : "";
                if (v.Length > widths[i]) v = v.Substring(0, widths[i]);
                return v.PadRight(widths[i]);
            }));
            var lines = new List<string> { line(header), new string('-', Math.Max(1, widths.Sum() + 2 * (n - 1))) };
            lines.AddRange(rows.Select(line));
            const int perPage = 50;
            var pages = new List<List<string>>();
            for (int i = 0; i < lines.Count; i += perPage) pages.Add(lines.Skip(i).Take(perPage).ToList());
            if (pages.Count == 0) pages.Add(new List<string>());
            int totalWidth = Math.Max(1, lines.Max(l => l.Length));
            double size = Math.Max(4, Math.Min(9, 780.0 / (totalWidth * 0.6)));

            var objects = new List<string>();
            // 1 catalog, 2 pages, 3 font, then (page, content) pairs
            var kids = string.Join(" ", Enumerable.Range(0, pages.Count).Select(i => (4 + 2 * i) + " 0 R"));
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            for (int p = 0; p < pages.Count; p++)
            {
                var content = new StringBuilder();
                content.Append("BT /F1 ").Append(size.ToString("0.##", CultureInfo.InvariantCulture)).Append(" Tf ")
                    .Append((size * 1.3).ToString("0.##", CultureInfo.InvariantCulture)).Append(" TL 30 560 Td ");
                foreach (var l in pages[p]) content.Append("(").Append(PdfText(l)).Append(") Tj T* ");
                content.Append("ET");
                string c = content.ToString();
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>");
                objects.Add("<< /Length " + Latin1(c).Length + " >>\nstream\n" + c + "\nendstream");
            }
            var ms = new MemoryStream();
            var offsets = new List<long>();
            Action<string> w = s => { var b = Latin1(s); ms.Write(b, 0, b.Length); };
            w("%PDF-1.4\n");
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(ms.Position);
                w((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = ms.Position;
            w("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (var o in offsets) w(o.ToString("0000000000") + " 00000 n \n");
            w("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return ms.ToArray();
        }

        static string PdfText(string s)
        {
            var sb = new StringBuilder();
            foreach (char ch in s)
            {
                if (ch == '\\' || ch == '(' || ch == ')') sb.Append('\\').Append(ch);
                else if (ch < 32) sb.Append(' ');
                else if (ch > 255) sb.Append('?');
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        static byte[] Latin1(string s) { return s.Select(c => (byte)(c > 255 ? '?' : c)).ToArray(); }
    }
}
