/*
 * Decides, for one employee and one processed attendance date, whether an automatic leave
 * deduction applies for a given cause, and records the outcome on the attendance log object passed
 * in. It first reads the current day's attendance row held by the class. If that row already
 * carries an auto-deduction for the same cause, the method reuses it; otherwise it deletes the
 * day's existing auto-deduction. It then fills a leave entry template for a fresh deduction. Each
 * cause reads its own category settings: a day fraction and up to three leave type ids, tried in
 * order. An id of 0 or 100 sets a class-level flag instead of saving leave. Any other level is
 * used only if the employee's balance covers the whole fraction, and a saved entry counts only
 * when the returned text contains Success.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Linq;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// Returns true in three cases: an existing auto-deduction for this cause was reused, one
        /// of the App_Global_IsMarkedAsLOP flags was set, or a leave entry was saved and copied
        /// onto objAttendanceLogs. Returns false in three cases: no level had enough balance, a
        /// save did not report Success, or DeductionDueTo is none of ContinuousLate,
        /// ContinuousEarly, SinglePunch, LessWorkDuration, LateByMins, EarlyByMins and Absent.
        /// objAttendanceLogs is changed in place, and EmployeeId must parse as an int wherever
        /// balances or entries are handled.
        /// </summary>
        public bool DeductLeaveAsPerCategorySettings(string DeductionDueTo, ClassObj.ProcessAttLogs objAttendanceLogs, string EmployeeId, string CloudAccountName)
        {
            // Both data-access objects are built from the same _tenantDbContext and
            // objSessionSystemUser fields of this class. Every lookup, delete and save below goes
            // through one of these two instances.
            LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            // Starts empty. It is filled from the current day's row, from a stored auto-deduction,
            // or from the leave type finally deducted, and it is copied onto the log at each of
            // those points.
            string LeaveTypeCode = "";
            // The reuse-or-clear step runs only when two conditions hold: a current-date row is
            // loaded in objCurrentDateAttendanceLogRow, and the database type is not MS Access.
            // Otherwise the method goes straight to building a new deduction and never looks at,
            // or deletes, earlier entries for the day.
            if (DatabaseGlobal.DatabaseType != "MS Access" && objCurrentDateAttendanceLogRow != null)
            {
                // The row's stored remark, leave status and leave type are the starting point for
                // deciding whether today's deduction for this cause already exists.
                string Remarks = objCurrentDateAttendanceLogRow["Remarks"].ToString();
                string LeaveStatus = objCurrentDateAttendanceLogRow["LeaveStatus"].ToString();
                LeaveTypeCode = objCurrentDateAttendanceLogRow["LeaveType"].ToString();
                // Read through Convert.ToInt16, so the stored id has to fit the 16-bit range. A
                // value of 0 is treated below as the row having no leave type.
                int LeaveTypeId = Convert.ToInt16(objCurrentDateAttendanceLogRow["LeaveTypeId"]);
                //pattern == No Punches earlier display , now Less Work Duration
                Remarks = Remarks.Replace("No Punches", "LessWorkDuration");
                // A row that has a leave type id but no code gets its code from the leave type
                // lookup, so the log can still show a code. Here the account argument is an empty
                // string.
                if (LeaveTypeId > 0 && string.IsNullOrWhiteSpace(LeaveTypeCode))
                {
                    LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(LeaveTypeId, "");
                }

                // Because && binds tighter than ||, this reads as two cases. The first is a leave
                // type with no remark; the second is no leave type but a remark containing Auto
                // Deduct Leave. In either case all four values are cleared and reloaded from the
                // leave entry store for this single date.
                if (LeaveTypeId > 0 && string.IsNullOrWhiteSpace(Remarks) ||
                    (LeaveTypeId == 0 && !string.IsNullOrWhiteSpace(Remarks) && Remarks.Contains("Auto Deduct Leave")))
                {
                    // Clearing first means that when the store returns nothing, the day counts as
                    // having no existing leave. LeaveTypeId stays 0, and the delete further down
                    // is therefore skipped.
                    Remarks = "";
                    LeaveStatus = "";
                    LeaveTypeId = 0;
                    LeaveTypeCode = "";
                    //fetch
                    string DayRemarks = objEmployeeLeaveEntryDAL.GetAutoDeductionLeaveRemarks_LeaveStatus_LeaveTypeId_BetweenDates(EmployeeId, objAttendanceLogs.ProcessAttDate, objAttendanceLogs.ProcessAttDate, CloudAccountName);
                    // An empty or whitespace result leaves the four cleared values in place.
                    if (!string.IsNullOrWhiteSpace(DayRemarks))
                    {
                        // The result must be a $-separated string with at least three parts:
                        // remark, status and leave type id. For example, Auto Deduct Leave due to
                        // Absent$0.5$3 gives that remark, status 0.5 and id 3. Each part is
                        // trimmed, and the id goes through Convert.ToInt16.
                        Remarks = DayRemarks.Split('$')[0].ToString().Trim();
                        LeaveStatus = DayRemarks.Split('$')[1].ToString().Trim();
                        LeaveTypeId = Convert.ToInt16(DayRemarks.Split('$')[2].ToString().Trim());
                        //pattern == No Punches earlier display , now Less Work Duration
                        Remarks = Remarks.Replace("No Punches", "LessWorkDuration");
                        // The leave type code shown on the log now comes from the stored id,
                        // looked up with CloudAccountName.
                        LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(LeaveTypeId, CloudAccountName);
                    }
                }
                // Written before any decision is made. Even when a new deduction follows, the log
                // keeps this remark and leave code unless a successful save later overwrites them.
                objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = Remarks;
                objAttendanceLogs.LeaveType = LeaveTypeCode;
                objAttendanceLogs.LeaveType = LeaveTypeCode;

                // Reuse test: the remark must equal exactly Auto Deduct Leave due to followed by
                // the cause. For example, with DeductionDueTo Absent, a stored Auto Deduct Leave
                // due to Absent matches. Auto Deduct Leave due to LateByMins does not match and
                // goes to the else branch. In the reuse case nothing is saved or deleted.
                if (!string.IsNullOrWhiteSpace(Remarks) && Remarks.Equals("Auto Deduct Leave due to " + DeductionDueTo))
                {
                    // The status must parse as a decimal. It becomes the log's leave amount, so an
                    // entry stored as 0.5 marks half a day.
                    objAttendanceLogs.LeaveStatus = Convert.ToDecimal(LeaveStatus).ToString();
                    // The log gets the same on-leave, auto-deduct and leave-type values that a
                    // fresh save would give it, but taken from the existing entry.
                    objAttendanceLogs.IsOnLeave = 1;
                    objAttendanceLogs.IsAutoDeductLeave = true;
                    objAttendanceLogs.LeaveTypeId = LeaveTypeId;
                    // Only a full-day amount (1.0) clears the late-arrival and early-departure
                    // values. A 0.5 or 0.25 amount leaves them as already computed on the log.
                    if (Convert.ToDecimal(objAttendanceLogs.LeaveStatus) == 1.0M)
                    {
                        objAttendanceLogs.LateAppearBy = objAttendanceLogs.EarlyDepartureBy = 0;
                    }
                    // Returning here means no second entry is saved for the same cause on the same
                    // date.
                    return true;
                }
                else
                {
                    //delete if any existing leave  
                    if (LeaveTypeId > 0)
                    {
                        // Reached when the day has a leave type but its remark does not name this
                        // cause. The auto-deduction delete is called for the one-day range before
                        // a fresh deduction is evaluated below. When LeaveTypeId is 0, nothing is
                        // deleted.
                        objEmployeeLeaveEntryDAL.DeleteEmployeeLeaveEntryofAutoDeductionBetweenDates(EmployeeId, objAttendanceLogs.ProcessAttDate, objAttendanceLogs.ProcessAttDate, CloudAccountName);
                    }
                }
            }

            // Template shared by every cause branch. Each branch fills in session, remarks,
            // reason, status and leave type id. Only the values passed one by one to
            // AssignEmployeeLeaveEntryView leave the method; Reason, LeaveDuration, the id lists
            // and the flags stay on this object.
            EmployeeLeaveEntry objEmployeeLeaveEntry = new EmployeeLeaveEntry();
            objEmployeeLeaveEntry.LeaveDate = objAttendanceLogs.ProcessAttDate;
            objEmployeeLeaveEntry.ToDate = objAttendanceLogs.ProcessAttDate;
            // The entry is created already approved. IsApproved is also passed to each save call,
            // converted to Int16.
            objEmployeeLeaveEntry.IsApproved = 1;
            objEmployeeLeaveEntry.ApprovedBy = "";
            objEmployeeLeaveEntry.LastModifiedBy = "";
            // Minute precision here, whereas each save call passes its own timestamp formatted
            // with seconds.
            objEmployeeLeaveEntry.LastModifiedDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            objEmployeeLeaveEntry.LeaveDuration = 0;
            objEmployeeLeaveEntry.EmployeeIds = new ArrayList();
            objEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
            // IsAutoDeduct and IsCameFromAttendanceCalculation are set on the object only; neither
            // is an argument of the save calls below.
            objEmployeeLeaveEntry.IsAutoDeduct = 1;
            objEmployeeLeaveEntry.IsCameFromAttendanceCalculation = true;
            // The same EmployeeId string is added to both the id list and the code list.
            objEmployeeLeaveEntry.EmployeeIds.Add(EmployeeId);
            objEmployeeLeaveEntry.EmployeeCodes.Add(EmployeeId);
            // Month number of the attendance year start, found by parsing day one of that month in
            // 1900. For example, a setting of April gives 01-April-1900 and month 4. Parsing uses
            // the current culture, and the result is the first argument of every balance query
            // below.
            int _LeaveCreditDateMonth = Convert.ToDateTime("01" + "-" + App_MasterSettings_AttendanceYearStartMonth + "-" + "1900").Month;

            //Deduct as continuous late deduction
            if (DeductionDueTo == "ContinuousLate")
            {
                // Day fraction for continuous late arrivals. Half Day maps to 0.5 and Quarter Day
                // to 0.25, both with session Session1. Any other setting, including an empty one,
                // means a full day (1.0) with session All.
                double _appliedleaveDay = 0;
                if (App_Category_DeductContiLateLeaveDay == "Half Day")
                {
                    _appliedleaveDay = 0.5;
                    objEmployeeLeaveEntry.ApplicableSession = "Session1";
                }
                else if (App_Category_DeductContiLateLeaveDay == "Quarter Day")
                {
                    _appliedleaveDay = 0.25;
                    objEmployeeLeaveEntry.ApplicableSession = "Session1";
                }
                else
                {
                    _appliedleaveDay = 1.0;
                    objEmployeeLeaveEntry.ApplicableSession = "All";
                }

                // This exact remark is what the reuse test at the top compares against on a later
                // run for the same day. It must stay Auto Deduct Leave due to followed by the
                // DeductionDueTo value.
                objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to ContinuousLate";
                objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to ContinuousLate";
                // Stored as text through double.ToString, so the current culture's decimal
                // separator appears in the status; 0.5 is an example.
                objEmployeeLeaveEntry.LeaveStatus = _appliedleaveDay.ToString();

                // Level 1: a configured leave type id of 0 or 100 saves no leave. Instead,
                // App_Global_IsMarkedAsLOP is set on the class and the method returns true. This
                // method only ever sets that flag to true and never clears it.
                if (App_Category_DeductContiLateLeaveType1 == 100 || App_Category_DeductContiLateLeaveType1 == 0)
                {//LWP at 1st level
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                else
                {
                    // The in-memory Master_EmployeeLeaveBalanceDictionary, keyed by (employee id
                    // as int, leave type id), acts as a pre-check. A missing key leaves 0 from
                    // TryGetValue, so the database query is skipped and the level counts as having
                    // no balance.
                    double _currentLeaveBalance = 0;
                    Master_EmployeeLeaveBalanceDictionary.TryGetValue((Convert.ToInt32(EmployeeId), App_Category_DeductContiLateLeaveType1), out _currentLeaveBalance);
                    double _AffectedLeaveBalance = 0;
                    if (_currentLeaveBalance > 0)
                    {
                        // This query's result, not the dictionary value, decides the level. It is
                        // taken as of ProcessAttDate with the year start month from above.
                        _AffectedLeaveBalance = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductContiLateLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                    }
                    //if Balance available
                    if (((_AffectedLeaveBalance >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalance >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalance >= 0.25 && _appliedleaveDay == 0.25)))
                    {
                        // The leave type id has to be set on the template before the save, because
                        // the save call reads it from there as a string.
                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiLateLeaveType1;
                        // A save counts only when the returned text contains Success. If it does
                        // not, level 2 is not tried: control leaves the whole chain and the method
                        // ends at the final return false.
                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                        {
                            // On success the log mirrors the saved entry: amount, on-leave flag,
                            // auto-deduct flag and leave type id.
                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.IsAutoDeductLeave = true;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType1;
                            // The code is looked up again for the leave type actually deducted. It
                            // replaces whatever code the current-day row had supplied earlier.
                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductContiLateLeaveType1, CloudAccountName);
                            // Both LeaveRemarks and Remarks take the entry's cause-specific
                            // remark, replacing the row's remark written near the top.
                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                            return true;
                        }
                    }
                    else
                    {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                        // Level 2 is reached only when level 1 had too little balance. The same
                        // 0-or-100 rule applies to the second configured leave type.
                        if (App_Category_DeductContiLateLeaveType2 == 100 || App_Category_DeductContiLateLeaveType2 == 0)
                        {//LWP at 2nd  level
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        else
                        {
                            double _currentLeaveBalanceLevel2 = 0;
                            // Level 2 repeats the dictionary pre-check with its own leave type id.
                            // An employee with no cached balance for this type goes straight to
                            // level 3.
                            Master_EmployeeLeaveBalanceDictionary.TryGetValue((Convert.ToInt32(EmployeeId), App_Category_DeductContiLateLeaveType2), out _currentLeaveBalanceLevel2);
                            double _AffectedLeaveBalanceLevel2 = 0;
                            if (_currentLeaveBalanceLevel2 > 0)
                            {
                                _AffectedLeaveBalanceLevel2 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductContiLateLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                            }
                            //if Balance available 
                            if (((_AffectedLeaveBalanceLevel2 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel2 >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalanceLevel2 >= 0.25 && _appliedleaveDay == 0.25)))
                            {
                                objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiLateLeaveType2;
                                // The same template is saved again, differing only in the leave
                                // type id just set. Session, remark and status stay as chosen at
                                // the start of the branch.
                                if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                {
                                    objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                    objAttendanceLogs.IsOnLeave = 1;
                                    objAttendanceLogs.IsAutoDeductLeave = true;
                                    objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType2;
                                    LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductContiLateLeaveType2, CloudAccountName);
                                    objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                                    return true;
                                }
                            }
                            else
                            {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                                // Level 3 is the last level. If its id is 0 or 100, the flag is
                                // set. Otherwise a third balance is tried, and if that is also
                                // short, the method reaches return false with no flag set and no
                                // entry saved.
                                if (App_Category_DeductContiLateLeaveType3 == 100 || App_Category_DeductContiLateLeaveType3 == 0)
                                {//LWP at 3rd level
                                    App_Global_IsMarkedAsLOP = true;
                                    return true;
                                }
                                else
                                {
                                    double _currentLeaveBalanceLevel3 = 0;
                                    Master_EmployeeLeaveBalanceDictionary.TryGetValue((Convert.ToInt32(EmployeeId), App_Category_DeductContiLateLeaveType3), out _currentLeaveBalanceLevel3);
                                    double _AffectedLeaveBalanceLevel3 = 0;
                                    // For example, suppose levels 1 and 2 were short and the
                                    // cached level-3 balance is 0. The query is skipped and 0 >= 1
                                    // fails for a full day, so the branch falls through to return
                                    // false.
                                    if (_currentLeaveBalanceLevel3 > 0)
                                    {
                                        _AffectedLeaveBalanceLevel3 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductContiLateLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                                    }
                                    //if Balance available
                                    if (((_AffectedLeaveBalanceLevel3 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel3 >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalanceLevel3 >= 0.25 && _appliedleaveDay == 0.25)))
                                    {
                                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiLateLeaveType3;
                                        // This is the third and final save attempt in the
                                        // continuous-late chain. Its failure also ends at return
                                        // false.
                                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                        {
                                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                            objAttendanceLogs.IsOnLeave = 1;
                                            objAttendanceLogs.IsAutoDeductLeave = true;
                                            objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType3;
                                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductContiLateLeaveType3, CloudAccountName);
                                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                                            return true;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            else if (DeductionDueTo == "ContinuousEarly")
            {
                // Continuous early departures use the same fraction and session mapping as
                // continuous late arrivals, read from their own settings. Half Day gives 0.5,
                // Quarter Day gives 0.25, and anything else gives 1.0.
                double _appliedleaveDay = 0;
                if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                {
                    _appliedleaveDay = 0.5;
                    objEmployeeLeaveEntry.ApplicableSession = "Session1";
                }
                else if (App_Category_DeductContiEarlyLeaveDay == "Quarter Day")
                {
                    _appliedleaveDay = 0.25;
                    objEmployeeLeaveEntry.ApplicableSession = "Session1";
                }
                else
                {
                    _appliedleaveDay = 1.0;
                    objEmployeeLeaveEntry.ApplicableSession = "All";
                }

                // The remark ends in ContinuousEarly, so the reuse test at the top only matches
                // entries saved by this branch.
                objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to ContinuousEarly";
                objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to ContinuousEarly";
                objEmployeeLeaveEntry.LeaveStatus = _appliedleaveDay.ToString();

                // The 0-or-100 levels here set App_Global_IsMarkedAsLOP, the same flag the
                // late-arrival causes use.
                if (App_Category_DeductContiEarlyLeaveType1 == 100 || App_Category_DeductContiEarlyLeaveType1 == 0)
                {//LWP at 1st level
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                else
                {
                    double _currentLeaveBalance = 0;
                    // Only level 1 of this chain uses the dictionary pre-check. Levels 2 and 3
                    // query the balance directly.
                    Master_EmployeeLeaveBalanceDictionary.TryGetValue((Convert.ToInt32(EmployeeId), App_Category_DeductContiEarlyLeaveType1), out _currentLeaveBalance);
                    double _AffectedLeaveBalance = 0;
                    if (_currentLeaveBalance > 0)
                    {
                        // At this level the balance date argument is
                        // objAttendanceLogs.AttendanceDate, passed as it is.
                        _AffectedLeaveBalance = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductContiEarlyLeaveType1.ToString(), objAttendanceLogs.AttendanceDate, CloudAccountName);
                    }
                    //if Balance available
                    if (((_AffectedLeaveBalance >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalance >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalance >= 0.25 && _appliedleaveDay == 0.25)))
                    {
                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiEarlyLeaveType1;
                        // Same save call as in the continuous-late chain. Only text containing
                        // Success lets the log be updated.
                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                        {
                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.IsAutoDeductLeave = true;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductContiEarlyLeaveType1;

                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductContiEarlyLeaveType1, CloudAccountName);
                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                            return true;
                        }
                    }
                    else
                    {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                        // Reached after level 1 was short on balance, never after a failed save.
                        if (App_Category_DeductContiEarlyLeaveType2 == 100 || App_Category_DeductContiEarlyLeaveType2 == 0)
                        {//LWP at 2nd  level
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        else
                        {
                            // Queried straight away, as of ProcessAttDate, without consulting the
                            // cached balance dictionary first.
                            double _AffectedLeaveBalanceLevel2 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductContiEarlyLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                            //if Balance available 
                            if (((_AffectedLeaveBalanceLevel2 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel2 >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalanceLevel2 >= 0.25 && _appliedleaveDay == 0.25)))
                            {
                                objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiEarlyLeaveType2;
                                if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                {
                                    objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                    objAttendanceLogs.IsOnLeave = 1;
                                    objAttendanceLogs.IsAutoDeductLeave = true;
                                    objAttendanceLogs.LeaveTypeId = App_Category_DeductContiEarlyLeaveType2;
                                    LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductContiEarlyLeaveType2, CloudAccountName);
                                    objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                                    return true;
                                }
                            }
                            else
                            {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                                // Last level of the early-departure chain. A short balance here
                                // ends at return false.
                                if (App_Category_DeductContiEarlyLeaveType3 == 100 || App_Category_DeductContiEarlyLeaveType3 == 0)
                                {//LWP at 3rd level
                                    App_Global_IsMarkedAsLOP = true;
                                    return true;
                                }
                                else
                                {
                                    // Like level 2, this level queries directly with
                                    // ProcessAttDate.
                                    double _AffectedLeaveBalanceLevel3 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductContiEarlyLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                                    //if Balance available
                                    if (((_AffectedLeaveBalanceLevel3 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel3 >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalanceLevel3 >= 0.25 && _appliedleaveDay == 0.25)))
                                    {
                                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiEarlyLeaveType3;
                                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                        {
                                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                            objAttendanceLogs.IsOnLeave = 1;
                                            objAttendanceLogs.IsAutoDeductLeave = true;
                                            objAttendanceLogs.LeaveTypeId = App_Category_DeductContiEarlyLeaveType3;
                                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductContiEarlyLeaveType3, CloudAccountName);
                                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                                            return true;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

            }
            else if (DeductionDueTo == "SinglePunch")
            {
                // Single-punch days use their own fraction setting, with the same Half Day,
                // Quarter Day and full-day mapping and sessions as the continuous causes.
                double _appliedleaveDay = 0;
                if (App_Category_DeductSinglePunchLeaveDay == "Half Day")
                {
                    _appliedleaveDay = 0.5;
                    objEmployeeLeaveEntry.ApplicableSession = "Session1";
                }
                else if (App_Category_DeductSinglePunchLeaveDay == "Quarter Day")
                {
                    _appliedleaveDay = 0.25;
                    objEmployeeLeaveEntry.ApplicableSession = "Session1";
                }
                else
                {
                    _appliedleaveDay = 1.0;
                    objEmployeeLeaveEntry.ApplicableSession = "All";
                }

                // The remark ends in SinglePunch. The reuse test compares against this exact text.
                objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to SinglePunch";
                objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to SinglePunch";
                objEmployeeLeaveEntry.LeaveStatus = _appliedleaveDay.ToString();

                // A 0-or-100 level here sets App_Global_IsMarkedAsLOPSinglePunch, a flag separate
                // from the one used by the late, early and absent causes.
                if (App_Category_DeductSinglePunchLeaveType1 == 100 || App_Category_DeductSinglePunchLeaveType1 == 0)
                {//LWP at 1st level
                    App_Global_IsMarkedAsLOPSinglePunch = true;
                    return true;
                }
                else
                {
                    // This chain has no dictionary pre-check. Every level asks the leave entry
                    // store for the balance as of ProcessAttDate.
                    double _AffectedLeaveBalance = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductSinglePunchLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                    //if Balance available
                    if (((_AffectedLeaveBalance >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalance >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalance >= 0.25 && _appliedleaveDay == 0.25)))
                    {
                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductSinglePunchLeaveType1;
                        // On success the log takes the single-punch remark and the code of this
                        // leave type.
                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                        {
                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.IsAutoDeductLeave = true;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductSinglePunchLeaveType1;

                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductSinglePunchLeaveType1, CloudAccountName);
                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                            return true;
                        }
                    }
                    else
                    {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                        // Level 2 of the single-punch chain follows the same 0-or-100 rule and
                        // sets the single-punch flag.
                        if (App_Category_DeductSinglePunchLeaveType2 == 100 || App_Category_DeductSinglePunchLeaveType2 == 0)
                        {//LWP at 2nd  level
                            App_Global_IsMarkedAsLOPSinglePunch = true;
                            return true;
                        }
                        else
                        {
                            // Balance for the second configured leave type, with the same year
                            // start month and date as level 1.
                            double _AffectedLeaveBalanceLevel2 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductSinglePunchLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                            //if Balance available 
                            if (((_AffectedLeaveBalanceLevel2 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel2 >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalanceLevel2 >= 0.25 && _appliedleaveDay == 0.25)))
                            {
                                objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductSinglePunchLeaveType2;
                                if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                {
                                    objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                    objAttendanceLogs.IsOnLeave = 1;
                                    objAttendanceLogs.IsAutoDeductLeave = true;
                                    objAttendanceLogs.LeaveTypeId = App_Category_DeductSinglePunchLeaveType2;
                                    LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductSinglePunchLeaveType2, CloudAccountName);
                                    objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                                    return true;
                                }
                            }
                            else
                            {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                                // Last single-punch level. Without a 0-or-100 id and without
                                // enough balance, the method returns false.
                                if (App_Category_DeductSinglePunchLeaveType3 == 100 || App_Category_DeductSinglePunchLeaveType3 == 0)
                                {//LWP at 3rd level
                                    App_Global_IsMarkedAsLOPSinglePunch = true;
                                    return true;
                                }
                                else
                                {
                                    // Same query as the earlier levels, for the third configured
                                    // leave type.
                                    double _AffectedLeaveBalanceLevel3 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductSinglePunchLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                                    //if Balance available
                                    if (((_AffectedLeaveBalanceLevel3 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel3 >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalanceLevel3 >= 0.25 && _appliedleaveDay == 0.25)))
                                    {
                                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductSinglePunchLeaveType3;
                                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                        {
                                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                            objAttendanceLogs.IsOnLeave = 1;
                                            objAttendanceLogs.IsAutoDeductLeave = true;
                                            objAttendanceLogs.LeaveTypeId = App_Category_DeductSinglePunchLeaveType3;
                                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductSinglePunchLeaveType3, CloudAccountName);
                                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (DeductionDueTo == "LessWorkDuration")
            {
                // The fraction starts at 0 and takes the first threshold that is both enabled and
                // not reached, checked in this order: absent (1.0), three-quarter (0.75), half
                // (0.5), quarter (0.25). For example, with absent enabled at 240 and half at 360
                // and the others off, WorkingHours 300 gives 0.5. If WorkingHours is at or above
                // every enabled threshold, the fraction stays 0.
                double _appliedleaveDay = 0;
                if (App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    _appliedleaveDay = 1.0;
                else if (App_Category_IsCalThreeFourForLessDuration && objAttendanceLogs.WorkingHours < App_Category_CalThreeFourLessDurationMins)
                    _appliedleaveDay = 0.75;
                else if (App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                    _appliedleaveDay = 0.5;
                else if (App_Category_IsCalculateQuarterAbsentForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateQuarterAbsentForLessWorkDurationMins)
                    _appliedleaveDay = 0.25;

                // Zero working hours switch the remark to the No Punches form. The rewrite at the
                // top of the method turns that text back into LessWorkDuration, so both forms
                // match this cause on a later run.
                objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to LessWorkDuration";
                objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to LessWorkDuration";
                if (objAttendanceLogs.WorkingHours == 0)
                {
                    objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to No Punches";
                    objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to No Punches";
                }
                // Only a full day gets session All. Fractions of 0.75, 0.5, 0.25, and even 0, all
                // get Session1.
                objEmployeeLeaveEntry.ApplicableSession = _appliedleaveDay == 1.0 ? "All" : "Session1";
                
                // When no threshold was met, the status saved and shown is 0.
                objEmployeeLeaveEntry.LeaveStatus = _appliedleaveDay.ToString();

                // A 0-or-100 level sets App_Global_IsMarkedAsLOPLessWorkDuration. This happens
                // even when no threshold matched and the fraction is 0.
                if (App_Category_DeductLessDurationLeaveType1 == 100 || App_Category_DeductLessDurationLeaveType1 == 0)
                {//LWP at 1st level
                    App_Global_IsMarkedAsLOPLessWorkDuration = true;
                    return true;
                }
                else
                {
                    // As in the single-punch chain, every level queries the balance directly as of
                    // ProcessAttDate.
                    double _AffectedLeaveBalance = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductLessDurationLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                    //if Balance available
                    if ((_AffectedLeaveBalance >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalance >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalance >= 0.75 && _appliedleaveDay == 0.75) || (_AffectedLeaveBalance >= 0.25 && _appliedleaveDay == 0.25))
                    {
                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductLessDurationLeaveType1;
                        // Saves the fraction chosen by the thresholds, with the No Punches or
                        // LessWorkDuration remark set above.
                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                        {
                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.IsAutoDeductLeave = true;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductLessDurationLeaveType1;

                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductLessDurationLeaveType1, CloudAccountName);
                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                            return true;
                        }
                    }
                    else
                    {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                        // Level 2 is reached only when level 1 had too little balance for the
                        // chosen fraction.
                        if (App_Category_DeductLessDurationLeaveType2 == 100 || App_Category_DeductLessDurationLeaveType2 == 0)
                        {//LWP at 2nd  level
                            App_Global_IsMarkedAsLOPLessWorkDuration = true;
                            return true;
                        }
                        else
                        {
                            double _AffectedLeaveBalanceLevel2 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductLessDurationLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                            //if Balance available 
                            if ((_AffectedLeaveBalanceLevel2 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel2 >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalanceLevel2 >= 0.75 && _appliedleaveDay == 0.75) || (_AffectedLeaveBalanceLevel2 >= 0.25 && _appliedleaveDay == 0.25))
                            {
                                objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductLessDurationLeaveType2;
                                if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                {
                                    objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                    objAttendanceLogs.IsOnLeave = 1;
                                    objAttendanceLogs.IsAutoDeductLeave = true;
                                    objAttendanceLogs.LeaveTypeId = App_Category_DeductLessDurationLeaveType2; 
                                    LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductLessDurationLeaveType2, CloudAccountName);
                                    objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                                    return true;
                                }
                            }
                            else
                            {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                                // Last level for less work duration. The outcome is either the
                                // less-work-duration flag, a saved entry, or return false.
                                if (App_Category_DeductLessDurationLeaveType3 == 100 || App_Category_DeductLessDurationLeaveType3 == 0)
                                {//LWP at 3rd level
                                    App_Global_IsMarkedAsLOPLessWorkDuration = true;
                                    return true;
                                }
                                else
                                {
                                    double _AffectedLeaveBalanceLevel3 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductLessDurationLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                                    //if Balance available
                                    if ((_AffectedLeaveBalanceLevel3 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel3 >= 1 && _appliedleaveDay == 1) || (_AffectedLeaveBalanceLevel3 >= 0.75 && _appliedleaveDay == 0.75) || (_AffectedLeaveBalanceLevel3 >= 0.25 && _appliedleaveDay == 0.25))
                                    {
                                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductLessDurationLeaveType3;
                                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                        {
                                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                            objAttendanceLogs.IsOnLeave = 1;
                                            objAttendanceLogs.IsAutoDeductLeave = true;
                                            objAttendanceLogs.LeaveTypeId = App_Category_DeductLessDurationLeaveType3;
                                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductLessDurationLeaveType3, CloudAccountName);
                                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (DeductionDueTo == "LateByMins")
            {
                // Only Half Day gives 0.5. Any other value, Quarter Day included, yields a full
                // day, because this cause has no quarter branch.
                double _appliedleaveDay = App_Category_DeductLateByLeaveDay == "Half Day" ? 0.5 : 1.0;

                objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to LateByMins";
                objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to LateByMins";
                // The session follows the fraction: Session1 for half a day, All otherwise.
                objEmployeeLeaveEntry.ApplicableSession = _appliedleaveDay == 0.5 ? "Session1" : "All";
                
                objEmployeeLeaveEntry.LeaveStatus = _appliedleaveDay.ToString();

                // The 0-or-100 levels here set App_Global_IsMarkedAsLOP.
                if (App_Category_DeductLateByLeaveType1 == 100 || App_Category_DeductLateByLeaveType1 == 0)
                {//LWP at 1st level
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                else
                {
                    double _AffectedLeaveBalance = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductLateByLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                    //if Balance available
                    if ((_AffectedLeaveBalance >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalance >= 1 && _appliedleaveDay == 1))
                    {
                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductLateByLeaveType1;
                        // On success the log carries the LateByMins remark, which the reuse test
                        // will recognise for this cause.
                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                        {
                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.IsAutoDeductLeave = true;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType1;

                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductLateByLeaveType1, CloudAccountName);
                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                            return true;
                        }
                    }
                    else
                    {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                        // Level 2 for late-by-minutes, reached only when level 1's balance fell
                        // short.
                        if (App_Category_DeductLateByLeaveType2 == 100 || App_Category_DeductLateByLeaveType2 == 0)
                        {//LWP at 2nd  level
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        else
                        {
                            double _AffectedLeaveBalanceLevel2 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductLateByLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                            //if Balance available 
                            if ((_AffectedLeaveBalanceLevel2 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel2 >= 1 && _appliedleaveDay == 1))
                            {
                                objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductLateByLeaveType2;
                                if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                {
                                    objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                    objAttendanceLogs.IsOnLeave = 1;
                                    objAttendanceLogs.IsAutoDeductLeave = true;
                                    objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType2;
                                    LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductLateByLeaveType2, CloudAccountName);
                                    objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                                    return true;
                                }
                            }
                            else
                            {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                                // Last late-by-minutes level. A short balance ends at return
                                // false.
                                if (App_Category_DeductLateByLeaveType3 == 100 || App_Category_DeductLateByLeaveType3 == 0)
                                {//LWP at 3rd level
                                    App_Global_IsMarkedAsLOP = true;
                                    return true;
                                }
                                else
                                {
                                    double _AffectedLeaveBalanceLevel3 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductLateByLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                                    //if Balance available
                                    if ((_AffectedLeaveBalanceLevel3 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel3 >= 1 && _appliedleaveDay == 1))
                                    {
                                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductLateByLeaveType3;
                                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                        {
                                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                            objAttendanceLogs.IsOnLeave = 1;
                                            objAttendanceLogs.IsAutoDeductLeave = true;
                                            objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType3;
                                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductLateByLeaveType3, CloudAccountName);
                                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (DeductionDueTo == "EarlyByMins")
            {
                // Early-by-minutes mirrors late-by-minutes: Half Day gives 0.5 and any other
                // setting gives 1.0.
                double _appliedleaveDay = App_Category_DeductEarlyByLeaveDay == "Half Day" ? 0.5 : 1.0;

                // The remark ends in EarlyByMins. This is the text the reuse check compares for
                // this cause.
                objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to EarlyByMins";
                objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to EarlyByMins";
                objEmployeeLeaveEntry.ApplicableSession = _appliedleaveDay == 0.5 ? "Session1" : "All";
                
                objEmployeeLeaveEntry.LeaveStatus = _appliedleaveDay.ToString();

                // The 0-or-100 levels set App_Global_IsMarkedAsLOP, the same flag as
                // late-by-minutes.
                if (App_Category_DeductEarlyByLeaveType1 == 100 || App_Category_DeductEarlyByLeaveType1 == 0)
                {//LWP at 1st level
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                else
                {
                    double _AffectedLeaveBalance = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductEarlyByLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                    //if Balance available
                    if ((_AffectedLeaveBalance >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalance >= 1 && _appliedleaveDay == 1))
                    {
                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductEarlyByLeaveType1;
                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                        {
                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.IsAutoDeductLeave = true;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType1;

                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductEarlyByLeaveType1, CloudAccountName);
                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                            return true;
                        }
                    }
                    else
                    {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                        // Level 2 for early-by-minutes follows the same rule as the other chains.
                        if (App_Category_DeductEarlyByLeaveType2 == 100 || App_Category_DeductEarlyByLeaveType2 == 0)
                        {//LWP at 2nd  level
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        else
                        {
                            double _AffectedLeaveBalanceLevel2 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductEarlyByLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                            //if Balance available 
                            if ((_AffectedLeaveBalanceLevel2 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel2 >= 1 && _appliedleaveDay == 1))
                            {
                                objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductEarlyByLeaveType2;
                                if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                {
                                    objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                    objAttendanceLogs.IsOnLeave = 1;
                                    objAttendanceLogs.IsAutoDeductLeave = true;
                                    objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType2;
                                    LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductEarlyByLeaveType2, CloudAccountName);
                                    objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                                    return true;
                                }
                            }
                            else
                            {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                                // Last early-by-minutes level, with the same fall-through to
                                // return false.
                                if (App_Category_DeductEarlyByLeaveType3 == 100 || App_Category_DeductEarlyByLeaveType3 == 0)
                                {//LWP at 3rd level
                                    App_Global_IsMarkedAsLOP = true;
                                    return true;
                                }
                                else
                                {
                                    double _AffectedLeaveBalanceLevel3 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_DeductEarlyByLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                                    //if Balance available
                                    if ((_AffectedLeaveBalanceLevel3 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel3 >= 1 && _appliedleaveDay == 1))
                                    {
                                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductEarlyByLeaveType3;
                                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                        {
                                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                            objAttendanceLogs.IsOnLeave = 1;
                                            objAttendanceLogs.IsAutoDeductLeave = true;
                                            objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType3;
                                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_DeductEarlyByLeaveType3, CloudAccountName);
                                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (DeductionDueTo == "Absent")
            {
                // App_Category_AbsentLeaveDuductionType selects half or full day in the same way
                // as the by-minutes causes. The three leave type ids come from
                // App_Category_AbsentLeaveDuduction1 to 3.
                double _appliedleaveDay = App_Category_AbsentLeaveDuductionType == "Half Day" ? 0.5 : 1.0;

                objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to Absent";
                objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to Absent";
                objEmployeeLeaveEntry.ApplicableSession = _appliedleaveDay == 0.5 ? "Session1" : "All";
                
                objEmployeeLeaveEntry.LeaveStatus = _appliedleaveDay.ToString();

                // The 0-or-100 levels for absence set App_Global_IsMarkedAsLOP.
                if (App_Category_AbsentLeaveDuduction1 == 100 || App_Category_AbsentLeaveDuduction1 == 0)
                {//LWP at 1st level
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                else
                {
                    double _AffectedLeaveBalance = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_AbsentLeaveDuduction1.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                    //if Balance available
                    if ((_AffectedLeaveBalance >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalance >= 1 && _appliedleaveDay == 1))
                    {
                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_AbsentLeaveDuduction1;
                        // The saved remark Auto Deduct Leave due to Absent is what a later run
                        // will find and reuse for this date.
                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                        {
                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.IsAutoDeductLeave = true;
                            objAttendanceLogs.LeaveTypeId = App_Category_AbsentLeaveDuduction1;

                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_AbsentLeaveDuduction1, CloudAccountName);
                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                            return true;
                        }
                    }
                    else
                    {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                        // Level 2 for absence, reached when level 1 could not cover the fraction.
                        if (App_Category_AbsentLeaveDuduction2 == 100 || App_Category_AbsentLeaveDuduction2 == 0)
                        {//LWP at 2nd  level
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        else
                        {
                            double _AffectedLeaveBalanceLevel2 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_AbsentLeaveDuduction2.ToString(), Convert.ToDateTime(objAttendanceLogs.ProcessAttDate), CloudAccountName);
                            //if Balance available 
                            if ((_AffectedLeaveBalanceLevel2 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel2 >= 1 && _appliedleaveDay == 1))
                            {
                                objEmployeeLeaveEntry.LeaveTypeId = App_Category_AbsentLeaveDuduction2;
                                if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                {
                                    objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                    objAttendanceLogs.IsOnLeave = 1;
                                    objAttendanceLogs.IsAutoDeductLeave = true;
                                    objAttendanceLogs.LeaveTypeId = App_Category_AbsentLeaveDuduction2;
                                    LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_AbsentLeaveDuduction2, CloudAccountName);
                                    objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                                    return true;
                                }
                            }
                            else
                            {//IF BALANCE IS NOT AVAILABLE , MARK AS LOP or PROCEED TO NEXT LEAVE TYPE
                                // Last absence level. Neither a 0-or-100 id nor enough balance
                                // means return false.
                                if (App_Category_AbsentLeaveDuduction3 == 100 || App_Category_AbsentLeaveDuduction3 == 0)
                                {//LWP at 3rd level
                                    App_Global_IsMarkedAsLOP = true;
                                    return true;
                                }
                                else
                                {
                                    // At this level the balance date argument is
                                    // objAttendanceLogs.AttendanceDate, passed through
                                    // Convert.ToDateTime.
                                    double _AffectedLeaveBalanceLevel3 = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(_LeaveCreditDateMonth, EmployeeId, App_Category_AbsentLeaveDuduction3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate), CloudAccountName);
                                    //if Balance available
                                    if ((_AffectedLeaveBalanceLevel3 >= 0.5 && _appliedleaveDay == 0.5) || (_AffectedLeaveBalanceLevel3 >= 1 && _appliedleaveDay == 1))
                                    {
                                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_AbsentLeaveDuduction3;
                                        if (objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView(CloudAccountName, 0, Convert.ToInt32(EmployeeId), objEmployeeLeaveEntry.LeaveTypeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus, objEmployeeLeaveEntry.Remarks, objEmployeeLeaveEntry.ApplicableSession, Convert.ToInt16(objEmployeeLeaveEntry.IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, "", "").Contains("Success"))
                                        {
                                            objAttendanceLogs.LeaveStatus = _appliedleaveDay.ToString();
                                            objAttendanceLogs.IsOnLeave = 1;
                                            objAttendanceLogs.IsAutoDeductLeave = true;
                                            objAttendanceLogs.LeaveTypeId = App_Category_AbsentLeaveDuduction3;
                                            LeaveTypeCode = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(App_Category_AbsentLeaveDuduction3, CloudAccountName);
                                            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.Remarks = objEmployeeLeaveEntry.Remarks;
                                            objAttendanceLogs.LeaveType = LeaveTypeCode;
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached in three cases: no level had enough balance, a save did not report Success,
            // or DeductionDueTo matched none of the handled causes. The log then keeps only what
            // the top section wrote, and this call has set no flag.
            return false;
        }


    }
}
