/*
 * Data-access members for employee transfers, screenshot-based idle time, photo lookup, password
 * expiry and bulk clean-up of employee master values. Each method builds SQL text, or a
 * parameterized command, and runs it through the eTime_* helpers, mapping any result rows into
 * EmployeeTransfer, Staff or EmployeeIdealTime objects. Transfers are kept as dated rows in
 * EmployeeTransfer, and the Employees row is updated to hold the newest values. Idle time is
 * worked out from screenshot timestamps and written to CaptureScreenHiberNateTime, which
 * GetEmployeeIdealTimeList later reads. UpdateNonExistsMasterValues and UpdatNulClassifiedMaster
 * together move employees whose classification ids are invalid or null onto each master's 'None'
 * entry.
 */
using eTimeMate;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeDAL : DatabaseGlobal
    {
        /// <summary>
        /// Returns EmployeeCode when a file named "&lt;EmployeeCode&gt;.jpg" exists in the photo
        /// folder, otherwise the string "noPhoto". The folder is "Employee Photos" under the
        /// application base directory, or, for a cloud app, under EmployeePhotoCloudPath with a
        /// subfolder named after the tenant's database.
        /// </summary>
        public string GetEmployeeCodeForPhoto(string EmployeeCode, string Gender)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsCloudApp = objSettingsDAL.GetCloudApp();
            string PhotoPath = AppDomain.CurrentDomain.BaseDirectory + "Employee Photos" + @"\";
            if (IsCloudApp == true)
            {
                 // Cloud photos are split per tenant by DatabaseName, so two tenants with the same
                 // employee code do not share a file.
                 PhotoPath = DatabaseGlobal.EmployeePhotoCloudPath + "Employee Photos" + @"\" + _tenantDbContext.DatabaseName + @"\"; 
            }
           
            PhotoPath = PhotoPath + EmployeeCode + ".jpg";
            if (File.Exists(PhotoPath))
                return EmployeeCode;
            else
            {
                return "noPhoto";
            }
        }

        /// <summary>
        /// filterExpression is appended straight after "where", so it must be a complete, non-empty
        /// SQL condition. All the joins are LEFT OUTER, so a transfer row whose location,
        /// designation, company, employee or department has no match is still returned, with nulls
        /// in those columns.
        /// </summary>
        public List<EmployeeTransfer> GetEmployeeTransferList(String filterExpression)
        {
            DataTable objDataTable = new DataTable();
            String sqlCommandText = "SELECT        EmployeeTransfer.EmployeeTransferId, EmployeeTransfer.EffectiveFrom, EmployeeTransfer.TransferRemarks, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanyId,                          Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentSName, Designations.DesignationCode, Locations.LocationCode FROM            EmployeeTransfer LEFT OUTER JOIN                          Locations ON EmployeeTransfer.Location = Locations.LocationId LEFT OUTER JOIN                          Designations ON EmployeeTransfer.Designation = Designations.DesignationId LEFT OUTER JOIN                          Companies ON EmployeeTransfer.CompanyId = Companies.CompanyId LEFT OUTER JOIN                          Employees ON EmployeeTransfer.EmployeeId = Employees.EmployeeId LEFT OUTER JOIN                          Departments ON EmployeeTransfer.DepartmentId = Departments.DepartmentId  where " + filterExpression;
            eTime_FillDataTable(sqlCommandText, "", objDataTable, "");
            // The rows are mapped onto EmployeeTransfer objects by
            // CommonFunction.ConvertDataTable.
            return CommonFunction.ConvertDataTable<EmployeeTransfer>(objDataTable);

        }

        /// <summary>
        /// Recomputes idle minutes for one day and stores them in
        /// CaptureScreenHiberNateTime.HiberNateTime. If EmployeeCode is blank, this is done for
        /// every working, active employee. AttendanceDate is used as the date part of the text
        /// bounds " 00:00" and " 23:59", so it must be in a form the database can parse together
        /// with those times.
        /// </summary>
        public void UpdateEmployeeIdealTimeByEmpIdDate(string EmployeeCode,string AttendanceDate)
        {
            string SqlCommandText = "Select EmployeeId from Employees where Status='Working' and RecordStatus=1";
            // With no code given, the filter stays at Status='Working' and RecordStatus=1, and
            // every such employee is processed.
            if (!string.IsNullOrWhiteSpace(EmployeeCode))
                SqlCommandText = SqlCommandText + " and EmployeeCode='" + EscapeSqlLiteral(EmployeeCode) + "'";            
            DataTable objDataTable = eTime_ReturnDataTable(SqlCommandText, "");
            foreach (DataRow dr in objDataTable.Rows)
            {
                // The total is reset for each employee, so minutes never carry over from one
                // employee to the next.
                int IdealTime = 0;
                string EmployeeId = dr["EmployeeId"].ToString();
                //get all capture screenshot data along with createdon
                SqlCommandText = "Select createdon from EmployeeCaptureScreenShot where createdon between '" + EscapeSqlLiteral(AttendanceDate) + " 00:00' and '"+EscapeSqlLiteral(AttendanceDate)+" 23:59' and EmployeeId=" + EmployeeId + " order by createdon";
                DataTable objDataTableAllScreenShotData=eTime_ReturnDataTable(SqlCommandText, "");
                // With zero or one screenshot there are no gaps, so IdealTime stays 0. That 0 is
                // still written by the update below.
                if(objDataTableAllScreenShotData.Rows.Count>1)
                {
                    // Compares row i-1 with row i for i from 1 to Count-1, so n screenshots give
                    // n-1 gaps.
                    for(int i=1; i<=objDataTableAllScreenShotData.Rows.Count-1; i++)
                    {
                        DateTime dt1 =Convert.ToDateTime(objDataTableAllScreenShotData.Rows[i-1]["createdon"]);
                        DateTime dt2 = Convert.ToDateTime(objDataTableAllScreenShotData.Rows[i]["createdon"]);
                        int dateDiffInt = CommonFunction.DateDiff_int(DateInterval.Minute, dt1, dt2);
                        // Up to 8 minutes between captures counts as active, and only the excess
                        // counts as idle. Example: captures at 10:00, 10:05 and 10:20 give gaps of
                        // 5 and 15 minutes, so IdealTime = 0 + (15-8) = 7.
                        if (dateDiffInt > 8)
                        {
                            IdealTime =IdealTime+(dateDiffInt - 8);

                        }
                       
                    }
                }
                // This is an UPDATE, not an insert, so it only changes a
                // CaptureScreenHiberNateTime row that already exists for this employee and date.
                SqlCommandText = "update CaptureScreenHiberNateTime set HiberNateTime=" + IdealTime.ToString() + " where employeeid=" + EmployeeId+ " and AttendanceDate='"+EscapeSqlLiteral(AttendanceDate)+"'";
                eTime_ExecuteNonQuery(SqlCommandText, "");
            }

        }

        /// <summary>
        /// Lists stored idle time between FromDate and ToDate, newest date first, joined to each
        /// employee's company, department, location and attendance status. INNER joins drop any row
        /// that has no matching master or attendance log row.
        /// </summary>
        public  List<EmployeeIdealTime> GetEmployeeIdealTimeList(string FromDate,string ToDate,string FilterExpreesion)
        {
            // Attendance logs live in one table per month, named with M_yyyy, which has no leading
            // zero on the month. The table is chosen from FromDate's month only; for example, a
            // March FromDate reads AttendanceLogs_3_ followed by the year.
            string TableName = "AttendanceLogs_" + Convert.ToDateTime(FromDate).ToString("M_yyyy");
            DataTable objDataTable = new DataTable();
            String sqlCommandText = "SELECT Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, CaptureScreenHiberNateTime.AttendanceDate, CaptureScreenHiberNateTime.HiberNateTime, Companies.CompanyId, Departments.DepartmentId," +
                "                   Locations.LocationId, Companies.CompanySName, Departments.DepartmentSName, Locations.LocationName, AttendanceLogs_6_2021.Status as AttendanceStatus FROM     CaptureScreenHiberNateTime INNER JOIN" +
                "                   Employees ON CaptureScreenHiberNateTime.EmployeeId = Employees.EmployeeId INNER JOIN" +
                "                   Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN" +
                "                   Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN" +
                "                   Locations ON Employees.Location = Locations.LocationId INNER JOIN" +
                "                   AttendanceLogs_6_2021 ON Employees.EmployeeId = AttendanceLogs_6_2021.EmployeeId AND CaptureScreenHiberNateTime.EmployeeId = AttendanceLogs_6_2021.EmployeeId AND" +
                "                    CaptureScreenHiberNateTime.AttendanceDate = AttendanceLogs_6_2021.AttendanceDate     where CaptureScreenHiberNateTime.AttendanceDate between '"+ EscapeSqlLiteral(FromDate) + "' and '"+EscapeSqlLiteral(ToDate)+ "' order by CaptureScreenHiberNateTime.AttendanceDate desc";
            // A non-blank FilterExpreesion is added with "and" after the date range. This variant
            // has no ORDER BY, so its rows come back in no set order.
            if(!string.IsNullOrWhiteSpace(FilterExpreesion))
            {
                sqlCommandText = "SELECT Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, CaptureScreenHiberNateTime.AttendanceDate, CaptureScreenHiberNateTime.HiberNateTime, Companies.CompanyId, Departments.DepartmentId," +
               "                   Locations.LocationId, Companies.CompanySName, Departments.DepartmentSName, Locations.LocationName, AttendanceLogs_6_2021.Status as AttendanceStatus FROM     CaptureScreenHiberNateTime INNER JOIN" +
               "                   Employees ON CaptureScreenHiberNateTime.EmployeeId = Employees.EmployeeId INNER JOIN" +
               "                   Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN" +
               "                   Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN" +
               "                   Locations ON Employees.Location = Locations.LocationId INNER JOIN" +
               "                   AttendanceLogs_6_2021 ON Employees.EmployeeId = AttendanceLogs_6_2021.EmployeeId AND CaptureScreenHiberNateTime.EmployeeId = AttendanceLogs_6_2021.EmployeeId AND" +
               "                    CaptureScreenHiberNateTime.AttendanceDate = AttendanceLogs_6_2021.AttendanceDate   where CaptureScreenHiberNateTime.AttendanceDate between '" + EscapeSqlLiteral(FromDate) + "' and '" + EscapeSqlLiteral(ToDate) + "' and " + FilterExpreesion;
            }
            // Rewrites every occurrence of the fixed table name in the query text to TableName,
            // for whichever of the two query variants was chosen.
            sqlCommandText = sqlCommandText.Replace("AttendanceLogs_6_2021", TableName);
            eTime_FillDataTable(sqlCommandText, "", objDataTable, "");
            // The rows are mapped onto EmployeeIdealTime objects by
            // CommonFunction.ConvertDataTable.
            return CommonFunction.ConvertDataTable<EmployeeIdealTime>(objDataTable);
        }

        /// <summary>
        /// The id goes through ToSqlInteger before it is put into the delete. Only the
        /// EmployeeTransfer row is removed; the Employees row keeps whatever values the transfer
        /// wrote to it.
        /// </summary>
        public void DeleteEmployeeTransfer(String EmployeeTransferId)
        {
            String SqlCommandText = "Delete from EmployeeTransfer where EmployeeTransferId=" + ToSqlInteger(EmployeeTransferId);
            eTime_ExecuteNonQuery(SqlCommandText, "");
        }

        /// <summary>
        /// Records a transfer from a column-to-value table and applies the same values to
        /// Employees. The order matters: an opening history row is inserted when needed, then the
        /// transfer row, and then EmployeeId is removed from objHashtable so the update does not
        /// try to set it. The caller's Hashtable is changed by that removal.
        /// </summary>
        public String TransferAndEditEmployee(Hashtable objHashtable)
        {
            // Save In Employee Transfer
            // Update into Employees
            DateTime dtFromDate = Convert.ToDateTime(objHashtable["EffectiveFrom"]).AddMonths(-1);
            // The opening row is dated on the last day of the month before EffectiveFrom. For
            // example, an EffectiveFrom in mid-March goes back to February, and DaysInMonth gives
            // 28 in a non-leap year, so the result is "yyyy-02-28".
            string dtEffectiveFrom = dtFromDate.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(dtFromDate.Year, dtFromDate.Month).ToString();
            // The employee's current values are read before anything is written, so the opening
            // row records the state from before the transfer. Staff maps BranchId to CompanyId,
            // AttSettingId to CategoryId and DivisionId to DepartmentId.
            Staff objEmployee = GetEmployeeDetails(Convert.ToInt32(objHashtable["EmployeeId"]), "");
            Hashtable objEmployeeOldDetailsHashtable = new Hashtable();
            objEmployeeOldDetailsHashtable.Add("EmployeeId", objEmployee.StaffId);
            objEmployeeOldDetailsHashtable.Add("CompanyId", objEmployee.BranchId);
            objEmployeeOldDetailsHashtable.Add("CategoryId", objEmployee.AttSettingId);
            objEmployeeOldDetailsHashtable.Add("DepartmentId", objEmployee.DivisionId);
            objEmployeeOldDetailsHashtable.Add("Designation", objEmployee.Designation);
            objEmployeeOldDetailsHashtable.Add("Location", objEmployee.Location);
            objEmployeeOldDetailsHashtable.Add("EffectiveFrom", dtEffectiveFrom);
            String sqlCommandText = "Select 1 from EmployeeTransfer where EmployeeId=" + Convert.ToInt32(objHashtable["EmployeeId"]).ToString();
            // A result of 0 is taken to mean the employee has no transfer history yet. Only then
            // is the pre-transfer snapshot inserted, so the earlier state is kept once and not
            // copied again on later transfers.
            if (eTime_ExecuteScalarInt(sqlCommandText, "") == 0)
            {
                sqlCommandText = generateInsertCommand("EmployeeTransfer", objEmployeeOldDetailsHashtable);
                eTime_ExecuteNonQuery(sqlCommandText, "");
            }

            // The new transfer row is inserted with every key of objHashtable, EmployeeId
            // included, because that key is only removed afterwards.
            sqlCommandText = generateInsertCommand("EmployeeTransfer", objHashtable);
            eTime_ExecuteNonQuery(sqlCommandText, "");
            // The filter is built before EmployeeId is removed; after the removal the key is no
            // longer in the Hashtable.
            string filterSpression = "EmployeeId=" + objHashtable["EmployeeId"].ToString();
            objHashtable.Remove("EmployeeId");
            // Every key still left in objHashtable becomes a SET column, so the caller must only
            // pass keys that are also columns of Employees.
            sqlCommandText = generateUpdateCommand("Employees", objHashtable, filterSpression);
            eTime_ExecuteNonQuery(sqlCommandText, "");
            return "Employee Transfered Successfully";
        }

        /// <summary>
        /// Adds a transfer row and copies its non-zero ids onto the Employees row. It returns a
        /// message string in both the duplicate case and the success case, and never throws for a
        /// duplicate.
        /// </summary>
        public string SaveEmployeeTransfer(EmployeeTransfer objEmployeeTransfer)
        {
            // Only one transfer is allowed per employee per EffectiveFrom day, compared as
            // yyyy-MM-dd. If such a row exists, nothing is written.
            string SqlCommandText = "Select Count(*) from EmployeeTransfer where EmployeeId=" + objEmployeeTransfer.EmployeeId.ToString() + " and EffectiveFrom='" + objEmployeeTransfer.EffectiveFrom.ToString("yyyy-MM-dd") + "'";
            if (eTime_ExecuteScalarInt(SqlCommandText, "") > 0)
                return "Entry already exist for Mentioned EffectiveFrom";
            // Save In Transfer Table
            Hashtable objHashtable = new Hashtable();
            objHashtable.Add("EmployeeId", objEmployeeTransfer.EmployeeId);
            objHashtable.Add("CompanyId", objEmployeeTransfer.CompanyId);
            objHashtable.Add("DepartmentId", objEmployeeTransfer.DepartmentId);
            objHashtable.Add("Designation", objEmployeeTransfer.Designation);
            objHashtable.Add("Location", objEmployeeTransfer.Location);
            objHashtable.Add("EffectiveFrom", objEmployeeTransfer.EffectiveFrom.ToString("yyyy-MM-dd"));
            objHashtable.Add("TransferRemarks", objEmployeeTransfer.TransferRemarks);
            SqlCommandText = generateInsertCommand("EmployeeTransfer", objHashtable);
            eTime_ExecuteNonQuery(SqlCommandText, "");
            // Update Employee

            SqlCommandText = "Update Employees Set ";
            // A field that is zero is left out of the SET list, so that value on Employees stays
            // as it was. Each included field ends with a comma.
            if ((objEmployeeTransfer.CompanyId) != 0)
                SqlCommandText = SqlCommandText + " CompanyId=" + objEmployeeTransfer.CompanyId.ToString() + ",";
            if ((objEmployeeTransfer.DepartmentId) != 0)
                SqlCommandText = SqlCommandText + " DepartmentId=" + objEmployeeTransfer.DepartmentId.ToString() + ",";
            if ((objEmployeeTransfer.Designation) != 0)
                SqlCommandText = SqlCommandText + " Designation='" + objEmployeeTransfer.Designation.ToString() + "',";
            if ((objEmployeeTransfer.Location) != 0)
                SqlCommandText = SqlCommandText + " Location=" + objEmployeeTransfer.Location.ToString() + ",";
            // Cuts the text from the last comma onward. Example: CompanyId 3 with the other fields
            // 0 gives "Update Employees Set  CompanyId=3", and then the Where clause is added.
            SqlCommandText = SqlCommandText.Remove(SqlCommandText.LastIndexOf(","));
            SqlCommandText = SqlCommandText + " Where EmployeeId=" + objEmployeeTransfer.EmployeeId.ToString();
            eTime_ExecuteNonQuery(SqlCommandText, "");
            return "Entry created successfuly.";
        }

        /// <summary>
        /// Returns the transfer in force on the date EffectiveFrom: the newest EmployeeTransfer row
        /// whose EffectiveFrom is on or before that date. The date is written between # marks,
        /// which is the MS Access date literal form. INNER joins to Categories, Companies and
        /// Departments exclude rows with no match. If nothing is found, a new EmployeeTransfer with
        /// default values is returned.
        /// </summary>
        public EmployeeTransfer GetTransferedEmployeeByEmployeeId(String EmployeeId, Object EffectiveFrom)
        {
            EmployeeTransfer objEmployee = new EmployeeTransfer();
            String EffectiveFromInPresent = Convert.ToDateTime(EffectiveFrom).ToString("yyyy-MM-dd");
            String SqlCommandText = "SELECT Top 1 Employees.EmployeeName, Employees.EmployeeCode, EmployeeTransfer.Location, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, EmployeeTransfer.Designation, EmployeeTransfer.EffectiveFrom,EmployeeTransfer.CompanyId,EmployeeTransfer.DepartmentId,EmployeeTransfer.CategoryId FROM (((EmployeeTransfer INNER JOIN Employees ON EmployeeTransfer.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON EmployeeTransfer.CategoryId = Categories.CategoryId) INNER JOIN Companies ON EmployeeTransfer.CompanyId = Companies.CompanyId) INNER JOIN Departments ON EmployeeTransfer.DepartmentId = Departments.DepartmentId where EmployeeTransfer.EffectiveFrom<=#" + EffectiveFromInPresent + "# and Employees.EmployeeId='" + EscapeSqlLiteral(EmployeeId) + "' order by EmployeeTransfer.EffectiveFrom desc";
            DataTable objDataTable = new DataTable();
            eTime_FillDataTable(SqlCommandText, "", objDataTable, "");
            if (objDataTable.Rows.Count > 0)
            {
                objEmployee.EmployeeCode = Convert.ToString(objDataTable.Rows[0]["EmployeeCode"]);
                objEmployee.EmployeeName = Convert.ToString(objDataTable.Rows[0]["EmployeeName"]);
                // Location, Designation and the ids are converted with Convert.ToInt16, so a value
                // outside the Int16 range throws OverflowException.
                objEmployee.Location = Convert.ToInt16(objDataTable.Rows[0]["Location"]);
                objEmployee.CategorySName = Convert.ToString(objDataTable.Rows[0]["CategorySName"]);
                objEmployee.CompanySName = Convert.ToString(objDataTable.Rows[0]["CompanySName"]);
                objEmployee.DepartmentSName = Convert.ToString(objDataTable.Rows[0]["DepartmentSName"]);
                objEmployee.Designation = Convert.ToInt16(objDataTable.Rows[0]["Designation"]);
                objEmployee.CompanyId = Convert.ToInt16(objDataTable.Rows[0]["CompanyId"]);
                objEmployee.DepartmentId = Convert.ToInt16(objDataTable.Rows[0]["DepartmentId"]);
                objEmployee.CategoryId = Convert.ToInt16(objDataTable.Rows[0]["CategoryId"]);
            }
            return objEmployee;
        }

        /// <summary>
        /// Loads only Designation, CompanyId, DepartmentId, CategoryId and TransferRemarks for one
        /// transfer row; other properties keep their defaults. An unknown id returns an empty
        /// object instead of null.
        /// </summary>
        public EmployeeTransfer GetTransferedEmployeeByEmployeeTransferId(String EmployeeTransferId)
        {
            EmployeeTransfer objEmployee = new EmployeeTransfer();
            String SqlCommandText = "SELECT * from EmployeeTransfer where EmployeeTransferId=" + ToSqlInteger(EmployeeTransferId);
            DataTable objDataTable = new DataTable();
            eTime_FillDataTable(SqlCommandText, "", objDataTable, "");
            if (objDataTable.Rows.Count > 0)
            {
                objEmployee.Designation = Convert.ToInt16(objDataTable.Rows[0]["Designation"]);
                objEmployee.CompanyId = Convert.ToInt16(objDataTable.Rows[0]["CompanyId"]);
                objEmployee.DepartmentId = Convert.ToInt16(objDataTable.Rows[0]["DepartmentId"]);
                objEmployee.CategoryId = Convert.ToInt16(objDataTable.Rows[0]["CategoryId"]);
                // A null remark becomes "". The other columns here are converted with no null
                // check.
                objEmployee.TransferRemarks = objDataTable.Rows[0]["TransferRemarks"] == DBNull.Value ? "" : Convert.ToString(objDataTable.Rows[0]["TransferRemarks"]);
            }
            return objEmployee;
        }

        /// <summary>
        /// Password expiry is only checked when the IsStrongPasswordPolicy master setting is on;
        /// otherwise the result is always false.
        /// </summary>
        public bool IsPasswordExpired(string UserId)
        {
            SettingsDAL objSettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            
            if (objSettings.GetSettingsScalerBool("MasterSettings", "IsStrongPasswordPolicy", ""))
            {
                int PasswordAge = objSettings.GetSettingsScalerInt("MasterSettings", "PasswordAge", "");
                string SqlCommandText = "select top 1 LastModifiedDate from SystemUserPasswordHistory where UserId=" + ToSqlInteger(UserId) + " order by LastModifiedDate desc";
                // Takes the newest LastModifiedDate from the user's password history.
                DateTime LastModifiedDate = eTime_ExecuteScalarDateTime(SqlCommandText, "");
                // Both dates are cut to their date part first, so the time of day does not matter.
                // With PasswordAge 90, a password changed 91 days ago is expired, and one changed
                // exactly 90 days ago is not.
                if (CommonFunction.DateDiff_int(DateInterval.Day, LastModifiedDate.Date.ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd")) > PasswordAge)
                {
                    return true;                   
                }
            }
          return false;            
            
        }

        /// <summary>
        /// Loads payroll and identity fields for the employee whose EmployeeCode matches, from the
        /// database chosen by CloudAccountName. If no row matches, a new Staff with default values
        /// is returned.
        /// </summary>
        public Staff GetEmployeeDetailsByEmployeeId_CustomizeFormat( String EmployeeCode,string CloudAccountName)
        {
            Staff objEmployee = new Staff();
            DataTable objDataTable = new DataTable();

            // The LEFT JOIN keeps employees with no financial institution;
            // FinancialInstitutionName then comes back null and is turned into "" below.
            String sqlCommandText = " SELECT PRoll_FinancialInstitution.FinancialInstitutionName, Employees.Email,DOB,PANNo,DOJ,DOR,UIDNo,PFNo,UANNo,ContactNo,ESINo FROM Employees LEFT JOIN PRoll_FinancialInstitution ON Employees.FinancialInstitutionId = PRoll_FinancialInstitution.FinancialInstitutionId" +
                "     WHERE  EmployeeCode ='" + EscapeSqlLiteral(EmployeeCode) + "'";
            eTime_FillDataTable(sqlCommandText, "", objDataTable, CloudAccountName);
            if (objDataTable.Rows.Count > 0)
            {
                objEmployee.FinancialInstitutionName = objDataTable.Rows[0]["FinancialInstitutionName"] == DBNull.Value ? "" : objDataTable.Rows[0]["FinancialInstitutionName"].ToString();
                // Email has no DBNull check, but DBNull.ToString() gives "", so a null email also
                // becomes empty.
                objEmployee.Email = objDataTable.Rows[0]["Email"].ToString();
                objEmployee.PANNo = objDataTable.Rows[0]["PANNo"] == DBNull.Value ? "" : objDataTable.Rows[0]["PANNo"].ToString();
                objEmployee.UIDNo = objDataTable.Rows[0]["UIDNo"] == DBNull.Value ? "" : objDataTable.Rows[0]["UIDNo"].ToString();
                objEmployee.PFNo = objDataTable.Rows[0]["PFNo"] == DBNull.Value ? "" : objDataTable.Rows[0]["PFNo"].ToString();
                objEmployee.UANNo = objDataTable.Rows[0]["UANNo"] == DBNull.Value ? "" : objDataTable.Rows[0]["UANNo"].ToString();
                objEmployee.ESINo = objDataTable.Rows[0]["ESINo"] == DBNull.Value ? "" : objDataTable.Rows[0]["ESINo"].ToString();
                objEmployee.ContactNo = objDataTable.Rows[0]["ContactNo"] == DBNull.Value ? "" : objDataTable.Rows[0]["ContactNo"].ToString();
                // Dates found in the row are formatted as dd-MMM-yyyy, while missing dates get
                // defaults in yyyy-MM-dd form: 1900-01-01 for DOB and DOJ, and 3000-01-01 for DOR.
                // Callers see two different formats.
                objEmployee.DOB = objDataTable.Rows[0]["DOB"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objDataTable.Rows[0]["DOB"]).ToString("dd-MMM-yyyy");
                objEmployee.DOJ = objDataTable.Rows[0]["DOJ"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objDataTable.Rows[0]["DOJ"]).ToString("dd-MMM-yyyy");
                objEmployee.DOR = objDataTable.Rows[0]["DOR"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(objDataTable.Rows[0]["DOR"]).ToString("dd-MMM-yyyy");
            }

            return objEmployee;
        }

        /// <summary>
        /// Returns StringCode and NumericCode joined by '$'. For example, StringCode "EMP" and
        /// NumericCode 42 give "EMP$42".
        /// </summary>
        public string GetStringCodeNumericCodeByEmployeeId( String EmployeeId)
        {          
            string SqlCommandText = "select StringCode+'$'+cast(NumericCode as varchar(50)) from Employees where EmployeeId=" + ToSqlInteger(EmployeeId);
            // For an MS Access database, the query repeats EmployeeCode on both sides of the '$'
            // instead of using StringCode and NumericCode.
            if (DatabaseType == "MS Access")
            {
                SqlCommandText = "select EmployeeCode+'$'+EmployeeCode from Employees where EmployeeId=" + ToSqlInteger(EmployeeId);
            }
            return eTime_ExecuteScalarStr(SqlCommandText, "");
        }

        /// <summary>
        /// Does the same as GetStringCodeNumericCodeByEmployeeId, but finds the employee by
        /// EmployeeCode, with the code escaped as a string literal.
        /// </summary>
        public string GetStringCodeNumericCodeByEmployeeCode(String EmployeeCode)
        {           
            string SqlCommandText = "select StringCode+'$'+cast(NumericCode as varchar(50)) from Employees where EmployeeCode='" + EscapeSqlLiteral(EmployeeCode)+"'";
            if (DatabaseType == "MS Access")
            {
                SqlCommandText = "select EmployeeCode+'$'+EmployeeCode from Employees where EmployeeCode='" + EscapeSqlLiteral(EmployeeCode)+ "'";
            }
            return eTime_ExecuteScalarStr(SqlCommandText, "");
        }

        /// <summary>
        /// Does the same lookup as GetTransferedEmployeeByEmployeeId, with the latest transfer on
        /// or before EffectiveFrom, but matches by EmployeeCode, can run against CloudAccountName's
        /// database, and fills a Staff object. CompanyId goes to BranchId, DepartmentId to
        /// DivisionId and CategoryId to AttSettingId.
        /// </summary>
        public Staff GetTransferedEmployeeByEmployeeCode(String EmployeeCode, Object EffectiveFrom,String CloudAccountName="")
        {
            Staff objEmployee = new Staff();
            String EffectiveFromInPresent = Convert.ToDateTime(EffectiveFrom).ToString("yyyy-MM-dd");
            String SqlCommandText = "SELECT Top 1 Employees.EmployeeName, Employees.EmployeeCode, EmployeeTransfer.Location, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, EmployeeTransfer.Designation, EmployeeTransfer.EffectiveFrom,EmployeeTransfer.CompanyId,EmployeeTransfer.DepartmentId,EmployeeTransfer.CategoryId FROM (((EmployeeTransfer INNER JOIN Employees ON EmployeeTransfer.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON EmployeeTransfer.CategoryId = Categories.CategoryId) INNER JOIN Companies ON EmployeeTransfer.CompanyId = Companies.CompanyId) INNER JOIN Departments ON EmployeeTransfer.DepartmentId = Departments.DepartmentId where EmployeeTransfer.EffectiveFrom<=#" + EffectiveFromInPresent + "# and Employees.EmployeeCode='" + EscapeSqlLiteral(EmployeeCode) + "' order by EmployeeTransfer.EffectiveFrom desc";
            DataTable objDataTable = new DataTable();
            eTime_FillDataTable(SqlCommandText, "", objDataTable, CloudAccountName);
            if (objDataTable.Rows.Count > 0)
            {
                objEmployee.StaffCode = Convert.ToString(objDataTable.Rows[0]["EmployeeCode"]);
                objEmployee.StaffName = Convert.ToString(objDataTable.Rows[0]["EmployeeName"]);
                // Staff keeps Location and Designation as strings, so the ids are stored as their
                // text.
                objEmployee.Location = Convert.ToString(objDataTable.Rows[0]["Location"]);
                objEmployee.CategorySName = Convert.ToString(objDataTable.Rows[0]["CategorySName"]);
                objEmployee.CompanySName = Convert.ToString(objDataTable.Rows[0]["CompanySName"]);
                objEmployee.DepartmentSName = Convert.ToString(objDataTable.Rows[0]["DepartmentSName"]);
                objEmployee.Designation = Convert.ToString(objDataTable.Rows[0]["Designation"]);
                objEmployee.BranchId = Convert.ToInt16(objDataTable.Rows[0]["CompanyId"]);
                objEmployee.DivisionId = Convert.ToInt16(objDataTable.Rows[0]["DepartmentId"]);
                objEmployee.AttSettingId = Convert.ToInt16(objDataTable.Rows[0]["CategoryId"]);
            }
            return objEmployee;
        }

        /// <summary>
        /// Removes EmployeeId from the caller's Hashtable, so it is never part of the SET list; the
        /// rows to update are chosen only by FilterExpression.
        /// </summary>
        public void UpdateEmployeeOtherDetails(Hashtable objHashtable, string FilterExpression)
        {
            objHashtable.Remove("EmployeeId");
            string SqlCommandText = generateUpdateCommand("Employees", objHashtable, FilterExpression);
            eTime_ExecuteNonQuery(SqlCommandText, "");
        }

        /// <summary>
        /// Saves the contact details that employees edit themselves in ESS (the fields in
        /// objHashtable) on the employees that FilterExpression selects.
        /// </summary>
        public void UpdateEmployeeESS(Hashtable objHashtable, string FilterExpression)
        {
            string SqlCommandText = generateUpdateCommand("Employees", objHashtable, FilterExpression);
            eTime_ExecuteNonQuery(SqlCommandText, "");
            // The log text records the filter that chose the rows, not the values that were
            // written.
            objLoggingManagement.InserLog(" Employee ESS details updated for " + FilterExpression, "0", "0");
        }

        /// <summary>
        /// The employees (column EmployeeId) who report to the reporting manager.
        /// </summary>
        public DataTable GetEmployeeIdsByReportingManagerId(string ReportingManagerId)
        {
            // Convert.ToInt32 throws FormatException when ReportingManagerId is not a number,
            // before any query is run.
            return eTime_ExecuteDataTable_Parameterize("select EmployeeId from EmployeeReportingManagers where ReportingManagerId=@ReportingManagerId", "", ("@ReportingManagerId", Convert.ToInt32(ReportingManagerId)));
        }


        /// <summary>
        /// Returns the weekly-off flags and days of the category the employee belongs to, found
        /// through a subquery on Employees. The tab characters in the query text are only
        /// whitespace to SQL.
        /// </summary>
        public DataTable WeeklyOff1AndWeeklyOff2Day(String EmployeeId)
        {
            string SqlCommandText = "Select IsWeeklyOff1,WeeklyOff1Day,\tIsWeeklyOff2,\tWeeklyOff2Day,\tWeeklyOff2days from categories where CategoryId=(select  CategoryId from Employees where EmployeeId=" + ToSqlInteger(EmployeeId) + ")";
            DataTable objDataTable = new DataTable();
            eTime_FillDataTable(SqlCommandText, "", objDataTable, "");
            return objDataTable;
        }
        /// <summary>
        /// Calls SegregateEmployeeCodeWithStringCode only when the master setting
        /// IsAutoGenerateEmpCode is on; otherwise it does nothing.
        /// </summary>
        public void SegregateEmployeeCode(string CloudAccountName = "")
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            Boolean IsAutoGenerateEmpCode = objSettingsDAL.GetMasterSettingsDetails(CloudAccountName).IsAutoGenerateEmpCode;
            if (IsAutoGenerateEmpCode == true)
            {
                SegregateEmployeeCodeWithStringCode(CloudAccountName);            
            }
        }

        /// <summary>
        /// For working, active employees, any Designation, Team, Grade or EmployementType id that
        /// is not found in its master table is replaced with that master's 'None' id. Under SQL NOT
        /// IN rules a null column does not match, so nulls are left alone here;
        /// UpdatNulClassifiedMaster handles them.
        /// </summary>
        public void UpdateNonExistsMasterValues()
        {
            String SqlCommandText = "select designationid from Designations where DesignationsName='None'";
            int DesignationNoneId = eTime_ExecuteScalarInt(SqlCommandText, "");
            // The id found above is put into the update text with string.Format.
            SqlCommandText = string.Format( "Update employees set Designation={0}  where status = 'working' and RecordStatus = 1 and Designation not in (select designationid from Designations)", DesignationNoneId);
            eTime_ExecuteNonQuery(SqlCommandText, "");

            SqlCommandText = "select TeamId from Team where TeamName='None'";
            int TeamNoneId = eTime_ExecuteScalarInt(SqlCommandText, "");
            SqlCommandText = string.Format("Update employees set Team={0}  where status = 'working' and RecordStatus = 1 and Team not in (select TeamId from Team)", TeamNoneId);
            eTime_ExecuteNonQuery(SqlCommandText, "");

            SqlCommandText = "select GradeId from Grade where GradeName='None'";
            int GradeNoneId = eTime_ExecuteScalarInt(SqlCommandText, "");
            SqlCommandText = string.Format("Update employees set Grade={0}  where status = 'working' and RecordStatus = 1 and Grade not in (select GradeId from Grade)", GradeNoneId);
            eTime_ExecuteNonQuery(SqlCommandText, "");

            SqlCommandText = "select EmploymentTypeId from EmploymentType where EmploymentTypeName='None'";
            int EmployementTypeNoneId = eTime_ExecuteScalarInt(SqlCommandText, "");
            SqlCommandText = string.Format("Update employees set EmployementType={0}  where status = 'working' and RecordStatus = 1 and EmployementType not in (select EmploymentTypeId from EmploymentType)", EmployementTypeNoneId);
            eTime_ExecuteNonQuery(SqlCommandText, "");

            
        }

        /// <summary>
        /// Gives employees with no designation, team, grade or employment type the master's
        /// 'None' entry, so that reports filtering on these columns include them.
        /// </summary>
        public void UpdatNulClassifiedMaster()
        {
            // These updates cover all employees with null values, whatever their Status or
            // RecordStatus, unlike UpdateNonExistsMasterValues.
            int DesignationNoneId = eTime_ExecuteScalarInt("select designationid from Designations where DesignationsName='None'", "");
            eTime_ExecuteNonQuery_Parameterize("update Employees set Designation=@NoneId where Designation is null", "", ("@NoneId", DesignationNoneId));
            int TeamNoneId = eTime_ExecuteScalarInt("select TeamId from Team where TeamName='None'", "");
            eTime_ExecuteNonQuery_Parameterize("update Employees set Team=@NoneId where Team is null", "", ("@NoneId", TeamNoneId));
            int GradeNoneId = eTime_ExecuteScalarInt("select GradeId from Grade where GradeName='None'", "");
            eTime_ExecuteNonQuery_Parameterize("update Employees set Grade=@NoneId where Grade is null", "", ("@NoneId", GradeNoneId));
            int EmployementTypeNoneId = eTime_ExecuteScalarInt("select EmploymentTypeId from EmploymentType where EmploymentTypeName='None'", "");
            eTime_ExecuteNonQuery_Parameterize("update Employees set EmployementType=@NoneId where EmployementType is null", "", ("@NoneId", EmployementTypeNoneId));
        }

        /// <summary>
        /// In the attendance log tables for the current and the previous month, only the highest
        /// AttendanceLogId is kept for each employee and date. For example, three rows for the same
        /// employee and date with ids 10, 12 and 15 leave only 15.
        /// </summary>
        public void DeleteDuplicateValue()
        {
            string SqlCommandText = "Delete FROM attendancelogs_" + System.DateTime.Now.ToString("M_yyyy")+
           "    WHERE AttendanceLogId NOT IN    (        SELECT MAX(AttendanceLogId) AS MaxRecordID       FROM attendancelogs_"+ System.DateTime.Now.ToString("M_yyyy")+
           "        GROUP BY employeeid,                 AttendanceDate )";
            eTime_ExecuteNonQueryWithTryCatch(SqlCommandText, "");

            // AddMonths(-1) on the current date picks the previous month, moving back into the
            // previous year in January. That month's table is cleaned the same way.
            SqlCommandText = "Delete FROM attendancelogs_" + System.DateTime.Now.AddMonths(-1).ToString("M_yyyy") +
           "    WHERE AttendanceLogId NOT IN    (        SELECT MAX(AttendanceLogId) AS MaxRecordID       FROM attendancelogs_" + System.DateTime.Now.AddMonths(-1).ToString("M_yyyy") +
           "        GROUP BY employeeid,                 AttendanceDate )";
            eTime_ExecuteNonQueryWithTryCatch(SqlCommandText, "");
        }
    }
}
