/*
 * Builds the data behind statutory payroll reports: a one-row company summary with gender-split
 * counts, days and pay, a per-month sick leave ledger, a per-designation wage summary, and a
 * joining/leaving register. Each public method checks its date inputs with SqlSafeDate or
 * Convert.ToDateTime, and most pass their id lists through ToSafeIdList. The checked values are
 * then concatenated into SQL text and run through the inherited SmartOfficePayroll_* helpers or a
 * DataGridDAL. Scalar or row results are copied into a typed Payroll dataset table. Several steps
 * first build a comma-separated id list with FOR XML PATH('') and then feed it into a later IN
 * clause, so those queries must run in that order.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Data;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class ReportControllerManagement : DatabaseGlobal
    {
        /// <summary>
        /// Produces a single summary row. Company and responsible-person details come from the
        /// master company record; head counts, working days and gross pay are split by gender for
        /// the filtered employees across the begin–end month range. Queries run one after another
        /// and fill fields on the same row, which is added only at the end.
        /// </summary>
        public Payroll.FormUDataTable FormUReportDataTable(string EmployeeIds, string FinancialYearBeginMonth, string FinancialYearEndMonth) {
            EmployeeIds = ToSafeIdList(EmployeeIds);
            FinancialYearBeginMonth = SqlSafeDate(FinancialYearBeginMonth);
            FinancialYearEndMonth = SqlSafeDate(FinancialYearEndMonth);
            Payroll.FormUDataTable dataTable = new Payroll.FormUDataTable();
            Payroll.FormURow dr = dataTable.NewFormURow();

            string sSql = "SELECT * FROM Proll_Mastercompany";
            DataTable dt = SmartOfficePayroll_FillDataTable(sSql, "");

            // Only the first master company row is read; an empty Proll_Mastercompany table makes
            // Rows[0] throw IndexOutOfRangeException.
            DataRow value = dt.Rows[0];

            // Each field maps DBNull to an empty string so the typed row never receives a null.
            dr.MasterCompanyName = value["MasterCompanyName"] == DBNull.Value ? "" : value["MasterCompanyName"].ToString();
            dr.MasterCompanyAddress = value["MasterCompanyAddress"] == DBNull.Value ? "" : value["MasterCompanyAddress"].ToString();
            dr.Email = value["Email"] == DBNull.Value ? "" : value["Email"].ToString();
            dr.ResponsiblePerosnName = value["ResponsiblePerosnName"] == DBNull.Value ? "" : value["ResponsiblePerosnName"].ToString();
            dr.ResPersonDesignation = value["ResPersonDesignation"] == DBNull.Value ? "" : value["ResPersonDesignation"].ToString();
            dr.ResPersonAddress = value["ResPersonAddress"] == DBNull.Value ? "" : value["ResPersonAddress"].ToString();
            dr.ResPersonEmail = value["ResPersonEmail"] == DBNull.Value ? "" : value["ResPersonEmail"].ToString();
            dr.ResPersonMobileNumber = value["ResPersonMobileNumber"] == DBNull.Value ? "" : value["ResPersonMobileNumber"].ToString();
            dr.ManagerDesignation = value["ManagerDesignation"] == DBNull.Value ? "" : value["ManagerDesignation"].ToString();
            dr.ManagerAddress = value["ManagerAddress"] == DBNull.Value ? "" : value["ManagerAddress"].ToString();
            dr.ManagerEmail = value["ManagerEmail"] == DBNull.Value ? "" : value["ManagerEmail"].ToString();
            dr.ManagerMobileNumber = value["ManagerMobileNumber"] == DBNull.Value ? "" : value["ManagerMobileNumber"].ToString();
            dr.ManagerName = value["ManagerName"] == DBNull.Value ? "" : value["ManagerName"].ToString();

            // Gender counts include only active (RecordStatus=1) employees whose DOR is on or
            // after the begin month; in SQL a NULL DOR fails the >= test, so such rows are not
            // counted here.
            sSql = "SELECT count(*) FROM Employees where DOR>='" + FinancialYearBeginMonth + "' and RecordStatus=1 and Gender='Female'  and EmployeeId in (" + EmployeeIds + ")";
            int FemaleCount = this.SmartOfficePayroll_ExecuteScalarInt(sSql, "");
            sSql = "SELECT count(*) FROM Employees where DOR>='" + FinancialYearBeginMonth + "' and RecordStatus=1 and Gender='Male' and EmployeeId in (" + EmployeeIds + ")";
            int MenCount = this.SmartOfficePayroll_ExecuteScalarInt(sSql, "");
            // The resigned count uses an inclusive BETWEEN on DOR over the whole range and has no
            // gender filter, so it is not the sum of the two counts above.
            sSql = "SELECT count(*) FROM Employees where DOR between '" + FinancialYearBeginMonth + "' and '" + FinancialYearEndMonth + "' and RecordStatus=1 and EmployeeId in (" + EmployeeIds + ")";
            int ResignCount = this.SmartOfficePayroll_ExecuteScalarInt(sSql, "");

            dr.ResignedEmployeeCount = ResignCount.ToString();
            dr.MenCount = MenCount.ToString();
            dr.FemaleCount = FemaleCount.ToString();

            // Working Days Count
            sSql = "SELECT sum(SalaryCalendayDays) FROM PRoll_Month where PayrollMonth between '" + FinancialYearBeginMonth + "' and '" + FinancialYearEndMonth + "'";
            // Company working days are SalaryCalendayDays summed over every payroll month in the
            // range, independent of the employee filter.
            int dayCount = this.SmartOfficePayroll_ExecuteScalarInt(sSql, "");
            dr.NoOfDayCompanyWorked = dayCount.ToString();

            // Sum of Workers Days
            sSql = "select (select ','+cast(EmployeeId as varchar(50)) from employees where DOR>='" + FinancialYearBeginMonth + "' and RecordStatus=1 and Gender='Female'  and EmployeeId in (" + EmployeeIds + ") FOR XML PATH('')) as a ";
            // FOR XML PATH('') concatenates the matching ids into one string with a leading comma,
            // for example ',12,15', which is later written after '0' to form an IN list.
            string fEmpIds = this.SmartOfficePayroll_ExecuteScalarString(sSql, "");

            sSql = "select (select ','+cast(EmployeeId as varchar(50)) from employees where DOR>='" + FinancialYearBeginMonth + "' and RecordStatus=1 and Gender='Male'  and EmployeeId in (" + EmployeeIds + ") FOR XML PATH('')) as a ";
            string mEmpIds = this.SmartOfficePayroll_ExecuteScalarString(sSql, "");

            // Prefixing '0' turns ',12,15' into '(0,12,15)', and when no employee matched it gives
            // '(0)', since appending a null or empty string in C# adds nothing; the IN list stays
            // valid either way. These lists use the same filters as the gender counts, so days and
            // pay cover the same people.
            sSql = "select sum(SalaryPayDays) from PRoll_EmployeeActualPresentDays where employeeid in (0" + mEmpIds + ") and  SalaryMonthYear between '" + FinancialYearBeginMonth + "' and '" + FinancialYearEndMonth + "'";
            decimal MenWorkDays = this.SmartOfficePayroll_ExecuteScalarDecimal(sSql, "");
            sSql = "select sum(SalaryPayDays) from PRoll_EmployeeActualPresentDays where employeeid in (0" + fEmpIds + ") and  SalaryMonthYear between '" + FinancialYearBeginMonth + "' and '" + FinancialYearEndMonth + "'";
            decimal FemWorkDays = this.SmartOfficePayroll_ExecuteScalarDecimal(sSql, "");

            dr.NoOfMenDaysWorked = MenWorkDays.ToString();
            dr.NoOfWomenDaysWorked = FemWorkDays.ToString();

            // Sum of Salary

            sSql = "select sum(GrossTotal) from PRoll_EmployeeNetEarnings where employeeid in (0" + mEmpIds + ") and  PayrollMonth between '" + FinancialYearBeginMonth + "' and '" + FinancialYearEndMonth + "'";
            decimal MenSal = this.SmartOfficePayroll_ExecuteScalarDecimal(sSql, "");
            sSql = "select sum(GrossTotal) from PRoll_EmployeeNetEarnings where employeeid in (0" + fEmpIds + ") and  PayrollMonth between '" + FinancialYearBeginMonth + "' and '" + FinancialYearEndMonth + "'";
            decimal FemSal = this.SmartOfficePayroll_ExecuteScalarDecimal(sSql, "");

            dr.TotalamountOfSalaryForMen = MenSal.ToString();
            dr.TotalamountOfSalaryForWomen = FemSal.ToString();

            // The row is added only after every field is set, so a successful call returns a table
            // with exactly one row.
            dataTable.AddFormURow(dr);
            return dataTable;
        }

        /// <summary>
        /// Lists one row per leave credit for each active filtered employee, for the leave type
        /// selected below and the given allotment year. Each row shows the amount credited, the
        /// days taken in that credit's month and their difference. Credits are fetched per employee
        /// and leave entries per credit, so the number of queries grows with both.
        /// </summary>
        public Payroll.EmployeeSickLeaveDataTable FormHReportSick(string EmployeeIds, int Year) {
            EmployeeIds = ToSafeIdList(EmployeeIds);
            string sSql = "SELECT Employees.EmployeeId,Employees.EmployeeCode, Employees.EmployeeName, Employees.FatherName, Employees.DOJ,ESINo,PFNo,Gender, Employees.DOR, Employees.DOB, Employees.ContactNo, Employees.MaritialStatus, Employees.Email, Employees.UIDNo, Employees.PANNo, Employees.BankAccountNumber, Employees.ResidentialAddress, Employees.PermanentAddress, Employees.Nomenee1, Employees.Nomenee2, Employees.Nomenee1Per, Employees.Nomenee2Per, Designations.DesignationsName, Companies.CompanySName, Departments.DepartmentSName, Locations.LocationName FROM            Employees INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Designations ON Employees.Designation = Designations.DesignationId INNER JOIN Locations ON Employees.Location = Locations.LocationId where Employees.RecordStatus=1";
            sSql = sSql + " and EmployeeId in (" + EmployeeIds + ")";

            DataGridDAL _dalDataGrid = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dt = _dalDataGrid.getDataGridRecordsWithSQL(sSql, "");

            Payroll.EmployeeSickLeaveDataTable res = new Payroll.EmployeeSickLeaveDataTable();

            sSql = "SELECT LeaveTypeId FROM LeaveTypes WHERE IsEarnedLeave=2";
            // The leave type is the one flagged IsEarnedLeave=2 in LeaveTypes; its id is reused in
            // both per-employee queries below.
            int leaveType = this.SmartOfficePayroll_ExecuteScalarInt(sSql, "");

            // Employees with no credit rows for the year produce no output rows.
            foreach (DataRow item in dt.Rows)
            {
                string EmployeeCode = item["EmployeeCode"].ToString();
                string EmployeeName = item["EmployeeName"].ToString();

                sSql = "SELECT * FROM EmployeeLeaveCreditHistory WHERE LeaveTypeId=" + leaveType.ToString() + " and EmployeeId=" + item["EmployeeId"].ToString() + " AND LeaveAllotYear=" + Year.ToString();
                // Credits are matched on LeaveAllotYear equal to the Year argument.
                DataTable dtCredits = this.SmartOfficePayroll_FillDataTable(sSql, "");

                foreach (DataRow credits in dtCredits.Rows)
                {
                    DateTime CreditAllotedMonth = Convert.ToDateTime(credits["CreditedCycle"]);
                    // The window runs from CreditedCycle to one day before the same date next
                    // month; a cycle of 2024-03-01 gives 2024-03-01 to 2024-03-31, with both ends
                    // included by BETWEEN.
                    DateTime MonthEndDate = CreditAllotedMonth.AddMonths(1).AddDays(-1);

                    Payroll.EmployeeSickLeaveRow dr = res.NewEmployeeSickLeaveRow();

                    // Month is the abbreviated month name in the current culture, and Year comes
                    // from the credit date rather than from the Year argument.
                    dr.Month = CreditAllotedMonth.ToString("MMM");
                    dr.Year = CreditAllotedMonth.Year.ToString();

                    double credited = Convert.ToDouble(credits["Credited"]);
                    dr.Credit = credited.ToString();

                    sSql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveTypeId=" + leaveType.ToString() + " and EmployeeId=" + item["EmployeeId"].ToString() + " AND LeaveDate between '" + CreditAllotedMonth.ToString("yyyy-MM-dd") + "' and '" + MonthEndDate.ToString("yyyy-MM-dd") + "'";
                    DataTable dtAvails = this.SmartOfficePayroll_FillDataTable(sSql, "");
                    double availed = 0;
                    // Availed days are the sum of BetweenDaysCount over every leave entry dated in
                    // the window; with no entries the value stays 0.
                    foreach (DataRow avails in dtAvails.Rows)
                        availed = availed + Convert.ToDouble(avails["BetweenDaysCount"]);

                    double balance = Convert.ToDouble(credits["Credited"]);
                    dr.Availed = availed.ToString();

                    dr.EmployeeCode = EmployeeCode;
                    dr.EmployeeName = EmployeeName;
                    // Balance is computed per credit month only, with nothing carried over: a
                    // credit of 1 with 0.5 days availed gives 0.5.
                    dr.Balance = (credited - availed).ToString();

                    res.AddEmployeeSickLeaveRow(dr);
                }
            }

            return res;
        }

        /// <summary>
        /// Builds one row per designation that has at least one of the filtered employees, holding
        /// head counts and earnings totals over the month range. Salary head id lists for basic,
        /// DA, HRA and other taxable income are resolved once before the loop and reused for every
        /// designation.
        /// </summary>
        public Payroll.FormDDataTableDataTable FormDReportData(string FilterEmployeeIds, string FinancialYearBeginMonth, string FinancialYearEndMonth) {
            FilterEmployeeIds = ToSafeIdList(FilterEmployeeIds);
            FinancialYearBeginMonth = SqlSafeDate(FinancialYearBeginMonth);
            FinancialYearEndMonth = SqlSafeDate(FinancialYearEndMonth);
            Payroll.FormDDataTableDataTable dataTable = new Payroll.FormDDataTableDataTable();

            // Loop by designation to get employees
            // Create Query and get list of Emplyoyees as Datatable using Query
            // Loop to Datatable to get Amount Related Entries

            string sSql = "SELECT * FROM Designations";
            // All designations are loaded; any with no matching filtered employee is skipped in
            // the loop.
            DataTable topDet = this.SmartOfficePayroll_FillDataTable(sSql, "");

            sSql = "SELECT EmployeeId,Gender,Designation FROM Employees WHERE EmployeeId in (" + FilterEmployeeIds + ")";
            // Employees are loaded once and then filtered in memory with DataTable.Select for each
            // designation.
            DataTable EmployeeTable = this.SmartOfficePayroll_FillDataTable(sSql, "");


            // Each head list matches a head's TDS exemption reference to a fixed TDSRef label;
            // with DISTINCT and FOR XML PATH('') the result is a string like ',1,4' that is later
            // written after '0' inside IN (...).
            sSql = "select (select distinct ','+cast( PRoll_SalaryStructureHeads.SalaryHeadId  as varchar(50)) FROM PRoll_SalaryStructureHeads INNER JOIN PRoll_TDSRef ON PRoll_SalaryStructureHeads.TDSExemptionReferenceId = PRoll_TDSRef.TDSRefId WHERE TDSRef='Tax - Basic' FOR XML PATH('')) as a ";
            string SalaryHeadIds_Basic = this.SmartOfficePayroll_ExecuteScalarString(sSql, "");


            sSql = "select (select distinct ','+cast( PRoll_SalaryStructureHeads.SalaryHeadId  as varchar(50)) FROM PRoll_SalaryStructureHeads INNER JOIN PRoll_TDSRef ON PRoll_SalaryStructureHeads.TDSExemptionReferenceId = PRoll_TDSRef.TDSRefId WHERE TDSRef='Tax - DA' FOR XML PATH('')) as a ";
            string SalaryHeadIds_DA = this.SmartOfficePayroll_ExecuteScalarString(sSql, "");

            sSql = "select (select distinct ','+cast( PRoll_SalaryStructureHeads.SalaryHeadId  as varchar(50)) FROM PRoll_SalaryStructureHeads INNER JOIN PRoll_TDSRef ON PRoll_SalaryStructureHeads.TDSExemptionReferenceId = PRoll_TDSRef.TDSRefId WHERE TDSRef='Tax - HRA' FOR XML PATH('')) as a ";
            string SalaryHeadIds_HRA = this.SmartOfficePayroll_ExecuteScalarString(sSql, "");

            // The other-income list excludes the listed head ids; head 15 among them is summed on
            // its own into TotalEarnedArrear, so it is not also counted in OtherAllowance through
            // this list.
            sSql = "select (select distinct ','+cast( PRoll_SalaryStructureHeads.SalaryHeadId  as varchar(50)) FROM PRoll_SalaryStructureHeads INNER JOIN PRoll_TDSRef ON PRoll_SalaryStructureHeads.TDSExemptionReferenceId = PRoll_TDSRef.TDSRefId WHERE TDSRef='Tax - Other Taxable Income' and salaryheadid not in (1,30,31,15) FOR XML PATH('')) as a ";
            string SalaryHeadIds_Others = this.SmartOfficePayroll_ExecuteScalarString(sSql, "");

            MasterCompanyManagement employeemanagementobject = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            SmartOfficeStoreProcedureLibrary.Models.MasterCompany mCompany = employeemanagementobject.GetMasterCompanyDetails();
            // Company name and address are joined with Environment.NewLine into the CompanyName
            // field of every row.
            string CompanyDetails = mCompany.MasterCompanyName + Environment.NewLine + mCompany.MasterCompanyAddress;

            foreach (DataRow val in topDet.Rows)
            {
                Payroll.FormDDataTableRow fdr = dataTable.NewFormDDataTableRow();
                string DesignationId = val["DesignationId"].ToString();

                // Select compares the designation id as text; when it finds no rows, no output row
                // is added for that designation.
                DataRow[] rows = EmployeeTable.Select("Designation='" + DesignationId + "'");
                if (rows.Length > 0)
                {
                    DataTable SpecificEmp = rows.CopyToDataTable();

                    // The total, female and male counts cover the whole filtered set and repeat
                    // unchanged on every row, while MaleEmpCount and FemaleEmpCount are per
                    // designation.
                    fdr.TotalEmployees = EmployeeTable.Rows.Count.ToString();
                    fdr.TotalFemaleCount = EmployeeTable.Select("Gender='Female'").Length.ToString();
                    fdr.TotalMaleEmpCount = EmployeeTable.Select("Gender='Male'").Length.ToString();
                    fdr.CompanyName = CompanyDetails;
                    fdr.Designation = val["DesignationsName"].ToString();
                    fdr.Description = "";
                    fdr.MaleEmpCount = SpecificEmp.Select("Gender='Male'").Length.ToString();
                    fdr.FemaleEmpCount = SpecificEmp.Select("Gender='Female'").Length.ToString();
                    string EmployeeIds = "";
                    // Ids are joined with a trailing comma that is then removed: ids 3 and 7 give
                    // '3,7,' and then '3,7'.
                    foreach (DataRow emp in SpecificEmp.Rows)
                        EmployeeIds += emp["EmployeeId"]?.ToString() + ",";
                    if (EmployeeIds.EndsWith(","))
                        EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));

                    // When the id string ends up blank, the earnings fields stay unset but the row
                    // is still added below.
                    if (!string.IsNullOrWhiteSpace(EmployeeIds))
                    {
                        // Earnings
                        sSql = "SELECT SUM(SalaryHeadAmount) FROM PRoll_EmployeeActualEarningSalaryHeads WHERE EmployeeId in (" + EmployeeIds + ") AND SalaryHeadId in (0" + SalaryHeadIds_Basic + ") AND SalaryMonthYear between '" + FinancialYearBeginMonth + "' AND '" + FinancialYearEndMonth + "'";
                        // Each earnings total sums SalaryHeadAmount for this designation's ids and
                        // one head list, with SalaryMonthYear in the inclusive range.
                        decimal Value_Basic = this.SmartOfficePayroll_ExecuteScalarDecimal(sSql, "");
                        fdr.BasicWage = Value_Basic.ToString();

                        sSql = "SELECT SUM(SalaryHeadAmount) FROM PRoll_EmployeeActualEarningSalaryHeads WHERE EmployeeId in (" + EmployeeIds + ") AND SalaryHeadId in (0" + SalaryHeadIds_DA + ") AND SalaryMonthYear between '" + FinancialYearBeginMonth + "' AND '" + FinancialYearEndMonth + "'";
                        decimal Value_DA = this.SmartOfficePayroll_ExecuteScalarDecimal(sSql, "");
                        fdr.DA = Value_DA.ToString();

                        sSql = "SELECT SUM(SalaryHeadAmount) FROM PRoll_EmployeeActualEarningSalaryHeads WHERE EmployeeId in (" + EmployeeIds + ") AND SalaryHeadId in (0" + SalaryHeadIds_HRA + ") AND SalaryMonthYear between '" + FinancialYearBeginMonth + "' AND '" + FinancialYearEndMonth + "'";
                        decimal Value_HRA = this.SmartOfficePayroll_ExecuteScalarDecimal(sSql, "");
                        fdr.HRA = Value_HRA.ToString();

                        sSql = "SELECT SUM(SalaryHeadAmount) FROM PRoll_EmployeeActualEarningSalaryHeads WHERE EmployeeId in (" + EmployeeIds + ") AND SalaryHeadId in (0" + SalaryHeadIds_Others + ") AND SalaryMonthYear between '" + FinancialYearBeginMonth + "' AND '" + FinancialYearEndMonth + "'";
                        decimal Value_Others = this.SmartOfficePayroll_ExecuteScalarDecimal(sSql, "");

                        // OtherAllowance adds the amounts in PRoll_ActualEmployeeAdditionalEarning
                        // for the same ids and months to the other-head total.
                        sSql = "SELECT SUM(Amount) FROM PRoll_ActualEmployeeAdditionalEarning WHERE EmployeeId in (" + EmployeeIds + ") AND SalaryMonthYear between '" + FinancialYearBeginMonth + "' AND '" + FinancialYearEndMonth + "'";
                        Value_Others = Value_Others + this.SmartOfficePayroll_ExecuteScalarDecimal(sSql, "");
                        fdr.OtherAllowance = Value_Others.ToString();

                        // The arrear total uses head 15 directly instead of a looked-up list.
                        sSql = "SELECT SUM(SalaryHeadAmount) FROM PRoll_EmployeeActualEarningSalaryHeads WHERE EmployeeId in (" + EmployeeIds + ") AND SalaryHeadId in (15) AND SalaryMonthYear between '" + FinancialYearBeginMonth + "' AND '" + FinancialYearEndMonth + "'";
                        decimal Value_Arrear = this.SmartOfficePayroll_ExecuteScalarDecimal(sSql, "");
                        fdr.TotalEarnedArrear = Value_Arrear.ToString();

                        // Remuneration paid is GrossTotal plus both independent gross totals from
                        // PRoll_EmployeeNetEarnings, keyed by PayrollMonth rather than
                        // SalaryMonthYear.
                        sSql = "SELECT (SUM(GrossTotal)+SUM(IndependentGrossTotalSalaryHead)+SUM(IndependentGrossTotalAdditionalEarning)) FROM PRoll_EmployeeNetEarnings WHERE EmployeeId in (" + EmployeeIds + ") AND PayrollMonth between '" + FinancialYearBeginMonth + "' AND '" + FinancialYearEndMonth + "'";
                        decimal Value_Remun_Paid = this.SmartOfficePayroll_ExecuteScalarDecimal(sSql, "");
                        fdr.RateOfremunPaid = Value_Remun_Paid.ToString();
                    }


                    dataTable.AddFormDDataTableRow(fdr);

                }
            }

            return dataTable;
        }

        /// <summary>
        /// Lists active employees who joined between the first month and the end of the last month
        /// when StatusType is exactly 'Working' (case-sensitive), or who left in that span for any
        /// other value. Each result becomes a detail row with formatted dates.
        /// </summary>
        public Payroll.EmployeeDetailsDataTable MonthlyDOJ_DOLReport(string EmployeeIds, string FromMonth, string ToMonth, string StatusType) {
            string Wherecondition = "";
            FromMonth = SqlSafeDate(FromMonth);
            // ToMonth is moved to the last day of its month so the whole month is included:
            // '2024-02-10' becomes '2024-02' plus '-29', i.e. '2024-02-29'. DaysInMonth is at
            // least 28, so the day always has two digits. An unparseable value throws
            // FormatException from Convert.ToDateTime.
            ToMonth = Convert.ToDateTime(ToMonth).ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(Convert.ToDateTime(ToMonth).Year, Convert.ToDateTime(ToMonth).Month);
            // Dates are wrapped in '#' delimiters and the chosen clause is appended after
            // RecordStatus=1, so only DOJ or only DOR is filtered, never both.
            if (StatusType == "Working")
                Wherecondition = " DOJ Between #" + FromMonth + "# and #" + ToMonth + "#";
            else
                Wherecondition = " DOR Between #" + FromMonth + "# and #" + ToMonth + "#";

            string sSql = "SELECT Employees.EmployeeCode, Employees.EmployeeName,ESINo,PFNo,Gender, Employees.FatherName, Employees.DOJ, Employees.DOR, Employees.DOB, Employees.ContactNo, Employees.MaritialStatus, Employees.Email, Employees.UIDNo, Employees.PANNo, Employees.BankAccountNumber, Employees.ResidentialAddress, Employees.PermanentAddress, Employees.Nomenee1, Employees.Nomenee2, Employees.Nomenee1Per, Employees.Nomenee2Per, Designations.DesignationsName, Companies.CompanySName, Departments.DepartmentSName, Locations.LocationName FROM            Employees INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Designations ON Employees.Designation = Designations.DesignationId INNER JOIN Locations ON Employees.Location = Locations.LocationId where Employees.RecordStatus=1 and " + Wherecondition;

            DataGridDAL _dalDataGrid = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // Rows come through a DataGridDAL built from the inherited tenant context and session
            // user, the same way as the employee query for the sick leave ledger.
            DataTable dt = _dalDataGrid.getDataGridRecordsWithSQL(sSql, "");

            Payroll.EmployeeDetailsDataTable empDataTable = new Payroll.EmployeeDetailsDataTable();
            foreach (DataRow item in dt.Rows)
            {
                Payroll.EmployeeDetailsRow empRow = empDataTable.NewEmployeeDetailsRow();
                empRow.EmployeeCode = item["EmployeeCode"].ToString();
                empRow.EmployeeName = item["EmployeeName"].ToString();
                empRow.FatherName = item["FatherName"].ToString();
                empRow.AadharNumber = item["UIDNo"].ToString();
                empRow.ESINo = item["ESINo"].ToString();
                empRow.PFNo = item["PFNo"].ToString();
                empRow.Gender = item["Gender"].ToString();
                // DOJ and DOB are converted without a DBNull check, so each returned row needs
                // both; only DOR may be null, and then DOL is an empty string.
                empRow.DOJ = Convert.ToDateTime(item["DOJ"]).ToString("dd-MMM-yyyy");
                empRow.DOL = item["DOR"] == DBNull.Value ? "" : Convert.ToDateTime(item["DOR"]).ToString("dd-MMM-yyyy");
                empRow.DOB = Convert.ToDateTime(item["DOB"]).ToString("dd-MMM-yyyy");
                empRow.MaritialStatus = item["MaritialStatus"].ToString();
                empRow.Email = item["Email"].ToString();
                empRow.PANNo = item["PANNo"].ToString();
                empRow.BankAccountNumber = item["BankAccountNumber"].ToString();
                empRow.Designation = item["DesignationsName"].ToString();
                empRow.DepartmentSName = item["DepartmentSName"].ToString();
                empRow.CompanySName = item["CompanySName"].ToString();

                empDataTable.AddEmployeeDetailsRow(empRow);

            }
            return empDataTable;
        }

        /// <summary>
        /// Checks that the text parses as a date under the current culture and throws
        /// ArgumentException otherwise, including for null or empty input. It returns the original
        /// string unchanged rather than a reformatted date, so '2024-04-01' goes into the SQL
        /// exactly as passed.
        /// </summary>
        private static string SqlSafeDate(string value) {
            DateTime parsed;
            if (!DateTime.TryParse(value, out parsed))
                throw new ArgumentException("Invalid date value.");
            return value;
        }
    }
}
