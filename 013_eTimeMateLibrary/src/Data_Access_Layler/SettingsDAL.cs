/*
 * Reads and writes tenant-wide settings for a time, attendance and payroll application. These
 * cover system leave types, ESS and mobile menu visibility, payslip records, master API details
 * and logo images, plus account records kept in a separate multi-domain database. Most methods
 * build a SQL string and hand it to the base class helpers (eTime_ExecuteNonQuery, the
 * eTime_ExecuteScalar variants, eTime_FillDataTable), which run against the tenant given to the
 * constructor; text inputs usually have single quotes doubled first. The account methods instead
 * open their own SqlConnection on the static DatabaseGlobal.MultiDomainConnectionString, so
 * SetMultiDomainConnectionString has to run before them. Several methods come in sync and async
 * pairs that send the same SQL.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net.Mail;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Drawing;
using System.Threading.Tasks;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : DatabaseGlobal
    {
        /// <summary>
        /// Tenant context, also passed to the base class; the logo paths and the extra DAL objects
        /// created in CheckAndUpdateRepositaory and UpdateSettings are built from it.
        /// </summary>
        readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user, forwarded unchanged to the SettingsDAL and AttendanceLogDAL instances this
        /// class creates for its own work.
        /// </summary>
        readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        public bool IsShowDataCollectorServiceLogs = true;
        /// <summary>
        /// Both arguments may be omitted and are stored as given, so any method that dereferences
        /// _tenantDbContext directly, such as UpdateLogoImageSize, needs a non-null tenant.
        /// </summary>
        public SettingsDAL(TenantDbContext tenant = null, eTimeMate_Library.ClassObj.SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// Looks up one leave type id per flag column, one scalar query each. Items come back in
        /// the fixed order IsRHOLeave, IsCoffLeave, IsCLLeave, IsPLLeave, IsSLLeave, so Item2 is
        /// the IsCoffLeave id and Item5 the IsSLLeave id; callers must read by that position.
        /// </summary>
        public Tuple<int, int, int, int, int> GetAllSystemDefinedLeaveTypeIds()
        {
            string str;
            int RHLeaveTypeId = 0;
            int COLeaveTypeId = 0;
            int CLLeaveTypeId = 0;
            int PLLeaveTypeId = 0;
            int SLLeaveTypeId = 0;

            str = "Select LeaveTypeId from LeaveTypes where IsRHOLeave=1";
            RHLeaveTypeId = eTime_ExecuteScalarInt(str, "");

            str = "Select LeaveTypeId from LeaveTypes where IsCoffLeave=1";
            COLeaveTypeId = eTime_ExecuteScalarInt(str, "");

            str = "Select LeaveTypeId from LeaveTypes where IsCLLeave=1";
            CLLeaveTypeId = eTime_ExecuteScalarInt(str, "");

            str = "Select LeaveTypeId from LeaveTypes where IsPLLeave=1";
            PLLeaveTypeId = eTime_ExecuteScalarInt(str, "");

            str = "Select LeaveTypeId from LeaveTypes where IsSLLeave=1";
            SLLeaveTypeId = eTime_ExecuteScalarInt(str, "");
            return Tuple.Create(RHLeaveTypeId, COLeaveTypeId, CLLeaveTypeId, PLLeaveTypeId, SLLeaveTypeId);
        }

        /// <summary>
        /// Reads the is_enabled bit of the SQL Server security policy named TenantSecurityPolicy
        /// from the sys.security_policies catalog view, on the connection the base class holds for
        /// this DAL.
        /// </summary>
        public bool IsTenantSecurityPolicyEnabled(TenantDbContext objTenantDbContext)
        {
            string str;
            bool retVal;
            str = "SELECT is_enabled FROM sys.security_policies WHERE name = 'TenantSecurityPolicy'";
            retVal = eTime_ExecuteScalarbool(str, "");
            return retVal;
        }
        /// <summary>
        /// Async counterpart of IsTenantSecurityPolicyEnabled; sends the same catalog query and
        /// awaits the scalar helper.
        /// </summary>
        public async Task<bool> IsTenantSecurityPolicyEnabledAsync(TenantDbContext objTenantDbContext)
        {
            string str;
            bool retVal;
            str = "SELECT is_enabled FROM sys.security_policies WHERE name = 'TenantSecurityPolicy'";
            retVal = await eTime_ExecuteScalarboolAsync(str, "");
            return retVal;
        }
        #region COMMON SETTINGS METHODS  
        /// <summary>
        /// Produces the payslip and report logo files from one source image, both resized to 183x76
        /// pixels. With IsCheckReportLogoExists the work is skipped once ReportLogo.jpg exists.
        /// With IsUsePayslipLogo the source is the existing PayslipLogo.jpg, which is then
        /// overwritten by its own resized copy.
        /// </summary>
        public void UpdateLogoImageSize(bool IsCheckReportLogoExists = false, bool IsUsePayslipLogo = false)
        {
            ///This Method is responislbe to Save the Logo Image in different sizes 
            ///so that in future if we required any resized image , user doesn't need to upload again
            var originalFilePath = AppDomain.CurrentDomain.BaseDirectory + @"\Company Logos\" + _tenantDbContext.DatabaseName + @"\UploadedLogo.jpg";
            // Cloud deployments keep one folder per tenant database under Company Logos, so
            // tenants never share logo files.
            var PayslipLogoPath = AppDomain.CurrentDomain.BaseDirectory + @"\Company Logos\" + _tenantDbContext.DatabaseName + @"\PayslipLogo.jpg";
            var ReportLogoPath = AppDomain.CurrentDomain.BaseDirectory + @"\Company Logos\" + _tenantDbContext.DatabaseName + @"\ReportLogo.jpg";
            // Non-cloud installs use one shared Company Logos folder and replace the tenant paths
            // just built. Those paths were still built from _tenantDbContext, so a null tenant
            // throws even here.
            if (!IsCloudApp)
            {
                originalFilePath = AppDomain.CurrentDomain.BaseDirectory + @"\Company Logos\UploadedLogo.jpg";
                PayslipLogoPath = AppDomain.CurrentDomain.BaseDirectory + @"\Company Logos\PayslipLogo.jpg";
                ReportLogoPath = AppDomain.CurrentDomain.BaseDirectory + @"\Company Logos\ReportLogo.jpg";
            }
            // Allows lazy creation of the report logo: if it is already on disk, nothing is
            // regenerated or overwritten.
            if (IsCheckReportLogoExists == true && File.Exists(ReportLogoPath))
            {
                return;
            }
            if (IsUsePayslipLogo)
            {
                // Only the file name changes, so the source stays in the output folder; for
                // example ...\Company Logos\UploadedLogo.jpg becomes ...\Company
                // Logos\PayslipLogo.jpg.
                originalFilePath = originalFilePath.Replace("UploadedLogo", "PayslipLogo");
            }
            // Reading the source throws if the file is missing. The bytes are loaded into memory,
            // so the file is not kept locked while the outputs are written.
            using (var image = new Bitmap(new MemoryStream(File.ReadAllBytes(originalFilePath))))
            {
                // A separate Bitmap copy is made for each resize, and each copy is disposed
                // together with its resized output.
                using (var newImage = new Bitmap(image))
                {
                    using (var thumb = CommonFunction.ResizeImage(newImage, new Size(183, 76)))
                    {
                        thumb.Save(PayslipLogoPath);
                    }

                }
                // The report logo uses the same 183x76 size as the payslip logo, so both saved
                // files have identical dimensions.
                using (var newImage = new Bitmap(image))
                {
                    using (var ReportThumb = CommonFunction.ResizeImage(newImage, new Size(183, 76)))
                    {
                        ReportThumb.Save(ReportLogoPath);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a one-row dashboard table. The first query supplies Eligible and Completed, and
        /// four more columns are added and filled by scalar queries. An aggregate query without
        /// GROUP BY always returns exactly one row, which is why Rows[0] can be written without a
        /// check.
        /// </summary>
        public async Task<DataTable> GetMasterSettingsDataTableAsync(string CloudAccountName)
        {
            DataTable objMasterSettingsDataTable = new DataTable();
            // Both counts are distinct active employees with a salary row for the current month.
            // The month text is the abbreviated month name, a hyphen and the four-digit year, in
            // the server's current culture.
            string str = "Select Count(distinct PS.EmployeeId) Eligible,count(distinct PS.EmployeeId) Completed from Proll_Salary PS left outer join Employees E on PS.EmployeeId = E.EmployeeId where PS.Month='" + DateTime.Now.ToString("MMM-yyyy") + "' and E.IsActive = 1";
            await eTime_FillDataTableAsync(str, "", objMasterSettingsDataTable, "");


            // The result is stored under TotalEmployees. It is the number of active employees
            // whose user code appears as PersonId in today's DeviceLog entries; the SQL alias
            // TotalIssues is not used because the value goes into the new column.
            str = "select Count(distinct em.EmployeeId) TotalIssues from Employees em inner join Users u on em.UserId=u.UserId inner join DeviceLog dl on u.UserCode=dl.PersonId where convert(date,LogDateTime) = convert(date,GetDate()) AND em.IsActive=1";
            objMasterSettingsDataTable.Columns.Add("TotalEmployees", System.Type.GetType("System.String"));
            objMasterSettingsDataTable.Rows[0]["TotalEmployees"] = await eTime_ExecuteScalarStrAsync(str, "");

            // OpenLogsToday counts active employees whose attendance row for today has an in-time,
            // no out-time and status code id 2.
            str = "select Count(distinct AL.EmployeeId) TotalIssues from AttendanceLogs AL inner join Employees E on E.EmployeeId=AL.EmployeeId where AL.AttendanceDate = convert(date,GetDate()) and AL.InTime is not null and AL.OutTime is null and AL.AttendanceStatusCodeId=2 and E.IsActive = 1";
            objMasterSettingsDataTable.Columns.Add("OpenLogsToday", System.Type.GetType("System.String"));
            objMasterSettingsDataTable.Rows[0]["OpenLogsToday"] = await eTime_ExecuteScalarStrAsync(str, "");

            // AbsentToday counts distinct employees with status code id 4 for today; this query
            // applies no IsActive filter.
            str = "select count(distinct EmployeeId) AbsentToday from AttendanceLogs where AttendanceStatusCodeId=4 and AttendanceDate= convert(date,GetDate())";
            objMasterSettingsDataTable.Columns.Add("AbsentToday", System.Type.GetType("System.String"));
            objMasterSettingsDataTable.Rows[0]["AbsentToday"] = await eTime_ExecuteScalarStrAsync(str, "");

            // Counts employees that are inactive but not deleted, read WITH (NOLOCK), so
            // uncommitted rows may be included. The column is typed int, and Convert.ToInt32 turns
            // the returned text into a number.
            str = "select COUNT(*) FROM dbo.Employees WITH (NOLOCK) WHERE Deleted =0 AND IsActive=0";
            objMasterSettingsDataTable.Columns.Add("InActiveUserCount", typeof(int));
            objMasterSettingsDataTable.Rows[0]["InActiveUserCount"] = Convert.ToInt32(await eTime_ExecuteScalarStrAsync(str, ""));
            return objMasterSettingsDataTable;
        }


        /// <summary>
        /// Replaces a payslip record. The row for this employee, month and combination of the four
        /// payslip-type flags is deleted, then inserted again, so repeated calls leave one row per
        /// combination carrying the latest PayslipName and LastModifiedOn. Null text inputs become
        /// empty strings.
        /// </summary>
        public void AddEditPaylip(int EmployeeId, string PayrollMonth, string PayslipName, string LastModifiedBy, int IsSalaryPayslip, int IsReimbrusmentPayslip, int IsExpenseClaimPayslip, int IsFinalSettlementPayslip)
        {
            string str;
            PayrollMonth = (PayrollMonth ?? "").Replace("'", "''");
            PayslipName = (PayslipName ?? "").Replace("'", "''");
            LastModifiedBy = (LastModifiedBy ?? "").Replace("'", "''");
            // The delete has to come before the insert; in the reverse order the row just written
            // would be removed.
            str = string.Format(@"Delete from     Proll_EmployeePayslips WHERE EmployeeId={0} and PayrollMonth='{1}' and IsSalaryPayslip={2} and IsReimbrusmentPayslip={3} and IsExpenseClaimPayslip={4} and IsFinalSettlementPayslip={5}", EmployeeId, PayrollMonth, IsSalaryPayslip, IsReimbrusmentPayslip, IsExpenseClaimPayslip, IsFinalSettlementPayslip);
            eTime_ExecuteNonQuery(str, "");
            // LastModifiedOn is the server's local clock, formatted as yyyy-MM-dd HH:mm:ss and
            // embedded as a string literal.
            str = "INSERT INTO Proll_EmployeePayslips (EmployeeId, PayrollMonth, PayslipName, LastModifiedBy, IsSalaryPayslip, IsReimbrusmentPayslip, IsExpenseClaimPayslip, IsFinalSettlementPayslip, LastModifiedOn) " +
                String.Format(@"VALUES ({0}, '{1}', '{2}', '{3}', {4}, {5}, {6}, {7}, '{8:yyyy-MM-dd HH:mm:ss}')", EmployeeId, PayrollMonth, PayslipName, LastModifiedBy, IsSalaryPayslip, IsReimbrusmentPayslip, IsExpenseClaimPayslip, IsFinalSettlementPayslip, DateTime.Now);
            eTime_ExecuteNonQuery(str, "");
        }
        /// <summary>
        /// Deletes by employee and payslip name across all months and payslip types; EmployeeId is
        /// compared as a quoted string.
        /// </summary>
        public void DeletePaylip(string EmployeeId, string PayslipName)
        {
            string str;
            str = @"Delete from     Proll_EmployeePayslips WHERE EmployeeId='" + (EmployeeId ?? "").Replace("'", "''") + "' and PayslipName='" + (PayslipName ?? "").Replace("'", "''") + "'";
            eTime_ExecuteNonQuery(str, "");
        }

        /// <summary>
        /// top 1 1 returns a single 1 when any matching row exists and no row otherwise; the base
        /// helper turns that into the bool.
        /// </summary>
        public bool IsPaylipExists(string EmployeeId, string PayslipName)
        {
            string str;
            str = @"select top 1 1 from     Proll_EmployeePayslips WHERE EmployeeId='" + (EmployeeId ?? "").Replace("'", "''") + "' and PayslipName='" + (PayslipName ?? "").Replace("'", "''") + "'";
            return eTime_ExecuteScalarbool(str, "");
        }


        /// <summary>
        /// Repairs the employee photo and document repository paths in MasterSettings. When a
        /// stored folder does not exist on this machine, the column is reset to a folder under the
        /// application base directory. The values are read through a second SettingsDAL on the same
        /// tenant and user, and the folders themselves are not created here.
        /// </summary>
        public void CheckAndUpdateRepositaory()
        {
            string strSQl = "";
            SettingsDAL myAppSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // Directory.Exists returns false for a null or empty path, so an unset repository is
            // reset as well.
            if (!System.IO.Directory.Exists(myAppSettingsDAL.GetSettingsScalerStr("MasterSettings", "EmployeePhotoRepository", "")))
            {
                // The UPDATE has no WHERE clause, so every MasterSettings row gets the new path.
                strSQl = "Update MasterSettings Set EmployeePhotoRepository='" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos'";
                eTime_ExecuteNonQuery(strSQl, "");
            }
            if (!System.IO.Directory.Exists(myAppSettingsDAL.GetSettingsScalerStr("MasterSettings", "EmployeeDocumentRepository", "")))
            {
                strSQl = "Update MasterSettings Set EmployeeDocumentRepository='" + AppDomain.CurrentDomain.BaseDirectory + "EmployeesDocuments'";
                eTime_ExecuteNonQuery(strSQl, "");
            }
        }
        /// <summary>
        /// Resets outgoing mail configuration to one fixed account. The table is truncated first,
        /// so earlier rows are lost and repeated calls never leave duplicates.
        /// </summary>
        public void SetPayrollMailSettings()
        {
            string strSQl = "";
            strSQl = "truncate table [MailDetails]";
            eTime_ExecuteNonQuery(strSQl, "");
            strSQl = "INSERT [dbo].[MailDetails] ( [email], [SMTPHost], [Port], [EnableSSL], [SMTPUserName], [SMTPPassword], [DisplayName]) VALUES ( N'payroll@payroll-mailer.example', N'smtp.gmail.com', N'25', 1, N'payroll@payroll-mailer.example', N'<SMTP_PASSWORD>', N'HR')";
            eTime_ExecuteNonQuery(strSQl, "");
        }
        #endregion

        #region Default Database Provider
        /// <summary>
        /// DatabaseType is static on DatabaseGlobal, so this changes the setting for every DAL in
        /// the process, not just this instance.
        /// </summary>
        public void SetDatabaseTypeSQLServer()
        {
            DatabaseGlobal.DatabaseType = "SQL Server";
        }
        #endregion

        /// <summary>
        /// Maps the boolean flags to 0/1 values and writes them to VisibleInvisibleOpESS and
        /// MobileMenu. Lite flags are inverted, so lite means hidden, while subscription flags map
        /// directly. For example, IsLiteAttendance=true with IsSubscribeForPayroll=true gives 0 for
        /// the attendance screens and 1 for the Payroll module rows. IsLitePayroll drives
        /// individual payroll screens, and IsSubscribeForPayroll drives the Payroll module rows.
        /// </summary>
        public void DisplayHideOption_ESS(bool IsLiteAttendance, bool IsLitePayroll, bool IsSubscribeForPayroll, bool IsSubscribeForSalesForce, bool IsSubscribeForHRMS, bool IsEnableEmployeeScreenCapture)
        {
            int IsVisibleAttendance = 0;
            int IsVisiblePayroll = 0;
            int IsVisibleSubscribePayroll = 0;
            int IsVisibleSubscribeSalesForce = 0;
            int IsVisibleHRMS = 0;
            if (!IsLiteAttendance)
            {
                IsVisibleAttendance = 1;
            }
            if (!IsLitePayroll)
            {
                IsVisiblePayroll = 1;
            }
            if (IsSubscribeForPayroll)
            {
                IsVisibleSubscribePayroll = 1;
            }
            if (IsSubscribeForSalesForce)
            {
                IsVisibleSubscribeSalesForce = 1;
            }
            if (IsSubscribeForHRMS)
            {
                IsVisibleHRMS = 1;
            }
            // Module-wide rows are written before the screen-level batches below, so a row matched
            // by both a module filter and a listed screen name ends up with the later,
            // screen-level value.
            string strSql = "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleSubscribePayroll.ToString() + " where ModuleName in('Payroll')";
            eTime_ExecuteNonQuery(strSql, "");
            strSql = "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleSubscribePayroll.ToString() + " where ScreenName in('IsShowPayroll')";
            eTime_ExecuteNonQuery(strSql, "");
            strSql = "update MobileMenu set isVisibleMobile=" + IsVisibleSubscribePayroll.ToString() + " where ModuleName in('Payroll')";
            eTime_ExecuteNonQuery(strSql, "");

            strSql = "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleHRMS.ToString() + " where ModuleName in('HRMS')";
            eTime_ExecuteNonQuery(strSql, "");
            strSql = "update MobileMenu set isVisibleMobile=" + IsVisibleHRMS.ToString() + " where ModuleName in('HRMS')";
            eTime_ExecuteNonQuery(strSql, "");


            strSql = "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleSubscribeSalesForce.ToString() + " where ModuleName in('SalesForce')";
            eTime_ExecuteNonQuery(strSql, "");
            strSql = "update MobileMenu set isVisibleMobile=" + IsVisibleSubscribeSalesForce.ToString() + " where ModuleName in('SalesForce')";
            eTime_ExecuteNonQuery(strSql, "");

            // Each batch joins several UPDATE statements with semicolons and sends them in one
            // eTime_ExecuteNonQuery call. Names must match the stored ScreenName text exactly; a
            // name that matches no row simply updates nothing.
            strSql = "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='ApplyCompOffGrant';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='ApplyCompOff';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='EmployeeDocumentManager';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='ManagerDetailsEmployeeCompOffAccrual';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='ShowCompanyDirectory';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='EmpLeaveEncash';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='EmployeeShiftAllowance';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='ManagerDetailsCompoffAccrual';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='MyEmployeeVisitApproval';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='MyEmployeeTimeSheet';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='MyReporteesShift';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='InitiateResignation';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='ApplyEmployeeShift';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisibleAttendance.ToString() + " where ScreenName='UploadLeaveDocument';";
            eTime_ExecuteNonQuery(strSql, "");

            // These screens follow IsLitePayroll through IsVisiblePayroll, not the payroll
            // subscription flag used above.
            strSql = "update VisibleInvisibleOpESS set IsVisible=" + IsVisiblePayroll.ToString() + " where ScreenName='ITStatement';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisiblePayroll.ToString() + " where ScreenName='ExpenseCaim';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisiblePayroll.ToString() + " where ScreenName='FBPClaim';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisiblePayroll.ToString() + " where ScreenName='EmployeeExpenseClaim';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisiblePayroll.ToString() + " where ScreenName='EmployeeTravelRequest';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisiblePayroll.ToString() + " where ScreenName='AdvanceExpenseClaim';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisiblePayroll.ToString() + " where ScreenName='EmployeeITDeclaration';" +
                "update VisibleInvisibleOpESS set IsVisible=" + IsVisiblePayroll.ToString() + " where ScreenName='EmployeeITProjection';";
            eTime_ExecuteNonQuery(strSql, "");

            // Mobile items are matched by SubCategory text. If an item is renamed in the table,
            // its update matches no rows and its visibility stops following the attendance flag.
            strSql = "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Apply Restricted Holiday';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Apply CompOff';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='CheckList';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Raise Ticket';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Helpdesk';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='OKR';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Employee Survery';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Trainings';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='My Trainings';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='My Broadcast Message';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Apply AttendanceOverride';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Reportee Survey';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Reportee Trainings';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Report';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Apply CompOff Grant';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='EmployeeDocumentManager';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='EmployeeVisit';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Myvisits';" +
                "update MobileMenu set isVisibleMobile=" + IsVisibleAttendance.ToString() + " where SubCategory='Visitor'";
            eTime_ExecuteNonQuery(strSql, "");

            // Payroll-related mobile items, also driven by IsVisiblePayroll.
            strSql = "update MobileMenu set isVisibleMobile=" + IsVisiblePayroll.ToString() + " where SubCategory='Manager Expense Claim';" +
               "update MobileMenu set isVisibleMobile=" + IsVisiblePayroll.ToString() + " where SubCategory='Manager View Travel Req';" +
               "update MobileMenu set isVisibleMobile=" + IsVisiblePayroll.ToString() + " where SubCategory='Payroll Advance';" +
                "update MobileMenu set isVisibleMobile=" + IsVisiblePayroll.ToString() + " where SubCategory='IT Statement';" +
                "update MobileMenu set isVisibleMobile=" + IsVisiblePayroll.ToString() + " where SubCategory='Expense Claim';" +
                "update MobileMenu set isVisibleMobile=" + IsVisiblePayroll.ToString() + " where SubCategory='Apply Expense Claim';" +
                "update MobileMenu set isVisibleMobile=" + IsVisiblePayroll.ToString() + " where SubCategory='FBP Claim';" +
                "update MobileMenu set isVisibleMobile=" + IsVisiblePayroll.ToString() + " where SubCategory='Apply FBP Claim';" +
                "update MobileMenu set isVisibleMobile=" + IsVisiblePayroll.ToString() + " where SubCategory='Apply Travel Req';" +
                "update MobileMenu set isVisibleMobile=" + IsVisiblePayroll.ToString() + " where SubCategory='View Travel Req';" +
                "update MobileMenu set isVisibleMobile=" + IsVisiblePayroll.ToString() + " where SubCategory='AdvanceExpenseClaim';";
            eTime_ExecuteNonQuery(strSql, "");
        }

        /// <summary>
        /// Saves a settings table from a column-to-value Hashtable, treating the table as holding a
        /// single row: if any row exists an UPDATE is generated, otherwise an INSERT.
        /// AttendanceLogDAL.UpdateAttendanceEntryForMasterChanges runs first, before the new values
        /// are written. The same success message is returned on every completed call.
        /// </summary>
        public string UpdateSettings(Hashtable objHashtable, string TableName)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();
            // TableName is concatenated into the SQL as is, so it has to be an actual table name.
            string strSql = "select 1 from " + TableName + "";
            if (eTime_ExecuteScalarbool(strSql, ""))
            {
                strSql = generateUpdateCommand(TableName, objHashtable, "");
            }
            else
            {
                strSql = generateInsertCommand(TableName, objHashtable);
            }

            eTime_ExecuteNonQuery(strSql, "");
            // For any TableName carrying this key, the value also becomes the YearlyLimit of the
            // leave type flagged IsRHOLeave. It takes effect from 1 January of the current year,
            // so a current year Y gives the text "Y-01-01".
            if (objHashtable["RestrictedHolidayLimit"] != null)
            {
                strSql = "Select LeaveTypeId from leavetypes where IsRHOLeave=1";
                int RestrictedHolidayLeaveTypeId = eTime_ExecuteScalarInt(strSql, "");
                string year = DateTime.Now.Year.ToString() + "-01-01";
                strSql = "Update LeaveTypes set YearlyLimit='" + objHashtable["RestrictedHolidayLimit"].ToString().Replace("'", "''") + "',LeaveTypeEffFrom='" + year + "' where LeaveTypeId=" + RestrictedHolidayLeaveTypeId;
                eTime_ExecuteNonQuery(strSql, "");
            }
            // This applies only for MasterSettings with both times present: the shift with ShiftId
            // 2 gets the new begin and end times. If either key is missing, neither time is
            // written.
            if (TableName.Equals("MasterSettings") && objHashtable["ShiftBeginTime"] != null && objHashtable["ShiftEndTime"] != null)
            {
                strSql = "Update Shifts set BeginTime='" + objHashtable["ShiftBeginTime"].ToString().Replace("'", "''") + "',EndTime='" + objHashtable["ShiftEndTime"].ToString().Replace("'", "''") + "' where ShiftId=2";
                eTime_ExecuteNonQuery(strSql, "");
            }
            return "Details Updated Successfully.";
        }
        /// <summary>
        /// Looks for a database with this exact name in sys.databases whose state is 0, which SQL
        /// Server uses for ONLINE; databases in any other state do not match.
        /// </summary>
        public bool IsDatabaseExists(string CompanyName)
        {
            string strSql = "Select 1 from sys.databases where name='" + (CompanyName ?? "").Replace("'", "''") + "' and  state=0";
            return eTime_ExecuteScalarbool(strSql, "");

        }


        #region ESS
        /// <summary>
        /// Whether the ESS option ScreenName (a row of VisibleInvisibleOpESS) is switched on;
        /// false when the option does not exist.
        /// </summary>
        public bool LoadVisibleInvisibleOption(string ScreenName)
        {
            // MAX combines every row with this screen name. Rows with IsVisible 0 and 1 give 1,
            // hence true; the result is false only when all matching rows are 0. The name is bound
            // as a parameter, not concatenated.
            return eTime_ExecuteScalarInt_Parameterize("select max(IsVisible) from VisibleInvisibleOpESS where ScreenName=@ScreenName", "", ("@ScreenName", ScreenName ?? "")) > 0;
        }

        /// <summary>
        /// Visibility of one screen name within one category; both are compared as quoted text
        /// against their columns.
        /// </summary>
        public bool IsESSOptionVisible(string ScreenName, string CategoryId)
        {
            bool IsVisible;
            string strSql = "Select IsVisible from VisibleInvisibleOpESS where ScreenName='" + (ScreenName ?? "").Replace("'", "''") + "' and CategoryId='" + (CategoryId ?? "").Replace("'", "''") + "'";
            IsVisible = eTime_ExecuteScalarbool(strSql, "");
            return IsVisible;

        }

        /// <summary>
        /// Checks one mobile menu item for a category. A null, empty or whitespace CategoryId falls
        /// back to the rows stored with CategoryId '0'.
        /// </summary>
        public bool IsESSOptionVisibleMobileMenu(string Category, string SubCategory, string CategoryId)
        {
            bool IsVisibleMobile;
            Category = (Category ?? "").Replace("'", "''");
            SubCategory = (SubCategory ?? "").Replace("'", "''");
            if (!string.IsNullOrWhiteSpace(CategoryId))
            {
                string strSql = "Select isVisibleMobile from MobileMenu where Category='" + Category + "' and  SubCategory='" + SubCategory + "' and CategoryId='" + CategoryId.Replace("'", "''") + "'";
                IsVisibleMobile = eTime_ExecuteScalarbool(strSql, "");
            }
            else
            {
                string strSql = "Select isVisibleMobile from MobileMenu where Category='" + Category + "' and  SubCategory='" + SubCategory + "' and CategoryId='0'";
                IsVisibleMobile = eTime_ExecuteScalarbool(strSql, "");
            }

            return IsVisibleMobile;
        }
        #endregion
        /// <summary>
        /// Returns the stored attendance year start as text, unparsed; its format is whatever the
        /// column holds.
        /// </summary>
        public string GetAttendanceYearStartOn()
        {
            string AttendanceYearStart;
            string strSql = "Select  AttendanceYearStartOn from mastersettings";
            AttendanceYearStart = eTime_ExecuteScalarStr(strSql, "");
            return AttendanceYearStart;

        }

        /// <summary>
        /// No WHERE clause, so the flag is set on every category at once. The int is written as
        /// given, so callers pass the value the column expects.
        /// </summary>
        public void UpdateCategoriesClockInClockOutAutoApproved(int IsClockInClockOutAutoApproved)
        {
            string strSql = "Update  categories set IsClockInClockOutAutoApproved=" + IsClockInClockOutAutoApproved.ToString();
            eTime_ExecuteNonQuery(strSql, "");

        }
        /// <summary>
        /// Reads the API settings from MasterSettings row 0 into a MasterDetail. An empty
        /// MasterSettings table makes Rows[0] throw IndexOutOfRangeException. NULL columns become
        /// empty strings, except MethodType, which defaults to application/json.
        /// </summary>
        public MasterDetail GetMasterDetailsAPI()
        {
            DataTable dtMasterDetails = new DataTable();
            MasterDetail objMasterDetail = new MasterDetail();
            string strSql = "Select APIURL,MethodType,BodyText,SuccessResponseCode,APIPrivateKey,DomainName,APIId,APIAuthorizationHeaderName,APIAuthorizationHeaderKey,BodyCustomText1Key,BodyCustomText1Value,BodyCustomText2Key,BodyCustomText2Value  from MasterSettings";
            eTime_FillDataTable(strSql, "", dtMasterDetails, "");
            objMasterDetail.APIURL = dtMasterDetails.Rows[0]["APIURL"] == System.DBNull.Value ? "" : dtMasterDetails.Rows[0]["APIURL"].ToString();
            objMasterDetail.MethodType = dtMasterDetails.Rows[0]["MethodType"] == System.DBNull.Value ? "application/json" : dtMasterDetails.Rows[0]["MethodType"].ToString();
            // Every '/' is stripped from BodyText on read; a stored value a/b comes back as ab.
            objMasterDetail.BodyText = dtMasterDetails.Rows[0]["BodyText"] == System.DBNull.Value ? "" : dtMasterDetails.Rows[0]["BodyText"].ToString().Replace("/", "");
            objMasterDetail.SuccessResponseCode = dtMasterDetails.Rows[0]["SuccessResponseCode"] == System.DBNull.Value ? "" : dtMasterDetails.Rows[0]["SuccessResponseCode"].ToString();
            objMasterDetail.APIAuthorizationHeaderName = dtMasterDetails.Rows[0]["APIAuthorizationHeaderName"] == System.DBNull.Value ? "" : dtMasterDetails.Rows[0]["APIAuthorizationHeaderName"].ToString();
            objMasterDetail.APIAuthorizationHeaderKey = dtMasterDetails.Rows[0]["APIAuthorizationHeaderKey"] == System.DBNull.Value ? "" : dtMasterDetails.Rows[0]["APIAuthorizationHeaderKey"].ToString();
            objMasterDetail.BodyCustomText1Key = dtMasterDetails.Rows[0]["BodyCustomText1Key"] == System.DBNull.Value ? "" : dtMasterDetails.Rows[0]["BodyCustomText1Key"].ToString();
            objMasterDetail.BodyCustomText1Value = dtMasterDetails.Rows[0]["BodyCustomText1Value"] == System.DBNull.Value ? "" : dtMasterDetails.Rows[0]["BodyCustomText1Value"].ToString();
            objMasterDetail.BodyCustomText2Key = dtMasterDetails.Rows[0]["BodyCustomText2Key"] == System.DBNull.Value ? "" : dtMasterDetails.Rows[0]["BodyCustomText2Key"].ToString();
            objMasterDetail.BodyCustomText2Value = dtMasterDetails.Rows[0]["BodyCustomText2Value"] == System.DBNull.Value ? "" : dtMasterDetails.Rows[0]["BodyCustomText2Value"].ToString();


            return objMasterDetail;
        }
        /// <summary>
        /// Writes the API fields back to every MasterSettings row, since there is no WHERE clause.
        /// Null properties are stored as empty strings and quotes are doubled. MethodType is not
        /// part of this UPDATE, so its stored value remains.
        /// </summary>
        public void SaveMasterDetailsAPI(MasterDetail objMasterDetail)
        {
            string strSql = "Update MasterSettings set APIURL='" + (objMasterDetail.APIURL ?? "").Replace("'", "''") + "',BodyText='" + (objMasterDetail.BodyText ?? "").Replace("'", "''") + "',SuccessResponseCode='" + (objMasterDetail.SuccessResponseCode ?? "").Replace("'", "''") + "',APIAuthorizationHeaderName='" + (objMasterDetail.APIAuthorizationHeaderName ?? "").Replace("'", "''") + "',APIAuthorizationHeaderKey='" + (objMasterDetail.APIAuthorizationHeaderKey ?? "").Replace("'", "''") + "',BodyCustomText1Key='" + (objMasterDetail.BodyCustomText1Key ?? "").Replace("'", "''") + "',BodyCustomText1Value='" + (objMasterDetail.BodyCustomText1Value ?? "").Replace("'", "''") + "',BodyCustomText2Key='" + (objMasterDetail.BodyCustomText2Key ?? "").Replace("'", "''") + "',BodyCustomText2Value='" + (objMasterDetail.BodyCustomText2Value ?? "").Replace("'", "''") + "'";
            eTime_ExecuteNonQuery(strSql, "");
        }

        /// <summary>
        /// Stamps the account's LastLogin in the multi-domain database with the web server's local
        /// time, formatted yyyy-MM-dd HH:mm:ss and embedded as text. The domain name is a bound
        /// parameter, and null becomes an empty string.
        /// </summary>
        public void UpdateDomainLastLogin(string AccountName)
        {
            using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("Update domaindetails set LastLogin='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where DomainName=@DomainName", conn))
                {
                    cmd.Parameters.AddWithValue("@DomainName", AccountName ?? "");
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
            }
        }
        /// <summary>
        /// Same update as UpdateDomainLastLogin. The connection is opened synchronously, and only
        /// the command execution is awaited.
        /// </summary>
        public async Task UpdateDomainLastLoginAsync(string AccountName)
        {
            using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("Update domaindetails set LastLogin='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where DomainName=@DomainName", conn))
                {
                    cmd.Parameters.AddWithValue("@DomainName", AccountName ?? "");
                    await cmd.ExecuteNonQueryAsync();
                }
                conn.Close();
            }
        }
        /// <summary>
        /// Runs the same LastLogin timestamp update on DomainDetails as UpdateDomainLastLogin for
        /// the given account, and returns nothing.
        /// </summary>
        public void IsDataCollectorServiceRunning(string AccountName)
        {
            using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("Update domaindetails set LastLogin='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where DomainName=@DomainName", conn))
                {
                    cmd.Parameters.AddWithValue("@DomainName", AccountName ?? "");
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
            }
        }
        /// <summary>
        /// Returns the account's creation time formatted dd-MMM-yyyy HH:mm, with the current
        /// culture's month abbreviation. A missing row, a NULL value and any exception all give an
        /// empty string, because every exception is caught and discarded; callers cannot tell these
        /// cases apart.
        /// </summary>
        public string GetAccountCreatedOn(string AccountName)
        {
            string CreatedOn = "";
            try
            {
                using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
                {

                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("select Creation from DomainDetails where DomainName=@DomainName", conn))
                    {
                        cmd.Parameters.AddWithValue("@DomainName", AccountName ?? "");
                        Object oCreatedOn = cmd.ExecuteScalar();
                        if (oCreatedOn != null && oCreatedOn != DBNull.Value)
                        {
                            CreatedOn = Convert.ToDateTime(oCreatedOn).ToString("dd-MMM-yyyy HH:mm");
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception)
            {
            }
            return CreatedOn;
        }
        /// <summary>
        /// Returns the full DomainDetails row for the account, read through the base helper for the
        /// multi-domain database.
        /// </summary>
        public async Task<DataTable> GetTenantDetailsByAccountName(string AccountName)
        {
            DataTable objDataTable = new DataTable();
            string str = "select * from DomainDetails where DomainName='" + (AccountName ?? "").Replace("'", "''") + "'";
            objDataTable = await eTime_ReturnDataTable_MultiDomain_CloudAsync(str);
            return objDataTable;
        }
        /// <summary>
        /// The cloud account's row of the account list (table eTimeTrack in the multi-domain
        /// database); no row when the account is not listed.
        /// </summary>
        public async Task<DataTable> GetETimeTrackRecordsByAccountName(string AccountName)
        {
            DataTable objDataTable = new DataTable();
            using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
            {
                await conn.OpenAsync();
                using (SqlCommand cmd = new SqlCommand("select * from eTimeTrack where AccountName=@AccountName", conn))
                {
                    cmd.Parameters.AddWithValue("@AccountName", AccountName ?? "");
                    using (SqlDataReader objReader = await cmd.ExecuteReaderAsync())
                    {
                        // DataTable.Load takes the column schema and all rows from the reader;
                        // with no match, the table has columns but no rows.
                        objDataTable.Load(objReader);
                    }
                }
            }
            return objDataTable;
        }
        /// <summary>
        /// Builds the tenant context for an account. DatabaseName is always the lower-cased account
        /// name, whether or not DomainDetails has a row. The other fields come from the first
        /// matching row, or keep the defaults of a new TenantDbContext when there is none.
        /// AccountName must not be null, since ToLower is called on it directly.
        /// </summary>
        public TenantDbContext GetTenantDbContextByAccountName(string AccountName)
        {
            TenantDbContext objTenantDbContext = new TenantDbContext();
            objTenantDbContext.DatabaseName = AccountName.ToLower();
            string str = "select TenantId,IsUseRLS,MainDBName,MainDBServerName from DomainDetails where DomainName='" + AccountName.Replace("'", "''") + "'";
            DataTable objDataTable = eTime_ReturnDataTable_MultiDomain(str);
            if (objDataTable.Rows.Count > 0)
            {
                objTenantDbContext.TenantId = CommonFunction.GetInt16(objDataTable.Rows[0], "TenantId", 0);
                objTenantDbContext.IsUseSQLServerRLS = CommonFunction.GetBool(objDataTable.Rows[0], "IsUseRLS", false);
                objTenantDbContext.MainDBName = CommonFunction.GetString(objDataTable.Rows[0], "MainDBName", "");
                objTenantDbContext.MainDBServerName = CommonFunction.GetString(objDataTable.Rows[0], "MainDBServerName", "");
            }
            return objTenantDbContext;
        }
        /// <summary>
        /// Async twin of GetTenantDbContextByAccountName: same query and field mapping, read
        /// through the cloud async helper, with the same non-null requirement on AccountName.
        /// </summary>
        public async Task<TenantDbContext> GetTenantDbContextByAccountNameAsync(string AccountName)
        {
            TenantDbContext objTenantDbContext = new TenantDbContext();
            objTenantDbContext.DatabaseName = AccountName.ToLower();
            string str = "select TenantId,IsUseRLS,MainDBName,MainDBServerName from DomainDetails where DomainName='" + AccountName.Replace("'", "''") + "'";
            DataTable objDataTable = await eTime_ReturnDataTable_MultiDomain_CloudAsync(str);
            if (objDataTable.Rows.Count > 0)
            {
                objTenantDbContext.TenantId = CommonFunction.GetInt16(objDataTable.Rows[0], "TenantId", 0);
                objTenantDbContext.IsUseSQLServerRLS = CommonFunction.GetBool(objDataTable.Rows[0], "IsUseRLS", false);
                objTenantDbContext.MainDBName = CommonFunction.GetString(objDataTable.Rows[0], "MainDBName", "");
                objTenantDbContext.MainDBServerName = CommonFunction.GetString(objDataTable.Rows[0], "MainDBServerName", "");
            }
            return objTenantDbContext;
        }
        /// <summary>
        /// Same pattern as GetAccountCreatedOn, applied to the LastLogin column: formatted
        /// dd-MMM-yyyy HH:mm, and an empty string on a missing row, a NULL value or any exception.
        /// </summary>
        public string GetAccountLastLogin(string AccountName)
        {
            string LastLogin = "";
            try
            {
                using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("select LastLogin from DomainDetails where DomainName=@DomainName", conn))
                    {
                        cmd.Parameters.AddWithValue("@DomainName", AccountName ?? "");
                        Object oLastLogin = cmd.ExecuteScalar();
                        if (oLastLogin != null && oLastLogin != DBNull.Value)
                        {
                            LastLogin = Convert.ToDateTime(oLastLogin).ToString("dd-MMM-yyyy HH:mm");
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception)
            {
            }
            return LastLogin;
        }
        /// <summary>
        /// Async form of GetAccountCreatedOn. Open is synchronous and only the query is awaited;
        /// exceptions are still swallowed into an empty result.
        /// </summary>
        public async Task<string> GetAccountCreatedOnAsync(string AccountName)
        {
            string CreatedOn = "";
            try
            {
                using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
                {

                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("select Creation from DomainDetails where DomainName=@DomainName", conn))
                    {
                        cmd.Parameters.AddWithValue("@DomainName", AccountName ?? "");
                        Object oCreatedOn = await cmd.ExecuteScalarAsync();
                        if (oCreatedOn != null && oCreatedOn != DBNull.Value)
                        {
                            CreatedOn = Convert.ToDateTime(oCreatedOn).ToString("dd-MMM-yyyy HH:mm");
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception)
            {
            }
            return CreatedOn;
        }
        /// <summary>
        /// Async form of GetAccountLastLogin, with the same formatting and the same empty-string
        /// result on any failure.
        /// </summary>
        public async Task<string> GetAccountLastLoginAsync(string AccountName)
        {
            string LastLogin = "";
            try
            {
                using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("select LastLogin from DomainDetails where DomainName=@DomainName", conn))
                    {
                        cmd.Parameters.AddWithValue("@DomainName", AccountName ?? "");
                        Object oLastLogin = await cmd.ExecuteScalarAsync();
                        if (oLastLogin != null && oLastLogin != DBNull.Value)
                        {
                            LastLogin = Convert.ToDateTime(oLastLogin).ToString("dd-MMM-yyyy HH:mm");
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception)
            {
            }
            return LastLogin;
        }
        /// <summary>
        /// Returns the account's OfficialEMail as stored, or an empty string when the row is
        /// missing, the value is NULL or anything throws.
        /// </summary>
        public string GetAccountOfficialEMail(string AccountName)
        {
            string OfficialEMail = "";
            try
            {
                using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
                {

                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("select OfficialEMail from DomainDetails where DomainName=@DomainName", conn))
                    {
                        cmd.Parameters.AddWithValue("@DomainName", AccountName ?? "");
                        Object OfficialEmail = cmd.ExecuteScalar();
                        if (OfficialEmail != null && OfficialEmail != DBNull.Value)
                        {
                            OfficialEMail = OfficialEmail.ToString();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception)
            {
            }
            return OfficialEMail;
        }
        /// <summary>
        /// Static assignment: for the rest of the process, every account method here that opens its
        /// own SqlConnection uses this string, so it must be set before they run.
        /// </summary>
        public void SetMultiDomainConnectionString(string ConnectionString)
        {
            DatabaseGlobal.MultiDomainConnectionString = ConnectionString;
        }
        /// <summary>
        /// Stores the string in the static DatabaseGlobal.SQLRLSConnectionString, replacing any
        /// earlier value for all instances in the process.
        /// </summary>
        public void SetSQLRLSConnectionString(string ConnectionString)
        {
            DatabaseGlobal.SQLRLSConnectionString = ConnectionString;
        }
        /// <summary>
        /// Returns the process-wide value last stored by SetMultiDomainConnectionString.
        /// </summary>
        public string GetMultiDomainConnectionString(string ConnectionString)
        {
            return DatabaseGlobal.MultiDomainConnectionString;
        }
    }
}
