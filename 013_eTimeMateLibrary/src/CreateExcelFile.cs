/*
 * Exports a DataTable to a one-sheet .xlsx workbook through the OpenXML SDK. CreateExcelDocument
 * builds the package in order: the workbook part, then a worksheet part holding SheetData, then
 * the Sheets list that links the two. It then writes a header row and one row per data row. Text
 * cells come from CreateTextCell, and columns whose type IsNumericType accepts get number cells.
 * Every string is stored inline, so no shared string table is built.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace eTimeMate_Library
{
    /// <summary>
    /// Writes a data table to an .xlsx file with the OpenXML SDK (the "OpenXML" report tool):
    /// one worksheet named after the table, a header row of column names, then one row per data
    /// row. Numbers are written as numbers, everything else as text.
    /// </summary>
    public static class CreateExcelFile
    {
        /// <summary>
        /// Returns true once the file is written; the method never returns false, so any failure
        /// reaches the caller as an exception.
        /// </summary>
        public static bool CreateExcelDocument(DataTable dt, string xlsxFilePath)
        {
            string directory = Path.GetDirectoryName(xlsxFilePath);
            // An empty directory means a bare file name, which resolves against the current
            // working directory, so there is nothing to create.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            using (SpreadsheetDocument document = SpreadsheetDocument.Create(xlsxFilePath, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();

                WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                SheetData sheetData = new SheetData();
                worksheetPart.Worksheet = new Worksheet(sheetData);

                Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());
                string sheetName = string.IsNullOrWhiteSpace(dt.TableName) ? "Sheet1" : dt.TableName;
                // Excel limits sheet names to 31 characters.
                if (sheetName.Length > 31)
                {
                    sheetName = sheetName.Substring(0, 31);
                }
                // The Id is the relationship id of the worksheet part, which is how the workbook
                // finds the sheet's data; SheetId is 1 because there is only this one sheet.
                sheets.Append(new Sheet() { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = sheetName });

                Row headerRow = new Row();
                foreach (DataColumn column in dt.Columns)
                {
                    headerRow.AppendChild(CreateTextCell(column.ColumnName));
                }
                sheetData.AppendChild(headerRow);

                foreach (DataRow dataRow in dt.Rows)
                {
                    Row row = new Row();
                    foreach (DataColumn column in dt.Columns)
                    {
                        object value = dataRow[column];
                        // Null and DBNull become empty text cells, so each row keeps one cell per
                        // column, lined up with the header.
                        if (value == DBNull.Value || value == null)
                        {
                            row.AppendChild(CreateTextCell(""));
                        }
                        else if (IsNumericType(column.DataType))
                        {
                            // Going through decimal with the invariant culture writes 1234.5 as
                            // "1234.5" even on machines whose decimal separator is a comma.
                            row.AppendChild(new Cell()
                            {
                                DataType = CellValues.Number,
                                CellValue = new CellValue(Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture))
                            });
                        }
                        else if (column.DataType == typeof(DateTime))
                        {
                            // Dates are written as formatted text, not as Excel date serial
                            // numbers.
                            row.AppendChild(CreateTextCell(Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                        else
                        {
                            row.AppendChild(CreateTextCell(value.ToString()));
                        }
                    }
                    sheetData.AppendChild(row);
                }

                workbookPart.Workbook.Save();
            }
            return true;
        }

        private static Cell CreateTextCell(string text)
        {
            // Preserve keeps leading and trailing spaces in the stored text.
            return new Cell()
            {
                DataType = CellValues.InlineString,
                InlineString = new InlineString(new Text(text ?? "") { Space = SpaceProcessingModeValues.Preserve })
            };
        }

        /// <summary>
        /// Matches exact types only; any other column type, such as bool, is written as text
        /// through ToString.
        /// </summary>
        private static bool IsNumericType(Type type)
        {
            return type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte)
                || type == typeof(decimal) || type == typeof(double) || type == typeof(float)
                || type == typeof(uint) || type == typeof(ulong) || type == typeof(ushort) || type == typeof(sbyte);
        }
    }
}
