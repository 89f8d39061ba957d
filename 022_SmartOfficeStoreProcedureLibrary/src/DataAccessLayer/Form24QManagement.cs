/*
 * Maintains company records in Companies, together with the PF, ESI and PT group link tables tied
 * to each company, and reads back company details and group registration numbers. Adding and
 * updating first reject an active company with the same full name, and a PT group whose state
 * differs from the company's state. They then write the Companies row and rebuild the three link
 * rows by deleting before inserting. Removal is a soft delete: RecordStatus goes to 0 and the link
 * rows are removed, while the list queries return only rows with RecordStatus 1. Free text passes
 * through SqlText, numeric fields come from typed integers, and each method that opens the
 * connection closes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class Form24QManagement : DatabaseGlobal
    {
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// The tenant context goes to the DatabaseGlobal base and is kept with the session user. An
        /// AuditLogManagement is built from the same two.
        /// </summary>
        public Form24QManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so the text stays inside its '...' literal, for example "it's"
        /// becomes "it''s". Null becomes an empty string. Every free-text company field in
        /// AddCompany and UpdateCompany passes through this before concatenation.
        /// </summary>
        private static String SqlText(String Value)
        {
            return Value == null ? "" : Value.Replace("'", "''");
        }

        /// <summary>
        /// Creates a company and its PF, ESI and PT group links in this order: duplicate-name
        /// check, state check, insert, then the three link tables. A failed check throws before
        /// anything is written.
        /// </summary>
        public void AddCompany(SmartOfficeStoreProcedureLibrary.Models.Company objCompany)
        {
            try
            {
                OpenConnection();

              

                // Text fields are escaped once here so the same values can be reused in the insert
                // below. Integer fields are copied as they are.
                String CompanyFName = SqlText(objCompany.CompanyFName);
                String CompanySName = SqlText(objCompany.CompanySName);
                String CompanyAddress = SqlText(objCompany.CompanyAddress);
                Int32 CompanyIsVisible = (objCompany.CompanyIsVisible);
                String CompanyeMail = SqlText(objCompany.CompanyeMail);
                String CompanyWebsite = SqlText(objCompany.CompanyWebsite);
                Int32 RecordStatus = (objCompany.RecordStatus);
                String ResponsiblePerson = SqlText(objCompany.ResponsiblePerson);
                Int32 PFGroupId = (objCompany.PFGroupId);
                Int32 PTGroupId = (objCompany.PTGroupId);
                Int32 ESIGroupId = (objCompany.ESIGroupId);
                Int32 IsESIApplicable = (objCompany.IsESIApplicable);
                Int32 StateId = (objCompany.StateId);
                Int32 IsMetro = (objCompany.IsMetro);
                String ResPersonFatherName = SqlText(objCompany.ResPersonFatherName);
                String ResPersonDesignation = SqlText(objCompany.ResPersonDesignation);
                String Place = SqlText(objCompany.Place);
                String BranchPANNo = SqlText(objCompany.BranchPANNo);
                String BranchTanNo = SqlText(objCompany.BranchTanNo);
               
                // Only active companies (RecordStatus=1) count as duplicates, so the name of a
                // soft-deleted company can be used again. Only CompanyFName is compared.
                String SQL1 = "SELECT COUNT(*) FROM Companies where CompanyFName = '" + CompanyFName + "' and RecordStatus=1";

                Int32 Cnt = SmartOfficePayroll_ExecuteScalarInt(SQL1, "");
                if (Cnt > 0)
                {
                  throw new Exception("Company name is already exists., 18, 0");

                }

                Int32 PTGroupStateId = 0;
                SQL1 = "Select top 1 StateId from PRoll_PTGroup where PTGroupId="+ PTGroupId.ToString();
                PTGroupStateId = SmartOfficePayroll_ExecuteScalarInt(SQL1,"");
                // The check applies only when both states are known. Example: a PT group state of
                // 3 and a company state of 7 throws. A company state of 0, or a PT group with no
                // positive state, lets the insert go ahead.
                if (PTGroupStateId > 0 && StateId>0 && (PTGroupStateId!= StateId))
                    throw new Exception("PTGroup State and Branch State should be same only.");


                // A new company is always stored as active, whatever RecordStatus the caller
                // passed.
                RecordStatus = 1;
                // Every value, numbers included, is written inside quotes except ZoneId. ZoneId
                // falls back to 1 when the caller gave 0 or a negative zone.
                String SQL = "INSERT INTO Companies (CompanyFName, CompanySName, CompanyAddress, CompanyIsVisible, CompanyeMail, CompanyWebsite, RecordStatus, ResponsiblePerson, PFGroupId, PTGroupId, ESIGroupId, "
                    + "IsESIApplicable,StateId , IsMetro,ResPersonFatherName,ResPersonDesignation,Place,BranchPANNo,BranchTanNo,ZoneId) "
                    + "Values ( '" + CompanyFName + "', '" + CompanySName + "', '" + CompanyAddress + "', '" + CompanyIsVisible.ToString() + "', '" + CompanyeMail + "', '" + CompanyWebsite + "', '"
                    + RecordStatus.ToString() + "', '" + ResponsiblePerson + "', '" + PFGroupId.ToString() + "', '"
                    + PTGroupId.ToString() + "', '"
                    + ESIGroupId.ToString() + "', '" + IsESIApplicable.ToString() + "','" + StateId.ToString() + "' , '" + IsMetro.ToString() + "' , '"
                    + ResPersonFatherName + "', '" + ResPersonDesignation + "', '" + Place + "', '" + BranchPANNo + "', '" + BranchTanNo + "'," + (objCompany.ZoneId > 0 ? objCompany.ZoneId : 1).ToString() + ")";

                // The integer returned here is used as the new company's id for the link rows that
                // follow.
                Int32 CompanyId = SmartOfficePayroll_ExecuteNonQueryWithScopeIdentity(SQL, "");

                // Each link table gets a delete before its insert, so no earlier rows under this
                // id remain. A successful call leaves one row per group type for the company.
                String SQL3 = "Delete from PRoll_CompanyPFGroup WHERE  CompanyId = " + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(SQL3, "");


                String SQL2 = "INSERT INTO PRoll_CompanyPFGroup(CompanyId,PFGroupId) VALUES(" + CompanyId.ToString() + ", " + PFGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(SQL2, "");

                String SQL5 = "Delete from PRoll_CompanyESIGroup WHERE  CompanyId = " + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(SQL5, "");


                String SQL6 = "INSERT INTO PRoll_CompanyESIGroup(CompanyId,ESIGroupId) VALUES(" + CompanyId.ToString() + ", " + ESIGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(SQL6, "");

                String SQL7 = "Delete from PRoll_CompanyPTGroup WHERE  CompanyId = " + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(SQL7, "");


                String SQL8 = "INSERT INTO PRoll_CompanyPTGroup(CompanyId,PTGroupId) VALUES(" + CompanyId.ToString() + ", " + PTGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(SQL8, "");
            }
            finally
            {

                CloseConnection();
            }
        }
        /// <summary>
        /// Overwrites the stored company fields and rebuilds the three group link rows, after the
        /// same duplicate-name and PT group state checks as AddCompany.
        /// </summary>
        public void UpdateCompany(SmartOfficeStoreProcedureLibrary.Models.Company objCompany)
        {
            try
            {
                OpenConnection();

             



                Int32 RecordStatus = (objCompany.RecordStatus);
                // The company's own id is excluded, so saving without renaming does not trigger
                // the duplicate check.
                String SQL1 = "SELECT COUNT(*) FROM Companies where CompanyFName = '" + SqlText(objCompany.CompanyFName) + "' and CompanyId<> " + objCompany.CompanyId.ToString() + " and RecordStatus= 1 ";

                Int32 Cnt = SmartOfficePayroll_ExecuteScalarInt(SQL1, "");
                if (Cnt > 0)
                {
                    throw new Exception("Company name is already exists., 18, 0");

                }

                Int32 PTGroupStateId = 0;
                SQL1 = "Select top 1 StateId from PRoll_PTGroup where PTGroupId=" + objCompany.PTGroupId.ToString();
                PTGroupStateId = SmartOfficePayroll_ExecuteScalarInt(SQL1, "");

                if (PTGroupStateId > 0 && objCompany.StateId > 0 && (PTGroupStateId != objCompany.StateId))
                    throw new Exception("PTGroup State and Branch State should be same only.");



                // RecordStatus is forced to 1, so updating a soft-deleted company makes it active
                // again.
                RecordStatus = 1; 
                // Unlike AddCompany, ZoneId is written as passed with no fallback to 1. The
                // integer columns from PFGroupId onward go in without quotes.
                String SQL = "UPDATE Companies SET CompanyFName = '" + SqlText(objCompany.CompanyFName) + "', CompanySName = '" + SqlText(objCompany.CompanySName) + "', CompanyAddress = '" + SqlText(objCompany.CompanyAddress) + "',"
                    + "CompanyIsVisible = '" + objCompany.CompanyIsVisible.ToString() + "', CompanyeMail = '" + SqlText(objCompany.CompanyeMail) + "', CompanyWebsite = '" + SqlText(objCompany.CompanyWebsite) + "',"
                    + "RecordStatus = '" + RecordStatus.ToString() + "', ResponsiblePerson = '" + SqlText(objCompany.ResponsiblePerson) + "',"
                    + "PFGroupId = " + objCompany.PFGroupId.ToString() + ", PTGroupId = " + objCompany.PTGroupId.ToString() + ", ESIGroupId = " + objCompany.ESIGroupId.ToString() + ", "
                    + "IsESIApplicable = " + objCompany.IsESIApplicable.ToString() + ",StateId=" + objCompany.StateId.ToString() +
                    " , IsMetro =" + objCompany.IsMetro.ToString() + ", ResPersonFatherName ='" + SqlText(objCompany.ResPersonFatherName) + "', ResPersonDesignation ='" + SqlText(objCompany.ResPersonDesignation) + "', "
                    + "Place ='" + SqlText(objCompany.Place) + "', BranchPANNo ='" + SqlText(objCompany.BranchPANNo) + "', BranchTanNo ='" + SqlText(objCompany.BranchTanNo) + "',ZoneId=" + objCompany.ZoneId.ToString() + "  WHERE  CompanyId = " + objCompany.CompanyId.ToString();


                SmartOfficePayroll_ExecuteNonQuery(SQL, "");



                // The link rows are replaced rather than compared. After a successful call they
                // match the PF, ESI and PT group ids just saved on the company.
                String SQL3 = "Delete from PRoll_CompanyPFGroup WHERE  CompanyId = " + objCompany.CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(SQL3, "");


                String SQL2 = "INSERT INTO PRoll_CompanyPFGroup(CompanyId,PFGroupId) VALUES(" + objCompany.CompanyId.ToString() + ", " + objCompany.PFGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(SQL2, "");

                String SQL5 = "Delete from PRoll_CompanyESIGroup WHERE  CompanyId = " + objCompany.CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(SQL5, "");


                String SQL6 = "INSERT INTO PRoll_CompanyESIGroup(CompanyId,ESIGroupId) VALUES(" + objCompany.CompanyId.ToString() + ", " + objCompany.ESIGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(SQL6, "");

                String SQL7 = "Delete from PRoll_CompanyPTGroup WHERE  CompanyId = " + objCompany.CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(SQL7, "");


                String SQL8 = "INSERT INTO PRoll_CompanyPTGroup(CompanyId,PTGroupId) VALUES(" + objCompany.CompanyId.ToString() + ", " + objCompany.PTGroupId.ToString() + ")    ";
                SmartOfficePayroll_ExecuteNonQuery(SQL8, "");
            }
            finally
            {

                CloseConnection();
            }
        }
        /// <summary>
        /// Looks up the employee's CompanyId and passes it to GetCompanyDetails, which opens and
        /// closes the connection itself. Its result is returned unchanged.
        /// </summary>
        public SmartOfficeStoreProcedureLibrary.Models.Company GetCompanyDetailsByEmployeeId(Int32 EmployeeId)
        {
            SmartOfficeStoreProcedureLibrary.Models.Company objCompany = new SmartOfficeStoreProcedureLibrary.Models.Company();
            objCompany.CompanyId = 0;
            try
            {
                OpenConnection();

                String SQL = "SELECT CompanyId FROM Employees  WHERE EmployeeId = " + EmployeeId.ToString() + " ";

                Int32 CompanyId = SmartOfficePayroll_ExecuteScalarInt(SQL, "");

                // When no company row matches the id passed here, the result comes back with
                // CompanyId 0.
                objCompany = GetCompanyDetails(CompanyId);


            }
            finally
            {

                CloseConnection();
            }

            return objCompany;
        }
        /// <summary>
        /// Reads one company row into a model. When no row matches, the result has CompanyId 0 and
        /// IsMetro 1.
        /// </summary>
        public SmartOfficeStoreProcedureLibrary.Models.Company GetCompanyDetails(Int32 CompanyId)
        {
            System.Data.DataSet DS = new System.Data.DataSet();
            SmartOfficeStoreProcedureLibrary.Models.Company objCompany = new SmartOfficeStoreProcedureLibrary.Models.Company();
            objCompany.CompanyId = 0;
            try
            {
                OpenConnection();

                String SQL = "SELECT * FROM Companies  WHERE CompanyId = " + CompanyId.ToString() + " ";

                SmartOfficePayroll_FillDataset(SQL, "", DS, "");
                // IsMetro is set to 1 before the row check, so it stays 1 only when no row is
                // found. A found row overwrites it, and a null column gives 0.
                objCompany.IsMetro = 1;
                CloseConnection();

                if (DS.Tables[0].Rows.Count > 0)
                {

                    objCompany.CompanyId = Convert.ToInt16(DS.Tables[0].Rows[0]["CompanyId"]);
                    // Null group, state and flag columns become 0 instead of throwing.
                    // CompanyIsVisible, RecordStatus and ZoneId are not copied from the row.
                    objCompany.PFGroupId = Convert.ToInt16(DS.Tables[0].Rows[0]["PFGroupId"]==DBNull.Value ? 0: Convert.ToInt16(DS.Tables[0].Rows[0]["PFGroupId"]));
                    objCompany.PTGroupId = Convert.ToInt16(DS.Tables[0].Rows[0]["PTGroupId"]==DBNull.Value ? 0 : Convert.ToInt16(DS.Tables[0].Rows[0]["PTGroupId"]));
                    objCompany.ESIGroupId = Convert.ToInt16(DS.Tables[0].Rows[0]["ESIGroupId"]==DBNull.Value ? 0 : Convert.ToInt16(DS.Tables[0].Rows[0]["ESIGroupId"]));
                    objCompany.StateId = Convert.ToInt16(DS.Tables[0].Rows[0]["StateId"]==DBNull.Value ? 0:Convert.ToInt16(DS.Tables[0].Rows[0]["StateId"]));
                    objCompany.CompanyFName = Convert.ToString(DS.Tables[0].Rows[0]["CompanyFName"]);
                    objCompany.CompanySName = Convert.ToString(DS.Tables[0].Rows[0]["CompanySName"]);
                    objCompany.CompanyAddress = Convert.ToString(DS.Tables[0].Rows[0]["CompanyAddress"]);

                    objCompany.ResPersonFatherName = Convert.ToString(DS.Tables[0].Rows[0]["ResPersonFatherName"]);
                    objCompany.ResPersonDesignation = Convert.ToString(DS.Tables[0].Rows[0]["ResPersonDesignation"]);
                    objCompany.Place = Convert.ToString(DS.Tables[0].Rows[0]["Place"]);
                    objCompany.BranchPANNo = Convert.ToString(DS.Tables[0].Rows[0]["BranchPANNo"]);
                    objCompany.BranchTanNo = Convert.ToString(DS.Tables[0].Rows[0]["BranchTanNo"]);

                    objCompany.CompanyeMail = Convert.ToString(DS.Tables[0].Rows[0]["CompanyeMail"]);
                    objCompany.CompanyWebsite = Convert.ToString(DS.Tables[0].Rows[0]["CompanyWebsite"]);
                    objCompany.ResponsiblePerson = Convert.ToString(DS.Tables[0].Rows[0]["ResponsiblePerson"]);
                    objCompany.IsESIApplicable = Convert.ToInt16(DS.Tables[0].Rows[0]["IsESIApplicable"]==DBNull.Value ? 0: Convert.ToInt16(DS.Tables[0].Rows[0]["IsESIApplicable"]));
                    objCompany.IsMetro = Convert.ToInt16(DS.Tables[0].Rows[0]["IsMetro"]==DBNull.Value ? 0: Convert.ToInt16(DS.Tables[0].Rows[0]["IsMetro"]));


                }

            }
            finally
            {
                DS.Dispose();
                CloseConnection();
            }

            return objCompany;
        }
        /// <summary>
        /// Lists active companies with their PF, ESI and PT group names. Left outer joins keep a
        /// company even when a group id has no matching group row, in which case that name is null.
        /// </summary>
        public List<SmartOfficeStoreProcedureLibrary.Models.Company> GetCompanies()
        {
            System.Data.DataSet DS = new System.Data.DataSet();
            List<SmartOfficeStoreProcedureLibrary.Models.Company> objCompany = new List<SmartOfficeStoreProcedureLibrary.Models.Company>();
            try
            {
                OpenConnection();

                String SQL = "SELECT Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Companies.CompanyAddress, Companies.CompanyIsVisible, Companies.CompanyeMail, "
                    + "Companies.CompanyWebsite,Companies.RecordStatus, Companies.ResponsiblePerson, Companies.PFGroupId, Companies.PTGroupId, Companies.ESIGroupId, Companies.IsESIApplicable, "
                    + "PRoll_PFGroup.PFGroupName,PRoll_ESIGroup.ESIGroupName, PRoll_PTGroup.PTGroupName FROM Companies LEFT OUTER JOIN PRoll_PFGroup ON Companies.PFGroupId = PRoll_PFGroup.PFGroupId "
                    + "LEFT OUTER JOIN PRoll_ESIGroup ON Companies.ESIGroupId = PRoll_ESIGroup.ESIGroupId LEFT OUTER JOIN "
                    + " PRoll_PTGroup ON Companies.PTGroupId = PRoll_PTGroup.PTGroupId  where Companies.RecordStatus=1 ";



                SmartOfficePayroll_FillDataset(SQL, "", DS, "");

                // ConvertDataTable maps the rows of the first table onto Company objects.
                objCompany = (eTimeMate_Library.CommonFunction.ConvertDataTable<SmartOfficeStoreProcedureLibrary.Models.Company>(DS.Tables[0]));

            }
            finally
            {
                DS.Dispose();
                CloseConnection();
            }

            return objCompany;
        }
        /// <summary>
        /// Returns the same active companies and group names as GetCompanies, but as the first
        /// table itself. The joins are nested differently, but each is a left join on the same
        /// keys.
        /// </summary>
        public DataTable GetCompaniesDataTable()
        {
            System.Data.DataSet DS = new System.Data.DataSet();
            List<SmartOfficeStoreProcedureLibrary.Models.Company> objCompany = new List<SmartOfficeStoreProcedureLibrary.Models.Company>();
            try
            {
                OpenConnection();

                String SQL = "SELECT Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Companies.CompanyAddress, "
  + "Companies.CompanyIsVisible, Companies.CompanyeMail, Companies.CompanyWebsite, Companies.RecordStatus, Companies.ResponsiblePerson, "
  + "Companies.PTGroupId, Companies.ESIGroupId, Companies.PFGroupId, Companies.IsESIApplicable, PRoll_PTGroup.PTGroupName, "
  + "PRoll_ESIGroup.ESIGroupName, PRoll_PFGroup.PFGroupName "
+ "FROM ((Companies LEFT JOIN PRoll_PTGroup ON Companies.PTGroupId = PRoll_PTGroup.PTGroupId) LEFT JOIN "
  + "PRoll_ESIGroup ON Companies.ESIGroupId = PRoll_ESIGroup.ESIGroupId) LEFT JOIN PRoll_PFGroup ON "
  + "Companies.PFGroupId = PRoll_PFGroup.PFGroupId  where Companies.RecordStatus=1";



                SmartOfficePayroll_FillDataset(SQL, "", DS, "");


            }
            finally
            {
                DS.Dispose();
                CloseConnection();
            }

            return DS.Tables[0];
        }
        /// <summary>
        /// Refuses while any active employee belongs to the company, then removes its PF, ESI and
        /// PT link rows before marking the company inactive.
        /// </summary>
        public void DeleteCompany(Int32 CompanyId)
        {
            try
            {
                OpenConnection();

                // Only employees with RecordStatus=1 block the delete. Inactive employees still
                // pointing at the company do not.
                String SQLCmp = "SELECT COUNT(*) from Employees where CompanyId= " + CompanyId.ToString() + " and RecordStatus=1";
                Int32 Cnt = SmartOfficePayroll_ExecuteScalarInt(SQLCmp, "");
                if (Cnt > 0)
                {
                    throw new Exception("Employee is exists in this Company; youcannot delete this company, 18, 0");
                }

                String SQL1 = "DELETE  FROM PRoll_CompanyPFGroup  WHERE  CompanyId =" + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(SQL1, "");


                String SQL2 = "DELETE  FROM PRoll_CompanyESIGroup  WHERE  CompanyId =" + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(SQL2, "");


                String SQL3 = "DELETE  FROM PRoll_CompanyPTGroup  WHERE  CompanyId =" + CompanyId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(SQL3, "");

                // The Companies row is kept with RecordStatus 0, so GetCompanyDetails still reads
                // it while the list queries leave it out. AddCompany's duplicate check then
                // ignores its name, and UpdateCompany on this id would set it back to 1.
                String SQL = "update Companies  set RecordStatus = 0 WHERE  CompanyId = " + CompanyId.ToString() + " ";


                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {

                CloseConnection();
            }
        }
        /// <summary>
        /// Returns the CertificateNo of the company's PT group, taking the first row found. When
        /// the scalar result is null, it returns an empty string instead.
        /// </summary>
        public String GetPTGroupNoByCompanyId(Int32 CompanyId)
        {
            String SQL = "Select Top 1 CertificateNo from PRoll_PTGroup where PTGroupId=(select PTGroupId from Companies where CompanyId=" + CompanyId.ToString() + ")";
            Object PTRegoNo = SmartOfficePayroll_ExecuteScalar(SQL, "");
            if (PTRegoNo == null)
                return "";

            return PTRegoNo.ToString();
        }
        /// <summary>
        /// Follows the same pattern as GetPTGroupNoByCompanyId for the ESINumber of the company's
        /// ESI group.
        /// </summary>
        public String GetESIGroupNoByCompanyId(Int32 CompanyId)
        {
            String SQL = "Select Top 1 ESINumber from PRoll_ESIGroup where ESIGroupId=(select ESIGroupId from Companies where CompanyId=" + CompanyId.ToString() + ")";
            Object ESIRegoNo = SmartOfficePayroll_ExecuteScalar(SQL, "");
            if (ESIRegoNo == null)
                return "";

            return ESIRegoNo.ToString();
        }
        /// <summary>
        /// Follows the same pattern for the PFNumber of the company's PF group.
        /// </summary>
        public String GetPFGroupNoByCompanyId(Int32 CompanyId)
        {
            String SQL = "Select Top 1 PFNumber from PRoll_PFGroup where PFGroupId=(select PFGroupId from Companies where CompanyId=" + CompanyId.ToString() + ")";

            Object PFNumber = SmartOfficePayroll_ExecuteScalar(SQL, "");
            if (PFNumber == null)
                return "";

            return PFNumber.ToString();
        }
    }
}
