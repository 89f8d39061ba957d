/*
 * Holds two attendance-processing steps of the partial attendance class, both working on one day's
 * ProcessAttLogs record. AutoGrantCompOffCalculate compares the day's computed comp-off with the
 * value in objCurrentDateAttendanceLogRow. When they differ, it deletes and rewrites the
 * auto-grant and comp-off request rows for that date. If comp-off remains, it then recomputes the
 * employee's comp-off leave balance for the attendance year. CalculateTotalOutDuration pairs
 * in/out punches from the day's comma-separated punch string, sums the gaps between an out and the
 * following in, subtracts the shift break and stores the result in minutes. Both read class-level
 * App_* settings and cached tables loaded elsewhere in the class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.EMMA;
using eTimeMate_Library.ClassObj;
using MySql.Data.MySqlClient;
// for azure
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal, IDisposable
    {
        #region new organized method


        /// <summary>
        /// Works only when auto-grant is enabled for the category. It may set
        /// objAttendanceLogs.CompOff to zero, so callers see that change on the passed object.
        /// </summary>
        private void AutoGrantCompOffCalculate(ProcessAttLogs objAttendanceLogs, string CloudAccountName)
        {
            if (App_Category_IsAutoGrantCompOff)
            {
                // Forcing comp-off to zero on a restricted holiday means a previously stored grant
                // for that date differs from the new value and gets deleted below.
                if (App_Holiday_IsRestrictCompOffGrant && objAttendanceLogs.Holiday == 1)
                {
                    objAttendanceLogs.CompOff = 0;
                }

                double storedCompOff = 0;
                // Without a stored row the stored value stays 0, so a day whose comp-off is also 0
                // causes no database work.
                if (objCurrentDateAttendanceLogRow != null)
                {
                    storedCompOff = Convert.ToDouble(objCurrentDateAttendanceLogRow["CompOff"]);
                }

                string query = "";
                if (storedCompOff != objAttendanceLogs.CompOff)
                {
                    int IsLeaveTakenStatus = 0;
                    int IsLapseStatus = 0;
                    // Looks up the existing comp-off request for this date in the cached request
                    // table, not in the database.
                    DataRow EmpCompoffRow = Employee_EmployeeCompOffRequest.Select("WOP_HPDate='" + objAttendanceLogs.ProcessAttDate + "'").FirstOrDefault();
                    if (EmpCompoffRow != null)
                    {
                        IsLeaveTakenStatus = EmpCompoffRow["IsLeaveTaken"] != DBNull.Value ? Convert.ToInt16(EmpCompoffRow["IsLeaveTaken"]) : 0;
                        IsLapseStatus = EmpCompoffRow["IsLapse"] != DBNull.Value ? Convert.ToInt16(EmpCompoffRow["IsLapse"]) : 0;
                    }
                    // A request that was already taken as leave or has lapsed is left untouched,
                    // so consumed comp-offs are never rewritten.
                    if (IsLeaveTakenStatus == 0 && IsLapseStatus == 0)
                    {
                        int year = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Year;
                        // Builds a dummy date from the start-month setting only to read its month
                        // number. Example: start month April and processed date 2023-02-10 give
                        // month 4, which is greater than 2, so year becomes 2022.
                        int month = Convert.ToDateTime("01-" + App_MasterSettings_AttendanceYearStartMonth + "-1900").Month;
                        string fromPeriod = "1900-01-01";
                        if (month > 1)
                        {
                            
                            // When the attendance year starts in a later month than the processed
                            // date's month, the date belongs to the attendance year that began in
                            // the previous calendar year.
                            if (month > Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Month)
                            {
                                year = year - 1;
                            }
                        }
                        // Continuing the example: fromPeriod is 2022-4-01 and toPeriod is
                        // 2023-04-01. fromPeriod is then moved back to 2021-04-01, so the window
                        // starts one attendance year earlier.
                        fromPeriod = (year).ToString() + "-" + month.ToString() + "-01";
                        string toPeriod = Convert.ToDateTime(fromPeriod).AddYears(1).ToString("yyyy-MM-dd");
                        fromPeriod = Convert.ToDateTime(fromPeriod).AddYears(-1).ToString("yyyy-MM-dd");

                        // Both rows for the date are removed first. When comp-off has dropped to
                        // zero, the method ends with them deleted and the balance left as it was.
                        query = "Delete from EmployeeCompOffAutoGrant where EmployeeId=" + objAttendanceLogs.EmployeeId.ToString() + " and CompOffGrantDate=#" + objAttendanceLogs.ProcessAttDate + "#";
                        eTime_ExecuteNonQuery(query, CloudAccountName);
                        Message("objAttendanceLogs.CompOff=" + objAttendanceLogs.CompOff.ToString());
                        query = "Delete from EmployeeCompOffRequest where EmployeeId=" + objAttendanceLogs.EmployeeId.ToString() + " and WOP_HPDate=#" + objAttendanceLogs.ProcessAttDate + "#";
                        eTime_ExecuteNonQuery(query, CloudAccountName);
                        if (objAttendanceLogs.CompOff > 0)
                        {
                            query = "Insert into EmployeeCompOffAutoGrant(CompOffGrantDate,EmployeeId,EligibleCompOff) values('" + objAttendanceLogs.ProcessAttDate + "','" + objAttendanceLogs.EmployeeId.ToString() + "','" + objAttendanceLogs.CompOff.ToString() + "')";
                            eTime_ExecuteNonQuery(query, CloudAccountName);

                            // The granted amount is stored in LeaveStatus, and the request is
                            // inserted already approved with lapse and leave-taken flags cleared.
                            query = "Insert into EmployeeCompOffRequest(EmployeeId,WOP_HPDate,Reason,Remarks,IsApproved,ApprovedBy,LastModifiedBy,IsLapse,IsLeaveTaken,IsApplied,LeaveTakenOn,LeaveLapseOn,LeaveStatus,IsWeekOff,IsHoliday,ManagerRemarks) values('" + objAttendanceLogs.EmployeeId.ToString() + "','" + objAttendanceLogs.ProcessAttDate + "','AutoGrant Approved','',1,'','1900-01-01',0,0,0,'1900-01-01','1900-01-01','" + objAttendanceLogs.CompOff.ToString() + "'," + objAttendanceLogs.WeeklyOff.ToString() + "," + objAttendanceLogs.Holiday.ToString() + ",'')";
                            eTime_ExecuteNonQuery(query, CloudAccountName);

                            // Sums approved, non-lapsed comp-off amounts from fromPeriod onward,
                            // with no upper date bound.
                            query = "select sum(LeaveStatus) from employeecompoffrequest where   IsApproved=1 and (islapse=0 or islapse is null) and employeeid=" + objAttendanceLogs.EmployeeId.ToString() + " and WOP_HPDate>=#" + fromPeriod + "#";
                            double compoffTotalCount = eTime_ExecuteScalarDouble(query, CloudAccountName);


                            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                            double compoffLeaveAppliedCount = objEmployeeLeaveEntryDAL.GetEmployeeAvailLeaveCountByDate_Compoff(objAttendanceLogs.EmployeeId.ToString(), fromPeriod, toPeriod, CloudAccountName);

                            // Balance is the total granted comp-off minus comp-off leave already
                            // applied within fromPeriod to toPeriod.
                            double bal = compoffTotalCount - compoffLeaveAppliedCount;

                            query = "select count(*) from EmployeesLeavesBalance  where LeaveTypeId=" + CompoffLeaveTypeId.ToString() + " and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString() + " and LeaveYear=" + year.ToString();
                            // Updates only when exactly one balance row exists for the attendance
                            // year. A count of zero, or of more than one, leads to an insert.
                            if (eTime_ExecuteScalarInt(query, CloudAccountName) == 1)
                            {
                                query = "Update EmployeesLeavesBalance set LeaveBalance=" + bal.ToString() + " where LeaveTypeId=" + CompoffLeaveTypeId.ToString() + " and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString() + " and LeaveYear=" + year.ToString();
                            }
                            else
                            {
                                query = "Insert into EmployeesLeavesBalance(EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse,IsLeaveCarryForwarded) values('" + objAttendanceLogs.EmployeeId.ToString() + "'," + CompoffLeaveTypeId.ToString() + "," + bal.ToString() + "," + year.ToString() + ",0,0)";
                            }
                            eTime_ExecuteNonQuery(query, CloudAccountName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each punch entry is expected to start with a HH:mm time and to contain "in" or "out".
        /// Entries of any other form are ignored by the pairing.
        /// </summary>
        private void CalculateTotalOutDuration(ProcessAttLogs objAttendanceLogs)
        {
            List<DateTime> punchRecordList = new List<DateTime>();
            string punchRecords = objAttendanceLogs.PunchRecords;
            DateTime punchTime1 = DateTime.MinValue, punchTime2 = DateTime.MinValue;
            double totOutDur = 0;
            punchRecordList = new List<DateTime>();
            punchRecords = objAttendanceLogs.PunchRecords;
            // For each out entry, scans backwards to the nearest entry containing "in" and records
            // that in/out pair.
            for (int i = 0; i < punchRecords.Split(',').Length; i++)
            {
                if (punchRecords.Split(',')[i].ToString().Contains("out"))
                {
                    for (int j = i; j >= 0; j--)
                    {
                        if (punchRecords.Split(',')[j].ToString().Contains("in"))
                        {
                            string p1 = punchRecords.Split(',')[j].ToString();
                            string p2 = punchRecords.Split(',')[i].ToString();
                            string punchTime1text = p1.Substring(0, 5);
                            string punchTime2text = p2.Substring(0, 5);
                            // Cuts the string up to and including the in entry, then up to and
                            // including the out entry. Resetting i then rescans the shortened
                            // string, so each pair is taken once.
                            punchRecords = punchRecords.Remove(0, punchRecords.IndexOf(p1) + p1.Length);
                            punchRecords = punchRecords.Remove(0, punchRecords.IndexOf(p2) + p2.Length);

                            punchTime1 = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + punchTime1text);
                            punchTime2 = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + punchTime2text);
                            // An out time earlier than its in time is treated as crossing
                            // midnight. Example: in 22:30 and out 01:15 gives an out on the next
                            // day.
                            if (punchTime1 > punchTime2)
                            {
                                punchTime2 = punchTime2.AddDays(1);
                            }
                            punchRecordList.Add(punchTime1);
                            punchRecordList.Add(punchTime2);
                            i = 0;
                            break;
                        }
                    }
                }
            }
            // The list alternates in, out, in, out, so each odd index is an out, and the gap to
            // the next in is time spent outside. Example: 09:00, 13:00, 13:45, 18:00 gives 45
            // minutes.
            for (int i = 1; i < punchRecordList.Count; i += 2)
            {
                if (i + 1 < punchRecordList.Count)
                {
                    totOutDur += CommonFunction.DateDiff(DateInterval.Minute, punchRecordList[i], punchRecordList[i + 1]);
                }
            }

            if (App_Shift_Break1)
            {
                // The local variable reuses the flag's name and holds the break length in minutes.
                // Subtracting it can go negative, hence the clamp to 0.
                double App_Shift_Break1 = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_Break1BeginTime, App_Shift_Break1EndTime);
                totOutDur -= App_Shift_Break1;
                if (totOutDur < 0)
                {
                    totOutDur = 0;
                }
            }
            // Out time at or below the allowed minimum is ignored entirely rather than reduced.
            if (App_Category_MinAllowedOutDuration > 0 && totOutDur <= App_Category_MinAllowedOutDuration)
            {
                totOutDur = 0;
            }
            // Convert.ToInt16 rounds the minute total to the nearest whole number, with ties going
            // to the even number.
            objAttendanceLogs.TotalOutDuration = Convert.ToInt16(totOutDur);
        }




        #endregion
    }
}
