/*
 * Reads, writes and removes employee shift assignments, where each EmployeeShift row gives one
 * employee a shift over a Shiftdate to ToDate range. AssignEmployeeShift is the save path: for
 * each employee id it runs a chain of checks (date order, cut-off day, monthly week-off cap,
 * overlapping leave, attendance lock) and collects a message for each employee that fails. For
 * each employee that passes, it refreshes attendance entries, has CheckEmployeeShift clear the new
 * range out of that employee's other rows, and then inserts the new row. ImportEmployeeShift turns
 * each CSV line into a one-employee EmployeeShift and sends it through AssignEmployeeShift.
 * Queries are built as strings, with some text values passed through EscapeSql and some ids
 * through ToSqlNumber first.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Collections;
using eTimeMate;
using DocumentFormat.OpenXml.Spreadsheet;
using ClosedXML;
using DocumentFormat.OpenXml.Office2010.Excel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// The constructor hands the tenant context to DatabaseGlobal through base(tenant), and the
    /// same tenant and user are passed on to every helper DAL this class creates.
    /// </summary>
    public class EmployeeShiftDAL : DatabaseGlobal
    {
        /// <summary>
        /// Created in the constructor with the same tenant and user; it records an entry after each
        /// insert, import line and delete.
        /// </summary>
        LoggingDAL objLoggingManagement;

        #region DatabaseConnection

        /// <summary>
        /// These two fields are kept so that the EmployeeDAL, SettingsDAL, ShiftDAL, AttMonthDAL
        /// and AttendanceLogDAL objects built per call work on the same tenant as this object.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        public EmployeeShiftDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            this.objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        void WriteLog(string Message)
        {
        }
        #endregion

        #region Sql Helpers

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal; for example
        /// O'Neil becomes O''Neil. A null stays null, and string concatenation then puts nothing
        /// between the quotes.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Trims the text and parses it as a long, returning its digits. For example " 42 " gives
        /// "42", while null, "" or "abc" give the keyword NULL in place of the id.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            long lValue;
            return long.TryParse(value == null ? null : value.Trim(), out lValue) ? lValue.ToString() : "NULL";
        }

        #endregion

        #region Save

        /// <summary>
        /// Returns "" when no employee produced a message, or otherwise the messages joined by line
        /// breaks. A week-off range whose two dates differ returns at once with a single message,
        /// and rows already inserted for earlier employees stay saved.
        /// </summary>
        public string AssignEmployeeShift(EmployeeShift objEmployeeShift, string FilterExpression)
        {           
            // Both dates are rewritten in place on the caller's object as yyyy-MM-dd, so every
            // later query and the inserted row use that form. Text that does not parse throws
            // here, before any employee is handled.
            objEmployeeShift.Shiftdate = Convert.ToDateTime(objEmployeeShift.Shiftdate).ToString("yyyy-MM-dd");
            objEmployeeShift.ToDate = Convert.ToDateTime(objEmployeeShift.ToDate).ToString("yyyy-MM-dd");

            // The table is counted once, and the result decides for every employee whether the
            // cut-off checks run.
            string sQuery = "select count(*) from ShiftRegularizeCutOff";
            int iCount = eTime_ExecuteScalarInt(sQuery);

            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext,objSessionSystemUser);
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // A value of 0 or below turns the monthly week-off cap off, because the check further
            // down requires a value above 0.
            int iMaxWeekOffInMonth = objSettingsDAL.GetSettingsScalerIntTryCatch("MasterSettings", "MaxWeekOffInMonth");
            string sclientname = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "clientname");
            StringBuilder sb = new StringBuilder();
            ShiftDAL objShiftDAL = new ShiftDAL(_tenantDbContext, objSessionSystemUser);
            // The shift short name is looked up once, and it is used only in the log text.
            string shiftSName = objShiftDAL.GetShiftSNameByShiftId(objEmployeeShift.ShiftId);

            foreach (string sEmployeeId in objEmployeeShift.EmployeeIds)
            {
                if (!string.IsNullOrWhiteSpace(sEmployeeId))
                {
                    string sEmployeeCode = objEmployeeDAL.GetEmployeeCodeByEmployeeId(sEmployeeId);
                    // The dates are the same for every employee, so when From is after To, each
                    // non-blank employee gets this message and nothing is saved.
                    if (Convert.ToDateTime(objEmployeeShift.Shiftdate) > Convert.ToDateTime(objEmployeeShift.ToDate))
                    {
                        sb.AppendLine("From Date should not be greater than to date for EmployeeCode-."+ sEmployeeCode );
                        continue;
                    }
                    // The cut-off checks run only when ShiftRegularizeCutOff has at least one row.
                    // The From/To order check above runs whether or not that table is empty.
                    if (iCount > 0)
                    {
                        

                        // The day of the month of each date selects the cut-off band (FromDay to
                        // ToDay) for the employee's company.
                        int CompanyId = objEmployeeDAL.GetCompanyIdByEmployeeId(sEmployeeId);
                        int intFromDay = Convert.ToDateTime(objEmployeeShift.Shiftdate).Day;
                        int intToDay = Convert.ToDateTime(objEmployeeShift.ToDate).Day;

                        sQuery = "select CutOffDay from ShiftRegularizeCutOff where " + intFromDay.ToString() + " between FromDay and ToDay and isvalid=1 and CompanyId=" + CompanyId;
                        int FromCutOffDay = eTime_ExecuteScalarInt(sQuery);
                       

                        sQuery = "select CutOffDay from ShiftRegularizeCutOff where " + intToDay.ToString() + " between FromDay and ToDay and isvalid=1 and CompanyId="+CompanyId;
                        int ToCutOffDay = eTime_ExecuteScalarInt(sQuery);


                        // Only today's day of the month is compared, whatever month the From date
                        // is in. For example, a From date on the 5th that falls in a band with
                        // CutOffDay 25 is rejected when today is the 26th. A CutOffDay of 0 never
                        // blocks.
                        if (DateTime.Now.Day > FromCutOffDay && FromCutOffDay > 0)
                        {

                            sb.AppendLine("Cut Off date has been crossed, please contact to administrator for EmployeeCode-."+ sEmployeeCode);
                            continue;
                        }
                    }


                    // The cap applies only to ShiftId 1, which the messages here treat as a week
                    // off.
                    if (iMaxWeekOffInMonth > 0 && objEmployeeShift.ShiftId == 1)
                    {
                        DateTime dtFromap = Convert.ToDateTime(objEmployeeShift.Shiftdate).Date;
                        DateTime dtTop = Convert.ToDateTime(objEmployeeShift.ToDate).Date;
                        // This check uses return rather than continue, so the whole call ends
                        // here.
                        if (dtFromap != dtTop)
                        {
                            return "For weekoff Upload both From Date and ToDate should be same";
                        }

                        // Adds up the days of this employee's approved ShiftId 1 rows that start
                        // within the From date's month, counting each row as ToDate minus
                        // Shiftdate plus 1. The month's last day comes from DaysInMonth, so a
                        // 30-day month runs from day 01 to day 30.
                        sQuery = string.Format("select sum(datediff(day,shiftdate,todate)+1) from EmployeeShift where employeeid={0} and shiftid=1  and shiftdate between '{1}-01' and '{2}-{3}' and IsApproved=1", ToSqlNumber(sEmployeeId), dtFromap.ToString("yyyy-MM"), dtFromap.ToString("yyyy-MM"), DateTime.DaysInMonth(dtFromap.Year, dtFromap.Month));
                        object oWeekOffInMonth = eTime_ExecuteScalarInt(sQuery);
                        // The +1 counts the single day being added, which the same-date check
                        // above guarantees. For example, two approved one-day rows with a cap of 2
                        // give 2+1=3, which is over the cap, so the employee is rejected.
                        if (Convert.ToInt32(oWeekOffInMonth) + 1 > iMaxWeekOffInMonth)
                        {
                            sb.AppendLine(string.Format("The maximum number of weekly offs that can be availed in a month should not exceed {0} days for EmployeeCode-.", iMaxWeekOffInMonth) + sEmployeeCode);
                            continue;
                        }
                    }

                    if (objEmployeeShift.ShiftId == 1)
                    {
                        // Between them, the four conditions catch any overlap: the new start
                        // inside a leave, the new end inside a leave, a leave start inside the new
                        // range, or a leave end inside it. Only leaves with IsAutoDeduct=0 count.
                        sQuery = "select 1 from EmployeeLeaveEntries where EmployeeId=" + ToSqlNumber(sEmployeeId) + " and (#" + objEmployeeShift.Shiftdate + "# between LeaveDate and ToDate or #" + objEmployeeShift.ToDate + "# between LeaveDate and ToDate or LeaveDate between #" + objEmployeeShift.Shiftdate + "# and #" + objEmployeeShift.ToDate + "# or ToDate between #" + objEmployeeShift.Shiftdate + "# and #" + objEmployeeShift.ToDate + "#) and IsAutoDeduct=0";
                        if (eTime_ExecuteScalarbool(sQuery))
                        {
                            sb.AppendLine(" WeekOff Date - " + objEmployeeShift.Shiftdate + " and EmployeeCode " + sEmployeeCode + ". Leave Exists for EmployeeCode-." + sEmployeeCode);
                            continue;
                        }
                    }
                    AttMonthDAL objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);

                    // Convert.ToInt32 throws if the id is not numeric.
                    if (objAttMonthDAL.IsAttendanceLockedByEmployeeId(objEmployeeShift.Shiftdate, objEmployeeShift.ToDate, Convert.ToInt32(sEmployeeId)))
                    {
                        sb.AppendLine("Attendance has been locked for the given date range for EmployeeCode-." + sEmployeeCode);
                        continue;
                    }


                    AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext,objSessionSystemUser);
                    // This runs for every employee who passed all the checks, and before
                    // CheckEmployeeShift, even when the insert below is skipped.
                    objAttendanceLogDAL.UpdateAttendanceEntryDateRange(sEmployeeId, objEmployeeShift.Shiftdate, objEmployeeShift.ToDate);

                    WriteLog("AssignEmployeeShift-UpdateAttendanceEntryDateRange");

                    // The shared object carries the current employee's id into CheckEmployeeShift.
                    // The EmployeeShiftId the caller supplied stays set and keeps that row out of
                    // the trims.
                    objEmployeeShift.EmployeeId = Convert.ToInt32(sEmployeeId);
                    CheckEmployeeShift(objEmployeeShift);

                    WriteLog("CheckEmployeeShift-CheckEmployeeShift");

                    // For ShiftId 3, no row is inserted unless clientname matches the single value
                    // tested here. CheckEmployeeShift has already run, so the range has been
                    // cleared of other rows and nothing takes its place.
                    if (objEmployeeShift.ShiftId != 3 || sclientname == "garvenix")
                    {
                        string sInsertQuery = "Insert into EmployeeShift(ShiftId,EmployeeId,Shiftdate,ToDate,ShiftType,LastModifiedBy,LastModifiedDate,IsApproved) values(" + objEmployeeShift.ShiftId.ToString() + ",'" + EscapeSql(sEmployeeId) + "','" + objEmployeeShift.Shiftdate + "','" + objEmployeeShift.ToDate + "','" + EscapeSql(objEmployeeShift.ShiftType) + "','" + EscapeSql(objEmployeeShift.LastModifiedBy) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',1)";
                        eTime_ExecuteNonQuery(sInsertQuery);

                        objLoggingManagement.InserLog("Added  New EmployeeShift  for EmployeeCode-" + sEmployeeCode + "ShiftCode-" + shiftSName + " From-" + objEmployeeShift.Shiftdate + " To-" + objEmployeeShift.ToDate, sEmployeeId, "0");
                    }
                }
            }

            // Each message ends with the line break added by AppendLine, so a non-empty result
            // always ends with one.
            if (!string.IsNullOrWhiteSpace(sb.ToString()))
            {
                return sb.ToString();
            }
            return "";
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each line is expected to hold EmployeeCode, ShiftCode, from date and to date, separated
        /// by commas. The file is split on '\n' only.
        /// </summary>
        public string ImportEmployeeShift(string path)
        {
            string[] lines = System.IO.File.ReadAllText(path).Split('\n');
            int iImportSuccessCount=0;

            foreach (string csv in lines)
            {
                // Any line that contains "EmployeeCode," is treated as a header and skipped,
                // wherever it appears. Blank lines are skipped as well.
                if(csv.Contains("EmployeeCode,") == false && csv.Trim()!="")
                {
                    // The count goes up only after the save succeeds. On the first line that returns a
                    // message, that message is returned and the rest of the file is not read,
                    // while rows saved from earlier lines stay saved.
                    string[] colArray = csv.Split(',');

                    // A line with fewer than four columns throws IndexOutOfRangeException here or
                    // at the date columns, which stops the import.
                    string EmployeeCode = colArray[0].ToString();
                    string ShiftCode = colArray[1].ToString();

                    EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                    ShiftDAL objShiftDAL = new ShiftDAL(_tenantDbContext, objSessionSystemUser);
                    EmployeeShiftDAL objEmployeeShiftDAL = new EmployeeShiftDAL(_tenantDbContext, objSessionSystemUser);

                    int iShiftId = objShiftDAL.GetShiftIdByShiftCode(ShiftCode);
                    string sEmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(EmployeeCode);
                    // An unknown code is caught before anything for this line is written, but the
                    // import still stops at this line.
                    if (sEmployeeId == "0")
                    {
                        return "Employee not found for EmployeeCode-." + EmployeeCode;
                    }
                    string dtFrom = "1900-01-01";
                    string dtTo = "3000-01-01";

                    dtFrom = Convert.ToDateTime(colArray[2].ToString()).ToString("yyyy-MM-dd");
                    dtTo = Convert.ToDateTime(colArray[3].ToString()).ToString("yyyy-MM-dd");

                    EmployeeShift objEmployeeShift = new EmployeeShift();


                    // AssignEmployeeShift loops over EmployeeIds, so the single id is wrapped in a
                    // list.
                    ArrayList arrayList = new ArrayList();
                    arrayList.Add(sEmployeeId);
                    objEmployeeShift.EmployeeIds = arrayList;

                    // With an EmployeeShiftId of 0, the EmployeeShiftId<>0 filters in
                    // CheckEmployeeShift leave out no row that has a nonzero id.
                    objEmployeeShift.EmployeeShiftId = 0;
                    objEmployeeShift.LastModifiedBy = "";
                    objEmployeeShift.Shiftdate = dtFrom;
                    objEmployeeShift.ToDate = dtTo;
                    objEmployeeShift.ShiftId = iShiftId;
                    objEmployeeShift.ShiftType = "Shift";
                    objEmployeeShift.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The log entry is written before the save, so it also records lines whose
                    // save later fails.
                    objLoggingManagement.InserLog("ImportEmployeeShift  for EmployeeCode-" + EmployeeCode + "ShiftCode-" + ShiftCode + " From-" + objEmployeeShift.Shiftdate + " To-" + objEmployeeShift.ToDate, sEmployeeId, "0");

                    string FilterExpression = "";
                    // A separate EmployeeShiftDAL is built with the same tenant and user, and it
                    // is used only for this save.
                    string sResult = objEmployeeShiftDAL.AssignEmployeeShift(objEmployeeShift, FilterExpression);
                    if (!string.IsNullOrWhiteSpace(sResult)) {

                        return sResult;
                    }
                    iImportSuccessCount++;
                }
            }
            return "Total " + iImportSuccessCount.ToString() + "Records Imported Successfully.";
        }
        /// <summary>
        /// Clears the range from Shiftdate (F) to ToDate (T) out of the employee's other rows in
        /// four passes. Take F=10 and T=20 as day numbers. Pass one deletes rows that lie inside
        /// the range, such as 12-15. Pass two cuts a row such as 5-14 back to 5-9. Pass three moves
        /// the start of a row such as 18-25 to 21. Pass four splits a row such as 1-30 into 1-9 and
        /// 21-30. Deleting first keeps the later passes from turning contained rows into inverted
        /// ranges.
        /// </summary>
        public void CheckEmployeeShift(EmployeeShift objEmployeeShift)
        {
            // The dates are reformatted again because callers other than AssignEmployeeShift may
            // pass dates in other formats.
            string sFromDate = Convert.ToDateTime(objEmployeeShift.Shiftdate).ToString("yyyy-MM-dd");
            string sToDate = Convert.ToDateTime(objEmployeeShift.ToDate).ToString("yyyy-MM-dd");
            string sQuery = "select EmployeeShiftId from EmployeeShift where Shiftdate>=#" + sFromDate + "# and ToDate<=#" + sToDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            DataTable dtbl = eTime_ReturnDataTable(sQuery);
            foreach (DataRow drow in dtbl.Rows)
            {
                sQuery = "Delete From EmployeeShift Where EmployeeShiftId=" + drow["EmployeeShiftId"]?.ToString();
                eTime_ExecuteNonQuery(sQuery);
            }
            dtbl.Dispose();
            // Selects rows that start on or before F and end within the range. Their ToDate
            // becomes F-1.
            sQuery = "select EmployeeShiftId from EmployeeShift where ToDate>=#" + sFromDate + "# and Shiftdate<=#" + sFromDate + "# and ToDate<=#" + sToDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            dtbl = eTime_ReturnDataTable(sQuery);
            foreach (DataRow drow in dtbl.Rows)
            {
                sQuery = "Update EmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' Where EmployeeShiftId=" + drow["EmployeeShiftId"]?.ToString();
                eTime_ExecuteNonQuery(sQuery);
            }
            dtbl.Dispose();

            // Selects rows whose start lies within the range, which by now are only those ending
            // after T. Their Shiftdate becomes T+1.
            sQuery = "select EmployeeShiftId from EmployeeShift where Shiftdate>=#" + sFromDate + "# and Shiftdate<=#" + sToDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            dtbl = eTime_ReturnDataTable(sQuery);
            foreach (DataRow drow in dtbl.Rows)
            {
                sQuery = "Update EmployeeShift set Shiftdate='" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "' Where EmployeeShiftId=" + drow["EmployeeShiftId"]?.ToString();
                eTime_ExecuteNonQuery(sQuery);
            }
            dtbl.Dispose();

            // Selects rows that cover the whole range. Only the first such row is split.
            sQuery = "select EmployeeShiftId,ToDate,ShiftId,ShiftType,IsApproved from EmployeeShift where Shiftdate<=#" + sFromDate + "# and ToDate>=#" + sToDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            dtbl = eTime_ReturnDataTable(sQuery);
            if (dtbl.Rows.Count > 0)
            {
                DataRow drow = dtbl.Rows[0];

                string strToDate = Convert.ToDateTime(drow["ToDate"]).ToString("yyyy-MM-dd");

                // The new tail piece runs from T+1 to the old row's ToDate and copies its ShiftId,
                // ShiftType and IsApproved.
                sQuery = "Insert into EmployeeShift(ShiftId,EmployeeId,Shiftdate,ToDate,ShiftType,LastModifiedBy,IsApproved,LastModifiedDate) values('" + drow["ShiftId"]?.ToString() + "','" + objEmployeeShift.EmployeeId + "','" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "','" + strToDate + "','" + EscapeSql(drow["ShiftType"]?.ToString()) + "','" + EscapeSql(objEmployeeShift.LastModifiedBy) + "'," + drow["IsApproved"]?.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                eTime_ExecuteNonQuery(sQuery);

                // The original row is then cut back to end on F-1.
                sQuery = "Update EmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' where EmployeeShiftId=" + drow["EmployeeShiftId"]?.ToString();
                eTime_ExecuteNonQuery(sQuery);
            }
            dtbl.Dispose();
        }

        /// <summary>
        /// Attendance entries are refreshed before the delete. The row is read first so that the
        /// log can include its dates after it is gone.
        /// </summary>
        public void DeleteEmployeeShift(long EmployeeShiftId)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext,objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();

            EmployeeShift objEmployeeShift = GetEmployeeShiftDetails(EmployeeShiftId);
            string sQuery = "";
            sQuery = "Delete from EmployeeShift where EmployeeShiftId=" + EmployeeShiftId.ToString();
            eTime_ExecuteNonQuery(sQuery);
            objLoggingManagement.InserLog("EmployeeShift Deleted FromDate-" + objEmployeeShift.Shiftdate + " and ToDate-" + objEmployeeShift.ToDate + " and ShiftCode-" + objEmployeeShift.ShiftCode, objEmployeeShift.EmployeeId.ToString(), "0");
        }

        /// <summary>
        /// Deletes every row for the employee that starts on exactly the given day, whatever its
        /// ToDate. A row that started earlier and covers that day is left unchanged. The log
        /// records the ShiftDate text as it was passed in.
        /// </summary>
        public void DeleteEmployeeShiftByDateEmployeeId(string EmployeeId, string ShiftDate)
        {
            string sQuery = "Delete from EmployeeShift where EmployeeId=" + ToSqlNumber(EmployeeId) + " and ShiftDate=#" + Convert.ToDateTime(ShiftDate).ToString("yyyy-MM-dd") + "#";
            eTime_ExecuteNonQuery(sQuery);
            objLoggingManagement.InserLog("EmployeeShift Deleted EmployeeId-" + EmployeeId + " and ShiftDate-" + ShiftDate, EmployeeId,"0");
        }


        #endregion 

        #region Fill Methods


        /// <summary>
        /// Returns an EmployeeShift with no fields set when no row matches; the inner join also
        /// gives no row when the employee is absent from Employees. Dates are formatted dd-MMM-yyyy
        /// for display, unlike the yyyy-MM-dd form used for writes.
        /// </summary>
        public EmployeeShift GetEmployeeShiftDetails(long EmployeeShiftId)
        {
            EmployeeShift objEmployeeShift = new EmployeeShift();
            string sQuery = "SELECT EmployeeShiftId, ShiftId, Shiftdate,ToDate, EmployeeShift.EmployeeId,EmployeeName, EmployeeCode FROM EmployeeShift INNER JOIN Employees ON EmployeeShift.EmployeeId = Employees.EmployeeId where EmployeeShiftId=" + EmployeeShiftId.ToString() ;
            DataTable dtbl = eTime_ReturnDataTable(sQuery);
            if (dtbl.Rows.Count > 0)
            {
                objEmployeeShift.ShiftId = Convert.ToInt32(dtbl.Rows[0]["ShiftId"].ToString());
                objEmployeeShift.EmployeeId = Convert.ToInt32(dtbl.Rows[0]["EmployeeId"].ToString());
                objEmployeeShift.Shiftdate = Convert.ToDateTime(dtbl.Rows[0]["Shiftdate"]).ToString("dd-MMM-yyyy");
                objEmployeeShift.ToDate = Convert.ToDateTime(dtbl.Rows[0]["ToDate"]).ToString("dd-MMM-yyyy");
                objEmployeeShift.EmployeeCode = dtbl.Rows[0]["EmployeeCode"].ToString();
                objEmployeeShift.EmployeeName = dtbl.Rows[0]["EmployeeName"].ToString();
            }
            dtbl.Dispose();
            return objEmployeeShift;
        }



        /// <summary>
        /// Returns the employee's row with the latest Shiftdate. The dates are copied as the column
        /// value's own ToString text, not in a fixed format.
        /// </summary>
        public EmployeeShift GetEmployeeShiftDetailsByEmployeeId(long EmployeeId)
        {
            EmployeeShift objEmployeeShift = new EmployeeShift();
            string sQuery = "SELECT top 1 * FROM EmployeeShift where EmployeeId=" + EmployeeId.ToString() +" order by ShiftDate desc";
            DataTable dtbl = eTime_ReturnDataTable(sQuery);
            if (dtbl.Rows.Count > 0)
            {
                objEmployeeShift.ShiftId = Convert.ToInt32(dtbl.Rows[0]["ShiftId"].ToString());
                objEmployeeShift.EmployeeId = Convert.ToInt32(dtbl.Rows[0]["EmployeeId"].ToString());
                objEmployeeShift.Shiftdate = dtbl.Rows[0]["Shiftdate"].ToString();
                objEmployeeShift.ToDate = dtbl.Rows[0]["ToDate"].ToString();
            }
            dtbl.Dispose();
            return objEmployeeShift;
        }

        #endregion
    }
}
