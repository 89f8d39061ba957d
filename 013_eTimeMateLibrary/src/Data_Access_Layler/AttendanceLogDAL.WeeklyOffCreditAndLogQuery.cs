/*
 * Reads and updates employee attendance rows, which are kept either in one AttendanceLogs table or
 * in monthly AttendanceLogs_M_yyyy tables depending on the MasterSettings flag IsSingleAttTable.
 * One routine totals each employee's present days over a range. If the total falls short of a
 * minimum, it rewrites that employee's weekly offs as absent with code WOA and records each such
 * day in PreserveEmployeeAttendance. The other routine joins filtered attendance rows with active
 * employees and their company. When the range crosses months, it reruns that join per monthly
 * table and merges the results.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using eTimeMate;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
  public partial class AttendanceLogDAL: DatabaseGlobal
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");

        public void CreditWO_AsWOA_DueToMinPresentDay(List<string> EmployeeIds,DateTime FromDate,DateTime ToDate, decimal MinPresentDayForWeekOff)
        {
            SettingsDAL settingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            string AttendanceLogsTableName = "AttendanceLogs";
            string AttendanceLogsTableName2 = "AttendanceLogs";
            // With the flag off, each date picks its month table: a FromDate in March gives
            // "AttendanceLogs_3_" followed by the four-digit year.
            if (!settingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable", ""))
            {
                AttendanceLogsTableName = "AttendanceLogs_" + FromDate.ToString("M_yyyy");
                AttendanceLogsTableName2 = "AttendanceLogs_" + ToDate.ToString("M_yyyy");
            }
          
            foreach (var EmployeeIdValue in EmployeeIds)
            {
                // Round-tripping through Int64 throws on a non-numeric id and normalises text such
                // as "007" to "7" before it is concatenated into SQL.
                string EmployeeId = Convert.ToInt64(EmployeeIdValue).ToString();
                string SelectCommand = " select sum(present) from " + AttendanceLogsTableName + " where EmployeeId=" + EmployeeId + "  and AttendanceDate between '" + FromDate.ToString("yyyy-MM-dd") + "' and '" + ToDate.ToString("yyyy-MM-dd") + "'";
                if (AttendanceLogsTableName2 != AttendanceLogsTableName)
                {
                    // When the range spans two month tables, both sums are wrapped in isnull, so a
                    // table with no matching rows adds 0 instead of making the total NULL.
                    SelectCommand = " select isnull((" + SelectCommand + "),0) + isnull((select sum(present) from " + AttendanceLogsTableName2 + " where EmployeeId=" + EmployeeId + "  and AttendanceDate between '" + FromDate.ToString("yyyy-MM-dd") + "' and '" + ToDate.ToString("yyyy-MM-dd") + "'),0)";
                }

                decimal NoOfPresentDuringPeriod = eTime_ExecuteScalarDecimal(SelectCommand);
                // The test is strict: with a minimum of 4, a total of 3.5 triggers the rewrite,
                // while exactly 4 leaves the week untouched.
                if(NoOfPresentDuringPeriod<MinPresentDayForWeekOff)
                {
                    // Candidate rows are weekly offs not already marked absent, read from the
                    // FromDate month table.
                    SelectCommand = "select * from "+ AttendanceLogsTableName + " where EmployeeId=" + EmployeeId + " and WeeklyOff=1 and Absent=0 and AttendanceDate between '" + FromDate.ToString("yyyy-MM-dd") + "' and '" + ToDate.ToString("yyyy-MM-dd") + "' ";

                    foreach (DataRow eachRow in eTime_ReturnDataTable(SelectCommand).Rows)
                    {
                        string AttendanceDate = Convert.ToDateTime(eachRow["AttendanceDate"]).ToString("yyyy-MM-dd");

                        // Overwrites the whole day: it clears punches, durations and leave fields,
                        // sets ShiftId to 1, and marks the row absent with status code WOA.
                        string UpdateCommand = "update "+ AttendanceLogsTableName + " set InTime='00:00',InDeviceId=3,OutTime='00:00',OutDeviceId=3,Duration=0,LateBy=0,EarlyBy=0,IsOnLeave=0,LeaveTypeId=0,LeaveTypeId2=0,LeaveStatus2=0,LeaveDuration=0,LeaveStatus=0,IsonSpecialOff=0,WeeklyOff=1,Holiday=0,ShiftId=1,Present=0,Absent=1,DetailedStatus='Weekly off Absent Due Less work in week',Status='Absent',DetailedStatusCode='WOA',StatusCode='WOA' where EmployeeId = " + EmployeeId + "  and AttendanceDate='" + AttendanceDate+"'";

                        eTime_ExecuteNonQuery(UpdateCommand);

                        // Deleting first keeps a single preserve record per employee and date when
                        // the routine runs again over the same week.
                        string DeleteCommand = "Delete from PreserveEmployeeAttendance where AttendanceDate='"+ AttendanceDate + "' and EmployeeId="+ EmployeeId;
                        eTime_ExecuteNonQuery(DeleteCommand);

                        // Inserts the preserve record, with AttendanceDate and ToDate both set to
                        // the rewritten day.
                        DeleteCommand = "Insert into PreserveEmployeeAttendance(AttendanceDate,EmployeeId,Remarks,ToDate) values(#" + AttendanceDate + "# ," + EmployeeId + ",'Weekly off Absent Due Less work in week',#"+ AttendanceDate + "# )";
                        eTime_ExecuteNonQuery(DeleteCommand);
                    }
                
                }
              
            }
            
        }
        /// <summary>
        /// Returns one row per attendance record of an active, matching employee, with employee
        /// columns and the company short name. Rows without a matching employee or company are
        /// dropped by the inner joins.
        /// </summary>
        public DataTable GetAttendanceLogs_UsingCTC(string Attendancelogs_filterExpression, string EmployeesFilterExpression, DateTime FromDate, DateTime ToDate)
        {


            if (!string.IsNullOrWhiteSpace(EmployeesFilterExpression))
            {
                // Restricts employees to those whose DOR is on or after the start of FromDate.
                EmployeesFilterExpression = EmployeesFilterExpression + " and DOR>='" + FromDate.ToString("yyyy-MM-dd") + " 00:00:00'";
            }
            else
            {
                EmployeesFilterExpression = "DOR>='" + FromDate.ToString("yyyy-MM-dd") + " 00:00:00'";
            }

            EmployeeDAL employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            // The expression returned by EmployeeDAL replaces the one built above and is placed
            // directly in the employees CTE.
            EmployeesFilterExpression = employeeDAL.GetSystemUserfilterExpression(EmployeesFilterExpression);

            DataTable DatatableAttendance = new DataTable();

            DataGridDAL dataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            DatabaseSettingsDAL databaseSettingsDAL = new DatabaseSettingsDAL(_tenantDbContext, objSessionSystemUser);
            SettingsDAL settingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            bool IsSingleAttTable = settingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable", "");


            if(Attendancelogs_filterExpression.Contains("order by"))
            {
                // Cuts from the last "order by" onward and drops the "Employees." and "Shifts."
                // prefixes, since CTE1 reads only the attendance table. For example, "Present=1
                // and Employees.CompanyId=2 order by EmployeeName" becomes "Present=1 and
                // CompanyId=2 ". Without "order by", none of these replacements run.
                Attendancelogs_filterExpression = Attendancelogs_filterExpression.Remove(Attendancelogs_filterExpression.LastIndexOf("order by")).Replace("Employees.", "").Replace("Shifts.", "").Replace("#","'");

            }

            string AttendancelogsTableName = "AttendanceLogs_" + FromDate.ToString("M_yyyy");
            if (IsSingleAttTable)
            {
                AttendancelogsTableName = "AttendanceLogs";
            }
          

            string SelectCommand = @"WITH    CTE1   AS (  select EmployeeId,AttendanceDate,BeginTime,EndTime,InTime,outtime,LateGoingInHHMM,EarlyComingInHHMM,TotalDurationInHHMM,StatusCode,DetailedStatus from " + AttendancelogsTableName + " where " + Attendancelogs_filterExpression + "),  CTE2     AS "+
                    "( select EmployeeId,EmployeeName,EmployeeCode,Gender,CompanyId,CategoryId,Location,DepartmentId from employees where  RecordStatus=1 and " + EmployeesFilterExpression + " ) " +
                    "SELECT CTE2.EmployeeId,CTE2.EmployeeName,CTE2.EmployeeCode,CTE2.Gender,CTE1.AttendanceDate,CTE1.InTime,CTE1.outtime,CTE1.LateGoingInHHMM,CTE1.EarlyComingInHHMM,CTE1.TotalDurationInHHMM,CTE1.StatusCode,CTE1.DetailedStatus,CTE1.BeginTime,CTE1.EndTime,Companies.CompanySName  from cte1 inner join cte2 on cte1.EmployeeId=Cte2.EmployeeId inner join Companies on CTE2.CompanyId=Companies.CompanyId";
            // Turns boolean literals into bit values, so "IsOnLeave=true and" becomes "IsOnLeave=1
            // and".
            SelectCommand = SelectCommand.Replace("=true ", "=1 ").Replace("= true ", "= 1 ");

            SelectCommand = SelectCommand.Replace("=false", "=0 ").Replace("= false ", "= 0 ");


            dataGridDAL.eTime_FillDataTable(SelectCommand, "", DatatableAttendance);


           

            // Only when monthly tables are used and the range crosses months. MonthDate starts on
            // the first of the month after FromDate and steps monthly while not past ToDate. For
            // mid-January to early March it runs for February and March, then stops at April.
            if (FromDate.ToString("M_yyyy")!=ToDate.ToString("M_yyyy") && !IsSingleAttTable)
            {

                DateTime MonthDate = new DateTime(FromDate.Year, FromDate.Month, 1).AddMonths(1);
                while (MonthDate <= ToDate)
                {
                    DataTable DatatableAttendance2 = new DataTable();

                    // Swaps every occurrence of the first month's table name, so the same filters
                    // apply to each later month table.
                    string MonthSelectCommand = SelectCommand.Replace(AttendancelogsTableName, "AttendanceLogs_" + MonthDate.ToString("M_yyyy"));

                    dataGridDAL.eTime_FillDataTable(MonthSelectCommand, "", DatatableAttendance2);
                    // The month queries share one column list, so Merge appends their rows to the
                    // first result.
                    DatatableAttendance.Merge(DatatableAttendance2);
                    MonthDate = MonthDate.AddMonths(1);
                }

            }


            return DatatableAttendance;

        }

        void WriteLog3(string Error)
        {
        }
    }
}
