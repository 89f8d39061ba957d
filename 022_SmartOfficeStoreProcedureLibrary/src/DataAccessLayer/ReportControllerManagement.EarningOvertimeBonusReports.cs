/*
 * Builds payroll report tables from earnings, deduction, attendance and company data. The earning
 * method merges actual and theoretical salary-head amounts, adds gross, deduction and net total
 * rows and deduction heads, then fills each employee's daily attendance columns, overtime total,
 * latest gross salary, CTC and payment mode. The Form 9 method produces one overtime row per
 * employee per day with overtime, and the Form D method produces a single annual bonus summary
 * row. The earning and Form 9 methods pass their id lists through ToIdList before placing them in
 * SQL IN lists. Lookups load whole tables once into dictionaries or small tables, then walk the
 * payroll period from PRoll_MonthManagement one day at a time. Each method returns a list holding
 * one typed Payroll DataTable.
 */
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using log4net;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;
using ClosedXML.Excel;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer {
    public partial class ReportControllerManagement : DatabaseGlobal {


        // Method to get Earning Data  
        public List<DataTable> EarningReport_Click(DataSet objEarnedDataSet, DataSet objTheoriticalDataSet, DataSet objDataSetDeduction, string FromSalaryMonth, string ToSalaryMonth, string EmployeeIds) {
            // Reduces the id list to numeric entries before it is spliced into the PayslipEmployee
            // filter and the gross/CTC query below.
            EmployeeIds = ToIdList(EmployeeIds);
            eTimeMate_Library.Data_Access_Layler.DataGridDAL objDataGridDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(_tenantDbContext, objSessionSystemUser);
            System.Collections.Generic.List<System.Data.DataTable> objDataTableList = new System.Collections.Generic.List<System.Data.DataTable>();


            // Table 0 of the theoretical set is indexed by (employee, head name, month), so each
            // earning row finds its counterpart in one lookup. ToDictionary throws
            // ArgumentException if two rows share the same key.
            DataTable dtTheoritic = objTheoriticalDataSet.Tables[0];
            Dictionary<(int EmployeeId, string SalaryHeadName, DateTime SalaryMonthYear), DataRow> theoriticalDictionary =
    dtTheoritic.AsEnumerable().ToDictionary(
        row => (Convert.ToInt32(row["EmployeeId"].ToString()), row["SalaryHeadName"].ToString(), Convert.ToDateTime(row["SalaryMonthYear"])),
        row => row
    );

            // Loads employee master rows once for the whole id list. They supply the identity
            // fields of the total rows and the payment mode. Field<int> needs an int EmployeeId
            // column, and a repeated id makes ToDictionary throw.
            DataTable PayslipEmployeedt = objDataGridDAL.getDataGridRecords("PayslipEmployee", "EmployeeId in (" + EmployeeIds + ")", "", "", "");
            Dictionary<int, DataRow> PayslipEmployeedtDictionary = PayslipEmployeedt.AsEnumerable().ToDictionary(row => row.Field<int>("EmployeeId"), row => row);


            Payroll.EmployeeEarningsDetailsDataTable objEmployeeEarningsDetailsDataTableclient = new Payroll.EmployeeEarningsDetailsDataTable();
            Payroll.EmployeeDeductionDetailsDataTable objEmployeeDeductionDetailsDataTable = new Payroll.EmployeeDeductionDetailsDataTable();

            // The earned set is read by position: table 0 holds one row per employee, head and
            // month, table 2 the attendance day counts and table 3 the per-employee totals, so
            // callers must keep that table order.
            System.Data.DataTable dtEarningAmount = objEarnedDataSet.Tables[0];
            DataTable dtActualSalaryAttendanceDays = objEarnedDataSet.Tables[2];
            // Keyed by employee and month so each earning row can copy its pay days, present days
            // and calendar days.
            Dictionary<(int EmployeeId, DateTime SalaryMonthYear), DataRow> actualSalaryAttendanceDaysDictionary =
    dtActualSalaryAttendanceDays.AsEnumerable().ToDictionary(row => (row.Field<int>("EmployeeId"), row.Field<DateTime>("SalaryMonthYear")), row => row);

            DataTable dtNetEarning = objEarnedDataSet.Tables[3];
            DataTable dtDeduction = objDataSetDeduction.Tables[0];

            DataTable dtSalaryStructure = new DataTable();
            // Overwritten by every earning row, so after the loop it holds the month of the last
            // one. The payroll period lookup and the gross/CTC query both use it, which relies on
            // at least one earning row being present.
            string SalaryMonthYear = "";

            // Collects one id per earning row, each followed by a comma, so the same id can
            // repeat. The list is closed with a 0 before use.
            string EmployeeIdsParameter = "";

            // Name tables for designation, employment type, grade and team, loaded once and
            // searched for each earning row with DataTable.Select.
            eTimeMate_Library.Data_Access_Layler.DesignationDAL objDesignationDAL = new eTimeMate_Library.Data_Access_Layler.DesignationDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dtDestgination = objDesignationDAL.GetDesignations();
            eTimeMate_Library.Data_Access_Layler.EmploymentTypeDAL objEmploymentTypeDAL = new eTimeMate_Library.Data_Access_Layler.EmploymentTypeDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dtEmploymentType = objEmploymentTypeDAL.GetEmploymentType();
            eTimeMate_Library.Data_Access_Layler.GradeDAL objGradeDAL = new eTimeMate_Library.Data_Access_Layler.GradeDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dtGrade = objGradeDAL.GetGrade();
            eTimeMate_Library.Data_Access_Layler.TeamDAL objTeamDAL = new eTimeMate_Library.Data_Access_Layler.TeamDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dtTeam = objTeamDAL.GetTeam();

            // First pass: one report row per earning head, with the master ids translated to
            // names.
            foreach (DataRow drEarning in dtEarningAmount.Rows) {
                string salaryHeadName = drEarning["SalaryHeadName"].ToString();
                string SalaryHeadId = drEarning["SalaryHeadId"].ToString();
                string DesignationName = "";
                // An empty id skips the Select call entirely, and an id with no match leaves the
                // name blank instead of failing.
                DataRow drDesignation1 = string.IsNullOrEmpty(drEarning["Designation"].ToString()) ? null : dtDestgination.Select("DesignationId=" + drEarning["Designation"].ToString()).FirstOrDefault();
                if (drDesignation1 != null) { DesignationName = drDesignation1["DesignationsName"].ToString(); }
                string EmploymentTypeName = "";
                DataRow drEmploymentType = string.IsNullOrEmpty(drEarning["EmployementType"].ToString()) ? null : dtEmploymentType.Select("EmploymentTypeId=" + drEarning["EmployementType"].ToString()).FirstOrDefault();
                if (drEmploymentType != null) { EmploymentTypeName = drEmploymentType["EmploymentTypeName"].ToString(); }
                string GradeName = "";
                DataRow drGrade = string.IsNullOrEmpty(drEarning["Grade"].ToString()) ? null : dtGrade.Select("GradeId=" + drEarning["Grade"].ToString()).FirstOrDefault();
                if (drGrade != null) { GradeName = drGrade["GradeName"].ToString(); }
                string TeamName = "";
                DataRow drTeam = string.IsNullOrEmpty(drEarning["Team"].ToString()) ? null : dtTeam.Select("TeamId=" + drEarning["Team"].ToString()).FirstOrDefault();
                if (drTeam != null) { TeamName = drTeam["TeamName"].ToString(); }
                Payroll.EmployeeEarningsDetailsRow newEmployeeEarningsDetailsRow = objEmployeeEarningsDetailsDataTableclient.NewEmployeeEarningsDetailsRow();
                newEmployeeEarningsDetailsRow.EmployeeCode = drEarning["EmployeeCode"].ToString();
                newEmployeeEarningsDetailsRow.EmployeeId = drEarning["EmployeeId"].ToString();
                newEmployeeEarningsDetailsRow.Gender = drEarning["Gender"].ToString();
                newEmployeeEarningsDetailsRow.DOJ = Convert.ToDateTime(drEarning["DOJ"]).ToString("dd-MMM-yyyy");
                newEmployeeEarningsDetailsRow.ESINO = drEarning["ESINO"].ToString();
                newEmployeeEarningsDetailsRow.PFNO = drEarning["PFNO"].ToString();
                newEmployeeEarningsDetailsRow.FatherName = drEarning["FatherName"].ToString();
                newEmployeeEarningsDetailsRow.CompanySName = drEarning["CompanySName"].ToString();
                newEmployeeEarningsDetailsRow.EmployeeName = drEarning["EmployeeName"].ToString();
                newEmployeeEarningsDetailsRow.DepartmentSName = drEarning["DepartmentSName"].ToString();
                newEmployeeEarningsDetailsRow.Grade = GradeName;
                newEmployeeEarningsDetailsRow.Team = TeamName;
                newEmployeeEarningsDetailsRow.Location = drEarning["Location"].ToString();
                newEmployeeEarningsDetailsRow.EmployementType = EmploymentTypeName;
                newEmployeeEarningsDetailsRow.Designation = DesignationName;
                newEmployeeEarningsDetailsRow.SalaryHeadId = SalaryHeadId;
                newEmployeeEarningsDetailsRow.SalaryHadName = salaryHeadName;
               
                // Company name and address go into one cell, separated by a line break.
                newEmployeeEarningsDetailsRow.NameAndAddressCompany = drEarning["MasterCompanyName"].ToString() + System.Environment.NewLine + drEarning["MasterCompanyAddress"].ToString();
                // Formatting as yyyy-MM-dd and parsing back drops any time part, so the month used
                // in the keys below is midnight of that day. The theoretical and attendance keys
                // match only when their months carry no time either.
                SalaryMonthYear = Convert.ToDateTime(drEarning["SalaryMonthYear"]).ToString("yyyy-MM-dd");
                int EmployeeId = Convert.ToInt32(drEarning["EmployeeId"]);
                EmployeeIdsParameter = EmployeeIdsParameter + EmployeeId.ToString() + ",";
                decimal sAmount = 0;
                sAmount = Convert.ToDecimal(drEarning["SalaryHeadamount"]);
                newEmployeeEarningsDetailsRow.SalaryHeadamount = sAmount;
                newEmployeeEarningsDetailsRow.SalaryMonthYear = Convert.ToDateTime(SalaryMonthYear); // Assuming SalaryMonthYear is yyyy-MM-dd
                decimal theoreticAmount = 0;
                // For example, employee 12 with a head named Basic looks up (12, "Basic", month).
                // If no theoretical row exists, the theoretical amount stays 0 and that column is
                // left unset.
                var key = (EmployeeId, salaryHeadName, newEmployeeEarningsDetailsRow.SalaryMonthYear);
                if (theoriticalDictionary.TryGetValue(key, out DataRow matchingRow)) {
                    theoreticAmount = Convert.ToDecimal(matchingRow["SalaryHeadamount"]);
                    newEmployeeEarningsDetailsRow.TheoriticalAmount = theoreticAmount;
                }
                var attendanceKey = (EmployeeId, newEmployeeEarningsDetailsRow.SalaryMonthYear);
                // A missing attendance row leaves the three day-count columns unset on this row.
                actualSalaryAttendanceDaysDictionary.TryGetValue(attendanceKey, out DataRow attendanceRow);
                //Adding actual attendance information
                if (attendanceRow != null) {
                
                    newEmployeeEarningsDetailsRow.SalaryPayDays = Convert.ToString(attendanceRow["SalaryPayDays"]);
                    newEmployeeEarningsDetailsRow.PresentDays = Convert.ToString(attendanceRow["PresentDays"]);
                    newEmployeeEarningsDetailsRow.SalaryCalendarDays = Convert.ToString(attendanceRow["SalaryCalendarDays"]);

                }
                newEmployeeEarningsDetailsRow.IsEarning = true;
                // A row is dropped only when both amounts are zero. An actual of 0 against a
                // theoretical of 1500 is still added, so the shortfall shows in the report.
                if (sAmount== 0 && theoreticAmount == 0) {  }
                else
                objEmployeeEarningsDetailsDataTableclient.AddEmployeeEarningsDetailsRow(newEmployeeEarningsDetailsRow);

            }


            //Gross Total
            foreach (DataRow dr in dtNetEarning.Rows) {
                // Second pass: for each employee in table 3, three summary rows are added in
                // order, GrossTotal, TotalDeduction and NetEarning, and the last two reuse the
                // employee fields of the first.
                int EmployeeId = Convert.ToInt32(dr["EmployeeId"]);
                decimal NetEarning = Convert.ToDecimal(dr["NetEarning"]);
                decimal GrossTotal = Convert.ToDecimal(dr["GrossTotal"]);
                decimal TotalDeduction = Convert.ToDecimal(dr["TotalDeduction"]);

                Payroll.EmployeeEarningsDetailsRow newEmployeeEarningsDetailsRow = objEmployeeEarningsDetailsDataTableclient.NewEmployeeEarningsDetailsRow();

                // If the employee is not in PayslipEmployee, the row is still added but with none
                // of these fields set, including EmployeeId and month. Such rows fall outside the
                // per-employee grouping further down.
                if (PayslipEmployeedtDictionary.TryGetValue(EmployeeId, out DataRow drEmployee)) {
                    newEmployeeEarningsDetailsRow.EmployeeCode = CommonFunction.GetString(drEmployee, "EmployeeCode", "");
                    newEmployeeEarningsDetailsRow.EmployeeId = EmployeeId.ToString();
                    newEmployeeEarningsDetailsRow.Gender = CommonFunction.GetString(drEmployee, "Gender", "");
                    newEmployeeEarningsDetailsRow.DOJ = CommonFunction.GetDateTime(drEmployee, "DOJ", null).ToString("dd-MMM-yyyy");
                    newEmployeeEarningsDetailsRow.ESINO = CommonFunction.GetString(drEmployee, "ESINo", "");
                    newEmployeeEarningsDetailsRow.PFNO = CommonFunction.GetString(drEmployee, "PFNo", "");
                    newEmployeeEarningsDetailsRow.FatherName = CommonFunction.GetString(drEmployee, "FatherName", "");
                    newEmployeeEarningsDetailsRow.CompanySName = CommonFunction.GetString(drEmployee, "CompanySName", "");
                    newEmployeeEarningsDetailsRow.EmployeeName = CommonFunction.GetString(drEmployee, "EmployeeName", "");
                    newEmployeeEarningsDetailsRow.DepartmentSName = CommonFunction.GetString(drEmployee, "DepartmentSName", "");
                    newEmployeeEarningsDetailsRow.Grade = CommonFunction.GetString(drEmployee, "GradeName", "");
                    newEmployeeEarningsDetailsRow.Team = CommonFunction.GetString(drEmployee, "TeamName", "");
                    newEmployeeEarningsDetailsRow.Location = CommonFunction.GetString(drEmployee, "LocationName", "");
                    newEmployeeEarningsDetailsRow.EmployementType = CommonFunction.GetString(drEmployee, "EmploymentTypeName", "");
                    newEmployeeEarningsDetailsRow.Designation = CommonFunction.GetString(drEmployee, "DesignationsName", "");
                    newEmployeeEarningsDetailsRow.SalaryHadName = "GrossTotal";
                    newEmployeeEarningsDetailsRow.SalaryHeadamount = GrossTotal;
                    var PayrollMonth = Convert.ToDateTime(dr["PayrollMonth"]);
                    newEmployeeEarningsDetailsRow.SalaryMonthYear = PayrollMonth;
                }

                // The gross row must be filled before its ItemArray is copied into the two rows
                // below.
                objEmployeeEarningsDetailsDataTableclient.AddEmployeeEarningsDetailsRow(newEmployeeEarningsDetailsRow);


                Payroll.EmployeeEarningsDetailsRow objEmployeeDeductionDetails = objEmployeeEarningsDetailsDataTableclient.NewEmployeeEarningsDetailsRow();

                // Copying ItemArray carries over every column value, including the employee fields
                // and SalaryMonthYear, so only the head name and amount need overriding.
                objEmployeeDeductionDetails.ItemArray = newEmployeeEarningsDetailsRow.ItemArray;
                objEmployeeDeductionDetails.SalaryHadName = "TotalDeduction";
                objEmployeeDeductionDetails.SalaryHeadamount = TotalDeduction;
                objEmployeeEarningsDetailsDataTableclient.AddEmployeeEarningsDetailsRow(objEmployeeDeductionDetails);

                Payroll.EmployeeEarningsDetailsRow objNetEarningRow = objEmployeeEarningsDetailsDataTableclient.NewEmployeeEarningsDetailsRow();
                objNetEarningRow.ItemArray = newEmployeeEarningsDetailsRow.ItemArray;
                objNetEarningRow.SalaryHadName = "NetEarning";
                objNetEarningRow.SalaryHeadamount = NetEarning;
                // Only the NetEarning row also fills the NetEarning column, besides the head
                // amount.
                objNetEarningRow.NetEarning = NetEarning;
                objEmployeeEarningsDetailsDataTableclient.AddEmployeeEarningsDetailsRow(objNetEarningRow);

            }


            //Deduction
            foreach (DataRow dr in dtDeduction.Rows) {
                // Third pass: one row per deduction head, marked IsEarning false. Grade, team,
                // employment type and designation are copied as they stand in the deduction table,
                // without lookup through the name tables used for earnings.
                Payroll.EmployeeEarningsDetailsRow objEmployeeDeductionDetails = objEmployeeEarningsDetailsDataTableclient.NewEmployeeEarningsDetailsRow();
                objEmployeeDeductionDetails.EmployeeCode = dr["EmployeeCode"].ToString();
                objEmployeeDeductionDetails.EmployeeId = dr["EmployeeId"].ToString();
                objEmployeeDeductionDetails.Gender = dr["Gender"].ToString();
                objEmployeeDeductionDetails.DOJ = Convert.ToDateTime(dr["DOJ"]).ToString("dd-MMM-yyyy");
                objEmployeeDeductionDetails.ESINO = dr["ESINO"].ToString();
                objEmployeeDeductionDetails.PFNO = dr["PFNO"].ToString();
                objEmployeeDeductionDetails.FatherName = dr["FatherName"].ToString();
                objEmployeeDeductionDetails.EmployeeName = dr["EmployeeName"].ToString();
                objEmployeeDeductionDetails.DepartmentSName = dr["DepartmentSName"].ToString();
                objEmployeeDeductionDetails.Grade = dr["Grade"].ToString();
                objEmployeeDeductionDetails.Team = dr["Team"].ToString();
                objEmployeeDeductionDetails.Location = dr["Location"].ToString();
                objEmployeeDeductionDetails.EmployementType = dr["EmployementType"].ToString();
                objEmployeeDeductionDetails.Designation = dr["Designation"].ToString();
                objEmployeeDeductionDetails.SalaryHadName = dr["SalaryHeadName"].ToString();
                // Handle DBNull value for SalaryHeadamount
                objEmployeeDeductionDetails.SalaryHeadamount = dr["SalaryHeadamount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["SalaryHeadamount"]);
                objEmployeeDeductionDetails.IsEarning = false;
                objEmployeeDeductionDetails.SalaryMonthYear = Convert.ToDateTime(dr["SalaryMonthYear"]);
                // Only positive amounts are kept, so a DBNull amount, turned into 0 above, is
                // dropped here.
                if (objEmployeeDeductionDetails.SalaryHeadamount > 0)
                objEmployeeEarningsDetailsDataTableclient.AddEmployeeEarningsDetailsRow(objEmployeeDeductionDetails);
            }

            DataView view = new DataView(objEmployeeEarningsDetailsDataTableclient);

            // Distinct EmployeeId values across all three kinds of rows. Each drives one pass of
            // the attendance and summary step below.
            DataTable distinctTable = view.ToTable(true, "EmployeeId");

            // Closes the trailing comma, e.g. "12,15,12," becomes "12,15,12,0".
            EmployeeIdsParameter += "0";
            PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
            // Resolves the payroll begin and end dates for the month of the last earning row. All
            // attendance and overtime work below uses this single period.
            PRoll_Month objPRollMonth = objPRoll_MonthManagement.GetPRoll_MonthDetailsByMonth(SalaryMonthYear);

            // The Employees. prefix is removed with Replace before the call, leaving a filter on
            // EmployeeId and the date range. The begin and end dates are also passed as separate
            // arguments.
            string sqlClientConditionStatement = "Employees.EmployeeId in(" + EmployeeIdsParameter + ") and AttendanceDate between #" + objPRollMonth.PayrollBeginDate.ToString("yyyy-MM-dd") + "# and #" + objPRollMonth.PayrollEndDate.ToString("yyyy-MM-dd") + " # order by AttendanceLogs.EmployeeId,AttendanceDate";
            
            DataTable dtAttendanceLogs = objDataGridDAL.getDataGridRecords("PayslipAttendanceLogs", sqlClientConditionStatement.Replace("Employees.", ""), objPRollMonth.PayrollBeginDate.ToString("yyyy-MM-dd"),objPRollMonth.PayrollEndDate.ToString("yyyy-MM-dd"), "");

            // Groups the report rows by employee id, skipping rows whose EmployeeId is null or not
            // an integer. The arrays hold the table's own row objects, so values written to them
            // below change the returned table.
            var tableData = objEmployeeEarningsDetailsDataTableclient.AsEnumerable()
                .Where(row => !row.IsNull("EmployeeId") && int.TryParse(row["EmployeeId"].ToString(), out _))
                .GroupBy(row => Convert.ToInt32(row["EmployeeId"].ToString()))
                .ToDictionary(group => group.Key, group => group.Cast<Payroll.EmployeeEarningsDetailsRow>().ToArray());

            // Attendance logs grouped by employee. Each group has at least one row, so
            // CopyToDataTable below always has rows to copy.
            var dtAttendanceLogsDictionary = dtAttendanceLogs.AsEnumerable()
                .GroupBy(row => row.Field<int>("EmployeeId"))
                .ToDictionary(group => group.Key, group => group.ToArray());


            // For each requested employee, picks the EmployeesGrossCTC row with the latest
            // EffectiveFrom on or before the salary month. For example, with two revisions
            // effective before the month and one after it, the later of the first two is used and
            // the third is ignored.
            string LatestGrossCTCSql = "SELECT e.EmployeeId, e.GrossSalary, e.CTC, e.EffectiveFrom FROM EmployeesGrossCTC e " +
                        "INNER JOIN ( " +
                        "    SELECT EmployeeId, MAX(EffectiveFrom) AS MaxEffectiveFrom " +
                        "    FROM EmployeesGrossCTC  " +
                        "    WHERE EmployeeId in (" + EmployeeIds + ")" +
                        "  and " +
                        " EffectiveFrom <= #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#  " +
                        "    GROUP BY EmployeeId) latest ON e.EmployeeId = latest.EmployeeId AND e.EffectiveFrom = latest.MaxEffectiveFrom";
            DataTable dtGrossCTC = SmartOfficePayroll_ReturnDataTable(LatestGrossCTCSql, "");

            // Keyed by employee id, so two records sharing the same latest EffectiveFrom for one
            // employee would make ToDictionary throw.
            Dictionary<int, DataRow> dictionaryGrossCTC = dtGrossCTC.AsEnumerable()
         .ToDictionary(row => Convert.ToInt32(row["EmployeeId"].ToString()), row => row);

            
            // Fourth pass, per employee: fill the day columns, total the overtime and attach
            // salary and payment mode.
            foreach (DataRow item in distinctTable.Rows) {
                if (item != null) {
                    DataTable dtFilter = new DataTable();
                    // A DBNull id, from a total row whose employee was not found, becomes 0 and
                    // matches no logs or rows.
                    int EmployeeId = item["EmployeeId"] == DBNull.Value ? 0 : Convert.ToInt32(item["EmployeeId"]);

                    // Copies the employee's log rows into a small table, so each per-day Select
                    // below searches only that employee.
                    if (dtAttendanceLogsDictionary.TryGetValue(EmployeeId, out DataRow[] filteredRows)) {
                        dtFilter = filteredRows.CopyToDataTable();
                    }
                    tableData.TryGetValue(EmployeeId, out var rows);
                    int OTMinute = 0;
                    DateTime payrollBeginDate = objPRollMonth.PayrollBeginDate.Date;
                    DateTime payrollEndDate = objPRollMonth.PayrollEndDate.Date;
                    int AttendanceCount = 1;

                    if (dtFilter.Rows.Count > 0) {
                        // This loop walks forward one day at a time across the whole payroll
                        // period. AttendanceCount numbers those days from 1, giving Day1,
                        // Day2 and so on. For example, a period from the 26th to the 25th of the
                        // next month fills Day1 for the 26th.
                        for (DateTime sql_date = payrollBeginDate; sql_date <= payrollEndDate; sql_date = sql_date.AddDays(1.0)) {
                            // Dates are matched as yyyy-MM-dd strings. A day with no log row still
                            // advances the counter, which leaves that day's columns blank.
                            DataRow itemRow = dtFilter.Select("AttendanceDate='" + sql_date.ToString("yyyy-MM-dd") + "'").FirstOrDefault();

                            string DayColumn = "Day" + AttendanceCount.ToString();
                            string DayStatusColumn = "Day" + AttendanceCount.ToString() + "Status";

                            if (itemRow != null) {
                                // Overtime is summed in minutes over every logged day of the
                                // period.
                                OTMinute += Convert.ToInt32(itemRow["OverTime"]);

                                if (rows != null && rows.Length > 0) {
                                    foreach (Payroll.EmployeeEarningsDetailsRow attendanceRow in rows) {
                                        // Every report row of the employee receives the same day
                                        // number and status code, so any of its rows carries the
                                        // full attendance grid.
                                        attendanceRow[DayColumn] = AttendanceCount;
                                        attendanceRow[DayStatusColumn] = itemRow["StatusCode"].ToString();
                                    }
                                }
                            }
                            AttendanceCount++;
                        }
                    }

                    // The summed minutes go through ConvertMinuteToProperFormat for TotalOTHours,
                    // while the raw count is stored in TotalOTMins.
                    string ProperFormat = ConvertMinuteToProperFormat(Convert.ToDouble(OTMinute));
                    decimal GrossSalary = 0;
                    decimal CTC = 0;

                    // With no gross/CTC record on or before the month, both values stay 0.
                    if (dictionaryGrossCTC.TryGetValue(EmployeeId, out DataRow drGrossCTC)) {
                        GrossSalary = CommonFunction.GetDecimal(drGrossCTC, "GrossSalary", 0);
                        CTC = CommonFunction.GetDecimal(drGrossCTC, "CTC", 0);
                    }

                    string ModeOfPayment = "";
                    if (PayslipEmployeedtDictionary.TryGetValue(EmployeeId, out DataRow EmployeeDR)) {
                        ModeOfPayment = CommonFunction.GetString(EmployeeDR, "ModeOfPayment", "");
                    }

                    // Summary values are written only to the first row in the employee's group.
                    // This is the first row added for that employee, normally an earning row.
                    if(rows!=null&& rows.Length > 0) {
                        rows[0]["GrossSalary"] = GrossSalary.ToString();
                        rows[0]["CTC"] = CTC.ToString();
                        rows[0]["TotalOTHours"] = ProperFormat;
                        rows[0]["TotalOTMins"] = OTMinute.ToString();
                        rows[0]["ModeOfPayment"] = ModeOfPayment.ToString();
                    }
                }
            }
            // The list holds a single table.
            objDataTableList.Add(objEmployeeEarningsDetailsDataTableclient);
            return objDataTableList;
        }

        public List<DataTable> Form9Report_Click(string EmployeesIds, string SalaryMonthYear) {
            // Keeps numeric ids only. A null or empty list passes through unchanged, and the loop
            // below would then get one empty entry, which Convert.ToInt64 rejects with
            // FormatException.
            EmployeesIds = ToIdList(EmployeesIds);
            eTimeMate_Library.Data_Access_Layler.DataGridDAL objDataGridDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(_tenantDbContext, objSessionSystemUser);
            System.Collections.Generic.List<System.Data.DataTable> objDataTableList = new System.Collections.Generic.List<System.Data.DataTable>();
            PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
            // The payroll period of the requested month bounds both the attendance query and the
            // day walk.
            PRoll_Month objPRollMonth = objPRoll_MonthManagement.GetPRoll_MonthDetailsByMonth(SalaryMonthYear);
            string sqlClientConditionStatement = "Employees.EmployeeId in(" + EmployeesIds + ") and AttendanceDate between #" + objPRollMonth.PayrollBeginDate.ToString("yyyy-MM-dd") + "# and #" + objPRollMonth.PayrollEndDate.ToString("yyyy-MM-dd") + " # order by AttendanceLogs.EmployeeId,AttendanceDate";
            DataTable dtAttendanceLogs = objDataGridDAL.getDataGridRecords("PayslipAttendanceLogs", sqlClientConditionStatement.Replace("Employees.", ""), objPRollMonth.PayrollBeginDate.ToString("yyyy-MM-dd"), objPRollMonth.PayrollEndDate.ToString("yyyy-MM-dd"), "");
            Payroll.Form9OverTimeDataTable objOverTimeDataTable = new Payroll.Form9OverTimeDataTable();

            // A single scalar, the salary head holding overtime pay, used to read each employee's
            // overtime amount for the month.
            string sqlSalaryHeadsId = "select OverTimeSalaryHeadId from proll_mastercompany";
            int OverTimeSalaryHeadId = SmartOfficePayroll_ExecuteScalarInt(sqlSalaryHeadsId, "");
            // For each id, the staff, the company and the monthly overtime amount are loaded
            // before its days are walked.
            foreach (string EmployeesId in EmployeesIds.Split(',')) {

                DateTime payrollBeginDate = objPRollMonth.PayrollBeginDate.Date;
                DateTime payrollEndDate = objPRollMonth.PayrollEndDate.Date;

                EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                eTimeMate_Library.ClassObj.Staff objstaff = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt64(EmployeesId));
                CompanyDAL objCompanyDAL = new CompanyDAL(_tenantDbContext, objSessionSystemUser);
                eTimeMate_Library.ClassObj.Company objCompany = objCompanyDAL.GetCompanyDetails(objstaff.BranchId);

                // Filters by the overtime head, this employee and the exact salary month. With no
                // matching row the amount stays 0.
                string sqlSalary = "select SalaryHeadAmount,EmployeeId from PRoll_EmployeeActualEarningSalaryHeads where SalaryHeadId=" + OverTimeSalaryHeadId + " and EmployeeId in(" + EmployeesId + ") and SalaryMonthYear = #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# ";
                DataTable dtstaffsalary = objDataGridDAL.getDataGridRecordsWithSQL(sqlSalary, "");
                DataRow item = dtstaffsalary.Select("EmployeeId=" + EmployeesId).FirstOrDefault();
                decimal GrossSalary = 0;
                if (item != null) GrossSalary = item["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(item["SalaryHeadAmount"]);
                // Walks every day of the payroll period, searching the full attendance table for
                // this employee's row on that date.
                for (DateTime sql_date = payrollBeginDate; sql_date <= payrollEndDate; sql_date = sql_date.AddDays(1.0)) {
                    DataRow itemRow = dtAttendanceLogs.Select("EmployeeId=" + EmployeesId + " and AttendanceDate='" + sql_date.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                    if (itemRow != null) {
                        // Convert.ToInt16 needs the minute count to fit in a short, at most 32767.
                        // Days with zero overtime add no row.
                        int OverTime = Convert.ToInt16(itemRow["OverTime"]);
                        if (OverTime > 0) {
                            Payroll.Form9OverTimeRow newForm9OverTimeRow = objOverTimeDataTable.NewForm9OverTimeRow();
                            newForm9OverTimeRow.EmployeeId = itemRow["EmployeeId"].ToString();
                            newForm9OverTimeRow.EmployeeCode = objstaff.StaffCode;
                            newForm9OverTimeRow.EmployeeName = objstaff.StaffName;
                            newForm9OverTimeRow.FatherName = objstaff.FatherName;
                            newForm9OverTimeRow.Designation = objEmployeeDAL.GetDesignationById(objstaff.Designation);
                            newForm9OverTimeRow.OverTimeDate = sql_date.ToString("dd-MMM-yyyy");
                            newForm9OverTimeRow.OverTimeHours = ConvertMinuteToProperFormat(OverTime);
                            newForm9OverTimeRow.NormalRatePerHour = "";
                            newForm9OverTimeRow.OverTimeRatePerHour = "";
                            newForm9OverTimeRow.NormalPieceRate = "";
                            newForm9OverTimeRow.OverTimePieceRate = "";
                            // TotalOT carries the employee's monthly overtime amount, repeated on
                            // every overtime day row.
                            newForm9OverTimeRow.TotalOT = GrossSalary.ToString();
                            // The payment date is the salary month moved forward by one month.
                            newForm9OverTimeRow.DateOfPayment = Convert.ToDateTime(SalaryMonthYear).AddMonths(1).ToString("dd-MMM-yyyy");
                            newForm9OverTimeRow.NameAndAddressCompany = objCompany.BranchShortName + System.Environment.NewLine + objCompany.BranchAddress;
                            newForm9OverTimeRow.MonthYear = Convert.ToDateTime(SalaryMonthYear).ToString("MMM/yyyy");
                            newForm9OverTimeRow.Gender = objstaff.Gender;
                            objOverTimeDataTable.AddForm9OverTimeRow(newForm9OverTimeRow);
                        }
                    }

                }
            }
            objDataTableList.Add(objOverTimeDataTable);

            return objDataTableList;
        }

        public List<DataTable> FormDReport_Click( string EmployeesIds, string FinancialYear) {
            System.Collections.Generic.List<System.Data.DataTable> objDataTableList = new System.Collections.Generic.List<System.Data.DataTable>();
            // The financial-year bounds are strings that are placed between # delimiters in the
            // query and parsed for the year-ending label.
            string finBDate = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
            string finEDate = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear);
            eTimeMate_Library.Data_Access_Layler.DataGridDAL objDataGridDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // Selects every additional-earning amount flagged IsBonus whose salary month falls in
            // the financial year, together with its earning name.
            string sqlClientCondition = "SELECT        PRoll_ActualEmployeeAdditionalEarning.Amount, PRoll_ActualEmployeeAdditionalEarning.EmployeeId, PRoll_AdditionalEarning.AdditionalEarningName, PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId FROM            PRoll_ActualEmployeeAdditionalEarning INNER JOIN    PRoll_AdditionalEarning ON PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId  where IsBonus=1 and SalaryMonthYear between #" + finBDate + "# and #" + finEDate + "#";
            DataTable dtBonus = objDataGridDAL.getDataGridRecordsWithSQL(sqlClientCondition, "");
            
            Payroll.AnnualBonusFormDDataTable objAnnualBonusFormDDataTable = new Payroll.AnnualBonusFormDDataTable();
            // The form holds one summary row for the whole company.
            Payroll.AnnualBonusFormDRow newAnnualBonusFormDRow = objAnnualBonusFormDDataTable.NewAnnualBonusFormDRow();
            
            // Year-ending label: the end date as day, full month name and year.
            string YearEnding = Convert.ToDateTime(finEDate).ToString("dd MMMM, yyyy");
            MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            MasterCompany objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();
            string MasterCompanyAddress = objMasterCompany.MasterCompanyName + System.Environment.NewLine + objMasterCompany.MasterCompanyAddress;

            // Counts employees with RecordStatus 1 and Status Working when the report runs,
            // independent of the financial year.
            sqlClientCondition = "SELECT count(*) from Employees where RecordStatus=1 and Status='Working' ";
            int TotalNumberOfEmployees = SmartOfficePayroll_ExecuteScalarInt(sqlClientCondition, "");
            decimal TotalAmount = 0;
            foreach (DataRow item in dtBonus.Rows) {
                TotalAmount += Convert.ToDecimal(item["Amount"]);
            }
            string NatureOfIndustry = "";
            string TotalNumberOfEmployees1 = TotalNumberOfEmployees.ToString();
            // Counts bonus rows, not distinct employees, so an employee with two bonus entries in
            // the year adds two.
            string NumberOfAvailBonus = dtBonus.Rows.Count.ToString();
            // The payable amount and the bonus total are the same sum.
            string TotalAmountPayable = TotalAmount.ToString();
            string PercentageOfBonus = "";
            string TotalAmountOfBonus = TotalAmount.ToString();
            string PaymentDate = "";
            string MasterCompanyName = objMasterCompany.MasterCompanyName;

            newAnnualBonusFormDRow.NatureOfIndustry = NatureOfIndustry;
            newAnnualBonusFormDRow.TotalNumberOfEmployees = TotalNumberOfEmployees1;
            newAnnualBonusFormDRow.TotalAmountPayable = TotalAmountPayable;
            newAnnualBonusFormDRow.NumberOfAvailBonus = NumberOfAvailBonus;
            newAnnualBonusFormDRow.PercentageOfBonus = PercentageOfBonus;
            newAnnualBonusFormDRow.TotalAmountOfBonus = TotalAmountOfBonus;
            newAnnualBonusFormDRow.PaymentDate = PaymentDate;
            newAnnualBonusFormDRow.YearEnding = YearEnding;
            // Here name and address are joined by a comma, while other cells in this file use a
            // line break.
            newAnnualBonusFormDRow.CompanyNameAndAddress = MasterCompanyName + "," + objMasterCompany.MasterCompanyAddress;
            newAnnualBonusFormDRow.CompanyName = MasterCompanyName;
            objAnnualBonusFormDDataTable.AddAnnualBonusFormDRow(newAnnualBonusFormDRow);
            objDataTableList.Add(objAnnualBonusFormDDataTable);
            return objDataTableList;
        }

        // Keeps only the numeric entries of a comma separated id list
        private static string ToIdList(string ids) {
            // Null or empty input is returned as it is. Example: " 12, abc,15 ," splits into four
            // entries, is trimmed, and keeps "12,15". Input with no numeric entries gives an empty
            // string.
            if (string.IsNullOrEmpty(ids)) return ids;
            return string.Join(",", ids.Split(',').Select(id => id.Trim()).Where(id => long.TryParse(id, out _)));
        }

    }
}
