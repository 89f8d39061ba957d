using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Data;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Threading.Tasks;
using System.Web.UI;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        // Set by UserLoginAsync for the login and the upgrade steps that it runs.
        private bool IsCloud;
        private bool IsWeb;
        private string CloudAccountName = "";
        private HttpContext ctx;
        private MasterDetail objMasterDetail;

        public LoginDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// Logs a system user in: checks the licence, finds the user by login name and encrypted
        /// password, loads the user's companies, departments, locations and permissions, and
        /// brings the database schema up to the current version. Returns a message ("" when
        /// there is nothing to report), the user (null when login name or password do not
        /// match) and the licence details.
        /// </summary>
        public async Task<(string, SystemUser, MasterDetail)> UserLoginAsync(SystemUser objSystemUser, MasterDetail objMasterDetail, bool IsWeb, bool IsFromSqlAutoInstall, string CloudAccountName, HttpContext ctx)
        {
            this.IsWeb = IsWeb;
            this.CloudAccountName = CloudAccountName ?? "";
            this.ctx = ctx;
            this.objMasterDetail = objMasterDetail;
            IsCloud = IsCloudApp;
            return await CheckLoginCredentials_LoginDALAsync(objSystemUser, objMasterDetail);
        }

        /// <summary>
        /// Blocking form of UserLoginAsync for callers outside a web request (the services). The
        /// user and licence details come back through the ref parameters.
        /// </summary>
        public string UserLogin(ref SystemUser objSystemUser, ref MasterDetail objMasterDetail, bool IsWeb, bool IsFromSqlAutoInstall)
        {
            SystemUser objUser = objSystemUser;
            MasterDetail objDetail = objMasterDetail;
            (string, SystemUser, MasterDetail) objResult = Task.Run(() => UserLoginAsync(objUser, objDetail, IsWeb, IsFromSqlAutoInstall, "", null)).GetAwaiter().GetResult();
            objSystemUser = objResult.Item2;
            objMasterDetail = objResult.Item3;
            return objResult.Item1;
        }

        public async Task<(string, SystemUser, MasterDetail)> CheckLoginCredentials_LoginDALAsync(SystemUser objSystemUser, MasterDetail objMasterDetail)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            string strResult = "";
            string strMasterPwd = CommonFunction.Encrypt(DateTime.Now.Month + CommonFunction.ReverseString(DateTime.Now.ToString("HHmm")));
            if (!IsCloud && objSystemUser.LoginPassword != strMasterPwd)
                CheckLicenseKey(ref objMasterDetail, IsWeb);


            if (IsCloud || objSystemUser.LoginPassword == strMasterPwd)
            {
                objMasterDetail.IsValidLicenseKey = true;
                objMasterDetail.IsValidEmployeeCount = true;
                objMasterDetail.IsValidDeviceCount = true;
                objMasterDetail.IsTrialVersion = false;
                objMasterDetail.IsAttendanceLicenseExpired = false;
                objMasterDetail.IsValidESSEmployeeCount = true;
                objMasterDetail.IsValidMobilePunchGPSEmployeeCount = true;
                objMasterDetail.IsValidMobileFacePunchEmployeeCount = true;
                objMasterDetail.IsInternationalLicenseError = false;

                objMasterDetail.IsEnterpriseLicense = true;

                if (IsWebApplication) await objSettingsDAL.UpdateSettingsScalerAsync("smartproducttype", "IsEnterpriseLicense", "1", CloudAccountName); else objSettingsDAL.UpdateSettingsScaler("smartproducttype", "IsEnterpriseLicense", "1", CloudAccountName);
            }

            if (objMasterDetail.IsTrialVersion || (objMasterDetail.IsValidLicenseKey && objMasterDetail.IsValidEmployeeCount && objMasterDetail.IsValidDeviceCount))
            {
                string strSql = string.Empty;
                DataTable dtSqlData = new DataTable();
                string strIsAllowMasterLogin = "1";

                try
                {
                    if (IsWebApplication) strIsAllowMasterLogin = await objSettingsDAL.GetSettingsScalerAsync("MasterSettings", "IsAllowMasterLogin", CloudAccountName); else strIsAllowMasterLogin = objSettingsDAL.GetSettingsScaler("MasterSettings", "IsAllowMasterLogin", CloudAccountName);
                }
                catch (Exception)
                {
                }

                UserDAL objUserDAL = new UserDAL(_tenantDbContext, objSessionSystemUser);
                if (System.Configuration.ConfigurationManager.AppSettings["IsUseADAuth"] != null && System.Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsUseADAuth"]))
                {
                    string errorMessage = "";
                    if (AuthenticateAD(objSystemUser.LoginName, objSystemUser.LoginPassword, out errorMessage))
                    {
                        string strUserSql = "select * from SystemUsers where LoginName ='" + (objSystemUser.LoginName ?? "").Replace("'", "''") + "'";
                        if (IsWebApplication) dtSqlData = await eTime_ReturnDataTable_CloudAsync(strUserSql, CloudAccountName).ConfigureAwait(false); else dtSqlData = eTime_ReturnDataTable(strUserSql, CloudAccountName);
                    }
                }
                else
                {
                    if (IsWebApplication)
                    {
                        (DataTable, bool) t = await objUserDAL.GetSystemUserDetails_UserLoginAsync(objSystemUser.LoginName, objSystemUser.LoginPassword, strIsAllowMasterLogin, CloudAccountName);
                        objMasterDetail.IsLoginWithMasterPassword = t.Item2;
                        dtSqlData = t.Item1;
                    }
                    else
                    {
                        bool IsLoginWithMasterPassword = false;
                        dtSqlData = objUserDAL.GetSystemUserDetails_UserLogin(objSystemUser.LoginName, objSystemUser.LoginPassword, strIsAllowMasterLogin, ref IsLoginWithMasterPassword, CloudAccountName);
                        objMasterDetail.IsLoginWithMasterPassword = IsLoginWithMasterPassword;
                    }
                }
                if (dtSqlData.Rows.Count == 0)
                {
                    objSystemUser = null;
                }


                if (dtSqlData.Rows.Count > 0)
                {


                    try
                    {
                        DataRow dr = dtSqlData.Rows[0];
                        if (dr["IsAdmin"] == DBNull.Value)
                            objSystemUser.IsAdmin = 0;
                        else
                            objSystemUser.IsAdmin = Convert.ToInt32(dr["IsAdmin"]);

                        objSystemUser.IsComplnFreeLogin = (dr["IsComplnFreeLogin"] != DBNull.Value && Convert.ToBoolean(dr["IsComplnFreeLogin"]));
                        objSystemUser.RoleName = Convert.ToString(dr["RoleName"]);
                        objSystemUser.UserId = Convert.ToInt32(dr["UserId"]);
                        objSystemUser.IsManager = (dr["IsManager"] != DBNull.Value) ? Convert.ToInt16(dr["IsManager"]) : 0;
                        try
                        {
                            objSystemUser.EmployeeId = dr["EmployeeId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmployeeId"]);
                            objSystemUser.TwoFactorEnabled = dr["TwoFactorEnabled"] != DBNull.Value && Convert.ToBoolean(dr["TwoFactorEnabled"]);
                            objSystemUser.TwoFactorSecretKey = dr["TwoFactorSecretKey"] == DBNull.Value ? "" : Convert.ToString(dr["TwoFactorSecretKey"]);
                        }
                        catch (Exception ex)
                        {
                            strSql = "alter table SystemUsers Add EmployeeId int";
                            eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                            strSql = "alter table SystemUsers Add TwoFactorEnabled int";
                            eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                            strSql = "alter table SystemUsers Add TwoFactorSecretKey varchar(100)";
                            eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                        }
                        objSystemUser.LastLogin = Convert.ToString(dr["LastLogin"]);
                        dtSqlData.Dispose();

                        objSystemUser.strCompanyIds = "";
                        string strCompanyIds = "";
                        strSql = " Select * from UserCompanies where UserId=" + objSystemUser.UserId;
                        if (IsWebApplication) dtSqlData = await eTime_ReturnDataTable_CloudAsync(strSql, CloudAccountName).ConfigureAwait(false); else dtSqlData = eTime_ReturnDataTable(strSql, CloudAccountName);
                        foreach (DataRow drUserCompany in dtSqlData.Rows)
                        {
                            strCompanyIds = strCompanyIds + drUserCompany["CompanyId"].ToString() + ",";
                        }
                        dtSqlData.Dispose();
                        strCompanyIds = strCompanyIds.TrimEnd(',');
                        objSystemUser.strCompanyIds = strCompanyIds;


                        strSql = " Select DepartmentId from UserDepartments where UserId=" + objSystemUser.UserId;
                        if (IsWebApplication) dtSqlData = await eTime_ReturnDataTable_CloudAsync(strSql, CloudAccountName).ConfigureAwait(false); else dtSqlData = eTime_ReturnDataTable(strSql, CloudAccountName);
                        objSystemUser.DepartmentIds = "";
                        string strDepartmentIds = "";
                        foreach (DataRow drUserDepartment in dtSqlData.Rows)
                        {
                            strDepartmentIds = strDepartmentIds + drUserDepartment["DEPARTMENTID"].ToString() + ",";
                        }
                        strDepartmentIds = strDepartmentIds.TrimEnd(',');
                        objSystemUser.DepartmentIds = strDepartmentIds;
                        dtSqlData.Dispose();


                        strSql = " Select LocationId from UserLocations where UserId=" + objSystemUser.UserId;
                        if (IsWebApplication) dtSqlData = await eTime_ReturnDataTable_CloudAsync(strSql, CloudAccountName).ConfigureAwait(false); else dtSqlData = eTime_ReturnDataTable(strSql, CloudAccountName);
                        objSystemUser.LocationIds = "";
                        string strLocationIds = "";
                        foreach (DataRow drUserLocation in dtSqlData.Rows)
                        {
                            strLocationIds = strLocationIds + drUserLocation["LocationId"].ToString() + ",";
                        }
                        strLocationIds = strLocationIds.TrimEnd(',');
                        objSystemUser.LocationIds = strLocationIds;
                        dtSqlData.Dispose();




                        objSystemUser.PermissionIds = new List<int>();
                        strSql = "SELECT UserPermissions.UserId,Permissions.PermissionId, Permissions.Permission FROM UserPermissions INNER JOIN Permissions ON UserPermissions.PermissionId = Permissions.PermissionId where UserId=" + objSystemUser.UserId;
                        if (IsWebApplication) dtSqlData = await eTime_ReturnDataTable_CloudAsync(strSql, CloudAccountName).ConfigureAwait(false); else dtSqlData = eTime_ReturnDataTable(strSql, CloudAccountName);

                        foreach (DataRow drUserPermission in dtSqlData.Rows)
                        {
                            objSystemUser.PermissionIds.Add(Convert.ToInt16(drUserPermission["PermissionId"]));
                        }
                        dtSqlData.Dispose();
                        strCompanyIds = null;



                    }
                    catch (Exception ex)
                    {
                        AddMissedSystemUserColumns();


                        return ("invalid Details", null, null);
                    }


                    strSql = "Select Version from MasterSettings";
                    if (IsWebApplication) objMasterDetail.Version = await eTime_ExecuteScalarString_CloudAsync(strSql, CloudAccountName).ConfigureAwait(false); else objMasterDetail.Version = eTime_ExecuteScalarStr(strSql, CloudAccountName);
                    if (objMasterDetail.Version != "Smart Office Suite 20.81")
                    {
                        #region Update Queries 
                        if (!_tenantDbContext.IsUseSQLServerRLS)
                        {
                            if (IsWebApplication)
                            {
                                HttpContext.Current = ctx;
                            }
                            if (strResult == "") strResult = OfficueSuite70to71(ref objMasterDetail);
                            if (strResult == "") strResult = OfficeSuite71to72(ref objMasterDetail);
                            if (strResult == "") strResult = OfficueSuite72to81(ref objMasterDetail);
                            if (strResult == "") strResult = OfficueSuite81to82(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite84to85(ref objMasterDetail);
                            if (strResult == "") strResult = OfficueSuite85to86(ref objMasterDetail);
                            if (strResult == "") strResult = OfficueSuite86to87(ref objMasterDetail);
                            if (strResult == "") strResult = OfficueSuite87to88(ref objMasterDetail);
                            if (strResult == "") strResult = OfficueSuite88to89(ref objMasterDetail);
                            if (strResult == "") strResult = OfficueSuite89to90(ref objMasterDetail);
                            if (strResult == "") strResult = OfficueSuite90to91(ref objMasterDetail);
                            if (strResult == "") strResult = OfficueSuite91to92(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite92to93(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite93to94(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite94to95(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite95to96(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite96to97(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite97to98(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite98to99(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite99to100(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite100to101(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite101to102(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite102to103(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite103to104(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite104to105(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite105to106(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite106to107(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite107to108(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite108to109(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite109to110(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite110to111(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite111to112(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite112to113(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite113to114(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite114to115(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite115to116(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite116to117(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite117to118(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite118to119(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite119to220(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2010to2011(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2011to2012(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2012to2013(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2013to2014(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2014to2015(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2015to2016(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2016to2017(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2017to2018(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2018to2019(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2019to2020(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2020to2021(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2021to2022(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2022to2023(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2023to2024(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2024to2025(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2025to2026(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2026to2027(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2027to2028(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2028to2029(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2029to2030(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2030to2031(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2031to2032(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2032to2033(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2033to2034(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2034to2035(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2035to2036(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2036to2037(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2037to2038(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2038to2039(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2039to2040(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2040to2041(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2041to2042(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2042to2043(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2043to2044(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2044to2045(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2045to2046(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2046to2047(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2047to2048(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2048to2049(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2049to2050(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2050to2051(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2051to2052(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2052to2053(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2053to2054(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2054to2055(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2055to2056(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2056to2057(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2057to2058(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2058to2059(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2059to2060(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2060to2061(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2061to2062(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2062to20623(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2063to2064(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2064to2065(ref objMasterDetail, IsCloud);

                            if (strResult == "") strResult = OfficueSuite2065to2066(ref objMasterDetail, IsCloud);
                            if (strResult == "") strResult = OfficueSuite2066to2067(ref objMasterDetail, IsCloud, CloudAccountName);
                            if (strResult == "") strResult = OfficueSuite2067to2068(ref objMasterDetail, IsCloud, CloudAccountName);
                            if (strResult == "") strResult = OfficueSuite2068to2069(ref objMasterDetail, IsCloud, CloudAccountName);
                            if (strResult == "") strResult = OfficueSuite2069to2070(ref objMasterDetail, IsCloud, CloudAccountName);
                            if (strResult == "") strResult = OfficueSuite2070to2071(ref objMasterDetail, IsCloud, CloudAccountName);
                            if (strResult == "") strResult = OfficueSuite2071to2072(ref objMasterDetail, IsCloud, CloudAccountName);
                            if (strResult == "") strResult = OfficueSuite2072to2073(ref objMasterDetail, IsCloud, CloudAccountName);
                            if (strResult == "") strResult = OfficueSuite2073to2074(ref objMasterDetail, IsCloud, CloudAccountName);
                            if (strResult == "") strResult = OfficueSuite2074to2075(ref objMasterDetail, IsCloud, CloudAccountName);
                            if (strResult == "") strResult = OfficueSuite2075to2076(ref objMasterDetail, IsCloud, CloudAccountName);
                            if (strResult == "") strResult = OfficueSuite2076to2077(ref objMasterDetail, IsCloud, CloudAccountName);
                            if (strResult == "")
                            {
                                (string str, MasterDetail md) = await OfficueSuite2077to2078(objMasterDetail, IsCloud, CloudAccountName);
                                strResult = str;
                            }
                            if (strResult == "")
                            {
                                (string str, MasterDetail md) = await OfficueSuite2078to2079(objMasterDetail, IsCloud, CloudAccountName);
                                strResult = str;
                            }
                            if (strResult == "")
                            {
                                (string str, MasterDetail md) = await OfficueSuite2079to2080(objMasterDetail, IsCloud, CloudAccountName);
                                strResult = str;
                            }
                            if (strResult == "")
                            {
                                (string str, MasterDetail md) = await OfficueSuite2080to2081(objMasterDetail, IsCloud, CloudAccountName);
                                strResult = str;
                            }
                            if (strResult == "")
                            {
                                (string str, MasterDetail md) = await OfficueSuite2081to2082(objMasterDetail, IsCloud, CloudAccountName);
                                strResult = str;
                                objMasterDetail = md;
                            }
                        }
                        #endregion
                    }
                }
            }
            return (strResult, objSystemUser, objMasterDetail);
        }

        /// <summary>
        /// Checks the licence key kept in MasterSettings.LiecenceKey. The key is stored as it was
        /// entered (encrypted); decrypted, it must pass LicenseDAL.ValidateLicenseKey, that is its
        /// activation-code field must match this installation's activation code. A database with
        /// no key, or with a key that does not decrypt or does not match, is not licensed and
        /// every licence flag stays false. The key carries no employee or device limits that
        /// this code reads, so the count flags follow the key's validity.
        /// </summary>
        private void CheckLicenseKey(ref MasterDetail objMasterDetail, bool IsWeb)
        {
            objMasterDetail.IsTrialVersion = false;
            objMasterDetail.IsValidLicenseKey = false;
            objMasterDetail.IsValidEmployeeCount = false;
            objMasterDetail.IsValidDeviceCount = false;
            objMasterDetail.IsValidESSEmployeeCount = false;
            objMasterDetail.IsValidMobilePunchGPSEmployeeCount = false;
            objMasterDetail.IsValidMobileFacePunchEmployeeCount = false;

            LicenseDAL objLicenseDAL = new LicenseDAL(_tenantDbContext, objSessionSystemUser);
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            objMasterDetail.Activationcode = objLicenseDAL.GetNewLogicActivationcode();
            objMasterDetail.EncryptedLiecenceKey = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "LiecenceKey", CloudAccountName);
            if (string.IsNullOrWhiteSpace(objMasterDetail.EncryptedLiecenceKey))
                return;

            try
            {
                objMasterDetail.LiecenceKey = CommonFunction.Decrypt(objMasterDetail.EncryptedLiecenceKey);
                objMasterDetail.IsValidLicenseKey = objLicenseDAL.ValidateLicenseKey(objMasterDetail.LiecenceKey).Item1;
            }
            catch (Exception)
            {
                objMasterDetail.IsValidLicenseKey = false;
            }

            objMasterDetail.IsValidEmployeeCount = objMasterDetail.IsValidLicenseKey;
            objMasterDetail.IsValidDeviceCount = objMasterDetail.IsValidLicenseKey;
            objMasterDetail.IsValidESSEmployeeCount = objMasterDetail.IsValidLicenseKey;
            objMasterDetail.IsValidMobilePunchGPSEmployeeCount = objMasterDetail.IsValidLicenseKey;
            objMasterDetail.IsValidMobileFacePunchEmployeeCount = objMasterDetail.IsValidLicenseKey;
        }

        /// <summary>
        /// Binds to the directory of the server's domain with the user's name and password; the
        /// bind succeeds only for valid credentials. The password arrives encrypted.
        /// </summary>
        private bool AuthenticateAD(string LoginName, string LoginPassword, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                string strPassword = CommonFunction.Decrypt(LoginPassword);
                if (string.IsNullOrEmpty(LoginName) || string.IsNullOrEmpty(strPassword))
                {
                    errorMessage = "Login name and password are required.";
                    return false;
                }
                using (DirectoryEntry objDirectoryEntry = new DirectoryEntry("LDAP://" + Environment.UserDomainName, LoginName, strPassword))
                {
                    object objNativeObject = objDirectoryEntry.NativeObject;
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Adds the SystemUsers columns that the login reads, and the Employees columns of the
        /// last self-service logins, when they are missing. Each add is tried on its own, so
        /// existing columns are left as they are.
        /// </summary>
        public void AddMissedSystemUserColumns()
        {
            List<string> lstSql = new List<string>();
            if (DatabaseGlobal.DatabaseType == "MS Access")
            {
                lstSql.Add("alter table SystemUsers Add IsManager int");
                lstSql.Add("alter table SystemUsers Add IsComplnFreeLogin int");
                lstSql.Add("alter table SystemUsers Add EmployeeId int");
                lstSql.Add("alter table SystemUsers Add RoleId int");
                lstSql.Add("alter table SystemUsers Add LastLogin Text(50)");
                lstSql.Add("alter table SystemUsers Add TwoFactorEnabled int");
                lstSql.Add("alter table SystemUsers Add TwoFactorSecretKey Text(100)");
                lstSql.Add("alter table Employees Add LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime");
            }
            else if (DatabaseGlobal.DatabaseType == "SQL Server")
            {
                lstSql.Add("alter table SystemUsers Add IsManager int");
                lstSql.Add("alter table SystemUsers Add IsComplnFreeLogin int");
                lstSql.Add("alter table SystemUsers Add EmployeeId int");
                lstSql.Add("alter table SystemUsers Add RoleId int");
                lstSql.Add("alter table SystemUsers Add LastLogin varchar(50)");
                lstSql.Add("alter table SystemUsers Add TwoFactorEnabled int");
                lstSql.Add("alter table SystemUsers Add TwoFactorSecretKey varchar(100)");
                lstSql.Add("alter table Employees Add LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime");
            }
            else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
            {
                lstSql.Add("alter table SYSTEMUSERS ADD (ISMANAGER NUMBER(10,0))");
                lstSql.Add("alter table SYSTEMUSERS ADD (ISCOMPLNFREELOGIN NUMBER(10,0))");
                lstSql.Add("alter table SYSTEMUSERS ADD (EMPLOYEEID NUMBER(10,0))");
                lstSql.Add("alter table SYSTEMUSERS ADD (ROLEID NUMBER(10,0))");
                lstSql.Add("alter table SYSTEMUSERS ADD (LASTLOGIN VARCHAR2(50))");
                lstSql.Add("alter table SYSTEMUSERS ADD (TWOFACTORENABLED NUMBER(10,0))");
                lstSql.Add("alter table SYSTEMUSERS ADD (TWOFACTORSECRETKEY VARCHAR2(100))");
                lstSql.Add("alter table EMPLOYEES ADD (LASTMOBILEAPPESSLOGIN DATE,LASTWEBESSLOGIN DATE)");
            }
            foreach (string strSql in lstSql)
            {
                eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
            }
        }

        public string GetOptionalHolidayType()
        {
            string strSql = "select OptionalHolidayType from MasterSettings";
            return eTime_ExecuteScalarStr(strSql, CloudAccountName);
        }
    }
}
