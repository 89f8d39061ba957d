/*
 * Gathers data for payroll and HR reports: latest gross and CTC per employee, net-earning totals,
 * negative salaries, advance summaries and transactions, field-visit listings and counts, and PF
 * challan inputs. Each public method builds SQL text from an employee id list, date strings, and
 * optional filter and sort strings, runs it through SmartOfficePayroll_FillDataTable or
 * SmartOfficePayroll_ReturnDataTable, and returns a DataTable or an ordered DataSet. Some methods
 * then work on the rows in memory, such as picking the latest record, counting visits per day or
 * per customer, or renaming columns from a template. Methods that run several queries open the
 * connection once and close it in a finally block. The SortBy default, " order by
 * stringCode,NumericCode", is appended to the SQL exactly as given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using eTimeMate_Library.Data_Access_Layler;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RepotManagement:DatabaseGlobal
    {
        /// <summary>
        /// Returns one row per selected employee with that employee's most recent gross salary and
        /// CTC record. All five columns are untyped, so each value is stored as the string produced
        /// by ToString.
        /// </summary>
        public DataTable GetEmployeeLatestGrossCTCDetails(string FilterExpression, string SortBy = " order by stringCode,NumericCode")
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("EmployeeCode");
            dt.Columns.Add("EmployeeName");
            dt.Columns.Add("EffectiveFrom");
            dt.Columns.Add("GrossSalary");
            dt.Columns.Add("CTC");
            DataTable dtEmployees = new DataTable();
            string Query = "";
            // FilterExpression is appended after "and" as raw SQL, and SortBy follows it with no
            // separator, so a custom SortBy needs its own leading space, as the default has. Only
            // employees with RecordStatus=1 and a DOR on or after today's date, written as a
            // #yyyy-MM-dd# literal, are selected.
            if (!string.IsNullOrWhiteSpace(FilterExpression))
                Query = "Select EmployeeId,EmployeeCode,EmployeeName from Employees where DOR>=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# and RecordStatus=1 and " + FilterExpression + SortBy;
            else
                Query = "Select EmployeeId,EmployeeCode,EmployeeName from Employees where DOR>=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# and RecordStatus=1 " + SortBy;
            SmartOfficePayroll_FillDataTable(Query, "", dtEmployees, "");
            DataTable dtEmployeesGrossCTC = new DataTable();
            // The whole EmployeesGrossCTC table is loaded once and then searched in memory for
            // each employee, instead of running one query per employee.
            Query = "Select * from EmployeesGrossCTC";
            SmartOfficePayroll_FillDataTable(Query, "", dtEmployeesGrossCTC, "");
            foreach (DataRow dr in dtEmployees.Rows)
            {
                string EmployeeId = dr["EmployeeId"].ToString();
                // Select sorts this employee's rows by EffectiveFrom descending, so the first row
                // is the latest. For example, rows effective from the first, fourth and ninth
                // month of a year yield the ninth-month row.
                DataRow latestRecordDetail = dtEmployeesGrossCTC.Select("EmployeeId=" + EmployeeId, "EffectiveFrom desc").FirstOrDefault();
                // Employees with no gross/CTC record are left out of the result instead of getting
                // blank values.
                if (latestRecordDetail != null)
                {
                    dt.Rows.Add(dr["EmployeeCode"].ToString(), dr["EmployeeName"].ToString(), latestRecordDetail["EffectiveFrom"].ToString(), latestRecordDetail["GrossSalary"].ToString(), latestRecordDetail["CTC"].ToString());
                }
            }
            return dt;
        }
        /// <summary>
        /// Sums gross total, deductions and net earning per employee over the payroll months
        /// between FromMonth and ToMonth, both bounds inclusive under BETWEEN. Employees with no
        /// rows in that range do not appear at all.
        /// </summary>
        public DataTable GetEmployeeYearlyNetEarning(string EmployeeIds, string FromMonth, string ToMonth)
        {
            DataTable dt = new DataTable();
            // The id list goes inside IN (...) and the months go inside single quotes, so all
            // three values pass through SafeIdList and ToSqlDate before they are concatenated.
            EmployeeIds = SafeIdList(EmployeeIds);
            FromMonth = ToSqlDate(FromMonth);
            ToMonth = ToSqlDate(ToMonth);

            // Each output row aggregates every matching PRoll_EmployeeNetEarnings row for one
            // EmployeeCode and EmployeeName pair.
            string Query = "SELECT e.EmployeeCode, e.EmployeeName, SUM(n.GrossTotal) AS TotalEarning, SUM(n.TotalDeduction) AS TotalDeduction, SUM(n.NetEarning) AS NetEarning FROM PRoll_EmployeeNetEarnings n INNER JOIN Employees e ON n.EmployeeId = e.EmployeeId WHERE n.EmployeeId IN (" + EmployeeIds + ") AND n.PayrollMonth BETWEEN '" + FromMonth + "' AND '" + ToMonth + "' GROUP BY e.EmployeeCode, e.EmployeeName";

            SmartOfficePayroll_FillDataTable(Query, "", dt, "");
            return dt;
        }
        /// <summary>
        /// Lists the negative-salary entries, with the employee's code and name, for payroll months
        /// between FromMonth and ToMonth inclusive.
        /// </summary>
        public DataTable GetNegativeSalaryEmployee(string FilterExpression,string FromMonth,string ToMonth, string SortBy = " order by stringCode,NumericCode")
        {
            // dt gets its five columns up front, named as in the query's select list, before it is
            // handed to SmartOfficePayroll_FillDataTable as the target.
            DataTable dt = new DataTable();
            dt.Columns.Add("EmployeeCode");
            dt.Columns.Add("EmployeeName");
            dt.Columns.Add("PayrollMonth");
            dt.Columns.Add("EmployeeEarningAmount");
            dt.Columns.Add("AdvancePremiumamount");
            FromMonth = ToSqlDate(FromMonth);
            ToMonth = ToSqlDate(ToMonth);
            DataTable dtEmployees = new DataTable();
            string Query = "";
            // Unlike in GetEmployeeLatestGrossCTCDetails, a space is inserted before SortBy here.
            // The month bounds are #-delimited literals.
            if (!string.IsNullOrWhiteSpace(FilterExpression))
                Query = "select PayrollMonth,EmployeeEarningAmount,AdvancePremiumamount,EmployeeCode,EmployeeName from Proll_EmployeeNegativeSalary inner join Employees on Proll_EmployeeNegativeSalary.EmployeeId=Employees.EmployeeId where PayrollMonth between #" + FromMonth + "# and #"+ ToMonth + "# and " + FilterExpression + " " + SortBy;
            else
                Query = "select PayrollMonth,EmployeeEarningAmount,AdvancePremiumamount,EmployeeCode,EmployeeName from Proll_EmployeeNegativeSalary inner join Employees on Proll_EmployeeNegativeSalary.EmployeeId=Employees.EmployeeId  where PayrollMonth between #" + FromMonth + "# and #" + ToMonth + "# " + SortBy;
            SmartOfficePayroll_FillDataTable(Query, "", dt, "");
            return dt;
        }
        /// <summary>
        /// Builds three tables for an advance summary. The first holds details of the qualifying
        /// advances with employee, company, department and category data. The second holds the
        /// actual recovery payments for the selected employees. The third holds installments
        /// flagged IsRecovered=1 for the qualifying advances.
        /// </summary>
        public DataSet AdvanceSummaryReport(string EmployeeIds, string FromDate, string ToDate, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet dss = new DataSet();
            try
            {
                // The connection is opened once for every query below. The finally block closes it
                // even when a conversion or a query throws.
                OpenConnection();
                DataTable dtAdvanceEmployeeMapping = new DataTable();
                DataTable dtActualAdvancePayments = new DataTable();
                DataTable dtReceivedMonths = new DataTable();
                // Convert.ToDateTime throws FormatException on text it cannot parse, so an
                // unreadable FromDate fails before any advance is read.
                DateTime FromMonth = Convert.ToDateTime(FromDate);
                EmployeeIds = SafeIdList(EmployeeIds);
                DataTable dtEmpAdvance = new DataTable();
                var spq = "Select * from PRoll_EmployeeAdvance where  EmployeeId in(" + EmployeeIds + ") ";
                SmartOfficePayroll_FillDataTable(spq, "", dtEmpAdvance, "");
                string EmployeeAdvanceIds = "";
                // An advance qualifies only when its RecoverFrom is on or after FromDate. Advances
                // whose recovery began earlier are excluded from the details and from the
                // recovered-installment table.
                foreach (DataRow dr in dtEmpAdvance.Rows)
                {
                    DateTime RecoverFrom =Convert.ToDateTime(dr["RecoverFrom"]);
                    // Convert.ToInt16 throws OverflowException for an installment count above
                    // 32767.
                    int NoOfInstallement =Convert.ToInt16(dr["NoOfInstallement"]);
                    int EmployeeAdvanceProIslId = Convert.ToInt32(dr["EmployeeAdvanceId"]);
                    DateTime RecoveryEndDate = RecoverFrom.AddMonths(NoOfInstallement);
                    if (RecoverFrom>=FromMonth)
                    {

                        EmployeeAdvanceIds = EmployeeAdvanceIds + EmployeeAdvanceProIslId.ToString()+",";
                    }
                }
                // Ids are collected as, for example, "5,9,", and cutting the last comma gives
                // "5,9". When no advance qualifies, the list becomes "0" so that the IN clause is
                // still valid SQL.
                if (EmployeeAdvanceIds.EndsWith(","))EmployeeAdvanceIds=EmployeeAdvanceIds.Remove(EmployeeAdvanceIds.LastIndexOf(","));
                if(string.IsNullOrWhiteSpace(EmployeeAdvanceIds)) EmployeeAdvanceIds = "0";
                // The same WhereClause limits both the advance details and the
                // recovered-installment query to the qualifying advances.
                var WhereClause = "EmployeeAdvanceId in (" + EmployeeAdvanceIds + ")";
                spq = "SELECT Employees.EmployeeCode, Employees.EmployeeName, PRoll_EmployeeAdvance.EmployeeId, Employees.DepartmentId, Employees.Designation, Employees.EmployementType, Employees.FatherName, Employees.DOB, Employees.Location, Employees.Grade, Employees.Team, PRoll_Advance.AdvanceId, PRoll_Advance.AdvanceName, PRoll_Advance.AdvanceCode, PRoll_EmployeeAdvance.IssueDate, PRoll_EmployeeAdvance.PrincipalAmount, PRoll_EmployeeAdvance.RateOfInterest, PRoll_EmployeeAdvance.RecoverFrom, PRoll_EmployeeAdvance.IsNoToRecover, PRoll_EmployeeAdvance.LumpSum, PRoll_EmployeeAdvance.PrepayAmount, PRoll_EmployeeAdvance.PrepayAmountUpdatedOn, PRoll_EmployeeAdvance.LastModifiedOn, PRoll_EmployeeAdvance.LastModifiedBy, PRoll_EmployeeAdvance.NoOfInstallement, PRoll_EmployeeAdvance.Remarks, Companies.CompanySName, Categories.CategorySName, Departments.DepartmentSName, EmployeeAdvanceId  FROM ((((Employees INNER JOIN PRoll_EmployeeAdvance ON Employees.EmployeeId = PRoll_EmployeeAdvance.EmployeeId) INNER JOIN PRoll_Advance ON PRoll_EmployeeAdvance.AdvanceId = PRoll_Advance.AdvanceId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId where  " + WhereClause + " " + SortBy;
                SmartOfficePayroll_FillDataTable(spq, "", dtAdvanceEmployeeMapping, "");
                // Actual payments are filtered by employee only, not by the qualifying advances,
                // so consumers can match them to advances on EmployeeId and AdvanceId.
                spq = "SELECT EmployeeId, AdvanceId,RecoverMontYear,AmountRecovered  FROM PRoll_ActualEmployeeAdvancePaymentDetails where EmployeeId in (" + EmployeeIds + ")";
                SmartOfficePayroll_FillDataTable(spq, "", dtActualAdvancePayments, "");
                dtReceivedMonths = new DataTable();
                spq = "SELECT *  FROM PRoll_EmployeeAdvancePaymentDetails where IsRecovered=1 and " + WhereClause;
                SmartOfficePayroll_FillDataTable(spq, "", dtReceivedMonths, "");
                // Callers rely on the table order: index 0 is advance details, 1 is actual
                // payments and 2 is recovered installments.
                dss.Tables.Add(dtAdvanceEmployeeMapping);
                dss.Tables.Add(dtActualAdvancePayments);
                dss.Tables.Add(dtReceivedMonths);
            }
            finally
            {
                CloseConnection();
            }
            return dss;
        }
        /// <summary>
        /// Returns two tables: advance installments due in the date range, and all advances of the
        /// selected employees. Each table is merged with the employees' profile rows.
        /// </summary>
        public DataSet EmployeeAdvanceTransactionReport(string EmployeeIds, string FromDate, string ToDate, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet dss = new DataSet();
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            DataTable dt3 = new DataTable();
            try
            {
                OpenConnection();
                EmployeeIds = SafeIdList(EmployeeIds);
                FromDate = ToSqlDate(FromDate);
                ToDate = ToSqlDate(ToDate);
                // dt3 holds one profile row per selected employee, with department and category
                // short names. It is merged into both result tables below.
                var spq = "select EmployeeId,EmployeeCode,EmployeeName,FatherName,DOB,Gender,Grade,Team,Location,EmployementType,Designation,DepartmentSName,CategorySName FROM (  Employees INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId ) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId  where EmployeeId in (" + EmployeeIds + ") " + SortBy;
                SmartOfficePayroll_FillDataTable(spq, "", dt3, "");
                // Installments are chosen by RecoverMontYear between the two #-delimited dates,
                // inclusive, for the selected employees only.
                spq = "SELECT PRoll_Advance.AdvanceId, PRoll_Advance.AdvanceName, PRoll_EmployeeAdvancePaymentDetails.RecoverMontYear, PRoll_EmployeeAdvancePaymentDetails.AmountToRecover, PRoll_EmployeeAdvancePaymentDetails.LastModifiedDate, PRoll_EmployeeAdvancePaymentDetails.EmployeeAdvanceId, PRoll_EmployeeAdvancePaymentDetails.IsRecoveredInFullSettlement,PRoll_EmployeeAdvancePaymentDetails.AdjusteddAmountToRecover, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.Gender, Employees.FatherName, Employees.DOB, Employees.Location, Employees.Grade, Employees.Team, Employees.EmployementType, Categories.CategorySName, Departments.DepartmentSName FROM (((PRoll_EmployeeAdvancePaymentDetails INNER JOIN Employees ON PRoll_EmployeeAdvancePaymentDetails.EmployeeId = Employees.EmployeeId) INNER JOIN PRoll_Advance ON PRoll_EmployeeAdvancePaymentDetails.AdvanceId = PRoll_Advance.AdvanceId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where PRoll_EmployeeAdvancePaymentDetails.RecoverMontYear between #" + FromDate + "# and #" + ToDate + "#  and PRoll_EmployeeAdvancePaymentDetails.EmployeeId in (" + EmployeeIds + ") " + SortBy;
                SmartOfficePayroll_FillDataTable(spq, "", dt1, "");
                spq = "SELECT * FROM   PRoll_EmployeeAdvance INNER JOIN   Employees ON PRoll_EmployeeAdvance.EmployeeId = Employees.EmployeeId where PRoll_EmployeeAdvance.EmployeeId in (" + EmployeeIds + ") " + SortBy;
                SmartOfficePayroll_FillDataTable(spq, "", dt2, "");
                // DataTable.Merge adds any dt3 columns that dt1 lacks. When dt1 has no primary
                // key, Merge also appends dt3's rows as extra rows whose installment columns are
                // null, so an employee with no installments still shows up.
                dt1.Merge(dt3);
                // dss index 0 holds installments plus profiles, and index 1 holds advances plus
                // profiles after the second merge.
                dss.Tables.Add(dt1);
                dt2.Merge(dt3);
                dss.Tables.Add(dt2);
            }
            finally
            {
                CloseConnection();
            }
            return dss;
        }
        /// <summary>
        /// Lists the selected employees' visits scheduled within the date range for one visit
        /// template. The template's seven generic field-value columns are renamed to the template's
        /// own field captions.
        /// </summary>
        public DataTable GetEmployeeVisitReport(string EmployeeIds, string FromDate, string ToDate,int SalesForceVisitTemplateId, string SortBy = " order by stringCode,NumericCode")
        {
            EmployeeIds = SafeIdList(EmployeeIds);
            FromDate = ToSqlDate(FromDate);
            ToDate = ToSqlDate(ToDate);
            // The '{0} 00:00' and '{1} 23:59' bounds widen the dates to whole days. The LEFT OUTER
            // JOIN to SalesForce_EmployeeVisitTemplate keeps visits that have no field-value row,
            // leaving Field1Value to Field7Value null.
            var q = string.Format("SELECT Employees.EmployeeCode, Employees.EmployeeName,Employees.stringCode, Employees.NumericCode, HRMS_Customers.CustomerName, HRMS_EmployeeVisit.ScheduleVisitBeginTime, HRMS_EmployeeVisit.ScheduleVisitEndTime, HRMS_EmployeeVisit.ActualVisitBeginTime,HRMS_EmployeeVisit.ActualVisitEndTime, SalesForce_VisitTemplate.VisitTemplateName, SalesForce_EmployeeVisitTemplate.Field1Value, SalesForce_EmployeeVisitTemplate.Field2Value, SalesForce_EmployeeVisitTemplate.Field3Value,                   SalesForce_EmployeeVisitTemplate.Field4Value, SalesForce_EmployeeVisitTemplate.Field5Value, SalesForce_EmployeeVisitTemplate.Field6Value, SalesForce_EmployeeVisitTemplate.Field7Value FROM     HRMS_EmployeeVisit INNER JOIN                  Employees ON HRMS_EmployeeVisit.EmployeeId = Employees.EmployeeId INNER JOIN                  HRMS_Customers ON HRMS_EmployeeVisit.CustomerId = HRMS_Customers.CustomerId LEFT OUTER JOIN                  SalesForce_VisitTemplate ON HRMS_EmployeeVisit.SalesForceVisitTemplateId = SalesForce_VisitTemplate.SalesForceVisitTemplateId LEFT OUTER JOIN                  SalesForce_EmployeeVisitTemplate ON HRMS_EmployeeVisit.EmployeeVisitId = SalesForce_EmployeeVisitTemplate.EmployeeVisitId where ScheduleVisitBeginTime between '{0} 00:00' and '{1} 23:59' and Employees.EmployeeId in ({2}) and HRMS_EmployeeVisit.SalesForceVisitTemplateId={3} {4}",FromDate,ToDate,EmployeeIds,SalesForceVisitTemplateId,SortBy);
            var dt= SmartOfficePayroll_ReturnDataTable(q, "");
            // HRMSManagement is built on the same tenant context and session user as this
            // instance, so the template definition is read from the same tenant.
            HRMSManagement hRMSManagement = new HRMSManagement(_tenantDbContext, objSessionSystemUser);
            // Indexing with [0] throws if no template comes back for SalesForceVisitTemplateId.
            var obj=hRMSManagement.Get_HRMS_VisitTemplate(SalesForceVisitTemplateId)[0];
            // Each caption has its spaces, commas and # removed before it becomes a column name;
            // for example, "Order No #" becomes "OrderNo". A blank caption keeps the generic
            // FieldNValue name. If two captions reduce to the same text, or one matches an
            // existing column such as EmployeeCode, the rename throws DuplicateNameException.
            if(!string.IsNullOrWhiteSpace(obj.Field1Name))
                dt.Columns["Field1Value"].ColumnName = obj.Field1Name.Replace(" ","").Replace(",",""). Replace("#","");
            if (!string.IsNullOrWhiteSpace(obj.Field2Name))
                dt.Columns["Field2Value"].ColumnName =obj.Field2Name.Replace(" ", "").Replace(",", ""). Replace("#","");
            if (!string.IsNullOrWhiteSpace(obj.Field3Name))
                dt.Columns["Field3Value"].ColumnName = obj.Field3Name.Replace(" ", "").Replace(",", "").Replace("#", "");
            if (!string.IsNullOrWhiteSpace(obj.Field4Name))
                dt.Columns["Field4Value"].ColumnName = obj.Field4Name.Replace(" ", "").Replace(",", "").Replace("#", "");
            if (!string.IsNullOrWhiteSpace(obj.Field5Name))
                dt.Columns["Field5Value"].ColumnName = obj.Field5Name.Replace(" ", "").Replace(",", "").Replace("#", "");
            if (!string.IsNullOrWhiteSpace(obj.Field6Name))
                dt.Columns["Field6Value"].ColumnName = obj.Field6Name.Replace(" ", "").Replace(",", "").Replace("#", "");
            if (!string.IsNullOrWhiteSpace(obj.Field7Name))
                dt.Columns["Field7Value"].ColumnName = obj.Field7Name.Replace(" ", "").Replace(",", "").Replace("#", "");
            return dt;
        }
        /// <summary>
        /// Counts each employee's visits for every calendar day in the range, split into scheduled
        /// and employee-added visits and by visit status.
        /// </summary>
        public DataTable GetEmployeeVisitCountReport(string EmployeeIds, string FromDate, string ToDate, string SortBy = " order by stringCode,NumericCode")
        {
            // The inclusive day loop needs DateTime values, so the raw strings are parsed here,
            // before ToSqlDate replaces them with the form used in the SQL text.
            DateTime FromDate1 = Convert.ToDateTime(FromDate);
            DateTime ToDate1 = Convert.ToDateTime(ToDate);
            EmployeeIds = SafeIdList(EmployeeIds);
            FromDate = ToSqlDate(FromDate);
            ToDate = ToSqlDate(ToDate);
            DataTable dt = new DataTable();
            dt.Columns.Add("EmployeeCode",typeof(string));
            dt.Columns.Add("EmployeeName", typeof(string));
            dt.Columns.Add("Company", typeof(string));
            dt.Columns.Add("Location", typeof(string));
            dt.Columns.Add("Date", typeof(string));
            dt.Columns.Add("ScheduleVisitCount",typeof(int));
            // ScheduleVisitCount is typed int, while the other four count columns are string
            // columns. The int counts assigned to those columns are stored as text.
            dt.Columns.Add("AdhocVisitCount",typeof(string));
            dt.Columns.Add("TotalVisitCompleted", typeof(string));
            dt.Columns.Add("TotalVisitPending", typeof(string));
            dt.Columns.Add("TotalVisitOngoing", typeof(string));
            var q = "select HRMS_EmployeeVisit.EmployeeId,EmployeeCode,EmployeeName,CompanySName,LocationName,CustomerName,HRMS_EmployeeVisit.CustomerId,VisitStatus,IsApproved,IsVisitAddByEmployee,ScheduleVisitBeginTime,ScheduleVisitEndTime,ActualVisitBeginTime,ActualVisitEndTime from HRMS_EmployeeVisit inner join employees on HRMS_EmployeeVisit.EmployeeId=employees.EmployeeId inner join Companies on Employees.CompanyId=Companies.CompanyId inner join locations on Employees.Location=Locations.LocationId inner join HRMS_Customers on HRMS_EmployeeVisit.CustomerId=HRMS_Customers.CustomerId where ScheduleVisitBeginTime between '" + FromDate + " 00:00' and '" + ToDate + " 23:59' and Employees.EmployeeId in (" + EmployeeIds + ") " + SortBy;

            var dtEmployeeVisit = SmartOfficePayroll_ReturnDataTable(q, "");
            DataView dv = new DataView(dtEmployeeVisit);
            // DataView.ToTable(true, ...) yields the distinct EmployeeIds that have at least one
            // visit in the range.
            DataTable dtEmployees = dv.ToTable(true, new string[] { "EmployeeId" });

            // Days form the outer loop, so output rows are grouped by date first and then by
            // employee. For example, a three-day range with two employees runs six in-memory
            // lookups.
            for (DateTime i = FromDate1; i <= ToDate1; i = i.AddDays(1))
            {
                //Will iterate each employee
                foreach (DataRow item in dtEmployees.Rows)
                {
                    var employeeId = item["EmployeeId"].ToString();
                    //Will find the visits in date range and emp id
                    var drVisits = dtEmployeeVisit.Select("EmployeeId=" + employeeId + " and ScheduleVisitBeginTime >= '" + i.ToString("yyyy-MM-dd") + " 00:00' and ScheduleVisitBeginTime<= '" + i.ToString("yyyy-MM-dd") + " 23:59'");
                    // Skipping empty days keeps zero rows out of the output. It is also required
                    // because CopyToDataTable, used below, throws InvalidOperationException on an
                    // empty row set.
                    if (drVisits.Length <= 0) continue;
                    DataRow newDataRow = dt.NewRow();
                    // Code, name, company and location are taken from the day's first visit, since
                    // they are the same on every row for one employee.
                    newDataRow["EmployeeCode"] = drVisits[0]["EmployeeCode"];
                    newDataRow["EmployeeName"] = drVisits[0]["EmployeeName"];
                    newDataRow["Company"] = drVisits[0]["CompanySName"];
                    newDataRow["Location"] = drVisits[0]["LocationName"];
                    newDataRow["Date"] = i.ToString("dd-MMM-yyyy");
                    // Visits with IsVisitAddByEmployee=1 count as adhoc, and all other visits
                    // count as scheduled.
                    var ScheduleVisitCount = drVisits.CopyToDataTable().Select("IsVisitAddByEmployee<>1").Length;
                    var AdhocVisitCount = drVisits.CopyToDataTable().Select("IsVisitAddByEmployee=1").Length;
                    newDataRow["ScheduleVisitCount"] = ScheduleVisitCount;
                    newDataRow["AdhocVisitCount"] = AdhocVisitCount;
                    // Only the statuses Checkout, Pending and Ongoing are counted, so any other
                    // status adds to none of the three totals. For example, four visits with
                    // Checkout, Checkout, Pending and Ongoing give 2 completed, 1 pending and 1
                    // ongoing.
                    var TotalVisitCompleted = drVisits.CopyToDataTable().Select("VisitStatus='Checkout'").Length;
                    var TotalVisitPending = drVisits.CopyToDataTable().Select("VisitStatus='Pending'").Length;
                    var TotalVisitOngoing = drVisits.CopyToDataTable().Select("VisitStatus='Ongoing'").Length;
                    newDataRow["TotalVisitCompleted"] = TotalVisitCompleted;
                    newDataRow["TotalVisitPending"] = TotalVisitPending;
                    newDataRow["TotalVisitOngoing"] = TotalVisitOngoing;
                    dt.Rows.Add(newDataRow);
                }
            }
            return dt;
        }
        /// <summary>
        /// Counts visits per employee-and-customer pair over the whole range, with the same
        /// scheduled/adhoc and status split as GetEmployeeVisitCountReport but no per-day
        /// breakdown.
        /// </summary>
        public DataTable GetEmployee_VS_CustomerVisitCountReport(string EmployeeIds, string FromDate, string ToDate, string SortBy = " order by stringCode,NumericCode")
        {
            DateTime FromDate1 = Convert.ToDateTime(FromDate);
            DateTime ToDate1 = Convert.ToDateTime(ToDate);
            EmployeeIds = SafeIdList(EmployeeIds);
            FromDate = ToSqlDate(FromDate);
            ToDate = ToSqlDate(ToDate);
            DataTable dt = new DataTable();
            dt.Columns.Add("EmployeeCode", typeof(string));
            dt.Columns.Add("EmployeeName", typeof(string));
            dt.Columns.Add("Company", typeof(string));
            dt.Columns.Add("Location", typeof(string));
            dt.Columns.Add("CustomerName", typeof(string));
            dt.Columns.Add("ScheduleVisitCount", typeof(int));
            dt.Columns.Add("AdhocVisitCount", typeof(int));
            dt.Columns.Add("TotalVisitCompleted", typeof(int));
            dt.Columns.Add("TotalVisitPending", typeof(int));
            dt.Columns.Add("TotalVisitOngoing", typeof(int));
            // The \r\n inside the SQL text is only whitespace to the database. The time bounds
            // widen the dates to whole days, as in the other visit reports.
            var q = "select HRMS_EmployeeVisit.EmployeeId,EmployeeCode,EmployeeName,CompanySName,LocationName,CustomerName,HRMS_EmployeeVisit.CustomerId,VisitStatus,IsApproved,IsVisitAddByEmployee from HRMS_EmployeeVisit inner join employees on HRMS_EmployeeVisit.EmployeeId=employees.EmployeeId inner join Companies on Employees.CompanyId=Companies.CompanyId\r\ninner join locations on Employees.Location=Locations.LocationId inner join HRMS_Customers on HRMS_EmployeeVisit.CustomerId=HRMS_Customers.CustomerId where ScheduleVisitBeginTime between '" + FromDate + " 00:00' and '" + ToDate + " 23:59' and Employees.EmployeeId in (" + EmployeeIds + ") " + SortBy;

            var dtEmployeeVisit = SmartOfficePayroll_ReturnDataTable(q, "");
            DataView dv = new DataView(dtEmployeeVisit);
            DataTable dtEmployees = dv.ToTable(true, new string[] { "EmployeeId" });

            // Distinct customers are collected across all employees, so the loops test every
            // employee-customer pair. For example, 2 employees and 3 customers give 6 lookups, and
            // rows are produced only for pairs that have visits.
            DataTable dtCustomers = dv.ToTable(true, new string[] {"CustomerId"});

            //Will iterate each employee
            foreach (DataRow item in dtEmployees.Rows)
            {
                var employeeId = item["EmployeeId"].ToString();
                foreach (DataRow itemC in dtCustomers.Rows)
                {
                    var custId = itemC["CustomerId"].ToString();
                    var drVisits = dtEmployeeVisit.Select("EmployeeId=" + employeeId + " and CustomerId=" + custId);
                    // Pairs with no visits are skipped, which also keeps CopyToDataTable from
                    // being called on an empty set.
                    if(drVisits.Length<=0) continue;
                    DataRow newDataRow = dt.NewRow();
                    newDataRow["EmployeeCode"] = drVisits[0]["EmployeeCode"];
                    newDataRow["EmployeeName"] = drVisits[0]["EmployeeName"];
                    newDataRow["Company"] = drVisits[0]["CompanySName"];
                    newDataRow["Location"] = drVisits[0]["LocationName"];
                    // All descriptive values come from the pair's first visit row.
                    newDataRow["CustomerName"] = drVisits[0]["CustomerName"];
                    // The scheduled/adhoc split and the status totals use the same rules as the
                    // per-day report, so statuses other than the three listed are not counted.
                    var ScheduleVisitCount = drVisits.CopyToDataTable().Select("IsVisitAddByEmployee<>1").Length;
                    var AdhocVisitCount = drVisits.CopyToDataTable().Select("IsVisitAddByEmployee=1").Length;
                    newDataRow["ScheduleVisitCount"] = ScheduleVisitCount;
                    newDataRow["AdhocVisitCount"] = AdhocVisitCount;
                    var TotalVisitCompleted = drVisits.CopyToDataTable().Select("VisitStatus='Checkout'").Length;
                    var TotalVisitPending = drVisits.CopyToDataTable().Select("VisitStatus='Pending'").Length;
                    var TotalVisitOngoing = drVisits.CopyToDataTable().Select("VisitStatus='Ongoing'").Length;
                    newDataRow["TotalVisitCompleted"] = TotalVisitCompleted;
                    newDataRow["TotalVisitPending"] = TotalVisitPending;
                    newDataRow["TotalVisitOngoing"] = TotalVisitOngoing;
                    dt.Rows.Add(newDataRow);
                }
            }
            return dt;
        }
        /// <summary>
        /// Collects PF challan inputs for one salary month as four tables: eligible employees, PF
        /// deduction amounts, present-day figures and all companies.
        /// </summary>
        public DataSet PFChallan(string EmployeeIds, string SalaryMonth, string SortBy = " order by stringCode,NumericCode")
        {
            PRoll_MonthManagement objPRoll_MonthManagement= new PRoll_MonthManagement(_tenantDbContext,objSessionSystemUser);
            // Employees are kept when their DOR is on or after the payroll month's begin date.
            // That date comes from PRoll_MonthManagement, built on this instance's tenant context
            // and session user.
            var PayrollMonthBegin=objPRoll_MonthManagement.GetPayrollMonthBeginDate(Convert.ToDateTime(SalaryMonth));
            EmployeeIds = SafeIdList(EmployeeIds);
            // When SafeIdList returns a blank list, an empty DataSet is returned before any
            // connection is opened.
            DataSet dss = new DataSet(); if (string.IsNullOrWhiteSpace(EmployeeIds))
            {
                return dss;
            }
            try
            {
                OpenConnection();
                DataTable dtEmployees = new DataTable();
                DataTable dtDeductions = new DataTable();
                DataTable dtActualPresentDays = new DataTable();
                DataTable dtCompany = new DataTable();
                // Only employees with ISPFNo=1 and RecordStatus=1 are included.
                string Query = "select EmployeeId,CompanyId,PFNo,Status,EmployeeCode,EmployeeName,UANNo,FatherName,HusbandName,DOR,DOJ,DateOfJoiningPF,DateOfExitPF,IsInternationalWorker,ReasonForLeaving,DOB,Gender  from Employees where EmployeeId in (" + EmployeeIds + ") and DOR>=#" + PayrollMonthBegin + "# and ISPFNo=1 and RecordStatus=1" + SortBy;
                SmartOfficePayroll_FillDataTable(Query, "", dtEmployees, "");
                // Deductions and present days both match SalaryMonthYear exactly against the
                // SalaryMonth date in yyyy-MM-dd form. RefundOfAdvance is a constant 0 column. The
                // arrear and supplementary amounts are renamed to ArrearEPFWage, ArrearEPFEEShare,
                // ArrearEPFERShare and ArrearEPSShare.
                Query = "select EmployeeId,PFGrossAmount,EmployerPFGross,PF_EmployeePFAmount,PFEmployeerPensionFundAmount,PFEmployeerPFAmount, PF_EmployeeVolPFAmount ,AccNo2Amount,AccNo21Amount,AccNo22Amount,GrossSalaryChallan,EmprPFContri,EPF_EPS_DiffContri,0 as RefundOfAdvance,ArrearPFGrossAmount as ArrearEPFWage,SupplementaryEmployeePFAmount as ArrearEPFEEShare,SupplementaryEmployerPFAmount as ArrearEPFERShare,SupplementaryEmployerPensionFundPFAmount as ArrearEPSShare  from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId in (" + EmployeeIds + ") and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") +"#";
                SmartOfficePayroll_FillDataTable(Query, "", dtDeductions, "");
                Query = "select EmployeeId,SalaryMonthYear,SalaryPayDays,PresentDays,SalaryCalendarDays,AbsentDays  from PRoll_EmployeeActualPresentDays where EmployeeId in (" + EmployeeIds + ") and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") +"#";
                SmartOfficePayroll_FillDataTable(Query, "", dtActualPresentDays, "");
                // Companies are not filtered; the employee table's CompanyId is what links an
                // employee to a company row.
                Query = "select * from companies   ";
                SmartOfficePayroll_FillDataTable(Query, "", dtCompany, "");
                // Callers rely on the table order: 0 is employees, 1 is deductions, 2 is present
                // days and 3 is companies.
                dss.Tables.Add(dtEmployees);
                dss.Tables.Add(dtDeductions);
                dss.Tables.Add(dtActualPresentDays);
                dss.Tables.Add(dtCompany);
            }
            finally
            {
                CloseConnection();
            }
            return dss;
        }
        /// <summary>
        /// Collects supplementary PF challan data: PF-enrolled employees, their arrear amounts for
        /// the payroll month and all companies.
        /// </summary>
        public DataSet PFSupplemetaryChallanReport(string EmployeeIds, string SalaryMonth, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet dss = new DataSet();
            try
            {
                OpenConnection();
                DataTable dtEmployees = new DataTable();
                DataTable dtDeductions = new DataTable();
                DataTable dtActualPresentDays = new DataTable();
                DataTable dtCompany = new DataTable();
                EmployeeIds = SafeIdList(EmployeeIds);

                // Here the DOR cut-off is the SalaryMonth date itself, not a payroll-month begin
                // date, and RecordStatus is not checked, unlike in PFChallan.
                var Query = "select EmployeeId,CompanyId,PFNo,Status,EmployeeCode,EmployeeName,UANNo,FatherName,HusbandName,DOR,DOJ,DateOfJoiningPF,DateOfExitPF,ReasonForLeaving,DOB,Gender  from Employees where EmployeeId in (" + EmployeeIds + ") and DOR>=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# and ISPFNo=1 " + SortBy;
                SmartOfficePayroll_FillDataTable(Query, "", dtEmployees, "");
                // Arrear rows must have a PayrollMonth equal to the parsed SalaryMonth date.
                Query = "select *  from PRoll_EmployeeArrearAmount where EmployeeId in (" + EmployeeIds + ") and PayrollMonth=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") +"#";
                SmartOfficePayroll_FillDataTable(Query, "", dtDeductions, "");
                Query = "select * from companies   ";
                SmartOfficePayroll_FillDataTable(Query, "", dtCompany, "");
                // Result order is 0 for employees, 1 for arrear rows and 2 for companies.
                dss.Tables.Add(dtEmployees);
                dss.Tables.Add(dtDeductions);
                dss.Tables.Add(dtCompany);
            }
            finally
            {
                CloseConnection();
            }
            return dss;
        }
        /// <summary>
        /// Collects data for a supplementary PF report: employees with company and PF group
        /// details, their supplementary PF amounts for the month, and all companies.
        /// </summary>
        public DataSet SupplimentryPFReport(string EmployeeIds, string SalaryMonth, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet dss = new DataSet();
            try
            {
                OpenConnection();
                DataTable dtEmployees = new DataTable();
                DataTable dtDeductions = new DataTable();
                DataTable dtCompany = new DataTable();
                EmployeeIds = SafeIdList(EmployeeIds);

                // Inner joins to Companies and PRoll_PFGroup attach the company short name and the
                // group's PFNumber. Employees whose company has no matching PF group are not
                // returned.
                string Query = "SELECT Employees.EmployeeId, Employees.CompanyId, Employees.PFNo, Employees.Status, Employees.EmployeeCode, Employees.EmployeeName, Employees.UANNo, Employees.FatherName, Employees.HusbandName, Employees.DOR,Employees.DOJ, Employees.DateOfJoiningPF, Employees.DateOfExitPF, Employees.ReasonForLeaving, Employees.DOB, Employees.Gender, Companies.CompanySName, PRoll_PFGroup.PFNumber FROM     Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN  PRoll_PFGroup ON Companies.PFGroupId = PRoll_PFGroup.PFGroupId  where EmployeeId in (" + EmployeeIds + ") and DOR>=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# and ISPFNo=1 " + SortBy;
                SmartOfficePayroll_FillDataTable(Query, "", dtEmployees, "");
                // Only deduction rows for the exact salary month with
                // SupplementaryEmployeePFAmount above zero are kept. PFGrossAmount is returned
                // under the name EmployeePFGross.
                Query = "SELECT PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear,PFGrossAmount as EmployeePFGross, PRoll_ActualEmployeePF_ESI_PT_Deductions.SupplementaryEmployeePFAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.SupplementaryEmployerPFAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.SupplementaryEmployerPensionFundPFAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.EmprPFContri, PRoll_ActualEmployeePF_ESI_PT_Deductions.EPF_EPS_DiffContri  FROM PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId in (" + EmployeeIds + ") and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") +"# and SupplementaryEmployeePFAmount>0";
                SmartOfficePayroll_FillDataTable(Query, "", dtDeductions, "");
                Query = "select * from companies   ";
                SmartOfficePayroll_FillDataTable(Query, "", dtCompany, "");
                // Result order is 0 for employees, 1 for supplementary deductions and 2 for
                // companies.
                dss.Tables.Add(dtEmployees);
                dss.Tables.Add(dtDeductions);
                dss.Tables.Add(dtCompany);
            }
            finally
            {
                CloseConnection();
            }
            return dss;
        }
    }
}
