/*
 * Exports DataTable or DataSet contents to .xlsx workbooks with ClosedXML, and reads workbooks
 * back into a DataSet of string columns. Both export overloads first ask SettingsDAL whether the
 * app runs as a cloud app, and use the answer to choose the base folder for employee photos. They
 * then write a gray header row from the column names and one worksheet row per data row. Any cell
 * value containing ".jpg" is taken as a file name and inserted as a picture from that folder
 * instead of as text. GetDataType maps each column's .NET type to the cell data type, which is set
 * before the value is written.
 */
using System;
using ClosedXML.Excel;
using System.Data;
using System.Linq;
using eTimeMate_Library.Data_Access_Layler;

namespace SmartOfficeStoreProcedureLibrary
{
    public class CreateExcelFile
    {
        /// <summary>
        /// Create an Excel document from a DataTable.
        /// </summary>
        public static bool CreateExcelDocument(DataTable dt, string xlsxFilePath, string[] strDateColumns, string CloudAccountName)
        {
            // SettingsDAL is built with null arguments and is used here only to read the cloud
            // flag and, for cloud apps, the root folder of all accounts.
            var defaultTenantSettingsDal = new SettingsDAL(null, null);
            bool isCloudApp = defaultTenantSettingsDal.GetCloudApp();

            // --- Use the local documents folder unless running as a cloud app ---
            string cloudSavePath = AppDomain.CurrentDomain.BaseDirectory + @"\EmployeesDocuments\";
            // For a cloud app the photo folder is the account's EmployeesDocuments folder under
            // the shared root; otherwise it is the EmployeesDocuments folder beside the running
            // application.
            if (isCloudApp)
                cloudSavePath = defaultTenantSettingsDal.GetRootAllAccountAppFolder() + "\\" + CloudAccountName + "/EmployeesDocuments/";

            // Applied only to cells of the columns named in strDateColumns.
            string format = "dd-MMM-yyyy";

            using (var wb = new XLWorkbook())
            {
                var ws = wb.AddWorksheet("EmployeeDetails");

                // --- Create header row ---
                int i = 1, j = 2;
                // i is the 1-based column index and j the sheet row; data starts at row 2 because
                // row 1 holds the header.
                foreach (DataColumn col in dt.Columns)
                {
                    // Square brackets are stripped from header text, so a column named [Photo] is
                    // shown as Photo.
                    ws.Cell(1, i).Value = col.ColumnName.Replace("[", "").Replace("]", "");
                    ws.Cell(1, i).Style.Fill.SetBackgroundColor(XLColor.Gray);
                    // Width is fitted to the header text only, since no data rows have been
                    // written yet.
                    ws.Column(i).AdjustToContents();
                    i++;
                }

                // --- Fill rows ---
                foreach (DataRow dr in dt.Rows)
                {
                    // The column index resets for each data row while j keeps advancing.
                    i = 1;
                    foreach (DataColumn col in dt.Columns)
                    {
                        ws.Cell(j, i).DataType = GetDataType(col.DataType);
                        // Every value, whatever its column type, becomes a string here; DBNull
                        // yields an empty string, which is written as text.
                        string imgname = dr[col.ColumnName].ToString();

                        // The first four characters of the name give the year folder and the next
                        // two the month, so 20240315_emp.jpg is loaded from the base folder plus
                        // 2024-03\20240315_emp.jpg.
                        if (imgname.Contains(".jpg"))
                        {
                            // Insert the picture from its year-month folder
                            string photosFolderPath1 = cloudSavePath + imgname.Substring(0, 4) + "-" + imgname.Substring(4, 2) + "\\";
                            string photosFolderPath = photosFolderPath1 + imgname;
                            // The picture is anchored at the cell and scaled to a tenth of its
                            // size, and the cell gets no text value.
                            var image = ws.AddPicture(photosFolderPath).MoveTo(ws.Cell(j, i)).ScaleWidth(.1).ScaleHeight(.1);
                            // Column width and row height are raised to 200 so the picture fits,
                            // and they are set again for each picture.
                            ws.Column(i).Width = 100 * 2;
                            ws.Row(j).Height = 100 * 2;
                        }
                        else
                        {
                            ws.Cell(j, i).SetValue(imgname);
                        }

                        // Format date columns
                        if (!string.IsNullOrWhiteSpace(format) && strDateColumns != null)
                        {
                            // A column gets date formatting only when its name matches an entry
                            // exactly, including any brackets it has in the DataTable.
                            if (Array.IndexOf(strDateColumns, col.ColumnName) >= 0)
                            {
                                ws.Cell(j, i).DataType = XLDataType.DateTime;
                                ws.Cell(j, i).Style.NumberFormat.Format = format;
                            }
                        }

                        i++;
                    }
                    j++;
                }

                // Returns true once the workbook is saved; failures surface as exceptions rather
                // than a false result.
                wb.SaveAs(xlsxFilePath);
            }
            return true;
        }

