/*
 * Imports and exports chosen employee fields as comma-separated text. The import reads every line
 * after the header, finds each employee by code and writes each non-empty value with
 * UpdateEmployeeSelectedDetails. Fields are matched to columns by position in FieldList. The
 * export writes the header, then one line per employee from vw_Employees: code, name, then the
 * requested fields.
 */
using eTimeMate;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// The CSV form of the selected-fields import and export that 006 ImportEmployeeSelectedDetails
    /// calls (its file format link writes "EmployeeCode,EmployeeName,&lt;fields&gt;"): written from
    /// that caller; each value is stored by UpdateEmployeeSelectedDetails as in the xls form above.
    /// </summary>
    public partial class EmployeeDAL
    {
        /// <summary>
        /// FieldList gives the column name at each position of a line and must contain
        /// "EmployeeCode". Returns a message for the user rather than throwing for a wrong
        /// extension or a missing code column.
        /// </summary>
        public string ImportEmployeeSelectedDetails(string fileLocation, string LoginName, List<string> FieldList)
        {
            // Only the extension is checked, case-insensitively, so "DATA.CSV" passes.
            if (Path.GetExtension(fileLocation).ToLower() != ".csv")
            {
                return "Please select csv file format.";
            }
            string[] Lines = File.ReadAllLines(fileLocation);
            // The code is read from this position on every line, not from a header that names it.
            int CodeIndex = FieldList.IndexOf("EmployeeCode");
            if (CodeIndex < 0)
            {
                return "EmployeeCode column is missing.";
            }
            int Updated = 0;
            StringBuilder NotFound = new StringBuilder();
            // Starts at 1 because the first line is the header.
            for (int i = 1; i < Lines.Length; i++)
            {
                string[] Values = Lines[i].Split(',');
                // Lines too short to reach the code, or with a blank code, are skipped without
                // being reported.
                if (Values.Length <= CodeIndex || Values[CodeIndex].Trim() == "")
                {
                    continue;
                }
                string EmployeeCode = Values[CodeIndex].Trim();
                string EmployeeId = GetEmployeeIdByEmployeeCode(EmployeeCode);
                // An empty id or "0" means no employee has the code; the code is listed in the
                // result and the line is skipped.
                if (String.IsNullOrWhiteSpace(EmployeeId) || EmployeeId == "0")
                {
                    NotFound.Append(EmployeeCode + " ");
                    continue;
                }
                // Stops at whichever is shorter, so extra values are ignored and missing trailing
                // values are not written.
                for (int j = 0; j < FieldList.Count && j < Values.Length; j++)
                {
                    string ColumnName = FieldList[j].Trim();
                    string ColumnValue = Values[j].Trim();
                    // Code and name identify the row and are not updated; a blank cell leaves the
                    // stored value as it is.
                    if (ColumnName == "EmployeeCode" || ColumnName == "EmployeeName" || ColumnValue == "")
                    {
                        continue;
                    }
                    if (ColumnName.Equals("DOB") || ColumnName.Equals("DOJ") || ColumnName.Equals("DOC") || ColumnName.Equals("DOR")
                        || ColumnName.Equals("SalaryCalculateFrom"))
                    {
                        // A bad date returns at once. Values already written for earlier lines and
                        // columns stay written.
                        if (!CommonFunction.IsCorrectddMMyyyFormat(ColumnValue))
                        {
                            return "Correct Date Format is dd.MM.yyyy";
                        }
                        // Reorders to year-month-day, for example "12.03.2020" becomes
                        // "2020-03-12".
                        string[] dd = ColumnValue.Split('.');
                        ColumnValue = dd[2] + "-" + dd[1] + "-" + dd[0];
                    }
                    else if (ColumnName.Equals("LoginPassword"))
                    {
                        ColumnValue = CommonFunction.Encrypt(ColumnValue);
                    }
                    UpdateEmployeeSelectedDetails(Convert.ToInt32(EmployeeId), ColumnName, ColumnValue);
                }
                // Counts the employee even when every cell was blank.
                Updated++;
            }
            string Result = Updated.ToString() + " Employee(s) details updated successfully.";
            if (NotFound.Length > 0)
            {
                Result += Environment.NewLine + "Employee code not found: " + NotFound.ToString().Trim();
            }
            return Result;
        }

        public StringBuilder ExportEmployeeSelectedDetails(List<string> Fields, string Header, string Status)
        {
            DataTable dtRecords = new DataTable();
            // An empty clause leaves every status in.
            string Whereclause = "";
            // "All" (the page's own list) or "0" (the All row that ListDAL adds) takes every status.
            if (!string.IsNullOrEmpty(Status) && Status != "All" && Status != "0")
            {
                // Doubling single quotes keeps a quote in Status inside the SQL string literal.
                Whereclause = "Employees.Status='" + Status.Replace("'", "''") + "'";
            }
            eTime_FillDataTable(vw_Employees, GetSystemUserfilterExpression(Whereclause, false), dtRecords);
            StringBuilder objCSVBuilder = new StringBuilder();
            objCSVBuilder.AppendLine(Header);
            foreach (DataRow dr in dtRecords.Rows)
            {
                List<string> Values = new List<string> { Convert.ToString(dr["EmployeeCode"]), Convert.ToString(dr["EmployeeName"]) };
                foreach (string Field in Fields)
                {
                    // A field that is not a view column gives an empty cell. Commas become spaces
                    // so that the import's split keeps the columns aligned.
                    Values.Add(dtRecords.Columns.Contains(Field) ? Convert.ToString(dr[Field]).Replace(",", " ") : "");
                }
                objCSVBuilder.AppendLine(string.Join(",", Values));
            }
            return objCSVBuilder;
        }
    }
}
