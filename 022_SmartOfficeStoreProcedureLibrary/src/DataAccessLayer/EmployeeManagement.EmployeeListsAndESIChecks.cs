/*
 * Reads employee lists and ESI-related employee data from the payroll database and returns each
 * result either as a list of Employee or EmployeeESIApplicability objects or as a raw DataTable.
 * Most public methods follow one pattern: call OpenConnection, build a SQL string, fill a DataSet
 * or DataTable through the SmartOffice helpers, convert the rows with
 * CommonFunction.ConvertDataTable, and call CloseConnection in a finally block. GetEmployees first
 * passes its filter through GetEmployeeAccessWiseFilterExpression, which narrows the rows to the
 * companies, departments and locations of a non-admin session user. The ESI-change methods call
 * the private GetEmployeeIdsESIApplicabilityChange inside their own open connection. That helper
 * compares each employee's ESI-relevant gross with the ESIC cut-off and returns a comma-separated
 * id list, and the caller then uses that list to pick rows from an in-memory employee table.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns active employees (RecordStatus=1) with their category, department, company,
        /// location and salary structure names, always ordered by NumericCode then StringCode. The
        /// caller's filter is extended with the session user's access restrictions before the query
        /// is built.
        /// </summary>
        public List<Employee> GetEmployees(string FilterExpression, string SortExpression)
        {
            DataSet dsEmployees = new DataSet();
            List<Employee> objEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                // The access clauses are added here, before the SQL is assembled, so they end up
                // in the same WHERE clause and are joined to the caller's filter with "and". A
                // null FilterExpression reaches ToLower inside the helper when the user is not an
                // admin and has any restriction list set, so callers pass an empty string rather
                // than null.
                FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression);
                // The LEFT JOIN keeps employees that have no matching salary structure, and ISNULL
                // turns their SalaryStructureName into an empty string. The INNER JOINs drop any
                // employee whose category, company, department or location has no matching row.
                string Expression = "SELECT     PANNo,Employees.EmployeeId,Employees.Email,LWD, Employees.EmployeeCode,Employees.Grade,Employees.Team,Employees.ISPFNo,Employees.ISESINo,Employees.Designation, Employees.SalaryStructureId, Employees.EmployeeName,Employees.EmployeePhotoVersion,LocationCode, Employees.Status, Categories.CategorySName, Departments.DepartmentSName,Companies.CompanyId, Companies.CompanySName,ISNULL(PRoll_SalaryStructure.SalaryStructureName,'') as SalaryStructureName FROM   ((((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) LEFT JOIN PRoll_SalaryStructure ON Employees.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId) INNER JOIN Locations ON Employees.Location = Locations.LocationId where Employees.RecordStatus=1  order by NumericCode,StringCode";
                // A non-blank filter is spliced in after "Employees.RecordStatus=1 and", so it
                // must be a bare SQL condition that can stand in a WHERE clause.
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    Expression = "SELECT     PANNo,Employees.EmployeeId, Employees.Email,LWD, Employees.EmployeeCode,Employees.Grade,Employees.Team,Employees.ISPFNo,Employees.ISESINo,Employees.Designation, Employees.SalaryStructureId, Employees.EmployeeName,Employees.EmployeePhotoVersion,LocationCode, Employees.Status, Categories.CategorySName, Departments.DepartmentSName,Companies.CompanyId, Companies.CompanySName,ISNULL(PRoll_SalaryStructure.SalaryStructureName,'') as SalaryStructureName FROM    ((((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) LEFT JOIN PRoll_SalaryStructure ON Employees.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId) INNER JOIN Locations ON Employees.Location = Locations.LocationId where Employees.RecordStatus=1 and " + FilterExpression +" order by NumericCode,StringCode";

                // The query fills a new table in dsEmployees, and Tables[0] is the only table the
                // next line reads.
                SmartOfficePayroll_FillDataset(Expression, "", dsEmployees, "");
                objEmployees = CommonFunction.ConvertDataTable<Employee>(dsEmployees.Tables[0]);
            }
            finally
            {
                // The finally block runs whether or not the fill or the conversion throws, so the
                // connection opened above is closed on both paths.
                dsEmployees.Dispose();
                CloseConnection();
            }

            return objEmployees;
        }

        /// <summary>
        /// Uses the same joins as GetEmployees and also returns IsRoundFigureSalaryHeadAmount, but
        /// it applies no session-based access filter. The caller's filter is the only narrowing
        /// besides RecordStatus=1.
        /// </summary>
        public List<Employee> GetAllEmployees(string FilterExpression)
        {
            DataSet dsEmployees = new DataSet();
            List<Employee> objEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                string Expression = "SELECT     IsRoundFigureSalaryHeadAmount,PANNo,Employees.EmployeeId,Employees.Email,LWD, Employees.EmployeeCode,Employees.Grade,Employees.Team,Employees.ISPFNo,Employees.ISESINo,Employees.Designation, Employees.SalaryStructureId,Employees.EmployeePhotoVersion, Employees.EmployeeName,LocationCode, Employees.Status, Categories.CategorySName, Departments.DepartmentSName,Companies.CompanyId, Companies.CompanySName,ISNULL(PRoll_SalaryStructure.SalaryStructureName,'') as SalaryStructureName FROM   ((((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) LEFT JOIN PRoll_SalaryStructure ON Employees.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId) INNER JOIN Locations ON Employees.Location = Locations.LocationId where Employees.RecordStatus=1  order by NumericCode,StringCode";
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    Expression = "SELECT     IsRoundFigureSalaryHeadAmount,PANNo,Employees.EmployeeId, Employees.Email,LWD, Employees.EmployeeCode,Employees.Grade,Employees.Team,Employees.ISPFNo,Employees.ISESINo,Employees.Designation, Employees.SalaryStructureId,Employees.EmployeePhotoVersion, Employees.EmployeeName,LocationCode, Employees.Status, Categories.CategorySName, Departments.DepartmentSName,Companies.CompanyId, Companies.CompanySName,ISNULL(PRoll_SalaryStructure.SalaryStructureName,'') as SalaryStructureName FROM    ((((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) LEFT JOIN PRoll_SalaryStructure ON Employees.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId) INNER JOIN Locations ON Employees.Location = Locations.LocationId where Employees.RecordStatus=1 and " + FilterExpression + " order by NumericCode,StringCode";

                SmartOfficePayroll_FillDataset(Expression, "", dsEmployees, "");
                objEmployees = CommonFunction.ConvertDataTable<Employee>(dsEmployees.Tables[0]);
            }
            finally
            {
                dsEmployees.Dispose();
                CloseConnection();
            }

            return objEmployees;
        }
        /// <summary>
        /// Returns the same fields as GetAllEmployees plus grade, team, designation and
        /// employment-type codes. Every join here is INNER, including the salary structure join, so
        /// employees lacking a salary structure or a matching Grade, Team, Designations or
        /// EmploymentType row are left out.
        /// </summary>
        public List<Employee> GetAllEmployees_SQL(string FilterExpression, string AccountName)
        {
            DataSet dsEmployees = new DataSet();
            List<Employee> objEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                string Expression = "SELECT IsRoundFigureSalaryHeadAmount,Employees.PANNo, Employees.EmployeeId, Employees.Email, Employees.LWD, Employees.EmployeeCode, Employees.Grade, Employees.Team, Employees.ISPFNo, Employees.ISESINo, Employees.Designation, Employees.SalaryStructureId,Employees.EmployeePhotoVersion, Employees.EmployeeName, Locations.LocationCode, Employees.Status, Categories.CategorySName, Departments.DepartmentSName, Companies.CompanyId, Companies.CompanySName, ISNULL(PRoll_SalaryStructure.SalaryStructureName, '') AS SalaryStructureName, Grade.GradeCode, Team.TeamCode, Designations.DesignationCode, EmploymentType.EmploymentTypeCode FROM Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN PRoll_SalaryStructure ON Employees.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId INNER JOIN Locations ON Employees.Location = Locations.LocationId INNER JOIN Grade ON Employees.Grade = Grade.GradeId INNER JOIN Team ON Employees.Team = Team.TeamId INNER JOIN Designations ON Employees.Designation = Designations.DesignationId INNER JOIN EmploymentType ON Employees.EmployementType = EmploymentType.EmploymentTypeId WHERE (Employees.RecordStatus = 1) ORDER BY Employees.NumericCode, Employees.StringCode";
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    Expression = "SELECT IsRoundFigureSalaryHeadAmount,Employees.PANNo, Employees.EmployeeId, Employees.Email, Employees.LWD, Employees.EmployeeCode, Employees.Grade, Employees.Team, Employees.ISPFNo, Employees.ISESINo, Employees.Designation, Employees.SalaryStructureId,Employees.EmployeePhotoVersion, Employees.EmployeeName, Locations.LocationCode, Employees.Status, Categories.CategorySName, Departments.DepartmentSName, Companies.CompanyId, Companies.CompanySName, ISNULL(PRoll_SalaryStructure.SalaryStructureName, '') AS SalaryStructureName, Grade.GradeCode, Team.TeamCode, Designations.DesignationCode, EmploymentType.EmploymentTypeCode FROM Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN PRoll_SalaryStructure ON Employees.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId INNER JOIN Locations ON Employees.Location = Locations.LocationId INNER JOIN Grade ON Employees.Grade = Grade.GradeId INNER JOIN Team ON Employees.Team = Team.TeamId INNER JOIN Designations ON Employees.Designation = Designations.DesignationId INNER JOIN EmploymentType ON Employees.EmployementType = EmploymentType.EmploymentTypeId where Employees.RecordStatus=1 and " + FilterExpression + " order by NumericCode,StringCode";

                // AccountName is passed through unchanged as the last argument of the fill helper.
                // The other methods in this file pass an empty string there.
                SmartOfficePayroll_FillDataset(Expression, "", dsEmployees, AccountName);
                objEmployees = CommonFunction.ConvertDataTable<Employee>(dsEmployees.Tables[0]);
            }
            finally
            {
                dsEmployees.Dispose();
                CloseConnection();
            }

            return objEmployees;
        }
        /// <summary>
        /// Appends IN clauses for company, department and location, in that order, built from the
        /// comma-separated id strings on objSessionSystemUser. For each clause it uses one of three
        /// rules: insert the clause before the first " order by" if one is present, append it with
        /// " and " if the filter is non-empty, or use the clause alone if the filter is empty.
        /// Example: the filter "Status='Working' order by EmployeeName" with company ids "1,2"
        /// becomes "Status='Working' and Employees.CompanyId in (1,2) order by EmployeeName".
        /// </summary>
        public string GetEmployeeAccessWiseFilterExpression(string FilterExpression, string AccountName = "")
        {
            // When there is no session user, or the user's IsAdmin converts to true, the filter is
            // returned exactly as it came in.
            if (objSessionSystemUser != null && !Convert.ToBoolean(objSessionSystemUser.IsAdmin))
            {
                if (!string.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds))
                {
                    // The id string is placed inside the parentheses as it stands, so it must
                    // already be a comma-separated list of numbers such as "3,7".
                    string strCompanyInClause = "Employees.CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";

                    // The search lowercases the filter, so " ORDER BY" in any letter case is
                    // matched. Insert then uses the index found, which is the position of the
                    // leading space, and this keeps the ordering part at the end of the
                    // expression.
                    if (FilterExpression.ToLower().IndexOf(" order by") >= 0 && !string.IsNullOrWhiteSpace(strCompanyInClause))
                    {
                        int index = FilterExpression.ToLower().IndexOf(" order by");
                        FilterExpression = FilterExpression.Insert(index, " and " + strCompanyInClause);

                    }
                    else if (FilterExpression != "" && !string.IsNullOrWhiteSpace(strCompanyInClause))
                        FilterExpression = FilterExpression + " and " + strCompanyInClause;
                    else if (FilterExpression == "" && !string.IsNullOrWhiteSpace(strCompanyInClause))
                        FilterExpression = strCompanyInClause;
                }
                // This check runs after the company step and sees the filter that step may have
                // extended. With company ids "1" and department ids "4,5" and an empty starting
                // filter, the result is "Employees.CompanyId in (1) and Employees.DepartmentId in
                // (4,5)".
                if (!string.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
                {

                    string strDepartmentClause = "Employees.DepartmentId in (" +
                                                    objSessionSystemUser.DepartmentIds + ")";

                    if (FilterExpression.ToLower().IndexOf(" order by") >= 0 && !string.IsNullOrWhiteSpace(strDepartmentClause))
                    {
                        int index = FilterExpression.ToLower().IndexOf(" order by");
                        FilterExpression = FilterExpression.Insert(index, " and " + strDepartmentClause);
                    }
                    else if (FilterExpression != "" && !string.IsNullOrWhiteSpace(strDepartmentClause))
                        FilterExpression = FilterExpression + " and " + strDepartmentClause;
                    else if (FilterExpression == "" && !string.IsNullOrWhiteSpace(strDepartmentClause))
                        FilterExpression = strDepartmentClause;
                }
                // LocationIds are matched against the Employees.Location column, which holds the
                // location id in the Locations join used elsewhere in this file.
                if (!string.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds))
                {
                    string strLocationInClause = objSessionSystemUser.LocationIds;
                    if (!string.IsNullOrWhiteSpace(strLocationInClause))
                        strLocationInClause = "Employees.Location in (" + strLocationInClause + ")";

                    if (FilterExpression.ToLower().IndexOf(" order by") >= 0 && !string.IsNullOrWhiteSpace(strLocationInClause))
                    {
                        int index = FilterExpression.ToLower().IndexOf(" order by");
                        FilterExpression = FilterExpression.Insert(index, " and " + strLocationInClause);

                    }
                    else if (FilterExpression != "" && !string.IsNullOrWhiteSpace(strLocationInClause))
                        FilterExpression = FilterExpression + " and " + strLocationInClause;
                    else if (FilterExpression == "" && !string.IsNullOrWhiteSpace(strLocationInClause))
                        FilterExpression = strLocationInClause;
                }
            }

            // The filter comes back with each applicable clause added. A restriction list that is
            // null or whitespace adds nothing.
            return FilterExpression;
        }
        /// <summary>
        /// Returns every Employees column plus category, department, company and salary structure
        /// names, but only for rows with Status = 'Working' and RecordStatus=1. Unlike
        /// GetEmployees, it does not join Locations and applies no access filter.
        /// </summary>
        public DataTable GetEmployeesDataTable(string FilterExpression, string SortExpression)
        {
            DataSet dsEmployees = new DataSet();
            List<Employee> objEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                string Expression = "SELECT Employees.*, Categories.CategorySName, Departments.DepartmentSName, Companies.CompanySName,isnull(SalaryStructureName,'') as SalaryStructureName FROM         (((Employees INNER JOIN  Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN  Companies ON Employees.CompanyId = Companies.CompanyId)  INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId)   LEFT JOIN PRoll_SalaryStructure ON Employees.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId where Status = 'Working'  and Employees.RecordStatus=1  order by NumericCode,StringCode";
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    Expression = "SELECT Employees.*, Categories.CategorySName, Departments.DepartmentSName, Companies.CompanySName,isnull(SalaryStructureName,'') as SalaryStructureName FROM         (((Employees INNER JOIN  Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN  Companies ON Employees.CompanyId = Companies.CompanyId)  INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId)   LEFT JOIN PRoll_SalaryStructure ON Employees.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId where Status = 'Working'  and Employees.RecordStatus=1 and " + FilterExpression + "  order by NumericCode,StringCode";

                SmartOfficePayroll_FillDataset(Expression, "", dsEmployees, "");
            }
            finally
            {
                dsEmployees.Dispose();
                CloseConnection();
            }

            return dsEmployees.Tables[0];
        }
        /// <summary>
        /// Returns every PRoll_EmployeeESIApplicability row stored for one employee, mapped to
        /// EmployeeESIApplicability objects.
        /// </summary>
        public List<EmployeeESIApplicability> GetEmployeeESIApplicabilityDetails(int EmployeeId)
        {
            System.Data.DataSet dsEmployeeESIApplicabilityDetails = new System.Data.DataSet();

            List<EmployeeESIApplicability> objEmployeeESIApplicabilityDetails = new List<EmployeeESIApplicability>();
            try
            {
                OpenConnection();
                // The employee id is an int, so its ToString output is only digits and forms a
                // numeric comparison in the query.
                string strExpression = "select * from PRoll_EmployeeESIApplicability where EmployeeId=" + EmployeeId.ToString();
                SmartOfficePayroll_FillDataset(strExpression, "", dsEmployeeESIApplicabilityDetails, "");
                objEmployeeESIApplicabilityDetails = CommonFunction.ConvertDataTable<EmployeeESIApplicability>(dsEmployeeESIApplicabilityDetails.Tables[0]);
            }
            finally
            {
                dsEmployeeESIApplicabilityDetails.Dispose();
                CloseConnection();
            }

            return objEmployeeESIApplicabilityDetails;
        }
        /// <summary>
        /// Reads the single ModeOfSalaryCalculation value of one employee through the scalar-string
        /// helper. Unlike the other methods here, it does not call OpenConnection or
        /// CloseConnection itself.
        /// </summary>
        public string GetModeOfSalaryCalculationByEmployeeId(int EmployeeId)
        {
            string strExpression = string.Format("select ModeOfSalaryCalculation from employees where EmployeeId={0}", EmployeeId);
            return SmartOfficePayroll_ExecuteScalarString(strExpression, "");
        }
        /// <summary>
        /// Runs the same PRoll_EmployeeESIApplicability query as GetEmployeeESIApplicabilityDetails
        /// and returns the filled table instead of objects.
        /// </summary>
        public DataTable GetEmployeeESIApplicabilityDetailsDataTable(int EmployeeId)
        {
            System.Data.DataSet dsEmployeeESIApplicabilityDetails = new System.Data.DataSet();

            List<EmployeeESIApplicability> objEmployeeESIApplicabilityDetails = new List<EmployeeESIApplicability>();
            try
            {
                OpenConnection();
                string strExpression = "select * from PRoll_EmployeeESIApplicability where EmployeeId=" + EmployeeId.ToString();
                SmartOfficePayroll_FillDataset(strExpression, "", dsEmployeeESIApplicabilityDetails, "");
            }
            finally
            {
                dsEmployeeESIApplicabilityDetails.Dispose();
                CloseConnection();
            }
            return dsEmployeeESIApplicabilityDetails.Tables[0];
        }
        /// <summary>
        /// Builds a comma-separated list of employee ids whose ESI flag no longer fits their
        /// ESI-relevant gross for SalaryMonthYear, which callers pass as "yyyy-MM-dd". With
        /// IsLessThan true, it picks employees not flagged ISESINo whose gross is at or below the
        /// cut-off. With false, it picks flagged employees whose gross is above the cut-off. It
        /// opens no connection of its own, so the public callers invoke it only after
        /// OpenConnection.
        /// </summary>
        string GetEmployeeIdsESIApplicabilityChange(string SalaryMonthYear, bool IsLessThan)
        {
            string EmployeeIds = "";
            // Takes the ESIC_CutOff of the latest rate row whose EffectiveFrom is on or before the
            // salary month, using a #-delimited date literal.
            string strExpression = "select top 1 ESIC_CutOff   from PRoll_PF_ESICRates where #" + SalaryMonthYear + "#>=EffectiveFrom order by EffectiveFrom desc";
            decimal ESICCutOff = SmartOfficePayroll_ExecuteScalarDecimal(strExpression, "");
            // Every salary structure head row is loaded once. The loop below works through this
            // in-memory table one salary structure at a time.
            strExpression = "select *  from PRoll_SalaryStructureHeads";
            DataTable dtSalaryStructureHeads = new DataTable();
            SmartOfficePayroll_FillDataTable(strExpression, "", dtSalaryStructureHeads, "");
            // Each pass reads the structure id from row i and then deletes every row of that
            // structure, so each distinct SalaryStructureId is handled exactly once and the loop
            // ends when the table is empty.
            for (int i = 0; i < dtSalaryStructureHeads.Rows.Count; i++)
            {
                System.Data.DataRow dr = dtSalaryStructureHeads.Rows[i];
                // Convert.ToInt16 throws an OverflowException for an id above 32767.
                short SalaryStructureId = Convert.ToInt16(dr["SalaryStructureId"]);

                // The ESI-relevant heads of this structure are those valid for the salary month
                // and marked IsESICDependOn=1.
                string Filter = "'" + SalaryMonthYear + "' >=  ValidFrom and '" + SalaryMonthYear + "' <=ValidTo and SalaryStructureId=" + SalaryStructureId + " and IsESICDependOn=1";
                // These rows are selected before the deletion further down, so the DataRow
                // references stay attached while they are read in the employee loop.
                DataRow[] rows = dtSalaryStructureHeads.Select(Filter);

                // Employees on this structure are taken only when their DOR is on or after the
                // salary month. This query applies no RecordStatus condition; the callers apply
                // RecordStatus=1 when they re-read the employees.
                strExpression = "select * from Employees where SalaryStructureId=" + SalaryStructureId.ToString() + " and DOR>=#" + SalaryMonthYear + "#";
                DataTable dtEmployee = new DataTable();
                SmartOfficePayroll_FillDataTable(strExpression, "", dtEmployee, "");
                foreach (DataRow drEmployee in dtEmployee.Rows)
                {
                    // A DBNull ISESINo counts as false, so such an employee can only be picked by
                    // the IsLessThan pass.
                    bool ISESINo = drEmployee["ISESINo"] != DBNull.Value && Convert.ToBoolean(drEmployee["ISESINo"]);


                    // This gives the employee's per-head SalaryHeadAmount rows for exactly this
                    // salary month, which are matched to heads by SalaryHeadId below.
                    strExpression = "SELECT     *  FROM    PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails   where EmployeeId=" + drEmployee["EmployeeId"].ToString() + " and SalaryMonthYear=#" + SalaryMonthYear + "#";
                    DataTable dtEmployeeEarningSalaryRateDetails = new DataTable();
                    SmartOfficePayroll_FillDataTable(strExpression, "", dtEmployeeEarningSalaryRateDetails, "");
                    decimal TotalGross = 0;
                    // The gross adds ESICPercentage percent of each head amount and skips heads
                    // that have no rate row. Example: head A at 100% of 15000 plus head B at 50%
                    // of 4000 gives 15000 + 2000 = 17000.
                    foreach (DataRow dr2 in rows)
                    {
                        decimal ESICPercentageSubjective = Convert.ToDecimal(dr2["ESICPercentage"]);
                        var draEmployeeEarningSalaryRateDetails = dtEmployeeEarningSalaryRateDetails.Select("SalaryHeadId=" + dr2["SalaryHeadId"].ToString()).FirstOrDefault();
                        if (draEmployeeEarningSalaryRateDetails != null)
                        {
                            decimal SalaryHeadAmount = ESICPercentageSubjective / 100 * Convert.ToDecimal(draEmployeeEarningSalaryRateDetails["SalaryHeadAmount"]);
                            TotalGross = TotalGross + SalaryHeadAmount;
                        }
                    }
                    // A gross of zero never selects an employee. With a cut-off of 21000 and a
                    // gross of 17000, an unflagged employee is picked when IsLessThan is true, and
                    // a flagged one is not picked when IsLessThan is false.
                    if (TotalGross > 0 && TotalGross <= ESICCutOff && IsLessThan && ISESINo == false)
                        EmployeeIds = EmployeeIds + drEmployee["EmployeeId"] + ",";
                    else if (TotalGross > 0 && TotalGross > ESICCutOff && !IsLessThan && ISESINo == true)
                        EmployeeIds = EmployeeIds + drEmployee["EmployeeId"] + ",";
                }
                // Removing all rows of the structure just processed, and then calling
                // AcceptChanges to take them out of Rows, shifts the next unprocessed structure
                // down to the front of the table.
                dtSalaryStructureHeads.AsEnumerable().Where(objRow => objRow["SalaryStructureId"].ToString() == SalaryStructureId.ToString()).ToList().ForEach(r => r.Delete());
                dtSalaryStructureHeads.AcceptChanges();
                // The loop's i++ cancels this decrement, so the next pass reads the same index
                // again, which now holds the first remaining row.
                i--;
            }
            // The trailing "0" follows the last comma, so the list is always a complete value list
            // even when no employee matched. Example results are "12,45,0", or just "0" when
            // nothing matched.
            EmployeeIds = EmployeeIds + "0";
            return EmployeeIds;
        }
        /// <summary>
        /// Returns active employees flagged ISESINo whose ESI-relevant gross is now above the
        /// cut-off, because it passes IsLessThan = false.
        /// </summary>
        public List<Employee> GetEmployeesESIapplicabilityTochange(DateTime SalaryMonthYear)
        {
            DataTable dtEmployees = new DataTable();
            List<Employee> objEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                // The helper runs its queries inside the connection opened on the line above.
                string EmployeeIds = GetEmployeeIdsESIApplicabilityChange(SalaryMonthYear.ToString("yyyy-MM-dd"), false);
                string strExpression = "Select * from Employees where RecordStatus=1  and DOR>=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#";
                DataTable dtEmployee = new DataTable();

                SmartOfficePayroll_FillDataTable(strExpression, "", dtEmployee, "");
                // The id list is used in a DataTable.Select expression on the in-memory table, so
                // only rows that are both active and DOR-eligible and also in the list survive.
                DataRow[] drTemp = dtEmployee.Select("EmployeeId in (" + EmployeeIds + ")");
                // CopyToDataTable is only called when there is at least one row. Otherwise
                // dtEmployees stays the empty table created at the top, and the conversion below
                // receives that table.
                if (drTemp.Length > 0)
                    dtEmployees = drTemp.CopyToDataTable();
                objEmployees = CommonFunction.ConvertDataTable<Employee>(dtEmployees);
            }
            finally
            {
                dtEmployees.Dispose();
                CloseConnection();
            }

            return objEmployees;
        }
        /// <summary>
        /// Applies the same selection as GetEmployeesESIapplicabilityTochange and returns the rows
        /// as a DataTable instead of Employee objects.
        /// </summary>
        public DataTable GetEmployeesESIapplicabilityTochangeDataTable(DateTime SalaryMonthYear)
        {
            DataTable dtEmployees = new DataTable();
            try
            {
                OpenConnection();
                string EmployeeIds = GetEmployeeIdsESIApplicabilityChange(SalaryMonthYear.ToString("yyyy-MM-dd"), false);
                string strExpression = "Select * from Employees where RecordStatus=1  and DOR>=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#";
                DataTable dtEmployee = new DataTable();
                SmartOfficePayroll_FillDataTable(strExpression, "", dtEmployee, "");
                DataRow[] drTemp = dtEmployee.Select("EmployeeId in (" + EmployeeIds + ")");
                if (drTemp.Length > 0)
                    dtEmployees = drTemp.CopyToDataTable();
            }
            finally
            {
                dtEmployees.Dispose();
                CloseConnection();
            }

            return dtEmployees;
        }
        /// <summary>
        /// Returns active employees not flagged ISESINo whose ESI-relevant gross is at or below the
        /// cut-off, because it passes IsLessThan = true.
        /// </summary>
        public List<Employee> GetEmployeesESIapplicabilityTochangeGrossLess(DateTime SalaryMonthYear)
        {
            DataTable dtEmployees = new DataTable();
            List<Employee> objEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                string EmployeeIds = GetEmployeeIdsESIApplicabilityChange(SalaryMonthYear.ToString("yyyy-MM-dd"), true);
                string strExpression = "Select * from Employees where RecordStatus=1  and DOR>=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#";
                DataTable dtEmployee = new DataTable();

                SmartOfficePayroll_FillDataTable(strExpression, "", dtEmployee, "");
                DataRow[] drTemp = dtEmployee.Select("EmployeeId in (" + EmployeeIds + ")");
                if (drTemp.Length > 0)
                    dtEmployees = drTemp.CopyToDataTable();
                objEmployees = CommonFunction.ConvertDataTable<Employee>(dtEmployees);
            }
            finally
            {
                dtEmployees.Dispose();
                CloseConnection();
            }

            return objEmployees;
        }
        /// <summary>
        /// Returns the IsLessThan = true selection as a DataTable. When no employee matches, it
        /// returns the empty table created at the start.
        /// </summary>
        public DataTable GetEmployeesESIapplicabilityTochangeGrossLessDataTable(DateTime SalaryMonthYear)
        {
            DataTable dtEmployees = new DataTable();
            try
            {
                OpenConnection();
                string EmployeeIds = GetEmployeeIdsESIApplicabilityChange(SalaryMonthYear.ToString("yyyy-MM-dd"), true);
                string strExpression = "Select * from Employees where RecordStatus=1  and DOR>=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#";
                DataTable dtEmployee = new DataTable();
                SmartOfficePayroll_FillDataTable(strExpression, "", dtEmployee, "");
                DataRow[] drTemp = dtEmployee.Select("EmployeeId in (" + EmployeeIds + ")");
                if (drTemp.Length > 0)
                    dtEmployees = drTemp.CopyToDataTable();
            }
            finally
            {
                CloseConnection();
            }

            return dtEmployees;
        }
        /// <summary>
        /// Lists working, active employees whose PANNo is null or an empty string, together with
        /// their department and company short names.
        /// </summary>
        public List<Employee> GetEmployeesWithoutPANNo()
        {
            DataSet dsEmployees = new DataSet();
            List<Employee> objEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                // The INNER JOINs leave out any employee whose department or company row is
                // missing.
                string Expression = "select Employees.*,DepartmentSName,CompanySName from (Employees inner join Departments on  Employees.DepartmentId=Departments.DepartmentId) inner join Companies on  Employees.CompanyId=Companies.CompanyId where (PANNo is null or  PANNo='') and Status='working' and Employees.RecordStatus=1";

                SmartOfficePayroll_FillDataset(Expression, "", dsEmployees, "");
                objEmployees = CommonFunction.ConvertDataTable<Employee>(dsEmployees.Tables[0]);
            }
            finally
            {
                dsEmployees.Dispose();
                CloseConnection();
            }

            return objEmployees;
        }
        /// <summary>
        /// Runs the same PANNo query as GetEmployeesWithoutPANNo and returns the filled table
        /// instead of objects.
        /// </summary>
        public DataTable GetEmployeesWithoutPANNoDataTable()
        {
            DataSet dsEmployees = new DataSet();
            try
            {
                OpenConnection();
                string Expression = "select Employees.*,DepartmentSName,CompanySName from (Employees inner join Departments on  Employees.DepartmentId=Departments.DepartmentId) inner join Companies on  Employees.CompanyId=Companies.CompanyId where (PANNo is null or  PANNo='') and Status='working' and Employees.RecordStatus=1";

                SmartOfficePayroll_FillDataset(Expression, "", dsEmployees, "");
            }
            finally
            {
                CloseConnection();
            }

            return dsEmployees.Tables[0];
        }
        /// <summary>
        /// Lists working, active employees whose SalaryStructureId is null or 0 and whose DOR is on
        /// or after the given salary month.
        /// </summary>
        public List<Employee> GetEmployeesWithoutSalaryStructure(string SalaryMonthYear)
        {
            DataSet dsEmployees = new DataSet();
            List<Employee> objEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                // Convert.ToDateTime parses SalaryMonthYear with the current culture and throws a
                // FormatException on text it cannot read. The result is reformatted as
                // "yyyy-MM-dd" for the date literal.
                string Expression = "select Employees.*,DepartmentSName,CompanySName from (Employees inner join Departments on  Employees.DepartmentId=Departments.DepartmentId) inner join Companies on  Employees.CompanyId=Companies.CompanyId where (SalaryStructureId is null or  SalaryStructureId=0) and Status='working' and Employees.RecordStatus=1  and DOR>=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataset(Expression, "", dsEmployees, "");
                objEmployees = CommonFunction.ConvertDataTable<Employee>(dsEmployees.Tables[0]);
            }
            finally
            {
                dsEmployees.Dispose();
                CloseConnection();
            }

            return objEmployees;
        }
        /// <summary>
        /// Runs the same query as GetEmployeesWithoutSalaryStructure and returns the filled table
        /// instead of a list of Employee objects.
        /// </summary>
        public DataTable GetEmployeesWithoutSalaryStructureDataTable(string SalaryMonthYear)
        {
            DataSet dsEmployees = new DataSet();
            List<Employee> objEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                string Expression = "select Employees.*,DepartmentSName,CompanySName from (Employees inner join Departments on  Employees.DepartmentId=Departments.DepartmentId) inner join Companies on  Employees.CompanyId=Companies.CompanyId where (SalaryStructureId is null or  SalaryStructureId=0) and Status='working' and Employees.RecordStatus=1  and DOR>=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataset(Expression, "", dsEmployees, "");
            }
            finally
            {
                dsEmployees.Dispose();
                CloseConnection();
            }

            return dsEmployees.Tables[0];
        }

    }
}
