/*
 * Renders one DataTable as a landscape A4 PDF table in memory: a centred bold title, a
 * right-aligned export line, a blue header row, then every data row as plain text cells. At most
 * maxColumns columns are shown, 15 by default, and the stream comes back rewound for the caller to
 * read.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace eTimeMate_Library
{
    public static class CreatePdfFileITextSharp
    {
        public static MemoryStream CreatePdfDocument(DataTable dataTable, string title, string exportedOn, int maxColumns = 15)
        {
            MemoryStream returnMemoryStream = new MemoryStream();

            Document doc = new Document(PageSize.A4.Rotate(), 20f, 20f, 20f, 20f);
            PdfWriter writer = PdfWriter.GetInstance(doc, returnMemoryStream);
            // Keeps the MemoryStream open when doc.Close finishes the PDF, so it can still be
            // rewound and returned.
            writer.CloseStream = false;
            doc.Open();

            // Title
            Font titleFont = FontFactory.GetFont("Arial", 14, Font.BOLD);
            Paragraph titlePara = new Paragraph(title, titleFont)
            {
                Alignment = Element.ALIGN_CENTER,
                SpacingAfter = 5
            };
            doc.Add(titlePara);

            // Exported date
            Font exportFont = FontFactory.GetFont("Arial", 9, Font.NORMAL);
            Paragraph exportPara = new Paragraph($"Exported On : {exportedOn}", exportFont)
            {
                Alignment = Element.ALIGN_RIGHT,
                SpacingAfter = 15
            };
            doc.Add(exportPara);

            // Table columns (limit for readability)
            int totalColumns = Math.Min(dataTable.Columns.Count, maxColumns);
            PdfPTable table = new PdfPTable(totalColumns)
            {
                WidthPercentage = 100
            };

            // Header Styling
            Font headerFont = FontFactory.GetFont("Arial", 9, Font.BOLD, BaseColor.White);
            BaseColor headerColor = new BaseColor(0, 102, 204); // Blue Header

            for (int i = 0; i < totalColumns; i++)
            {
                PdfPCell headerCell = new PdfPCell(new Phrase(dataTable.Columns[i].ColumnName, headerFont));
                headerCell.BackgroundColor = headerColor;
                headerCell.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCell.Padding = 6;
                table.AddCell(headerCell);
            }

            // Data rows
            Font cellFont = FontFactory.GetFont("Arial", 8, Font.NORMAL);

            foreach (DataRow row in dataTable.Rows)
            {
                for (int i = 0; i < totalColumns; i++)
                {
                    // DBNull prints as an empty cell; other values use ToString.
                    PdfPCell cell = new PdfPCell(new Phrase(row[i] != DBNull.Value ? row[i].ToString() : "", cellFont))
                    {
                        HorizontalAlignment = Element.ALIGN_LEFT,
                        Padding = 5
                    };
                    table.AddCell(cell);
                }
            }

            // The table is added whole once all cells are queued, and closing the document then
            // writes the PDF into the stream.
            doc.Add(table);
            doc.Close();

            returnMemoryStream.Position = 0;
            return returnMemoryStream;
        }
    }
}
