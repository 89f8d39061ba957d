/*
 * Builds a per-employee, month-wide view of fixed salary rates for one salary structure. It reads
 * three sources: the structure's head list through EmployeeManagement, the employees' fixed
 * earning rows and their fixed deduction rows. The head list decides the order of the columns.
 * Each employee's matching earning or deduction amounts are placed into ten numbered slots on one
 * EmployeeTheoriticalFixedSalaryRateDetails object, and the earning, deduction, gross and net
 * totals are then worked out from those slots. The connection from the DatabaseGlobal base is
 * opened at the start and closed in a finally block, so it is released even when a query or
 * conversion throws.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
    {
        /// <summary>
        /// Tenant context kept so that the EmployeeManagement helper created inside the rate method
        /// runs against the same tenant as this instance.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user kept only so it can be passed on to EmployeeManagement together with the
        /// tenant context.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;

        /// <summary>
        /// Both arguments are optional and may be null; the tenant is also passed to the
        /// DatabaseGlobal base constructor.
        /// </summary>
        public EmployeeTheoriticalAndActualFixedSalaryHeadManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant = null, eTimeMate_Library.ClassObj.SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// Returns one row object per distinct employee who has at least one earning rate for the
        /// given structure and month. An employee who has only deduction rows produces no row,
        /// because employees are taken from the earning table alone. An empty list comes back when
        /// no earning rows match. Exceptions are not caught here and reach the caller after the
        /// finally block has cleaned up.
        /// </summary>
        public List<EmployeeTheoriticalFixedSalaryRateDetails> GetEmployeeTheoriticalFixedSalaryRateDetails(int SalaryStructureId, DateTime SalaryMonthYear,string FilterExpression)
        {
            // The DataSet only holds the three tables so they can be read by index further down;
            // it is disposed in the finally block.
            DataSet ds = new DataSet();
            List<EmployeeTheoriticalEarningSalaryRates> lstEar = new List<EmployeeTheoriticalEarningSalaryRates>();
            List<SalaryStructureHead> lstTheoriticalEarHead = new List<SalaryStructureHead>();
            List<EmployeeTheoriticalFixedSalaryRateDetails> lstTheoriticalRateList = new List<EmployeeTheoriticalFixedSalaryRateDetails>();
            // Set once all three tables are loaded; it keeps the deduction rows as a raw DataTable
            // so they can be filtered with DataTable.Select for each head.
            DataTable dtDd = null;
            try
            {
                // The connection has to be open before SmartOfficePayroll_FillDataTable runs the
                // two queries below.
                OpenConnection();
                DataTable dtEar = new DataTable();
                DataTable dtDed = new DataTable();

                // A second data-access object is built with the same tenant and user so that the
                // head list comes from the same tenant database.
                var objEmpd = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // Loads the salary heads of the structure for this month, with the date passed as
                // yyyy-MM-dd text. The order of these rows later sets the slot numbers, so head N
                // in this table maps to slot N in the model.
                var dtTheorEarHead = objEmpd.GetSalaryStructureHeadsDataTable(SalaryStructureId, SalaryMonthYear.ToString("yyyy-MM-dd"), true, "");

                // Earning rows for every employee on this structure and month, joined to employee,
                // category, company, department and head-name data. The month is written as a
                // yyyy-MM-dd literal between # delimiters, and both the date and the structure id
                // are concatenated into the text.
                string Query = "SELECT EmployeeFixedEarningSalaryRateDetailsId, "
                + " PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId, "
                + " Employees.CompanyId, Employees.DepartmentId, Employees.CategoryId,"
                + "EmployeeCode,EmployeeName, DOJ, "
                + " CategoryName, CategorySName, CompanySName, "
                + " DepartmentSName, "
                + " PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryMonthYear, "
                + " SalaryHeadAmount, "
                + " PRoll_SalaryHeads.SalaryHeadId, SalaryHeadName  "
                + " FROM  PRoll_SalaryHeads INNER JOIN ((((PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails "
                + " INNER JOIN Employees ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId = Employees.EmployeeId) "
                + " INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER "
                + " JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments "
                + " ON Employees.DepartmentId = Departments.DepartmentId) ON PRoll_SalaryHeads.SalaryHeadId = PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId "
                + " Where  SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "# and SalaryStructureId=" + SalaryStructureId + "";

                // Fills dtEar with the earning query. Its columns are later mapped by name onto
                // EmployeeTheoriticalEarningSalaryRates, so renaming a selected column changes
                // what that mapping can fill.
                SmartOfficePayroll_FillDataTable(Query, "", dtEar, "");


                // Same shape as the earning query, but it reads the fixed deduction rate table.
                // SalaryHeadId, SalaryHeadName and SalaryHeadAmount must stay in the select list
                // because the slot loop reads those three columns by name.
                Query = " SELECT EmployeeFixedDeductionRateId, PRoll_EmployeeTheoriticalFixedDeductionRates.EmployeeId, "
                      + "  Employees.CompanyId, Employees.DepartmentId,EmployeeCode,EmployeeName, Employees.CategoryId,"
                      + " DOJ, CategoryName, CategorySName, CompanySName,  DepartmentSName, "
                      + " PRoll_EmployeeTheoriticalFixedDeductionRates.SalaryMonthYear, "
                      + " SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName"
                      + " FROM  PRoll_SalaryHeads INNER JOIN ((((PRoll_EmployeeTheoriticalFixedDeductionRates "
                      + " INNER JOIN Employees ON PRoll_EmployeeTheoriticalFixedDeductionRates.EmployeeId = Employees.EmployeeId) "
                      + " INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER "
                      + " JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) ON PRoll_SalaryHeads.SalaryHeadId = PRoll_EmployeeTheoriticalFixedDeductionRates.SalaryHeadId"
                      + " Where  SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#  and SalaryStructureId=" + SalaryStructureId + "";

                // Fills dtDed, which stays a DataTable and is never converted to a model list.
                SmartOfficePayroll_FillDataTable(Query, "", dtDed, "");

                // The order in which the tables are added matters: index 0 is the head list, 1 is
                // earnings and 2 is deductions, and the lines below read them by those indexes.
                ds.Tables.Add(dtTheorEarHead);
                ds.Tables.Add(dtEar);
                ds.Tables.Add(dtDed);
                        
                // Converts the head rows to SalaryStructureHead objects; the slot loop reads their
                // SalaryHeadId, LumpSum and CalcType.
                lstTheoriticalEarHead = CommonFunction.ConvertDataTable<SalaryStructureHead>(ds.Tables[0]);
                // Converts the earning rows to typed objects so each employee's earnings can be
                // filtered and searched with LINQ and List.Find.
                lstEar = CommonFunction.ConvertDataTable<EmployeeTheoriticalEarningSalaryRates>(ds.Tables[1]);
                dtDd = ds.Tables[2];

                // Collects the distinct employee ids from the earning rows into a comma-separated
                // string, for example "5,9,12". The string is empty when no earning rows were
                // returned.
                string totalEmpId = string.Join(",", lstEar.Select(p => p.EmployeeId).Distinct());
                // With no earning rows there is nothing to build, and the method returns the empty
                // list.
                if (totalEmpId.Trim() != "")
                {
                    // Splitting the joined string gives back the distinct ids as strings, in the
                    // order they first appeared in the earning rows, and one output row is built
                    // per id.
                    var arrayTotalEmpId = totalEmpId.Split(',');
                    for (int i = 0; i < arrayTotalEmpId.Length; i++)
                    {
                        // The id is a string from here on. It is compared with
                        // p.EmployeeId.ToString() and pasted into the DataTable.Select filter
                        // text.
                        var EmployeeId = arrayTotalEmpId[i];

                        // Every earning row for this employee. The list has at least one element,
                        // because the id was taken from these same rows, so index 0 below always
                        // exists.
                        var lstEmployeeSalaryFile = lstEar.Where(p => p.EmployeeId.ToString().Equals(EmployeeId)).ToList();

                        // One output object per employee. Its slots start empty and are filled
                        // while the structure's heads are walked.
                        var objTheoriticalRateModel = new EmployeeTheoriticalFixedSalaryRateDetails();
                        // Company, department, code, name, short names and joining date are copied
                        // from the employee's first earning row; every row for one employee comes
                        // from the same joined Employees record.
                        objTheoriticalRateModel.CompanyId = lstEmployeeSalaryFile[0].CompanyId;
                        objTheoriticalRateModel.DepartmentId = lstEmployeeSalaryFile[0].DepartmentId;
                        objTheoriticalRateModel.EmployeeId = lstEmployeeSalaryFile[0].EmployeeId;
                        objTheoriticalRateModel.EmployeeCode = lstEmployeeSalaryFile[0].EmployeeCode;
                        objTheoriticalRateModel.EmployeeName = lstEmployeeSalaryFile[0].EmployeeName;
                        objTheoriticalRateModel.CompanySName = lstEmployeeSalaryFile[0].CompanySName;
                        objTheoriticalRateModel.DepartmentSName = lstEmployeeSalaryFile[0].DepartmentSName;
                        objTheoriticalRateModel.DOJ = lstEmployeeSalaryFile[0].DOJ;

                        // The slot counter starts at 1 and goes up once per structure head whether
                        // or not that head matches anything. Because of this, a head's slot number
                        // is always its position in the structure list and not a count of the
                        // matches so far.
                        int Inc = 1;
                        // Worked example: the heads are Basic(1), HRA(2) and PF(7). Employee 5 has
                        // earning rows Basic=10000 and HRA=4000 and a deduction row PF=1200. Inc 1
                        // puts Basic in earning slot 1, Inc 2 puts HRA in earning slot 2, and Inc
                        // 3 puts PF in deduction slot 3. Deduction slots 1 and 2 and earning slot
                        // 3 stay unset.
                        foreach (var objSalaryStructureHead in lstTheoriticalEarHead)
                        {
                            // Looks up this employee's deduction row for the current head. dr is
                            // null when the employee has no deduction for it. It is fetched before
                            // the branch chain so that the deduction branches further down can
                            // test it.
                            var dr = dtDd.Select("SalaryHeadId=" + objSalaryStructureHead.SalaryHeadId + " and EmployeeId=" + EmployeeId).FirstOrDefault();
                            // The earning branches for slots 1 to 10 come first in the chain. The
                            // deduction branches are reached for a head only when the employee has
                            // no earning row for it. Heads in position 11 or later match no
                            // branch, so they are skipped.
                            if (Inc == 1 && lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId) != null)
                            {
                                objTheoriticalRateModel.SalaryHeadId1 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadId;
                                objTheoriticalRateModel.SalaryHeadName1 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadName;
                                objTheoriticalRateModel.SalaryHeadId1Amount = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadAmount;                            
                                // The lump-sum flag comes from the structure head definition, not
                                // from the employee's row; any LumpSum value above zero counts as
                                // true.
                                objTheoriticalRateModel.IsSalaryHeadId1LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                                // Manual is true only for the exact, case-sensitive text "Manual"
                                // in the head's CalcType. Any other value, or null, gives false.
                                objTheoriticalRateModel.IsSalaryHeadId1Manual = objSalaryStructureHead.CalcType == "Manual" ? true : false;                            
                            }
                            else if (Inc == 2 && lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId) != null)
                            {
                                objTheoriticalRateModel.SalaryHeadId2 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadId;
                                objTheoriticalRateModel.SalaryHeadName2 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadName;
                                objTheoriticalRateModel.SalaryHeadId2Amount = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadAmount;                            
                                objTheoriticalRateModel.IsSalaryHeadId2LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                                objTheoriticalRateModel.IsSalaryHeadId2Manual = objSalaryStructureHead.CalcType == "Manual" ? true : false;
                            }
                            else if (Inc == 3 && lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId) != null)
                            {
                                objTheoriticalRateModel.SalaryHeadId3 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadId;
                                objTheoriticalRateModel.SalaryHeadName3 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadName;
                                objTheoriticalRateModel.SalaryHeadId3Amount = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadAmount;                            
                                objTheoriticalRateModel.IsSalaryHeadId3LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                                objTheoriticalRateModel.IsSalaryHeadId3Manual = objSalaryStructureHead.CalcType == "Manual" ? true : false;
                            }
                            else if (Inc == 4 && lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId) != null)
                            {
                                objTheoriticalRateModel.SalaryHeadId4 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadId;
                                objTheoriticalRateModel.SalaryHeadName4 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadName;
                                objTheoriticalRateModel.SalaryHeadId4Amount = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadAmount;                            
                                objTheoriticalRateModel.IsSalaryHeadId4LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                                objTheoriticalRateModel.IsSalaryHeadId4Manual = objSalaryStructureHead.CalcType == "Manual" ? true : false;
                            }
                            else if (Inc == 5 && lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId) != null)
                            {
                                objTheoriticalRateModel.SalaryHeadId5 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadId;
                                objTheoriticalRateModel.SalaryHeadName5 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadName;
                                objTheoriticalRateModel.SalaryHeadId5Amount = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadAmount;                              
                                objTheoriticalRateModel.IsSalaryHeadId5LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                                objTheoriticalRateModel.IsSalaryHeadId5Manual = objSalaryStructureHead.CalcType == "Manual" ? true : false;
                            }
                            else if (Inc == 6 && lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId) != null)
                            {
                                objTheoriticalRateModel.SalaryHeadId6 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadId;
                                objTheoriticalRateModel.SalaryHeadName6 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadName;
                                objTheoriticalRateModel.SalaryHeadId6Amount = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadAmount;                            
                                objTheoriticalRateModel.IsSalaryHeadId6LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                                objTheoriticalRateModel.IsSalaryHeadId6Manual = objSalaryStructureHead.CalcType == "Manual" ? true : false;
                            }
                            else if (Inc == 7 && lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId) != null)
                            {
                                objTheoriticalRateModel.SalaryHeadId7 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadId;
                                objTheoriticalRateModel.SalaryHeadName7 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadName;
                                objTheoriticalRateModel.SalaryHeadId7Amount = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadAmount;                              
                                objTheoriticalRateModel.IsSalaryHeadId7LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                                objTheoriticalRateModel.IsSalaryHeadId7Manual = objSalaryStructureHead.CalcType == "Manual" ? true : false;
                            }
                            else if (Inc == 8 && lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId) != null)
                            {
                                objTheoriticalRateModel.SalaryHeadId8 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadId;
                                objTheoriticalRateModel.SalaryHeadName8 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadName;
                                objTheoriticalRateModel.SalaryHeadId8Amount = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadAmount;    
                                objTheoriticalRateModel.IsSalaryHeadId8LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                                objTheoriticalRateModel.IsSalaryHeadId8Manual = objSalaryStructureHead.CalcType == "Manual" ? true : false;
                            }
                            else if (Inc == 9 && lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId) != null)
                            {
                                objTheoriticalRateModel.SalaryHeadId9 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadId;
                                objTheoriticalRateModel.SalaryHeadName9 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadName;
                                objTheoriticalRateModel.SalaryHeadId9Amount = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadAmount;                              
                                objTheoriticalRateModel.IsSalaryHeadId9LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                                objTheoriticalRateModel.IsSalaryHeadId9Manual = objSalaryStructureHead.CalcType == "Manual" ? true : false;
                            }
                            else if (Inc == 10 && lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId) != null)
                            {
                                objTheoriticalRateModel.SalaryHeadId10 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadId;
                                objTheoriticalRateModel.SalaryHeadName10 = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadName;
                                objTheoriticalRateModel.SalaryHeadId10Amount = lstEmployeeSalaryFile.Find(p => p.SalaryHeadId == objSalaryStructureHead.SalaryHeadId).SalaryHeadAmount; 
                                objTheoriticalRateModel.IsSalaryHeadId10LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                                objTheoriticalRateModel.IsSalaryHeadId10Manual = objSalaryStructureHead.CalcType == "Manual" ? true : false;
                            }
                            else if (Inc == 1 && dr != null)
                            {
                                // The deduction id, name and amount are read from the raw DataRow
                                // columns with Convert. A DBNull amount would make
                                // Convert.ToDecimal throw, so an empty amount in a deduction row
                                // ends the whole call.
                                objTheoriticalRateModel.SalaryHeadDeductionId1 = Convert.ToInt32(dr["SalaryHeadId"]);
                                objTheoriticalRateModel.SalaryHeadDeductionName1 = Convert.ToString(dr["SalaryHeadName"]);
                                objTheoriticalRateModel.SalaryHeadDeductionId1Amount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                // As with earnings, the deduction lump-sum flag comes from the
                                // structure head. No Manual flag is set for deduction slots.
                                objTheoriticalRateModel.IsSalaryHeadDeductionIdId1LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                            }
                            else if (Inc == 2 && dr != null)
                            {
                                objTheoriticalRateModel.SalaryHeadDeductionId2 = Convert.ToInt32(dr["SalaryHeadId"]);
                                objTheoriticalRateModel.SalaryHeadDeductionName2 = Convert.ToString(dr["SalaryHeadName"]);
                                objTheoriticalRateModel.SalaryHeadDeductionId2Amount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                objTheoriticalRateModel.IsSalaryHeadDeductionIdId2LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                            }
                            else if (Inc == 3 && dr != null)
                            {
                                objTheoriticalRateModel.SalaryHeadDeductionId3 = Convert.ToInt32(dr["SalaryHeadId"]);
                                objTheoriticalRateModel.SalaryHeadDeductionName3 = Convert.ToString(dr["SalaryHeadName"]);
                                objTheoriticalRateModel.SalaryHeadDeductionId3Amount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                objTheoriticalRateModel.IsSalaryHeadDeductionIdId3LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                            }
                            else if (Inc == 4 && dr != null)
                            {
                                objTheoriticalRateModel.SalaryHeadDeductionId4 = Convert.ToInt32(dr["SalaryHeadId"]);
                                objTheoriticalRateModel.SalaryHeadDeductionName4 = Convert.ToString(dr["SalaryHeadName"]);
                                objTheoriticalRateModel.SalaryHeadDeductionId4Amount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                objTheoriticalRateModel.IsSalaryHeadDeductionIdId4LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                            }
                            else if (Inc == 5 && dr != null)
                            {
                                objTheoriticalRateModel.SalaryHeadDeductionId5 = Convert.ToInt32(dr["SalaryHeadId"]);
                                objTheoriticalRateModel.SalaryHeadDeductionName5 = Convert.ToString(dr["SalaryHeadName"]);
                                objTheoriticalRateModel.SalaryHeadDeductionId5Amount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                objTheoriticalRateModel.IsSalaryHeadDeductionIdId5LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                            }
                            else if (Inc == 6 && dr != null)
                            {
                                objTheoriticalRateModel.SalaryHeadDeductionId6 = Convert.ToInt32(dr["SalaryHeadId"]);
                                objTheoriticalRateModel.SalaryHeadDeductionName6 = Convert.ToString(dr["SalaryHeadName"]);
                                objTheoriticalRateModel.SalaryHeadDeductionId6Amount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                objTheoriticalRateModel.IsSalaryHeadDeductionIdId6LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                            }
                            else if (Inc == 7 && dr != null)
                            {
                                objTheoriticalRateModel.SalaryHeadDeductionId7 = Convert.ToInt32(dr["SalaryHeadId"]);
                                objTheoriticalRateModel.SalaryHeadDeductionName7 = Convert.ToString(dr["SalaryHeadName"]);
                                objTheoriticalRateModel.SalaryHeadDeductionId7Amount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                objTheoriticalRateModel.IsSalaryHeadDeductionIdId7LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                            }
                            else if (Inc == 8 && dr != null)
                            {
                                objTheoriticalRateModel.SalaryHeadDeductionId8 = Convert.ToInt32(dr["SalaryHeadId"]);
                                objTheoriticalRateModel.SalaryHeadDeductionName8 = Convert.ToString(dr["SalaryHeadName"]);
                                objTheoriticalRateModel.SalaryHeadDeductionId8Amount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                objTheoriticalRateModel.IsSalaryHeadDeductionIdId8LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false; ;
                            }
                            else if (Inc == 9 && dr != null)
                            {
                                objTheoriticalRateModel.SalaryHeadDeductionId9 = Convert.ToInt32(dr["SalaryHeadId"]);
                                objTheoriticalRateModel.SalaryHeadDeductionName9 = Convert.ToString(dr["SalaryHeadName"]);
                                objTheoriticalRateModel.SalaryHeadDeductionId9Amount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                objTheoriticalRateModel.IsSalaryHeadDeductionIdId9LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                            }
                            else if (Inc == 10 && dr != null)
                            {
                                objTheoriticalRateModel.SalaryHeadDeductionId10 = Convert.ToInt32(dr["SalaryHeadId"]);
                                objTheoriticalRateModel.SalaryHeadDeductionName10 = Convert.ToString(dr["SalaryHeadName"]);
                                objTheoriticalRateModel.SalaryHeadDeductionId10Amount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                objTheoriticalRateModel.IsSalaryHeadDeductionIdId10LumpSum = objSalaryStructureHead.LumpSum > 0 ? true : false;
                            }

                            // The increment runs after the branch chain for every head, matched or
                            // not, which keeps the slot number equal to the head's position in the
                            // list.
                            Inc += 1;
                        }

                        // Adds the ten earning slot amounts; slots that were never filled add
                        // whatever default value the model holds. In the example above: 10000 +
                        // 4000 = 14000.
                        objTheoriticalRateModel.EarningTheoriticalTotal =
                              objTheoriticalRateModel.SalaryHeadId1Amount +
                              objTheoriticalRateModel.SalaryHeadId10Amount +
                              objTheoriticalRateModel.SalaryHeadId2Amount +
                              objTheoriticalRateModel.SalaryHeadId3Amount +
                              objTheoriticalRateModel.SalaryHeadId4Amount +
                              objTheoriticalRateModel.SalaryHeadId5Amount +
                              objTheoriticalRateModel.SalaryHeadId6Amount +
                              objTheoriticalRateModel.SalaryHeadId7Amount +
                              objTheoriticalRateModel.SalaryHeadId8Amount +
                              objTheoriticalRateModel.SalaryHeadId9Amount;

                        // Adds the ten deduction slot amounts in the same way. In the example only
                        // slot 3 was filled, so the total is 1200.
                        objTheoriticalRateModel.DeductionTheoriticalTotal =
                             objTheoriticalRateModel.SalaryHeadDeductionId1Amount +
                             objTheoriticalRateModel.SalaryHeadDeductionId10Amount +
                             objTheoriticalRateModel.SalaryHeadDeductionId2Amount +
                             objTheoriticalRateModel.SalaryHeadDeductionId3Amount +
                             objTheoriticalRateModel.SalaryHeadDeductionId4Amount +
                             objTheoriticalRateModel.SalaryHeadDeductionId5Amount +
                             objTheoriticalRateModel.SalaryHeadDeductionId6Amount +
                             objTheoriticalRateModel.SalaryHeadDeductionId7Amount +
                             objTheoriticalRateModel.SalaryHeadDeductionId8Amount +
                             objTheoriticalRateModel.SalaryHeadDeductionId9Amount;

                        // Gross is simply the earning total, with no extra parts added.
                        objTheoriticalRateModel.GrosstTotal = objTheoriticalRateModel.EarningTheoriticalTotal;
                        // Net is earnings minus deductions, so 14000 - 1200 = 12800 in the
                        // example. It becomes negative when the deductions are larger than the
                        // earnings.
                        objTheoriticalRateModel.NetTotal = objTheoriticalRateModel.EarningTheoriticalTotal - objTheoriticalRateModel.DeductionTheoriticalTotal;

                        // Rows are added in the order their employee ids first appeared in the
                        // earning query result.
                        lstTheoriticalRateList.Add(objTheoriticalRateModel);
                    }
                }
            }
            finally
            {
                // This cleanup runs on both success and failure. Disposing the DataSet and
                // clearing the local references does not touch the result list, which is returned
                // after the finally block.
                ds.Dispose();
                lstEar = null;
                lstTheoriticalEarHead = null;
                dtDd = null;
                // Closes the connection opened at the start of the try, so it is released even
                // when a query or a conversion throws.
                CloseConnection();
            }
            // The built list goes back to the caller with one object per employee who has
            // earnings, or an empty list when there are none.
            return lstTheoriticalRateList;
        }
    }
}
