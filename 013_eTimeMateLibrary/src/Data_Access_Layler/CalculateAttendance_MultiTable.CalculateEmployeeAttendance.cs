/*
 * Recalculates one employee's attendance over a date range. It first loads the employee's master
 * row and category settings into the App_Employee_* and App_Category_* fields. It then fills the
 * Employee_* tables with that employee's device punches, shift assignments, approved outdoor and
 * leave entries, existing attendance rows, overrides and daily LOP settings. Punches and
 * attendance rows live in per-month tables, so table names are built from the months of FromDate
 * and ToDate, and the read windows reach a day past the range where those tables allow it. Every
 * one of these fields is set before the final day loop calls CalculateAttendanceByEmployeeId, so
 * the loading steps must stay ahead of that loop; nothing is returned.
 */
using System;
using System.Linq;
using System.Data;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiTable : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Calculate attendance for the given period
        /// </summary>
        /// <param name="FromDate">Beggining of period</param>
        /// <param name="ToDate">End of period</param>
        /// <param name="EmployeeId">EmployeeId to recalculate attendance</param>
        /// <param name="IsFullAttRecalculation">Whether attendance should be fully recalculated?</param>		
        public void CalculateEmployeeAttendance(string FromDate, string ToDate, string EmployeeId, bool IsFullAttRecalculation = false)
        {
            WriteLog("Enter 111110");
            DataGridDAL objDataGridDAL = new DataGridDAL(null, null);
            DataTable objDataTable = new DataTable();

            long EmployeeIdValue;
            // Normalizes the id to digits before it is pasted into SQL text. Anything
            // long.TryParse rejects becomes "0": "12a" turns into "0", while " 42 " parses to 42
            // because the default integer style allows surrounding spaces. Every later query and
            // filter uses this rewritten string, not the caller's text.
            EmployeeId = long.TryParse(EmployeeId, out EmployeeIdValue) ? EmployeeIdValue.ToString() : "0";

            // The id is concatenated straight into the query, so it holds only the number produced
            // above.
            string Query = "select EmployeeCodeInDevice,CategoryId,CompanyId,DepartmentId,ShiftRotationMasterId,HolidayGroup,ShiftGroupId,ShiftPatternAssignedOn,DOR,DOJ,RecordStatus from employees where EmployeeId=" + EmployeeId;
            objDataGridDAL.getDataGridRecordsWithSQL(Query, ref objDataTable);
            objEmployeeDataRow = null; //reset employee details
            // The employee must exist. With no matching row, Rows[0] throws before any field is
            // set, and objEmployeeDataRow stays null from the reset on the line above.
            objEmployeeDataRow = objDataTable.Rows[0];

            WriteLog("Enter 11111");

            if (objEmployeeDataRow != null)
            {

                // Null foreign keys in the employee row become 0 below, so later code sees 0, not
                // DBNull, for a missing rotation, holiday group or shift group.
                int CategoryId = Convert.ToInt32(objEmployeeDataRow["CategoryId"]); //set employeeCategory for loading category settings
                App_Employee_CategoryId = CategoryId;
                App_Employee_CompanyId = Convert.ToInt32(objEmployeeDataRow["CompanyId"]);
                App_Employee_DepartmentId = Convert.ToInt32(objEmployeeDataRow["DepartmentId"]);
                App_Employee_ShiftRotationMasterId = (objEmployeeDataRow["ShiftRotationMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(objEmployeeDataRow["ShiftRotationMasterId"]));
                App_Employee_HolidayGroup = (objEmployeeDataRow["HolidayGroup"] == DBNull.Value ? 0 : Convert.ToInt32(objEmployeeDataRow["HolidayGroup"]));
                App_Employee_ShiftGroupId = (objEmployeeDataRow["ShiftGroupId"] == DBNull.Value ? 0 : Convert.ToInt32(objEmployeeDataRow["ShiftGroupId"]));
                // A missing pattern date becomes 1900-01-01, so the field always holds a real
                // DateTime that sorts before any actual assignment date.
                App_Employee_ShiftPatternAssignedOn = (objEmployeeDataRow["ShiftPatternAssignedOn"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objEmployeeDataRow["ShiftPatternAssignedOn"]));
                
                // Looks the category up in the preloaded Master_CategoryDetails table. If no row
                // matches, this method assigns none of the App_Category_* fields and leaves
                // App_MasterSettings_MinDiffBetweenTwoPunch as it is, so they keep whatever values
                // they already held.
                DataRow objCategoryDataRow = Master_CategoryDetails.Select("CategoryId=" + CategoryId.ToString()).FirstOrDefault();
                int iMasterSettings_MinDiffBetweenTwoPunch;
                if (objCategoryDataRow != null)
                {
                    App_Employee_CategoryId = CategoryId;
                    //load all category settings
                    App_Category_MinOT = (int?)(objCategoryDataRow["MinOT"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["MinOT"]));
                    App_Category_IsMaxOT = (objCategoryDataRow["IsMaxOT"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsMaxOT"]));
                    App_Category_SetMissedPunchStatus = (objCategoryDataRow["IsSetMissedPunchStatus"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsSetMissedPunchStatus"]));
                    App_Category_SetMEStatus = (objCategoryDataRow["IsSetMEStatus"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsSetMEStatus"]));
                    // This flag and IsCheckMissPunchForAll below are among the few that default to
                    // true when the column is null.
                    App_Category_IsConMissPunchInPrAb = (objCategoryDataRow["IsConMissPunchInPrAb"] == DBNull.Value ? true : Convert.ToBoolean(objCategoryDataRow["IsConMissPunchInPrAb"]));
                    App_Category_IsCheckTillLastOut = (objCategoryDataRow["IsCheckTillLastOut"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsCheckTillLastOut"]));
                    App_Category_IsConLeaveInSandwitch = (objCategoryDataRow["IsConLeaveInSandwitch"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsConLeaveInSandwitch"]));
                    App_Category_IsConIntrPunchInBreak = (objCategoryDataRow["IsConIntrPunchInBreak"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsConIntrPunchInBreak"]));
                    App_Category_MaxOT = (objCategoryDataRow["MaxOT"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["MaxOT"]));

                    App_Category_GraceTimeForLateComing = (objCategoryDataRow["GraceTimeForLateComing"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["GraceTimeForLateComing"]));
                    App_Category_GracetimeForEarlyGoing = (objCategoryDataRow["GracetimeForEarlyGoing"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["GracetimeForEarlyGoing"]));
                    App_Category_IsCalculateHalfForLessWorkDuration = (objCategoryDataRow["IsCHalfForLessD"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsCHalfForLessD"]));
                    App_Category_CalculateHalfForLessWorkDurationMins = (objCategoryDataRow["CHalfForLessDMins"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["CHalfForLessDMins"]));
                    App_Category_IsCalculateAbsentWorkdurationisLessThan = (objCategoryDataRow["IsCAbsentDisLessThan"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsCAbsentDisLessThan"]));
                    App_Category_CalculateAbsentWorkdurationisLessThanMins = (objCategoryDataRow["CAbsentDisLessThanMins"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["CAbsentDisLessThanMins"]));
                    App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = (objCategoryDataRow["IsCHalfForLessD_P"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsCHalfForLessD_P"]));
                    App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = (objCategoryDataRow["CHalfForLessDMins_P"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["CHalfForLessDMins_P"]));
                    App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = (objCategoryDataRow["IsCAbsentDisLessThan_P"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsCAbsentDisLessThan_P"]));
                    App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = (objCategoryDataRow["CAbsentDisLessThanMins_P"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["CAbsentDisLessThanMins_P"]));
                    App_Category_LateDay = (objCategoryDataRow["LateDay"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["LateDay"]));
                    App_Category_MarkHalfDay_LateByMins = (objCategoryDataRow["MarkHalfDay_LateByMins"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["MarkHalfDay_LateByMins"]));
                    App_Category_MarkHalfDay_EarlyGoing = (objCategoryDataRow["MarkHalfDay_EarlyGoing"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["MarkHalfDay_EarlyGoing"]));
                    App_Category_IsConsiderFirstAndLastPunch = (objCategoryDataRow["IsConsiderFirstAndLastPunch"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsConsiderFirstAndLastPunch"]));
                    App_Category_IsCheckMissPunchForAll = (objCategoryDataRow["IsCheckMissPunchForAll"] == DBNull.Value ? true : Convert.ToBoolean(objCategoryDataRow["IsCheckMissPunchForAll"]));
                    App_Category_IsNeglectLastInPunch = (objCategoryDataRow["IsNeglectLastInPunch"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsNeglectLastInPunch"]));
                    App_Category_IsConsiderEarlyComingPunch = (objCategoryDataRow["IsConsiderEarlyComingPunch"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsConsiderEarlyComingPunch"]));
                    App_Category_IsConsiderLateGoingPunch = (objCategoryDataRow["IsConsiderLateGoingPunch"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsConsiderLateGoingPunch"]));
                    App_Category_IsDeductBreakHourFromWorkDuration = (objCategoryDataRow["IsDeductBreakHourFromD"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsDeductBreakHourFromD"]));
                    App_Category_IsPrefixMarkWOAndHAbsent = (objCategoryDataRow["IsPrefixMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsPrefixMarkWOAndHAbsent"]));
                    App_Category_IsSuffixMarkWOAndHAbsent = (objCategoryDataRow["IsSuffixMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsSuffixMarkWOAndHAbsent"]));
                    App_Category_IsBothMarkWOAndHAbsent = (objCategoryDataRow["IsBothMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsBothMarkWOAndHAbsent"]));
                    App_Category_IsMark = (objCategoryDataRow["IsMark"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsMark"]));
                    App_Category_IsMarkHalfDay_LateBy = (objCategoryDataRow["IsMarkHalfDay_LateBy"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsMarkHalfDay_LateBy"]));
                    App_Category_IsMarkHalfDay_EarlyGoing = (objCategoryDataRow["IsMarkHalfDay_EarlyGoing"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsMarkHalfDay_EarlyGoing"]));
                    App_Category_ConsiderWP_HPInOT = (objCategoryDataRow["ConsiderWP_HPInOT"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["ConsiderWP_HPInOT"]));
                    App_Category_IsDeductBreakDuInOTWOHP = (objCategoryDataRow["IsDeductBreakDuInOTWOHP"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsDeductBreakDuInOTWOHP"]));
                    App_Category_IsCalLateEarlyForAbsent = (objCategoryDataRow["IsCalLateEarlyForAbsent"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsCalLateEarlyForAbsent"]));
                    App_Category_IsMarkWOPHOP = (objCategoryDataRow["IsMarkWOPHOP"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsMarkWOPHOP"]));
                    // These string settings use ToString(), so a null column becomes an empty
                    // string instead of a named default.
                    App_Category_OTFormula = objCategoryDataRow["OTFormula"].ToString();
                    // Null formula columns fall back to fixed formula names. Those names are the
                    // text values the rest of the calculation will compare against.
                    App_Category_WorkDurationFormula = (objCategoryDataRow["WorkDurationFormula"] == DBNull.Value ? "Within Shift Worked Duration" : objCategoryDataRow["WorkDurationFormula"].ToString());
                    App_Category_TotalDurationFormula = (objCategoryDataRow["TotalDurationFormula"] == DBNull.Value ? "WorkDuration+OT" : objCategoryDataRow["TotalDurationFormula"].ToString());
                    App_Category_IsWeeklyOff1 = (objCategoryDataRow["IsWeeklyOff1"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsWeeklyOff1"]));
                    App_Category_IsWeeklyOff2 = (objCategoryDataRow["IsWeeklyOff2"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsWeeklyOff2"]));
                    App_Category_WeeklyOff1Day = objCategoryDataRow["WeeklyOff1Day"].ToString();
                    App_Category_WeeklyOff2Day = objCategoryDataRow["WeeklyOff2Day"].ToString();
                    App_Category_WeeklyOff2days = objCategoryDataRow["WeeklyOff2days"].ToString();
                    App_Category_AbsentType = objCategoryDataRow["AbsentType"].ToString();
                    App_Category_ForSinglePunch = objCategoryDataRow["ForSinglePunch"].ToString();
                    // The deduction and recurrence type texts default to "Half Day" or "Daily
                    // Basis" when null.
                    App_Category_DeductContiLateLeaveDay = (objCategoryDataRow["DeductContiLateLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(objCategoryDataRow["DeductContiLateLeaveDay"]));
                    App_Category_LateEarlyRecurringType = (objCategoryDataRow["LateEarlyRecurringType"] == DBNull.Value ? "Daily Basis" : Convert.ToString(objCategoryDataRow["LateEarlyRecurringType"]));
                    App_Category_DeductLateByLeaveDay = (objCategoryDataRow["DeductLateByLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(objCategoryDataRow["DeductLateByLeaveDay"]));
                    App_Category_DeductEarlyByLeaveDay = (objCategoryDataRow["DeductEarlyByLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(objCategoryDataRow["DeductEarlyByLeaveDay"]));
                    App_Category_IsCalculateHalfCompOff = (objCategoryDataRow["IsCalculateHalfCompOff"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsCalculateHalfCompOff"]));
                    App_Category_IsCalculateNoCompOff = (objCategoryDataRow["IsCalculateNoCompOff"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsCalculateNoCompOff"]));
                    App_Category_CalculateHalfCompOffMins = (objCategoryDataRow["CalculateHalfCompOffMins"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["CalculateHalfCompOffMins"]));
                    App_Category_CalculateNoCompOffMins = (objCategoryDataRow["CalculateNoCompOffMins"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["CalculateNoCompOffMins"]));
                    App_Category_IsRoundOTtoNearestHour = (objCategoryDataRow["IsRoundOTtoNearestHour"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsRoundOTtoNearestHour"]));

                    App_Category_IsDeductCon_Le_Ab_LateByDays = (objCategoryDataRow["IsDeductCon_Le_Ab_LateByDays"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsDeductCon_Le_Ab_LateByDays"]));
                    App_Category_IsDeduct_Le_Ab_LateByMins = (objCategoryDataRow["IsDeduct_Le_Ab_LateByMins"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsDeduct_Le_Ab_LateByMins"]));
                    App_Category_IsDeduct_Le_Ab_EarlByMins = (objCategoryDataRow["IsDeduct_Le_Ab_EarlByMins"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsDeduct_Le_Ab_EarlByMins"]));
                    App_Category_IsPerformSameConsecutiveLate = (objCategoryDataRow["IsPerformSameConsecutiveLate"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsPerformSameConsecutiveLate"]));
                    App_Category_IsPerformSameConsecutiveEarly = (objCategoryDataRow["IsPerformSameConsecutiveEarly"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsPerformSameConsecutiveEarly"]));

                    // Reads inside this try stop at the first column that is absent or fails to
                    // convert. Every field after the failing one in the block keeps its earlier
                    // value, and the method goes on without an error.
                    try
                    {
                        App_Category_IsDeductContiLateLeave = (objCategoryDataRow["IsDeductContiLateLeave"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsDeductContiLateLeave"]));
                        App_Category_IsDeductLateByLeave = (objCategoryDataRow["IsDeductLateByLeave"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsDeductLateByLeave"]));
                        App_Category_IsDeductEarlyByLeave = (objCategoryDataRow["IsDeductEarlyByLeave"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsDeductEarlyByLeave"]));

                        App_Category_IsAdjustLateComWithEarly = (objCategoryDataRow["IsAdjustLateComWithEarly"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsAdjustLateComWithEarly"]));
                        App_Category_IsContiLateByWithEarlyBy = (objCategoryDataRow["IsContiLateByWithEarlyBy"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsContiLateByWithEarlyBy"]));

                        // IsMarkWOAHOAforLDur and IsUseHHmmss default to true when null, unlike
                        // most flags here.
                        App_Category_IsMarkWOAHOAforLDur = (objCategoryDataRow["IsMarkWOAHOAforLDur"] == DBNull.Value ? true : Convert.ToBoolean(objCategoryDataRow["IsMarkWOAHOAforLDur"]));
                        App_Category_IsUseHHmmss = (objCategoryDataRow["IsUseHHmmss"] == DBNull.Value ? true : Convert.ToBoolean(objCategoryDataRow["IsUseHHmmss"]));
                        App_Category_IsLateEarlyInStatus = (objCategoryDataRow["IsLateEarlyInStatus"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsLateEarlyInStatus"]));
                    }
                    catch (Exception)
                    {
                    }
                    // These reads are outside the try, so a missing column from here on throws out
                    // of the method.
                    App_Category_DeductContiLateLeaveType1 = (objCategoryDataRow["DeductContiLateLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductContiLateLeaveType1"]));
                    App_Category_DeductContiLateLeaveType2 = (objCategoryDataRow["DeductContiLateLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductContiLateLeaveType2"]));
                    App_Category_DeductContiLateLeaveType3 = (objCategoryDataRow["DeductContiLateLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductContiLateLeaveType3"]));
                    App_Category_DeductContiLateLeaveLateFor = (objCategoryDataRow["DeductContiLateLeaveLateFor"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductContiLateLeaveLateFor"]));
                    App_Category_DeductLateByLeaveType1 = (objCategoryDataRow["DeductLateByLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductLateByLeaveType1"]));
                    App_Category_DeductLateByLeaveType2 = (objCategoryDataRow["DeductLateByLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductLateByLeaveType2"]));
                    App_Category_CalculateNoCompOffMins = (objCategoryDataRow["CalculateNoCompOffMins"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["CalculateNoCompOffMins"]));
                    App_Category_DeductLateByLeaveType3 = (objCategoryDataRow["DeductLateByLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductLateByLeaveType3"]));
                    App_Category_DeductLateByLeaveLateFor = (objCategoryDataRow["DeductLateByLeaveLateFor"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductLateByLeaveLateFor"]));
                    App_Category_DeductEarlyByLeaveType1 = (objCategoryDataRow["DeductEarlyByLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductEarlyByLeaveType1"]));
                    App_Category_FlexiShiftId = (objCategoryDataRow["FlexiShiftId"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["FlexiShiftId"]));
                    App_Category_DeductEarlyByLeaveType2 = (objCategoryDataRow["DeductEarlyByLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductEarlyByLeaveType2"]));
                    App_Category_DeductEarlyByLeaveType3 = (objCategoryDataRow["DeductEarlyByLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductEarlyByLeaveType3"]));
                    App_Category_DeductEarlyByLeaveEarlyFor = (objCategoryDataRow["DeductEarlyByLeaveEarlyFor"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductEarlyByLeaveEarlyFor"]));
                    App_Category_AdjustLateComWithEarlyDays = (objCategoryDataRow["AdjustLateComWithEarlyDays"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["AdjustLateComWithEarlyDays"]));

                    App_Category_IsDeductCon_Le_Ab_EarlyByDays = (objCategoryDataRow["IsDeductCon_Le_Ab_EarlyByDays"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsDeductCon_Le_Ab_EarlyByDays"]));
                    App_Category_IsMarkConEarly = (objCategoryDataRow["IsMarkConEarly"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsMarkConEarly"]));
                    App_Category_IsDeductContiEarlyLeave = (objCategoryDataRow["IsDeductContiEarlyLeave"] != DBNull.Value && Convert.ToBoolean(objCategoryDataRow["IsDeductContiEarlyLeave"]));
                    App_Category_AbsentTypeConEarly = (objCategoryDataRow["AbsentTypeConEarly"] == DBNull.Value ? "Half Day" : Convert.ToString(objCategoryDataRow["AbsentTypeConEarly"]));
                    // The consecutive-early day count defaults to 1, not 0, when null.
                    App_Category_ConEarlyDay = (objCategoryDataRow["ConEarlyDay"] == DBNull.Value ? 1 : Convert.ToInt32(objCategoryDataRow["ConEarlyDay"]));
                    App_Category_DeductContiEarlyLeaveDay = (objCategoryDataRow["DeductContiEarlyLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(objCategoryDataRow["DeductContiEarlyLeaveDay"]));
                    App_Category_DeductContiEarlyLeaveType1 = (objCategoryDataRow["DeductContiEarlyLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductContiEarlyLeaveType1"]));
                    App_Category_DeductContiEarlyLeaveType2 = (objCategoryDataRow["DeductContiEarlyLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductContiEarlyLeaveType2"]));
                    App_Category_DeductContiEarlyLeaveType3 = (objCategoryDataRow["DeductContiEarlyLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductContiEarlyLeaveType3"]));
                    App_Category_DeductContiEarlyLeaveEarlyFor = (objCategoryDataRow["DeductContiEarlyLeaveEarlyFor"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["DeductContiEarlyLeaveEarlyFor"]));

                    // A positive category value replaces the master-level minimum gap between
                    // punches. A null or zero value leaves the master value unchanged, and that
                    // value is what the punch filter further down uses.
                    iMasterSettings_MinDiffBetweenTwoPunch = (objCategoryDataRow["MinDiffBetweenTwoPunch"] == DBNull.Value ? 0 : Convert.ToInt32(objCategoryDataRow["MinDiffBetweenTwoPunch"]));
                    if (iMasterSettings_MinDiffBetweenTwoPunch > 0) { App_MasterSettings_MinDiffBetweenTwoPunch = iMasterSettings_MinDiffBetweenTwoPunch; }

                }

                Employee_DepartmentShiftDetails = new DataTable();
                // Copies this department's shift rows, sorted by ShiftDate ascending, into a
                // separate table, so the master table is not changed by later work on the copy.
                DataView Employee_DepartmentShiftDetails_DataView =
                                new DataView(Master_DepartmentShiftDetails, "DepartmentId=" + App_Employee_DepartmentId, "ShiftDate asc ", DataViewRowState.CurrentRows);
                Employee_DepartmentShiftDetails = Employee_DepartmentShiftDetails_DataView.ToTable();

                WriteLog("Enter 111112");
                // StartDate also serves as the cursor of the day loop at the end, so it must not
                // be moved before then.
                DateTime StartDate = Convert.ToDateTime(FromDate).Date;

                // The punch window starts one day before FromDate, so a shift that began the
                // previous evening can be read. If FromDate is the 15th, punches are read from the
                // 14th. If FromDate is the 1st, the previous day lies in a month whose table is
                // not queried, so the window starts on the 1st instead.
                DateTime sqlstartDate = Convert.ToDateTime(FromDate).Date.AddDays(-1); //one day before the given date
                // The attendance-row window always starts one day before FromDate, even on the
                // 1st. On that day it relies on AttTable3 below to reach the previous month.
                DateTime sqlstartDate1 = Convert.ToDateTime(FromDate).Date.AddDays(-1); //one day before the given date
                if (Convert.ToDateTime(FromDate).Day == 1)
                {
                    sqlstartDate = StartDate;
                }

                DateTime EndDate = Convert.ToDateTime(ToDate).Date;
                DateTime EndDateBackUp = Convert.ToDateTime(EndDate).Date;
                // The punch window ends one day after ToDate, up to 23:59:59, so the out-punches
                // of a shift that crosses midnight are included.
                DateTime sqlEndDate = Convert.ToDateTime(EndDate).Date.AddDays(1); //one day after the given date

                int FromDateMonth = StartDate.Month;
                int FromDateYear = StartDate.Year;
                int ToDateMonth = EndDate.Month;
                int ToDateYear = EndDate.Year;

                Employee_DeviceLogsDetails = new DataTable();
                // Month numbers are not zero-padded: month 3 of year Y gives DeviceLogs_3_Y. Only
                // the FromDate-month table and the ToDate-month table are ever read; months lying
                // between them are not.
                string LogTable = "DeviceLogs_" + FromDateMonth + "_" + FromDateYear;
                string LogTableNext = "DeviceLogs_" + ToDateMonth + "_" + ToDateYear;
                // When the range lies within one month and ToDate is the last day of that month,
                // sqlEndDate falls in the next month, so the second log table becomes that month's.
                // ToDate on the 31st of month 3 reads DeviceLogs_4_<same year>, and month 12 rolls
                // over to month 1 of the next year.
                if (FromDateMonth == ToDateMonth && FromDateYear == ToDateYear && Convert.ToDateTime(ToDate).Day == DateTime.DaysInMonth(EndDate.Year, EndDate.Month))
                { LogTableNext = "DeviceLogs_" + EndDate.AddMonths(1).Month + "_" + EndDate.AddMonths(1).Year; }

                // For SQL Server the dbo schema is prefixed to both month table names; the shared
                // DeviceLogs query below is left unchanged.
                if (DatabaseType == "SQL Server")
                {
                    LogTable = "dbo." + LogTable;
                    LogTableNext = "dbo." + LogTableNext;
                }

                // Doubling single quotes keeps the device code a valid SQL string literal: a code
                // O'N becomes O''N.
                string EmployeeCodeInDevice = objEmployeeDataRow["EmployeeCodeInDevice"].ToString().Replace("'", "''");
                // This first read, from the shared DeviceLogs table, fixes the twelve-column
                // layout of Employee_DeviceLogsDetails. The month-table rows added below are
                // placed by position into that layout. Dates use #...# literals, and only punches
                // with IsApproved null or 1 are taken.
                Query = "Select 0 as DeviceLogId,'1900-01-01' as DownloadDate,UserId,LogDate,'' as Direction,'' as AlternateAttDirection,AttDirection,'' as StatusCode,'' as WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber from DeviceLogs " + 
                    " where UserId='" + EmployeeCodeInDevice + "' and LogDate between #" + sqlstartDate.ToString("yyyy-MM-dd") + " 00:00# and #" 
                    + sqlEndDate.ToString("yyyy-MM-dd") + " 23:59:59#  and (IsApproved is null or IsApproved=1)";
                objDataGridDAL.getDataGridRecordsWithSQL(Query, ref Employee_DeviceLogsDetails);
                try
                {
                    DataTable Logs = new DataTable();
                    // The month table gets the same window and approval filter, but its rows are
                    // read into a scratch table and copied over one by one.
                    Query = "Select 0 as DeviceLogId,'1900-01-01' as DownloadDate,UserId,LogDate,'' as Direction,'' as AlternateAttDirection,AttDirection,'' as StatusCode,'' as WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber from " + LogTable + " where UserId='" + EmployeeCodeInDevice + "' and LogDate between #" + sqlstartDate.ToString("yyyy-MM-dd") + " 00:00# and #" + sqlEndDate.ToString("yyyy-MM-dd") + " 23:59:59# and (IsApproved is null or IsApproved=1)";
                    objDataGridDAL.getDataGridRecordsWithSQL(Query, ref Logs);
                    foreach (DataRow row in Logs.Rows)
                    {
                        // Values are positional and must match the column order of the first
                        // query. Only UserId, LogDate, AttDirection and DeviceId come from the
                        // row; the rest are fixed blanks, and DeviceId goes through
                        // Convert.ToInt16.
                        Employee_DeviceLogsDetails.Rows.Add(0, "1900-01-01", row["UserId"].ToString(), Convert.ToDateTime(row["LogDate"]), "", "", row["AttDirection"], "", "", "", Convert.ToInt16(row["DeviceId"]), "");
                    }
                }
                catch (Exception ex)
                {
                    // Any failure reading or copying the month table goes to
                    // CheckExistenceofDeviceLogsTable with the table name, so the method goes on
                    // with whatever rows were loaded.
                    CheckExistenceofDeviceLogsTable(ex, LogTable);
                }
                // The second table is read only when its name differs, so a range inside one
                // month, not ending on its last day, reads one month table.
                if (LogTable != LogTableNext)
                {
                    try
                    {
                        DataTable Logs = new DataTable();
                        Query = "Select 0 as DeviceLogId,'1900-01-01' as DownloadDate,UserId,LogDate,'' as Direction,'' as AlternateAttDirection,AttDirection,'' as StatusCode,'' as WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber from " + LogTableNext + " where UserId='" + EmployeeCodeInDevice + "' and LogDate between #" + sqlstartDate.ToString("yyyy-MM-dd") + " 00:00# and #" + sqlEndDate.ToString("yyyy-MM-dd") + " 23:59:59# and (IsApproved is null or IsApproved=1)";
                        objDataGridDAL.getDataGridRecordsWithSQL(Query, ref Logs);
                        foreach (DataRow row in Logs.Rows)
                        {
                            Employee_DeviceLogsDetails.Rows.Add(0, "1900-01-01", row["UserId"].ToString(), Convert.ToDateTime(row["LogDate"]), "", "", row["AttDirection"], "", "", "", Convert.ToInt16(row["DeviceId"]), "");
                        }
                    }
                    catch (Exception ex)
                    {
                        CheckExistenceofDeviceLogsTable(ex, LogTableNext);
                    }
                }
                
                Employee_EmployeeShift = new DataTable();
                // The date condition is built from the Shiftdate column and the raw FromDate and
                // ToDate strings, then appended after the EmployeeId condition.
                string FilterString = DatewiseFilterExpressionwithFromDateAndTodate("", "Shiftdate", FromDate, ToDate);
                // Each EmployeeShift row is joined to its Shifts row, so every result row carries
                // the shift's times, breaks, grace and half-day settings next to the assignment
                // dates.
                Query = "SELECT EmployeeId, Shiftdate,ToDate,  Shifts.ShiftId,IsMarkHalfDayTime,IsMarkHalfEarlyBy,MarkHalfEarlyTime,Break1PunchBeginBefore,Break1PunchEndAfter,MinBreak1Duration," +
                        "HalfDayStartFrom,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime,HalfDayGraceTime,MarkHalfDayTime,HalfDayDays, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2," +
                        " Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration, RecordStatus, IsPunchBeginDuration," +
                        "PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable," +
                        " PartialDay,IsPartialDay2Applicable,PartialDay2,HalfDay2Days, PartialDayBeginTime, PartialDayEndTime FROM EmployeeShift INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId " + " where " + "EmployeeId=" + EmployeeId + " and " + FilterString;
                objDataGridDAL.getDataGridRecordsWithSQL(Query, ref Employee_EmployeeShift);

                //Get Employee OutDoor Requests
                Employee_EmployeeSpecialDetails = new DataTable();
                string FilterString1 = DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate", FromDate, ToDate);

                // Outdoor and special entries are joined to the employee, category, company and
                // department rows. Only approved entries of employees with RecordStatus 1 are
                // kept.
                Query = "SELECT EmployeeSpecialEntryId, Duration, SpecialEntryDate,ToDate, BeginTime, EndTime," +
                    " OutDoorType, IsApproved, ApprovedBy,ODApplicationStatus,EmployeeSpecialEntries.Remarks,EmployeeSpecialEntries.LastModifiedBy," +
                    " ApplicableSession, Employees.EmployeeId, EmployeeName, EmployeeCode,StringCode,NumericCode, Designation, EmployementType," +
                    " EmployeeCodeInDevice, Status,Email, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName,Location,CompanyFName,EmployeeSpecialEntries.Remarks," +
                    " Departments.DepartmentId, DepartmentSName " +
                    " FROM (((EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId)" +
                    " INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId)" +
                    " INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId) where " +
                    " Employees.RecordStatus=1 and " + " EmployeeSpecialEntries.IsApproved=true ";
                    
                // Narrows the special entries to this employee and to SpecialEntryDate within the
                // range.
                Query = Query + " and Employees.EmployeeId=" + EmployeeId + " and " + FilterString1;
                objDataGridDAL.getDataGridRecordsWithSQL(Query, ref Employee_EmployeeSpecialDetails);

                //Get Employee Leavee Requests
                Employee_EmployeeLeaveDetails = new DataTable();

                string FilterString_Leave = DatewiseFilterExpressionwithFromDateAndTodate("", "LeaveDate", FromDate, ToDate);
                // Only approved leave rows are loaded, with every column, filtered by LeaveDate in
                // the range.
                Query = "SELECT * from EmployeeLeaveEntries " +
                    " where " + " IsApproved=true ";
                Query = Query + " and EmployeeId=" + EmployeeId + " and " + FilterString_Leave;
                objDataGridDAL.getDataGridRecordsWithSQL(Query, ref Employee_EmployeeLeaveDetails);

                //Get Employee Attendance Logs
                Employee_AttendanceLogsDetails = new DataTable();

                // One column list serves every attendance-table query below, so these tables must
                // share these column names.
                string FilterString_AttendanceLog = "AttendanceLogId, AttendanceDate, EmployeeId, InTime, InDeviceId, OutTime, OutDeviceId, Duration, LateBy, EarlyBy, IsOnLeave, LeaveTypeId, LeaveType, LeaveDuration,LeaveStatus," +
                                                    " ShiftId, Present, Absent, DailyLateLOP, DailyEarlyLOP, DetailedStatus, Status, DetailedStatusCode, StatusCode, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch," +
                                                   " MissedInPunch, IsOnRestrictedHoliday, IsOnCompOff, IsPartialDay, SMSFlag, CompOff, EarlyByAdjustment, LateByAdjustment, ApplicableSession, LateComEarlygoingAdjustment, IsOverTimeOverride, IsPreverseOverTimeOverride, TotalDuration,OverTime1, OverTime2," +
                                                    " BeginTime, EndTime, TotalDurationInHHMM, DeductedBreakDuration, LateGoingInHHMM, EarlyComingInHHMM, ShiftDuration,IsonSpecialOff, SpecialOffType, WeeklyOff, Holiday, SpecialOffDuration," +
                                                   " ReportPunchRecords,LeaveRemarks , SpecialOffRemark,Remarks ";

                // Three empty text columns are added to every row, giving the punch summary fields
                // a place in the loaded table even though the query does not read them.
                FilterString_AttendanceLog += ",'' as PunchRecords, '' as  PunchDirections, '' as  PunchDevicesName ";
                if (!App_MasterSettings_IsSingleAttTable)
                {
                    // Per-month attendance tables: one for FromDate's month, one for ToDate's
                    // month, and one for the month before ToDate.
                    string AttTable = "AttendanceLogs_" + FromDateMonth + "_" + FromDateYear;
                    string AttTable2 = "AttendanceLogs_" + ToDateMonth + "_" + ToDateYear;
                    string AttTable3 = "AttendanceLogs_" + (ToDateMonth - 1) + "_" + ToDateYear;
                    if (ToDateMonth == 1)
                    {
                        // January wraps to December of the previous year: ToDate in month 1 of
                        // year Y gives AttendanceLogs_12_(Y-1).
                        AttTable3 = "AttendanceLogs_12_" + (ToDateYear - 1) ;
                    }
                    // Attendance rows are read from the day before FromDate through ToDate,
                    // without the extra day after ToDate that the punch window has.
                    Query = "Select " + FilterString_AttendanceLog + " from " + AttTable + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" +
                        sqlstartDate1.ToString("yyyy-MM-dd") + "# and #" + EndDate.ToString("yyyy-MM-dd") + "#";
                    try
                    {
                        objDataGridDAL.getDataGridRecordsWithSQL(Query, ref Employee_AttendanceLogsDetails);                   
                        // A range spanning two months merges the ToDate-month rows into the
                        // result; AttTable3 is then not read.
                        if (AttTable != AttTable2)
                        {
                            DataTable dt = new DataTable();
                            Query = "Select " + FilterString_AttendanceLog + " from " + AttTable2 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + sqlstartDate1.ToString("yyyy-MM-dd") + "# and #" + EndDate.ToString("yyyy-MM-dd") + "#";
                            objDataGridDAL.getDataGridRecordsWithSQL(Query, ref dt);
                            Employee_AttendanceLogsDetails.Merge(dt);
                        }
                        else
                        {
                            // A single-month range starting on the 1st needs the previous day's
                            // row from the month before. For a range from the 1st to the 20th of
                            // month 5, AttTable and AttTable2 are both month 5, so AttTable3
                            // (month 4) supplies the row for the day before the 1st.
                            if (Convert.ToDateTime(FromDate).Day == 1)
                            {                                
                                DataTable dt = new DataTable();
                                Query = "Select " + FilterString_AttendanceLog + " from " + AttTable3 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + sqlstartDate1.ToString("yyyy-MM-dd") + "# and #" + EndDate.ToString("yyyy-MM-dd") + "#";
                                objDataGridDAL.getDataGridRecordsWithSQL(Query, ref dt);
                                Employee_AttendanceLogsDetails.Merge(dt);
                            }
                        }

                    }

                    catch (Exception ex)
                    {
                        // Each existence check has its own try, so a failure checking AttTable
                        // still lets AttTable3 be checked.
                        try
                        {
                            CheckExistenceOfTable(AttTable,"", ex);
                             
                        }
                        catch (Exception) { }
                        try
                        {
                            CheckExistenceOfTable(AttTable3, "", ex);
                        }
                        catch (Exception) { }
                        // After a failure, the FromDate-month table is loaded again for this
                        // employee and date range.
                        Query = "Select * from " + AttTable + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + sqlstartDate1.ToString("yyyy-MM-dd") + "# and #" + EndDate.ToString("yyyy-MM-dd") + "#";
                        // This reload selects every column of the table, so it lacks the three
                        // blank placeholder columns that the column list adds.
                        objDataGridDAL.getDataGridRecordsWithSQL(Query, ref Employee_AttendanceLogsDetails);
                    }
                }
                else
                {
                    try
                    {
                        // Single-table mode reads the same columns and window from AttendanceLogs
                        // with no month suffix.
                        Employee_AttendanceLogsDetails = new DataTable();
                        Query = "Select " + FilterString_AttendanceLog + " from " + "AttendanceLogs" + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + sqlstartDate1.ToString("yyyy-MM-dd") + "# and #" + EndDate.ToString("yyyy-MM-dd") + "#";
                        objDataGridDAL.getDataGridRecordsWithSQL(Query, ref Employee_AttendanceLogsDetails);
                    }
                    catch (Exception)
                    {
                        // On failure it falls back to selecting all columns where AttendanceLogId
                        // is 0, so the field holds AttendanceLogs' column layout, not the failed
                        // result.
                        Query = "Select * from AttendanceLogs where AttendanceLogId=0";
                        objDataGridDAL.getDataGridRecordsWithSQL(Query, ref Employee_AttendanceLogsDetails);
                    }
                }              

                //Keep the existing attendance logs for the continuous late/early calculation
                if (App_Category_IsDeductContiLateLeave || App_Category_IsMark || App_Category_IsDeductContiEarlyLeave || App_Category_IsMarkHalfDay_EarlyGoing)
                {
                    // The second assignment makes this field refer to the same DataTable object,
                    // not a copy, so later changes to Employee_AttendanceLogsDetails' rows also
                    // show here. When none of the four flags is set, this method leaves the field
                    // as it was.
                    Employee_AttendanceLogsDetailsForContinuousLate = new DataTable();
                    Employee_AttendanceLogsDetailsForContinuousLate = Employee_AttendanceLogsDetails;
                }

                // Overrides come from the preloaded master table, filtered to this employee; the
                // day loop uses them to choose which days to skip.
                DataView Employee_EmployeeOverrideAttendance_DataView =
                    new DataView(Master_EmployeeOverrideAttendance, "EmployeeId=" + EmployeeId, "", DataViewRowState.CurrentRows);
                Employee_EmployeeOverrideAttendance = Employee_EmployeeOverrideAttendance_DataView.ToTable();

                // Daily LOP settings are filtered by the category id set from the employee row.
                DataView Employee_DailyLOPSettings_DataView =
                    new DataView(Master_DailyLOPSettings, "CategoryId=" + App_Employee_CategoryId, "", DataViewRowState.CurrentRows);
                Employee_DailyLOPSettings = Employee_DailyLOPSettings_DataView.ToTable();

                WriteLog("Enter 111119");

                //Delete punch records that lie within the minimum difference between two punches
                if (App_Category_IsCheckTillLastOut)
                {
                    try
                    {
                        // Each punch is compared with the row just before it in table order,
                        // starting from the second row. The merged rows are not re-sorted before
                        // this loop.
                        for (int c = 1; c < Employee_DeviceLogsDetails.Rows.Count; c++)
                        {
                            int DeviceId = Convert.ToInt16(Employee_DeviceLogsDetails.Rows[c]["DeviceId"]);
                            // Mobile punches are never removed here, though one can still act as
                            // the earlier row that a following punch is compared with.
                            if (DeviceId != (int)DeviceTypes.Mobile_Punch)//WAP
                            {
                                double diffMinute = CommonFunction.DateDiff(DateInterval.Minute, Employee_DeviceLogsDetails.Rows[c - 1]["LogDate"].ToString(), Employee_DeviceLogsDetails.Rows[c]["LogDate"].ToString());
                                // The test is inclusive: with a minimum of 5, a gap of exactly 5
                                // minutes also removes the later punch.
                                if (App_MasterSettings_MinDiffBetweenTwoPunch >= diffMinute)
                                {
                                    Employee_DeviceLogsDetails.Rows.RemoveAt(c);
                                    // Stepping back keeps the same earlier row for the next
                                    // comparison. With a minimum of 5 and punches at 09:00, 09:03
                                    // and 09:07, 09:03 is removed, and 09:07 is then compared with
                                    // 09:00 (7 minutes) and kept. Any exception ends the filtering
                                    // with the removals made so far.
                                    c--;
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }

               // Walks every day from FromDate to ToDate inclusive; if FromDate is after ToDate,
               // no day is calculated.
               while (StartDate <= EndDate)
               {
                   // The day is matched to the override table as a yyyy-MM-dd text. A day with an
                   // override row is skipped entirely, so its stored attendance is left as it is.
                   DataRow EmployeeOverrideDataRow = Employee_EmployeeOverrideAttendance.Select("AttendanceDate='" + StartDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                   if (EmployeeOverrideDataRow == null)
                   {
                       // Each day is passed as a yyyy-MM-dd string together with the normalized
                       // EmployeeId. All settings and tables loaded above are in place before this
                       // call.
                       CalculateAttendanceByEmployeeId(EmployeeId, StartDate.ToString("yyyy-MM-dd")); 
                   }
                   StartDate = StartDate.AddDays(1);
               }
                
            }
        }
    }
}
