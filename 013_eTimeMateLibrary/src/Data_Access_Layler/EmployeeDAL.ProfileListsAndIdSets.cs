/*
 * Reads an employee's profile records and attendance history from the tenant database, and builds
 * sets of employee identifiers from filter expressions for other routines. Most readers build a
 * SQL string, run it through eTime_ReturnDataTable or a scalar helper, and map the rows with
 * CommonFunction.ConvertDataTable or by hand. The biometric and attendance readers query one table
 * per month over the last six months and merge whatever each month returns. The photo helpers
 * check the disk for a stored JPEG and otherwise return a placeholder image path. The identifier
 * methods return lists or comma-joined strings, and several first pass the filter through
 * GetFilterExptressionCalculateAttendanceAsPerEmploymentType.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeDAL : DatabaseGlobal
    {
        /// <summary>
        /// Returns template mail history rows joined to their employee; the INNER JOIN together
        /// with RecordStatus=1 drops history whose employee is missing or not in record status 1.
        /// </summary>
        public List<EmployeeNotificationMailTriggerHistory> GetDocumentTemplateMailHistoryList()
        {
            List<EmployeeNotificationMailTriggerHistory> _list = new List<EmployeeNotificationMailTriggerHistory>();
            string Command = "SELECT * from  HRMS_DocumentTemplateMailHistory " +
                        "       INNER JOIN Employees ON HRMS_DocumentTemplateMailHistory.EmployeeId = Employees.EmployeeId where Employees.RecordStatus=1";
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var lDocHistory = CommonFunction.ConvertDataTable<EmployeeNotificationMailTriggerHistory>(objDataTable);
            return lDocHistory;
        }
        /// <summary>
        /// Returns the address rows stored for one employee id, in the order the database gives
        /// them.
        /// </summary>
        public List<EmployeeAddress> GetEmployeeAddressList(int StaffId)
        {
            string Command = "select * from proll_EmployeeAddress where EmployeeId=" + StaffId.ToString();
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var lEmployeeAddress = CommonFunction.ConvertDataTable<EmployeeAddress>(objDataTable);
            objDataTable.Dispose();
            return lEmployeeAddress;
        }
        public List<EmployeeLeaveEntry> GetEmployeeLeaveEntries(int StaffId)
        {
            // The join to leavetypes supplies LeaveTypeCode, so an entry whose leave type id has
            // no matching leave type is left out; entries come back with the latest leave date
            // first.
            string Command = "select LeaveTypeCode,LeaveDate,ToDate,IsApproved,LeaveStatus,Remarks from EmployeeLeaveEntries inner join leavetypes on EmployeeLeaveEntries.leavetypeid=leavetypes.LeaveTypeId where EmployeeId=" + StaffId.ToString() + " order by leavedate desc";
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var lEmployeeLeaveEntries = CommonFunction.ConvertDataTable<EmployeeLeaveEntry>(objDataTable);
            objDataTable.Dispose();
            return lEmployeeLeaveEntries;
        }
        /// <summary>
        /// Builds a salary timeline by first taking each distinct (GrossSalary, CTC) pair, then
        /// looking up the earliest EffectiveFrom of that pair. For example, rows (20000, 25000)
        /// effective in January and again in June, plus (22000, 27000) effective later, give two
        /// entries: the first dated January, the second dated at its own start. If a pair later
        /// returns to earlier values, it keeps only its first date.
        /// </summary>
        public List<EmployeeSalaryRevisionHistory> GetEmployeeSalaryRevisionHistory(int StaffId)
        {
            string Command = string.Format("select distinct GrossSalary,CTC from employeesgrossctc where EmployeeId={0}",StaffId);
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var lEmployeeSalaryRevisionHistory = CommonFunction.ConvertDataTable<EmployeeSalaryRevisionHistory>(objDataTable);
            objDataTable.Dispose();

            foreach (var item in lEmployeeSalaryRevisionHistory)
            {
                // Top 1 with ascending order picks the earliest effective date for this exact
                // pair; this runs one scalar query per distinct pair.
                Command = string.Format("select Top 1  EffectiveFrom from employeesgrossctc where EmployeeId={0} and GrossSalary={1} and CTC={2}  order by EffectiveFrom asc",StaffId, item.GrossSalary,item.CTC);
                item.EffectiveFrom = eTime_ExecuteScalarDateTime(Command);
                // "MMM-yy" gives an abbreviated month name, a hyphen and a two-digit year,
                // formatted with the current culture, for use as a chart label.
                item.EffectiveFromChart = item.EffectiveFrom.ToString("MMM-yy");
            }

            // Sorting happens in memory because EffectiveFrom is only filled in by the loop, after
            // the distinct query has run.
            return lEmployeeSalaryRevisionHistory.OrderByDescending(x => x.EffectiveFrom).ToList();
        }
        /// <summary>
        /// Returns the employee's special entries with the latest ToDate first.
        /// </summary>
        public List<EmployeeSpecialEntry> GetEmployeeOutDoorEntriesList(int StaffId)
        {
            string Command = "select * from EmployeeSpecialEntries where EmployeeId=" + StaffId.ToString() + " order by ToDate desc";
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var lEmployeeSpecialEntry = CommonFunction.ConvertDataTable<EmployeeSpecialEntry>(objDataTable);
            objDataTable.Dispose();
            return lEmployeeSpecialEntry;
        }
        /// <summary>
        /// Collects attendance-regularisation punches for one employee from the monthly device log
        /// tables of the last six months, limited to the device id that GetMEDeviceId returns.
        /// </summary>
        public List<BiometricLogs> GetEmployeeBiometricLogsEntriesList(int StaffId)
        {
            DeviceDAL objDeviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            int DeviceId = objDeviceDAL.GetMEDeviceId();
            DateTime FromDate = DateTime.Now.AddMonths(-6);
            DateTime ToDate = DateTime.Now;
            // Device logs store the code used on the device, not the employee id, so the id is
            // translated before querying UserId.
            string EmployeeCodeInDevice = GetEmployeeCodeInDeviceByEmployeeId(StaffId.ToString());

            // The columns are defined in advance so the table has a schema even when every monthly
            // query fails; Merge with default settings adds any column a query returns that is not
            // defined here.
            DataTable dtDeviceLogsAll = new DataTable();

            dtDeviceLogsAll.Columns.Add("LogDate", typeof(DateTime));
            dtDeviceLogsAll.Columns.Add("AttDirection", typeof(string));
            dtDeviceLogsAll.Columns.Add("IsApproved", typeof(int));
            dtDeviceLogsAll.Columns.Add("Remarks", typeof(string));

            // Steps one calendar month at a time from six months back up to now. If today is the
            // 15th of August, the loop visits February through August, seven monthly tables.
            // AddMonths clamps to the month end, so starting on the 31st still lands in every
            // month.
            for (DateTime dtCurrentDate = FromDate; dtCurrentDate <= ToDate; dtCurrentDate = dtCurrentDate.AddMonths(1))
            {
                try
                {
                    // "M_yyyy" writes the month without a leading zero, so March becomes "3_"
                    // followed by the four-digit year, and the table name is "devicelogs_" plus
                    // that text.
                    string MonthYear = dtCurrentDate.ToString("M_yyyy");
                    string TableBase = "devicelogs_" + MonthYear;
                    // Ordering applies only within one month's table, and the merged result is not
                    // re-sorted, so months come out oldest month first with the newest punches
                    // first inside each month.
                    string Command = "select LogDate as SwipeDateTime,AttDirection as PunchAttDirection,IsApproved,Remarks from " + TableBase + " where AttenndanceMarkingType='AttRegularize' and DeviceId=" + DeviceId.ToString() + " and UserId='" + EmployeeCodeInDevice + "' order by LogDate desc";

                    DataTable dtDeviceLogsOnlyOne = eTime_ReturnDataTable(Command);
                    // A failed query for one month, such as a table that does not exist, is
                    // swallowed by the catch below, so that month adds no rows and the loop
                    // continues.
                    dtDeviceLogsAll.Merge(dtDeviceLogsOnlyOne);
                }
                catch (Exception)
                { }
            }

            var lDeviceLogs = CommonFunction.ConvertDataTable<BiometricLogs>(dtDeviceLogsAll);
            dtDeviceLogsAll.Dispose();
            return lDeviceLogs;
        }

        /// <summary>
        /// Gathers the employee's processed attendance rows from the monthly AttendanceLogs tables
        /// of the last six months, one query per month as in GetEmployeeBiometricLogsEntriesList.
        /// </summary>
        public List<ProcessAttLogs> GetEmployeeAttendanceInfoList(int StaffId)
        {
            DateTime FromDate = DateTime.Now.AddMonths(-6);
            DateTime ToDate = DateTime.Now;

            DataTable dtAttendanceAll = new DataTable();

           
           
            // These column names match the aliases in the query below, so Merge fills these
            // columns instead of adding new ones.
            dtAttendanceAll.Columns.Add("AttendanceDate", typeof(DateTime));
            dtAttendanceAll.Columns.Add("AttendanceDateStr", typeof(string));
            dtAttendanceAll.Columns.Add("PunchInTime", typeof(string));
            dtAttendanceAll.Columns.Add("PunchOutTime", typeof(string));
            dtAttendanceAll.Columns.Add("LateGoingInHHMM", typeof(string));
            dtAttendanceAll.Columns.Add("EarlyComingInHHMM", typeof(string));
            dtAttendanceAll.Columns.Add("TotalDurationInHHMM", typeof(string));
            dtAttendanceAll.Columns.Add("Status", typeof(string));
            dtAttendanceAll.Columns.Add("StatusCode", typeof(string));


            for (DateTime dtCurrentDate = FromDate; dtCurrentDate <= ToDate; dtCurrentDate = dtCurrentDate.AddMonths(1))
            {
                try
                {
                    string MonthYear = dtCurrentDate.ToString("M_yyyy");
                    string TableBase = "AttendanceLogs_" + MonthYear;
                    // EmployeeId is compared as a quoted string literal here, unlike the numeric
                    // comparisons used elsewhere in this class.
                    string Command = "select AttendanceDate,AttendanceDateStr,InTime as PunchInTime,OutTime as PunchOutTime,LateGoingInHHMM,EarlyComingInHHMM,TotalDurationInHHMM,Status,StatusCode from " + TableBase + " where  EmployeeId='" + StaffId.ToString() + "' order by AttendanceDate desc";
                    DataTable dtDeviceLogsOnlyOne = eTime_ReturnDataTable(Command);
                    dtAttendanceAll.Merge(dtDeviceLogsOnlyOne);
                }
                catch (Exception)
                { }
            }

            var lAttedanceLog = CommonFunction.ConvertDataTable<ProcessAttLogs>(dtAttendanceAll);
            dtAttendanceAll.Dispose();
            // The final sort runs across all months, since each query only orders the rows of its
            // own month.
            return lAttedanceLog.OrderByDescending(x=>x.AttendanceDate).ToList();
        }

        public List<EmployeeContact> GetEmployeeContactList(int StaffId)
        {
            string Command = "select * from proll_EmployeeContact where EmployeeId=" + StaffId.ToString();
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var list = CommonFunction.ConvertDataTable<EmployeeContact>(objDataTable);
            objDataTable.Dispose();
            return list;
        }
        /// <summary>
        /// Lists each device an employee is enrolled on, together with the enrolment data stored
        /// for that device.
        /// </summary>
        public List<EmployeeBioDetailsDeviceWise> ReadEmployeeBioDetailsDeviceWise(string EmployeeCodeInDevice)
        {
            // A null code becomes an empty string, and each single quote is doubled so the code
            // stays inside one SQL string literal.
            string SafeEmployeeCodeInDevice = (EmployeeCodeInDevice ?? string.Empty).Replace("'", "''");
            // The CTE selects this code's bio rows, and the inner join adds each device's serial
            // number and short name; bio rows whose DeviceId has no matching device are dropped.
            string Command = "WITH CTE_EmployeesBio AS (select EmployeeName as EmployeeDeviceName,Privilege,BioPassword,CardNumber,QRCode,DeviceId from EmployeesBio where EmployeeCodeInDevice='" + SafeEmployeeCodeInDevice + "') " +
                             "SELECT CTE_EmployeesBio.*,SerialNumber,DeviceSName FROM CTE_EmployeesBio inner join Devices on CTE_EmployeesBio.DeviceId=Devices.DeviceId";

            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var list = CommonFunction.ConvertDataTable<EmployeeBioDetailsDeviceWise>(objDataTable);
            objDataTable.Dispose();
            return list;
        }
        /// <summary>
        /// This reader and the five that follow share one pattern: select every column of one
        /// proll_ table for the employee id and map the rows to the matching type.
        /// </summary>
        public List<EmployeeDependents> GetEmployeeDependentsList(int StaffId)
        {
            string Command = "select * from proll_EmployeeDependents where EmployeeId=" + StaffId.ToString();
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var list = CommonFunction.ConvertDataTable<EmployeeDependents>(objDataTable);
            objDataTable.Dispose();
            return list;
        }
        public List<EmployeeMedical> GetEmployeeMedicalList(int StaffId)
        {
            string Command = "select * from proll_EmployeeMedical where EmployeeId=" + StaffId.ToString();
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var list = CommonFunction.ConvertDataTable<EmployeeMedical>(objDataTable);
            objDataTable.Dispose();
            return list;
        }
        /// <summary>
        /// Reads proll_EmployeeLangugae, the table name spelled exactly as the database expects.
        /// </summary>
        public List<EmployeeLangugae> GetEmployeeLangugaeList(int StaffId)
        {
            string Command = "select * from proll_EmployeeLangugae where EmployeeId=" + StaffId.ToString();
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var list = CommonFunction.ConvertDataTable<EmployeeLangugae>(objDataTable);
            objDataTable.Dispose();
            return list;
        }
        public List<EmployeePastExperience> GetEmployeePastExperienceList(int StaffId)
        {
            string Command = "select * from proll_EmployeePastExperience where EmployeeId=" + StaffId.ToString();
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var list = CommonFunction.ConvertDataTable<EmployeePastExperience>(objDataTable);
            objDataTable.Dispose();
            return list;
        }
        public List<EmployeeEducation> GetEmployeeEducationList(int StaffId)
        {
            string Command = "select * from proll_EmployeeEducation where EmployeeId=" + StaffId.ToString();
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var list = CommonFunction.ConvertDataTable<EmployeeEducation>(objDataTable);
            objDataTable.Dispose();
            return list;
        }

        public List<EmployeeSkills> GetEmployeeSkillsList(int StaffId)
        {
            string Command = "select * from proll_EmployeeSkills where EmployeeId=" + StaffId.ToString();
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            var list = CommonFunction.ConvertDataTable<EmployeeSkills>(objDataTable);
            objDataTable.Dispose();
            return list;

        }
        /// <summary>
        /// Turns the single row of proll_EmployeeImportantDates into three fixed entries: DOB,
        /// PartnerDOB and MarriageAnniversary. Only the first row is read, so any further rows are
        /// ignored, and no rows gives an empty list.
        /// </summary>
        public List<EmployeeImportantDate> GetEmployeeImportantDateList(int StaffId)
        {
            string Command = "select * from proll_EmployeeImportantDates where EmployeeId=" + StaffId.ToString();
            DataTable objDataTable = eTime_ReturnDataTable(Command);
            List<EmployeeImportantDate> list = new List<EmployeeImportantDate>();

            if (objDataTable.Rows.Count > 0)
            {
                EmployeeImportantDate obj1 = new EmployeeImportantDate();
                obj1.ImportantDate = "DOB";
                // A null date becomes the text "1900-01-01", which is in a different format from
                // real dates; those are written as day, abbreviated month and four-digit year
                // joined by hyphens.
                obj1.Date = (objDataTable.Rows[0]["DOB"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objDataTable.Rows[0]["DOB"]).ToString("dd-MMM-yyyy"));
                list.Add(obj1);

                EmployeeImportantDate obj2 = new EmployeeImportantDate();
                obj2.ImportantDate = "PartnerDOB";
                obj2.Date = (objDataTable.Rows[0]["PartnerDOB"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objDataTable.Rows[0]["PartnerDOB"]).ToString("dd-MMM-yyyy"));
                list.Add(obj2);

                EmployeeImportantDate obj3 = new EmployeeImportantDate();
                obj3.ImportantDate = "MarriageAnniversary";
                obj3.Date = (objDataTable.Rows[0]["MarriageAnniversary"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objDataTable.Rows[0]["MarriageAnniversary"]).ToString("dd-MMM-yyyy"));
                list.Add(obj3);

            }
          
            objDataTable.Dispose();
            return list;

        }


        /// <summary>
        /// Deletes every row of TableName where ColumnName equals ColumnValue. The value is
        /// inserted into the SQL exactly as given, so a text value must arrive with its own quotes,
        /// for example 'abc'.
        /// </summary>
        public void DeleteEntityData(string TableName, string ColumnName, string ColumnValue)
        {
            string Command = "Delete from " + TableName + " where " + ColumnName + "=" + ColumnValue;
            eTime_ExecuteNonQuery(Command);
        }
        /// <summary>
        /// Fills the EmployeePhotoUrl column of every row in place and returns the same table
        /// instance; the table must already contain EmployeeCode, Gender and EmployeePhotoUrl
        /// columns.
        /// </summary>
        public DataTable SetEmployeeImageInDataTable_FromDataTable(DataTable objDataTable)
        {
            foreach (DataRow row in objDataTable.Rows)
            {
                string StaffCode = row["EmployeeCode"].ToString();
                string Gender = row["Gender"].ToString().ToLower();
                string url = "";
                // The default photo location is the "Employee Photos" folder under the
                // application's base directory, with the employee code as the file name.
                string strPhotoFilePath = AppDomain.CurrentDomain.BaseDirectory + @"Employee Photos\" + StaffCode + ".jpg";
                if (IsCloudApp)
                {
                    // In cloud mode, photos sit in a subfolder named after the tenant's database,
                    // under EmployeePhotoCloudPath.
                    strPhotoFilePath = EmployeePhotoCloudPath + @"Employee Photos\" + _tenantDbContext.DatabaseName + @"\" + StaffCode + ".jpg";
                }
                // When no JPEG exists for the code, the row gets a placeholder image path instead
                // of a photo URL.
                if (File.Exists(strPhotoFilePath) == false)
                {
                    if (Gender != null && Gender.StartsWith("m"))
                    {
                        url = "../Employee Photos/NoPhotoMale.png";
                    }
                    else
                    {
                        url = "../Employee Photos/NoPhotoMale.png";
                    }
                }
                else
                {
                    // Cloud mode returns a relative URL that includes the tenant folder; otherwise
                    // the URL is built on CloudURL.
                    if (IsCloudApp)
                    {
                        // Appending EmployeePhotoVersion as a query string gives a different URL
                        // whenever that value changes.
                        url = "../Employee Photos/" + _tenantDbContext.DatabaseName + "/" + StaffCode + ".jpg" + "?version=" + EmployeePhotoVersion;
                    }
                    else
                    {
                        url = CloudURL + "/Employee Photos/" + "/" + StaffCode + ".jpg" + "?version=" + EmployeePhotoVersion;
                    }
                }
                row["EmployeePhotoUrl"] = url;
            }
            return objDataTable;
        }
        /// <summary>
        /// Works out the photo URL for one employee with the same rules as
        /// SetEmployeeImageInDataTable_FromDataTable, given the code and gender directly instead of
        /// a data row.
        /// </summary>
        public string GetEmployeePhotoUrl(string StaffCode, string Gender)
        {
            string finalurl = "";
            string strPhotoFilePath = AppDomain.CurrentDomain.BaseDirectory + @"Employee Photos\" + StaffCode + ".jpg";
            if (IsCloudApp)
            {
                strPhotoFilePath = EmployeePhotoCloudPath + @"Employee Photos\" + _tenantDbContext.DatabaseName + @"\" + StaffCode + ".jpg";
            }
            if (File.Exists(strPhotoFilePath) == false)
            {
                if (Gender != null && Gender.StartsWith("m"))
                {
                    finalurl = "../Employee Photos/NoPhotoMale.png";
                }
                else
                {
                    finalurl = "../Employee Photos/NoPhotoMale.png";
                }
            }
            else
            {
                if (IsCloudApp)
                {
                    finalurl = "../Employee Photos/" + _tenantDbContext.DatabaseName + "/" + StaffCode + ".jpg" + "?version=" + EmployeePhotoVersion;
                }
                else
                {
                    finalurl = CloudURL + "/Employee Photos/" + "/" + StaffCode + ".jpg" + "?version=" + EmployeePhotoVersion;
                }
            }
           
            return finalurl;
        }
        /// <summary>
        /// Returns ids of working employees with RecordStatus=1, further limited by the expression
        /// from GetSystemUserfilterExpression.
        /// </summary>
        public List<string> GetDistinctEmployeeIds()
        {
            List<string> EmployeeIds = new List<string>();
            string Command = string.Empty;

            Command = "select EmployeeId from Employees where RecordStatus=1 and Status='Working'";
            DataTable dt;
            var filterUser = GetSystemUserfilterExpression("", true);

            // The user filter is appended as one more condition after " and ", so it has to be a
            // complete SQL condition.
            Command += " and " + filterUser;
            dt = eTime_ReturnDataTable(Command);

            foreach (DataRow dr in dt.Rows)
            {
                EmployeeIds.Add(dr["EmployeeId"].ToString());
            }
            dt.Dispose();
            return EmployeeIds;
        }
        /// <summary>
        /// Returns the working employees of one company as ids joined by commas with a trailing
        /// comma, e.g. ids 4 and 9 give "4,9,"; no rows give an empty string. CompanyId is inserted
        /// unquoted, so it must be a numeric literal.
        /// </summary>
        public string GetDistinctEmployeeIdsWithCompanyId(string CompanyId)
        {
            string Command = string.Empty;
            string EmployeeIds = string.Empty;

            Command = "select EmployeeId from Employees where RecordStatus=1 and Status='Working' and CompanyId=" + CompanyId;
            DataTable dt = eTime_ReturnDataTable(Command);

            foreach (DataRow dr in dt.Rows)
            {
                EmployeeIds += dr["EmployeeId"].ToString() + ",";
            }

            dt.Dispose();
            return EmployeeIds;
        }
        /// <summary>
        /// Same as GetDistinctEmployeeIdsWithCompanyId, keyed on DepartmentId, with the same
        /// trailing comma.
        /// </summary>
        public string GetDistinctEmployeeIdsWithDepartmentId(string DepartmentId)
        {
            string Command = string.Empty;
            string EmployeeIds = string.Empty;


            Command = "select EmployeeId from Employees where RecordStatus=1 and Status='Working' and DepartmentId=" + DepartmentId;
            DataTable dt = eTime_ReturnDataTable(Command);

            foreach (DataRow dr in dt.Rows)
            {
                EmployeeIds += dr["EmployeeId"].ToString() + ",";
            }

            dt.Dispose();
            return EmployeeIds;
        }
        /// <summary>
        /// Same pattern keyed on the Location column; the value is inserted as given, so a text
        /// location must carry its own quotes.
        /// </summary>
        public string GetDistinctEmployeeIdsWithLocationId(string Location)
        {
            string Command = string.Empty;
            string EmployeeIds = string.Empty;


            Command = "select EmployeeId from Employees where RecordStatus=1 and Status='Working' and Location=" + Location;
            DataTable dt = eTime_ReturnDataTable(Command);

            foreach (DataRow dr in dt.Rows)
            {
                EmployeeIds += dr["EmployeeId"].ToString() + ",";
            }

            dt.Dispose();
            return EmployeeIds;
        }
        /// <summary>
        /// Returns ids of working employees; an empty filter means no extra condition, and any
        /// other value is appended after " and " as raw SQL.
        /// </summary>
        public List<string> GetDistinctEmployeewithFilterIds(string strFilterExpression)
        {
            List<string> EmployeeIds = new List<string>();
            string Command = string.Empty;
            if (strFilterExpression != "")
            {
                Command = "select EmployeeId from Employees where RecordStatus=1 and Status='Working' and " + strFilterExpression;
            }
            else
            {
                Command = "select EmployeeId from Employees where RecordStatus=1 and Status='Working'";
            }
            DataTable dt = eTime_ReturnDataTable(Command);
            foreach (DataRow dr in dt.Rows)
            {
                EmployeeIds.Add(dr["EmployeeId"].ToString());
            }
            dt.Dispose();
            return EmployeeIds;
        }
        /// <summary>
        /// Same as GetDistinctEmployeewithFilterIds, except that it returns the code used on
        /// devices instead of the employee id.
        /// </summary>
        public List<string> GetDistinctEmployeeCodeInDeviceswithFilterIds(string strFilterExpression)
        {
            List<string> EmployeeIds = new List<string>();
            string Command = string.Empty;
            if (strFilterExpression != "")
            {
                Command = "select EmployeeCodeInDevice from Employees where RecordStatus=1 and Status='Working' and " + strFilterExpression;
            }
            else
            {
                Command = "select EmployeeCodeInDevice from Employees where RecordStatus=1 and Status='Working' ";
            }
            DataTable dt = eTime_ReturnDataTable(Command);
            foreach (DataRow dr in dt.Rows)
            {
                EmployeeIds.Add(dr["EmployeeCodeInDevice"].ToString());
            }
            dt.Dispose();
            return EmployeeIds;
        }
        /// <summary>
        /// Unlike the other readers, this one applies no RecordStatus or Status condition; the user
        /// filter is the only WHERE clause, so inactive employees visible to the user are included.
        /// </summary>
        public List<string> GetDistinctEmployeeCodes()
        {
            List<string> EmployeeIds = new List<string>();
            string Command = string.Empty;

            Command = "select EmployeeCode from Employees";
            var filterUser = GetSystemUserfilterExpression("", true);

            Command += " where " + filterUser;

            DataTable dt = eTime_ReturnDataTable(Command);
            foreach (DataRow dr in dt.Rows)
            {
                EmployeeIds.Add(dr["EmployeeCode"].ToString());
            }
            dt.Dispose();
            return EmployeeIds;
        }
        /// <summary>
        /// Lists the short name and serial number of every device the given device code is enrolled
        /// on.
        /// </summary>
        public List<BiometricAPI> GetMappedDevicesByUser(string EmployeeCodeInDevice)
        {
            List<BiometricAPI> objList = new List<BiometricAPI>();
            string Command = string.Empty;

            Command = "select DeviceSName,SerialNumber from employeesbio inner join Devices on employeesbio.DeviceId=Devices.DeviceId where employeesbio.EmployeeCodeinDevice='$$EmployeeCodeinDevice$$'";
            // The placeholder is replaced only after single quotes are doubled, so the code stays
            // inside the quoted literal; null becomes an empty string.
            Command = Command.Replace("$$EmployeeCodeinDevice$$", (EmployeeCodeInDevice ?? string.Empty).Replace("'", "''"));

            DataTable dt = eTime_ReturnDataTable(Command);

            foreach (DataRow dr in dt.Rows)
            {
                objList.Add(new BiometricAPI() { BiometricSName = dr["DeviceSName"].ToString(), BiometricSerialNumber = dr["SerialNumber"].ToString() });
            }
            dt.Dispose();
            return objList;
        }
        /// <summary>
        /// Returns codes of all working employees with RecordStatus=1, without the system-user
        /// filter.
        /// </summary>
        public List<string> GetDistinctWorkingEmployeeCodes()
        {
            List<string> EmployeeIds = new List<string>();
            string Command = string.Empty;

            Command = "select EmployeeCode from Employees where RecordStatus=1 and Status='Working'";

            DataTable dt = eTime_ReturnDataTable(Command);
            foreach (DataRow dr in dt.Rows)
            {
                EmployeeIds.Add(dr["EmployeeCode"].ToString());
            }
            
            dt.Dispose();
            return EmployeeIds;
        }

        /// <summary>
        /// Selects single-shift employees that match the filter after the employment-type rule is
        /// applied, optionally capped, and returns their ids as a comma-joined string.
        /// </summary>
        public string GetTotalTopRecordsEmployeeIds(string filterExpression, int TotalTopRecords)
        {
            filterExpression = GetFilterExptressionCalculateAttendanceAsPerEmploymentType(filterExpression);

            string Command = string.Empty;
            StringBuilder EmployeeIds = new StringBuilder();
            StringBuilder DepartmentIds = new StringBuilder();
            if (filterExpression != "")
            {
                Command = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression;
            }
            else
            {
                Command = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day'";
            }
            DataTable dt = eTime_ReturnDataTable(Command);

            // A limit of zero or less means no cap. Otherwise only the first TotalTopRecords rows
            // are kept, in whatever order the database returned them, since the query has no ORDER
            // BY.
            if (TotalTopRecords > 0)
            {
                if (dt.Rows.Count > TotalTopRecords)
                {
                    var rowsToTake = dt.Rows.Cast<DataRow>().Take(TotalTopRecords);
                    // This only runs when there are more rows than the positive limit, so the
                    // sequence is never empty when it is copied into a new table.
                    dt = rowsToTake.CopyToDataTable();
                }
            }
            foreach (DataRow dr in dt.Rows)
            {
                EmployeeIds.AppendLine(dr["EmployeeId"].ToString());
                DepartmentIds.AppendLine(dr["DepartmentId"].ToString());
            }
            // AppendLine ends every id with a newline, so replacing newlines leaves a trailing
            // comma, e.g. ids 3, 7 and 12 give "3,7,12,".
            return EmployeeIds.ToString().Replace(Environment.NewLine, ",");
        }

        /// <summary>
        /// Returns three comma-joined strings for single-shift employees: ids, department ids and
        /// device codes, where the nth entry of each string comes from the same row. AccountName is
        /// passed to both the filter helper and the query helper.
        /// </summary>
        public (string EmployeeIds, string DepartmentIds, string EmployeeCodeInDevices) GetEmployeeIdsDepartmentIds(string filterExpression, string AccountName = "")
        {
            filterExpression = GetFilterExptressionCalculateAttendanceAsPerEmploymentType(filterExpression, AccountName);

            string Command = string.Empty;
            StringBuilder EmployeeIds = new StringBuilder();
            StringBuilder DepartmentIds = new StringBuilder();
            StringBuilder EmployeeCodeInDevices = new StringBuilder();
            if (filterExpression != "")
            {
                // Removing "Departments." lets a filter written against a joined Departments table
                // run against Employees columns alone.
                Command = "select EmployeeId,DepartmentId,EmployeeCodeInDevice from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression.Replace("Departments.", "");
            }
            else
            {
                Command = "select EmployeeId,DepartmentId,EmployeeCodeInDevice from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day'";
            }
            DataTable dt = eTime_ReturnDataTable(Command, AccountName);
            foreach (DataRow dr in dt.Rows)
            {
                EmployeeIds.AppendLine(dr["EmployeeId"].ToString());
                DepartmentIds.AppendLine(dr["DepartmentId"].ToString());
                EmployeeCodeInDevices.AppendLine(dr["EmployeeCodeInDevice"].ToString());
            }

            dt.Dispose();
            // TrimEnd drops the trailing comma left by AppendLine, so three rows give "3,7,12"
            // rather than "3,7,12,".
            var strEmployeeIds = EmployeeIds.ToString().Replace(Environment.NewLine, ",").TrimEnd(',');
            var strDepartmentIds = DepartmentIds.ToString().Replace(Environment.NewLine, ",").TrimEnd(',');
            var strEmployeeCodeInDevices = EmployeeCodeInDevices.ToString().Replace(Environment.NewLine, ",").TrimEnd(',');

            return (strEmployeeIds, strDepartmentIds, strEmployeeCodeInDevices);
        }

        /// <summary>
        /// Same query and output as the tuple overload, but writes the results into the ref
        /// arguments and replaces whatever values they held.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds(string filterExpression, ref string EmployeeIds, ref string DepartmentIds, ref string EmployeeCodeInDevices, string AccountName = "")
        {
            filterExpression = GetFilterExptressionCalculateAttendanceAsPerEmploymentType(filterExpression, AccountName);

            string Command = string.Empty;
            StringBuilder objstrEmployeeIds = new StringBuilder();
            StringBuilder objDepartmentIds = new StringBuilder();
            StringBuilder objEmployeeCodeInDevices = new StringBuilder();
            if (filterExpression != "")
            {
                Command = "select EmployeeId,DepartmentId,EmployeeCodeInDevice from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression.Replace("Departments.", "");
            }
            else
            {
                Command = "select EmployeeId,DepartmentId,EmployeeCodeInDevice from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day'";
            }
            DataTable dt = eTime_ReturnDataTable(Command, AccountName);
            foreach (DataRow dr in dt.Rows)
            {
                objstrEmployeeIds.AppendLine(dr["EmployeeId"].ToString());
                objDepartmentIds.AppendLine(dr["DepartmentId"].ToString());
                objEmployeeCodeInDevices.AppendLine(dr["EmployeeCodeInDevice"].ToString());
            }

            dt.Dispose();
            EmployeeIds =  objstrEmployeeIds.ToString().Replace(Environment.NewLine, ",").TrimEnd(',');
            DepartmentIds =  objDepartmentIds.ToString().Replace(Environment.NewLine, ",").TrimEnd(',');
            EmployeeCodeInDevices =  objEmployeeCodeInDevices.ToString().Replace(Environment.NewLine, ",").TrimEnd(',');
        }

        /// <summary>
        /// Adds company ids as a fourth aligned string. This overload takes no AccountName, so both
        /// the filter helper and the query run with their defaults.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds(string filterExpression, ref string EmployeeIds, ref string DepartmentIds, ref string EmployeeCodeInDevices, ref string CompanyIds)
        {
            filterExpression = GetFilterExptressionCalculateAttendanceAsPerEmploymentType(filterExpression);

            string Command = string.Empty;
            StringBuilder objstrEmployeeIds = new StringBuilder();
            StringBuilder objDepartmentIds = new StringBuilder();
            StringBuilder objEmployeeCodeInDevices = new StringBuilder();
            StringBuilder objCompanyIds = new StringBuilder();
            if (filterExpression != "")
            {
                Command = "select EmployeeId,DepartmentId,EmployeeCodeInDevice,CompanyId from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression.Replace("Departments.", "");
            }
            else
            {
                Command = "select EmployeeId,DepartmentId,EmployeeCodeInDevice,CompanyId from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day'";
            }
            DataTable dt = eTime_ReturnDataTable(Command);
            foreach (DataRow dr in dt.Rows)
            {
                objstrEmployeeIds.AppendLine(dr["EmployeeId"].ToString());
                objDepartmentIds.AppendLine(dr["DepartmentId"].ToString());
                objEmployeeCodeInDevices.AppendLine(dr["EmployeeCodeInDevice"].ToString());
                objCompanyIds.AppendLine(dr["CompanyId"].ToString());

            }

            dt.Dispose();
            EmployeeIds = objstrEmployeeIds.ToString().Replace(Environment.NewLine, ",").TrimEnd(',');
            DepartmentIds = objDepartmentIds.ToString().Replace(Environment.NewLine, ",").TrimEnd(',');
            EmployeeCodeInDevices = objEmployeeCodeInDevices.ToString().Replace(Environment.NewLine, ",").TrimEnd(',');
            CompanyIds = objCompanyIds.ToString().Replace(Environment.NewLine, ",").TrimEnd(',');
        }

        /// <summary>
        /// Collects multiple-shift employees. The filter is used as given, without the
        /// employment-type rule or removal of "Departments.". Results are appended to the existing
        /// ref values rather than replacing them, each followed by a comma, so an incoming "1,"
        /// plus rows 4 and 6 gives "1,4,6,".
        /// </summary>
        public void GetEmployeeIdsDepartmentIds_MultiShift(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string Command = string.Empty;
            if (filterExpression != "")
            {
                Command = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Multiple Shifts in a Day' and " + filterExpression;
            }
            else
            {
                Command = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Multiple Shifts in a Day'";
            }
            DataTable dt = eTime_ReturnDataTable(Command);
            foreach (DataRow dr in dt.Rows)
            {
                EmployeeIds += dr["EmployeeId"].ToString() + ",";
                DepartmentIds += dr["DepartmentId"].ToString() + ",";
            }

            dt.Dispose();
        }

        /// <summary>
        /// Counts single-shift employees with RecordStatus=1; the filter is applied raw, without
        /// the employment-type rule or removal of "Departments.", so it can match a different set
        /// than GetEmployeeIdsDepartmentIds.
        /// </summary>
        public int GetEmployeeIdsDepartmentIds_Count(string filterExpression)
        {
            string Command = string.Empty;
            if (filterExpression != "")
            {
                Command = "select Count(*) from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression;
            }
            else
            {
                Command = "select Count(*) from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day'";
            }
            var res= eTime_ExecuteScalarInt(Command);

            return res;
        }
    }
}
