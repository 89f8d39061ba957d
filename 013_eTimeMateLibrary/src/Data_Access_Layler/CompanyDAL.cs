/*
 * Reads and writes company records in the Companies table of the tenant database through query
 * helpers inherited from DatabaseGlobal, and also reads employee counts and report logo files.
 * Each save runs validation first, and only an empty-string validation result lets the write go
 * ahead; validation failures come back as user-facing messages rather than exceptions. A save
 * picks update or insert from the CompanyId in the passed Hashtable and removes that key before
 * building the command. Deletion marks the row inactive, guarded by checks on the default flag and
 * on linked users, employees and devices. The synchronous save and delete write a log entry
 * through a LoggingDAL built with the same tenant and user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Collections;
using System.Threading.Tasks;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class CompanyDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Kept for the logo lookups, which read its DatabaseName to find the tenant's logo folder;
        /// the constructor allows null, so those methods need a tenant to have been passed.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        LoggingDAL objLoggingManagement;

        public CompanyDAL(eTimeMate_Library.ClassObj.TenantDbContext tenant = null, eTimeMate_Library.ClassObj.SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            // The logger is given the same tenant and user as this object.
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        /// <summary>
        /// Returns the first validation message, or writes the row and returns the success text.
        /// The Hashtable is changed in place: CompanyId is removed on both paths, so the caller's
        /// table no longer holds it afterwards. FilterExpression is used only on the update path,
        /// where it selects the row. A CompanyId that is missing or null converts to 0 and takes
        /// the insert path.
        /// </summary>
        public string AddorEditCompany(Hashtable objHashtable,string FilterExpression)
        {
            string validateCompany1 = validateCompany(objHashtable);
            string Qry = "";
            if (validateCompany1 == "")
            {
                if (Convert.ToInt32(objHashtable["CompanyId"]) > 0)
                {
                    // Removed before the command is built so the key is not among the values
                    // handed to the command builder; FilterExpression chooses the row instead.
                    objHashtable.Remove("CompanyId");
                    Qry = generateUpdateCommand("Companies", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(Qry);
                    // CompanySName is still in the table here because only CompanyId was removed.
                    objLoggingManagement.InserLog(" Company  updated  - " + objHashtable["CompanySName"].ToString().Trim(),"0","0","");  //AEMT00200
                    return "Company Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("CompanyId");
                    Qry = generateInsertCommand("Companies", objHashtable);
                    eTime_ExecuteNonQuery(Qry);
                    objLoggingManagement.InserLog(" Company  Added  - " + objHashtable["CompanySName"].ToString().Trim(), "0","0","");      //AEMT00200
                    return "Company Saved Successfully.";
                }
            }
            else
            {
                return validateCompany1;
            }           
        }
        public int GetDefaultZoneId()
        {
            string Qry = "Select ZoneId from Zones  where ZoneCode='Default'";
            return eTime_ExecuteScalarInt(Qry);
        }
        //CMT00901
        public string validateCompany(Hashtable objHashtable)
        {
           
            if (objHashtable["CompanySName"].ToString().Trim() == "")
            {
                return "Please enter the Company Short name.";
            }
            //CMT00901
            if (objHashtable["CompanySName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Company Short name with less than 50 character.";
            }
            if (objHashtable["CompanyFName"].ToString().Trim() == "")
            {
                return "Please enter the Company full name.";
            }
            //CMT00901

            if (objHashtable["CompanyFName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Company full name with less than 50 character.";
            }

            if (objHashtable["CompanyeMail"].ToString().Trim() == "")
            {
                return "Please enter the Company eMail.";
            }
            // Counts other active companies with the same short name. Leaving out the row's own
            // CompanyId lets an edit keep its current name, and for a new company the id is 0, so
            // every active row is compared. Single quotes are doubled so a name such as A'B stays
            // inside the SQL literal.
            string Qry = "SELECT Count(*) from Companies where CompanySName='" + objHashtable["CompanySName"].ToString().Replace("'", "''") + "' and CompanyId<>" + Convert.ToInt32(objHashtable["CompanyId"]).ToString() + " and RecordStatus=1";
            if (Convert.ToInt32(eTime_ExecuteScalar(Qry)) > 0)
            {
                return "Company Name is already exists";
            }
            return "";
        }

        /// <summary>
        /// Follows the same flow as AddorEditCompany but awaits the cloud query helpers, and
        /// neither path writes a log entry. ConfigureAwait(false) lets each continuation run
        /// without returning to the caller's synchronization context.
        /// </summary>
        public async Task<string> AddorEditCompanyAsync(Hashtable objHashtable, string FilterExpression)
        {
            string validateCompany1 = await validateCompanyAsync(objHashtable).ConfigureAwait (continueOnCapturedContext:false);
            string Qry = "";
            if (validateCompany1 == "")
            {
                if (Convert.ToInt32(objHashtable["CompanyId"]) > 0)
                {
                    objHashtable.Remove("CompanyId");
                    Qry = generateUpdateCommand("Companies", objHashtable, FilterExpression);
                    await eTime_ExecuteNonQuery_CloudAsync(Qry).ConfigureAwait (continueOnCapturedContext:false);
                    return "Company Saved Successfully.";  //CC00301
                }
                else
                {
                    objHashtable.Remove("CompanyId");
                    Qry = generateInsertCommand("Companies", objHashtable);
                    await eTime_ExecuteNonQuery_CloudAsync(Qry).ConfigureAwait (continueOnCapturedContext:false);
                    return "Company Saved Successfully.";  //CC00302
                }
            }
            else
            {
                return validateCompany1;
            }
        }
        //CMT00901
        public async Task<string> validateCompanyAsync(Hashtable objHashtable)
        {

            if (objHashtable["CompanySName"].ToString().Trim() == "")
            {
                return "Please enter the Company Short name.";
            }
            //CMT00901
            if (objHashtable["CompanySName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Company Short name with less than 50 character.";
            }
            if (objHashtable["CompanyFName"].ToString().Trim() == "")
            {
                return "Please enter the Company full name.";
            }
            //CMT00901

            if (objHashtable["CompanyFName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Company full name with less than 50 character.";  //CC00303
            }

            if (objHashtable["CompanyeMail"].ToString().Trim() == "")
            {
                return "Please enter the Company eMail.";  //CC00304
            }
            string Qry = "SELECT Count(*) from Companies where CompanySName='" + objHashtable["CompanySName"].ToString().Replace("'", "''") + "' and CompanyId<>" + Convert.ToInt32(objHashtable["CompanyId"]).ToString() + " and RecordStatus=1";
            if (Convert.ToInt32(await eTime_ExecuteScalar_CloudAsync(Qry).ConfigureAwait (continueOnCapturedContext:false)) > 0)
            {
                return "Company Name is already exists";  //CC00305
            }
            return "";
        }

        //CMT00901
        public string DeleteCompany(int CompanyId)
        {
            //First Check the System Users associated with this Company.
            //Company shall not deletd until system users exists.
            string Qry = "SELECT Count(*) from UserCompanies where CompanyId=" + CompanyId.ToString();

            //First Check the Employees associated with this Company.
            //Company shall not deletd until Employees exists.
            string Qry1 = "SELECT Count(*) from Employees where CompanyId=" + CompanyId.ToString() + " and RecordStatus=1";

            //First Check the Devices associated with this Company.
            //Company shall not deletd until Devices exists.
            string Qry2 = "SELECT Count(*) from Devices where CompanyId=" + CompanyId.ToString();

            // The row is kept but marked inactive, and its short name gets a Del_ prefix. This
            // runs only after every guard below passes.
            string Qry3 = "Update Companies set CompanySName='Del_'+CompanySName,RecordStatus=0 where CompanyId="+ CompanyId.ToString();
            string Qry4 = "Select 1 from Companies  where IsDefaultCompany =1 and CompanyId=" + CompanyId.ToString();
            // Guards run in order, and the first hit returns its message without running the later
            // counts: default company, then any linked user, then active employees, then any
            // device. Employees count only RecordStatus=1 rows, while user and device links count
            // every row.
            if (eTime_ExecuteScalarbool(Qry4))
            {
                return "Default Company cannot be deleted.";
            }
            else
            if (Convert.ToInt32(eTime_ExecuteScalar(Qry)) > 0)
            {
                return "System user exists in this Company so You can not delete";
            }
            else
            if (Convert.ToInt32(eTime_ExecuteScalar(Qry1)) > 0)
            {
                return "Employee exists in this Company so You can not delete";
            }
            else
            if (Convert.ToInt32(eTime_ExecuteScalar(Qry2)) > 0)
            {
                return "Device exists in this Company so You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(Qry3);
                // Logs the numeric id rather than the name.
                objLoggingManagement.InserLog(" Company  Deleted  - " + CompanyId.ToString(), "0", "0", "");
                return "Company Deleted Successfully.";
            }

        }

        /// <summary>
        /// Maps the Companies row onto the Company object, whose Branch-named properties hold the
        /// company columns. An unknown id returns a new, unfilled Company rather than null.
        /// </summary>
        public eTimeMate_Library.ClassObj.Company GetCompanyDetails(int CompanyId)
        {
            eTimeMate_Library.ClassObj.Company objCompany = new eTimeMate_Library.ClassObj.Company();
            string Qry = "select * from Companies where CompanyId=" + CompanyId.ToString();
            DataTable dt1 = eTime_ReturnDataTable(Qry);
            if (dt1.Rows.Count > 0)
            {
                objCompany.BranchAddress = dt1.Rows[0]["CompanyAddress"].ToString();
                objCompany.BrancheMail = dt1.Rows[0]["CompanyeMail"].ToString();
                objCompany.BranchFullName = dt1.Rows[0]["CompanyFName"].ToString();
                objCompany.BranchShortName = dt1.Rows[0]["CompanySName"].ToString();
                objCompany.BranchWebsite = dt1.Rows[0]["CompanyWebsite"].ToString();
                objCompany.BranchId = Convert.ToInt32(dt1.Rows[0]["CompanyId"]);
                // Nullable columns fall back to defaults: 0 for the numeric ones, "0" for
                // CompanyIsVisible and Length, and an empty string for EmpCodePrefix, Prefix and
                // CompanyRemarks.
                objCompany.IsMetro = dt1.Rows[0]["IsMetro"] == System.DBNull.Value ? 0 : Convert.ToInt32(dt1.Rows[0]["IsMetro"]);
                objCompany.BranchIsVisible = dt1.Rows[0]["CompanyIsVisible"] == System.DBNull.Value ? "0" : Convert.ToString(dt1.Rows[0]["CompanyIsVisible"]);
                objCompany.IsAutoGenerateEmpCode = dt1.Rows[0]["IsAutoGenerateEmpCode"] != System.DBNull.Value ? Convert.ToInt16(dt1.Rows[0]["IsAutoGenerateEmpCode"]) : 0;
                objCompany.EmpCodePrefix = dt1.Rows[0]["EmpCodePrefix"] == System.DBNull.Value ? "" : Convert.ToString(dt1.Rows[0]["EmpCodePrefix"]);
                objCompany.Prefix = dt1.Rows[0]["Prefix"] == System.DBNull.Value ? "" : Convert.ToString(dt1.Rows[0]["Prefix"]);
                objCompany.Length = dt1.Rows[0]["Length"] == System.DBNull.Value ? "0" : Convert.ToString(dt1.Rows[0]["Length"]);
                objCompany.ZoneId = dt1.Rows[0]["ZoneId"] == System.DBNull.Value ? 0 : Convert.ToInt32(dt1.Rows[0]["ZoneId"]);
                objCompany.CompanyRemarks = dt1.Rows[0]["CompanyRemarks"] == System.DBNull.Value ? "" : Convert.ToString(dt1.Rows[0]["CompanyRemarks"]);
            }
            dt1.Dispose();
            return objCompany;
        }

        //----CDT00101
        // Employee Count Company Wise
        public int getEmployeeCountCompanyWise(string CompanyIds,string LocationIds="")
        {
            // Each filter part ends in "and", so the fixed tail completes the WHERE clause. For
            // example, CompanyIds 1,2 with no locations gives where CompanyId in (1,2) and
            // RecordStatus=1 and Status='Working'. Both lists are comma-separated values placed
            // inside IN, and a blank or whitespace-only list adds no filter.
            string Qry = "";
            string Filter = "";

            if(!string.IsNullOrWhiteSpace(CompanyIds))
            {
                Filter += " CompanyId in (" + CompanyIds + ") and ";
            }
            if (!string.IsNullOrWhiteSpace(LocationIds))
            {
                Filter += " Location in (" + LocationIds + ") and ";
            }
            if (!string.IsNullOrEmpty(Filter))
            {
                Qry = "select count(*) from Employees where " + Filter + " RecordStatus=1 and Status='Working'";
            }
            else
            {
                // With neither list given, every active working employee is counted.
                Qry = "select count(*) from Employees where RecordStatus=1 and Status='Working'";
            }
            return  Convert.ToInt32(eTime_ExecuteScalar(Qry));
        }

        //----CDT00101

        #region Get Company Id By CompanySName

        //----CDT00101
        public int getcompanyIdByCompanySName(string CompanySName)
        {
            // A null name is treated as empty.
            string Qry = "select CompanyId from Companies where CompanySName='" + (CompanySName ?? "").Replace("'", "''") + "' and RecordStatus=1";
            object date = eTime_ExecuteScalar(Qry);
            // No matching row and a NULL value both give 0.
            return (date == DBNull.Value || date == null ? 0 : Convert.ToInt32(date));
        }
        //----CDT00101

        public string getCommaSepratedCompanySNameByFilterExpression(string FilterExpression)
        {
            // FilterExpression must be a complete predicate over Companies, because it is joined
            // with "and" to the active-record condition.
            string Qry = "select CompanySName from Companies where " + FilterExpression + " and RecordStatus=1";
            return CommonFunction.ConvertColumnsToCommaSeprateString(eTime_ReturnDataTable(Qry));
        }

        public string getCompanySNameByCompanyId(string CompanyId)
        {
            int companyIdValue;
            // An id that is null, blank or not an integer returns an empty string without
            // querying; otherwise the parsed value, not the raw text, goes into the query.
            if (!int.TryParse((CompanyId ?? "").Trim(), out companyIdValue))
            {
                return "";
            }
            string Qry = "select CompanySName from Companies where CompanyId=" + companyIdValue.ToString() + " and RecordStatus=1";
            object date = eTime_ExecuteScalar(Qry);
            return (date == DBNull.Value || date == null ? "" : Convert.ToString(date));
        }


        #endregion

        #region CDT00301

        /// <summary>
        /// Returns the tenant's ReportLogo.jpg from its Company Logos folder. When that file is
        /// absent, it falls back to images/PayrollLogo.jpg under the application base directory.
        /// ReadAllBytes throws if the fallback file is also missing.
        /// </summary>
        public string GetCompanyLogoBase64()
        {
            string defaultLogoPath = "";
            if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + _tenantDbContext.DatabaseName + "\\ReportLogo.jpg"))
            {
                defaultLogoPath = AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + _tenantDbContext.DatabaseName + "\\ReportLogo.jpg";
            }
            else
            {
                defaultLogoPath = AppDomain.CurrentDomain.BaseDirectory + "images/PayrollLogo.jpg";
            }

            return Convert.ToBase64String(System.IO.File.ReadAllBytes(defaultLogoPath));
        }

        // CDT00401
        public byte[] GetCompanyLogoBytes()
        {
            // Does the same lookup as GetCompanyLogoBase64 but returns raw bytes and builds paths
            // with Path.Combine. The ?? "" keeps Path.Combine from throwing on a null name. A null
            // or empty DatabaseName skips the tenant check, which would otherwise look at a
            // ReportLogo.jpg directly under Company Logos.
            string defaultLogoPath;
            string dbName = _tenantDbContext.DatabaseName;

            string logoPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Company Logos", dbName ?? "", "ReportLogo.jpg");

            if (!string.IsNullOrEmpty(dbName) && System.IO.File.Exists(logoPath))
            {
                defaultLogoPath = logoPath;
            }
            else
            {
                defaultLogoPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images", "PayrollLogo.jpg");
            }

            return System.IO.File.ReadAllBytes(defaultLogoPath);
        }
        // CDT00401
        

        #endregion

        // CDT00801
        public int getEmployeeCount(string FilterExpression)
        {
            // FilterExpression forms the whole WHERE clause, so it must be non-empty. Unlike
            // getEmployeeCountCompanyWise, no RecordStatus or Status condition is added.
            string Qry = "";
            Qry = "select count(*) from Employees where " + FilterExpression;
            return Convert.ToInt32(eTime_ExecuteScalar(Qry));
        }
        // CDT00801
    }
}
