/*
 * Builds a payroll report whose columns come from a saved custom format, and returns it as a
 * DataTable. GetCustomizedReportDataTable filters employees, loads their earned salary rows for
 * the payroll month, and loads the month's attendance logs. GetWorkDurationDataTableDataTable
 * condenses those logs into one attendance summary row per employee, and the summaries are joined
 * onto the salary rows by EmployeeId. Each format entry then becomes one cell per employee: a
 * plain column value, a braced reference, or an NCalc formula, written as comma-separated text
 * that is converted to a table at the end. ArrangeWorkduration fills the per-day columns, and
 * ConvertMinuteToProperFormat renders minute totals as HH:MM.
 */
using System.Web.Mvc;
using DocumentFormat.OpenXml.Spreadsheet;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Shift = eTimeMate_Library.ClassObj.Shift;
using NCalc;
using Settings = eTimeMate_Library.ClassObj.Settings;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using static eTimeMate_Library.Attendance;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    /// <summary>
    /// Report builder tied to one tenant database, which is also passed to the DatabaseGlobal base.
    /// Every helper DAL and management object it creates receives the same tenant context.
    /// </summary>
    public class CustomizePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so each helper DAL and management object built in the methods below works against
        /// the same tenant.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Set once in the constructor. The attendance helper uses it for its DALs, while
        /// GetCustomizedReportDataTable reads its own user from the web session instead.
        /// </summary>
        private readonly SystemUser objSessionSystemUser = null;
        /// <summary>
        /// Built in the constructor with the same tenant and user as the rest of the class.
        /// </summary>
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Stores the tenant and user and creates the audit log manager. The user object is kept as
        /// given.
        /// </summary>
        public CustomizePayrollManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        /// <summary>
        /// Returns one header row plus one row per filtered employee, with columns ordered as the
        /// custom format lists them. Every filter string must be non-null because each one is
        /// trimmed before it is checked. StaffCode and StaffName filter only when non-blank. The id
        /// filters use "0" to mean no filter. PayRollMonth must parse as a date. IsDirectExport
        /// picks which converter turns the text into the returned table.
        /// </summary>
        public DataTable GetCustomizedReportDataTable(int CustomizeFormatId, string PayRollMonth, string StaffCode, string StaffName, string Company, string Department, string EmploymentTypeId, string GradeId, string TeamId, string CategoryId, bool IsConsiderHoldEmployeeSalary, bool IsDirectExport)
        {
            // Needs a live request with a session holding "objSystemUser". If the entry is
            // missing, the cast yields null and the IsAdmin checks below throw.
            SystemUser SessionSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, SessionSystemUser);
            objEmployeeDAL.UpdatNulClassifiedMaster();
            // Each active filter appends "<column> = '<value>' and ", with single quotes doubled.
            // For example, StaffCode "A'1" adds "EmployeeCode ='A''1' and ".
            string condition = string.Empty;
            // Exact match on the trimmed employee code.
            if (!string.IsNullOrWhiteSpace(StaffCode.Trim())) condition += "EmployeeCode ='" + StaffCode.Trim().Replace("'", "''") + "' and ";
            // Substring match on the name, using SQL LIKE with wildcards on both sides.
            if (!string.IsNullOrWhiteSpace(StaffName.Trim())) condition += "EmployeeName like '%" + StaffName.Trim().Replace("'", "''") + "%' and ";
            // From here on, the value "0" means the filter is not applied.
            if (Company.Trim() != "0") condition += "Employees.CompanyId ='" + Company.Trim().Replace("'", "''") + "' and ";
            if (Department.Trim() != "0") condition += "Employees.DepartmentId ='" + Department.Trim().Replace("'", "''") + "' and ";
            if (CategoryId.Trim() != "0") condition += "Employees.CategoryId ='" + CategoryId.Trim().Replace("'", "''") + "' and ";
            if (EmploymentTypeId.Trim() != "0") condition += "Employees.EmployementType ='" + EmploymentTypeId.Trim().Replace("'", "''") + "' and ";
            if (GradeId.Trim() != "0") condition += "Employees.Grade ='" + GradeId.Trim().Replace("'", "''") + "' and ";
            if (TeamId.Trim() != "0") condition += "Employees.Team ='" + TeamId.Trim().Replace("'", "''") + "' and ";
            // Non-admin users are limited to their own company ids and, on the next line, their
            // own locations. Both id lists are inserted into IN lists exactly as stored on the
            // user.
            if (!Convert.ToBoolean(SessionSystemUser.IsAdmin) && SessionSystemUser.strCompanyIds != "") condition += " (Employees.CompanyId in (" + SessionSystemUser.strCompanyIds + ")) and ";
            if (!Convert.ToBoolean(SessionSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(SessionSystemUser.LocationIds)) condition += " (Employees.Location in (" + SessionSystemUser.LocationIds + ")) and ";
            
            // Cuts from the last "and" to the end, which drops the trailing connector. For
            // example, "EmployeeCode ='E1' and " becomes "EmployeeCode ='E1' ". An empty condition
            // is left empty.
            if (condition.EndsWith("and ")) condition = condition.Remove(condition.LastIndexOf("and"));

            //Salary Head Details
            SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, SessionSystemUser);
            // Salary head names are used later to replace any Component{...} or Earned{...}
            // formula token that no row column resolved with 0.
            DataTable objSalaryHeadsDataTable = objSalaryHeadManagement.GetAllSalaryHeads();
            AdditionalEarningManagement objAdditionalEarningManagement = new AdditionalEarningManagement(_tenantDbContext, SessionSystemUser);
            AdditionalDeductionManagement objAdditionalDeductionManagement = new AdditionalDeductionManagement(_tenantDbContext, SessionSystemUser);
            AdvanceManagement objAdvanceManagement = new AdvanceManagement(_tenantDbContext, SessionSystemUser);
            // Additional earnings, additional deductions and advances serve the same purpose:
            // their names are replaced with 0 when a formula still references them.
            List<AdditionalEarning> objAdditionalEarningsList = objAdditionalEarningManagement.GetAdditionalEarnings();
            List<AdditionalDeduction> objAdditionalDeductionsList = objAdditionalDeductionManagement.GetAdditionalDeductions();
            List<Advance> objAdvancesList = objAdvanceManagement.GetAdvances();
            DataTable PrintRosterDataTable = new DataTable();
            // Collects the report as comma-separated lines. Every cell has its own commas stripped
            // before it is appended, so the converter can split rows safely.
            StringBuilder strCSVFormat = new StringBuilder();
            string HeaderRow = "";
            ListManagement ObjlistManagement = new ListManagement(_tenantDbContext, SessionSystemUser);
            // The format entries decide the data taken for each column. The field headers fetched
            // next supply the captions shown for them.
            List<SelectListItem> objSelectListItemGetCustomizeFormat = ObjlistManagement.GetCustomizeFormat(CustomizeFormatId);
            // Captions are read by position i, which counts only the non-blank format entries, so
            // the two lists line up by position.
            List<SelectListItem> objCustomShortCodeDetailsGetCustomizeFormat_FieldHeader = ObjlistManagement.GetCustomizeFormat_FieldHeader(CustomizeFormatId);
            PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, SessionSystemUser);
            // Supplies PayrollBeginDate and PayrollEndDate, which bound the attendance period and
            // date the DayNName headers.
            PRoll_Month objPRoll_Month = objPRoll_MonthManagement.GetPRoll_MonthDetailsByMonthDateTime(Convert.ToDateTime(PayRollMonth));
            int i = 0;
            foreach (SelectListItem objSelectListItem in objSelectListItemGetCustomizeFormat)
            {
                if (!string.IsNullOrWhiteSpace(objSelectListItem.Text))
                {
                    // A non-blank caption at position i takes priority. Otherwise the raw format
                    // text becomes the header.
                    if (objCustomShortCodeDetailsGetCustomizeFormat_FieldHeader.Count > i
                        && !string.IsNullOrWhiteSpace(objCustomShortCodeDetailsGetCustomizeFormat_FieldHeader[i].Text))
                    {
                        // A caption such as "Day3Name" becomes a date. Removing "Day" and "Name"
                        // leaves 3, which gives an offset of 2, so with a begin date of 1-Jan the
                        // header is "3-Jan". A leftover that is not numeric makes Convert.ToInt16
                        // throw.
                        if (objCustomShortCodeDetailsGetCustomizeFormat_FieldHeader[i].Text.Contains("Day") &&
                            objCustomShortCodeDetailsGetCustomizeFormat_FieldHeader[i].Text.Contains("Name"))
                        {
                            int Days = Convert.ToInt16(objCustomShortCodeDetailsGetCustomizeFormat_FieldHeader[i].Text.Replace("Day", "").Replace("Name", "")) - 1;
                            HeaderRow += objPRoll_Month.PayrollBeginDate.AddDays(Days).ToString("d-MMM") + ",";
                        }
                        else
                        {
                            HeaderRow += objCustomShortCodeDetailsGetCustomizeFormat_FieldHeader[i].Text + ",";
                        }
                    }
                    else
                    {
                        HeaderRow += objSelectListItem.Text + ",";
                    }
                    // Advances only for non-blank format entries. Blank entries therefore neither
                    // produce a column nor consume a caption.
                    i++;
                }
            }
            // Removes the final separator so the header has exactly one field per non-blank format
            // entry.
            if (HeaderRow.EndsWith(",")) HeaderRow = HeaderRow.Remove(HeaderRow.LastIndexOf(","));
            strCSVFormat.AppendLine(HeaderRow);
            string[] EmployeesIdsDepartmentIdsList = new string[3];
            string EmployeesIds = "";
            string DepartmentIds = "";
            string EmpCodes = "";
            EmployeeDAL objEmployeeDAL1 = new EmployeeDAL(_tenantDbContext, SessionSystemUser);
            // Fills EmployeesIds, DepartmentIds and EmpCodes through ref parameters for the
            // employees that match condition.
            objEmployeeDAL1.GetEmployeeIdsDepartmentIds(condition, ref EmployeesIds, ref DepartmentIds, ref EmpCodes, "");

            EmployeeTheoriticalAndActualFixedSalaryHeadManagement objEmployeeTheoriticalAndActualFixedSalaryHeadManagement = new EmployeeTheoriticalAndActualFixedSalaryHeadManagement(_tenantDbContext, SessionSystemUser);
            // Appending "0)" after EmployeesIds shows that the id list is used with a trailing
            // comma. With no matching employees the filter becomes "in (0)".
            DataTable tempDataTable = objEmployeeTheoriticalAndActualFixedSalaryHeadManagement.GetEmployeeEarnedFixedSalaryRateDetailsDataTable_CustomizeReport(
             0,
             Convert.ToDateTime(PayRollMonth),
             "Employees.EmployeeId in (" + EmployeesIds + "0)",
             IsConsiderHoldEmployeeSalary, "stringCode,NumericCode", false);


            // Applies the same condition again to the in-memory salary rows, rewritten to this
            // table's column names. For example, "Employees.Grade ='2'" becomes "GradeId ='2'",
            // and "Employees.EmployementType" becomes "EmployementTypeId".
            DataView tempDataView = new DataView(tempDataTable);
            tempDataView.RowFilter = condition.Replace("Employees.", "").Replace("EmployementType", "EmployementTypeId").Replace("Grade", "GradeId").Replace("Team", "TeamId").Replace("Location", "LocationId");
            DataTable SPGetSalarySlipDataTable = tempDataView.ToTable();
            // Restricts attendance to the payroll period using #yyyy-MM-dd# date literals, ordered
            // by employee and then by date. When a filter exists, the next assignment inserts it
            // before the ordering.
            string strWhere = " AttendanceDate between #" + objPRoll_Month.PayrollBeginDate.ToString("yyyy-MM-dd") + "# and #" + objPRoll_Month.PayrollEndDate.ToString("yyyy-MM-dd") + "# order by AttendanceLogs.EmployeeId,AttendanceDate";
            if (!string.IsNullOrWhiteSpace(condition))
            {
                strWhere = " AttendanceDate between #" + objPRoll_Month.PayrollBeginDate.ToString("yyyy-MM-dd") + "# and #" + objPRoll_Month.PayrollEndDate.ToString("yyyy-MM-dd") + "# and " + condition + " order by AttendanceLogs.EmployeeId,AttendanceDate";
            }
            DataGridDAL objDataGridDAl = new DataGridDAL(_tenantDbContext, SessionSystemUser);
            DataTable objAttendanceLogsDataTable = objDataGridDAl.getDataGridRecords("AttendanceLogs", strWhere, objPRoll_Month.PayrollBeginDate.ToString("yyyy-MM-dd"), objPRoll_Month.PayrollEndDate.ToString("yyyy-MM-dd"), "");
            // TotalDays is passed as 0. The PayDays value derived from it therefore has no use
            // here, and that column is removed just below.
            WorkDurationDataTable objWorkDurationDataTable = GetWorkDurationDataTableDataTable(0, EmployeesIds, objAttendanceLogsDataTable, objPRoll_Month);
            // These five summary columns are dropped before the join, so the joined table carries
            // none of the helper's versions of them.
            objWorkDurationDataTable.Columns.Remove("PayDays");
            objWorkDurationDataTable.Columns.Remove("Grade");
            objWorkDurationDataTable.Columns.Remove("Team");
            objWorkDurationDataTable.Columns.Remove("Location");
            objWorkDurationDataTable.Columns.Remove("Designation");
            // Adds each employee's attendance summary and per-day columns to that employee's
            // salary row, matched on EmployeeId.
            SPGetSalarySlipDataTable =
                CommonFunction.joindatatables(SPGetSalarySlipDataTable, objWorkDurationDataTable, "EmployeeId");


            // Each joined row becomes one output line, with cells in the same order as the format
            // entries that produced the header.
            foreach (DataRow dr in SPGetSalarySlipDataTable.Rows)
            {
                string rowData = "";
                foreach (SelectListItem objSelectListItem in objSelectListItemGetCustomizeFormat)
                {
                    if (!string.IsNullOrWhiteSpace(objSelectListItem.Text))
                    {
                        // Maps format names to the column names in the joined table. This writes
                        // back into the shared format list, so from the second row on the names
                        // are already mapped and match no case. The result is the same for every
                        // row.
                        switch (objSelectListItem.Text)
                        {
                            case "EmployeePF":
                                objSelectListItem.Text = "PF";
                                break;
                            case "Company":
                                objSelectListItem.Text = "CompanySName";
                                break;
                            case "EmployeeLWF":
                                objSelectListItem.Text = "LWFEmployeeContri";
                                break;
                            case "EmployerLWF":
                                objSelectListItem.Text = "LWFEmployerContri";
                                break;
                            case "Gratuity":
                                objSelectListItem.Text = "GratuityGross";
                                break;
                        }

                        string name = objSelectListItem.Text;
                        // Spaces are removed so that an entry such as "Basic Salary" matches a
                        // column named "BasicSalary".
                        name = name.Replace(" ", "");

                        // A name that is not a column is handled in one of three ways: as a
                        // Formula{ expression, as another braced reference, or otherwise as an
                        // empty cell.
                        if (SPGetSalarySlipDataTable.Columns.IndexOf(name) < 0)
                        {
                            if (name.Contains("Formula{"))
                            {
                                // Drops the prefix. "Formula{Component{Basic}*2}" becomes
                                // "Component{Basic}*2}", and the remaining braces are removed just
                                // before evaluation.
                                string Formula = name.Replace("Formula{", "");
                                foreach (DataColumn dc in dr.Table.Columns)
                                {
                                    // First substitution pass: columns whose own names contain
                                    // "Component{" are replaced by this row's values.
                                    if (dc.ColumnName.Contains("Component{")) Formula = Formula.Replace(dc.ColumnName, dr[dc.ColumnName].ToString());
                                }
                                // Any Component{...} token still present for a known salary head
                                // has no matching column in this row, so it counts as 0.
                                if (Formula.Contains("Component{"))
                                {
                                    foreach (DataRow drSalaryHead in objSalaryHeadsDataTable.Rows)
                                    {
                                        string ComponentSalaryHeadName = "Component{" + drSalaryHead["SalaryHeadName"].ToString().Replace(" ", "") + "}";
                                        Formula = Formula.Replace(ComponentSalaryHeadName, "0");
                                    }
                                }
                                // Additional earnings and deductions that are still unresolved are
                                // zeroed in the same way.
                                if (Formula.Contains("Component{"))
                                {
                                    foreach (AdditionalEarning objAdditionalEarning in objAdditionalEarningsList)
                                    {
                                        string ComponentAdditionalEarningName = "Component{" + objAdditionalEarning.AdditionalEarningName.Replace(" ", "") + "}";
                                        Formula = Formula.Replace(ComponentAdditionalEarningName, "0");
                                    }
                                    foreach (AdditionalDeduction objAdditionalDeduction in objAdditionalDeductionsList)
                                    {
                                        string ComponentAdditionalDeductionName = "Component{" + objAdditionalDeduction.AdditionalDeductionName.Replace(" ", "") + "}";
                                        Formula = Formula.Replace(ComponentAdditionalDeductionName, "0");
                                    }
                                }
                                // Second pass over all columns. Each column name is mapped back to
                                // its format spelling (PF to EmployeePF, ArrearAmount to Arrear,
                                // and so on). When the formula uses Earned{...}, only tokens of
                                // the form Earned{name} are replaced, not bare names. For example,
                                // "Earned{Basic}*0.12}" with Basic=10000 becomes "10000*0.12}".
                                foreach (DataColumn dc in dr.Table.Columns)
                                {
                                    string ColumnName = dc.ColumnName;
                                    string ColumnName1 = dc.ColumnName;
                                    if (ColumnName1 == "PF")
                                        ColumnName1 = "EmployeePF";
                                    if (ColumnName1 == "CompanySName")
                                        ColumnName1 = "Company";
                                    if (ColumnName1 == "LWFEmployeeContri")
                                        ColumnName1 = "EmployeeLWF";
                                    if (ColumnName1 == "LWFEmployerContri")
                                        ColumnName1 = "EmployerLWF";
                                    if (ColumnName1 == "GratuityGross")
                                        ColumnName1 = "Gratuity";
                                    if (ColumnName1 == "ArrearAmount")
                                        ColumnName1 = "Arrear";
                                    // Checked on every column. Once the formula contains Earned{,
                                    // the token looked for is the wrapped name rather than the
                                    // bare one.
                                    if (Formula.Contains("Earned{")) ColumnName1 = "Earned{" + ColumnName1 + "}";
                                    Formula = Formula.Replace(ColumnName1, dr[ColumnName].ToString());
                                }
                                // Earned{...} tokens that still remain for additional earnings,
                                // additional deductions, salary heads and then advances are each
                                // replaced with 0.
                                if (Formula.Contains("Earned{"))
                                {
                                    foreach (AdditionalEarning objAdditionalEarning in objAdditionalEarningsList)
                                    {
                                        string EarnedAdditionalEarningName = "Earned{" + objAdditionalEarning.AdditionalEarningName.Replace(" ", "") + "}";
                                        Formula = Formula.Replace(EarnedAdditionalEarningName, "0");
                                    }
                                    foreach (AdditionalDeduction objAdditionalDeduction in objAdditionalDeductionsList)
                                    {
                                        string EarnedAdditionalDeductionName = "Earned{" + objAdditionalDeduction.AdditionalDeductionName.Replace(" ", "") + "}";
                                        Formula = Formula.Replace(EarnedAdditionalDeductionName, "0");
                                    }
                                }
                                if (Formula.Contains("Earned{"))
                                {
                                    foreach (DataRow drSalaryHead in objSalaryHeadsDataTable.Rows)
                                    {
                                        string EarnedSalaryHeadName = "Earned{" + drSalaryHead["SalaryHeadName"].ToString().Replace(" ", "") + "}";
                                        Formula = Formula.Replace(EarnedSalaryHeadName, "0");
                                    }
                                }
                                if (Formula.Contains("Earned{"))
                                {
                                    foreach (Advance objAdvance in objAdvancesList)
                                    {
                                        string EarnedAdvanceName = "Earned{" + objAdvance.AdvanceName.Replace(" ", "") + "}";
                                        Formula = Formula.Replace(EarnedAdvanceName, "0");
                                    }
                                }
                                // Removes braces and the word "Component" before NCalc parses the
                                // text. For example, "10000*0.12}" becomes "10000*0.12", which
                                // evaluates to 1200.
                                NCalc.Expression e = new NCalc.Expression(Formula.Replace("}", "").Replace("{", "").Replace("Component", ""));

                                var result = e.Evaluate();
                                // Commas are removed from the result so a formatted number cannot
                                // split the cell.
                                rowData += result.ToString().Replace(",", "") + ",";

                            }
                            else
                                if (name.Contains("{"))
                            {
                                // Takes the text from the first '{' to the next '}' and strips the
                                // markers. For example, "Component{Basic}" yields "Basic". A '{'
                                // with no later '}' gives an index of -1, and Remove throws.
                                int indexstart = name.IndexOf('{');
                                string ContentinBraces = name.Substring(indexstart);
                                int indexLast = ContentinBraces.IndexOf('}');
                                ContentinBraces = ContentinBraces.Remove(indexLast);
                                ContentinBraces = ContentinBraces.Replace("{", "").Replace("Component", "").Replace("}", "");
                                // When the reference names a column, every occurrence of it in the
                                // entry is replaced by the row value and the markers are removed.
                                // For example, "Component{Basic}" with Basic=15000 outputs
                                // "15000".
                                if (SPGetSalarySlipDataTable.Columns.IndexOf(ContentinBraces) >= 0)
                                {
                                    string Content = dr[ContentinBraces].ToString();
                                    name = name.Replace(ContentinBraces, Content).Replace("Component", "").Replace("{", "").Replace("}", "");
                                    rowData += name.Replace(",", "") + ",";
                                }
                                else rowData += ContentinBraces.Replace(",", "") + ",";//Fixed customizeFormat > Fixed Only salary head name display on report.

                            }
                            else
                                rowData += ",";

                        }
                        else
                        {
                            // Direct column match: the row value is written with its commas
                            // removed.
                            rowData += dr[name].ToString().Replace(",", "") + ",";
                        }
                    }
                }
                // Removes the trailing separator so each data line has as many fields as the
                // header.
                if (rowData.EndsWith(",")) rowData = rowData.Remove(rowData.LastIndexOf(","));
                strCSVFormat.AppendLine(rowData);
            }
            DataTable PrintDataTable = new DataTable();
            // Both branches receive the same text. Only the converter differs between a direct
            // export and a grid display.
            if (IsDirectExport)
                PrintDataTable = CommonFunction.ConvertStringBuilderToDataTable(strCSVFormat);
            else
                PrintDataTable = CommonFunction.ConvertStringBuilderToDataTable_GridView(strCSVFormat);
            return PrintDataTable;
        }
        /// <summary>
        /// Produces one summary row for each id in EmployeesIds that has at least one attendance
        /// log. Ids without logs get no row. The row holds employee details from that employee's
        /// first log row, counts and minute totals accumulated over every day of the payroll
        /// period, and Day1 to DayN detail columns. TotalDays caps the days used for PayDays.
        /// </summary>
        private WorkDurationDataTable GetWorkDurationDataTableDataTable(double TotalDays, string EmployeesIds, DataTable objAttendanceLogsDataTable, PRoll_Month objPRoll_Month)
        {
            ShiftDAL ObjShiftDAl = new ShiftDAL(_tenantDbContext, objSessionSystemUser);
            // The single shift read here supplies the shift and break times written into every
            // employee's row, whatever the shift on each log row.
            Shift objShift = ObjShiftDAl.GetShiftDetails(5, "");



            LeaveTypeDAL ObjLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
            // Later tested with Contains(",id,"), so a leave type counts as loss of pay only when
            // its id appears in this string with a comma on each side.
            string strDefaultOnLOP = ObjLeaveTypeDAL.GetLOPLeaveTypeDetails("");



            SettingsDAL objSettingDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IincludeWOAinAbsent1 = objSettingDAL.IsIncludeWOAInAbsent("");//If this is true then All Holiday and WeeklyOff Absents count will be as a wOA and LOP Also.
            WorkDurationDataTable objWorkDurationDataTable = new WorkDurationDataTable();
            // Declared outside the loop but reassigned for every employee before it is used in
            // PayDays.
            double TotalPresent = 0;
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            // The transfer/promotion flag is loaded from master settings before the logs go
            // through the transfer/promotion update, and all counting below uses the updated
            // table.
            objAttendanceLogDAL.IsCheckTransferPromotion = objSettingDAL.GetSettingsScalerBool("MasterSettings", "IsCheckTransferPromotion", "");
            objAttendanceLogsDataTable = objAttendanceLogDAL.UpdateDetailsAsPerTransferPromotion(objAttendanceLogsDataTable);
            DesignationDAL ObjDesignationDAL = new DesignationDAL(_tenantDbContext, objSessionSystemUser);
            // Designation, employment type, grade and team tables are loaded once and used to turn
            // each employee's stored ids into display names.
            DataTable objDesignations = ObjDesignationDAL.GetDesignations();

            EmploymentTypeDAL ObjEmploymentTypeDAL = new EmploymentTypeDAL(_tenantDbContext, objSessionSystemUser);
            DataTable objEmploymentTypes = ObjEmploymentTypeDAL.GetEmploymentType();

            GradeDAL objGradeDAL = new GradeDAL(_tenantDbContext, objSessionSystemUser);
            DataTable objGrades = objGradeDAL.GetGrade();

            TeamDAL objTeamDAL = new TeamDAL(_tenantDbContext, objSessionSystemUser);
            DataTable objTeams = objTeamDAL.GetTeam();

            // The trailing comma in the id list produces an empty last part, which the check below
            // skips.
            foreach (string EmpId in EmployeesIds.Split(','))
            {
                if (EmpId != "")
                {
                    WorkDurationRow objWorkDurationRow = objWorkDurationDataTable.NewWorkDurationRow();

                    // A numeric comparison, so each id must be a plain number.
                    DataRow[] rows1 = objAttendanceLogsDataTable.Select("EmployeeId=" + EmpId);
                    if (rows1.Count() > 0)
                    {
                        // CopyToDataTable throws on an empty row set, which is why the count is
                        // checked first.
                        DataTable objAttendanceLogsDataTableEmp = rows1.CopyToDataTable();
                        if (objAttendanceLogsDataTableEmp.Rows.Count > 0)
                        {
                            double Presetnt = 0;
                            double Absent = 0;
                            double CoffCount = 0;
                            double RHOCount = 0;
                            double HolidayCount = 0;
                            double HolidayPresentCount = 0;
                            double WeeklyOffCount = 0;
                            double WeeklyOffPresentCount = 0;
                            double PLLeaveCount = 0;
                            double CLLeaveCount = 0;
                            double SLLeaveCount = 0;
                            double LoseOfPayCount = 0;
                            double OtherLeaveCount = 0;
                            double LateComingCount = 0;
                            double EarlyGoingCount = 0;
                            double EarlyComingInDouble = 0;
                            double LateGoingInDouble = 0;
                            double TotalDurationInDouble = 0;
                            double PresentCountME = 0;
                            double HolidayCountME = 0;
                            double WeeklyOffCountME = 0;
                            double ODCount = 0; ;
                            // Employee details are taken from the first log row for this employee.
                            // The logs are ordered by date, so this is the earliest day in the
                            // period.
                            objWorkDurationRow.EmployeeId = objAttendanceLogsDataTableEmp.Rows[0]["EmployeeId"].ToString();
                            objWorkDurationRow.EmployeeCode = objAttendanceLogsDataTableEmp.Rows[0]["EmployeeCode"].ToString();
                            objWorkDurationRow.StringCode = objAttendanceLogsDataTableEmp.Rows[0]["StringCode"].ToString();
                            objWorkDurationRow.Gender = objAttendanceLogsDataTableEmp.Rows[0]["Gender"].ToString();
                            objWorkDurationRow.FatherName = objAttendanceLogsDataTableEmp.Rows[0]["FatherName"].ToString();

                            // 1900-01-01 stays as the value whenever the stored date cannot be
                            // converted, because the empty catches keep the default.
                            DateTime DOB = Convert.ToDateTime("1900-01-01");
                            DateTime DOJ = Convert.ToDateTime("1900-01-01");
                            DateTime DOR = Convert.ToDateTime("1900-01-01");


                            try
                            {
                                DOB = Convert.ToDateTime(objAttendanceLogsDataTableEmp.Rows[0]["DOB"]);
                            }
                            catch (Exception e) { }

                            try
                            {
                                DOJ = Convert.ToDateTime(objAttendanceLogsDataTableEmp.Rows[0]["DOJ"]);
                            }
                            catch (Exception e) { }
                            try
                            {
                                DOR = Convert.ToDateTime(objAttendanceLogsDataTableEmp.Rows[0]["DOR"]);
                            }
                            catch (Exception e) { }

                            // When the relieving date is before the payroll end, the day
                            // difference from DOR to the end date is counted here and later
                            // subtracted from PayDays. A DOR in year 3000 is later than any
                            // payroll end, so it adds nothing.
                            int EmployeeTotalDays = 0;
                            if (DOR < objPRoll_Month.PayrollEndDate)
                                EmployeeTotalDays += CommonFunction.DateDiff_int(DateInterval.Day, DOR.ToString("yyyy-MM-dd"), objPRoll_Month.PayrollEndDate.ToString("yyyy-MM-dd"));
                            int TotalDaysIfMidSalaryRegister = 0;
                            // Adds 1 so that both the joining day and the end day count.
                            // TotalPresent takes the smaller of this and TotalDays. For example,
                            // with DOJ 20-Jan, an end date of 31-Jan and TotalDays 31, this gives
                            // 12.
                            TotalDaysIfMidSalaryRegister = CommonFunction.DateDiff_int(DateInterval.Day, DOJ.ToString("yyyy-MM-dd"), objPRoll_Month.PayrollEndDate.ToString("yyyy-MM-dd")) + 1;
                            if (TotalDaysIfMidSalaryRegister < TotalDays) TotalPresent = TotalDaysIfMidSalaryRegister;
                            else
                                TotalPresent = TotalDays;

                            // Age is computed from the raw DOB text to today's date, not from the
                            // converted DOB above.
                            int Age = CommonFunction.DateDiff_int(DateInterval.Year, objAttendanceLogsDataTableEmp.Rows[0]["DOB"].ToString(), DateTime.Now.ToString("yyyy-MM-dd"));

                            objWorkDurationRow.Age = Age.ToString();

                            try
                            {
                                // A NumericCode that cannot be converted becomes 0 instead of
                                // stopping the report.
                                objWorkDurationRow.NumericCode = Convert.ToInt64(objAttendanceLogsDataTableEmp.Rows[0]["NumericCode"]);
                            }
                            catch (Exception e1) { objWorkDurationRow.NumericCode = 0; }
                            objWorkDurationRow.ShiftBeginTime = objShift.BeginTime;
                            objWorkDurationRow.ShiftEndTime = objShift.EndTime;
                            objWorkDurationRow.BreakBeginTime = objShift.Break1BeginTime;
                            objWorkDurationRow.BreakEndTime = objShift.Break1EndTime;
                            objWorkDurationRow.DOJ = DOJ.ToString("dd-MMM-yyyy");
                            objWorkDurationRow.DOR = DOR.ToString("dd-MMM-yyyy");
                            objWorkDurationRow.DOB = DOB.ToString("dd-MMM-yyyy");
                            // Year 3000 is shown as a blank relieving date.
                            if (DOR.Year == 3000)
                                objWorkDurationRow.DOR = "";
                            string DesignationName = "";
                            // An empty designation id skips the lookup. An id that matches no row
                            // leaves the name empty. The employment type, grade and team lookups
                            // below follow the same pattern.
                            DataRow[] rowsDesignation = string.IsNullOrEmpty(objAttendanceLogsDataTableEmp.Rows[0]["Designation"].ToString()) ? new DataRow[0] : objDesignations.Select("DesignationId=" + objAttendanceLogsDataTableEmp.Rows[0]["Designation"].ToString());
                            if (rowsDesignation.FirstOrDefault() != null) DesignationName = rowsDesignation[0]["DesignationsName"].ToString();
                            string EmploymentType = "";
                            DataRow[] rowsSelected = string.IsNullOrEmpty(objAttendanceLogsDataTableEmp.Rows[0]["EmployementType"].ToString()) ? new DataRow[0] : objEmploymentTypes.Select("EmploymentTypeId=" + objAttendanceLogsDataTableEmp.Rows[0]["EmployementType"].ToString());
                            if (rowsSelected.FirstOrDefault() != null) EmploymentType = rowsSelected[0]["EmploymentTypeName"].ToString();

                            string GradeName = "";
                            DataRow[] rowsSelectedGrade = string.IsNullOrEmpty(objAttendanceLogsDataTableEmp.Rows[0]["Grade"].ToString()) ? new DataRow[0] : objGrades.Select("GradeId=" + objAttendanceLogsDataTableEmp.Rows[0]["Grade"].ToString());
                            if (rowsSelectedGrade.FirstOrDefault() != null) GradeName = rowsSelectedGrade[0]["GradeName"].ToString();

                            string TeamName = "";
                            DataRow[] rowsSelectedTeam = string.IsNullOrEmpty(objAttendanceLogsDataTableEmp.Rows[0]["Team"].ToString()) ? new DataRow[0] : objTeams.Select("TeamId=" + objAttendanceLogsDataTableEmp.Rows[0]["Team"].ToString());
                            if (rowsSelectedTeam.FirstOrDefault() != null) TeamName = rowsSelectedTeam[0]["TeamName"].ToString();

                            objWorkDurationRow.EmployeeName = objAttendanceLogsDataTableEmp.Rows[0]["EmployeeName"].ToString();
                            objWorkDurationRow.Designation = DesignationName;
                            objWorkDurationRow.EmployementType = EmploymentType;
                            objWorkDurationRow.Location = objAttendanceLogsDataTableEmp.Rows[0]["Location"].ToString();
                            objWorkDurationRow.Grade = GradeName;
                            objWorkDurationRow.Team = TeamName;
                            objWorkDurationRow.CategorySName = objAttendanceLogsDataTableEmp.Rows[0]["CategorySName"].ToString();
                            objWorkDurationRow.CategoryFName = objAttendanceLogsDataTableEmp.Rows[0]["CategoryName"].ToString();
                            objWorkDurationRow.CompanyFName = objAttendanceLogsDataTableEmp.Rows[0]["CompanyFName"].ToString();
                            objWorkDurationRow.CompanySName = objAttendanceLogsDataTableEmp.Rows[0]["CompanySName"].ToString();
                            objWorkDurationRow.DepartmentSName = objAttendanceLogsDataTableEmp.Rows[0]["DepartmentSName"].ToString();
                            objWorkDurationRow.VoterIdNo = objAttendanceLogsDataTableEmp.Rows[0]["VoterIdNo"] == DBNull.Value ? "" : objAttendanceLogsDataTableEmp.Rows[0]["VoterIdNo"].ToString();
                            objWorkDurationRow.PANNo = objAttendanceLogsDataTableEmp.Rows[0]["PANNo"] == DBNull.Value ? "" : objAttendanceLogsDataTableEmp.Rows[0]["PANNo"].ToString();
                            objWorkDurationRow.UIDNo = objAttendanceLogsDataTableEmp.Rows[0]["UIDNo"] == DBNull.Value ? "" : objAttendanceLogsDataTableEmp.Rows[0]["UIDNo"].ToString();

                            objWorkDurationRow.PermanentAddress = objAttendanceLogsDataTableEmp.Rows[0]["PermanentAddress"] == DBNull.Value ? "" : objAttendanceLogsDataTableEmp.Rows[0]["PermanentAddress"].ToString();
                            objWorkDurationRow.ResidentialAddress = objAttendanceLogsDataTableEmp.Rows[0]["ResidentialAddress"] == DBNull.Value ? "" : objAttendanceLogsDataTableEmp.Rows[0]["ResidentialAddress"].ToString();
                            // Every row points to the same logo file under the application base
                            // directory.
                            objWorkDurationRow.CompanyLogo = @"File:\\" + AppDomain.CurrentDomain.BaseDirectory + @"Company Logos\HeadOffice.jpg";
                            // Uses the photo named after EmployeeCode when that file exists, and
                            // noPhoto.jpg otherwise.
                            if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"Employee Photos/" + objAttendanceLogsDataTableEmp.Rows[0]["EmployeeCode"].ToString() + ".jpg"))
                            {
                                objWorkDurationRow.EmployeePhoto = @"file:///" + AppDomain.CurrentDomain.BaseDirectory + @"Employee Photos/noPhoto.jpg";
                            }
                            else
                            {
                                objWorkDurationRow.EmployeePhoto = @"file:///" + AppDomain.CurrentDomain.BaseDirectory + @"Employee Photos/" + objAttendanceLogsDataTableEmp.Rows[0]["EmployeeCode"].ToString() + ".jpg";

                            }
                            double OverTimeInDouble = 0;
                            double OT1InDouble = 0;
                            double OT2InDouble = 0;
                            double OT3InDouble = 0;
                            double TotalWithOTDurationInDouble = 0;
                            // Walks each calendar day of the period. j is 1-based, so Day1 is
                            // PayrollBeginDate, matching the DayNName header offset of N-1 in the
                            // report method.
                            DateTime i = objPRoll_Month.PayrollBeginDate.Date;
                            DateTime Endday = objPRoll_Month.PayrollEndDate.Date;
                            int j = 1;
                            while (i <= Endday)
                            {
                                // Every log row for the date is counted. A day with two rows
                                // contributes twice to each counter.
                                foreach (DataRow dr in objAttendanceLogsDataTableEmp.Select(" AttendanceDate='" + i.ToString("yyyy-MM-dd") + "'"))
                                {
                                    // Presence counts only on days that are not a full leave,
                                    // weekly off or holiday. Half values add 0.5.
                                    if (Convert.ToDouble(dr["Present"]) > 0 && Convert.ToDouble(dr["LeaveStatus"]) != 1 && Convert.ToDouble(dr["WeeklyOff"]) != 1 && Convert.ToDouble(dr["Holiday"]) != 1) Presetnt += Convert.ToDouble(dr["Present"]);

                                    // With the WOA setting on, absence on a weekly off or holiday
                                    // is added to Absent. Otherwise absence is counted only on
                                    // ordinary working days. For example, a working day with
                                    // Present 0.5 and Absent 0.5 adds 0.5 to each.
                                    if (Convert.ToDouble(dr["WeeklyOff"]) == 1 && Convert.ToDouble(dr["Absent"]) > 0 && IincludeWOAinAbsent1 == true) Absent += Convert.ToDouble(dr["Absent"]);
                                    if (Convert.ToDouble(dr["Holiday"]) == 1 && Convert.ToDouble(dr["Absent"]) > 0 && IincludeWOAinAbsent1 == true) Absent += Convert.ToDouble(dr["Absent"]);
                                    else if (Convert.ToDouble(dr["LeaveStatus"]) != 1 && Convert.ToDouble(dr["WeeklyOff"]) != 1 && Convert.ToDouble(dr["Holiday"]) != 1) Absent += Convert.ToDouble(dr["Absent"]);

                                    string StatusCode = dr["StatusCode"].ToString();

                                    // The first leave slot is classified by LeaveTypeId: 4 adds to
                                    // PL, 3 to CL and 5 to SL when on leave, 2 to comp-off, and 1
                                    // to restricted holiday. Any other leave goes to
                                    // OtherLeaveCount and also to LoseOfPayCount when listed.
                                    // Because this is an else-if chain, a row feeds at most one
                                    // leave, holiday, weekly-off or OD bucket.
                                    if (Convert.ToBoolean(dr["IsOnLeave"]) && dr["LeaveTypeId"].ToString() == "4") PLLeaveCount += Convert.ToDouble(dr["LeaveStatus"]);
                                    else if (Convert.ToBoolean(dr["IsOnLeave"]) && dr["LeaveTypeId"].ToString() == "3") CLLeaveCount += Convert.ToDouble(dr["LeaveStatus"]);
                                    else if (Convert.ToBoolean(dr["IsOnLeave"]) && dr["LeaveTypeId"].ToString() == "5") SLLeaveCount += Convert.ToDouble(dr["LeaveStatus"]);
                                    else if (Convert.ToBoolean(dr["IsOnCompOff"]) && dr["LeaveTypeId"].ToString() == "2") CoffCount += Convert.ToDouble(dr["LeaveStatus"]);
                                    else if (Convert.ToBoolean(dr["IsOnRestrictedHoliday"]) && dr["LeaveTypeId"].ToString() == "1") RHOCount += Convert.ToDouble(dr["LeaveStatus"]);
                                    else if (Convert.ToBoolean(dr["IsOnLeave"]))
                                    {
                                        OtherLeaveCount += Convert.ToDouble(dr["LeaveStatus"]);
                                        string compareLeaveId = "," + dr["LeaveTypeId"].ToString() + ",";
                                        if (strDefaultOnLOP.Contains(compareLeaveId)) LoseOfPayCount += Convert.ToDouble(dr["LeaveStatus"]);
                                    }
                                    else if (Convert.ToBoolean(dr["Holiday"]) && Convert.ToDouble(dr["Present"]) == 0.50 && Convert.ToDecimal(dr["Absent"]) >= 0 && Convert.ToBoolean(dr["IsOnLeave"]) == false)
                                    {
                                        HolidayPresentCount += Convert.ToDouble(dr["Present"]);
                                        if (Convert.ToDecimal(dr["Absent"]) > 0 && IincludeWOAinAbsent1 == true) Absent += 0.50;
                                        else if (Convert.ToDecimal(dr["Absent"]) == 0) HolidayCount += 0.50;

                                    }
                                    else if (Convert.ToBoolean(dr["Holiday"]) && Convert.ToDouble(dr["Present"]) != 1 && Convert.ToDecimal(dr["Absent"]) >= 0 && Convert.ToBoolean(dr["IsOnLeave"]) == false)
                                    {
                                        if (IincludeWOAinAbsent1 == true && Convert.ToDecimal(dr["Absent"]) > 0)
                                        {
                                            int temp = 1;
                                        }
                                        else HolidayCount++;
                                    }
                                    else if (Convert.ToBoolean(dr["WeeklyOff"]) && Convert.ToDouble(dr["Present"]) == 0.50 && Convert.ToDecimal(dr["Absent"]) >= 0 && Convert.ToBoolean(dr["IsOnLeave"]) == false)
                                    {
                                        WeeklyOffPresentCount += Convert.ToDouble(dr["Present"]);
                                        if (Convert.ToDecimal(dr["Absent"]) > 0 && IincludeWOAinAbsent1 == true) Absent += 0.50;
                                        else if (Convert.ToDecimal(dr["Absent"]) == 0) WeeklyOffCount += 0.50;

                                    }
                                    else if (Convert.ToBoolean(dr["WeeklyOff"]) && Convert.ToDouble(dr["Present"]) != 1 && Convert.ToDecimal(dr["Absent"]) >= 0 && Convert.ToBoolean(dr["IsOnLeave"]) == false)
                                    {
                                        if (IincludeWOAinAbsent1 == true && Convert.ToDecimal(dr["Absent"]) > 0)
                                        {
                                            int temp = 1;
                                        }
                                        else WeeklyOffCount++;
                                    }
                                    else if (Convert.ToBoolean(dr["Holiday"])) HolidayPresentCount += Convert.ToDouble(dr["Present"]);
                                    else if (Convert.ToBoolean(dr["WeeklyOff"])) WeeklyOffPresentCount += Convert.ToDouble(dr["Present"]);
                                    else if (Convert.ToBoolean(dr["IsonSpecialOff"])) ODCount += Convert.ToDouble(dr["IsonSpecialOff"]);
                                    //leave from different leaveType

                                    if (dr["LeaveTypeId2"] != DBNull.Value && Convert.ToInt16(dr["LeaveTypeId2"]) > 0)
                                    {
                                        if (Convert.ToBoolean(dr["IsOnLeave"]) && dr["LeaveTypeId2"].ToString() == "4") PLLeaveCount += Convert.ToDouble(dr["LeaveStatus2"]);
                                        else if (Convert.ToBoolean(dr["IsOnLeave"]) && dr["LeaveTypeId2"].ToString() == "3") CLLeaveCount += Convert.ToDouble(dr["LeaveStatus2"]);
                                        else if (Convert.ToBoolean(dr["IsOnLeave"]) && dr["LeaveTypeId2"].ToString() == "5") SLLeaveCount += Convert.ToDouble(dr["LeaveStatus2"]);
                                        else if (Convert.ToBoolean(dr["IsOnCompOff"]) && dr["LeaveTypeId2"].ToString() == "2") CoffCount += Convert.ToDouble(dr["LeaveStatus2"]);
                                        else if (Convert.ToBoolean(dr["IsOnRestrictedHoliday"]) && dr["LeaveTypeId2"].ToString() == "1") RHOCount += Convert.ToDouble(dr["LeaveStatus2"]);
                                        else if (Convert.ToBoolean(dr["IsOnLeave"]))
                                        {
                                            OtherLeaveCount += Convert.ToDouble(dr["LeaveStatus2"]);
                                            string lcompareLeaveId = "," + dr["LeaveTypeId2"].ToString() + ",";
                                            if (strDefaultOnLOP.Contains(lcompareLeaveId)) LoseOfPayCount += Convert.ToDouble(dr["LeaveStatus2"]);
                                        }

                                    }
                                    // Duration, LateBy and EarlyBy must be non-null, because
                                    // Convert.ToInt32 throws on DBNull. The overtime columns fall
                                    // back to 0 instead.
                                    TotalDurationInDouble += Convert.ToInt32(dr["Duration"]);
                                    OverTimeInDouble += dr["OverTime"] == DBNull.Value ? 0 : Convert.ToInt32(dr["OverTime"]);
                                    OT1InDouble += dr["OverTime1"] == DBNull.Value ? 0 : Convert.ToInt32(dr["OverTime1"]);
                                    OT2InDouble += dr["OverTime2"] == DBNull.Value ? 0 : Convert.ToInt32(dr["OverTime2"]);
                                    OT3InDouble += dr["OverTime3"] == DBNull.Value ? 0 : Convert.ToInt32(dr["OverTime3"]);
                                    // LateBy minutes accumulate into LateGoingInDouble and EarlyBy
                                    // minutes into EarlyComingInDouble. Each day with a positive
                                    // value also adds one to LateComingCount or EarlyGoingCount.
                                    int LateByInDouble = Convert.ToInt32(dr["LateBy"]);
                                    int EarlyByInDouble = Convert.ToInt32(dr["EarlyBy"]);
                                    LateGoingInDouble += LateByInDouble;
                                    EarlyComingInDouble += EarlyByInDouble;
                                    if (LateByInDouble > 0)
                                        LateComingCount++;
                                    if (EarlyByInDouble > 0)
                                        EarlyGoingCount++;
                                    // A missing TotalDuration counts as 0. A value above 32767
                                    // makes Convert.ToInt16 throw.
                                    var Result = dr["TotalDuration"] != DBNull.Value ? Convert.ToInt16(dr["TotalDuration"]) : 0;

                                    int TotalDurationWithOTInDouble = Result;
                                    TotalWithOTDurationInDouble += TotalDurationWithOTInDouble;


                                    // Fills the detail columns for day j from this log row. When a
                                    // date has several rows, the last one processed wins.
                                    ArrangeWorkduration((j).ToString(), i.Date, dr, objWorkDurationRow);
                                    // A ReportPunchRecords value containing "ME" is counted in the
                                    // first matching bucket: holiday, weekly off with presence, or
                                    // presence on a day that is not a full leave.
                                    if (!string.IsNullOrWhiteSpace(dr["ReportPunchRecords"].ToString()) && dr["ReportPunchRecords"].ToString().Contains("ME") && Convert.ToBoolean(dr["Holiday"]))
                                        HolidayCountME++;
                                    else if (!string.IsNullOrWhiteSpace(dr["ReportPunchRecords"].ToString()) && dr["ReportPunchRecords"].ToString().Contains("ME") && Convert.ToBoolean(dr["WeeklyOff"]) && Convert.ToDouble(dr["Present"]) > 0)
                                        WeeklyOffCountME++;
                                    else if (!string.IsNullOrWhiteSpace(dr["ReportPunchRecords"].ToString()) && dr["ReportPunchRecords"].ToString().Contains("ME") && Convert.ToDouble(dr["Present"]) > 0 && Convert.ToDouble(dr["LeaveStatus"]) != 1)
                                        PresentCountME += Convert.ToDouble(dr["Present"]);

                                }
                                // Set for every day, including days with no log row, so the date
                                // and weekday columns are always complete. For example, j=3 is
                                // given "03-Jan" and "3-" plus the short weekday name.
                                objWorkDurationRow["Day" + (j).ToString()] = i.ToString("dd-MMM");
                                objWorkDurationRow["Day" + (j).ToString() + "Name"] = i.ToString("d-ddd");

                                j++;
                                i = i.AddDays(1);
                            }

                            objWorkDurationRow.PresentCount = Presetnt.ToString();
                            objWorkDurationRow.AbsentCount = Absent.ToString();
                            objWorkDurationRow.HolidayCount = HolidayCount.ToString();
                            objWorkDurationRow.HolidayPresentCount = HolidayPresentCount.ToString();
                            objWorkDurationRow.WeeklyOffCount = WeeklyOffCount.ToString();
                            objWorkDurationRow.WeeklyOffPresentCount = WeeklyOffPresentCount.ToString();
                            objWorkDurationRow.PLLeaveCount = PLLeaveCount.ToString();
                            objWorkDurationRow.CLLeaveCount = CLLeaveCount.ToString();
                            objWorkDurationRow.SLLeaveCount = SLLeaveCount.ToString();
                            objWorkDurationRow.OtherLeaveCount = OtherLeaveCount.ToString();
                            objWorkDurationRow.CoffCount = CoffCount.ToString();
                            objWorkDurationRow.RHOCount = RHOCount.ToString();
                            objWorkDurationRow.LateComingCount = LateComingCount.ToString();
                            objWorkDurationRow.EarlyGoingCount = EarlyGoingCount.ToString();
                            // Every minute total is shown both as a raw number and in HH:MM form
                            // through ConvertMinuteToProperFormat.
                            objWorkDurationRow.TotalOTHours = ConvertMinuteToProperFormat(OverTimeInDouble);
                            objWorkDurationRow.TotalOTMins = OverTimeInDouble.ToString(); ;
                            objWorkDurationRow.TotalLateByMins = LateGoingInDouble.ToString();
                            objWorkDurationRow.TotalEarlyByMins = EarlyComingInDouble.ToString();
                            objWorkDurationRow.DurationInMins = TotalDurationInDouble.ToString();
                            objWorkDurationRow.TotalWorkDuration = ConvertMinuteToProperFormat(TotalDurationInDouble);
                            objWorkDurationRow.TotalDurationWithOTInMins = TotalWithOTDurationInDouble.ToString();
                            objWorkDurationRow.TotalDurationWithOT = ConvertMinuteToProperFormat(TotalWithOTDurationInDouble);
                            objWorkDurationRow.TotalOT1Hours = ConvertMinuteToProperFormat(OT1InDouble);
                            objWorkDurationRow.TotalOT2Hours = ConvertMinuteToProperFormat(OT2InDouble);
                            objWorkDurationRow.TotalOT3Hours = ConvertMinuteToProperFormat(OT3InDouble);
                            // Total loss-of-pay days combine plain absences with leaves whose type
                            // is in the LOP list.
                            objWorkDurationRow.TotalLOPDays = (Absent + LoseOfPayCount).ToString();
                            objWorkDurationRow.LoseOfPayCount = LoseOfPayCount.ToString();
                            objWorkDurationRow.PresentCountME = PresentCountME.ToString();
                            objWorkDurationRow.HolidayCountME = HolidayCountME.ToString();
                            objWorkDurationRow.WeeklyOffCountME = WeeklyOffCountME.ToString();
                            // For example, TotalPresent 30, Absent 2, LOP leave 1 and no days
                            // after relieving give 27 pay days.
                            objWorkDurationRow.PayDays = (TotalPresent - Absent - LoseOfPayCount - EmployeeTotalDays).ToString();
                            // RHOCount is not part of the total. LOP leaves are already inside
                            // OtherLeaveCount, so they are not added again.
                            objWorkDurationRow.TotalLeaveCount = (PLLeaveCount + CLLeaveCount + SLLeaveCount + OtherLeaveCount + CoffCount).ToString();
                            // Regular OT is total overtime minus total EarlyBy minutes, and it can
                            // be negative.
                            double RegularOTWithNegative = OverTimeInDouble - EarlyComingInDouble;
                            objWorkDurationRow.RegularOT = " Total Regular OT - " + ConvertMinuteToProperFormat(RegularOTWithNegative) + " (Hrs.)";
                            objWorkDurationRow.Descriptions = "Total Present - " + Presetnt.ToString() + " Total Absent - " + Absent.ToString() +
                                                   " Total Leave Taken - " + objWorkDurationRow.TotalLeaveCount +
                                                   " Total Weekly Off Present - " + WeeklyOffPresentCount.ToString() +
                                                   " Total Duration - " + ConvertMinuteToProperFormat(TotalDurationInDouble) +
                                                   " Total T.Duration - " + ConvertMinuteToProperFormat(TotalWithOTDurationInDouble) +
                                                   " Total Over Time - " + ConvertMinuteToProperFormat(OverTimeInDouble) +
                                                   " Total LateBy - " + ConvertMinuteToProperFormat(LateGoingInDouble) + " (Hrs.)" +
                                                   " Total EarlyBy - " + ConvertMinuteToProperFormat(EarlyComingInDouble) + " (Hrs.)";
                            // Convert.ToInt32 rounds a fractional OD total to the nearest whole
                            // number.
                            objWorkDurationRow.TotalODCount = Convert.ToInt32(ODCount);

                            // The row is added only here, so an employee whose id has no log rows
                            // never appears in the result.
                            objWorkDurationDataTable.AddWorkDurationRow(objWorkDurationRow);
                        }
                    }
                }
            }

            return objWorkDurationDataTable;
        }


        /// <summary>
        /// Writes the Day{DayName}* columns of one summary row from one attendance log row. A null
        /// log row leaves them unchanged. DayName is the 1-based day index as text, and the row
        /// must have columns for every index used.
        /// </summary>
        public void ArrangeWorkduration(string DayName, DateTime AttendanceDate, DataRow objAttendanceLogsDataRow, WorkDurationRow objWorkDurationRow)
        {
            if (objAttendanceLogsDataRow != null)
            {

                // Special-off days get "(OD)" appended to their status code.
                string Status = Convert.ToBoolean(objAttendanceLogsDataRow["IsonSpecialOff"]) ? objAttendanceLogsDataRow["StatusCode"].ToString() + "(OD)" : objAttendanceLogsDataRow["StatusCode"].ToString();
                objWorkDurationRow["Day" + DayName + "Status"] = Status;
                objWorkDurationRow["Day" + DayName + "InTime"] = objAttendanceLogsDataRow["InTime"].ToString();
                objWorkDurationRow["Day" + DayName + "OutTime"] = objAttendanceLogsDataRow["OutTime"].ToString();
                objWorkDurationRow["Day" + DayName + "TotalDuration"] = Convert.ToString(objAttendanceLogsDataRow["TotalDurationInHHMM"]);
                objWorkDurationRow["Day" + DayName + "Duration"] = Convert.ToString(objAttendanceLogsDataRow["DurationHHMM"]);
                objWorkDurationRow["Day" + DayName + "LateBy"] = Convert.ToString(objAttendanceLogsDataRow["LateGoingInHHMM"]);
                objWorkDurationRow["Day" + DayName + "EarlyBy"] = Convert.ToString(objAttendanceLogsDataRow["EarlyComingInHHMM"]);
                objWorkDurationRow["Day" + DayName + "OT"] = Convert.ToString(objAttendanceLogsDataRow["OverTimeHHMM"]);
                // Overtime minutes converted to hours and rounded to 2 decimals. For example, 90
                // gives 1.5. A null value gives 0.
                objWorkDurationRow["Day" + DayName + "OTHrs"] = Math.Round(Convert.ToDouble(objAttendanceLogsDataRow["OverTime"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime"])) / 60, 2).ToString();
                objWorkDurationRow["Day" + DayName + "Shift"] = objAttendanceLogsDataRow["ShiftCode"].ToString();
                objWorkDurationRow["Day" + DayName + "P1Status"] = objAttendanceLogsDataRow["P1Status"].ToString();
                objWorkDurationRow["Day" + DayName + "P2Status"] = objAttendanceLogsDataRow["P2Status"].ToString();
                objWorkDurationRow["Day" + DayName + "P3Status"] = objAttendanceLogsDataRow["P3Status"].ToString();
                objWorkDurationRow["Day" + DayName + "P1InTime"] = objAttendanceLogsDataRow["P1InTime"].ToString();
                objWorkDurationRow["Day" + DayName + "P1OutTime"] = objAttendanceLogsDataRow["P1OutTime"].ToString();
                objWorkDurationRow["Day" + DayName + "P1Duration"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["P1Duration"] == DBNull.Value ? 0 : Convert.ToDouble(objAttendanceLogsDataRow["P1Duration"]));

                objWorkDurationRow["Day" + DayName + "P2InTime"] = objAttendanceLogsDataRow["P2InTime"].ToString();
                objWorkDurationRow["Day" + DayName + "P2OutTime"] = objAttendanceLogsDataRow["P2OutTime"].ToString();
                objWorkDurationRow["Day" + DayName + "P2Duration"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["P2Duration"] == DBNull.Value ? 0 : Convert.ToDouble(objAttendanceLogsDataRow["P2Duration"]));
                // These defaults stay unless the day has a positive Duration, which replaces them
                // below.
                objWorkDurationRow["Day" + DayName + "EarlyComingBy"] = "00:00";
                objWorkDurationRow["Day" + DayName + "LateGoingBy"] = "00:00";
                objWorkDurationRow["Day" + DayName + "Present"] = Convert.ToDouble(objAttendanceLogsDataRow["Present"]);
                objWorkDurationRow["Day" + DayName + "Absent"] = Convert.ToDouble(objAttendanceLogsDataRow["Absent"]);
                // The OT1 column shows OverTime1 plus OverTime3. For example, 30 and 15 minutes
                // give "00:45".
                objWorkDurationRow["Day" + DayName + "OT1"] = ConvertMinuteToProperFormat((objAttendanceLogsDataRow["OverTime1"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime1"])) + (objAttendanceLogsDataRow["OverTime3"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime3"])));
                objWorkDurationRow["Day" + DayName + "OT2"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["OverTime2"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime2"]));

                if (Convert.ToInt32(objAttendanceLogsDataRow["Duration"]) > 0)
                {
                    int earlyBy = 0;
                    int lateBy = 0;
                    // The "(SE)" marker is removed from the punch times before they are compared
                    // with the shift begin and end times. Early is measured from InTime to
                    // BeginTime and late from EndTime to OutTime. Negative differences are clamped
                    // to 0, so only early arrival and late departure show.
                    earlyBy = CommonFunction.DateDiff_int(DateInterval.Minute, objAttendanceLogsDataRow["InTime"].ToString().Replace("(SE)", ""), objAttendanceLogsDataRow["BeginTime"].ToString());
                    lateBy = CommonFunction.DateDiff_int(DateInterval.Minute, objAttendanceLogsDataRow["EndTime"].ToString(), objAttendanceLogsDataRow["OutTime"].ToString().Replace("(SE)", ""));
                    if (earlyBy < 0) earlyBy = 0;
                    if (lateBy < 0) lateBy = 0;
                    objWorkDurationRow["Day" + DayName + "EarlyComingBy"] = ConvertMinuteToProperFormat(earlyBy);

                    objWorkDurationRow["Day" + DayName + "LateGoingBy"] = ConvertMinuteToProperFormat(lateBy);
                }
            }
        }

        /// <summary>
        /// Converts minutes to an "HH:MM" string. Convert.ToInt64 rounds to the nearest whole
        /// minute, with halves going to the even number. Hours are not wrapped at 24: 125 gives
        /// "02:05", 45 gives "00:45", 7 gives "00:07", and 1500 gives "25:00".
        /// </summary>
        public string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            string result;
            long min = Convert.ToInt64(minuteInDouble);
            if (min >= 60)
            {
                // Integer division gives whole hours, and the remainder gives minutes. PadLeft
                // only adds zeros and never truncates, so 6000 minutes gives "100:00".
                result = (min / 60).ToString().PadLeft(2, '0') + ":" + (min - ((min / 60) * 60)).ToString().PadLeft(2, '0');
            }
            else
            {
                // Values under 60 take the fixed "00:" hour prefix, and minutes below 10 get a
                // leading zero.
                if (min < 10)
                {
                    result = "00:0" + min.ToString();
                }
                else
                {
                    result = "00:" + min.ToString();
                }

            }
            return result;

        }

    }
}
