/*
 * Recalculates attendance for one employee over an inclusive range of days. The method finds the
 * employee's master row, then copies that row's values and the matching category's rule settings
 * into the class's shared App_Employee_ and App_Category_ fields before any day is handled. It
 * then walks the range one calendar day at a time. For each day it stores that day's and the
 * previous day's attendance log rows in shared fields and looks for an override period that covers
 * the day. Depending on what it finds, it passes the day to CalculateAttendanceByEmployeeId,
 * leaves it alone, or deletes the stored attendance for a day outside the employee's active
 * period. The shared fields are overwritten each time another employee is processed, so they
 * reflect only the most recent call.
 */
using eTimeMate;
using System;
using System.Data;
using System.Linq;
using System.Windows;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance:DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// Handles FromDate to ToDate, both days included. Both dates and EmployeeId arrive as
        /// strings and are converted with Convert, so text that does not parse throws before any
        /// shared field is written. CloudAccountName is passed unchanged to the table load, to
        /// every delete statement and to each per-day calculation.
        /// </summary>
        public void CalculateEmployeeAttendance(string FromDate, string ToDate, string EmployeeId, Boolean IsFullAttRecalculation = false,string CloudAccountName="")
        {
            // Reused for every delete statement built below; each branch overwrites it before
            // executing it, so no earlier text leaks into a later statement.
            string Strsql = "";
            // Convert.ToInt32 turns a null string into 0 and throws FormatException on non-numeric
            // text. The integer is the dictionary key and is written into each delete's EmployeeId
            // clause, while the per-day calculation and the table load receive it as well.
            int EmployeeIdOfCurrentEmployee = Convert.ToInt32(EmployeeId);

            if (App_MasterSettings_IsCloudApp==0)
            {
                IsFullAttRecalculation = true;
            }

            // Restores the global minimum gap between punches at the start of every call, because
            // the category block below may replace it. Example: with a global value of 3, employee
            // A's category sets 10 and A is calculated with 10. Employee B's category leaves the
            // setting at 0, so this line puts B back on 3 instead of inheriting A's 10.
            App_MasterSettings_MinDiffBetweenTwoPunch = App_MasterSettings_MinDiffBetweenTwoPunch2;

            DataGridDAL SQLProvider = new DataGridDAL(_tenantDbContext,objSessionSystemUser);

            DataTable dtLoc = new DataTable();
            DataRow dr;

            // If the employee has no entry, the else branch returns at once. Nothing is loaded,
            // calculated or deleted, and the table cleanup at the end of the method is not
            // reached.
            if (Master_DictionaryEmployeeDetails.TryGetValue(EmployeeIdOfCurrentEmployee, out dr))
            {
                // Nullable numbers in the master row fall back to 0 and nullable text to an empty
                // string, so a partly filled row still yields values. CategoryId is also kept in a
                // local because it builds the category filter below.
                int CategoryId = (dr["CategoryId"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["CategoryId"]);
                App_Employee_CategoryId =CategoryId;
                App_Employee_CompanyId = (dr["CompanyId"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["CompanyId"]);
                // There is no explicit DBNull check here. Convert.ToString on DBNull.Value returns
                // an empty string, so a missing device code ends up the same as the other blank
                // text fields.
                App_Employee_EmployeeCodeInDevice = Convert.ToString(dr["EmployeeCodeInDevice"]);
                App_Employee_DepartmentId = (dr["DepartmentId"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["DepartmentId"]);
                App_Employee_ShiftRotationMasterId = (dr["ShiftRotationMasterId"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["ShiftRotationMasterId"]);
                App_Employee_HolidayGroup = (dr["HolidayGroup"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["HolidayGroup"]);
                App_Employee_ShiftGroupId = (dr["ShiftGroupId"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["ShiftGroupId"]);
                // A missing assignment date becomes the fixed early date written in the code, not
                // DateTime.MinValue.
                App_Employee_ShiftPatternAssignedOn = (dr["ShiftPatternAssignedOn"] == DBNull.Value) ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dr["ShiftPatternAssignedOn"]);
                App_Employee_EmployeeName = (dr["EmployeeName"] == DBNull.Value) ? "" : Convert.ToString(dr["EmployeeName"]);
                App_Employee_EmployeeCode = (dr["EmployeeCode"] == DBNull.Value) ? "" : Convert.ToString(dr["EmployeeCode"]);

                

                // The filter text is built from the integer, so an employee without a category
                // looks up CategoryId=0. If several rows match, only the first one Select returns
                // is used.
                DataRow DRCategory = Master_CategoryDetails.Select("CategoryId="+ CategoryId).FirstOrDefault() ?? Master_CategoryDetails.NewRow();

                // When no category row matches, an empty row of the category table is read, so
                // every App_Category_ field takes its null default instead of keeping the value set
                // for the previous employee processed through the shared state.
                if (DRCategory!=null)
                {
                    // CategoryId is written again here with the same value that was already
                    // assigned from the master row.
                    App_Employee_CategoryId = CategoryId;
                    // MinOT is wrapped as a nullable int, but it is never null after this line
                    // because DBNull becomes 0.
                    App_Category_MinOT = new int?((DRCategory["MinOT"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["MinOT"]));
                    // Most flags in this block follow one rule. A DBNull value reads as false
                    // because the && stops before the conversion. Any other value goes through
                    // Convert.ToBoolean.
                    App_Category_IsMaxOT = (!(DRCategory["IsMaxOT"] == DBNull.Value)) && Convert.ToBoolean(DRCategory["IsMaxOT"]);

                    App_Category_SetMissedPunchStatus = (!(DRCategory["IsSetMissedPunchStatus"] == DBNull.Value)) && Convert.ToBoolean(DRCategory["IsSetMissedPunchStatus"]);
                    App_Category_SetMEStatus = (!(DRCategory["IsSetMEStatus"] == DBNull.Value)) && Convert.ToBoolean(DRCategory["IsSetMEStatus"]);

                    // This flag reverses that rule: the || makes DBNull read as true.
                    // IsCheckMissPunchForAll, IsMarkWOAHOAforLDur and IsUseHHmmss work the same
                    // way. On a category row whose values are all DBNull, these four come out true
                    // and the other flags come out false.
                    App_Category_IsConMissPunchInPrAb = (DRCategory["IsConMissPunchInPrAb"] == DBNull.Value) || Convert.ToBoolean(DRCategory["IsConMissPunchInPrAb"]);
                    App_Category_IsCheckTillLastOut = (!(DRCategory["IsCheckTillLastOut"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCheckTillLastOut"]));
                    App_Category_IsConLeaveInSandwitch = (!(DRCategory["IsConLeaveInSandwitch"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsConLeaveInSandwitch"]));
                    App_Category_IsConIntrPunchInBreak = !(DRCategory["IsConIntrPunchInBreak"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsConIntrPunchInBreak"]);
                    App_Category_IsMarkFullAInFullP = !(DRCategory["IsMarkFullAInFullP"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsMarkFullAInFullP"]);
                    // Numeric limits and minute thresholds use 0 when the category leaves them
                    // blank, so later code sees 0 rather than a missing value.
                    App_Category_MaxOT = (DRCategory["MaxOT"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["MaxOT"]);
                    App_Category_MaxComplianceFreeOT = (DRCategory["MaxComplianceFreeOT"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["MaxComplianceFreeOT"]);
                    App_Category_MaxProductionIncentive = (DRCategory["MaxProductionIncentive"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["MaxProductionIncentive"]);
                    App_Category_GraceTimeForLateComing = (DRCategory["GraceTimeForLateComing"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["GraceTimeForLateComing"]);
                    App_Category_GracetimeForEarlyGoing = (DRCategory["GracetimeForEarlyGoing"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["GracetimeForEarlyGoing"]);
                    App_Category_IsCalculateHalfForLessWorkDuration = !(DRCategory["IsCHalfForLessD"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCHalfForLessD"]);
                    App_Category_CalculateHalfForLessWorkDurationMins = (DRCategory["CHalfForLessDMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CHalfForLessDMins"]);
                    App_Category_IsCalculateAbsentWorkdurationisLessThan = !(DRCategory["IsCAbsentDisLessThan"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCAbsentDisLessThan"]);
                    App_Category_CalculateAbsentWorkdurationisLessThanMins = (DRCategory["CAbsentDisLessThanMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CAbsentDisLessThanMins"]);
                    App_Category_CalThreeFourLessDurationMins = (DRCategory["CalThreeFourLessDurationMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CalThreeFourLessDurationMins"]);
                    App_Category_ShortLeaveDurationMins = (DRCategory["ShortLeaveDuration"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["ShortLeaveDuration"]);
                    App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = !(DRCategory["IsCHalfForLessD_P"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCHalfForLessD_P"]);
                    App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = (DRCategory["CHalfForLessDMins_P"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CHalfForLessDMins_P"]);
                    App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = !(DRCategory["IsCAbsentDisLessThan_P"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCAbsentDisLessThan_P"]);
                    App_Category_IsCalThreeFourForLessDuration = !(DRCategory["IsCalThreeFourForLessDuration"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCalThreeFourForLessDuration"]);
                    App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = (DRCategory["CAbsentDisLessThanMins_P"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CAbsentDisLessThanMins_P"]);
                    // Only these two reads are wrapped. If either one throws, for example because
                    // the category table has no such column, the exception is discarded and the
                    // method continues. A throw on the first read also skips the second
                    // assignment.
                    try
                    {
                        App_Category_CalculateQuarterAbsentForLessWorkDurationMins = (DRCategory["CalQuarterForLessDurMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CalQuarterForLessDurMins"]);
                        App_Category_IsCalculateQuarterAbsentForLessWorkDuration = !(DRCategory["IsCaleQuarterLessDuration"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCaleQuarterLessDuration"]);
                    }
                    catch (Exception)
                    {
                    }
                    App_Category_LateDay = (DRCategory["LateDay"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["LateDay"]);
                    App_Category_MarkHalfDay_LateByMins = (DRCategory["MarkHalfDay_LateByMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["MarkHalfDay_LateByMins"]);
                    App_Category_MarkHalfDay_EarlyGoing=(DRCategory["MarkHalfDay_EarlyGoing"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["MarkHalfDay_EarlyGoing"]);

                    App_Category_IsConsiderFirstAndLastPunch = !(DRCategory["IsConsiderFirstAndLastPunch"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsConsiderFirstAndLastPunch"]);
                    // Convert.ToInt16 throws OverflowException for a stored value outside the
                    // short range. The P1P2 minutes, RoundOTtoNearestMins and Weekly_HO_OffMaxOT
                    // below are read the same way.
                    App_Category_OnOutDoorDutyPunchCountForPresent = (DRCategory["OnOutDoorDutyPunchCountForPresent"] != DBNull.Value) ? Convert.ToInt16(DRCategory["OnOutDoorDutyPunchCountForPresent"]) : 0;



                    App_Category_IsCheckMissPunchForAll = (DRCategory["IsCheckMissPunchForAll"] == DBNull.Value) || Convert.ToBoolean(DRCategory["IsCheckMissPunchForAll"]);
                    App_Category_IsNeglectLastInPunch = (!(DRCategory["IsNeglectLastInPunch"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsNeglectLastInPunch"]));
                    App_Category_IsConsiderEarlyComingPunch = (!(DRCategory["IsConsiderEarlyComingPunch"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsConsiderEarlyComingPunch"]));
                    App_Category_IsConsiderLateGoingPunch = (!(DRCategory["IsConsiderLateGoingPunch"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsConsiderLateGoingPunch"]));
                    App_Category_IsDeductBreakHourFromWorkDuration = (!(DRCategory["IsDeductBreakHourFromD"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeductBreakHourFromD"]));

                    App_Category_IsPrefixMarkWOAndHAbsent = !(DRCategory["IsPrefixMarkWOAndHAbsent"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsPrefixMarkWOAndHAbsent"]);
                    App_Category_IsSuffixMarkWOAndHAbsent = !(DRCategory["IsSuffixMarkWOAndHAbsent"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsSuffixMarkWOAndHAbsent"]);
                    App_Category_IsBothMarkWOAndHAbsent = !(DRCategory["IsBothMarkWOAndHAbsent"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsBothMarkWOAndHAbsent"]);

                    App_Category_IsMark = !(DRCategory["IsMark"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsMark"]);

                    App_Category_IsMarkHalfDay_LateBy = !(DRCategory["IsMarkHalfDay_LateBy"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsMarkHalfDay_LateBy"]);
                    App_Category_IsMarkHalfDay_EarlyGoing = !(DRCategory["IsMarkHalfDay_EarlyGoing"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsMarkHalfDay_EarlyGoing"]);
                    App_Category_ConsiderWP_HPInOT = !(DRCategory["ConsiderWP_HPInOT"] == DBNull.Value) && Convert.ToBoolean(DRCategory["ConsiderWP_HPInOT"]);
                    App_Category_IsDeductBreakDuInOTWOHP = (!(DRCategory["IsDeductBreakDuInOTWOHP"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeductBreakDuInOTWOHP"]));
                    #region Late, early and WO/HO present rules
					// These four flags follow the usual rule: DBNull reads as false.
					App_Category_IsCalLateEarlyForAbsent = (!(DRCategory["IsCalLateEarlyForAbsent"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCalLateEarlyForAbsent"]));
                    App_Category_IsCalLateEarlyForHalfPresent = (!(DRCategory["IsCalLateEarlyForHalfPresent"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCalLateEarlyForHalfPresent"]));
                    App_Category_IsMarkWOPHOP = !(DRCategory["IsMarkWOPHOP"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsMarkWOPHOP"]);
                    App_Category_IsMarkLaEaInWOHO = !(DRCategory["IsMarkLaEaInWOHO"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsMarkLaEaInWOHO"]);
                    #endregion Late, early and WO/HO present rules

                    // OTFormula, the weekly-off day fields, AbsentType and ForSinglePunch call
                    // ToString directly, so DBNull becomes an empty string. The two formula fields
                    // that follow fall back to the named default formula text instead.
                    App_Category_OTFormula = DRCategory["OTFormula"].ToString();
                    App_Category_WorkDurationFormula = (DRCategory["WorkDurationFormula"] == DBNull.Value) ? "Within Shift Worked Duration" : DRCategory["WorkDurationFormula"].ToString();
                    App_Category_TotalDurationFormula = (DRCategory["TotalDurationFormula"] == DBNull.Value) ? "WorkDuration+OT" : DRCategory["TotalDurationFormula"].ToString();

                    // The two weekly-off switches are booleans that default to false. The day
                    // fields next to them stay as plain text exactly as stored.
                    App_Category_IsWeeklyOff1 = (!(DRCategory["IsWeeklyOff1"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsWeeklyOff1"]));
                    App_Category_IsWeeklyOff2 = (!(DRCategory["IsWeeklyOff2"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsWeeklyOff2"]));
                    App_Category_WeeklyOff1Day = DRCategory["WeeklyOff1Day"].ToString();
                    App_Category_WeeklyOff2Day = DRCategory["WeeklyOff2Day"].ToString();
                    App_Category_WeeklyOff2days = DRCategory["WeeklyOff2days"].ToString();


                    App_Category_IsWeeklyOff1_ComplainceFree = (!(DRCategory["IsWeeklyOff1_ComplainceFree"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsWeeklyOff1_ComplainceFree"]));
                    App_Category_IsWeeklyOff2_ComplainceFree = (!(DRCategory["IsWeeklyOff2_ComplainceFree"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsWeeklyOff2_ComplainceFree"]));
                    // The compliance-free day fields check for DBNull explicitly and substitute an
                    // empty string, which is the same result the direct ToString calls above
                    // produce.
                    App_Category_WeeklyOff1Day_ComplainceFree = (DRCategory["WeeklyOff1Day_ComplainceFree"] == DBNull.Value) ? "" : DRCategory["WeeklyOff1Day_ComplainceFree"].ToString();
                    App_Category_WeeklyOff2Day_ComplainceFree = (DRCategory["WeeklyOff2Day_ComplainceFree"] == DBNull.Value) ? "" : DRCategory["WeeklyOff2Day_ComplainceFree"].ToString();
                    App_Category_WeeklyOff2days_ComplainceFree = (DRCategory["WeeklyOff2days_ComplainceFree"] == DBNull.Value) ? "" : DRCategory["WeeklyOff2days_ComplainceFree"].ToString();


                    App_Category_AbsentType = DRCategory["AbsentType"].ToString();



                    App_Category_ForSinglePunch = DRCategory["ForSinglePunch"].ToString();
                    // Text settings for leave deduction get a named default when unset. Most fall
                    // back to Half Day, the recurring type falls back to Daily Basis, and the
                    // absent-deduction pair below falls back to Full Day.
                    App_Category_DeductContiLateLeaveDay= (DRCategory["DeductContiLateLeaveDay"] == DBNull.Value) ? "Half Day" : Convert.ToString(DRCategory["DeductContiLateLeaveDay"]);
                    App_Category_LateEarlyRecurringType = (DRCategory["LateEarlyRecurringType"] == DBNull.Value) ? "Daily Basis" : Convert.ToString(DRCategory["LateEarlyRecurringType"]);
                    App_Category_DeductLateByLeaveDay = (DRCategory["DeductLateByLeaveDay"] == DBNull.Value) ? "Half Day" : Convert.ToString(DRCategory["DeductLateByLeaveDay"]);
                    App_Category_DeductEarlyByLeaveDay = (DRCategory["DeductEarlyByLeaveDay"] == DBNull.Value) ? "Half Day" : Convert.ToString(DRCategory["DeductEarlyByLeaveDay"]);

                    App_Category_AbsentLeaveDuductionType = (DRCategory["AbsentLeaveDuductionType"] == DBNull.Value) ? "Full Day" : Convert.ToString(DRCategory["AbsentLeaveDuductionType"]);
                    App_Category_AbsentLeaveDuductionFor = (DRCategory["AbsentLeaveDuductionFor"] == DBNull.Value) ? "Full Day" : Convert.ToString(DRCategory["AbsentLeaveDuductionFor"]);

                    // The half-day and full-day minute thresholds are read as shorts and default
                    // to 0 when unset.
                    App_Category_P1P2_HalfDayMins = (DRCategory["P1P2_HalfDayMins"] != DBNull.Value) ? Convert.ToInt16(DRCategory["P1P2_HalfDayMins"]) : 0;
                    App_Category_P1P2_FullDayMins = (DRCategory["P1P2_FullDayMins"] != DBNull.Value) ? Convert.ToInt16(DRCategory["P1P2_FullDayMins"]) : 0;

                    // The comp-off switches default to false. Their minute thresholds, read next,
                    // default to 0.
                    App_Category_IsCalculateHalfCompOff= !(DRCategory["IsCalculateHalfCompOff"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCalculateHalfCompOff"]);
                    App_Category_IsCalculateNoCompOff = !(DRCategory["IsCalculateNoCompOff"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCalculateNoCompOff"]);

                    App_Category_CalculateHalfCompOffMins = (DRCategory["CalculateHalfCompOffMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CalculateHalfCompOffMins"]);
                    App_Category_CalculateNoCompOffMins = (DRCategory["CalculateNoCompOffMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CalculateNoCompOffMins"]);
                    App_Category_IsRoundOTtoNearestHour = !(DRCategory["IsRoundOTtoNearestHour"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsRoundOTtoNearestHour"]);
                    App_Category_IsRoundDownOTtoNearestHour = !(DRCategory["IsRoundDownOTtoNearestHour"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsRoundDownOTtoNearestHour"]);
                    App_Category_IsRoundOTtoNearest = !(DRCategory["IsRoundOTtoNearest"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsRoundOTtoNearest"]);

                    App_Category_RoundOTtoNearestMins = (DRCategory["RoundOTtoNearestMins"] != DBNull.Value) ? Convert.ToInt16(DRCategory["RoundOTtoNearestMins"]) : 0;

                    App_Category_CalHalfCompOffNormalOTMins = (DRCategory["CalHalfCompOffNormalOTMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CalHalfCompOffNormalOTMins"]);
                    App_Category_CalNoCompOffNormalOTMins = (DRCategory["CalNoCompOffNormalOTMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CalNoCompOffNormalOTMins"]);
                    App_Category_IsCalHalfCompOffNormalOT = !(DRCategory["IsCalHalfCompOffNormalOT"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCalHalfCompOffNormalOT"]);
                    App_Category_IsCalNoCompOffNormalOT = !(DRCategory["IsCalNoCompOffNormalOT"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsCalNoCompOffNormalOT"]);
                    App_Category_IsAutoGrantCompOff = !(DRCategory["IsAutoGrantCompOff"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsAutoGrantCompOff"]);

                    App_Category_IsDeductCon_Le_Ab_LateByDays = !(DRCategory["IsDeductCon_Le_Ab_LateByDays"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeductCon_Le_Ab_LateByDays"]);
                    App_Category_IsDeduct_Le_Ab_LateByMins = !(DRCategory["IsDeduct_Le_Ab_LateByMins"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeduct_Le_Ab_LateByMins"]);
                    App_Category_IsDeduct_Le_Ab_EarlByMins = !(DRCategory["IsDeduct_Le_Ab_EarlByMins"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeduct_Le_Ab_EarlByMins"]);
                    App_Category_IsPerformSameConsecutiveLate = !(DRCategory["IsPerformSameConsecutiveLate"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsPerformSameConsecutiveLate"]);

                    // The recurring absent values are read as doubles, so fractional stored values
                    // survive. DBNull gives 0.
                    App_Category_RecurringLateAbsentValue = (DRCategory["RecurringLateAbsentValue"] == DBNull.Value) ? 0 : Convert.ToDouble(DRCategory["RecurringLateAbsentValue"]);
                    App_Category_RecurringEarlyAbsentValue = (DRCategory["RecurringEarlyAbsentValue"] == DBNull.Value) ? 0 : Convert.ToDouble(DRCategory["RecurringEarlyAbsentValue"]);
                    App_Category_IsPerformSameConsecutiveEarly = !(DRCategory["IsPerformSameConsecutiveEarly"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsPerformSameConsecutiveEarly"]);

                    App_Category_IsPerformSameConsecutiveLateInMins = !(DRCategory["IsPerformSameConsecutiveLateInMins"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsPerformSameConsecutiveLateInMins"]);
                    App_Category_IsPerformSameConsecutiveEarlyInMins = !(DRCategory["IsPerformSameConsecutiveEarlyInMins"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsPerformSameConsecutiveEarlyInMins"]);


                    // The deduction switches for consecutive-late, late-by and early-by default to
                    // false when unset.
                    App_Category_IsDeductContiLateLeave = !(DRCategory["IsDeductContiLateLeave"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeductContiLateLeave"]);
                    App_Category_IsDeductLateByLeave = !(DRCategory["IsDeductLateByLeave"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeductLateByLeave"]);
                    App_Category_IsDeductEarlyByLeave = !(DRCategory["IsDeductEarlyByLeave"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeductEarlyByLeave"]);

                    App_Category_IsAdjustLateComWithEarly = !(DRCategory["IsAdjustLateComWithEarly"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsAdjustLateComWithEarly"]);
                    App_Category_IsContiLateByWithEarlyBy = !(DRCategory["IsContiLateByWithEarlyBy"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsContiLateByWithEarlyBy"]);

                    App_Category_IsMarkWOAHOAforLDur = (DRCategory["IsMarkWOAHOAforLDur"] == DBNull.Value) || Convert.ToBoolean(DRCategory["IsMarkWOAHOAforLDur"]);
                    App_Category_IsUseHHmmss = (DRCategory["IsUseHHmmss"] == DBNull.Value) || Convert.ToBoolean(DRCategory["IsUseHHmmss"]);

                    App_Category_IsLateEarlyInStatus = (!(DRCategory["IsLateEarlyInStatus"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsLateEarlyInStatus"]));
                    App_Category_IsForwardContiLateNextMonth = (!(DRCategory["IsForwardContiLateNextMonth"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsForwardContiLateNextMonth"]));
                    App_Category_IsDSameDayForCLate = (!(DRCategory["IsDSameDayForCLate"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDSameDayForCLate"]));
                    App_Category_IsMarkLateEarlyOnWo = (!(DRCategory["IsMarkLateEarlyOnWo"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsMarkLateEarlyOnWo"]));

                    // The three leave-type slots and the LateFor count for consecutive-late
                    // deduction each default to 0 when unset.
                    App_Category_DeductContiLateLeaveType1 = (DRCategory["DeductContiLateLeaveType1"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductContiLateLeaveType1"]);
                    App_Category_DeductContiLateLeaveType2 = (DRCategory["DeductContiLateLeaveType2"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductContiLateLeaveType2"]);
                    App_Category_DeductContiLateLeaveType3 = (DRCategory["DeductContiLateLeaveType3"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductContiLateLeaveType3"]);

                    App_Category_DeductContiLateLeaveLateFor= (DRCategory["DeductContiLateLeaveLateFor"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductContiLateLeaveLateFor"]);


                    App_Category_DeductLateByLeaveType1 = (DRCategory["DeductLateByLeaveType1"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductLateByLeaveType1"]);
                    App_Category_DeductLateByLeaveType2 = (DRCategory["DeductLateByLeaveType2"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductLateByLeaveType2"]);
                    App_Category_CalculateNoCompOffMins = (DRCategory["CalculateNoCompOffMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CalculateNoCompOffMins"]);
                    App_Category_DeductLateByLeaveType3 = (DRCategory["DeductLateByLeaveType3"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductLateByLeaveType3"]);
                    App_Category_DeductLateByLeaveLateFor = (DRCategory["DeductLateByLeaveLateFor"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductLateByLeaveLateFor"]);

                    App_Category_DeductEarlyByLeaveType1 = (DRCategory["DeductEarlyByLeaveType1"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductEarlyByLeaveType1"]);
                    App_Category_FlexiShiftId = (DRCategory["FlexiShiftId"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["FlexiShiftId"]);


                    // The single-punch deduction settings follow the block's pattern: numeric
                    // slots default to 0, the day text defaults to Half Day, and the switch
                    // defaults to false.
                    App_Category_DeductSinglePunchLeaveType1 = (DRCategory["DeductSinglePunchLeaveType1"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductSinglePunchLeaveType1"]);
                    App_Category_DeductSinglePunchLeaveType2 = (DRCategory["DeductSinglePunchLeaveType2"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductSinglePunchLeaveType2"]);
                    App_Category_DeductSinglePunchLeaveType3 = (DRCategory["DeductSinglePunchLeaveType3"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductSinglePunchLeaveType3"]);
                    App_Category_DeductSinglePunchLeaveDay = (DRCategory["DeductSinglePunchLeaveDay"] == DBNull.Value) ? "Half Day" : Convert.ToString(DRCategory["DeductSinglePunchLeaveDay"]);
                    App_Category_IsDeductLeaveWhenSinglePunch = (!(DRCategory["IsDeductLeaveWhenSinglePunch"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeductLeaveWhenSinglePunch"]));


                    // The less-duration deduction slots default to 0, and the switch that enables
                    // them defaults to false.
                    App_Category_DeductLessDurationLeaveType1 = (DRCategory["DeductLessDurationLeaveType1"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductLessDurationLeaveType1"]);
                    App_Category_DeductLessDurationLeaveType2 = (DRCategory["DeductLessDurationLeaveType2"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductLessDurationLeaveType2"]);
                    App_Category_DeductLessDurationLeaveType3 = (DRCategory["DeductLessDurationLeaveType3"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductLessDurationLeaveType3"]);
                    App_Category_IsDeductLeaveWhenLessDurarion = (!(DRCategory["IsDeductLeaveWhenLessDurarion"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeductLeaveWhenLessDurarion"]));

                    App_Category_IsDeductLeaveForZeroDuration = (!(DRCategory["IsDeductLeaveForZeroDuration"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeductLeaveForZeroDuration"]));
                    
                    // The three absent-deduction slots default to 0 and pair with the
                    // absent-deduction type and target text read earlier.
                    App_Category_AbsentLeaveDuduction1 = (DRCategory["AbsentLeaveDuduction1"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["AbsentLeaveDuduction1"]);
                    App_Category_AbsentLeaveDuduction2 = (DRCategory["AbsentLeaveDuduction2"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["AbsentLeaveDuduction2"]);
                    App_Category_AbsentLeaveDuduction3 = (DRCategory["AbsentLeaveDuduction3"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["AbsentLeaveDuduction3"]);

                    App_Category_CalHalfCompOffNormalOTMins = (DRCategory["CalHalfCompOffNormalOTMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CalHalfCompOffNormalOTMins"]);
                    App_Category_CalNoCompOffNormalOTMins = (DRCategory["CalNoCompOffNormalOTMins"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["CalNoCompOffNormalOTMins"]);

                    App_Category_DeductEarlyByLeaveType2 = (DRCategory["DeductEarlyByLeaveType2"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductEarlyByLeaveType2"]);
                    App_Category_DeductEarlyByLeaveType3 = (DRCategory["DeductEarlyByLeaveType3"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductEarlyByLeaveType3"]);
                    App_Category_DeductEarlyByLeaveEarlyFor =(DRCategory["DeductEarlyByLeaveEarlyFor"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductEarlyByLeaveEarlyFor"]);

                    // The number of days allowed for adjusting late coming against early going
                    // defaults to 0 when unset.
                    App_Category_AdjustLateComWithEarlyDays = (DRCategory["AdjustLateComWithEarlyDays"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["AdjustLateComWithEarlyDays"]);
                    
                    App_Category_IsDeductCon_Le_Ab_EarlyByDays = !(DRCategory["IsDeductCon_Le_Ab_EarlyByDays"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeductCon_Le_Ab_EarlyByDays"]);
                    App_Category_IsMarkConEarly = (!(DRCategory["IsMarkConEarly"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsMarkConEarly"]));
                    App_Category_IsDeductContiEarlyLeave = (!(DRCategory["IsDeductContiEarlyLeave"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDeductContiEarlyLeave"]));

                    // Both of these switches follow the usual rule, so DBNull reads as false.
                    App_Category_IsMoreThan24Hours = (!(DRCategory["IsMoreThan24Hours"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsMoreThan24Hours"]));

                    App_Category_IsAutoRejectLeave = (!(DRCategory["IsAutoRejectLeave"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsAutoRejectLeave"]));

                    App_Category_AbsentTypeConEarly = (DRCategory["AbsentTypeConEarly"] == DBNull.Value) ? "Half Day" : Convert.ToString(DRCategory["AbsentTypeConEarly"]);
                    // ConEarlyDay is the only numeric setting in this block that defaults to 1
                    // instead of 0 when unset.
                    App_Category_ConEarlyDay = (DRCategory["ConEarlyDay"] == DBNull.Value) ? 1 : Convert.ToInt32(DRCategory["ConEarlyDay"]);

                    // ShiftId, like FlexiShiftId above, is 0 when the category names none.
                    App_Category_ShiftId = (DRCategory["ShiftId"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["ShiftId"]);
                    App_Category_IsOTApprovalRequired = (!(DRCategory["IsOTApprovalRequired"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsOTApprovalRequired"]));
                    App_Category_IsWOP_HOPApprovalRequired = (!(DRCategory["IsWOP_HOPApprovalRequired"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsWOP_HOPApprovalRequired"]));

                    // The consecutive-early deduction mirrors the consecutive-late settings: the
                    // day text defaults to Half Day and every numeric slot defaults to 0.
                    App_Category_DeductContiEarlyLeaveDay = (DRCategory["DeductContiEarlyLeaveDay"] == DBNull.Value) ? "Half Day" : Convert.ToString(DRCategory["DeductContiEarlyLeaveDay"]);
                    App_Category_DeductContiEarlyLeaveType1 = (DRCategory["DeductContiEarlyLeaveType1"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductContiEarlyLeaveType1"]);
                    App_Category_DeductContiEarlyLeaveType2 = (DRCategory["DeductContiEarlyLeaveType2"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductContiEarlyLeaveType2"]);
                    App_Category_DeductContiEarlyLeaveType3 = (DRCategory["DeductContiEarlyLeaveType3"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductContiEarlyLeaveType3"]);
                    App_Category_DeductContiEarlyLeaveEarlyFor = (DRCategory["DeductContiEarlyLeaveEarlyFor"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["DeductContiEarlyLeaveEarlyFor"]);

                    // The minimum allowed out duration defaults to 0 when unset.
                    App_Category_MinAllowedOutDuration = (DRCategory["MinAllowedOutDuration"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["MinAllowedOutDuration"]);


                    // The penalty switches each default to false, so a category that leaves them
                    // blank applies none of them.
                    App_Category_IsDailyLateByMinsInPenalty = (!(DRCategory["IsDailyLateByMinsInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDailyLateByMinsInPenalty"]));
                    App_Category_IsDailyEarlyByMinsInPenalty = (!(DRCategory["IsDailyEarlyByMinsInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsDailyEarlyByMinsInPenalty"]));
                    App_Category_IsContiLateInPenalty = (!(DRCategory["IsContiLateInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsContiLateInPenalty"]));
                    App_Category_IsContiEarlyInPenalty = (!(DRCategory["IsContiEarlyInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsContiEarlyInPenalty"]));
                    App_Category_IsShiftMarkAfterInPenalty = (!(DRCategory["IsShiftMarkAfterInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsShiftMarkAfterInPenalty"]));
                    App_Category_IsShiftMarkAfterInPenalty = (!(DRCategory["IsShiftMarkAfterInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsShiftMarkAfterInPenalty"]));
                    App_Category_IsHalfPresentLessDInPenalty = (!(DRCategory["IsHalfPresentLessDInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsHalfPresentLessDInPenalty"]));
                    App_Category_IsAbsentLessDInPenalty = (!(DRCategory["IsAbsentLessDInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsAbsentLessDInPenalty"]));
                    App_Category_IsHalfPresentLRecInPenalty = (!(DRCategory["IsHalfPresentLRecInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsHalfPresentLRecInPenalty"]));
                    App_Category_IsAbsentLRecInPenalty = (!(DRCategory["IsAbsentLRecInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsAbsentLRecInPenalty"]));
                    App_Category_IsHalfPresentERecInPenalty = (!(DRCategory["IsHalfPresentERecInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsHalfPresentERecInPenalty"]));
                    App_Category_IsAbsentERecInPenalty = (!(DRCategory["IsAbsentERecInPenalty"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsAbsentERecInPenalty"]));

                    // ExcludeLateEarlyOnWOHO and IsRestrictPrefixSuffixMonthWise are plain
                    // switches that default to false.
                    App_Category_ExcludeLateEarlyOnWOHO = (!(DRCategory["ExcludeLateEarlyOnWOHO"] == DBNull.Value) && Convert.ToBoolean(DRCategory["ExcludeLateEarlyOnWOHO"]));

                    App_Category_IsRestrictPrefixSuffixMonthWise = (!(DRCategory["IsRestrictPrefixSuffixMonthWise"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsRestrictPrefixSuffixMonthWise"]));

                    // The weekly-off and holiday OT cap switch defaults to false and its minute
                    // value defaults to 0.
                    App_Category_IsWeeklyOff_HO_MaxOT = (!(DRCategory["IsWeeklyOff_HO_MaxOT"] == DBNull.Value) && Convert.ToBoolean(DRCategory["IsWeeklyOff_HO_MaxOT"]));
                    App_Category_Weekly_HO_OffMaxOT = (DRCategory["Weekly_HO_OffMaxOT"] != DBNull.Value) ? Convert.ToInt16(DRCategory["Weekly_HO_OffMaxOT"]) : 0;
                    // A positive category value replaces the global minimum gap that was restored
                    // at the top of the method. A value of 0, a negative value or DBNull leaves
                    // the global value in place. Example: with a global value of 3, a category
                    // value of 10 gives 10 for this employee, while a category value of 0 keeps 3.
                    int MinDiffBetweenTwoPunch = (DRCategory["MinDiffBetweenTwoPunch"] == DBNull.Value) ? 0 : Convert.ToInt32(DRCategory["MinDiffBetweenTwoPunch"]);
                    if (MinDiffBetweenTwoPunch > 0)
                    {
                        App_MasterSettings_MinDiffBetweenTwoPunch = MinDiffBetweenTwoPunch;
                    }
                }

                // Convert.ToDateTime parses with the current culture, and .Date drops any time
                // part so the loop compares whole days. If FromDate is later than ToDate, the loop
                // body never runs, but the table load and the final cleanup still happen.
                DateTime FomDateDateTime = Convert.ToDateTime(FromDate).Date;
                DateTime toDate = Convert.ToDateTime(ToDate).Date;
                // Runs once for the whole range, before any day is handled. It receives the device
                // code that was set from the master row above, so it must come after the employee
                // fields are filled.
                LoadEmployeeWiseDataTableFromDictionary(FromDate, ToDate, Convert.ToInt32(EmployeeId), App_Employee_EmployeeCodeInDevice, CloudAccountName);
                // The month totals are reset once per call, not once per day, so any late or early
                // minutes gathered while the days are processed start from zero for each employee
                // run.
                LateByMonthMins = 0;
                EarlyByMonthMins = 0;
                // Each pass handles one calendar day. Every path through the body, including the
                // skip branch, moves the date forward by exactly one day.
                while (FomDateDateTime <= toDate)
                {
                    // Both dates use the yyyy-MM-dd form, which is used for the in-memory filters
                    // and for the date literals in the delete statements.
                    String CurrentDate = FomDateDateTime.ToString("yyyy-MM-dd");
                    String PreviousDate = FomDateDateTime.AddDays(-1).ToString("yyyy-MM-dd");
                    // FirstOrDefault gives null when the loaded logs have no row for the day, so a
                    // missing day does not throw. These shared row fields are overwritten on every
                    // pass before that day's calculation runs.
                    objCurrentDateAttendanceLogRow = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + CurrentDate + "'").FirstOrDefault();
                    // On the first day of the range this looks up the day before FromDate. It
                    // finds a row only if the loaded log table contains that earlier day.
                    objPreviousDateAttendanceLogRow = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + PreviousDate + "'").FirstOrDefault();

                    // Matches an override whose period covers the day at both ends. Example: an
                    // override running from day 10 to day 12 matches days 10, 11 and 12. When
                    // periods overlap, the first matching row wins.
                    DataRow dRcurrentDateOverride = Employee_EmployeeOverrideAttendance.Where(p => Convert.ToDateTime(p["AttendanceDate"]) <= Convert.ToDateTime(FomDateDateTime)
                    && Convert.ToDateTime(FomDateDateTime) <= Convert.ToDateTime(p["ToDate"])).FirstOrDefault();


                    // The same master row is checked on every pass; only the date it is compared
                    // against changes.
                    DataRow dREmployee = dr;

                    // The status, DOR and DOJ checks each run when that value is non-null.
                    if(dREmployee != null)
                    {
                        // The day is skipped when the record is inactive (status 0), falls after
                        // the DOR date, or falls before the DOJ date.
                        if ((dREmployee["RecordStatus"] != DBNull.Value && Convert.ToInt32(dREmployee["RecordStatus"]) == 0)
                            || (dREmployee["DOR"] != DBNull.Value && Convert.ToDateTime(dREmployee["DOR"]).Date < FomDateDateTime.Date)
                            || (dREmployee["DOJ"] != DBNull.Value && Convert.ToDateTime(dREmployee["DOJ"]).Date > FomDateDateTime.Date))
                        {
                            // Stored attendance is deleted only when a log row for the day was
                            // loaded. Without one, the day is skipped with nothing removed.
                            if (objCurrentDateAttendanceLogRow != null)
                            {
                                System.Text.StringBuilder SbQry = new System.Text.StringBuilder();

                                // The date is wrapped in # delimiters, and every delete statement
                                // in this method uses the same form.
                                SbQry.Append("delete from PreserveEmployeeAttendance where AttendanceDate=#")
                                .Append(CurrentDate)
                                .Append("# and EmployeeId=").Append(EmployeeIdOfCurrentEmployee);

                                Strsql = SbQry.ToString();

                                eTime_ExecuteNonQuery(Strsql, CloudAccountName);

                                // Chooses between the single attendance table and a per-month
                                // table. The month suffix uses M_yyyy, so month 3 gives
                                // AttendanceLogs_3_ followed by the four-digit year, and month 11
                                // gives AttendanceLogs_11_ followed by the year.
                                if (App_MasterSettings_IsSingleAttTable)
                                {
                                    Strsql = "delete from AttendanceLogs where AttendanceDate=#" + CurrentDate + "# and EmployeeId=" + EmployeeIdOfCurrentEmployee;
                                }
                                else
                                {
                                    Strsql = "delete from " + ("AttendanceLogs_" + Convert.ToDateTime(CurrentDate).ToString("M_yyyy")) + " where AttendanceDate=#" + CurrentDate + "# and EmployeeId=" + EmployeeIdOfCurrentEmployee;
                                }

                                eTime_ExecuteNonQueryWithTryCatch(Strsql, CloudAccountName);
                            }

                            // The date must be advanced before continue. Without this step the
                            // loop would revisit the same skipped day forever.
                            FomDateDateTime = FomDateDateTime.AddDays(1);
                            continue;
                        }
                    }


                    // There are three cases. With no override covering the day, the day is
                    // calculated. With an override but no loaded log row, the preserved row is
                    // removed first and then the day is calculated. With both an override and a
                    // log row, neither branch runs, so the existing log for that day is left as it
                    // is.
                    if (dRcurrentDateOverride == null)
                    {
                        CalculateAttendanceByEmployeeId(EmployeeId, App_Employee_EmployeeCodeInDevice, CurrentDate, CloudAccountName);
                    }
                    else  if (dRcurrentDateOverride != null && objCurrentDateAttendanceLogRow==null)
                    {
                        // Clears any preserved attendance for the day before recalculating, so the
                        // new calculation starts without it.
                        Strsql = "delete from PreserveEmployeeAttendance where AttendanceDate=#" + CurrentDate + "# and EmployeeId=" + EmployeeIdOfCurrentEmployee;
                        eTime_ExecuteNonQuery(Strsql, CloudAccountName);
                        CalculateAttendanceByEmployeeId(EmployeeId, App_Employee_EmployeeCodeInDevice, CurrentDate, CloudAccountName);
                    }

                    // Moves to the next day. This is the normal path's counterpart of the advance
                    // in the skip branch.
                    FomDateDateTime = FomDateDateTime.AddDays(1);

                }
                dtLoc.Dispose();

            }
            else
            {
                // This early exit bypasses the table cleanup below, because no employee tables
                // were loaded for this call.
                return;
            }

            // Runs only after an employee was found and the whole day loop has finished, so the
            // employee tables stay loaded for every day of the range.
            DispostEmployeeDataTables();
        }
    }
}
