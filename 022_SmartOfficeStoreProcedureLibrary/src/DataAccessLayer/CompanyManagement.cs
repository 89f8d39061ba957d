/*
 * Maintains company (branch) rows in Companies and links each one to one PF, one ESI and one PT
 * group. Every SQL statement is built as text and run through the DatabaseGlobal helpers. Adding
 * and updating first reject a name already used by another active company and a PT group whose
 * state differs from the branch state; the method then writes the Companies row and rebuilds the
 * three link tables by deleting and reinserting the company's rows. Deleting is a soft delete:
 * after its guards pass, the links are removed and RecordStatus is set to 0, which hides the
 * company from the list queries but not from GetCompanyDetails. Most methods wrap their work in
 * OpenConnection and a finally CloseConnection, but the three group-number lookups and the payslip
 * template lookup do not.
 */
using eTimeMate_Library;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using Company = SmartOfficeStoreProcedureLibrary.Models.Company;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Holds the tenant context and session user given at construction; every query runs against
    /// the tenant passed to the base class.
    /// </summary>
    public class CompanyManagement : DatabaseGlobal
    {
        #region Constructor

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Built once per instance from the same tenant and session user.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;
        public CompanyManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        #endregion

        #region Public Function
        /// <summary>
        /// All validation runs before anything is written, so a rejected company leaves neither a
        /// Companies row nor link rows. The group ids are stored twice: as columns on Companies and
        /// as rows in the three link tables.
        /// </summary>
        public void AddCompany(Company objCompany)
        {
            try
            {
                OpenConnection();
                #region StoreProcedure Parameter

                // Each text value is escaped once here, and the escaped copy is used by both the
                // duplicate check and the insert.
                var Str_CompanyFName = EscapeSql(objCompany.CompanyFName);
                var Str_CompanySName = EscapeSql(objCompany.CompanySName);
                var Str_CompanyAddress = EscapeSql(objCompany.CompanyAddress);
                var Int16_CompanyIsVisible = objCompany.CompanyIsVisible;
                var Str_CompanyeMail = EscapeSql(objCompany.CompanyeMail);
                var Str_CompanyWebsite = EscapeSql(objCompany.CompanyWebsite);
                var Str_ResponsiblePerson = EscapeSql(objCompany.ResponsiblePerson);
                var PFGroupId = objCompany.PFGroupId;
                var PTGroupId = objCompany.PTGroupId;
                var ESIGroupId = objCompany.ESIGroupId;
                var IsESIApplicable = objCompany.IsESIApplicable;
                var StateId = objCompany.StateId;
                var IsMetro = objCompany.IsMetro;
                var Str_ResPersonFatherName = EscapeSql(objCompany.ResPersonFatherName);
                var Str_ResPersonDesignation = EscapeSql(objCompany.ResPersonDesignation);
                var Str_Place = EscapeSql(objCompany.Place);
                var Str_BranchPANNo = EscapeSql(objCompany.BranchPANNo);
                var Str_BranchTanNo = EscapeSql(objCompany.BranchTanNo);
                #endregion

                // Only active companies (RecordStatus 1) count, so the name of a soft-deleted
                // company can be reused. The match is on CompanyFName alone.
                string strCheck = "SELECT COUNT(*) FROM Companies where CompanyFName = '" + Str_CompanyFName + "' and RecordStatus=1";

                long countRec = SmartOfficePayroll_ExecuteScalarInt(strCheck, "");

                if (countRec > 0)
                {
                    throw new Exception("Company name is already exists., 18, 0");
                }
                long StateIdpt = 0;
                // Reads the state recorded on the chosen PT group so it can be compared with the
                // branch's StateId.
                strCheck = "Select top 1 StateId from PRoll_PTGroup where PTGroupId=" + PTGroupId.ToString();
                StateIdpt = SmartOfficePayroll_ExecuteScalarInt(strCheck, "");
                // The comparison runs only when both states are above 0. For example, a group in
                // state 4 with a branch in state 4 passes, state 4 against state 9 throws, and a
                // branch with StateId 0 passes whatever the group's state.
                if (StateIdpt > 0 && StateId > 0)
                {
                    if (StateIdpt != StateId)
                        throw new Exception("PTGroup State and Branch State should be same only.");
                }
                // New companies are always inserted as active.
                int  RecordStatus = 1;

                // ZoneId is inserted from the object's ZoneId, as UpdateCompany also writes it; a branch without one gets zone 1.
                string strSql = "INSERT INTO Companies (CompanyFName, CompanySName, CompanyAddress, " +
                    "CompanyIsVisible, CompanyeMail, CompanyWebsite, RecordStatus, ResponsiblePerson, " +
                    "PFGroupId, PTGroupId, ESIGroupId, IsESIApplicable,StateId , IsMetro,ResPersonFatherName,ResPersonDesignation,Place,BranchPANNo,BranchTanNo,ZoneId,MasterCompanyName,EstablishmentPayAccountNumber,EPFAccountNumber,EPSAccountNumber,PFAminChargeAccountNumber) " +
                    "Values ( '" + Str_CompanyFName + "', '" + Str_CompanySName + "', '" + Str_CompanyAddress + "', " +
                    "'" + Int16_CompanyIsVisible.ToString() + "', '" + Str_CompanyeMail + "', " +
                    "'" + Str_CompanyWebsite + "', '" + RecordStatus.ToString() + "', '" + Str_ResponsiblePerson + "', " +
                    "'" + PFGroupId.ToString() + "', '" + PTGroupId.ToString() + "', '" + ESIGroupId.ToString() + "', '" + IsESIApplicable.ToString() + "'," +
                    "'" + StateId.ToString() + "' , '" + IsMetro.ToString() + "' ," +
                    " '" + Str_ResPersonFatherName +  "', '" + Str_ResPersonDesignation + "', '" + Str_Place + "'," +
                    " '" + Str_BranchPANNo + "', '" + Str_BranchTanNo + "', " + (objCompany.ZoneId > 0 ? objCompany.ZoneId : 1).ToString() + ",'" + EscapeSql(objCompany.MasterCompanyName) + "','" + EscapeSql(objCompany.EstablishmentPayAccountNumber) + "','" + EscapeSql(objCompany.EPFAccountNumber) + "','" + EscapeSql(objCompany.EPSAccountNumber) + "','" + EscapeSql(objCompany.PFAminChargeAccountNumber) + "')";

                // The key returned for the inserted row is used by every link statement below.
                // Those statements run only after the insert returns without throwing.
                int CompanyId = SmartOfficePayroll_ExecuteNonQueryWithScopeIdentity(strSql, "");

                // Deleting before inserting leaves exactly one PF link row for this company id,
                // even if rows were already stored under that id.
                strSql = "Delete from PRoll_CompanyPFGroup WHERE  CompanyId = " + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSql,"");

                // A PFGroupId of 0 is linked as 0 like any other value; no link row is skipped for
                // an unset group, and the same holds for ESI and PT.
                strSql = @"INSERT INTO PRoll_CompanyPFGroup(CompanyId,PFGroupId) VALUES(" + CompanyId.ToString() + ", " + PFGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

                strSql = "Delete from PRoll_CompanyESIGroup WHERE  CompanyId = " + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

                strSql = @"INSERT INTO PRoll_CompanyESIGroup(CompanyId,ESIGroupId) VALUES(" + CompanyId.ToString() + ", " + ESIGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

                strSql = "Delete from PRoll_CompanyPTGroup WHERE  CompanyId = " + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

                strSql = @"INSERT INTO PRoll_CompanyPTGroup(CompanyId,PTGroupId) VALUES(" + CompanyId.ToString() + ", " + PTGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Rewrites every column of the Companies row for objCompany.CompanyId from the object,
        /// then rebuilds the three group links the same way AddCompany does. It applies the same
        /// name and PT-state checks first, so a rejected update changes nothing.
        /// </summary>
        public void UpdateCompany(Company objCompany)
        {
            try
            {
                OpenConnection();
                int RecordStatus = objCompany.RecordStatus;

  
                // The row being edited is excluded by CompanyId <>, so saving a company under its
                // own name passes, while taking the name of another active company throws.
                string strCheck = "SELECT COUNT(*) FROM Companies where CompanyFName = '" + EscapeSql(objCompany.CompanyFName) + "' and CompanyId<> " + objCompany.CompanyId.ToString() + " and RecordStatus= 1 ";
                long countRec = SmartOfficePayroll_ExecuteScalarInt(strCheck, "");

                if (countRec > 0)
                {
                    throw new Exception("Company name is already exists., 18, 0");
                }
                long StateIdpt = 0;
                strCheck = "Select top 1 StateId from PRoll_PTGroup where PTGroupId=" + objCompany.PTGroupId.ToString();
                StateIdpt = SmartOfficePayroll_ExecuteScalarInt(strCheck, "");
                if (StateIdpt > 0 && objCompany.StateId > 0)
                {
                    if (StateIdpt != objCompany.StateId)
                        throw new Exception("PTGroup State and Branch State should be same only.");
                }
                // Whatever RecordStatus the object carries, the row is written back as active, so
                // updating a soft-deleted company makes it visible again in GetCompanies.
                RecordStatus = 1;

                // Unlike the insert, this statement stores ZoneId exactly as given, so a ZoneId of
                // 0 is saved as 0 rather than 1. The group ids, StateId, IsESIApplicable and
                // IsMetro are written without quotes.
                var strSql = "UPDATE Companies SET CompanyFName = '" + EscapeSql(objCompany.CompanyFName) + "', CompanySName = '" + EscapeSql(objCompany.CompanySName) + "', CompanyAddress = '" + EscapeSql(objCompany.CompanyAddress) + "', " +
                    "CompanyIsVisible = '" + objCompany.CompanyIsVisible.ToString() + "', CompanyeMail = '" + EscapeSql(objCompany.CompanyeMail) + "', CompanyWebsite = '" + EscapeSql(objCompany.CompanyWebsite) + "', " +
                    "RecordStatus = '" + RecordStatus.ToString() + "', ResponsiblePerson = '" + EscapeSql(objCompany.ResponsiblePerson) + "',EstablishmentPayAccountNumber = '" + EscapeSql(objCompany.EstablishmentPayAccountNumber) + "', EPFAccountNumber = '" + EscapeSql(objCompany.EPFAccountNumber) + "', EPSAccountNumber = '" + EscapeSql(objCompany.EPSAccountNumber) + "', PFAminChargeAccountNumber = '" + EscapeSql(objCompany.PFAminChargeAccountNumber) + "'," +
                    "PFGroupId = " + objCompany.PFGroupId.ToString() + ", PTGroupId = " + objCompany.PTGroupId.ToString() + ", ESIGroupId = " + objCompany.ESIGroupId.ToString() + ", IsESIApplicable = " + objCompany.IsESIApplicable.ToString() + ",StateId=" + objCompany.StateId.ToString() + " , IsMetro =" + objCompany.IsMetro.ToString() + ", " +
                    "ResPersonFatherName ='" + EscapeSql(objCompany.ResPersonFatherName) + "', ResPersonDesignation ='" + EscapeSql(objCompany.ResPersonDesignation) + "', Place ='" + EscapeSql(objCompany.Place) + "', BranchPANNo ='" + EscapeSql(objCompany.BranchPANNo) + "', BranchTanNo ='" + EscapeSql(objCompany.BranchTanNo) + "'," +
                    "ZoneId=" + objCompany.ZoneId.ToString() + ",MasterCompanyName='" + EscapeSql(objCompany.MasterCompanyName) + "'" +
                    " WHERE  CompanyId = " + objCompany.CompanyId.ToString() + " ";

                SmartOfficePayroll_ExecuteNonQuery(strSql,"");

                // Old links are removed before the new ones are added, so changing PFGroupId
                // replaces the company's link rather than adding a second one.
                strSql = "Delete from PRoll_CompanyPFGroup WHERE  CompanyId = " + objCompany.CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

                strSql = @"INSERT INTO PRoll_CompanyPFGroup(CompanyId,PFGroupId) VALUES(" +objCompany.CompanyId.ToString()+ ", " + objCompany.PFGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

                strSql = "Delete from PRoll_CompanyESIGroup WHERE  CompanyId = " + objCompany.CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

                strSql = @"INSERT INTO PRoll_CompanyESIGroup(CompanyId,ESIGroupId) VALUES(" + objCompany.CompanyId.ToString() + ", " + objCompany.ESIGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

                strSql = "Delete from PRoll_CompanyPTGroup WHERE  CompanyId = " + objCompany.CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

                strSql = @"INSERT INTO PRoll_CompanyPTGroup(CompanyId,PTGroupId) VALUES(" + objCompany.CompanyId.ToString() + ", " + objCompany.PTGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Works in two steps: it reads the employee's CompanyId, then hands that id to
        /// GetCompanyDetails, so the result carries the same defaults. It returns a Company with
        /// CompanyId 0 whenever no Companies row has the id that was read.
        /// </summary>
        public Company GetCompanyDetailsByEmployeeId(int EmployeeId)
        {
            var objDynamic = new Company{CompanyId  = 0 };
           try
           {
               OpenConnection();
                string sql = "SELECT CompanyId FROM Employees " +
                    " WHERE EmployeeId = " + EmployeeId.ToString() + " ";

                int CompanyId = SmartOfficePayroll_ExecuteScalarInt(sql,"");

                 // GetCompanyDetails opens and closes the connection itself; the finally block
                 // below then calls CloseConnection again.
                 objDynamic = GetCompanyDetails(CompanyId);
            }
            finally
           {
                CloseConnection();
            }
            return objDynamic;
        }

        /// <summary>
        /// Looks up a company by id without filtering on RecordStatus, so a soft-deleted company is
        /// still returned in full. A miss returns a Company with CompanyId 0.
        /// </summary>
        public Company GetCompanyDetails(int CompanyId)
        {
            var objDataSet = new DataSet();
            var objDynamic = new Company{CompanyId = 0};
            try
            {
                OpenConnection();
				 string strSql = "SELECT * FROM Companies " +
				 " WHERE CompanyId = " + CompanyId.ToString() + " " ;
				SmartOfficePayroll_FillDataset(strSql, "", objDataSet, "");
                // This is set before the row check, so a miss returns IsMetro 1. When a row is
                // found, the stored value replaces it, and a null IsMetro becomes 0.
                objDynamic.IsMetro = 1;
                CloseConnection();
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objDynamic.CompanyId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["CompanyId"]);
                    // Nullable id and flag columns map null to 0, and the account-number columns
                    // further down map null to an empty string.
                    objDynamic.PFGroupId = objDataSet.Tables[0].Rows[0]["PFGroupId"] ==DBNull.Value? 0 : Convert.ToInt16(objDataSet.Tables[0].Rows[0]["PFGroupId"]);
                    objDynamic.PTGroupId =   objDataSet.Tables[0].Rows[0]["PTGroupId"] ==DBNull.Value? 0 : Convert.ToInt16(objDataSet.Tables[0].Rows[0]["PTGroupId"]);
                    objDynamic.ESIGroupId =   objDataSet.Tables[0].Rows[0]["ESIGroupId"] ==DBNull.Value? 0 : Convert.ToInt16(objDataSet.Tables[0].Rows[0]["ESIGroupId"]);
                    objDynamic.StateId = objDataSet.Tables[0].Rows[0]["StateId"] == DBNull.Value ? 0 : Convert.ToInt16(objDataSet.Tables[0].Rows[0]["StateId"]);
                    // These text columns rely on Convert.ToString alone, which also turns a null
                    // column into an empty string.
                    objDynamic.CompanyFName = Convert.ToString(objDataSet.Tables[0].Rows[0]["CompanyFName"]);
                    objDynamic.CompanySName = Convert.ToString(objDataSet.Tables[0].Rows[0]["CompanySName"]);
                    objDynamic.CompanyAddress = Convert.ToString(objDataSet.Tables[0].Rows[0]["CompanyAddress"]);
                    objDynamic.ResPersonFatherName = Convert.ToString(objDataSet.Tables[0].Rows[0]["ResPersonFatherName"]);
                    objDynamic.ResPersonDesignation = Convert.ToString(objDataSet.Tables[0].Rows[0]["ResPersonDesignation"]);
                    objDynamic.Place = Convert.ToString(objDataSet.Tables[0].Rows[0]["Place"]);
                    objDynamic.BranchPANNo = Convert.ToString(objDataSet.Tables[0].Rows[0]["BranchPANNo"]);
                    objDynamic.BranchTanNo = Convert.ToString(objDataSet.Tables[0].Rows[0]["BranchTanNo"]);
                    objDynamic.CompanyeMail = Convert.ToString(objDataSet.Tables[0].Rows[0]["CompanyeMail"]);
                    objDynamic.CompanyWebsite = Convert.ToString(objDataSet.Tables[0].Rows[0]["CompanyWebsite"]);
                    objDynamic.ResponsiblePerson = Convert.ToString(objDataSet.Tables[0].Rows[0]["ResponsiblePerson"]);
                    objDynamic.IsESIApplicable = objDataSet.Tables[0].Rows[0]["IsESIApplicable"] == DBNull.Value ? 0 : Convert.ToInt16(objDataSet.Tables[0].Rows[0]["IsESIApplicable"]);
                    objDynamic.IsMetro = objDataSet.Tables[0].Rows[0]["IsMetro"] == DBNull.Value ? 0 : Convert.ToInt16(objDataSet.Tables[0].Rows[0]["IsMetro"]);
                    objDynamic.MasterCompanyName = objDataSet.Tables[0].Rows[0]["MasterCompanyName"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["MasterCompanyName"]);
                    objDynamic.EstablishmentPayAccountNumber = objDataSet.Tables[0].Rows[0]["EstablishmentPayAccountNumber"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["EstablishmentPayAccountNumber"]);
                    objDynamic.EPFAccountNumber = objDataSet.Tables[0].Rows[0]["EPFAccountNumber"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["EPFAccountNumber"]);
                    objDynamic.EPSAccountNumber = objDataSet.Tables[0].Rows[0]["EPSAccountNumber"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["EPSAccountNumber"]);
                    objDynamic.PFAminChargeAccountNumber = objDataSet.Tables[0].Rows[0]["PFAminChargeAccountNumber"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["PFAminChargeAccountNumber"]);

                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDynamic;
        }
        /// <summary>
        /// Returns only active companies, together with the names of their PF, ESI and PT groups.
        /// The left outer joins keep a company whose group id matches no group row; that group's
        /// name is then null.
        /// </summary>
        public List<Company> GetCompanies()
        {
            var objDataSet = new DataSet();
            var objDynamicList = new List<Company>();
            try
            {
                OpenConnection();
                string strSql = "SELECT Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Companies.CompanyAddress, " +
                    "Companies.CompanyIsVisible, Companies.CompanyeMail, Companies.CompanyWebsite,Companies.RecordStatus, Companies.ResponsiblePerson, Companies.PFGroupId, " +
                    "Companies.PTGroupId, Companies.ESIGroupId, Companies.IsESIApplicable, PRoll_PFGroup.PFGroupName," +
                    "PRoll_ESIGroup.ESIGroupName, PRoll_PTGroup.PTGroupName " +


                    "FROM Companies LEFT OUTER JOIN PRoll_PFGroup ON Companies.PFGroupId = PRoll_PFGroup.PFGroupId " +
                    "LEFT OUTER JOIN PRoll_ESIGroup ON Companies.ESIGroupId = PRoll_ESIGroup.ESIGroupId " +
                    "LEFT OUTER JOIN  PRoll_PTGroup ON Companies.PTGroupId = PRoll_PTGroup.PTGroupId  where Companies.RecordStatus=1 ";
                SmartOfficePayroll_FillDataset(strSql, "", objDataSet, "");
                // The joined group-name columns are passed to the conversion helper along with the
                // Companies columns.
                objDynamicList = CommonFunction.ConvertDataTable<Company>(objDataSet.Tables[0]);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDynamicList;
        }
        /// <summary>
        /// Uses the same RecordStatus filter and the same three left joins as GetCompanies, with
        /// the columns in a different order. It returns the raw DataTable instead of Company
        /// objects.
        /// </summary>
        public DataTable GetCompaniesDataTable()
        {
            var objDataSet = new DataSet();
            List<Company> objDynamicList =  new List<Company>();
            try
            {
                OpenConnection();
                string strSql = "SELECT Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Companies.CompanyAddress, Companies.CompanyIsVisible, Companies.CompanyeMail," +
                    " Companies.CompanyWebsite, Companies.RecordStatus, Companies.ResponsiblePerson, " +
                    "Companies.PTGroupId, Companies.ESIGroupId, Companies.PFGroupId, Companies.IsESIApplicable, PRoll_PTGroup.PTGroupName, " +
                    "PRoll_ESIGroup.ESIGroupName, PRoll_PFGroup.PFGroupName " +
                    "FROM ((Companies LEFT JOIN PRoll_PTGroup ON Companies.PTGroupId = PRoll_PTGroup.PTGroupId) " +
                    "LEFT JOIN PRoll_ESIGroup ON Companies.ESIGroupId = PRoll_ESIGroup.ESIGroupId) " +
                    "LEFT JOIN PRoll_PFGroup ON Companies.PFGroupId = PRoll_PFGroup.PFGroupId  where Companies.RecordStatus=1";
                SmartOfficePayroll_FillDataset(strSql, "", objDataSet, "");
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
             return objDataSet.Tables[0];
        }

        /// <summary>
        /// Refuses the default company, then any company with active employees, before touching any
        /// row. Only after both checks pass are the three link tables cleared and the Companies row
        /// marked RecordStatus 0.
        /// </summary>
        public void DeleteCompany(int CompanyId)
        {
            try
            {
                OpenConnection();

                string sql = "Select 1 from Companies " +
                    " where IsDefaultCompany =1 and CompanyId=" + CompanyId.ToString();
                // The query yields 1 only for a row that is both this company and flagged
                // IsDefaultCompany = 1.
                bool IsExists = SmartOfficePayroll_ExecuteScalarBool(sql, "");
                if (IsExists)
                    throw new Exception("Default Company cannot be deleted.");

                // Only active employees (RecordStatus 1) block deletion, so a company whose
                // employees are all inactive can still be deleted. For example, two active
                // employees give a count of 2 and the exception.
                sql = "SELECT COUNT(*) from Employees where CompanyId= " + CompanyId.ToString() + " and RecordStatus=1";

                 long emprec = SmartOfficePayroll_ExecuteScalarInt(sql,"");
                if (emprec > 0)
                {
                    throw new Exception("Employee is exists in this Company; youcannot delete this company, 18, 0");
                }



                string strSql = "DELETE  FROM PRoll_CompanyPFGroup  WHERE  CompanyId =" + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSql,"");  
                 strSql = "DELETE  FROM PRoll_CompanyESIGroup  WHERE  CompanyId =" + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSql,"");  
                strSql = "DELETE  FROM PRoll_CompanyPTGroup  WHERE  CompanyId =" + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSql,"");  
                // The Companies row is kept with RecordStatus 0 rather than removed, so
                // GetCompanies and the duplicate-name checks skip it while GetCompanyDetails still
                // finds it.
                strSql = "update Companies  set RecordStatus = 0 " +

                    " WHERE  CompanyId = " + CompanyId.ToString() + " ";

                SmartOfficePayroll_ExecuteNonQuery(strSql,"");  
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Reads the CertificateNo of the PT group the company points to. When the call yields
        /// null, for example because no company or group matches, the method returns an empty
        /// string. A DBNull CertificateNo also becomes an empty string through ToString.
        /// </summary>
        public string GetPTGroupNoByCompanyId(int CompanyId)
        {
            // Unlike most methods in this class, this query runs without its own OpenConnection or
            // CloseConnection call.
            string sql = "Select Top 1 CertificateNo from PRoll_PTGroup where PTGroupId=" +
                "(select PTGroupId from Companies where CompanyId=" + CompanyId.ToString() + ")";

            object res = SmartOfficePayroll_ExecuteScalar(sql, "");
            if (res == null)
                return "";
            else
                return res.ToString();
        }

        /// <summary>
        /// Follows the same pattern as the PT lookup for the ESI group's ESINumber: a null result
        /// becomes an empty string, and no connection calls are made here.
        /// </summary>
        public string GetESIGroupNoByCompanyId(int CompanyId)
        {
            string sql = "Select Top 1 ESINumber from PRoll_ESIGroup where ESIGroupId=" +
                "(select ESIGroupId from Companies where CompanyId=" + CompanyId.ToString() + ")";

            object res = SmartOfficePayroll_ExecuteScalar(sql, "");
            if (res == null)
                return "";
            else
                return res.ToString();
        }

        /// <summary>
        /// Follows the same pattern for the PF group's PFNumber, returning an empty string when the
        /// call yields null.
        /// </summary>
        public string GetPFGroupNoByCompanyId(int CompanyId)
        {
            string sql = "Select Top 1 PFNumber from PRoll_PFGroup where PFGroupId=" +
                "(select PFGroupId from Companies where CompanyId=" + CompanyId.ToString() + ")";

            object res = SmartOfficePayroll_ExecuteScalar(sql, "");
            if (res == null)
                return "";
            else
                return res.ToString();
        }

        /// <summary>
        /// Returns the helper's integer result for the company's PayslipTemplateId as it comes,
        /// with no default applied and no connection calls of its own.
        /// </summary>
        public int GetPayslipTemplateIdByCompanyId(int CompanyId)
        {
            string sql = "Select PayslipTemplateId from Companies where CompanyId=" + CompanyId.ToString();
            return SmartOfficePayroll_ExecuteScalarInt(sql, "");

        }
        #endregion Public Function

        #region Private Function

        /// <summary>
        /// Uses the same quote doubling as in BonusManagement: Men's Wear becomes Men''s Wear, and
        /// null stays null, so concatenation writes it as an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion Private Function

    }


}