        /// <summary>
        /// Create an Excel document from a DataSet.
        /// </summary>
        public static bool CreateExcelDocument(DataSet objDataSet, string xlsxFilePath, string CloudAccountName)
        {
            var defaultTenantSettingsDal = new SettingsDAL(null, null);
            bool isCloudApp = defaultTenantSettingsDal.GetCloudApp();

            // --- Use the local documents folder unless running as a cloud app ---
            string cloudSavePath = AppDomain.CurrentDomain.BaseDirectory + @"\EmployeesDocuments\";
            if (isCloudApp)
                cloudSavePath = defaultTenantSettingsDal.GetRootAllAccountAppFolder() + "\\" + CloudAccountName + "/EmployeesDocuments/";

            using (var wb = new XLWorkbook())
            {
                int itemscount = 0;
                foreach (DataTable dt in objDataSet.Tables)
                {
                    itemscount++;

                    // Tables with no name get Sheet_ plus their 1-based position, so an unnamed
                    // third table becomes Sheet_3.
                    string Dyanmic_Item_Sheet_Name = "Sheet_" + itemscount;
                    if (!string.IsNullOrWhiteSpace(dt.TableName))
                        Dyanmic_Item_Sheet_Name = dt.TableName;

                    var ws = wb.AddWorksheet(Dyanmic_Item_Sheet_Name);

                    int i = 1, j = 2;
                    foreach (DataColumn col in dt.Columns)
                    {
                        ws.Cell(1, i).Value = col.ColumnName.Replace("[", "").Replace("]", "");
                        ws.Cell(1, i).Style.Fill.SetBackgroundColor(XLColor.Gray);
                        ws.Column(i).AdjustToContents();
                        i++;
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        i = 1;
                        foreach (DataColumn col in dt.Columns)
                        {
                            ws.Cell(j, i).DataType = GetDataType(col.DataType);
                            string imgname = dr[col.ColumnName].ToString();

                            if (imgname.Contains(".jpg"))
                            {
                                // Here the image name is appended directly to the base folder with
                                // no year-month subfolder, it is scaled to half width and 30%
                                // height, and rows and columns keep their size; this overload
                                // applies no date formatting.
                                string photosFolderPath = cloudSavePath + imgname;
                                var image = ws.AddPicture(photosFolderPath).MoveTo(ws.Cell(j, i)).ScaleWidth(.5).ScaleHeight(.3);
                            }
                            else
                            {
                                ws.Cell(j, i).SetValue(imgname);
                            }
                            i++;
                        }
                        j++;
                    }
                }

                wb.SaveAs(xlsxFilePath);
            }
            return true;
        }

        /// <summary>
        /// Get matching Excel data type from .NET type.
        /// </summary>
        public static XLDataType GetDataType(Type objDataType)
        {
            // Only DateTime maps to DateTime; decimal, float, int and long map to Number, and
            // every other type, including double and string, maps to Text.
            if (objDataType == typeof(System.DateTime))
                return XLDataType.DateTime;
            else if ((objDataType == typeof(Decimal) || objDataType == typeof(Single) || objDataType == typeof(int) || objDataType == typeof(long)))
                return XLDataType.Number;
            else
                return XLDataType.Text;
        }

        /// <summary>
        /// Convert Excel file back to DataSet.
        /// </summary>
        public static DataSet ExcelToDataSet(string filePath)
        {
            var dataset = new DataSet();
            using (XLWorkbook workBook = new XLWorkbook(filePath))
            {
                foreach (var worksheet in workBook.Worksheets)
                {
                    var dt = new DataTable(worksheet.Name);
                    // Header names come from the used cells of the first used row, in order; a
                    // sheet with no used row gives a table with no columns.
                    worksheet.FirstRowUsed()?.CellsUsed().ToList().ForEach(x => { dt.Columns.Add(x.Value.ToString()); });
                    // Each later used row becomes one data row, and empty rows in between are not
                    // added.
                    foreach (var row in worksheet.RowsUsed().Skip(1))
                    {
                        var dr = dt.NewRow();
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            // Cells are read by position starting at column 1, and every value is
                            // stored as its string form.
                            dr[i] = row.Cell(i + 1).Value.ToString();
                        }
                        dt.Rows.Add(dr);
                    }
                    dataset.Tables.Add(dt);
                }
            }
            return dataset;
        }
    }
}
