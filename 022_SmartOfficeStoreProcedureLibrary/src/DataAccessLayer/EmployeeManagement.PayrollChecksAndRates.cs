/*
 * Reads and writes employee payroll data: salary structure membership, gross CTC rows, theoretical
 * earning and deduction rates per salary month, and reasons for ESI zero pay days. Each method
 * builds its SQL text by concatenating values, wrapping dates in # delimiters, and runs it through
 * the SmartOfficePayroll_* helpers, usually between OpenConnection and CloseConnection. Readers
 * often come in pairs: one returns a DataTable, the other maps the same rows onto model lists with
 * CommonFunction.ConvertDataTable. EmployeeListHavingZeroPayDaysDataTable merges in the reason
 * codes stored by UpdateESIZeroPayDaysReasonCode. ImportEmployeeSalaryDetails replaces a gross CTC
 * row, adds PF, ESI and PT amounts to it, and writes an audit entry.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ClosedXML.Excel;
using EmployeeTheoriticalFixedSalaryRateDetails = SmartOfficeStoreProcedureLibrary.Models.EmployeeTheoriticalFixedSalaryRateDetails;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Builds one row per working, active employee in the given salary structure, with their
        /// latest CTC and gross salary and the sum of their positive theoretical fixed earning
        /// heads for the last created payroll month. For example, an employee with two
        /// EmployeesGrossCTC rows and earning heads of 1000 and 500 gets the row with the later
        /// EffectiveFrom and a Total of 1500.
        /// </summary>
        public DataTable GetEmployeeswithGrossIncomeDataTable(int SalaryStructureId)
        {
            DataTable dt = new DataTable();
            DataTable dtResult = new DataTable();
            // Result columns are filled by position in the Rows.Add call below, so their order
            // must match its argument list.
            dtResult.Columns.Add("EmployeeId", typeof(int));
            dtResult.Columns.Add("CompanyId", typeof(int));
            dtResult.Columns.Add("EmployeeCode", typeof(string));
            dtResult.Columns.Add("EmployeeName", typeof(string));
            dtResult.Columns.Add("CompanySName", typeof(string));
            dtResult.Columns.Add("CategorySName", typeof(string));
            dtResult.Columns.Add("DepartmentSName", typeof(string));
            dtResult.Columns.Add("Designation", typeof(string));
            dtResult.Columns.Add("Status", typeof(string));
            dtResult.Columns.Add("CTC", typeof(decimal));
            dtResult.Columns.Add("GrossSalary", typeof(decimal));
            dtResult.Columns.Add("Total", typeof(decimal));

            List<Employee> TotalEmployeeList = new List<Employee>();
            try
            {
                OpenConnection();

                // The left join returns one row per EmployeesGrossCTC record, so an employee can
                // appear several times here. An employee with no CTC record still appears once,
                // with null CTC, GrossSalary and EffectiveFrom.
                string SQLCommand = " select Employees.EmployeeId,Employees.CompanyId,SalaryStructureId,EmployeeCode,EmployeeName,Designation,CategorySName,DepartmentSName,CompanySName,Status,EmployeesGrossCTC.CTC,EmployeesGrossCTC.GrossSalary,EmployeesGrossCTC.EffectiveFrom,Employees.CompanyId from  (((Employees inner join Companies on Employees.CompanyId= Companies.CompanyId) inner join Departments on Employees.DepartmentId= Departments.DepartmentId) inner join Categories on Employees.CategoryId= Categories.CategoryId)  left join EmployeesGrossCTC on Employees.EmployeeId=EmployeesGrossCTC.EmployeeId where Employees.RecordStatus = 1 and Employees.Status= 'Working' and SalaryStructureId=" + SalaryStructureId.ToString() + "";
                SmartOfficePayroll_FillDataTable(SQLCommand, "", dt);  
                DataTable dtsalarydetails = new DataTable();
                {
                    PRoll_MonthManagement PRoll_MonthManagementDataAccess = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                    // Only the month returned here is summed. Earning rates from earlier months
                    // are never read.
                    DateTime SalaryMonthYear = PRoll_MonthManagementDataAccess.GetLastMonthOfCreatedPayrollMonth("");
                    // Heads with a zero or negative SalaryHeadAmount are filtered out in SQL, so
                    // they never reach the Total.
                    SQLCommand = "Select * from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "# and SalaryHeadAmount>0";

                    SmartOfficePayroll_FillDataTable(SQLCommand, "", dtsalarydetails);
                }
                // ToTable(true, ...) keeps distinct EmployeeId values, which collapses the
                // repeated rows from the CTC join to one pass per employee.
                DataTable dtemployeeid = dt.DefaultView.ToTable(true, "EmployeeId");
                foreach(DataRow dr in dtemployeeid.Rows)
                {
                    // Sorting on EffectiveFrom descending makes the first match the CTC row with
                    // the latest effective date.
                    DataRow drEmployee = dt.Select("EmployeeId = " + dr["EmployeeId"].ToString(), "EffectiveFrom desc")?.FirstOrDefault();
                    // An employee with no earning rows for the month gets an empty array, so Total
                    // stays 0.
                    DataRow[] dtSalaryHeads = dtsalarydetails.Select("EmployeeId = " + dr["EmployeeId"].ToString(), "");
                    decimal Total = 0;
                    foreach (DataRow SalaryHead in dtSalaryHeads)
                    {
                        Total = Total + Convert.ToDecimal(SalaryHead["SalaryHeadAmount"]);
                    }

                    // A CTC or GrossSalary that is DBNull, from an employee with no CTC record,
                    // becomes 0 instead of failing in Convert.ToDecimal.
                    if (drEmployee != null)
                        dtResult.Rows.Add(drEmployee["EmployeeId"].ToString(), drEmployee["CompanyId"].ToString(), drEmployee["EmployeeCode"].ToString(), drEmployee["EmployeeName"].ToString(), drEmployee["CompanySName"].ToString(), drEmployee["CategorySName"].ToString(), drEmployee["DepartmentSName"].ToString(), drEmployee["Designation"].ToString(), drEmployee["Status"].ToString(), drEmployee["CTC"] == DBNull.Value ? 0 : Convert.ToDecimal(drEmployee["CTC"]), drEmployee["GrossSalary"] == DBNull.Value ? 0 : Convert.ToDecimal(drEmployee["GrossSalary"]), Total);

                }


            }
            finally
            {
                CloseConnection();
            }
            return dtResult;

        }
        /// <summary>
        /// Maps the table built by the int overload onto Employee objects, one per employee in the
        /// structure.
        /// </summary>
        public List<Employee> GetEmployeeswithGrossIncome(int SalaryStructureId)
        {
            DataTable dtemp = GetEmployeeswithGrossIncomeDataTable(SalaryStructureId);
            return CommonFunction.ConvertDataTable<Employee>(dtemp);


        }
        /// <summary>
        /// Returns active employees whose DOR is on or after the given month, with no Status filter
        /// and no latest-CTC selection. The left join can therefore give several rows for one
        /// employee. Convert.ToDateTime throws FormatException when SalaryMonthYear cannot be
        /// parsed.
        /// </summary>
        public DataTable GetEmployeeswithGrossIncomeDataTable(string SalaryMonthYear)
        {
            DataSet Emp = new DataSet();
            List<Employee> TotalEmployeeList = new List<Employee>();
            try
            {
                OpenConnection();

                // Under SQL comparison rules, a null DOR does not satisfy DOR >= date, so those
                // employees are left out.
                string PRoll_EmployeeQuery = " select Employees.EmployeeId,SalaryStructureId,EmployeeCode,EmployeeName,Designation,CategorySName,DepartmentSName,CompanySName,Status,EmployeesGrossCTC.CTC,Employees.CompanyId from  (((Employees inner join Companies on Employees.CompanyId= Companies.CompanyId) inner join Departments on Employees.DepartmentId= Departments.DepartmentId) inner join Categories on Employees.CategoryId= Categories.CategoryId)  left join EmployeesGrossCTC on Employees.EmployeeId=EmployeesGrossCTC.EmployeeId where Employees.RecordStatus=1 and DOR>=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataset(PRoll_EmployeeQuery, "", Emp);





            }
            finally
            {
                Emp.Dispose();
                CloseConnection();
            }
            return Emp.Tables[0];


        }
        /// <summary>
        /// Lists working, active employees whose SalaryStructureId is either null or 0; the SQL
        /// treats both as having no structure.
        /// </summary>
        public List<Employee> EmployeeListHavingNoSalaryStrcuture()
        {
            DataSet EmployeeDataset = new DataSet();
            List<Employee> TotalEmployeeList = new List<Employee>();
            try
            {
                OpenConnection();
                string PRoll_EmployeeQuery = "select Employees.*,DepartmentSName,CompanySName from (Employees inner join Departments on  Employees.DepartmentId=Departments.DepartmentId)  inner join Companies on  Employees.CompanyId=Companies.CompanyId where (SalaryStructureId is null or  SalaryStructureId=0) and Status='working' and Employees.RecordStatus=1";
                SmartOfficePayroll_FillDataset(PRoll_EmployeeQuery, "", EmployeeDataset);

                TotalEmployeeList = CommonFunction.ConvertDataTable<Employee>(EmployeeDataset.Tables[0]);


            }
            finally
            {
                EmployeeDataset.Dispose();
                CloseConnection();
            }
            return TotalEmployeeList;


        }
        /// <summary>
        /// Counts the rows of EmployeeListHavingZeroPayDaysDataTable, so it runs both of that
        /// method's queries and its reason merge.
        /// </summary>
        public int EmployeeListHavingZeroPayDaysCount(string PayrollMonth)
        {
           DataTable dt = EmployeeListHavingZeroPayDaysDataTable(PayrollMonth);
           
            return dt.Rows.Count;

        }
        /// <summary>
        /// Stores one ESI reason code per employee and payroll month by deleting any existing row
        /// and then inserting the new one. Calling it again for the same pair replaces the code
        /// rather than adding a second row.
        /// </summary>
        public void UpdateESIZeroPayDaysReasonCode(string PayrollMonth,string EmployeeId,string ReasonCode)
        {//Proll_EmployeesZeroPayDaysESIReason
            // Convert.ToInt32 accepts only numeric text and throws FormatException otherwise. Only
            // the parsed integers are placed in the SQL.
            string employeeIdValue = Convert.ToInt32(EmployeeId).ToString();
            string reasonCodeValue = Convert.ToInt32(ReasonCode).ToString();
            // The delete must run before the insert; otherwise a repeated call would leave two
            // reason rows for the same month.
            string delQry = "Delete from Proll_EmployeesZeroPayDaysESIReason where EmployeeId=" + employeeIdValue + " and PayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#";
            SmartOfficePayroll_ExecuteNonQuery(delQry, "");

             delQry = "Insert into Proll_EmployeesZeroPayDaysESIReason(EmployeeId,PayrollMonth,ReasonCode) values("+ employeeIdValue + ",'" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "',"+reasonCodeValue+ ")";
            SmartOfficePayroll_ExecuteNonQuery(delQry, "");


        }
        /// <summary>
        /// Returns every available ESI zero-pay-days reason with its code, as a DataTable.
        /// </summary>
        public DataTable GetZeroPayDaysESIReasonCodes()
        {
            DataTable dtresult = new DataTable();
            try
            {
                OpenConnection();
                string query = "SELECT Reason , ReasonCode from Proll_ZeroPayDaysESIReasonCodes";
                SmartOfficePayroll_FillDataTable(query, "", dtresult);

            }
            finally
            {
                CloseConnection();
            }
            return dtresult;
        }

        /// <summary>
        /// Looks up the code for a reason by exact name. Single quotes are doubled so that a name
        /// containing an apostrophe stays inside the SQL string literal.
        /// </summary>
        public int GetReasonCodeByNameDetails(string Reason)
        {
            string query = "SELECT ReasonCode FROM   Proll_ZeroPayDaysESIReasonCodes WHERE  (Reason = '"+ Reason?.Replace("'", "''") + "')  ";
            return SmartOfficePayroll_ExecuteScalarInt(query, "");
        }

        /// <summary>
        /// Runs the same query as GetZeroPayDaysESIReasonCodes but maps the rows onto
        /// EsiReasonCodes objects.
        /// </summary>
        public List<EsiReasonCodes> GetZeroPayDaysESIReasonCode()
        {
            DataTable dtresult = new DataTable();
            List<EsiReasonCodes> ESIReasonCodelist = new List<EsiReasonCodes>();
            try
            {
                OpenConnection();
                string query = "SELECT Reason , ReasonCode from Proll_ZeroPayDaysESIReasonCodes";
                SmartOfficePayroll_FillDataTable(query, "", dtresult);
                ESIReasonCodelist = CommonFunction.ConvertDataTable<EsiReasonCodes>(dtresult);

            }
            finally
            {
                CloseConnection();
            }
            return ESIReasonCodelist;
        }

        /// <summary>
        /// Lists working, active employees whose SalaryPayDays is 0 for the payroll month, each
        /// with the ESI reason code assigned to them or -1 when none is stored. For example, an
        /// employee with a stored reason of 3 shows 3, and an employee with no stored reason keeps
        /// -1.
        /// </summary>
        public DataTable EmployeeListHavingZeroPayDaysDataTable(string PayrollMonth)
        {
            DataTable dt = new DataTable();
            DataTable dtasignedreason= new DataTable();
            try
            {
                OpenConnection();
                // The constant -1 as ReasonCode creates the column that the merge loop below
                // overwrites. It marks employees without an assigned reason.
                string query = "SELECT PRoll_EmployeeActualPresentDays.EmployeeId, PRoll_EmployeeActualPresentDays.SalaryMonthYear, Employees.EmployeeName, Employees.EmployeeCode,Employees.EmployeePhotoVersion, Companies.CompanySName, Departments.DepartmentSName,-1 as ReasonCode  FROM ((PRoll_EmployeeActualPresentDays INNER JOIN Employees ON PRoll_EmployeeActualPresentDays.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.Status='working' and Employees.RecordStatus=1 and SalaryMonthYear=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "# and SalaryPayDays=0";
                SmartOfficePayroll_FillDataTable(query, "", dt);

                // Reads every stored reason for the month at once, so the loop matches rows in
                // memory instead of querying once per employee.
                query = "SELECT * from Proll_EmployeesZeroPayDaysESIReason where  PayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataTable(query, "", dtasignedreason);

                foreach (DataRow dr in dt.Rows)
                {
                    string employeeid = dr["EmployeeId"].ToString();

                    // If more than one stored row matches, the first is used.
                    DataRow drAssignedReason = dtasignedreason.Select("EmployeeId=" + employeeid).FirstOrDefault();

                    if (drAssignedReason != null)
                    {
                        // The code is assigned as a string and the DataTable converts it to the
                        // column's type, which was set by the -1 literal in the query.
                        dr["ReasonCode"] = Convert.ToString(drAssignedReason["ReasonCode"]);

                    }

                }

            }
            finally
            {
                CloseConnection();
            }
            return dt;
        }

        /// <summary>
        /// Returns the same rows as EmployeeListHavingNoSalaryStrcuture, without mapping them to
        /// Employee objects.
        /// </summary>
        public DataTable EmployeeListHavingNoSalaryStrcutureDataTable()
        {
            DataSet EmployeeDataset = new DataSet();
            List<Employee> TotalEmployeeList = new List<Employee>();
            try
            {
                OpenConnection();
                string PRoll_EmployeeQuery = "select Employees.*,DepartmentSName,CompanySName from (Employees inner join Departments on  Employees.DepartmentId=Departments.DepartmentId)  inner join Companies on  Employees.CompanyId=Companies.CompanyId where (SalaryStructureId is null or  SalaryStructureId=0) and Status='working' and Employees.RecordStatus=1";
                SmartOfficePayroll_FillDataset(PRoll_EmployeeQuery, "", EmployeeDataset);




            }
            finally
            {
                EmployeeDataset.Dispose();
                CloseConnection();
            }
            return EmployeeDataset.Tables[0];


        }
        /// <summary>
        /// Reads the reason code stored by UpdateESIZeroPayDaysReasonCode for one employee and
        /// month. Its delete-then-insert keeps at most one such row.
        /// </summary>
        public string GetESIZeroPayDaysReasonCode(string PayrollMonth, string EmployeeId)
        {//Proll_EmployeesZeroPayDaysESIReason

            string query = "select ReasonCode from Proll_EmployeesZeroPayDaysESIReason where EmployeeId=" + Convert.ToInt32(EmployeeId).ToString() + " and PayrollMonth=#"+Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd")+"#";
            return SmartOfficePayroll_ExecuteScalarString(query, "");


        }

        /// <summary>
        /// Lists working, active employees whose DOR is on or after the salary month and who have
        /// no theoretical fixed earning rate rows for that month. An employee with even one rate
        /// row for the month is left out.
        /// </summary>
        public List<Employee> EmployeeListHavingNoSalarySheet(string SalaryMonthYear)
        {
            DataSet EmployeeDataset = new DataSet();
            List<Employee> TotalEmployeeList = new List<Employee>();
            try
            {
                OpenConnection();
                // The NOT IN subquery is limited to the same SalaryMonthYear, so rate rows from
                // other months do not count.
                string PRoll_EmployeeQuery = "select Employees.*,DepartmentSName,CompanySName from (Employees inner join Departments on  Employees.DepartmentId=Departments.DepartmentId) inner join Companies on  Employees.CompanyId=Companies.CompanyId where  Status='working' and Employees.RecordStatus=1 and EmployeeId not in(select distinct EmployeeId from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#)  " +
                    "and DOR>=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataset(PRoll_EmployeeQuery, "", EmployeeDataset);

                TotalEmployeeList = CommonFunction.ConvertDataTable<Employee>(EmployeeDataset.Tables[0]);


            }
            finally
            {
                EmployeeDataset.Dispose();
                CloseConnection();
            }
            return TotalEmployeeList;


        }
        /// <summary>
        /// Returns the same rows as EmployeeListHavingNoSalarySheet as a DataTable instead of
        /// Employee objects.
        /// </summary>
        public DataTable EmployeeListHavingNoSalarySheetDataTable(string SalaryMonthYear)
        {
            DataSet EmployeeDataset = new DataSet();
            List<Employee> TotalEmployeeList = new List<Employee>();
            try
            {
                OpenConnection();
                string PRoll_EmployeeQuery = "select Employees.*,DepartmentSName,CompanySName from (Employees inner join Departments on  Employees.DepartmentId=Departments.DepartmentId) inner join Companies on  Employees.CompanyId=Companies.CompanyId where  Status='working' and Employees.RecordStatus=1 and EmployeeId not in(select distinct EmployeeId from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#)  " +
                    "and DOR>=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataset(PRoll_EmployeeQuery, "", EmployeeDataset);


            }
            finally
            {
                EmployeeDataset.Dispose();
                CloseConnection();
            }
            return EmployeeDataset.Tables[0];


        }
        /// <summary>
        /// Counts active employees assigned to the structure regardless of Status, so employees who
        /// are not working are included.
        /// </summary>
        public int GetTotalEmployeesCountBySalaryStructureId(int SalaryStructureId)
        {
            string SQLCommand = "Select count(*) from employees where RecordStatus=1 and SalaryStructureId=" + SalaryStructureId.ToString();
            return Convert.ToInt32(SmartOfficePayroll_ExecuteScalar(SQLCommand, ""));
        }
        /// <summary>
        /// Joins the structure's active employee ids with a comma after each one, trailing comma
        /// included. For example, ids 3, 7 and 9 give "3,7,9,", and no employees give an empty
        /// string.
        /// </summary>
        public string GetEmployeeIdsBySalaryStructureId(int SalaryStructureId)
        {
            string EmpIdsString = "";
            string SQLCommand = string.Format("select EmployeeId from Employees where SalaryStructureId=" + SalaryStructureId.ToString() + " and RecordStatus=1");
            DataTable dtEmployeeId = new DataTable();
            SmartOfficePayroll_FillDataTable(SQLCommand, "", dtEmployeeId);
            foreach (DataRow dr in dtEmployeeId.Rows)
                EmpIdsString = EmpIdsString + dr["EmployeeId"]?.ToString() + ",";
            dtEmployeeId.Dispose();
            return EmpIdsString;

        }
        /// <summary>
        /// FilterExpression is used as the entire WHERE clause, so the caller must pass a complete
        /// SQL condition.
        /// </summary>
        public string GetEmployeeIdsByFilterExpression(string FilterExpression)
        {
            string EmpIdsString = "";
            string SQLCommand = "select EmployeeId from Employees where " + FilterExpression;
            DataTable dtEmployeeId = new DataTable();
            SmartOfficePayroll_FillDataTable(SQLCommand, "", dtEmployeeId);
            foreach (DataRow dr in dtEmployeeId.Rows)
                EmpIdsString = EmpIdsString + dr["EmployeeId"]?.ToString() + ",";
            // Unlike GetEmployeeIdsBySalaryStructureId, this removes the trailing comma. For
            // example, "3,7,9," becomes "3,7,9"; an empty result stays empty.
            if (EmpIdsString.EndsWith(","))
                EmpIdsString = EmpIdsString.Remove(EmpIdsString.LastIndexOf(","));
            dtEmployeeId.Dispose();
            return EmpIdsString;

        }
        /// <summary>
        /// Returns a one-column table of active employees whose Status is Working.
        /// </summary>
        public DataTable GetWorkingEmployeeIds()
        {
            string SQLCommand = "Select EmployeeId from Employees where RecordStatus=1 and Status='Working'";
            DataTable Result = new DataTable();
            SmartOfficePayroll_FillDataTable(SQLCommand, "", Result);
            return Result;
        }

        /// <summary>
        /// Counts active employees in the structure who have at least one CTC row effective on or
        /// before the salary month. DISTINCT stops an employee with several qualifying CTC rows
        /// from being counted more than once.
        /// </summary>
        public int GetTotalEmployeesCountBySalaryMonth(string SalaryMonthYear,int SalaryStructureId)
        {//EmployeesGrossCTC
            string SQLCommand = "select count(*) from (SELECT distinct Employees.EmployeeId FROM  EmployeesGrossCTC INNER JOIN Employees ON EmployeesGrossCTC.EmployeeId = Employees.EmployeeId where RecordStatus=1 and SalaryStructureId=" + SalaryStructureId.ToString() + " and  #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd HH:mm:ss") + "# >= EmployeesGrossCTC.EffectiveFrom) as a";
            return Convert.ToInt32(SmartOfficePayroll_ExecuteScalar(SQLCommand, ""));

        }
        /// <summary>
        /// Counts distinct active employees in the structure who have actual earning salary head
        /// rows for the exact salary month.
        /// </summary>
        public int GetTotalEmployeeActualSalaryCountBySalaryMonth(string SalaryMonthYear, int SalaryStructureId)
        {
            string SQLCommand = "select count(*) from (select distinct  PRoll_EmployeeActualEarningSalaryHeads.EmployeeId\r\n" +
                "FROM PRoll_EmployeeActualEarningSalaryHeads INNER JOIN Employees ON PRoll_EmployeeActualEarningSalaryHeads.EmployeeId = Employees.EmployeeId\r\n" +
                "where SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd HH:mm:ss") + "# and RecordStatus=1 and SalaryStructureId=" + SalaryStructureId.ToString() + ") as a";
            return Convert.ToInt32(SmartOfficePayroll_ExecuteScalar(SQLCommand, ""));

        }
       
        /// <summary>
        /// Marks the employee deleted rather than removing the row: RecordStatus becomes 0 and the
        /// code gains a Del_ prefix, so E100 becomes Del_E100. The RecordStatus=1 filters elsewhere
        /// in this class then skip the employee.
        /// </summary>
        public void DeleteEmployee(int EmployeeId)
        {
            OpenConnection();

            string PRoll_EmployeeQuery = " update Employees set EmployeeCode='Del_'+EmployeeCode,RecordStatus=0"
            + "   WHERE  [EmployeeId] = " + EmployeeId.ToString();


            SmartOfficePayroll_ExecuteNonQuery(PRoll_EmployeeQuery, "");
            CloseConnection();



        }
        /// <summary>
        /// Replaces the employee's gross CTC row for its EffectiveFrom date, fills in PF, ESI and
        /// PT amounts from the calculation methods, inserts the row and records an audit entry.
        /// </summary>
        public void ImportEmployeeSalaryDetails(EmployeeGrossCTC objEmployeesGrossCTC)
        {
            
            OpenConnection();

            DataSet SalaryStructureDs = new DataSet();

            // Removing any row with the same employee and EffectiveFrom first means a repeated
            // import for that date leaves one row, not two.
            string Query = "Delete from EmployeesGrossCTC where EmployeeId=" + objEmployeesGrossCTC.EmployeeId +
                " and EffectiveFrom=#" + objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd") + "#";
            SmartOfficePayroll_ExecuteNonQuery(Query, "");

            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            // The calculation methods take the employee id and effective date as text and run on a
            // separate EmployeeManagement instance built from the same tenant context and session
            // user.
            var PFResultTuple = objEmployeeManagement.CalCulatePFFromGrossCTC(objEmployeesGrossCTC.EmployeeId.ToString(),
                                            objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");
            var ESIResultTuple = objEmployeeManagement.CalCulateESIFromGrossCTC(objEmployeesGrossCTC.EmployeeId.ToString(),
                                            objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");

            var PTResultdecimalValue = objEmployeeManagement.CalCulatePTForEmployeeByEmployeeId(objEmployeesGrossCTC.EmployeeId.ToString(),

                                            objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");


            // Item1 of each tuple goes into the Empee field and Item2 into the Emper field. PT
            // returns a single value.
            objEmployeesGrossCTC.PfEmpeeTheoriticalamount = PFResultTuple.Item1;
            objEmployeesGrossCTC.PfEmperTheoriticalamount = PFResultTuple.Item2;
            objEmployeesGrossCTC.ESIEmpeeTheoriticalAmount = ESIResultTuple.Item1;
            objEmployeesGrossCTC.ESIEmperTheoriticalAmount = ESIResultTuple.Item2;
            objEmployeesGrossCTC.PTTheoriticalAmount = PTResultdecimalValue;



            // The amounts written into the insert are the ones just calculated; any values the
            // caller set on those fields are overwritten first. Single quotes in LastModifiedBy
            // are doubled so that it stays one SQL string.
            Query = "insert into EmployeesGrossCTC(EmployeeId,CTC,GrossSalary,EffectiveFrom,DerivableTotal,LastModifiedDate,LastModifiedBy,PfEmpeeTheoriticalamount," +
                "PfEmperTheoriticalamount,ESIEmpeeTheoriticalAmount,ESIEmperTheoriticalAmount,PTTheoriticalAmount)" +
                "values(" + objEmployeesGrossCTC.EmployeeId.ToString() + "," + objEmployeesGrossCTC.CTC.ToString() + 
                "," + objEmployeesGrossCTC.GrossSalary.ToString() + ",'" + objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd") +
                "'," + objEmployeesGrossCTC.DerivableTotal.ToString() + ",'" + objEmployeesGrossCTC.LastModifiedDate.ToString("yyyy-MM-dd HH:mm:ss") + "','" + objEmployeesGrossCTC.LastModifiedBy?.Replace("'", "''") + 
                "'," + objEmployeesGrossCTC.PfEmpeeTheoriticalamount.ToString() +
                "," + objEmployeesGrossCTC.PfEmperTheoriticalamount.ToString() +
                "," + objEmployeesGrossCTC.ESIEmpeeTheoriticalAmount.ToString() +
                "," + objEmployeesGrossCTC.ESIEmperTheoriticalAmount.ToString() +
                "," + objEmployeesGrossCTC.PTTheoriticalAmount.ToString() + ")";
            SmartOfficePayroll_ExecuteNonQuery(Query, "");


            // Records the new gross, CTC and effective date on the employee's audit trail after
            // the insert.
            string AuditMessage = string.Format("Changed Gross - {0} and CTC {1} and EffectiveFrom {2} from ImportEmployeeSalaryDetails Screen", 
                objEmployeesGrossCTC.GrossSalary, objEmployeesGrossCTC.CTC, objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"));
            objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeesGrossCTC.EmployeeId,AuditMessage,"");

            

            CloseConnection();



        }
        /// <summary>
        /// Sets DerivableTotal and stamps LastModifiedDate with the current time on the CTC row
        /// matching the employee and EffectiveFrom. If no row matches, nothing changes.
        /// </summary>
        public void UpdateEmployeeDerivableTotal(string EmployeeId, string EffectiveFrom,string DerivableTotal)
        {
            OpenConnection();

            DataSet SalaryStructureDs = new DataSet();

            // EffectiveFrom is compared including its time part. A date given without a time
            // parses to midnight, which matches the date-only values written by
            // ImportEmployeeSalaryDetails.
            string Query = "Update EmployeesGrossCTC set DerivableTotal='" + DerivableTotal?.Replace("'", "''") + "',LastModifiedDate=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where EmployeeId=" + Convert.ToInt32(EmployeeId).ToString() + " and EffectiveFrom=#" + Convert.ToDateTime(EffectiveFrom).ToString("yyyy-MM-dd HH:mm:ss") + "#";
            SmartOfficePayroll_ExecuteNonQuery(Query, "");



            CloseConnection();



        }

        /// <summary>
        /// Returns the heads of one salary structure with their formula, head and structure
        /// details. The left join keeps heads that have no formula, and BETWEEN is inclusive, so
        /// SalaryHeadId 4 to 8 are all excluded.
        /// </summary>
        public List<SalaryStructureHead> GetSalaryStructureHeadsBySalaryStructureIdEmployeeRateEditor(int SalaryStructureId)
        {
            DataSet CalcFiledDs = new DataSet();
            string Query = "SELECT     SalaryStructureHeadsId, PRoll_SalaryStructureHeads.SalaryHeadId, PRoll_SalaryStructureHeads.SalaryStructureId, ValidFrom, ValidTo, CalcBasis, CalcType, " +
                          "PRoll_SalaryStructureHeads.FormulaId,FormulaName,Expression, LumpSum, PFPercentage, ESICPercentage, PRoll_SalaryStructureHeads.TDSExemptionReferenceId, " +
                          "FormulaName, SalaryStructureName, SalaryHeadName,SalaryHeadPrintName,IsEarning,IsStatuory,IsCalcField,IsVariable,IsFBP " +
                          "FROM         ((PRoll_SalaryStructureHeads left JOIN PRoll_Formula ON PRoll_SalaryStructureHeads.FormulaId = PRoll_Formula.FormulaId) INNER JOIN " +
                          "PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_SalaryStructure ON PRoll_SalaryStructureHeads.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId " +
                          "WHERE PRoll_SalaryStructureHeads.SalaryStructureId=" + SalaryStructureId.ToString() + " and PRoll_SalaryHeads.SalaryHeadId not between 4 and 8   ";



            List<SalaryStructureHead> objResult = new List<SalaryStructureHead>();

            try
            {

                OpenConnection();

                SmartOfficePayroll_FillDataset(Query, "", CalcFiledDs);


                objResult = CommonFunction.ConvertDataTable<SalaryStructureHead>(CalcFiledDs.Tables[0]);
            }
            finally
            {
                CalcFiledDs.Dispose();
                CloseConnection();
            }


            return objResult;




        }

        /// <summary>
        /// Same query as the list version plus the IsCarryForwardValueNextMonth column, returned as
        /// a DataTable.
        /// </summary>
        public DataTable GetSalaryStructureHeadsBySalaryStructureIdEmployeeRateEditorDataTable(int SalaryStructureId)
        {
            DataSet CalcFiledDs = new DataSet();
            string Query = "SELECT     SalaryStructureHeadsId, PRoll_SalaryStructureHeads.SalaryHeadId, PRoll_SalaryStructureHeads.SalaryStructureId,IsCarryForwardValueNextMonth, ValidFrom, ValidTo, CalcBasis, CalcType, " +
                          "PRoll_SalaryStructureHeads.FormulaId,FormulaName,Expression, LumpSum, PFPercentage, ESICPercentage, PRoll_SalaryStructureHeads.TDSExemptionReferenceId, " +
                          "FormulaName, SalaryStructureName, SalaryHeadName,SalaryHeadPrintName,IsEarning,IsStatuory,IsCalcField,IsVariable,IsFBP " +
                          "FROM         ((PRoll_SalaryStructureHeads left JOIN PRoll_Formula ON PRoll_SalaryStructureHeads.FormulaId = PRoll_Formula.FormulaId) INNER JOIN " +
                          "PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_SalaryStructure ON PRoll_SalaryStructureHeads.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId " +
                          "WHERE PRoll_SalaryStructureHeads.SalaryStructureId=" + SalaryStructureId.ToString() + " and PRoll_SalaryHeads.SalaryHeadId not between 4 and 8   ";



            List<SalaryStructureHead> objResult = new List<SalaryStructureHead>();

            try
            {

                OpenConnection();

                SmartOfficePayroll_FillDataset(Query, "", CalcFiledDs);
            }
            finally
            {
                CalcFiledDs.Dispose();
                CloseConnection();
            }


            return CalcFiledDs.Tables[0];




        }

        /// <summary>
        /// Returns a tuple: Item1 holds the employee's theoretical fixed earning rates for exactly
        /// that month, and Item2 holds every CTC row effective on or before it, newest first. For
        /// example, with CTC rows effective before the month and one after it, Item2 holds only the
        /// earlier two, and its first element is the CTC in force.
        /// </summary>
        public Tuple<List<EmployeeTheoriticalFixedSalaryRateDetails>, List<EmployeeGrossCTC>> GetEmployeeTheoriticalFixedEarningByEmployeeIdSalaryMonthYear(int EmployeeId, DateTime SalaryMonthYear)
        {
            DataSet PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDs = new DataSet();
            DataSet EmpGrossCTCDs = new DataSet();
            List<EmployeeTheoriticalFixedSalaryRateDetails> result = new List<EmployeeTheoriticalFixedSalaryRateDetails>();
            List<EmployeeGrossCTC> empgrosslist = new List<EmployeeGrossCTC>();
            try
            {
                OpenConnection();
                string SQLCommand = "select * from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataset(SQLCommand, "", PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDs);

                result = CommonFunction.ConvertDataTable<EmployeeTheoriticalFixedSalaryRateDetails>(PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDs.Tables[0]);

                // Ordering by EffectiveFrom descending puts the CTC in force for the month first
                // in the list.
                SQLCommand = " SELECT  * from EmployeesGrossCTC where EmployeeId=" + EmployeeId.ToString() + " and #" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#>=EffectiveFrom order by EffectiveFrom desc  ";

                SmartOfficePayroll_FillDataset(SQLCommand, "", EmpGrossCTCDs);
                empgrosslist = CommonFunction.ConvertDataTable<EmployeeGrossCTC>(EmpGrossCTCDs.Tables[0]);
            }
            finally
            {
                CloseConnection();

            }

            return Tuple.Create(result, empgrosslist);




        }
        /// <summary>
        /// Returns the employee's theoretical fixed deduction rates for exactly the given salary
        /// month.
        /// </summary>
        public List<EmployeeTheoriticalFixedDeductionRates> GetEmployeeTheoriticalFixedDeductionByEmployeeIdSalaryMonthYear(int EmployeeId, DateTime SalaryMonthYear)
        {
            DataSet DeductionRatesDs = new DataSet();


            List<EmployeeTheoriticalFixedDeductionRates> objResult = new List<EmployeeTheoriticalFixedDeductionRates>();
            try
            {

                OpenConnection();
                string SQLCommand = " select * from PRoll_EmployeeTheoriticalFixedDeductionRates where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataset(SQLCommand, "", DeductionRatesDs);
                objResult = CommonFunction.ConvertDataTable<EmployeeTheoriticalFixedDeductionRates>(DeductionRatesDs.Tables[0]);
            }
            finally
            {
                DeductionRatesDs.Dispose();
                CloseConnection();

            }

            return objResult;
        }
        /// <summary>
        /// Runs the same deduction-rate query as the list version and returns the raw table.
        /// </summary>
        public DataTable GetEmployeeTheoriticalFixedDeductionByEmployeeIdSalaryMonthYearDataTable(int EmployeeId, DateTime SalaryMonthYear)
        {
            DataSet DeductionRatesDs = new DataSet();


            List<EmployeeTheoriticalFixedDeductionRates> objResult = new List<EmployeeTheoriticalFixedDeductionRates>();
            try
            {

                OpenConnection();
                string SQLCommand = " select * from PRoll_EmployeeTheoriticalFixedDeductionRates where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataset(SQLCommand, "", DeductionRatesDs);
            }
            finally
            {
                CloseConnection();

            }

            return DeductionRatesDs.Tables[0];
        }



    }
}
