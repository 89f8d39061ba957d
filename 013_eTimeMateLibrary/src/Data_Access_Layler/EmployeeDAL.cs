/*
 * Employee data access for one tenant database, built on the DatabaseGlobal base whose eTime_
 * helpers run SQL text assembled here. Read methods return statutory group lookups keyed by
 * company, Custom_ columns, filtered employee lists and counts as dictionaries, DataTables or
 * scalars. AddorEditEmployee validates a Hashtable of column values and then updates or inserts
 * the Employees row. It then updates history and audit rows, biometric rows, reporting managers,
 * leave summaries and device enrolment. Comp-off requests can be deleted, lapsed or reactivated,
 * and each change is followed by a balance recompute through EmployeeLeaveEntryDAL. Every helper
 * DAL created here receives the same tenant context and session user.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Configuration;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeDAL : DatabaseGlobal
    {


        /// <summary>
        /// Kept so that each helper DAL built inside this class (settings, attendance, leave,
        /// logging) runs against the same tenant database.
        /// </summary>
        readonly TenantDbContext _tenantDbContext = null;
        /// <summary>
        /// Session user handed to helper DALs; the new-employee branch also reads its capacity
        /// counters to build the over-capacity message.
        /// </summary>
        readonly SystemUser objSessionSystemUser = null;
        readonly LoggingDAL objLoggingManagement;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");
        /// <summary>
        /// Evaluated when each instance is created, so every EmployeeDAL gets its own
        /// yyyyMMddHHmmss stamp rather than one shared value.
        /// </summary>
        public string EmployeePhotoVersion = DateTime.Now.ToString("yyyyMMddHHmmss");
        /// <summary>
        /// Stays empty unless the tenant context has a non-blank DatabaseName; the constructor then
        /// fills in a per-database folder.
        /// </summary>
        public string EmployeePhotoStartPath = "";
        public string CloudURL = "..";
        /// <summary>
        /// The base constructor receives the tenant, and the logging DAL is created before the try
        /// block, so a configuration failure cannot leave it unset.
        /// </summary>
        public EmployeeDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
            // Any exception while reading configuration is swallowed, so construction never fails
            // here; CloudURL and EmployeePhotoStartPath then keep whatever values they had
            // reached.
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["CloudURL"] != null)
                {
                    CloudURL = System.Configuration.ConfigurationManager.AppSettings["CloudURL"].ToString();
                }
                if (_tenantDbContext != null && !string.IsNullOrWhiteSpace(_tenantDbContext.DatabaseName))
                {
                    // Example: for DatabaseName "TenantA" the path becomes "..//Employee
                    // Photos/TenantA/", with the double slash kept as written.
                    EmployeePhotoStartPath = "..//Employee Photos/" + _tenantDbContext.DatabaseName + "/";
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Returns the subset of the given ids whose employees use this salary structure, as one
        /// comma-separated string.
        /// </summary>
        public string GetEmployeeIds(string EmployeeIds, int SalaryStructureId)
        {
            // Everything except digits and commas is stripped before the list is placed inside IN
            // (...). For example, "12, 15a,x20" becomes "12,15,20".
            EmployeeIds = Regex.Replace(EmployeeIds ?? "", @"[^0-9,]", "");
            // FOR XML PATH('') joins the rows as ",12,15"; .value() turns that into plain text,
            // and STUFF(...,1,1,'') drops the leading comma to give "12,15".
            string Query = "SELECT STUFF(" +
" (  SELECT ',' + CAST(EmployeeId AS VARCHAR(10))    " +
"FROM Employees where SalaryStructureId=" + SalaryStructureId + " and EmployeeId in (" + EmployeeIds + ")" +
"   FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 1, '') AS EmployeeIds;";
            return eTime_ExecuteScalarStr(Query);

        }

        /// <summary>
        /// Maps each company to its professional-tax certificate row. The left join keeps companies
        /// with no group, whose group columns come back as DBNull, and ToDictionary throws if a
        /// CompanyId appears twice.
        /// </summary>
        public Dictionary<int, DataRow> GetPTGroupDict(string CloudAccountName = "")
        {
            return eTime_ReturnDataTable("select CertificateNo,PRoll_PTGroup.PTGroupId,companies.CompanyId from companies left join PRoll_PTGroup on companies.PTGroupId=PRoll_PTGroup.PTGroupId", CloudAccountName).AsEnumerable().ToDictionary(row => Convert.ToInt32(row["CompanyId"]), row => row); ;
        }
        /// <summary>
        /// Same shape as GetPTGroupDict, but for the PF group: one row per CompanyId with PFNumber
        /// and PFGroupId, or DBNull when the company has no group.
        /// </summary>
        public Dictionary<int, DataRow> GetPFGroupDict(string CloudAccountName = "")
        {
            return eTime_ReturnDataTable("select PFNumber,PRoll_PFGroup.PFGroupId,companies.CompanyId from companies left join PRoll_PFGroup on companies.PFGroupId=PRoll_PFGroup.PFGroupId", CloudAccountName).AsEnumerable().ToDictionary(row => Convert.ToInt32(row["CompanyId"]), row => row); ;
        }
        /// <summary>
        /// Same shape again for the ESI group; CloudAccountName is passed through to
        /// eTime_ReturnDataTable as in the other two lookups.
        /// </summary>
        public Dictionary<int, DataRow> GetESIGroupDict(string CloudAccountName = "")
        {
            return eTime_ReturnDataTable("select ESINumber,PRoll_ESIGroup.ESIGroupId,companies.CompanyId from companies left join PRoll_ESIGroup on companies.ESIGroupId=PRoll_ESIGroup.ESIGroupId", CloudAccountName).AsEnumerable().ToDictionary(row => Convert.ToInt32(row["CompanyId"]), row => row); ;
        }
        public DataTable GetEmployeeCustomFields(string CloudAccountName = "")
        {
            // In LIKE the underscore matches any single character, so this returns every Employees
            // column containing "Custom" followed by at least one more character.
            string Query = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'Employees' and COLUMN_NAME like '%Custom_%'";
            return eTime_ReturnDataTable(Query, CloudAccountName);
        }

        /// <summary>
        /// Counts the employee's visits scheduled on one calendar day. VisitDate is used as text,
        /// so it must already be in a form SQL Server reads as a date.
        /// </summary>
        public int GetVisitCountByEmployeeIdDate(int EmployeeId, string VisitDate)
        {
            // Single quotes are doubled so the date text cannot close the SQL string literal
            // early. Null becomes an empty string.
            VisitDate = (VisitDate ?? "").Replace("'", "''");
            // The day is bounded from 00:00 to 23:59 inclusive; visits later than 23:59 itself
            // fall outside the range.
            string Query = string.Format("select count(*) from HRMS_EmployeeVisit where EmployeeId = {0} and ScheduleVisitBeginTime between '{1} 00:00' and '{2} 23:59'", EmployeeId, VisitDate, VisitDate);
            return eTime_ExecuteScalarInt(Query);
        }
        public int GetESSEmployeeCount()
        {
            // Counts only active, working employees who have logged in through the mobile app or
            // the web self-service at least once.
            string Query = "Select count(*) from Employees where RecordStatus=1 and Status= 'Working' and (LastMobileAppESSLogin is not null or LastWebESSLogin is not null)";
            return eTime_ExecuteScalarInt(Query);
        }
        /// <summary>
        /// Returns the same column list as GetEmployeeCustomFields but flattened. For example,
        /// Custom_A and Custom_B give "Custom_A,Custom_B", and no matching columns gives "".
        /// </summary>
        public string GetCommaSepratedEmployeeCustomFields()
        {
            string EmployeeCustomFields = "";

            string Query = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'Employees' and COLUMN_NAME like '%Custom_%'";
            foreach (DataRow dr in eTime_ReturnDataTable(Query).Rows)
            {
                EmployeeCustomFields = EmployeeCustomFields + dr["COLUMN_NAME"].ToString() + ",";
            }
            if (!string.IsNullOrWhiteSpace(EmployeeCustomFields))
            {
                if (EmployeeCustomFields.EndsWith(","))
                {
                    // Removes only the final trailing comma that the loop always leaves after the
                    // last column name.
                    EmployeeCustomFields = EmployeeCustomFields.Remove(EmployeeCustomFields.LastIndexOf(","));
                }
            }
            return EmployeeCustomFields;
        }
        /// <summary>
        /// Returns employee rows joined to company, department, category, location and designation
        /// short names. TotalRows caps the row count, and 0 means no cap.
        /// </summary>
        public DataTable GetEmployeesUsingCTE(string FilterExpression, int TotalRows)
        {
            // The caller's filter is first passed through GetSystemUserfilterExpression; any
            // ordering must come after the literal lowercase text "order by".
            FilterExpression = GetSystemUserfilterExpression(FilterExpression, false);
            // The split is case-sensitive and only the first two pieces are used. For example,
            // "Status='Working' order by EmployeeName" gives the filter "Status='Working' " and
            // the order " EmployeeName".
            string[] arr = FilterExpression.Split(new[] { "order by" }, StringSplitOptions.None);

            FilterExpression = arr[0].ToString();
            string OrderString = arr.Length > 1 ? arr[1].ToString() : "";
            String Query = "";
            // With a caller ordering, the CTE returns all filtered rows; TOP and ORDER BY are
            // applied to the joined outer query, so the limit follows the caller's sort.
            if (!string.IsNullOrWhiteSpace(OrderString))
            {
                Query = "WITH" +
                        "    CTE1" +
                        "      AS (" +
                        "  select  StringCode,NumericCode,BiometricCardNumber,BiometricQRCode,EmployeeCode,Gender,EmployeeId,EmployeeCodeinDevice,DOR,Designation,EmployeePhotoVersion,EmployeeName,CompanyId,DepartmentId,CategoryId,location " +
                        "    from Employees where  " + FilterExpression + ") " +
                        "SELECT  top " + TotalRows.ToString() + " CTE1.BiometricQRCode,CTE1.BiometricCardNumber,CTE1.EmployeeCode, CTE1.EmployeeId, CTE1.EmployeeCodeInDevice, CTE1.EmployeeName, CTE1.CompanyId, CTE1.DepartmentId,CTE1.CategoryId, CTE1.Location,CTE1.DOR,CTE1.Gender,CTE1.Designation,DesignationSName,CTE1.EmployeePhotoVersion,CompanySName,DepartmentSName,LocationCode,CategorySName " +
                        "FRom" +
                        "   CTE1 INNER JOIN " +
                        "   Companies ON CTE1.CompanyId = Companies.CompanyId inner join Departments ON CTE1.DepartmentId = Departments.DepartmentId inner join Categories ON CTE1.CategoryId = Categories.CategoryId INNER JOIN " +
                        "  Locations ON CTE1.Location = Locations.LocationId INNER JOIN Designations ON CTE1.Designation = Designations.designationId order by " + OrderString;

            }
            else
            {
                // With no caller ordering, TOP and the StringCode,NumericCode sort sit inside the
                // CTE. SQL Server accepts ORDER BY in a CTE only together with TOP.
                Query = "WITH" +
                        "    CTE1" +
                        "      AS (" +
                        "  select top " + TotalRows.ToString() + " StringCode,NumericCode,BiometricCardNumber,BiometricQRCode,EmployeeCode,Gender,EmployeeId,EmployeeCodeinDevice,DOR,Designation,EmployeeName,EmployeePhotoVersion,CompanyId,DepartmentId,CategoryId,location " +
                        "    from Employees where  " + FilterExpression + " order by StringCode,NumericCode ) " +
                        "SELECT  CTE1.BiometricQRCode,CTE1.BiometricCardNumber,CTE1.EmployeeCode, CTE1.EmployeeId, CTE1.EmployeeCodeInDevice, CTE1.EmployeeName, CTE1.CompanyId, CTE1.DepartmentId,CTE1.CategoryId,CTE1.EmployeePhotoVersion, CTE1.Location,CTE1.DOR,CTE1.Gender,CTE1.Designation,DesignationSName,CompanySName,DepartmentSName,LocationCode,CategorySName " +
                        "FRom" +
                        "   CTE1 INNER JOIN " +
                        "   Companies ON CTE1.CompanyId = Companies.CompanyId inner join Departments ON CTE1.DepartmentId = Departments.DepartmentId inner join Categories ON CTE1.CategoryId = Categories.CategoryId INNER JOIN " +
                        "  Locations ON CTE1.Location = Locations.LocationId INNER JOIN Designations ON CTE1.Designation = Designations.designationId";
            }
            // For 0 rows, "top 0" is removed so the query is unlimited. The inner ORDER BY is
            // removed as well, because without TOP it would make the CTE invalid.
            if (TotalRows == 0)
            {
                Query = Query.Replace("top " + TotalRows.ToString(), "").Replace("order by StringCode,NumericCode", "");
            }
            return eTime_ReturnDataTable(Query);
        }
        /// <summary>
        /// FieldName is the custom-field name without its Custom_ prefix, which is added here.
        /// EmployeeId must parse as an int, or Convert.ToInt32 throws before any query runs.
        /// </summary>
        public string GetEmployeeScalerValue_EmployeeCustomField(string EmployeeId, string FieldName, string FieldType)
        {
            // Only word characters are kept, because the name becomes part of the column
            // identifier and cannot be passed as a value.
            FieldName = Regex.Replace(FieldName ?? "", @"[^\w]", "");
            string Query = "select Custom_" + FieldName + " from Employees where EmployeeId=" + Convert.ToInt32(EmployeeId).ToString();
            if (FieldType == "Date")
            {
                // Date fields are returned as dd-MMM-yyyy text, so callers receive a string either
                // way.
                return eTime_ExecuteScalarDateTime(Query).ToString("dd-MMM-yyyy");
            }
            return eTime_ExecuteScalarStr(Query);
        }
        /// <summary>
        /// Writes one custom column for one employee. The value is always stored as a quoted string
        /// literal, with single quotes doubled.
        /// </summary>
        public void SetEmployeeScalerValue_EmployeeCustomField(string EmployeeId, string FieldName, string FieldValue)
        {
            FieldName = Regex.Replace(FieldName ?? "", @"[^\w]", "");
            FieldValue = (FieldValue ?? "").Replace("'", "''");
            string Query = "Update  Employees set " + "Custom_" + FieldName + "='" + FieldValue + "'" + " where EmployeeId=" + Convert.ToInt32(EmployeeId).ToString();
            eTime_ExecuteNonQuery(Query);

        }
        /// <summary>
        /// Returns every distinct value of the custom column, joined by
        /// CommonFunction.GetCommaSepratedValues.
        /// </summary>
        public string GetDistinctScalerValue_EmployeeCustomField(string FieldName)
        {
            FieldName = Regex.Replace(FieldName ?? "", @"[^\w]", "");
            string Query = "select distinct Custom_" + FieldName + " from Employees";
            return CommonFunction.GetCommaSepratedValues(eTime_ReturnDataTable(Query, ""));

        }
        /// <summary>
        /// objHashtable holds Employees column names mapped to values, and the caller's copy is
        /// changed along the way as keys are removed and re-added. Returns a success text or
        /// validateEmployee's error text.
        /// </summary>
        public string AddorEditEmployee(Hashtable objHashtable, string FilterExpression, string PreviousEmployeeCodeInDevice)
        {

            // An empty string from validateEmployee means the input passed; any other text is
            // returned unchanged at the end.
            string result = validateEmployee(objHashtable);

            SettingsDAL settingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // Read once here and used only in the update branch, to decide whether a still-working
            // employee is pushed to devices.
            bool IsAutoAddEmployeeUpdate = settingsDAL.GetSettingsScalerTryCatchBool("MasterSettings", "IsAutoAddEmployeeUpdate");
            string Query = "";
            if (result == "")
            {
                // A positive EmployeeId selects the update branch; 0 or a negative value inserts a
                // new employee.
                if (Convert.ToInt32(objHashtable["EmployeeId"]) > 0)
                {
                    AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                    // Called before the Employees row changes, with only the EmployeeId passed.
                    objAttendanceLogDAL.UpdateAttendanceEntryForMasterChangesByEmployeeId(objHashtable["EmployeeId"].ToString());

                    string DOJ_Old = "";
                    string LeaveCreditFromDate_OLD = "";

                    string DOC_Old = "";
                    string Category_Old = "";
                    //For History tracking purpose we are updating Employee History
                    StringBuilder sbHistroy = new StringBuilder();
                    string EmployeeId = objHashtable["EmployeeId"].ToString();

                    Query = "Select * from Employees where EmployeeId=" + EmployeeId;
                    DataTable dtEmployeeHistory = eTime_ReturnDataTable(Query);

                    // A history line is written only when the employee row already exists. The
                    // snapshot records the new values from the Hashtable, while the old DOJ,
                    // LeaveCreditFromDate, DOC and CategoryId are kept for the leave checks below.
                    if (dtEmployeeHistory.Rows.Count > 0)
                    {
                        sbHistroy.AppendLine("EmployeeName -" + objHashtable["EmployeeName"].ToString());
                        sbHistroy.AppendLine("EmployeeCode -" + objHashtable["EmployeeCode"].ToString());
                        sbHistroy.AppendLine("DepartmentId -" + objHashtable["DepartmentId"].ToString());
                        sbHistroy.AppendLine("Designation -" + objHashtable["Designation"].ToString());
                        sbHistroy.AppendLine("CategoryId -" + objHashtable["CategoryId"].ToString());
                        sbHistroy.AppendLine("DOJ -" + Convert.ToDateTime(objHashtable["DOJ"]).ToString("dd-MMM-yyyy"));

                        DataRow dr = dtEmployeeHistory.Rows[0];

                        // Old dates are formatted yyyy-MM-dd, with fixed fallback text when the
                        // column is NULL, so they can be compared as strings with the Hashtable
                        // values later.
                        DOJ_Old = dr["DOJ"] != DBNull.Value ? Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd") : "1900-01-01";
                        LeaveCreditFromDate_OLD = dr["LeaveCreditFromDate"] != DBNull.Value ? Convert.ToDateTime(dr["LeaveCreditFromDate"]).ToString("yyyy-MM-dd") : "3000-01-01";
                        Category_Old = dr["CategoryId"].ToString();
                        sbHistroy.AppendLine("DOR -" + Convert.ToDateTime(objHashtable["DOR"]).ToString("dd-MMM-yyyy"));
                        sbHistroy.AppendLine("DOC -" + Convert.ToDateTime(objHashtable["DOC"]).ToString("dd-MMM-yyyy"));
                        DOC_Old = dr["DOC"] != DBNull.Value ? Convert.ToDateTime(dr["DOC"]).ToString("yyyy-MM-dd") : "1900-01-01";
                        sbHistroy.AppendLine("EmployementType -" + objHashtable["EmployementType"].ToString());
                        sbHistroy.AppendLine("Status -" + objHashtable["Status"].ToString());
                        sbHistroy.AppendLine("Grade -" + objHashtable["Grade"].ToString());
                        sbHistroy.AppendLine("Team -" + objHashtable["Team"].ToString());
                        Query = "Insert into EmployeeHistory(EmployeeId,EmployeeDetails,UpdatedOn) values(" + dr["EmployeeId"].ToString() + ",'" + sbHistroy.ToString().Replace("'", "''") + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#)";
                        eTime_ExecuteNonQuery(Query);

                    }
                    dtEmployeeHistory.Dispose();

                    // With supervisors enabled, the employee's managers are cleared and the posted
                    // manager is set as Primary. This reads ReportingManagerId and UserId, so both
                    // keys must be present.
                    bool IsSupervisor = settingsDAL.GetSettingsScalerBool("MasterSettings", "IsShowSupervisor");
                    if (IsSupervisor)
                    {
                        string ReportingManagerId = objHashtable["ReportingManagerId"].ToString();
                        string UserId = objHashtable["UserId"].ToString();

                        DeleteSupervisorManager(objHashtable["EmployeeId"].ToString());
                        UpdateEmployeeReportingManager(objHashtable["EmployeeId"].ToString(), ReportingManagerId, true, UserId, "Primary");
                    }
                    // These two keys, and EmployeeId below, are removed so generateUpdateCommand
                    // does not treat them as Employees columns to set. FilterExpression chooses
                    // which row is updated.
                    if (objHashtable["ReportingManagerId"] != null)
                    {
                        objHashtable.Remove("ReportingManagerId");
                        objHashtable.Remove("UserId");
                    }

                    objHashtable.Remove("EmployeeId");
                    Query = generateUpdateCommand("Employees", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(Query);
                    objLoggingManagement.InserLog(" Modified Record in  Employees with EmployeeCodeInDevice" + objHashtable["EmployeeCodeInDevice"].ToString(), "0", objHashtable["EmployeeCodeInDevice"].ToString());
                    //For History tracking purpose we are Inserting in Employee Audit
                    objHashtable.Add("EmployeeId", EmployeeId);
                    objHashtable.Remove("IsIgnoreIMEIValidation");
                    Query = generateInsertCommand("EmployeesAudit", objHashtable);
                    eTime_ExecuteNonQuery(Query);
                    // LastUpdatedOn and EmployeeId are removed again after the audit insert, so
                    // later reads from the Hashtable see neither key.
                    objHashtable.Remove("LastUpdatedOn");
                    objHashtable.Remove("EmployeeId");

                    // When the device code has changed, the old code is replaced with the new one
                    // in fingerprint and biometric rows and in the monthly device log tables, so
                    // existing punches stay linked to this employee.
                    if (!string.IsNullOrWhiteSpace(PreviousEmployeeCodeInDevice))
                    {
                        if (!string.IsNullOrWhiteSpace(objHashtable["EmployeeCodeInDevice"].ToString()))
                        {
                            if (objHashtable["EmployeeCodeInDevice"].ToString().Trim() != PreviousEmployeeCodeInDevice.Trim())
                            {
                                string NewCodeInDevice = objHashtable["EmployeeCodeInDevice"].ToString().Replace("'", "''");
                                string OldCodeInDevice = PreviousEmployeeCodeInDevice.Replace("'", "''");
                                Query = "Update EmployeesBio set EmployeeCodeInDevice='" + NewCodeInDevice + "' where EmployeeCodeInDevice='" + OldCodeInDevice + "'";
                                eTime_ExecuteNonQuery(Query);
                                Query = "Update UsersFp set EmployeeCodeInDevice='" + NewCodeInDevice + "' where EmployeeCodeInDevice='" + OldCodeInDevice + "'";
                                eTime_ExecuteNonQuery(Query);
                                DateTime xStartDate = DateTime.Now.AddMonths(-12);
                                DateTime xDateTime = DateTime.Now;
                                // Walks one table per month, from twelve months back to one month
                                // ahead inclusive, which is 14 tables named by M_yyyy, such as
                                // DeviceLogs_7_ followed by the year. Each update uses the
                                // TryCatch executor.
                                for (DateTime Dt = xStartDate; Dt <= xDateTime.AddMonths(1); Dt = Dt.AddMonths(1))
                                {
                                    string DeviceLogsTableName = "DeviceLogs_" + Dt.ToString("M_yyyy");
                                    Query = "Update " + DeviceLogsTableName + " set UserId='" + NewCodeInDevice + "' where UserId='" + OldCodeInDevice + "'";
                                    eTime_ExecuteNonQueryWithTryCatch(Query);
                                }

                            }
                        }
                    }

                    // Only the first difference in this chain triggers a recompute, checked in the
                    // order LeaveCreditFromDate, DOJ, DOC, then Category, and the last argument
                    // names which one changed. The Hashtable values are compared through ToString
                    // against the yyyy-MM-dd strings captured earlier.
                    if (LeaveCreditFromDate_OLD != objHashtable["LeaveCreditFromDate"].ToString())
                    {
                        UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), EmployeeId.ToString(), objHashtable["Gender"].ToString(), Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "LeaveDate");
                    }

                    else if (DOJ_Old != objHashtable["DOJ"].ToString())
                    {
                        UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), EmployeeId.ToString(), objHashtable["Gender"].ToString(), Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "DOJ");
                    }
                    else if (DOC_Old != objHashtable["DOC"].ToString())
                    {
                        UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), EmployeeId.ToString(), objHashtable["Gender"].ToString(), Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "DOC");
                    }
                    else if (Category_Old != objHashtable["CategoryId"].ToString())
                    {
                        UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), EmployeeId.ToString(), objHashtable["Gender"].ToString(), Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "Category");
                    }
                    // Exceptions from device sync are swallowed, so the method still reports a
                    // successful update after the database writes.
                    try
                    {
                        if (IsWebApplication)
                        {
                            // A resigned employee is removed from devices; any other status is
                            // re-added to devices only when IsAutoAddEmployeeUpdate is on.
                            if (objHashtable["Status"].ToString() == "Resigned")
                            {
                                DeleteEmployeeFromDevice(objHashtable["EmployeeCodeInDevice"].ToString(), true, "");
                            }
                            else
                            {
                                if (IsAutoAddEmployeeUpdate)
                                {
                                    if (DatabaseGlobal.IsWebApplication)
                                    {
                                        AddEmployeeInDevice(Convert.ToInt32(EmployeeId));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception) { }

                    return "Employee Updated Successfully.";
                }
                else
                {
                    // New employees are refused once capacity is used up; the message quotes the
                    // session user's limit and current active count.
                    if (IsMaxEmployeeCapacityExhausted())
                    {
                        return "Employee Count is more than defined Capacity. Defined Capacity  " + objSessionSystemUser.MaxEmployeeCapacity.ToString() + " and ActivEmployeecount " + objSessionSystemUser.ActivEmployeecount.ToString() + ". Please contact to sales@payroll-vendor.example";
                    }
                    //New Employee

                    bool IsSupervisor = settingsDAL.GetSettingsScalerBool("MasterSettings", "IsShowSupervisor");
                    string ReportingManagerId = "0";
                    string UserId = "0";
                    // Without supervisors, both ids stay "0", and the manager calls after the
                    // insert are skipped.
                    if (IsSupervisor)
                    {
                        ReportingManagerId = objHashtable["ReportingManagerId"].ToString();
                        UserId = objHashtable["UserId"].ToString();
                    }
                    if (objHashtable["ReportingManagerId"] != null)
                    {
                        objHashtable.Remove("ReportingManagerId");
                        objHashtable.Remove("UserId");
                    }
                    objHashtable.Remove("EmployeeId");
                    Query = generateInsertCommand("Employees", objHashtable);
                    eTime_ExecuteNonQuery(Query);
                    objLoggingManagement.InserLog(" Added New Record in  Employees with EmployeeId" + objHashtable["EmployeeCodeInDevice"].ToString(), "0", objHashtable["EmployeeCodeInDevice"].ToString());
                    //update leave balance 
                    Query = "Select EmployeeId,Gender,DOJ,DOC,LeaveCreditFromDate from Employees where EmployeeCode='" + objHashtable["EmployeeCode"]?.ToString().Replace("'", "''") + "'";
                    DataTable dt = eTime_ReturnDataTable(Query);
                    DataRow dr = dt.Rows[0];
                    if (DatabaseGlobal.IsWebApplication)
                    {
                        AddEmployeeInDevice(Convert.ToInt32(dr["EmployeeId"]));
                    }
                    // The leave summary for a new employee is built from the stored DOJ, DOC and
                    // LeaveCreditFromDate, with an empty mode string.
                    UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), dr["EmployeeId"].ToString(), dr["Gender"].ToString(), Convert.ToDateTime(dr["DOJ"]), Convert.ToDateTime(dr["DOC"]), Convert.ToDateTime(dr["LeaveCreditFromDate"]), "");
                    if (IsSupervisor)
                    {
                        DeleteEmployeeReportingManager(dr["EmployeeId"].ToString(), ReportingManagerId, "");
                        UpdateEmployeeReportingManager(dr["EmployeeId"].ToString(), ReportingManagerId, true, UserId, "Primary");
                    }
                    //For History tracking purpose we are Inserting in Employee Audit
                    objHashtable.Add("EmployeeId", dr["EmployeeId"].ToString());
                    objHashtable.Remove("IsIgnoreIMEIValidation");
                    Query = generateInsertCommand("EmployeesAudit", objHashtable);
                    eTime_ExecuteNonQuery(Query);
                    objHashtable.Remove("LastUpdatedOn");


                    dt.Dispose();

                    return "Employee Added Successfully.";
                }
            }
            else
            {
                return result;
            }
        }
        /// <summary>
        /// Sets the four *_Str fields on each entry in place and returns the same list. A stage
        /// shows the entry's approval flag as text if the workflow enables it for the employee's
        /// category or for category 0; otherwise it shows "N/A".
        /// </summary>
        public List<MultiLevelApproverEntries> ParseApproverEntries(List<MultiLevelApproverEntries> objMultiLevelApproverEntriesList, string WorkFlowType)
        {
            WorkFlowType = (WorkFlowType ?? "").Replace("'", "''");
            foreach (MultiLevelApproverEntries objMultiLevelApproverEntries in objMultiLevelApproverEntriesList)
            {
                // CategoryId is placed directly inside IN (...,0). Each entry costs this lookup
                // plus four count queries.
                string CategoryId = GetCategoryIdByEmployeeCode(objMultiLevelApproverEntries.EmployeeCode);
                string IsPrimaryManagerApproved = "N/A";
                string IsSecondaryApproved = "N/A";
                string IsCompanyHeadApproved = "N/A";
                string IsDepartmentHeadApproved = "N/A";
                string Query = "select Count(*) from ApprovalWorkFlow where CategoryId in (" + CategoryId + ",0) and WorkFlowType='" + WorkFlowType + "' and IsPrimaryManager=1";
                if (eTime_ExecuteScalarInt(Query) > 0)
                {
                    IsPrimaryManagerApproved = objMultiLevelApproverEntries.IsPrimaryManagerApproved.ToString();
                }
                Query = "select Count(*) from ApprovalWorkFlow where CategoryId in (" + CategoryId + ",0) and WorkFlowType='" + WorkFlowType + "' and IsSecondaryManager=1";
                if (eTime_ExecuteScalarInt(Query) > 0)
                {
                    IsSecondaryApproved = objMultiLevelApproverEntries.IsSecondaryApproved.ToString();
                }
                Query = "select Count(*) from ApprovalWorkFlow where CategoryId in (" + CategoryId + ",0) and WorkFlowType='" + WorkFlowType + "' and IsCompanyHead=1";
                if (eTime_ExecuteScalarInt(Query) > 0)
                {
                    IsCompanyHeadApproved = objMultiLevelApproverEntries.IsCompanyHeadApproved.ToString();
                }
                Query = "select Count(*) from ApprovalWorkFlow where CategoryId in (" + CategoryId + ",0) and WorkFlowType='" + WorkFlowType + "' and IsDepartmentHead=1";
                if (eTime_ExecuteScalarInt(Query) > 0)
                {
                    IsDepartmentHeadApproved = objMultiLevelApproverEntries.IsDepartmentHeadApproved.ToString();
                }
                objMultiLevelApproverEntries.IsPrimaryManagerApproved_Str = IsPrimaryManagerApproved;
                objMultiLevelApproverEntries.IsSecondaryApproved_Str = IsSecondaryApproved;
                objMultiLevelApproverEntries.IsCompanyHeadApproved_Str = IsCompanyHeadApproved;
                objMultiLevelApproverEntries.IsDepartmentHeadApproved_Str = IsDepartmentHeadApproved;
            }
            return objMultiLevelApproverEntriesList;
        }
        /// <summary>
        /// True when CommonFunction.DateDiff reports 60 or more years between the stored DOB and
        /// today, comparing dates only.
        /// </summary>
        public bool IsEmployeeSeniorSetizen(int EmployeeId)
        {
          string  Query = "Select DOB from employees where RecordStatus=1 and EmployeeId="+EmployeeId.ToString();
            // Only active records (RecordStatus=1) are read.
            DateTime DOB = eTime_ExecuteScalarDateTime(Query);
            if (CommonFunction.DateDiff(DateInterval.Year,DOB.Date,DateTime.Now.Date)>=60.0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns nothing when no special character is found and throws otherwise, so callers use
        /// it as a guard before running a report.
        /// </summary>
        public void IsSpecialCharacterExists_Reports(string EmployeeCode, string EmployeeName, string CategoryId, string Designation, string Location, string EmployementType)
        {            
            // The six values are joined with "$" and lowercased, and the whole string is checked
            // in one call.
            if (CommonFunction.IsContainsSpecialCharacter((EmployeeCode + "$" + EmployeeName + "$" + CategoryId + "$" + Designation + "$" + Location + "$" + EmployementType).ToLower()))
            {
                throw new Exception("Bad Request Error Code 400, Conatisn Special Character.");
            }
        }

        /// <summary>
        /// Returns "" on success or a refusal message. A request already applied, taken or lapsed
        /// is left untouched.
        /// </summary>
        public string DeleteCompoffRequest(int EmployeeCompOffRequestId)
        {
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            // Decides whether attendance lives in one AttendanceLogs table or in monthly
            // AttendanceLogs_M_yyyy tables.
            bool IsSingleAttTable = new SettingsDAL(_tenantDbContext, objSessionSystemUser).GetSettingsScalerBool("MasterSettings", "IsSingleAttTable");

            string Query = "Select * from EmployeeCompOffRequest where EmployeeCompOffRequestId=" + EmployeeCompOffRequestId.ToString();
            // Rows[0] throws if the request id does not exist. NULL flags are read as false.
            DataRow dr = eTime_ReturnDataTable(Query).Rows[0];
            string EmployeeId = dr["EmployeeId"].ToString();
            string AttendanceDate = Convert.ToDateTime(dr["WOP_HPDate"]).ToString("yyyy-MM-dd");
            bool IsLapse = dr["IsLapse"] != DBNull.Value ? Convert.ToBoolean(dr["IsLapse"]) : false;
            bool IsLeaveTaken = dr["IsLeaveTaken"] != DBNull.Value ? Convert.ToBoolean(dr["IsLeaveTaken"]) : false;
            bool IsApplied = dr["IsApplied"] != DBNull.Value ? Convert.ToBoolean(dr["IsApplied"]) : false;

            string EmployeeName = objEmployeeDAL.GetEmployeeNameByEmployeeId(EmployeeId);

            // Applied or taken is checked before lapsed, so a row with both conditions gets the
            // "Applied" message.
            if ((IsLeaveTaken || IsApplied))
            {
                return "Applied Entry cannot be deleted for Employee -" + EmployeeName;
            }
            if (IsLapse)
            {
                return "Lapse Entry cannot be deleted for Employee -" + EmployeeName;
            }
            string EmployeeCode = objEmployeeDAL.GetEmployeeCodeByEmployeeId(EmployeeId);


            // The request row, its auto-grant for the same date and the attendance CompOff flag
            // are cleared one after another, without a shared transaction in the code shown.
            Query = "Delete from EmployeeCompOffRequest where EmployeeCompOffRequestId=" + EmployeeCompOffRequestId.ToString();
            eTime_ExecuteNonQuery(Query);

            Query = "Delete from EmployeeCompOffAutoGrant where EmployeeId=" + EmployeeId + " and CompOffGrantDate='" + AttendanceDate + "'";
            eTime_ExecuteNonQuery(Query);

            // Example: a WOP_HPDate in July gives AttendanceLogs_7_ followed by the year, unless
            // the single-table setting applies.
            string AttendanceLogTableName = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).ToString("M_yyyy");
            if (IsSingleAttTable)
            {
                AttendanceLogTableName = "AttendanceLogs";
            }
            Query = "Update " + AttendanceLogTableName + " set CompOff=0 where EmployeeId=" + EmployeeId + " and AttendanceDate='" + AttendanceDate + "'";
            eTime_ExecuteNonQueryWithTryCatch(Query);


            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            // The comp-off balance is recomputed for the calendar year of the worked date, after
            // the rows above have changed.
            objEmployeeLeaveEntryDAL.UpdateCompoffBalanceByEmployee(EmployeeCode, Convert.ToDateTime(AttendanceDate).Year.ToString());
            objLoggingManagement.InserLog(" Deleted EmployeesCompoff Request for EmployeeCode -" + EmployeeCode + " and  WOP_HPDate " + AttendanceDate, EmployeeId, EmployeeCode);
            return "";
        }
        /// <summary>
        /// IsCompoffToLapse true marks the request lapsed with the current time; false reactivates
        /// a lapsed request and resets LeaveLapseOn. Returns "" on success or a refusal message.
        /// </summary>
        public string LapseCompoffRequest(int EmployeeCompOffRequestId, bool IsCompoffToLapse)
        {

            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

            string Query = "Select * from EmployeeCompOffRequest where EmployeeCompOffRequestId=" + EmployeeCompOffRequestId.ToString();
            DataRow dr = eTime_ReturnDataTable(Query).Rows[0];
            string EmployeeId = dr["EmployeeId"].ToString();
            string AttendanceDate = Convert.ToDateTime(dr["WOP_HPDate"]).ToString("yyyy-MM-dd");
            bool IsLapse = dr["IsLapse"] != DBNull.Value ? Convert.ToBoolean(dr["IsLapse"]) : false;
            bool IsLeaveTaken = dr["IsLeaveTaken"] != DBNull.Value ? Convert.ToBoolean(dr["IsLeaveTaken"]) : false;
            bool IsApplied = dr["IsApplied"] != DBNull.Value ? Convert.ToBoolean(dr["IsApplied"]) : false;

            string EmployeeName = objEmployeeDAL.GetEmployeeNameByEmployeeId(EmployeeId);
            string EmployeeCode = objEmployeeDAL.GetEmployeeCodeByEmployeeId(EmployeeId);

            // Applied or taken requests, and requests already lapsed, cannot be lapsed; the
            // applied check comes first.
            if (IsCompoffToLapse)
            {
                if ((IsLeaveTaken || IsApplied))
                {
                    return "Applied Entry cannot be Lapse for Employee -" + EmployeeName;
                }
                if (IsLapse)
                {
                    return "Lapse Entry cannot be Lapse for Employee -" + EmployeeName;
                }
                Query = "Update EmployeeCompOffRequest set IsLapse=1,LeaveLapseOn='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where EmployeeCompOffRequestId=" + EmployeeCompOffRequestId.ToString();

                eTime_ExecuteNonQuery(Query);
            }
            else
            {
                // Reactivation is allowed only for a request that is currently lapsed; applied or
                // taken status is not checked in this branch.
                if (!IsLapse)
                {
                    return "Only Lapse leave can be Reactivate for Employee -" + EmployeeName;
                }

                Query = "Update EmployeeCompOffRequest set IsLapse=0,LeaveLapseOn='1900-01-01' where EmployeeCompOffRequestId=" + EmployeeCompOffRequestId.ToString();
                eTime_ExecuteNonQuery(Query);
            }

            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            // Runs after either branch so the balance reflects the new lapse state; the log text
            // says "Lapse" in both cases.
            objEmployeeLeaveEntryDAL.UpdateCompoffBalanceByEmployee(EmployeeCode, Convert.ToDateTime(AttendanceDate).Year.ToString());


            objLoggingManagement.InserLog(" Lapse EmployeesCompoff Request for EmployeeCode -" + EmployeeCode + " and  WOP_HPDate " + AttendanceDate, EmployeeId, EmployeeCode);
            return "";
        }
    }
}
