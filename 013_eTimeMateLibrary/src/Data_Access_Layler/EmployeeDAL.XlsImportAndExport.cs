/*
 * Moves employee data between spreadsheets and the Employees table. The two import methods open an
 * .xls through OLE DB, trying one provider and falling back to the ACE provider if opening fails,
 * then read a sheet into a DataSet. One import writes each cell into its matching Employees column
 * through UpdateEmployeeSelectedDetails. The other flattens the sheet into comma-joined strings
 * and passes them to ImportEmployeeDetaislFromExcel. Two hashtable-driven methods update a single
 * employee found by code. The exports either return CSV text with lookup ids resolved to names, or
 * save an .xlsx whose data sheet gets drop-down lists backed by hidden lookup sheets.
 */
using ClosedXML.Excel;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace eTimeMate_Library.Data_Access_Layler
{
   public partial class EmployeeDAL : DatabaseGlobal
    {
        /// <summary>
        /// Reads the EmployeeInfo sheet and updates existing employees column by column. It returns
        /// an error message for a wrong extension, a missing sheet or a bad date, null if no schema
        /// is returned, and an empty string on success. A bad date ends the import at once, and
        /// every update already written for earlier rows and columns stays applied.
        /// </summary>
        public string ImportEmployeeSelectedDetails(string fileLocation, string FileName)
        {

            // The comparison is exact and case-sensitive, so ".XLS" and ".xlsx" are both refused
            // with this message.
            if (Path.GetExtension(fileLocation) != ".xls")
            {
                return "Please select xls file format.";
            }

            DataSet ds = new DataSet();
            string startDate = "";
            // HDR=Yes makes the first sheet row the column names, which is what lets later code
            // read cells as dr["EmployeeCode"].
            string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileLocation + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=2\"";

            SettingsDAL objJsettingsDal = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            // When the IsCloudApp setting is true, the ACE 12.0 provider is used from the start
            // instead of Jet.
            if (objJsettingsDal.GetSettingsScalerBool("MasterSettings", "IsCloudApp", string.Empty) == true)
            {
                ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileLocation +
                         ";Extended Properties=Excel 12.0;";
            }
            var connection = new OleDbConnection(ConnectionString);
            // If the first provider cannot open the file, one retry is made with ACE 12.0. A
            // failure there is not caught and reaches the caller.
            try
            {
                connection.Open();
            }
            catch (Exception )
            {
                 connection = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileLocation +
                        ";Extended Properties=Excel 12.0;");
                connection.Open();
            }

            try
            {
                DataTable schemaTable = new DataTable();

                // The OLE DB table schema lists each worksheet as a table whose name ends in '$'.
                // The import relies on that form in the filter below.
                schemaTable = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                if (schemaTable == null)
                {
                    return null;
                }

                // Only a worksheet named exactly EmployeeInfo matches ("EmployeeInfo$"). Any other
                // sheets in the workbook are ignored.
                DataRow sheetRow = schemaTable.Select("TABLE_NAME='EmployeeInfo$'").FirstOrDefault();
                if (sheetRow == null)
                {
                    return "Sheet EmployeeInfo not found in the selected file.";
                }
                string sheetname = sheetRow["TABLE_NAME"].ToString();

                // The name read from the schema goes in square brackets so it is taken as a single
                // table name.
                using (OleDbDataAdapter adapter = new OleDbDataAdapter("Select * from [" + sheetname + "]", connection))
                {
                    adapter.Fill(ds);
                }

                EmployeeDAL objEmployeeLayer = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Rows with a blank EmployeeCode are skipped; this covers empty rows that the
                    // provider returns at the end of the used range.
                    if (dr["EmployeeCode"].ToString().Trim() != "")
                    {
                        string EmployeeCode = dr["EmployeeCode"].ToString().Trim();
                      string EmployeeId = objEmployeeLayer.GetEmployeeIdByEmployeeCode(EmployeeCode);

                        // An id that is blank or "0" means the code is unknown, so the whole row
                        // is skipped without any message.
                        if (!String.IsNullOrWhiteSpace(EmployeeId) && EmployeeId != "0")
                        {
                            foreach (DataColumn dc in ds.Tables[0].Columns)
                            {
                                // Every other header is used as an Employees column name, so sheet
                                // headers must match database column names. Cells holding DBNull
                                // leave the stored value untouched.
                                if (dc.ColumnName != "EmployeeCode")
                                {
                                    string ColumnValue = "";

                                    if (dr[dc.ColumnName] != DBNull.Value)
                                    {
                                        ColumnValue = Convert.ToString(dr[dc.ColumnName]);
                                        string ColumnName = dc.ColumnName.Trim();
                                        // Date columns must be text in dd.MM.yyyy form and are
                                        // rewritten as yyyy-MM-dd. For example, "05.03.1990"
                                        // splits into ["05","03","1990"] and is stored as
                                        // "1990-03-05".
                                        if (ColumnName.Equals("DOB") || ColumnName.Equals("DOJ") || ColumnName.Equals("DOC") || ColumnName.Equals("DOR")
                                            || ColumnName.Equals("SalaryCalculateFrom"))
                                        {

                                            if (!CommonFunction.IsCorrectddMMyyyFormat(ColumnValue))
                                            {
                                                return "Correct Date Format is dd.MM.yyyy";
                                            }

                                            string[] dd = ColumnValue.Split('.');
                                            string fullStartdate = dd[2] + "-" + dd[1] + "-" + dd[0];
                                            UpdateEmployeeSelectedDetails(Convert.ToInt32(EmployeeId), ColumnName, fullStartdate);
                                        }
                                        else if (ColumnName.Equals("LoginPassword"))
                                        { 
                                            // Passwords go through CommonFunction.Encrypt before
                                            // storage, so the sheet holds the plain value and the
                                            // table gets the encrypted one.
                                            UpdateEmployeeSelectedDetails(Convert.ToInt32(EmployeeId), ColumnName, CommonFunction.Encrypt(ColumnValue));

                                        }
                                        else
                                        { 
                                            UpdateEmployeeSelectedDetails(Convert.ToInt32(EmployeeId), ColumnName, ColumnValue);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                // Close is also called in the finally block. Calling Close on an already closed
                // OleDbConnection does nothing, so the second call is harmless.
                connection.Close();
            }
            finally
            {
                connection.Close();
                // Free resources
                connection.Dispose();
            }

            // startDate is never assigned in this method, so a completed import returns an empty
            // string.
            return startDate;
        }

        //only creating one time for all data
        public string ImportEmployeesDetailsInXls(string fileLocation, string FileName)
        {

            // Reads the first table the provider lists, turns it into a header string plus one
            // string per row, and returns whatever ImportEmployeeDetaislFromExcel returns for
            // them. The extension check and the connection fallback match
            // ImportEmployeeSelectedDetails.
            if (Path.GetExtension(fileLocation) != ".xls")
            {
                return "Please select xls file format.";
            }

            DataSet ds = new DataSet();
            string startDate = "";
            string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileLocation + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=2\"";

            SettingsDAL objJsettingsDal = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            if (objJsettingsDal.GetSettingsScalerBool("MasterSettings", "IsCloudApp", string.Empty) == true)
            {
                ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileLocation +
                         ";Extended Properties=Excel 12.0;";
            }
            var connection = new OleDbConnection(ConnectionString);
            try
            {
                connection.Open();
            }
            catch (Exception )
            {
                 connection = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileLocation +
                        ";Extended Properties=Excel 12.0;");
                connection.Open();
            }

            try
            {
                DataTable schemaTable = new DataTable();
                schemaTable = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                if (schemaTable == null)
                {
                    return null;
                }

                // This takes whichever table the schema lists first, not a sheet found by name. If
                // the schema table has no rows, Rows[0] throws.
                string sheetname = schemaTable.Rows[0]["TABLE_NAME"].ToString();

                using (OleDbDataAdapter adapter = new OleDbDataAdapter("Select * from [" + sheetname + "]", connection))
                {
                    adapter.Fill(ds);
                }

                EmployeeDAL objEmployeeLayer = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                ArrayList arrRecords = new ArrayList();
                string strColheader = "";
                // The header string puts a comma after every column name, trailing one included.
                // For example, columns EmployeeCode and EmployeeName give
                // "EmployeeCode,EmployeeName,".
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    strColheader = strColheader + dc.ColumnName.ToString() + ",";
                }
                arrRecords.Add(strColheader);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string strRow = "";
                    foreach (DataColumn dc in ds.Tables[0].Columns)
                    {
                        // The four date columns are normalised to yyyy-MM-dd. An empty DOR becomes
                        // 3000-01-01 and any other empty date becomes 1900-01-01. A cell that
                        // Convert.ToDateTime cannot read throws out of the method.
                        if (dc.ColumnName == "DOJ" || dc.ColumnName == "DOR" || dc.ColumnName == "DOC" || dc.ColumnName == "DOB")
                        {
                            if (dr[dc.ColumnName] == DBNull.Value && dc.ColumnName == "DOR")
                            {
                                strRow += "3000-01-01,";
                            }
                            else if (dr[dc.ColumnName] == DBNull.Value && dc.ColumnName != "DOR")
                            {
                                strRow += "1900-01-01,";
                            }
                            else
                            {
                                strRow = strRow + Convert.ToDateTime(dr[dc.ColumnName]).ToString("yyyy-MM-dd") + ",";
                            }
                        }
                        else if (dr[dc.ColumnName] == null)
                        {
                            strRow += ",";
                        }
                        else
                        {
                            strRow = strRow + dr[dc.ColumnName].ToString() + ",";
                        }
                    }
                    arrRecords.Add(strRow);

                }

                // The array holds the header at index 0 followed by one string per data row, in
                // sheet order.
                string[] objStringS = arrRecords.ToArray(typeof(string)) as string[];
                 startDate = ImportEmployeeDetaislFromExcel(objStringS);
                connection.Close();
            }
            finally
            {
                connection.Close();
                // Free resources
                connection.Dispose();
            }
            return startDate;
        }

  
        /// <summary>
        /// Writes one column of one employee. A blank or whitespace value writes nothing, and so
        /// does a column name that is empty or has characters other than letters, digits and
        /// underscore. Every path returns an empty string.
        /// </summary>
        public string UpdateEmployeeSelectedDetails(int EmployeeId, string ColumnName, string ColumnValue)
        {
            if (!String.IsNullOrWhiteSpace(ColumnValue))
            {
                if (String.IsNullOrEmpty(ColumnName) || !ColumnName.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
                {
                    return "";
                }
                // Apostrophes are removed from the value rather than escaped, so "O'Neil" is
                // stored as "ONeil".
                ColumnValue = ColumnValue.Replace("'", "");
                EmployeeDAL objEmployeeLayer = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                // For these five columns the sheet holds a code or name. It is replaced by
                // whatever the matching lookup returns before the update, so the stored value is
                // the lookup's result, not the sheet text.
                if (ColumnName == "Location")
                {
                    ColumnValue = objEmployeeLayer.GetLocationIdByLocationCode(ColumnValue);
                }
                else if (ColumnName == "Designation")
                {
                    ColumnValue = objEmployeeLayer.GetDesignationIdByDesignationCode(ColumnValue);
                }
                else if (ColumnName == "Grade")
                {
                    ColumnValue = objEmployeeLayer.GetGradeIdByGradeCode(ColumnValue);
                }
                else if (ColumnName == "Team")
                {
                    ColumnValue = objEmployeeLayer.GetTeamIdByTeamCode(ColumnValue);
                }
                else if (ColumnName == "EmploymentType")
                {
                    ColumnValue = objEmployeeLayer.GetEmploymentTypeByEmploymentType(ColumnValue);
                }
                Hashtable updateValues = new Hashtable();
                updateValues.Add(ColumnName, ColumnValue);
                Hashtable whereClouse = new Hashtable();
                whereClouse.Add("EmployeeId", EmployeeId.ToString());
                // Each call updates a single column of the Employees row whose EmployeeId matches.
                // A spreadsheet row therefore turns into one update per non-empty cell.
                ExecuteUpdateParametrizeCommand("Employees", updateValues, whereClouse);
            }
            return "";
        }

         private void writlog(string strmessage)
        {
         }
         /// <summary>
         /// Takes a hashtable of column names to values that also carries EmployeeCode. It finds
         /// the employee id by that code, doubling quotes in the code inside the SQL text. It then
         /// runs an update built by generateUpdateCommand for that id and writes a log entry.
         /// </summary>
         public bool ImportEmployeeOtherDetails(Hashtable objHashtable)
         {
             object EmpID = 0;
             string sqlCommand = "Select EmployeeId from Employees where EmployeeCode='" + Convert.ToString(objHashtable["EmployeeCode"]).Replace("'", "''") + "'";
             EmpID = eTime_ExecuteScalar(sqlCommand);
             // A null scalar means no employee has that code. The method then returns false and
             // changes nothing.
             if (EmpID != null)
             {
                 string sWhereCondition = " EmployeeId=" + EmpID;
                 string Insertcommands = generateUpdateCommand("Employees", objHashtable, sWhereCondition);
                 eTime_ExecuteNonQuery(Insertcommands);
                 objLoggingManagement.InserLog("Import Employee Other Details for" + EmpID, EmpID.ToString(), "0", "");
                 return true;
             }
             else
             {
                 return false;
             }

         }

         /// <summary>
         /// Finds the employee the same way as ImportEmployeeOtherDetails, but hands the hashtable
         /// to ExecuteUpdateParametrizeCommand keyed by EmployeeId instead of building the
         /// statement text, and writes no log entry.
         /// </summary>
         public bool ImportEmployeeOtherDetails_SpecialCharacter(Hashtable objHashtable)
         {
             object EmpID = 0;
             string sqlCommand = "Select EmployeeId from Employees where EmployeeCode='" + Convert.ToString(objHashtable["EmployeeCode"]).Replace("'", "''") + "'";
             EmpID = eTime_ExecuteScalar(sqlCommand);
             if (EmpID != null)
             {
                 Hashtable whereClouse = new Hashtable();
                 whereClouse.Add("EmployeeId", EmpID.ToString());
                 ExecuteUpdateParametrizeCommand("Employees", objHashtable, whereClouse);

                 return true;
             }
             else
             {
                 return false;
             }

         }

        /// <summary>
        /// Builds CSV text of employees with one header line. Any Status other than "All" limits
        /// rows to that status, with quotes doubled inside the filter. DatabaseType picks which
        /// view is read.
        /// </summary>
        public string ExportEmployeeDetails(string Status = "All")
        {
            DataTable dsRecords = new DataTable();
            SettingsDAL obj = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool isNotExportRFID = obj.GetSettingsScalerBool("MasterSettings", "IsNotExportRFID", string.Empty);

            string Whereclause = "";
            if (Status != "All") { Whereclause = "Employees.Status='" + (Status ?? "").Replace("'", "''") + "'"; }
            string strQuery = GetSystemUserfilterExpression(Whereclause, false);
            if (DatabaseType == "SQL Server")
            {
                eTime_FillDataTable(vw_Employees, strQuery, dsRecords);
            }
            else
            {
                eTime_FillDataTable(vw_Employees_MSAccess, strQuery, dsRecords);
            }
            //Calling  method for Designation related data for current and child locations
            DesignationDAL objDesignation = new DesignationDAL(_tenantDbContext, objSessionSystemUser);
            // The designation, employment type, grade and team tables are each loaded once before
            // the loop, so every employee is resolved in memory with DataTable.Select.
            DataTable dtDesignation = objDesignation.GetDesignations();
            //Calling  method for EmploymentType related data for current and child locations
            EmploymentTypeDAL objEmploymentType = new EmploymentTypeDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dtEmploymentType = objEmploymentType.GetEmploymentType();
            //Calling  method for Grade related data for current and child locations
            GradeDAL objGrade = new GradeDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dtGrade = objGrade.GetGrade();
            //Calling  method for Team related data for current and child locations
            TeamDAL objTeam = new TeamDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dtTeam = objTeam.GetTeam();

            StringBuilder objCSVBuilder = new StringBuilder();

            HolidayGroupDAL objHolidayGrp = new HolidayGroupDAL(_tenantDbContext, objSessionSystemUser);
            ShiftGroupDAL objShiftGroup = new ShiftGroupDAL(_tenantDbContext, objSessionSystemUser);

            // The header has 23 names. Each row writes 23 fields plus one extra comma at the end,
            // so data lines end in ",," while the header has no trailing comma.
            string ColHeader = "EmployeeCode,EmployeeName,DeviceCode,Company,Department,Location,Designation,Grade,Team,Category,EmploymentType,Gender,DOJ,DOC,DOB,RFID,UIDNo,PANNo,VoterIdNo,Status,DOR,HolidayGroup,ShiftGroupCode";
            objCSVBuilder.AppendLine(ColHeader);

            foreach (DataRow drEmp in dsRecords.Rows)
            {
                // Any exception while building a row drops that employee from the output, and the
                // export carries on with the next row.
                try
                {
                    string Designation = "";
                    string EmploymenType = "";
                    string Garde = "";
                    string Team = "";
                    // A blank designation id skips the lookup, because a filter such as
                    // "DesignationId=" cannot be parsed.
                    DataRow drDesi = String.IsNullOrWhiteSpace(Convert.ToString(drEmp["Designation"])) ? null : dtDesignation.Select("DesignationId=" + drEmp["Designation"]).FirstOrDefault();
                    if (drDesi != null)
                    {
                        Designation = drDesi["DesignationsName"].ToString();
                    }
                    // The other three lookups share one try block, so the first failure skips the
                    // rest. For example, a blank EmployementType makes the filter
                    // "EmploymentTypeId=" throw, which also leaves Grade and Team empty for that
                    // row.
                    try
                    {
                        DataRow drEmpType = dtEmploymentType.Select("EmploymentTypeId=" + drEmp["EmployementType"]).FirstOrDefault();
                        if (drEmpType != null)
                        {
                            EmploymenType = drEmpType["EmploymentTypeName"].ToString();
                        }

                        DataRow drGrade = dtGrade.Select("GradeId=" + drEmp["Grade"]).FirstOrDefault();
                        if (drGrade != null)
                        {
                            Garde = drGrade["GradeName"].ToString();
                        }

                        DataRow drTeam = dtTeam.Select("TeamId=" + drEmp["Team"]).FirstOrDefault();
                        if (drTeam != null)
                        {
                            Team = drTeam["TeamName"].ToString();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    string strRow = "";
                    // Text fields are trimmed and stripped of double quotes and commas so no value
                    // can split the row. For example, "Smith, J" is written as "Smith J", and
                    // DBNull becomes an empty field.
                    strRow = strRow + ((drEmp["EmployeeCode"] == DBNull.Value) ? "" : drEmp["EmployeeCode"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    strRow = strRow + ((drEmp["EmployeeName"] == DBNull.Value) ? "" : drEmp["EmployeeName"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    strRow = strRow + ((drEmp["EmployeeCodeInDevice"] == DBNull.Value) ? "" : drEmp["EmployeeCodeInDevice"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    strRow = strRow + ((drEmp["CompanySName"] == DBNull.Value) ? "" : drEmp["CompanySName"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    strRow = strRow + ((drEmp["DepartmentSName"] == DBNull.Value) ? "" : drEmp["DepartmentSName"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    strRow = strRow + ((drEmp["LocationCode"] == DBNull.Value) ? "" : drEmp["LocationCode"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    strRow = strRow + Designation.Trim().Replace("\"", "").Replace(",", "") + ",";
                    strRow = strRow + Garde.Trim().Replace("\"", "").Replace(",", "") + ",";
                    strRow = strRow + Team.Trim().Replace("\"", "").Replace(",", "") + ",";
                    strRow = strRow + ((drEmp["CategorySName"] == DBNull.Value) ? "" : drEmp["CategorySName"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    strRow = strRow + EmploymenType.Trim().Replace("\"", "").Replace(",", "") + ",";
                    strRow = strRow + ((drEmp["Gender"] == DBNull.Value)
                        ? ""
                        : drEmp["Gender"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    // Dates are written as yyyy-MM-dd, and an empty date gives an empty field.
                    strRow = strRow + ((drEmp["DOJ"] == DBNull.Value) ? "" : Convert.ToDateTime(drEmp["DOJ"]).ToString("yyyy-MM-dd").Trim()) + ",";
                    strRow = strRow + ((drEmp["DOC"] == DBNull.Value) ? "" : Convert.ToDateTime(drEmp["DOC"]).ToString("yyyy-MM-dd").Trim()) + ",";
                    strRow = strRow + ((drEmp["DOB"] == DBNull.Value) ? "" : Convert.ToDateTime(drEmp["DOB"]).ToString("yyyy-MM-dd").Trim()) + ",";
                    // When the IsNotExportRFID setting is true, the RFID column stays empty for
                    // every employee.
                    strRow = strRow + ((isNotExportRFID || drEmp["BiometricCardNumber"] == DBNull.Value) ? "" : drEmp["BiometricCardNumber"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    strRow = strRow + ((drEmp["UIDNo"] == DBNull.Value) ? "" : drEmp["UIDNo"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    strRow = strRow + ((drEmp["PANNo"] == DBNull.Value) ? "" : drEmp["PANNo"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    strRow = strRow + ((drEmp["VoterIdNo"] == DBNull.Value) ? "" : drEmp["VoterIdNo"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";

                    strRow = strRow + ((drEmp["Status"] == DBNull.Value) ? "" : drEmp["Status"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                    strRow = strRow + ((drEmp["DOR"] == DBNull.Value) ? "" : Convert.ToDateTime(drEmp["DOR"]).ToString("yyyy-MM-dd").Trim()) + ",";


                    int HolidayGroupId = 0, ShiftGroupId = 0;

                    int tempHolidayGroupId = 0;
                    int tempShiftGroupId = 0;
                    if (!String.IsNullOrWhiteSpace(drEmp["HolidayGroup"].ToString()))
                    {
                        // The group ids are read with Convert.ToInt16. A value above 32767 throws,
                        // and the outer catch then drops the row.
                        tempHolidayGroupId = Convert.ToInt16(drEmp["HolidayGroup"]);
                    }
                    else
                    {
                        tempHolidayGroupId = 0;
                    }
                    HolidayGroupId = tempHolidayGroupId;

                    if (!String.IsNullOrWhiteSpace(drEmp["ShiftGroupId"].ToString()))
                    {
                        tempShiftGroupId = Convert.ToInt16(drEmp["ShiftGroupId"]);
                    }
                    else
                    {
                        tempShiftGroupId = 0;
                    }
                    ShiftGroupId = tempShiftGroupId;

                    // Non-zero group ids are turned into their codes with one detail call per
                    // employee, and apostrophes and commas are removed. An id of 0 gives an empty
                    // field.
                    strRow = strRow + ((HolidayGroupId != 0) ? objHolidayGrp.GetHolidayGroupDetails(HolidayGroupId).HolidayGroupCode.Replace("'", "").Replace(",", "") : "").Replace("\"", "").Replace(",", "") + ",";
                    strRow = strRow + ((ShiftGroupId != 0) ? objShiftGroup.GetShiftGroupDetails(ShiftGroupId).ShiftGroupCode.Replace("'", "").Replace(",", "") : "") + ",";

                    strRow += ",";

                    objCSVBuilder.AppendLine(strRow);
                }
                catch (Exception)
                {
                }
            }
            // Every line, header included, ends with the newline that AppendLine adds.
            return objCSVBuilder.ToString();
        }

        /// <summary>
        /// Saves an .xlsx of full employee details and returns its path. When IsDownloadFileFormat
        /// is true, the data is read with the filter EmployeeId=0, so the sheet carries the view's
        /// columns and only rows with that id. Otherwise the Status filter works as in
        /// ExportEmployeeDetails.
        /// </summary>
        public string ExportEmployeeCompleteDetails(bool IsDownloadFileFormat, string Status = "All")
        {
            DataTable dt = new DataTable("EmployeeDetails");
            String query;

            if (!IsDownloadFileFormat)
            {
                string WhereClause = "";
                if (Status != "All") { WhereClause = "Employees.Status='" + (Status ?? "").Replace("'", "''") + "'"; }
                string strQuery = GetSystemUserfilterExpression(WhereClause, false);
                eTime_FillDataTable(vw_EmployeesCDetails_Cloud, strQuery, dt);
            }
            else
            {
                eTime_FillDataTable(vw_EmployeesCDetails_Cloud, "EmployeeId=0", dt);
            }
            DataGridDAL objDataGrid = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

            // Company, department and category lists include only rows with RecordStatus=1.
            // Locations, modes of payment and payroll months are not filtered.
            query = "select CompanySName from Companies where RecordStatus=1 order by CompanySName";
            DataTable dtCompany = objDataGrid.getDataGridRecordsWithSQL(query);
            dtCompany.TableName = "CompanyMaster";

            query = "select DepartmentSName from Departments where RecordStatus=1 order by DepartmentSName";
            DataTable dtDepartments = objDataGrid.getDataGridRecordsWithSQL(query);
            dtDepartments.TableName = "DepartmentMaster";

            query = "select LocationName from Locations order by LocationName";
            DataTable dtLocations = objDataGrid.getDataGridRecordsWithSQL(query);
            dtLocations.TableName = "LocationMaster";

            // The union adds an empty option to the list. Because ORDER BY applies to the whole
            // union and an empty string sorts first in ascending order, the blank choice heads the
            // drop-down.
            query = "select '' as DesignationsName union all select DesignationsName from Designations order by DesignationsName";
            DataTable dtDesignation = objDataGrid.getDataGridRecordsWithSQL(query);
            dtDesignation.TableName = "DesignationMaster";

            query = "select '' as GradeName union all select GradeName from Grade order by GradeName";
            DataTable dtGrade = objDataGrid.getDataGridRecordsWithSQL(query);
            dtGrade.TableName = "GradeMaster";

            query = "select '' as TeamName union all select TeamName from Team order by TeamName";
            DataTable dtTeam = objDataGrid.getDataGridRecordsWithSQL(query);
            dtTeam.TableName = "TeamMaster";

            query = "select CategorySName from Categories where RecordStatus=1 order by CategorySName";
            DataTable dtCategory = objDataGrid.getDataGridRecordsWithSQL(query);
            dtCategory.TableName = "CategoryMaster";

            query = "select '' as EmploymentTypeName union all select EmploymentTypeName from EmploymentType order by EmploymentTypeName";
            DataTable dtEmpType = objDataGrid.getDataGridRecordsWithSQL(query);
            dtEmpType.TableName = "EmploymentTypeMaster";

            query = "select '' as HolidayGroupName union all select HolidayGroupName from HolidayGroups order by HolidayGroupName";
            DataTable dtHolidayGroup = objDataGrid.getDataGridRecordsWithSQL(query);
            dtHolidayGroup.TableName = "HolidayGroupMaster";

            query = "select '' as ShiftGroupName union all select ShiftGroupName from ShiftGroups  order by ShiftGroupName";
            DataTable dtShiftGroup = objDataGrid.getDataGridRecordsWithSQL(query);
            dtShiftGroup.TableName = "ShiftGroupMaster";


            query = "select 'Male' as GenderName union all select 'Female' as GenderName ";
            DataTable dtGender = objDataGrid.getDataGridRecordsWithSQL(query);
            dtGender.TableName = "GenderMaster";

            query = "select 'Working' as StatusName union all select 'Resigned' as StatusName ";
            DataTable dtStatus = objDataGrid.getDataGridRecordsWithSQL(query);
            dtStatus.TableName = "StatusMaster";

            query = "select 'TRUE' as StatusName union all select 'FALSE' as StatusName ";
            DataTable dtTrueFalse = objDataGrid.getDataGridRecordsWithSQL(query);
            dtTrueFalse.TableName = "ApplicabilityMaster";

            query = "select '' as SalaryStructureName union all select SalaryStructureName from PRoll_SalaryStructure order by SalaryStructureName";
            DataTable dtSalaryStructure = objDataGrid.getDataGridRecordsWithSQL(query);
            dtSalaryStructure.TableName = "SalaryStructureMaster";

            query = "select '' as FinancialInstitutionName union all select FinancialInstitutionName from PRoll_FinancialInstitution order by FinancialInstitutionName";
            DataTable dtFinancialInstitution = objDataGrid.getDataGridRecordsWithSQL(query);
            dtFinancialInstitution.TableName = "FinancialInstitutionMaster";

            // Style 23 in CONVERT gives yyyy-mm-dd text, and months are listed newest first.
            query = "select convert(varchar,PayrollMonth,23) as PayrollMonth from PRoll_Month order by PayrollMonth desc";
            DataTable dtPayrollMonth = objDataGrid.getDataGridRecordsWithSQL(query);
            dtPayrollMonth.TableName = "PayrollMonthMaster";

            // Here the extra option is 'None'. It is sorted together with the real names, so it is
            // not necessarily first in the list.
            query = "select 'None' as ExpensePolicyName union all select ExpensePolicyName from Proll_ExpensePolicy  order by ExpensePolicyName";
            DataTable dtExpensePolicy = objDataGrid.getDataGridRecordsWithSQL(query);
            dtExpensePolicy.TableName = "ExpensePolicyMaster";

            query = "select 'None' as AdvancePolicyName union all select AdvancePolicyName from proll_AdvancePolicy  order by AdvancePolicyName";
            DataTable dtAdvancePolicy = objDataGrid.getDataGridRecordsWithSQL(query);
            dtAdvancePolicy.TableName = "AdvancePolicyMaster";

            query = "select ModeOfPayment from PRoll_ModeOfPayment  order by ModeOfPayment";
            DataTable dtModeOfPayment = objDataGrid.getDataGridRecordsWithSQL(query);
            dtModeOfPayment.TableName = "ModeOfPaymentMaster";

            query = "select 'None' as ExitPolicyName union all select ExitPolicyName from ExitPolicy  order by ExitPolicyName";
            DataTable dtExitPolicy = objDataGrid.getDataGridRecordsWithSQL(query);
            dtExitPolicy.TableName = "ExitPolicy";

            // The first sheet comes from dt. It is named after the table, "EmployeeDetails", and
            // column names fill row 1.
            XLWorkbook wb = new XLWorkbook();
            wb.AddWorksheet(dt);

            var sheet1 = wb.Worksheet(1); //Data

            // The list range skips the header row. For example, the two TRUE/FALSE rows give
            // "A2:A3".
            var cellref = "A2:A" + (dtTrueFalse.Rows.Count + 1);

            var sheet17 = wb.AddWorksheet(dtTrueFalse);
            sheet17.Hide();

            // Validation targets fixed column positions, so these numbers depend on the column
            // order of vw_EmployeesCDetails_Cloud. If that view's columns change, the lists land
            // on the wrong fields.
            sheet1.Column(43).SetDataValidation().List(sheet17.Range(cellref));
            sheet1.Column(44).SetDataValidation().List(sheet17.Range(cellref));
            sheet1.Column(45).SetDataValidation().List(sheet17.Range(cellref));
            sheet1.Column(47).SetDataValidation().List(sheet17.Range(cellref));
            sheet1.Column(48).SetDataValidation().List(sheet17.Range(cellref));
            sheet1.Column(49).SetDataValidation().List(sheet17.Range(cellref));
            sheet1.Column(50).SetDataValidation().List(sheet17.Range(cellref));

            var cellref1 = "A2:A" + (dtCompany.Rows.Count + 1);

            // Each lookup sheet takes its TableName as the sheet name, and those names are all
            // different. Each sheet is hidden after its list is attached, so users see only the
            // data sheet while the drop-downs still read from it.
            var sheet2 = wb.AddWorksheet(dtCompany);

            sheet1.Column(4).SetDataValidation().List(sheet2.Range(cellref1));
            sheet2.Hide();

            var cellref2 = "A2:A" + (dtDepartments.Rows.Count + 1);

            var sheet3 = wb.AddWorksheet(dtDepartments);

            sheet1.Column(5).SetDataValidation().List(sheet3.Range(cellref2));
            sheet3.Hide();

            var cellref3 = "A2:A" + (dtLocations.Rows.Count + 1);

            var sheet4 = wb.AddWorksheet(dtLocations);

            sheet1.Column(6).SetDataValidation().List(sheet4.Range(cellref3));
            sheet4.Hide();

            var cellref4 = "A2:A" + (dtDesignation.Rows.Count + 1);

            var sheet5 = wb.AddWorksheet(dtDesignation);

            sheet1.Column(7).SetDataValidation().List(sheet5.Range(cellref4));
            sheet5.Hide();

            var cellref5 = "A2:A" + (dtGrade.Rows.Count + 1);

            var sheet6 = wb.AddWorksheet(dtGrade);

            sheet1.Column(8).SetDataValidation().List(sheet6.Range(cellref5));
            sheet6.Hide();

            var cellref6 = "A2:A" + (dtTeam.Rows.Count + 1);

            var sheet7 = wb.AddWorksheet(dtTeam);

            sheet1.Column(9).SetDataValidation().List(sheet7.Range(cellref6));
            sheet7.Hide();

            var cellref7 = "A2:A" + (dtCategory.Rows.Count + 1);

            var sheet8 = wb.AddWorksheet(dtCategory);

            sheet1.Column(10).SetDataValidation().List(sheet8.Range(cellref7));
            sheet8.Hide();

            var cellref8 = "A2:A" + (dtEmpType.Rows.Count + 1);

            var sheet9 = wb.AddWorksheet(dtEmpType);

            sheet1.Column(11).SetDataValidation().List(sheet9.Range(cellref8));
            sheet9.Hide();

            var cellref9 = "A2:A" + (dtGender.Rows.Count + 1);

            var sheet10 = wb.AddWorksheet(dtGender);

            sheet1.Column(12).SetDataValidation().List(sheet10.Range(cellref9));
            sheet10.Hide();

            var cellref10 = "A2:A" + (dtStatus.Rows.Count + 1);

            var sheet11 = wb.AddWorksheet(dtStatus);

            sheet1.Column(20).SetDataValidation().List(sheet11.Range(cellref10));
            sheet11.Hide();

            var cellref11 = "A2:A" + (dtHolidayGroup.Rows.Count + 1);

            var sheet12 = wb.AddWorksheet(dtHolidayGroup);

            sheet1.Column(22).SetDataValidation().List(sheet12.Range(cellref11));
            sheet12.Hide();

            var cellref12 = "A2:A" + (dtShiftGroup.Rows.Count + 1);


            var sheet13 = wb.AddWorksheet(dtShiftGroup);

            sheet1.Column(23).SetDataValidation().List(sheet13.Range(cellref12));
            sheet13.Hide();

            var cellref17 = "A2:A" + (dtSalaryStructure.Rows.Count + 1);

            var sheet18 = wb.AddWorksheet(dtSalaryStructure);

            sheet1.Column(51).SetDataValidation().List(sheet18.Range(cellref17));
            sheet18.Hide();

            var cellref18 = "A2:A" + (dtFinancialInstitution.Rows.Count + 1);

            var sheet19 = wb.AddWorksheet(dtFinancialInstitution);

            sheet1.Column(52).SetDataValidation().List(sheet19.Range(cellref18));
            sheet19.Hide();

            var cellref22 = "A2:A" + (dtModeOfPayment.Rows.Count + 1);

            var sheet22 = wb.AddWorksheet(dtModeOfPayment);

            // Mode of payment and payroll month lists are attached to columns 36 and 37.
            sheet1.Column(36).SetDataValidation().List(sheet22.Range(cellref22));
            sheet22.Hide();

            var cellref23 = "A2:A" + (dtPayrollMonth.Rows.Count + 1);

            var sheet23 = wb.AddWorksheet(dtPayrollMonth);

            sheet1.Column(37).SetDataValidation().List(sheet23.Range(cellref23));
            sheet23.Hide();

            var cellref24 = "A2:A" + (dtExpensePolicy.Rows.Count + 1);

            var sheet24 = wb.AddWorksheet(dtExpensePolicy);

            // Expense, advance and exit policy lists are attached to columns 56 to 58. Each of
            // these offers 'None' among its choices.
            sheet1.Column(56).SetDataValidation().List(sheet24.Range(cellref24));
            sheet24.Hide();

            var cellref25 = "A2:A" + (dtAdvancePolicy.Rows.Count + 1);

            var sheet25 = wb.AddWorksheet(dtAdvancePolicy);

            sheet1.Column(57).SetDataValidation().List(sheet25.Range(cellref25));
            sheet25.Hide();

            var cellref26 = "A2:A" + (dtExitPolicy.Rows.Count + 1);

            var sheet26 = wb.AddWorksheet(dtExitPolicy);

            sheet1.Column(58).SetDataValidation().List(sheet26.Range(cellref26));

            sheet26.Hide();

            //every value of datatable will assign to all excel cells
            int i = 2;
            // Starting at row 2 below the headers, every cell is written again as the string form
            // of its value. Dates and numbers therefore end up as text in the saved file.
            foreach (DataRow row1 in dt.Rows)
            {
                var j = 1;
                foreach (DataColumn cell in dt.Columns)
                {
                    sheet1.Cell(i, j).SetValue(row1[cell.ColumnName].ToString());
                    j++;
                }
                i++;

            }

            // The file goes to the FileUpload_PostedFile folder under the application base
            // directory, with a timestamp to the second in its name. The full path is returned for
            // the caller to use.
            string FileLocation = AppDomain.CurrentDomain.BaseDirectory + @"FileUpload_PostedFile\EmployeeDetails_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx";
            wb.SaveAs(FileLocation);
            return FileLocation;
        }
    }
}
