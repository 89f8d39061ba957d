/*
 * Stores, checks and evaluates payroll formula expressions held in the PRoll_Formula table for one
 * tenant. The insert, update and delete methods enforce unique formula names, block deletion of a
 * formula that any salary structure head uses, and refuse updates while any month of the current
 * April-to-March year is locked. VerifyFormula swaps every known placeholder for a sample value,
 * mostly 1, and then runs the text through NCalc with the custom Min, Max and SOIf handlers. A
 * syntax error therefore comes back as a failure message. The two validation methods use the
 * placeholder list from GetAllComponentForClaculateWhilePayrollProcess to find formulas that need
 * the calculate-while-payroll-process flag. Each database method closes the base class connection
 * in a finally block, so no method leaves it open for the next call.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Configuration;
using eTimeMate_Library.Data_Access_Layler;
using NCalc;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Gets its connection and query helpers (ConnctToDBSQLClientWeb, OpenConnection,
    /// CloseConnection and the SmartOfficePayroll_* calls) from DatabaseGlobal, which the
    /// constructor hands the tenant to.
    /// </summary>
    public class FormulaManagement : DatabaseGlobal
    {

        /// <summary>
        /// The tenant and the session user are kept so that methods can build the other data-access
        /// classes (salary heads, grid lookups, daily wages, payroll months) per call, against the
        /// same tenant.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;

        private AuditLogManagement objAuditLogManagement;
      
        /// <summary>
        /// The base constructor gets the same tenant, so this class's own queries and the helper
        /// objects it creates later all run against one tenant database.
        /// </summary>
        public FormulaManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser)
             : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Inserts a formula only if no row already has the same FormulaName. A duplicate throws
        /// before the INSERT runs, and the connection is closed either way.
        /// </summary>
        public void AddFormula(Formula objFormula)
        {
            try
            {
                // This connection is passed straight to the SqlCommands below. Both commands share
                // it, and CloseConnection in the finally block releases it.
                SqlConnection con = ConnctToDBSQLClientWeb();

                // Check if FormulaName already exists
                string checkQuery = "SELECT COUNT(*) FROM PRoll_Formula WHERE FormulaName = @FormulaName";
                using (SqlCommand cmd = new SqlCommand(checkQuery, con))
                {
                    cmd.Parameters.AddWithValue("@FormulaName", objFormula.FormulaName);
                    // COUNT(*) always returns one integer row, so the cast to int is safe even
                    // when the table is empty. Any count above zero means the name is taken.
                    int count = (int)cmd.ExecuteScalar();
                    if (count > 0)
                    {
                        throw new Exception("FormulaName already exists., 18, 0");
                    }
                }

                // Insert new formula
                string insertQuery = @"INSERT INTO PRoll_Formula (FormulaName, Expression, Component) 
                             VALUES (@FormulaName, @Expression, @Component)";
                // The Component column is filled from SelectedComponents here, while UpdateFormula
                // writes objFormula.Component into the same column.
                using (SqlCommand cmd = new SqlCommand(insertQuery, con))
                {
                    cmd.Parameters.AddWithValue("@FormulaName", objFormula.FormulaName);
                    cmd.Parameters.AddWithValue("@Expression", objFormula.Expression);
                    cmd.Parameters.AddWithValue("@Component", objFormula.SelectedComponents);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                // Runs on success, on the duplicate-name exception and on any SQL error, so the
                // shared connection never stays open after this method.
                CloseConnection();
            }
        }

        /// <summary>
        /// Builds a fixed list of placeholder tokens that are only known during payroll processing.
        /// The validation methods look for each Text as a substring of a formula expression.
        /// Because every token keeps its braces, "{DailyOT}" does not match inside "{DailyOT1}".
        /// </summary>
        public List<SelectListItem> GetAllComponentForClaculateWhilePayrollProcess()
        {
            List<SelectListItem> obj = new List<SelectListItem>();

            // Text and Value are the same token string. The matching code reads only Text, so a
            // new entry needs the exact braced spelling used in expressions.
            obj.Add(new SelectListItem { Text = "{TotalPayDays}", Value = "{TotalPayDays}" });
            obj.Add(new SelectListItem { Text = "{TotalPresentDays}", Value = "{TotalPresentDays}" });
            obj.Add(new SelectListItem { Text = "{TotalPenaltyDays}", Value = "{TotalPenaltyDays}" });
            obj.Add(new SelectListItem { Text = "{TotalSalaryCalendarDays}", Value = "{TotalSalaryCalendarDays}" });
            obj.Add(new SelectListItem { Text = "{TotalActualSalaryCalendarDays}", Value = "{TotalActualSalaryCalendarDays}" });

            obj.Add(new SelectListItem { Text = "{TotalDurationWorkedHours}", Value = "{TotalDurationWorkedHours}" });
            obj.Add(new SelectListItem { Text = "{DurationWorkedHours}", Value = "{DurationWorkedHours}" });

            obj.Add(new SelectListItem { Text = "{TotalDurationWorkedHourPart}", Value = "{TotalDurationWorkedHourPart}" });
            obj.Add(new SelectListItem { Text = "{TotalDurationWorkedMinutePart}", Value = "{TotalDurationWorkedMinutePart}" });
            obj.Add(new SelectListItem { Text = "{DurationWorkedHourPart}", Value = "{DurationWorkedHourPart}" });
            obj.Add(new SelectListItem { Text = "{DurationWorkedMinutePart}", Value = "{DurationWorkedMinutePart}" });

            obj.Add(new SelectListItem { Text = "{DailyTotalDurationWorkedHourPart}", Value = "{DailyTotalDurationWorkedHourPart}" });
            obj.Add(new SelectListItem { Text = "{DailyTotalDurationWorkedMinutePart}", Value = "{DailyTotalDurationWorkedMinutePart}" });
            obj.Add(new SelectListItem { Text = "{DailyDurationWorkedHourPart}", Value = "{DailyDurationWorkedHourPart}" });
            obj.Add(new SelectListItem { Text = "{DailyDurationWorkedMinutePart}", Value = "{DailyDurationWorkedMinutePart}" });



            obj.Add(new SelectListItem { Text = "{TotalHolidayGroupHolidayCount}", Value = "{TotalHolidayGroupHolidayCount}" });
            obj.Add(new SelectListItem { Text = "{TotalHolidayGroupHolidayCountSalaryCalendar}", Value = "{TotalHolidayGroupHolidayCountSalaryCalendar}" });


            obj.Add(new SelectListItem { Text = "{TotalLateCountAfterGraceTime}", Value = "{TotalLateCountAfterGraceTime}" });
            obj.Add(new SelectListItem { Text = "{TotalMissedPunchCount}", Value = "{TotalMissedPunchCount}" });

            obj.Add(new SelectListItem { Text = "{TotalPaidLeaveTaken}", Value = "{TotalPaidLeaveTaken}" });
            obj.Add(new SelectListItem { Text = "{PTGross}", Value = "{PTGross}" });

            obj.Add(new SelectListItem { Text = "{TotalLOPLeaveTaken}", Value = "{TotalLOPLeaveTaken}" });

            obj.Add(new SelectListItem { Text = "{TotalAbsentDays}", Value = "{TotalAbsentDays}" });
            obj.Add(new SelectListItem { Text = "{CanteenEmployeeContri}", Value = "{CanteenEmployeeContri}" });
            obj.Add(new SelectListItem { Text = "{CanteenEmployerContri}", Value = "{CanteenEmployerContri}" });

            obj.Add(new SelectListItem { Text = "{TotalPTGrossamount}", Value = "{TotalPTGrossamount}" });

            obj.Add(new SelectListItem { Text = "{TotalPresentWithoutWOPCount}", Value = "{TotalPresentWithoutWOPCount}" });
            obj.Add(new SelectListItem { Text = "{TotalPaidHolidaysWithPresentCount}", Value = "{TotalPaidHolidaysWithPresentCount}" });
            obj.Add(new SelectListItem { Text = "{TotalPaidHolidaysWithoutPresentCount}", Value = "{TotalPaidHolidaysWithoutPresentCount}" });

            obj.Add(new SelectListItem { Text = "{TotalWeekOffCount}", Value = "{TotalWeekOffCount}" });
            obj.Add(new SelectListItem { Text = "{TotalWeekOffwithoutPaidLeaveCount}", Value = "{TotalWeekOffwithoutPaidLeaveCount}" });
            obj.Add(new SelectListItem { Text = "{TotalHolidayWithoutPaidLeaveCount}", Value = "{TotalHolidayWithoutPaidLeaveCount}" });
            obj.Add(new SelectListItem { Text = "{TotalPaidHolidaysCount}", Value = "{TotalPaidHolidaysCount}" });
            obj.Add(new SelectListItem { Text = "{TotalWeekOffPresentCount}", Value = "{TotalWeekOffPresentCount}" });
            obj.Add(new SelectListItem { Text = "{TotalWeekOffWithoutPresentCount}", Value = "{TotalWeekOffWithoutPresentCount}" });
            obj.Add(new SelectListItem { Text = "{TotalLOPArrearDays}", Value = "{TotalLOPArrearDays}" });
            obj.Add(new SelectListItem { Text = "{TotalLateCount}", Value = "{TotalLateCount}" });
            obj.Add(new SelectListItem { Text = "{TotalLateByMins}", Value = "{TotalLateByMins}" });
            obj.Add(new SelectListItem { Text = "{TotalEarlyByMins}", Value = "{TotalEarlyByMins}" });
            obj.Add(new SelectListItem { Text = "{TotalEarlyCount}", Value = "{TotalEarlyCount}" });

            obj.Add(new SelectListItem { Text = "{ActualSalaryCalendarDays}", Value = "{ActualSalaryCalendarDays}" });
            obj.Add(new SelectListItem { Text = "{ShiftRosterWeeklyOff}", Value = "{ShiftRosterWeeklyOff}" });
            obj.Add(new SelectListItem { Text = "{ShiftRosterWeeklyOffSalaryCalendayDays}", Value = "{ShiftRosterWeeklyOffSalaryCalendayDays}" });


            obj.Add(new SelectListItem { Text = "{SalaryCalendarDays}", Value = "{SalaryCalendarDays}" });
            obj.Add(new SelectListItem { Text = "{SalaryPayDays}", Value = "{SalaryPayDays}" });
            obj.Add(new SelectListItem { Text = "{AbsentDays}", Value = "{AbsentDays}" });
            obj.Add(new SelectListItem { Text = "{PresentDays}", Value = "{PresentDays}" });
            obj.Add(new SelectListItem { Text = "{DailyMissedPunch}", Value = "{DailyMissedPunch}" });
            obj.Add(new SelectListItem { Text = "{DailyLateByMins}", Value = "{DailyLateByMins}" });
            obj.Add(new SelectListItem { Text = "{DailyEarlyByMins}", Value = "{DailyEarlyByMins}" });
            obj.Add(new SelectListItem { Text = "{DailyUnitProduced}", Value = "{DailyUnitProduced}" });
            obj.Add(new SelectListItem { Text = "{DailyPresent}", Value = "{DailyPresent}" });
            obj.Add(new SelectListItem { Text = "{DailyAbsent}", Value = "{DailyAbsent}" });
            obj.Add(new SelectListItem { Text = "{DailyWeeklyOff}", Value = "{DailyWeeklyOff}" });

            obj.Add(new SelectListItem { Text = "{DailyHoliday}", Value = "{DailyHoliday}" });
            obj.Add(new SelectListItem { Text = "{DailyLeaveStatus}", Value = "{DailyLeaveStatus}" });
            obj.Add(new SelectListItem { Text = "{DailyOT}", Value = "{DailyOT}" });
            obj.Add(new SelectListItem { Text = "{DailyOT1}", Value = "{DailyOT1}" });
            obj.Add(new SelectListItem { Text = "{DailyOT2}", Value = "{DailyOT2}" });
            obj.Add(new SelectListItem { Text = "{DailyOT3}", Value = "{DailyOT3}" });
            obj.Add(new SelectListItem { Text = "{DailyTotalDuration}", Value = "{DailyTotalDuration}" });
            obj.Add(new SelectListItem { Text = "{ShiftDuration}", Value = "{ShiftDuration}" });

            return obj;

        }

        /// <summary>
        /// Lists every active salary structure head that uses this formula as a Formula-type
        /// calculation but is not flagged IsCalOnPayrollProcess even though the expression contains
        /// a payroll-time token. It returns one line per such head, or an empty string when
        /// FormulaId is zero or negative or nothing is found.
        /// </summary>
        public string ValidatePayrollComponent_CalculateWhilePayrollProcess(int FormulaId, string FormulaExpression)
        {
            StringBuilder outpu = new StringBuilder();
            if (FormulaId > 0)
            {
                // Only heads whose ValidTo is today or later are checked. The date is written in
                // yyyy-MM-dd form between # marks, and FormulaId is an int, so the concatenated
                // text holds only digits for it.
                string selectQuery = @"SELECT PRoll_SalaryStructureHeads.CalcType,PRoll_SalaryStructureHeads.FormulaId,PRoll_SalaryStructureHeads.IsCalOnPayrollProcess,PRoll_SalaryStructure.SalaryStructureName,PRoll_SalaryHeads.SalaryHeadName FROM (PRoll_SalaryStructureHeads INNER JOIN PRoll_SalaryStructure ON PRoll_SalaryStructureHeads.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId) INNER JOIN PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId  where ValidTo>=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# and PRoll_SalaryStructureHeads.FormulaId=" + FormulaId.ToString();

                DataTable objDt = SmartOfficePayroll_ReturnDataTable(selectQuery);
                // The token list is built once, outside the row loop, and reused for every head
                // row.
                List<SelectListItem> lstComponents = GetAllComponentForClaculateWhilePayrollProcess();
                foreach (DataRow dr in objDt.Rows)
                {
                    string CalcType = dr["CalcType"].ToString();
                    // A NULL flag counts as false, so such a head is reported whenever its formula
                    // contains a payroll-time token.
                    bool IsCalOnPayrollProcess = dr["IsCalOnPayrollProcess"] != DBNull.Value && Convert.ToBoolean(dr["IsCalOnPayrollProcess"]);

                    string SalaryStructureName = dr["SalaryStructureName"].ToString();
                    string SalaryHeadName = dr["SalaryHeadName"].ToString();

                    // The FormulaId > 0 test repeats the outer guard. CalcType must be exactly
                    // "Formula", matched case-sensitively.
                    if (CalcType == "Formula" && FormulaId > 0)
                    {
                        // Example: with expression "{Basic}*{TotalPayDays}/30" and the flag false,
                        // the first matching token is {TotalPayDays}, so one line naming that
                        // head, structure and token is appended.
                        foreach (SelectListItem si in lstComponents)
                        {
                            // Matching uses Text, not Value.
                            if (FormulaExpression.Contains(si.Text) && !IsCalOnPayrollProcess)

                            {
                                outpu.AppendLine("Mark Calculate while payroll Process for SalaryHead -" + SalaryHeadName + " and SalaryStructureName-" + SalaryStructureName + " and Component Name-" + si.Text);
                                // Stops after the first matching token, so each head row adds at
                                // most one line even if several tokens appear.
                                break;
                            }

                        }
                    }

                }

            }
            // Lines are joined by AppendLine, so a non-empty result ends with a newline.
            return outpu.ToString();
        }

        /// <summary>
        /// Single-head version of the check above. The caller supplies CalcType and the flag, and
        /// only the expression is read from the database. It returns a fixed message on the first
        /// payroll-time token found, or an empty string.
        /// </summary>
        public string ValidatePayrollComponent_CalculateWhilePayrollProcessByFormulaId(string CalcType, int FormulaId, bool IsCalOnPayrollProcess)
        {

            // The expression is loaded before CalcType is tested, so a database call happens even
            // for heads that are not formula-based.
            string FormulaExpression = GetFormulaExpressionByFormulaId(FormulaId);
            List<SelectListItem> lstComponents = GetAllComponentForClaculateWhilePayrollProcess();
            if (CalcType == "Formula" && FormulaId > 0)
            {
                foreach (SelectListItem si in lstComponents)
                {
                    // Returns as soon as one token matches. With the flag true, no token can
                    // produce the message.
                    if (FormulaExpression.Contains(si.Text) && !IsCalOnPayrollProcess)
                        return "Mark Component as Calculate While Payroll Process";
                }
            }
            return "";
        }

        /// <summary>
        /// Evaluates the text with NCalc as given. No custom function handlers are attached here,
        /// so Min, Max and SOIf calls get NCalc's own handling instead of the handlers below.
        /// Placeholders are not substituted either.
        /// </summary>
        public string EvaluateFormula(string FormulaExpression)
        {
            NCalc.Expression expression = new NCalc.Expression(FormulaExpression);
            object result = expression.Evaluate();
            return result.ToString();
        }


        /// <summary>
        /// Checks that a formula is well formed by turning it into a plain NCalc expression and
        /// evaluating it once. The tuple holds a message, a success flag and the expression after
        /// substitution. A thrown error becomes a failure tuple, never an exception to the caller.
        /// </summary>
        public Tuple<string, bool, string> VerifyFormula(string FormulaExpression, string Components)
        {
            Tuple<string, bool, string> output;

            // This default is overwritten in both the success and the catch branches. It only
            // guarantees that output is assigned.
            output = Tuple.Create("Formula Verified Successfully", true, "");


            try
            {



                // Components is a '$'-separated list, and only pieces containing the text
                // "Component" are replaced by 1. Example: "Component{HRA}$x" replaces
                // "Component{HRA}" and ignores "x". A null Components throws inside the try and is
                // returned as a failure.
                foreach (string Component in Components.Split('$'))
                {
                    if (Component.Contains("Component"))
                    {
                        FormulaExpression = FormulaExpression.Replace(Component, "1");
                    }
                }

                SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                DataTable dtSalaryHead = objSalaryHeadManagement.GetAllSalaryHeads();


                // TotalEarned{Head} must be replaced before Earned{Head}. Earned{Basic} is a
                // substring of TotalEarned{Basic}, so the other order would leave "Total1" and
                // fail evaluation.
                foreach (DataRow drSH in dtSalaryHead.Rows)
                {
                    string SalaryHeadName = "TotalEarned{" + drSH["SalaryHeadName"].ToString() + "}";
                    FormulaExpression = FormulaExpression.Replace(SalaryHeadName, "1");
                }

                // Runs after the TotalEarned pass, so only standalone Earned{Head} occurrences
                // remain to be replaced.
                foreach (DataRow drSH in dtSalaryHead.Rows)
                {
                    string SalaryHeadName = "Earned{" + drSH["SalaryHeadName"].ToString() + "}";
                    FormulaExpression = FormulaExpression.Replace(SalaryHeadName, "1");


                }


                // Replaces known placeholders with 1, the EmpDetails IsMetro/IsPF/IsESI flags with
                // true and {ShortFallDays} with 0. Doubled quotes are collapsed to one quote
                // before the text tokens (Grade, DayName, Team, EmployementType, Designation)
                // become the empty literal '', so those inserted quotes are not collapsed. Square
                // brackets then become single quotes, so [text] is read as an NCalc string literal
                // and not as a parameter reference. Example: "[A]" becomes "'A'".
                FormulaExpression = FormulaExpression.Replace("{Gross Salary}", "1").
                    Replace("{CTC}", "1").
                    Replace("{No Of Years Service Completed}", "1").
                    Replace("{No Of Months Service Completed}", "1").
                    Replace("{OverTime1}", "1").
                    Replace("{OverTime2}", "1").
                    Replace("{OverTime3}", "1").
                    Replace("{OverTime}", "1").
                    Replace("{TotalPayDays}", "1").
                    Replace("{TotalPresentDays}", "1").
                    Replace("{TotalPenaltyDays}", "1").
                    Replace("{TotalSalaryCalendarDays}", "1").
                    Replace("{ComplinFreeOverTime}", "1").
                    Replace("{OTProductionIncentive}", "1").
                    Replace("{ActualSalaryCalendarDays}", "1").
                    Replace("{TotalAbsentDays}", "1").
                    Replace("{TotalPTGrossamount}", "1").
                    Replace("{TotalPaidLeaveTaken}", "1").
                    Replace("{CanteenEmployeeContri}", "1").
                    Replace("{CanteenEmployerContri}", "1").
                    Replace("{SalaryPayDays}", "1").
                    Replace("{AbsentDays}", "1").
                    Replace("{PresentDays}", "1").
                    Replace("{SalaryCalendarDays}", "1").
                    Replace("{TotalLOPLeaveTaken}", "1").
                    Replace("{CanteenEmployeeContri}", "1").
                    Replace("{CanteenEmployerContri}", "1").
                    Replace("{TotalAbsentDays}", "1").
                    Replace("{TotalPTGrossamount}", "1").
                    Replace("{TotalLateByMins}", "1").
                    Replace("{TotalLateCount}", "1").
                    Replace("{TotalEarlyCount}", "1").
                    Replace("{TotalEarlyByMins}", "1").
                    Replace("{TotalNonPayDays}", "1").
                    Replace("{DailyLateByMins}", "1").
                    Replace("{DailyEarlyByMins}", "1").
                    Replace("{TotalWeekOffCount}", "1").
                    Replace("{TotalWeekOffwithoutPaidLeaveCount}", "1").
                    Replace("{TotalHolidayWithoutPaidLeaveCount}", "1").
                    Replace("{TotalPaidHolidaysCount}", "1").
                    Replace("TotalEarned{PT}", "1").
                    Replace("{TotalWeekOffPresentCount}", "1").
                    Replace("{TotalWeekOffWithoutPresentCount}", "1").
                    Replace("{TotalMissedPunchCount}", "1").
                    Replace("{DailyMissedPunch}", "1").
                    Replace("{TotalDurationWorkedHours}", "1").
                    Replace("{DurationWorkedHours}", "1").

                    Replace("{TotalPresentWithoutWOPCount}", "1").
                    Replace("{ShiftRosterWeeklyOff}", "1").
                    Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", "1").
                    Replace("{TotalPaidHolidaysWithPresentCount}", "1").
                    Replace("{TotalPaidHolidaysWithoutPresentCount}", "1").
                    Replace("{TotalLOPArrearDays}", "1").

                    Replace("{DailyPresent}", "1").
                    Replace("{DailyAbsent}", "1").
                    Replace("{DailyIsOnLeave}", "1").
                    Replace("{DailyHoliday}", "1").
                    Replace("{DailyOT}", "1").
                    Replace("{DailyOT1}", "1").
                    Replace("{DailyOT2}", "1").
                    Replace("{DailyOT3}", "1").
                    Replace("{DailyTotalDuration}", "1").
                    Replace("{ShiftDuration}", "1").

                    Replace("{TotalDurationWorkedHourPart}", "1").
                    Replace("{TotalDurationWorkedMinutePart}", "1").
                    Replace("{DurationWorkedHourPart}", "1").
                    Replace("{DurationWorkedMinutePart}", "1").
                    Replace("{DailyTotalDurationWorkedHourPart}", "1").
                    Replace("{DailyTotalDurationWorkedMinutePart}", "1").
                    Replace("{DailyDurationWorkedHourPart}", "1").
                    Replace("{DailyDurationWorkedMinutePart}", "1").

                    Replace("{IsFixWage}", "1").
                    Replace("{DailyWage1}", "1").
                    Replace("{DailyWage2}", "1").
                    Replace("{DailyWage3}", "1").
                    Replace("{DailyWage4}", "1").
                    Replace("{DailyWage5}", "1").
                    Replace("{DailyWage6}", "1").
                    Replace("{DailyUnitProduced}", "1").
                    Replace("{DailyLeaveStatus}", "1").
                    Replace("{DailyWeeklyOff}", "1").
                    Replace("{TotalLateCountAfterGraceTime}", "1").
                    Replace("{PTGross}", "1").

                    Replace("{TotalHolidayGroupHolidayCount}", "1").
                    Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", "1").
                    Replace("{TotalActualSalaryCalendarDays}", "1").

                    Replace("EmpDetails{IsMetro}", "true").
                    Replace("{ShortFallDays}", "0").
                    Replace("EmpDetails{IsPF}", "true").
                    Replace("EmpDetails{IsESI}", "true").
                    Replace("{Salary Calendar Days}", "1").
                    Replace("{Days in Month}", "1").
                    Replace("{LWFEarnedGross}", "1").
                    Replace("''", "'").
                    Replace("EmpDetails{Grade}", "''").
                    Replace("{DayName}", "''").
                    Replace("EmpDetails{Team}", "''").
                    Replace("EmpDetails{EmployementType}", "''").
                    Replace("EmpDetails{Designation}", "''").
                    Replace("[", "'").
                    Replace("]", "'");


                // The remaining placeholder families come from live master data, so only codes
                // that exist in these tables are replaced. An unknown code stays in the text and
                // makes evaluation fail.
                DataGridDAL objDataDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

                DataTable dtShifts = new DataTable();
                // Only shifts with IsNonUsableShift=0 and RecordStatus=1 are substituted, in both
                // the Shift{code} and ShiftDaily{code} forms.
                objDataDAL.getDataGridRecordsWithSQL("select * from shifts where IsNonUsableShift=0 and RecordStatus=1", ref dtShifts);
                foreach (DataRow drShift in dtShifts.Rows)
                {
                    string Shift = "Shift{" + drShift["ShiftCode"].ToString() + "}";
                    FormulaExpression = FormulaExpression.Replace(Shift, "1");

                    Shift = "ShiftDaily{" + drShift["ShiftCode"].ToString() + "}";
                    FormulaExpression = FormulaExpression.Replace(Shift, "1");
                }

                DataTable dtLeave = new DataTable();
                // Active leave types supply both the LeaveType{code} and DailyLeave{code} forms.
                objDataDAL.getDataGridRecordsWithSQL("select * from LeaveTypes where RecordStatus=1", ref dtLeave);
                foreach (DataRow drLeave in dtLeave.Rows)
                {
                    string Leave = "LeaveType{" + drLeave["LeaveTypeCode"].ToString() + "}";
                    FormulaExpression = FormulaExpression.Replace(Leave, "1");
                    Leave = "DailyLeave{" + drLeave["LeaveTypeCode"].ToString() + "}";
                    FormulaExpression = FormulaExpression.Replace(Leave, "1");
                }

                DataTable dtCanteenMenu = new DataTable();
                // Every canteen menu row is used, with no status filter.
                objDataDAL.getDataGridRecordsWithSQL("select * from CanteenMenu", ref dtCanteenMenu);
                foreach (DataRow drCanteenMenu in dtCanteenMenu.Rows)
                {
                    string CanteenMenu = "Canteen{" + drCanteenMenu["CanteenMenuCode"].ToString() + "}";
                    FormulaExpression = FormulaExpression.Replace(CanteenMenu, "1");
                }

                // Salary head names linked to company or department daily wages supply
                // CompanyDepartmentSalaryHead{name} tokens.
                CompanyDepartmentDailyWageDAL objCompanyDepartmentDailyWageDAL = new CompanyDepartmentDailyWageDAL(_tenantDbContext, objSessionSystemUser);
                DataTable dtCompanyDepartmentDailyWage = objCompanyDepartmentDailyWageDAL.GetCompanyDepartmentDailyWageDetailsSalaryHeadName();
                foreach (DataRow drCompanyDepartmentDailyWage in dtCompanyDepartmentDailyWage.Rows)
                {
                    string CompanyDepartmentSalaryHead = "CompanyDepartmentSalaryHead{" + drCompanyDepartmentDailyWage["SalaryHeadName"].ToString() + "}";
                    FormulaExpression = FormulaExpression.Replace(CompanyDepartmentSalaryHead, "1");
                }

                // At this point a valid formula should contain only numbers, booleans, string
                // literals, operators and function calls.
                NCalc.Expression expression = new NCalc.Expression(FormulaExpression);

                // Handlers are attached only when the name appears in the text, and the test is
                // case-sensitive. Each handler also checks the function name itself, so attaching
                // an extra one does no harm.
                if (FormulaExpression.Contains("Min"))
                    expression.EvaluateFunction += Min;
                if (FormulaExpression.Contains("Max"))
                    expression.EvaluateFunction += Max;
                if (FormulaExpression.Contains("SOIf"))
                    expression.EvaluateFunction += SOIf;


                // The value is discarded. Success means only that evaluation threw nothing, with
                // every placeholder at its sample value.
                object result = expression.Evaluate();
                output = Tuple.Create("Formula Verified Successfully", true, FormulaExpression);
            }
            catch (Exception ex)
            {
                // The substituted expression is returned with the error, so a caller can show
                // which text NCalc rejected.
                output = Tuple.Create(ex.Message, false, FormulaExpression);
            }
            return output;
        }


        private void Min(string name, FunctionArgs functionArgs)
        {
            if (name != "Min")
                return;
            // The filler is large so that it does not win the comparison. Example: Min(3, 7)
            // compares {3, 7, 10000000, ...} and returns 3, but Min(20000000) returns 10000000.
            double InputValue1 = 10000000, InputValue2 = 10000000;
            double InputValue3 = 10000000, InputValue4 = 10000000;
            double InputValue5 = 10000000, InputValue6 = 10000000;

            if (functionArgs.Parameters.Count() >= 1)
                InputValue1 = Convert.ToDouble(functionArgs.Parameters[0].Evaluate());
            if (functionArgs.Parameters.Count() >= 2)
                InputValue2 = Convert.ToDouble(functionArgs.Parameters[1].Evaluate());
            if (functionArgs.Parameters.Count() >= 3)
                InputValue3 = Convert.ToDouble(functionArgs.Parameters[2].Evaluate());
            if (functionArgs.Parameters.Count() >= 4)
                InputValue4 = Convert.ToDouble(functionArgs.Parameters[3].Evaluate());
            if (functionArgs.Parameters.Count() >= 5)
                InputValue5 = Convert.ToDouble(functionArgs.Parameters[4].Evaluate());
            if (functionArgs.Parameters.Count() >= 6)
                InputValue6 = Convert.ToDouble(functionArgs.Parameters[5].Evaluate());

            Double[] arr = new Double[] { InputValue1, InputValue2, InputValue3, InputValue4, InputValue5, InputValue6 };

            // The result is always a double, whatever the argument types were.
            functionArgs.Result = arr.Min();



        }
        /// <summary>
        /// Handles Max calls with up to six arguments. Missing arguments are set to 0 and any past
        /// the sixth are ignored, and the arguments are converted to double as in Min.
        /// </summary>
        private void Max(string name, FunctionArgs functionArgs)
        {
            if (name != "Max")
                return;
            // Because the filler is 0, the result is never below zero when fewer than six
            // arguments are given. Example: Max(3, 7) returns 7, and Max(-5, -2) returns 0.
            double InputValue1 = 0, InputValue2 = 0;
            double InputValue3 = 0, InputValue4 = 0;
            double InputValue5 = 0, InputValue6 = 0;

            if (functionArgs.Parameters.Count() >= 1)
                InputValue1 = Convert.ToDouble(functionArgs.Parameters[0].Evaluate());
            if (functionArgs.Parameters.Count() >= 2)
                InputValue2 = Convert.ToDouble(functionArgs.Parameters[1].Evaluate());
            if (functionArgs.Parameters.Count() >= 3)
                InputValue3 = Convert.ToDouble(functionArgs.Parameters[2].Evaluate());
            if (functionArgs.Parameters.Count() >= 4)
                InputValue4 = Convert.ToDouble(functionArgs.Parameters[3].Evaluate());
            if (functionArgs.Parameters.Count() >= 5)
                InputValue5 = Convert.ToDouble(functionArgs.Parameters[4].Evaluate());
            if (functionArgs.Parameters.Count() >= 6)
                InputValue6 = Convert.ToDouble(functionArgs.Parameters[5].Evaluate());

            Double[] arr = new Double[] { InputValue1, InputValue2, InputValue3, InputValue4, InputValue5, InputValue6 };
            functionArgs.Result = arr.Max();



        }


        /// <summary>
        /// Handles SOIf(condition, valueIfTrue, valueIfFalse). It needs at least three arguments,
        /// and with fewer the parameter indexing throws.
        /// </summary>
        private static void SOIf(string name, FunctionArgs functionArgs)
        {
            if (name != "SOIf")
                return;
            // All three arguments are evaluated before the choice is made, so an error in the
            // branch not taken still fails the whole formula.
            object condition = functionArgs.Parameters[0].Evaluate();
            object valueIfTrue = functionArgs.Parameters[1].Evaluate();
            object valueIfFalse = functionArgs.Parameters[2].Evaluate();

            // Convert.ToBoolean accepts booleans and numbers (non-zero is true) and the strings
            // "true" and "false". Other strings throw.
            if (Convert.ToBoolean(condition))
                functionArgs.Result = valueIfTrue;
            else
                functionArgs.Result = valueIfFalse;
        }




        /// <summary>
        /// Updates name, expression and component list for an existing FormulaId. It fails first if
        /// any month of the current financial year is locked, then if another formula already has
        /// the new name.
        /// </summary>
        public void UpdateFormula(Formula objFormula)
        {
            int FinancialYear;
            DateTime FinYearDate = DateTime.MinValue;


            try
            {
                SqlConnection con = ConnctToDBSQLClientWeb();

                // Get the current financial year (Apr 1 - Mar 31)
                FinancialYear = (DateTime.Now.Month > 3) ? DateTime.Now.Year : DateTime.Now.AddYears(-1).Year;

                // Set Financial Year Start Date (April 1)
                FinYearDate = Convert.ToDateTime($"{FinancialYear}-04-01");
                // FinYearDate is April 1 of the current financial year. Example: in February of
                // year Y the month is 2, which is not above 3, so the start is April 1 of Y-1. In
                // May it is April 1 of Y. The round trip through "yyyy-MM-dd" leaves a date with
                // no time part.
                string sDate = FinYearDate.ToString("yyyy-MM-dd");
                FinYearDate = Convert.ToDateTime(sDate);

                // Check if any month of the financial year is locked
                PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The check runs before any SQL on the formula, so a locked year leaves the row
                // untouched.
                Boolean _IsFinancialYearLocked = objPRoll_MonthManagement.udf_IsAnyMonthIsLocked(FinYearDate, 0);
                if (_IsFinancialYearLocked)
                    throw new Exception("All the months for this financial year should be unlocked., 18, 0");




                // Check if FormulaName already exists
                string checkQuery = "SELECT COUNT(*) FROM PRoll_Formula WHERE FormulaName = @FormulaName AND FormulaId <> @FormulaId";
                // Excluding the formula's own id lets a formula be saved under its current name
                // while still rejecting a name held by another row.
                using (SqlCommand cmd = new SqlCommand(checkQuery, con))
                {
                    cmd.Parameters.AddWithValue("@FormulaName", objFormula.FormulaName);
                    cmd.Parameters.AddWithValue("@FormulaId", objFormula.FormulaId);
                    int count = (int)cmd.ExecuteScalar();
                    if (count > 0)
                    {
                        throw new Exception("FormulaName already exists., 18, 0");
                    }
                }

                // Update existing formula
                string updateQuery = @"UPDATE PRoll_Formula 
                             SET FormulaName = @FormulaName, 
                                 Expression = @Expression, 
                                 Component = @Component 
                             WHERE FormulaId = @FormulaId";
                // An id that matches no row updates nothing and raises no error.
                using (SqlCommand cmd = new SqlCommand(updateQuery, con))
                {
                    cmd.Parameters.AddWithValue("@FormulaName", objFormula.FormulaName);
                    cmd.Parameters.AddWithValue("@Expression", objFormula.Expression);
                    cmd.Parameters.AddWithValue("@Component", objFormula.Component);
                    cmd.Parameters.AddWithValue("@FormulaId", objFormula.FormulaId);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                // Closes the connection on every path, including the locked-year and
                // duplicate-name exceptions.
                CloseConnection();
            }
        }

        // Get details of a specific formula
        public Formula GetFormulaDetails(int FormulaId)
        {
            DataSet ds = new DataSet();
            // FormulaId 0 is the not-found result: if no row matches, this object is returned with
            // only the id set.
            Formula objFormula = new Formula { FormulaId = 0 };

            try
            {
                OpenConnection();
                string selectQuery = @"SELECT * FROM   PRoll_Formula WHERE FormulaId = " + FormulaId.ToString();

                SmartOfficePayroll_FillDataset(selectQuery, "", ds);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt16 throws an OverflowException for stored ids above 32767.
                    objFormula.FormulaId = Convert.ToInt16(ds.Tables[0].Rows[0]["FormulaId"]);
                    objFormula.Expression = Convert.ToString(ds.Tables[0].Rows[0]["Expression"]);
                    objFormula.FormulaName = Convert.ToString(ds.Tables[0].Rows[0]["FormulaName"]);
                    objFormula.Component = Convert.ToString(ds.Tables[0].Rows[0]["Component"]);
                }

            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return objFormula;
        }


        /// <summary>
        /// Returns the Expression of the formula with this exact name through the base scalar
        /// helper. A null name is treated as an empty string.
        /// </summary>
        public string GetFormulaExpressionByFormulaName(string FormulaName)
        {
            string Expression = "";



            try
            {

                OpenConnection();
                // Single quotes in the name are doubled, so a name such as Basic's becomes the
                // literal 'Basic''s' and stays one string.
                string selectQuery = @"SELECT Expression FROM   PRoll_Formula WHERE FormulaName = '" + (FormulaName ?? "").Replace("'", "''") + "'";

                Expression = SmartOfficePayroll_ExecuteScalarString(selectQuery);


            }
            finally
            {

                CloseConnection();
            }
            return Expression;
        }

        /// <summary>
        /// Same lookup keyed by FormulaId. Since the id is an int, the text holds only digits.
        /// </summary>
        public string GetFormulaExpressionByFormulaId(int FormulaId)
        {
            string Expression = "";



            try
            {

                OpenConnection();
                string selectQuery = @"SELECT Expression FROM   PRoll_Formula WHERE FormulaId = " + FormulaId.ToString();

                Expression = SmartOfficePayroll_ExecuteScalarString(selectQuery);


            }
            finally
            {

                CloseConnection();
            }
            return Expression;
        }


        /// <summary>
        /// Returns the FormulaId for a name, with the same null handling and quote doubling as the
        /// expression lookup.
        /// </summary>
        public int GetFormulaIdByFormulaName(string FormulaName)
        {

            try
            {

                OpenConnection();
                string selectQuery = @"SELECT FormulaId FROM   PRoll_Formula WHERE FormulaName = '" + (FormulaName ?? "").Replace("'", "''") + "'";

                // Returning inside the try still runs the finally block, so the connection is
                // closed after the scalar is read.
                return SmartOfficePayroll_ExecuteScalarInt(selectQuery);


            }
            finally
            {

                CloseConnection();
            }

        }



        /// <summary>
        /// Reads every PRoll_Formula row and maps the first result table into Formula objects. If
        /// the fill throws, the exception propagates after cleanup.
        /// </summary>
        public List<Formula> GetFormulas()
        {
            DataSet dtSet = new DataSet();

            List<Formula> formulas = new List<Formula>();

            try
            {
                OpenConnection();
                string selectQuery = @"Select *from PRoll_Formula";
                SmartOfficePayroll_FillDataset(selectQuery, "", dtSet);

                // The list built above is replaced here, so the initial empty list survives only
                // if this line is never reached.
                formulas = CommonFunction.ConvertDataTable<Formula>(dtSet.Tables[0]);
            }
            finally
            {
                dtSet.Dispose();
                CloseConnection();
            }
            return formulas;
        }

        /// <summary>
        /// Returns all PRoll_Formula rows as the first table filled into the DataSet, with no
        /// conversion to Formula objects.
        /// </summary>
        public DataTable GetFormulasDataTable()
        {
            DataSet dtSet = new DataSet();

            List<Formula> formulas = new List<Formula>();

            try
            {
                OpenConnection();
                string selectQuery = @"Select *from PRoll_Formula";
                SmartOfficePayroll_FillDataset(selectQuery, "", dtSet);
            }
            finally
            {
                dtSet.Dispose();
                CloseConnection();
            }
            // Reads Tables[0] after the finally block has run Dispose on the DataSet.
            return dtSet.Tables[0];
        }


        /// <summary>
        /// Deletes a formula only if no salary structure head references it. Otherwise it throws
        /// before the DELETE.
        /// </summary>
        public void DeleteFormula(int FormulaId)
        {
            try
            {
                OpenConnection();
                string validateQuery = "select 1 from PRoll_SalaryStructureHeads where FormulaId=" + FormulaId.ToString();

                // The query selects the constant 1 for each referencing row, so a result above
                // zero means at least one head uses the formula.
                int ifexists = SmartOfficePayroll_ExecuteScalarInt(validateQuery);
                if (ifexists > 0)
                {
                    throw new Exception("Formula cannot be deleted; it’s already being used in Salary Structure Heads., 18, 0");
                }

                // Deleting an id that does not exist affects no rows and raises no error.
                string UpdateQuery = @"DELETE FROM   PRoll_Formula  WHERE FormulaId=" + FormulaId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(UpdateQuery);
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
