/*
 * Turns an entity name into a query and fills a DataTable for grids, reports and attendance
 * calculation. Each public getter uses a switch to pick a view query string inherited from
 * DatabaseGlobal. For entities tied to employees or companies, it first narrows the caller's
 * filter with conditions built from the session SystemUser, then hands query and filter to the
 * base fill methods. The code treats device-log and attendance data as split into per-month tables
 * named like DeviceLogs_M_YYYY and AttendanceLogs_M_YYYY. When a date range is given, the getters
 * rewrite that table name in the view and filter for each month, fill one table per month and add
 * its rows to the result. Attendance results are then cut down to one row per employee and date.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;


/// <summary>
/// Data Access Layer for Grid Records
/// </summary>

namespace eTimeMate_Library.Data_Access_Layler
{

    /// <summary>
    /// Gets the fill and scalar helpers, and the view query strings it chooses among, from
    /// DatabaseGlobal. The tenant passed to the constructor also goes to that base. Dispose below
    /// releases nothing of its own.
    /// </summary>
    public class DataGridDAL : eTimeMate.DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// Kept besides being passed to the base so the attendance path can build a SettingsDAL for
        /// the same tenant when it reads the IsSingleAttTable setting.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user whose IsAdmin, IsManager, strCompanyIds, DepartmentIds, LocationIds and
        /// UserId decide which access conditions are added to filters. It is null when the
        /// parameterless constructor is used, and in that case
        /// GetEmployeeAccessWiseFilterExpression returns filters as given.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// One static logger under the name SOApplicationLogs, shared by every instance of this
        /// class; WriteLog3 writes to it.
        /// </summary>
        static readonly ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");
        /// <summary>
        /// Both arguments are stored as well as forwarded: the tenant for the settings lookup on
        /// the attendance path, the user for every access condition built below.
        /// </summary>
        public DataGridDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// For callers with no tenant or session user (services, attendance calculation).
        /// </summary>
        public DataGridDAL()
        {
        }

        /// <summary>
        /// Returns all rows of the named entity's view that match FilterExpression, with no row cap
        /// passed to the fill. An EntityName not listed in the switch leaves sSQL empty, and that
        /// empty query is still handed to the fill. When FromDate is non-empty, the month-table
        /// loop below runs, and ToDate must then parse as a date too. AccountName is passed
        /// unchanged to every fill and access lookup.
        /// </summary>
        public DataTable getDataGridRecords(string EntityName, string FilterExpression = "", string FromDate = "", string ToDate = "", string AccountName = "")
        {
            // Holds the mastersettings IsSingleAttTable value for the two attendance entities.
            // False means attendance rows come from the per-month tables in the loop; true means
            // they come from the single base view with the caller's filter.
            bool showData = false;
            // Set only for AttendanceLogs or PayslipAttendanceLogs in the web application, when
            // the session user's IsComplnFreeLogin is true. Besides the first fill, it also
            // decides which view the monthly passes rewrite.
            bool isComplsFree = false;
            DataTable objDataTable = new DataTable();

            string sSQL = string.Empty;
            // 010's MonthlyAttendanceReportWithBranchZone: the attendance logs, whose view joins Zones and gives ZoneCode.
            if (EntityName == "AttendanceLogsWithZone") EntityName = "AttendanceLogs";
            // Each case picks the view query. For employee- or company-bound entities, it first
            // rewrites FilterExpression through one of the access helpers. Entities with no such
            // call get the caller's filter unchanged.
            switch (EntityName)
            {
                case "HRMS_Project":
                    sSQL = vw_HRMS_Project;
                    break;
                case "HRMS_ProjectTask":
                    sSQL = vw_HRMS_ProjectTask;
                    break;
                case "HRMS_EmployeeTimeSheet":
                    sSQL = vw_HRMS_EmployeeTimeSheet;
                    break;
                case "SystemUser":
                    sSQL = vw_SystemUsers;
                    break;
                case "EmployeeLoginHistory":
                    sSQL = vw_EmployeeLoginHistory;
                    break;
                case "EmployeesPaySlipBase64":
                    sSQL = vw_EmployeesPaySlipBase64;
                    break;
                case "DeviceLogsResign":
                    sSQL = vw_DeviceLogsResign;
                    break;
                case "EmployeeShiftWithShiftCode":
                    sSQL = vw_EmployeeShiftWithShiftCode;
                    break;
                case "DeviceGroup":
                    sSQL = vw_DeviceGroup;
                    break;
                case "DeviceDashBoard":
                    sSQL = vw_DeviceDashBoard;
                    break;
                case "PreserveEmployeeAttendance":
                    sSQL = vw_PreserveEmployeeAttendance;
                    break;
                case "PRoll_Month":
                    sSQL = vw_PRoll_Months;
                    break;
                case "EmployeesBiosOnly":
                    sSQL = vw_EmployeesBiosOnly;
                    break;
                case "Permission":
                    sSQL = vw_Permissions;
                    break;
                case "Employees":
                    sSQL = vw_EmployeesDetails;
                    break;
                case "GeoDistance":
                    sSQL = vw_GeoDistance;
                    break;
                case "AppChangeLog":
                    sSQL = vw_AppChangeLog;
                    break;
                case "DeviceOperationLogs":
                    sSQL = vw_DeviceOperationLogs;
                    break;
                case "VisibleInvisibleOpESS":
                    sSQL = vw_VisibleInvisibleOpESS;
                    break;
                case "MobileMenu":
                    sSQL = vw_MobileMenu;
                    break;
                case "MultiShiftGroup":
                    sSQL = vw_MultiShiftGroups;
                    break;
                case "Company":
                    // Company and Shift use the company variant. It prepends a CompanyId condition
                    // that also admits company 0, instead of the Employees-based conditions the
                    // other cases add.
                    FilterExpression = GetEmployeeCompanyIdAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_Companies;
                    break;
                case "Category":
                    sSQL = vw_Categories;
                    break;
                case "CompanyDepartment":
                    sSQL = vw_Departments;
                    break;
                case "Employee":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_Employees;
                    // DatabaseType is compared as an exact string, so any other value, including a
                    // different casing, keeps the general view.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        sSQL = vw_Employees_MSAccess;
                    }
                    break;
                case "EmployeeCount":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_EmployeeCount;
                    break;
                case "EmployeeWithTop100":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_EmployeeWithTop100;
                    break;
                case "PayslipEmployee":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_PayslipEmployee;
                    break;
                case "MultiShiftEmployees":
                    sSQL = vw_MultiShiftEmployees;
                    break;
                case "Employees_Report":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_Employees_Report;
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        sSQL = vw_Employees_MSAccess_Report;
                    }
                    break;
                case "Device":
                    sSQL = vw_Devices;
                    break;
                case "DeviceDesktop":
                    sSQL = vw_DevicesDesktop;
                    break;
                case "EmployeesTimeSheet":
                    sSQL = vw_EmployeesTimeSheet;
                    break;
                case "DeleteEmployeesPushDeviceBio":
                    sSQL = vw_DeleteEmployeesPushDeviceBios;
                    break;
                case "TimeSheetHours":
                    sSQL = vw_TimeSheetHours;
                    break;
                case "DeviceLog":
                    sSQL = vw_DeviceLogs;
                    break;
                case "DeviceLogCanteen":
                    sSQL = vw_DeviceLogs_Canteen;
                    break;
                case "EmployeeDetails_NoPunch":
                    sSQL = vw_EmployeeDetails_NoPunch;
                    break;
                case "DeviceLogExportFile":
                    sSQL = vw_DeviceLogsExportFile;
                    break;
                case "DailyLOPSettings":
                    sSQL = vw_DailyLOPSettings;
                    break;
                case "WebDeviceLog":
                    sSQL = vw_WebDeviceLog;
                    break;
                case "AttCalculation_WebDeviceLog":
                    sSQL = vw_AttCalculation_WebDeviceLog;
                    break;
                case "CheckDeviceLogs":
                    sSQL = vw_CheckDeviceLogs;
                    break;
                case "ShiftRoster":
                    sSQL = vw_ShiftRoster;
                    break;
                case "DeviceCommand":
                    sSQL = vw_DeviceCommand;
                    break;
                case "ExportDeviceLogs":
                    sSQL = vw_ExportDeviceLogs;
                    break;
                case "CanteenItem":
                    sSQL = vw_CanteenItem;
                    break;
                case "CanteenTiming":
                    sSQL = vw_CanteenTimings;
                    break;
                case "EmployeesBio":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_EmployeesBios;
                    break;
                // Reads the same view as EmployeesBio, but the caller's filter is not narrowed by
                // the session user's access.
                case "EmployeesBioParallel":
                    sSQL = vw_EmployeesBios;
                    break;
                case "EmployeesBiosWithcompanyDepartment":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_EmployeesBiosWithcompanyDepartment;
                    break;
                case "UserInDevice":
                    sSQL = vw_UserInDevice;
                    break;
                case "BackupWebDeviceLog":
                    sSQL = vw_BackupWebDeviceLog;
                    break;
                case "EmployeesPushDeviceBio":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_EmployeesPushDeviceBios;
                    break;
                case "EmployeesPushUsersFP":
                    sSQL = vw_EmployeesPushUsersFP;
                    break;

                case "LeaveType":
                    sSQL = vw_LeaveType;
                    break;
                case "ESS_EmployeeLeaveSummary":
                    sSQL = vw_ESS_EmployeeLeaveSummary;
                    break;
                case "LeaveTypeFullFinalSettlement":
                    sSQL = vw_LeaveTypeFullFinalSettlement;
                    break;
                case "Shift":
                    FilterExpression = GetEmployeeCompanyIdAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_Shift;
                    break;
                case "Holiday":
                    sSQL = vw_Holidays;
                    break;
                case "EmployeeCompOffBrokerDetails":
                    sSQL = vw_EmployeeCompOffBrokerDetails;
                    break;
                case "DepartmentShift":
                    sSQL = vw_DepartmentShift;
                    break;
                case "DepartmentMultiShift":
                    sSQL = vw_DepartmentMultiShift;
                    break;
                case "EmployeeShift":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_EmployeeShift;
                    break;
                case "DayWiseProductionUnit":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_DayWiseProductionUnit;
                    break;
                case "EmployeeDayWiseDepartmentWorked":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_EmployeeDayWiseDepartmentWorked;
                    break;

                case "EmployeeLeaveEntry":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_EmployeeLeaveEntry;
                    break;


                case "AttendanceLogsCloudMailer":
                    sSQL = vw_AttCalculation_AttendanceLogsCloudMailer;
                    break;

                case "EmployeeSpecialEntry":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    sSQL = vw_SpecialEntry;
                    break;
                case "AttendanceLogs":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    if (DatabaseGlobal.IsWebApplication && objSessionSystemUser != null)   // none in the self-service, as in GetEmployeeAccessWiseFilterExpression
                    {
                        isComplsFree = objSessionSystemUser.IsComplnFreeLogin;
                    }
                    sSQL = vw_AttCalculation_AttendanceLogs;
                    // The compliance-free view replaces the regular one here and again for each
                    // month in the loop below, so the first fill and the monthly fills read the
                    // same kind of view.
                    if (isComplsFree) { sSQL = vw_AttCalculation_ComplsFreeAttendanceLogs; }
                    break;
                case "PayslipAttendanceLogs":
                    // Unlike AttendanceLogs, no access condition is added to the filter for
                    // payslip attendance, and this check does not test for a null session user.
                    if (DatabaseGlobal.IsWebApplication)
                    {
                        isComplsFree = objSessionSystemUser.IsComplnFreeLogin;
                    }
                    sSQL = vw_AttCalculation_PayslipAttendanceLogs;
                    if (isComplsFree) { sSQL = vw_AttCalculation_ComplsFreeAttendanceLogs; }
                    break;
                case "MultiShiftAttendanceLogs1":
                    sSQL = vw_MultiShiftAttendanceLogs1;
                    break;
                case "MultiShiftAttendanceLogs2":
                    sSQL = vw_MultiShiftAttendanceLogs2;
                    break;
                case "Location":
                    sSQL = vw_Location;
                    break;
                case "MultiShiftAttendanceLogs3":
                    sSQL = vw_MultiShiftAttendanceLogs3;
                    break;
                case "MultiShiftAttendanceLogs4":
                    sSQL = vw_MultiShiftAttendanceLogs4;
                    break;
                case "ShiftGroup":
                    sSQL = vw_ShiftGroup;
                    break;
                case "MultiShiftAttendanceLogs5":
                    sSQL = vw_MultiShiftAttendanceLogs5;
                    break;
                case "MultiShiftAttendanceLogs6":
                    sSQL = vw_MultiShiftAttendanceLogs6;
                    break;
                case "MultiShiftAttendanceLogs7":
                    sSQL = vw_MultiShiftAttendanceLogs7;
                    break;
                case "MultiShiftAttendanceLogs8":
                    sSQL = vw_MultiShiftAttendanceLogs8;
                    break;
                case "MultiShiftAttendanceLogs9":
                    sSQL = vw_MultiShiftAttendanceLogs9;
                    break;
                case "MultiShiftAttendanceLogs_AttClaculation":
                    sSQL = vw_MultiShiftAttendanceLogs_AttCalculation;
                    break;
                case "MultiShiftAttendanceLogs":
                    sSQL = vw_MultiShiftAttendanceLogs;
                    break;
                case "MultiShift":
                    sSQL = vw_MultiShift;
                    break;
                case "AttCalculation_EmployeeDetails":
                    sSQL = vw_AttCalculation_EmployeeDetails;
                    break;
                case "AttCalculation_EmployeeAuditDetails":
                    sSQL = vw_AttCalculation_EmployeeAuditDetails;
                    break;
                case "AttCalculation_DepartmentShiftDetails":
                    sSQL = vw_AttCalculation_DepartmentShiftDetails;
                    break;
                case "AttCalculation_ShiftRotationMasterShiftDetails":
                    sSQL = vw_AttCalculation_ShiftRotationMasterShiftDetails;
                    break;
                case "AttCalculation_DeviceLogsDetails":
                    sSQL = vw_AttCalculation_DeviceLogsDetails;
                    break;
                case "AttCalculation_EmployeeLeaveEntry":
                    sSQL = vw_AttCalculation_EmployeeLeaveEntry;
                    break;
                case "AttCalculation_DeviceDetails":
                    sSQL = vw_AttCalculation_DeviceDetails;
                    break;
                case "AttCalculation_HolidayDetails":
                    sSQL = vw_AttCalculation_HolidayDetails;
                    break;
                case "AttCalculation_LeaveTypeDetails":
                    sSQL = vw_AttCalculation_LeaveTypeDetails;
                    break;
                case "AttCalculation_MasterSettingsDetails":
                    sSQL = vw_AttCalculation_MasterSettingsDetails;
                    break;
                case "AttCalculation_ShiftDetails":
                    sSQL = vw_AttCalculation_ShiftDetails;
                    break;
                case "AttCalculation_ShiftGroup":
                    sSQL = vw_AttCalculation_ShiftGroup;
                    break;
                case "AttCalculation_FlexibleShiftDetails":
                    sSQL = vw_AttCalculation_FlexibleShiftDetails;
                    break;
                case "AttCalculation_Companies":
                    sSQL = vw_AttCalculation_Companies;
                    break;
                case "AttCalculation_Departments":
                    sSQL = vw_AttCalculation_Departments;
                    break;
                case "AttCalculation_Categories":
                    sSQL = vw_AttCalculation_Categories;
                    break;
                case "AttCalculation_EmployeeShift":
                    sSQL = vw_AttCalculation_EmployeeShift;
                    break;
                case "MultiShift_AttCalculation":
                    sSQL = vw_MultiShift_AttCalculation;
                    break;
                case "EmploymentStatus":
                    sSQL = vw_EmploymentStatus;
                    break;
                case "MultiShiftEmployeeShift":
                    sSQL = vw_MultiShiftEmployeeShift;
                    break;
                case "MessageLogs":
                    sSQL = vw_MessageLogs;
                    break;
                case "EmployeeLeaveCreditHistory":
                    sSQL = vw_EmployeeLeaveCreditHistory;
                    break;
                case "EmployeeNoPunchSMSDetails":
                    sSQL = vw_EmployeeNoPunchSMSDetails;
                    break;
                case "EmployeeHistory":
                    sSQL = vw_EmployeeHistory;
                    break;
                case "LeaveTypeHistory":
                    sSQL = vw_LeaveTypeHistory;
                    break;
                case "EmployeeProjects":
                    sSQL = vw_EmployeeProjects;
                    break;
                case "WorkCode":
                    sSQL = vw_WorkCode;
                    break;
                case "CanteenItems":
                    sSQL = vw_CanteenItems;
                    break;
                case "OptionSettings":
                    sSQL = vw_OptionSettings;
                    break;
                case "DeviceOfflineLogs":
                    sSQL = vw_DeviceOfflineLogs;
                    break;
                case "DeviceUserChangePrivilege":
                    sSQL = vw_DeviceUserChangePrivilege;
                    break;
                case "Designation":
                    sSQL = vw_Designation;
                    break;
                case "EmploymentType":
                    sSQL = vw_EmploymentType;
                    break;
                case "Visitors":
                    sSQL = vw_Visitors;
                    break;
                case "VisitorPurpose":
                    sSQL = vw_VisitorPurpose;
                    break;
                case "VisitorLog":
                    sSQL = vw_VisitorLog;
                    break;
                case "HRMS_Client":
                    sSQL = vw_HRMS_Client;
                    break;
                case "HRMS_EmployeeProject":
                    sSQL = vw_HRMS_EmployeeProject;
                    break;
            }


            // Every entity except the two attendance ones is filled straight from its view with
            // the possibly narrowed filter. For month-table entities, this first fill runs on the
            // view text as written, before any table name is rewritten, and the monthly passes add
            // to it.
            if (EntityName != "AttendanceLogs" && EntityName != "PayslipAttendanceLogs")
            {
                eTime_FillDataTable(sSQL, FilterExpression, objDataTable, AccountName);
            }
            else
            {
                // The setting is read once per call, through a new SettingsDAL built from the
                // stored tenant and session user.
                SettingsDAL dalSettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                showData = dalSettings.GetSettingsScalerBool("mastersettings", "IsSingleAttTable");
                if (!showData)
                {
                    // With IsSingleAttTable false, the caller's filter is not used on the base
                    // view and AttendanceLogId=0 is passed in its place. The caller's filter then
                    // reaches only the monthly tables, and the loop runs only when FromDate is
                    // given.
                    eTime_FillDataTable(sSQL, "AttendanceLogId=0", objDataTable, AccountName);
                }
                else
                {
                    eTime_FillDataTable(sSQL, FilterExpression, objDataTable, AccountName);
                }
            }

            // An empty FromDate means no month table is read. The result is the first fill alone,
            // plus the attendance grouping further down.
            if (FromDate != "")
            {
                DateTime FilterFromDate;
                DateTime FilterToDate;
                // Both bounds are cut back to the first of their month by formatting as yyyy-MM
                // and appending -01, so the loop counts whole months whatever day is given.
                // Example: a FromDate in mid-November and a ToDate early in February of the next
                // year give bounds of November 1 and February 1. The loop then runs four times,
                // for months 11, 12, 1 and 2.
                FilterFromDate = Convert.ToDateTime(Convert.ToDateTime(FromDate).ToString("yyyy-MM") + "-01");
                FilterToDate = Convert.ToDateTime(Convert.ToDateTime(ToDate).ToString("yyyy-MM") + "-01");
                // The untouched filter is kept so each month rewrites the original text. Rewriting
                // the previous month's result instead would turn DeviceLogs_11_Y into
                // DeviceLogs_12_Y_11_Y on the next pass.
                string FilterExpr = FilterExpression;
                while (FilterFromDate <= FilterToDate)
                {
                    // A fresh table per month keeps that month's rows apart until Merge adds them
                    // to the result.
                    DataTable objDataTable2 = new DataTable();
                    if (EntityName == "DeviceLog")
                    {
                        int FromDatMonth = FilterFromDate.Month;
                        int FromYear = FilterFromDate.Year;
                        // Month and year come from int.ToString, so months are not zero-padded:
                        // March of year Y gives DeviceLogs_3_Y and December gives DeviceLogs_12_Y.
                        string FromMonthYear = "DeviceLogs" + "_" + FromDatMonth.ToString() + "_" + FromYear.ToString();


                        // String.Replace is ordinal and rewrites each occurrence of DeviceLogs, in
                        // the view text and in the filter, so table-qualified column references
                        // follow the table to the month table. The view field, not sSQL, is the
                        // source, so each month starts from the unrewritten query.
                        sSQL = vw_DeviceLogs.Replace("DeviceLogs", FromMonthYear);
                        FilterExpression = FilterExpr.Replace("DeviceLogs", FromMonthYear);
                    }
                    else if (EntityName == "DeviceLogCanteen")
                    {
                        int FromDatMonth = FilterFromDate.Month;
                        int FromYear = FilterFromDate.Year;
                        string FromMonthYear = "DeviceLogs" + "_" + FromDatMonth.ToString() + "_" + FromYear.ToString();

                        FilterExpression = FilterExpr.Replace("DeviceLogs", FromMonthYear);
                        sSQL = vw_DeviceLogs_Canteen.Replace("DeviceLogs", FromMonthYear);
                    }
                    else if (EntityName == "DeviceLogsResign")
                    {
                        int FromDatMonth = FilterFromDate.Month;
                        int FromYear = FilterFromDate.Year;
                        string FromMonthYear = "DeviceLogs" + "_" + FromDatMonth.ToString() + "_" + FromYear.ToString();

                        FilterExpression = FilterExpr.Replace("DeviceLogs", FromMonthYear);
                        sSQL = vw_DeviceLogsResign.Replace("DeviceLogs", FromMonthYear);
                    }
                    else if (EntityName == "WebDeviceLog")
                    {
                        int FromDatMonth = FilterFromDate.Month;
                        int FromYear = FilterFromDate.Year;
                        string FromMonthYear = "DeviceLogs" + "_" + FromDatMonth.ToString() + "_" + FromYear.ToString();


                        sSQL = vw_WebDeviceLog.Replace("DeviceLogs", FromMonthYear);
                        FilterExpression = FilterExpr.Replace("DeviceLogs", FromMonthYear);

                    }
                    else if (EntityName == "BackupWebDeviceLog")
                    {
                        int FromDatMonth = FilterFromDate.Month;
                        int FromYear = FilterFromDate.Year;
                        string FromMonthYear = "DeviceLogs" + "_" + FromDatMonth.ToString() + "_" + FromYear.ToString();


                        sSQL = vw_BackupWebDeviceLog.Replace("DeviceLogs", FromMonthYear);
                        FilterExpression = FilterExpr.Replace("DeviceLogs", FromMonthYear);

                    }
                    else if (EntityName == "ExportDeviceLogs")
                    {
                        int FromDatMonth = FilterFromDate.Month;
                        int FromYear = FilterFromDate.Year;
                        string FromMonthYear = "DeviceLogs" + "_" + FromDatMonth.ToString() + "_" + FromYear.ToString();


                        sSQL = vw_ExportDeviceLogs.Replace("DeviceLogs", FromMonthYear);
                        FilterExpression = FilterExpr.Replace("DeviceLogs", FromMonthYear);

                    }
                    else if (EntityName == "DeviceLogExportFile")
                    {
                        int FromDatMonth = FilterFromDate.Month;
                        int FromYear = FilterFromDate.Year;
                        string FromMonthYear = "DeviceLogs" + "_" + FromDatMonth.ToString() + "_" + FromYear.ToString();


                        sSQL = vw_DeviceLogsExportFile.Replace("DeviceLogs", FromMonthYear);
                        FilterExpression = FilterExpr.Replace("DeviceLogs", FromMonthYear);

                    }
                    else if (EntityName == "CheckDeviceLogs")
                    {
                        // Same table naming as the other device-log branches, with month and year
                        // read inline.
                        string FromMonthYear = "DeviceLogs" + "_" + FilterFromDate.Month.ToString() + "_" + FilterFromDate.Year.ToString();

                        sSQL = vw_CheckDeviceLogs.Replace("DeviceLogs", FromMonthYear);
                        FilterExpression = FilterExpr.Replace("DeviceLogs", FromMonthYear);
                    }
                    else if (EntityName == "AttendanceLogs" && !showData)
                    {
                        int FromDatMonth = FilterFromDate.Month;
                        int FromYear = FilterFromDate.Year;
                        string FromMonthYear = "AttendanceLogs" + "_" + FromDatMonth.ToString() + "_" + FromYear.ToString();

                        sSQL = vw_AttCalculation_AttendanceLogs.Replace("AttendanceLogs", FromMonthYear);
                        // Rewrites the compliance-free view instead when isComplsFree was set
                        // before the switch, matching the choice made for the first fill.
                        if (isComplsFree) { sSQL = vw_AttCalculation_ComplsFreeAttendanceLogs.Replace("AttendanceLogs", FromMonthYear); }
                        FilterExpression = FilterExpr.Replace("AttendanceLogs", FromMonthYear);
                    }
                    else if (EntityName == "PayslipAttendanceLogs" && !showData)
                    {
                        int FromDatMonth = FilterFromDate.Month;
                        int FromYear = FilterFromDate.Year;
                        string FromMonthYear = "AttendanceLogs" + "_" + FromDatMonth.ToString() + "_" + FromYear.ToString();

                        sSQL = vw_AttCalculation_PayslipAttendanceLogs.Replace("AttendanceLogs", FromMonthYear);
                        if (isComplsFree) { sSQL = vw_AttCalculation_ComplsFreeAttendanceLogs.Replace("AttendanceLogs", FromMonthYear); }
                        FilterExpression = FilterExpr.Replace("AttendanceLogs", FromMonthYear);
                    }
                    else if (EntityName == "AttendanceLogsCloudMailer")
                    {
                        // Unlike the two attendance branches above, this one does not depend on
                        // IsSingleAttTable, and the first fill for this entity already ran its
                        // view with the caller's filter.
                        int FromDatMonth = FilterFromDate.Month;
                        int FromYear = FilterFromDate.Year;
                        string FromMonthYear = "AttendanceLogs" + "_" + FromDatMonth.ToString() + "_" + FromYear.ToString();


                        FilterExpression = FilterExpr.Replace("AttendanceLogs", FromMonthYear);
                        sSQL = vw_AttCalculation_AttendanceLogsCloudMailer.Replace("AttendanceLogs", FromMonthYear);
                    }
                    // A failing fill, such as a query on a month table that is not there, is
                    // caught with nothing logged. That month adds no rows and the loop goes on to
                    // the next month.
                    try
                    {
                        eTime_FillDataTable(sSQL, FilterExpression, objDataTable2, AccountName);
                    }
                    catch (Exception ex)
                    {

                    }
                    // Merge with its default settings adds any columns the result lacks and
                    // appends the rows. Where the tables carry a primary key, rows with a matching
                    // key are merged into existing rows rather than added.
                    if (objDataTable2.Rows.Count > 0)
                    {
                        objDataTable.Merge(objDataTable2);
                    }
                    objDataTable2.Dispose();
                    // AddMonths on a first-of-month date always lands on the next first, so the <=
                    // comparison against the first-of-month upper bound ends the loop right after
                    // ToDate's month.
                    FilterFromDate = FilterFromDate.AddMonths(1);
                }
            }
            // Grouping by EmployeeId and AttendanceDate keeps the first row of each pair, so a day
            // that comes back from more than one fill appears once. Examples are a day in both the
            // first fill and a month table, or the single-table query re-run once per month in the
            // loop.
            if (EntityName == "AttendanceLogs" || EntityName == "PayslipAttendanceLogs")
            {
                // CopyToDataTable throws when the sequence holds no rows, so grouping is skipped
                // for an empty result.
                if (objDataTable.Rows.Count > 0)
                {
                    // On Oracle, EmployeeId is read as decimal. Field<T> throws if the stored type
                    // differs or, for these non-nullable types, if the value is DBNull.
                    if (DatabaseGlobal.DatabaseType == "Oracle")
                    {
                        objDataTable = objDataTable.AsEnumerable()
                          .GroupBy(row => new { id = row.Field<decimal>("EmployeeId"), typ = row.Field<DateTime>("AttendanceDate") })
                          .Select(g => g.First())
                          .CopyToDataTable();
                    }
                    else
                    {
                        // Outside Oracle, the raw column values are the keys. The anonymous type
                        // compares them with Equals, so equal boxed values group together whatever
                        // their numeric type, and DBNull values group with each other.
                        objDataTable = objDataTable.AsEnumerable()
                          .GroupBy(row => new { id = row["EmployeeId"], typ = row["AttendanceDate"] })
                          .Select(g => g.First())
                          .CopyToDataTable();
                    }
                }
            }
            return objDataTable;
        }

        /// <summary>
        /// Variant that passes MaxRecords to every fill and recognises a different set of entity
        /// names, several of them count or grid-display views. Unlike the getter above, it keeps
        /// the day in the date bounds, splits the month loop by whether the range stays inside one
        /// year, copies rows with ImportRow instead of Merge, and reads EmployeeId as int outside
        /// Oracle. AttendanceTableName is used only by the two EmployeeAttLogs entities.
        /// </summary>
        public DataTable getDataGridRecordsWithMaxRecords(string EntityName, string FilterExpression, int MaxRecords = 0, string FromDate = "", string ToDate = "", string AccountName = "", string AttendanceTableName = "")
        {
            DataTable objDataTable = new DataTable();

            string strSQL = string.Empty;
            switch (EntityName)
            {
                case "SystemUserv1":
                    strSQL = vw_SystemUsersv1;
                    break;
                case "SystemUser":
                    strSQL = vw_SystemUsers;
                    break;
                case "Roles":
                    strSQL = vw_Roles;
                    break;
                case "MasterDocument":
                    strSQL = vw_MasterDocument;
                    break;
                case "EmployeeAutoLeaveAllotmentHistory":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeAutoLeaveAllotmentHistory;
                    break;
                case "EmployeePayslips":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeePayslips;
                    break;
                case "CanteenMenu":
                    strSQL = vw_CanteenMenu;
                    break;
                case "EmployeeLoginHistory":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeLoginHistory;
                    break;
                case "ExitPolicy":
                    strSQL = vw_ExitPolicy;
                    break;
                case "AttEmployeeLeaveEncashment":
                    strSQL = vw_AttEmployeeLeaveEncashment;
                    break;
                case "EmployeeExitEntries":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeExitEntries;
                    break;
                case "PRoll_ITSlab":
                    strSQL = vw_PRoll_ITSlab;
                    break;
                case "PRoll_TaxRebate":
                    strSQL = vw_PRoll_TaxRebate;
                    break;
                case "PRoll_TaxRebate_NewRegime":
                    strSQL = vw_PRoll_TaxRebate_NewRegime;
                    break;
                case "ExitQuestion":
                    strSQL = vw_ExitQuestion;
                    break;
                case "EmployeeExitApproverEntries":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeExitApproverEntries;
                    break;
                case "DeviceGroup":
                    strSQL = vw_DeviceGroup;
                    break;
                case "ApprovalWorkFlow":
                    strSQL = vw_ApprovalWorkFlow;
                    break;
                // Two stacked case labels share one body: comp-off grant requests read the same
                // accrual view, with the same access filter, as EmployeeCompOffAccrual.
                case "EmployeeCompOffGrantRequest":   // the self-service manager's list of comp-off grant requests
                case "EmployeeCompOffAccrual":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeCompOffAccrual;
                    break;
                case "EmployeeLeaveManualEntry":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeLeaveManualEntry;
                    break;
                case "PreserveEmployeeAttendanceGrid":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_PreserveEmployeeAttendanceView;
                    break;
                case "EmployeeLOPReversal":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeLOPReversal;
                    break;

                case "EmployeeReportingManager":
                    strSQL = vw_EmployeeReportingManagers;
                    break;

                case "ReportingEmployee":
                    strSQL = vw_ReportingEmployee;
                    break;
                case "EmployeeTransfer":
                    strSQL = vw_EmployeeTransfer;
                    break;
                case "RoleGroup":
                    strSQL = vw_RoleGroup;
                    break;

                case "OveEmpLeavesBalance":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_OveEmpLeavesBalance;
                    break;

                case "PreserveEmployeeAttendance":
                    strSQL = vw_PreserveEmployeeAttendance;
                    break;

                case "EmployeeFinalSettlementDetails":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeFinalSettlementDetails;
                    break;

                case "Permission":
                    strSQL = vw_Permissions;
                    break;
                case "DeleteEmployeesPushDeviceBio":
                    strSQL = vw_DeleteEmployeesPushDeviceBios;
                    break;
                case "DailyLOPSettings":
                    strSQL = vw_DailyLOPSettings;
                    break;
                case "EmployeesBiosWithcompanyDepartment":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeesBiosWithcompanyDepartment;
                    break;

                case "Company":
                    FilterExpression = GetEmployeeCompanyIdAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_Companies;
                    break;
                case "ImportEmployeeSelectedDetails":
                    strSQL = vw_ImportEmployeeSelectedDetails;
                    break;
                case "Category":
                    strSQL = vw_Categories;
                    break;
                case "Branch":
                    strSQL = vw_Branch;
                    break;
                case "Zone":
                    strSQL = vw_Zone;
                    break;
                case "Designation":
                    strSQL = vw_Designation;
                    break;
                case "DocumentCategory":
                    strSQL = vw_DocumentCategory;
                    break;
                case "Location":
                    strSQL = vw_Location;
                    break;
                case "EmployeeCustomFields":
                    strSQL = vw_EmployeeCustomFields;
                    break;
                case "Department":
                    strSQL = vw_Departments;
                    break;
                case "MobileAppUser":
                    strSQL = vw_MobileAppUser;
                    break;
                case "EmployeeGeoFenceRecords":
                    strSQL = vw_EmployeeGeoFenceRecords;
                    break;

                case "MobileAppAnnouncement":
                    strSQL = vw_MobileAppAnnouncement;
                    break;
                case "PRoll_Month":
                    strSQL = vw_PRoll_Months;
                    break;
                case "HolidayGroup":
                    strSQL = vw_HolidayGroup;
                    break;
                case "EmploymentStatus":
                    strSQL = vw_EmploymentStatus;
                    break;
                case "LeaveAllotmentByCategory":
                    strSQL = vw_LeaveAllotmentByCategory;
                    break;
                case "MultiShiftGroup":
                    strSQL = vw_MultiShiftGroups;
                    break;
                case "ShiftGroup":
                    strSQL = vw_ShiftGroup;
                    break;
                case "AttCalculation_EmployeeAuditDetails":
                    strSQL = vw_AttCalculation_EmployeeAuditDetails;
                    break;
                case "Customer":
                    strSQL = vw_Customers;
                    break;
                case "AppChangeLog":
                    strSQL = vw_AppChangeLog;
                    break;
                case "AppChangeLogCount":
                    strSQL = vw_AppChangeLogCount;
                    break;
                case "Project":
                    strSQL = vw_Projects;
                    break;
                case "JobTitle":
                    strSQL = vw_JobTitle;
                    break;
                case "Vacancy":
                    strSQL = vw_Vacancy;
                    break;
                case "Candidate":
                    strSQL = vw_Candidate;
                    break;
                case "EmployeesTimeSheet":
                    strSQL = vw_EmployeesTimeSheet;
                    break;
                case "TimeSheetHours":
                    strSQL = vw_TimeSheetHours;
                    break;
                case "Training":
                    strSQL = vw_Training;
                    break;
                case "EmployeeDocuments":
                    strSQL = vw_EmployeeDocuments;
                    break;
                case "EmployeeTraining":
                    strSQL = vw_EmployeeTraining;
                    break;
                case "Employee":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_Employees;
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        strSQL = vw_Employees_MSAccess;
                    }
                    break;
                case "EmployeeCount":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeCount;
                    break;
                case "EmployeeFamilyMember":
                    strSQL = vw_EmployeeFamilyMembers;
                    break;
                case "EmployeeAuditLogs":
                    strSQL = vw_AuditLogDetails;
                    break;
                case "EmployeeAuditLogsCount":
                    strSQL = vw_AuditLogDetailsCount;
                    break;
                case "Device":
                    // Device builds its own company and location conditions, qualified with the
                    // Devices table, instead of calling an access helper. It expects a session
                    // user whenever IsWebApplication is set.
                    string strFilterExpr = "";
                    if (DatabaseGlobal.IsWebApplication)
                    {

                        if (!(Convert.ToBoolean(objSessionSystemUser.IsAdmin)) && !string.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds))
                        {

                            // Company 0 is always appended to the list, so devices with CompanyId
                            // 0 stay visible to every non-admin who has company ids. Example:
                            // strCompanyIds 3,5 gives Devices.CompanyId in (3,5,0).
                            strFilterExpr = "Devices.CompanyId in (" + objSessionSystemUser.strCompanyIds + ",0)";
                            // The condition has to go in front of any order by clause, because the
                            // filter may end in one. Example: the filter Devices.Status=1 order by
                            // DeviceName becomes Devices.Status=1 and Devices.CompanyId in (3,5,0)
                            // order by DeviceName.
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderIndex = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderIndex, " and " + strFilterExpr);
                                // When the filter was only an order by clause, the insert lands at
                                // position 0 and leaves a leading joiner, which String.Replace
                                // then removes.
                                if (FilterExpression.StartsWith(" and "))
                                {
                                    FilterExpression = FilterExpression.Replace(" and ", "");
                                }
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + strFilterExpr;
                            }
                            else
                            {
                                FilterExpression = strFilterExpr;
                            }
                        }
                        // Location is checked separately from company, so a non-admin can be
                        // narrowed by either, both or neither. Each id list is placed into the IN
                        // clause as raw text.
                        if (!(Convert.ToBoolean(objSessionSystemUser.IsAdmin)) && !string.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds))
                        {

                            string strLocationFilterExpr = objSessionSystemUser.LocationIds;
                            if (!string.IsNullOrWhiteSpace(strLocationFilterExpr))
                            {
                                strLocationFilterExpr = "Devices.DeviceLocation in (" + strLocationFilterExpr + ")";
                            }
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0 && !string.IsNullOrWhiteSpace(strLocationFilterExpr))
                            {
                                int OrderIndex = FilterExpression.ToLower().IndexOf(" order by");
                                // Here the joiner is decided before inserting: if only blank text
                                // stands in front of order by, no and is added. Example: the
                                // filter order by DeviceName with LocationIds 2 becomes
                                // Devices.DeviceLocation in (2) order by DeviceName.
                                FilterExpression = FilterExpression.Insert(OrderIndex, (string.IsNullOrWhiteSpace(FilterExpression.Substring(0, OrderIndex)) ? "" : " and ") + strLocationFilterExpr);
                            }
                            else if (FilterExpression != "" && !string.IsNullOrWhiteSpace(strLocationFilterExpr))
                            {
                                FilterExpression = FilterExpression + " and " + strLocationFilterExpr;
                            }
                            else
                            {
                                FilterExpression = strLocationFilterExpr;
                            }
                        }
                    }
                    strSQL = vw_Devices;
                    break;
                case "SearchDeviceUser":
                    strSQL = vw_SearchDeviceUsers;
                    break;
                case "DeviceLog":
                    strSQL = vw_DeviceLogs;
                    break;
                case "DeviceLogCanteen":
                    strSQL = vw_DeviceLogs_Canteen;
                    break;
                case "DeviceLogs_Desktop":
                    strSQL = vw_DeviceLogs_Desktop;
                    break;
                case "DeviceLogCloud":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_DeviceLogs_Cloud;
                    break;
                case "DeviceLogCloudExcelExport":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_DeviceLogs_CloudExcelExport;
                    break;
                case "DeviceLogCloudCount":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_DeviceLogs_CloudCount;
                    break;
                case "VisitorDeviceLogs":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_VisitorDeviceLogs_Cloud;
                    break;
                case "WebDeviceLog":
                    strSQL = vw_WebDeviceLog;
                    break;
                case "BackupWebDeviceLog":
                    strSQL = vw_BackupWebDeviceLog;
                    break;
                case "DeviceCommand":
                    strSQL = vw_DeviceCommands;
                    break;
                case "DeviceCommands_bck":
                    strSQL = vw_DeviceCommands_bck;
                    break;
                case "DeviceCommandWithNolock":
                    strSQL = vw_DeviceCommandWithNolock;
                    break;
                case "DeviceCommandForList":
                    strSQL = vw_DeviceCommand;
                    break;
                case "CanteenTimings":
                    strSQL = vw_CanteenTimings;
                    break;
                case "CanteenItems":
                    strSQL = vw_CanteenItems;
                    break;
                case "EmployeesBio":
                    strSQL = vw_EmployeesBios;
                    break;
                case "LeaveType":
                    strSQL = vw_LeaveType;
                    break;
                case "Shift":
                    FilterExpression = GetEmployeeCompanyIdAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_Shift;
                    break;
                case "CustomizeAttendanceReport":
                    strSQL = vw_CustomizeAttendanceReport;
                    break;
                case "CustomizeAttendanceReport_HeaderFooter":
                    strSQL = vw_CustomizeAttendanceReport_HeaderFooter;
                    break;
                case "MultiShift":
                    strSQL = vw_MultiShift;
                    break;
                case "MultiShift_AttCalculation":
                    strSQL = vw_MultiShift_AttCalculation;
                    break;
                case "MultiShiftEmployeeShift":
                    strSQL = vw_MultiShiftEmployeeShift;
                    break;
                case "DepartmentMultiShift":
                    strSQL = vw_DepartmentMultiShift;
                    break;
                case "ShiftRoster":
                    strSQL = vw_ShiftRoster;
                    break;
                case "ShiftRosterShifts":
                    strSQL = vw_ShiftRosterShifts;
                    break;
                case "Holiday":
                    strSQL = vw_Holidays;
                    break;
                case "HolidaysBetweenDaysCount":
                    strSQL = vw_HolidaysBetweenDaysCount;
                    break;
                case "DepartmentShift":
                    // strFilterExpr here is the local declared in the Device case, because all
                    // switch sections share one scope; this section assigns it before reading it.
                    // Non-admins in the web application are narrowed by Departments.DepartmentId
                    // using their DepartmentIds list.
                    if (DatabaseGlobal.IsWebApplication)
                    {

                        if (!(Convert.ToBoolean(objSessionSystemUser.IsAdmin)) && !string.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds) &&
                             !string.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
                        {

                            strFilterExpr = "Departments.DepartmentId in (" + objSessionSystemUser.DepartmentIds + ")";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0 && !string.IsNullOrWhiteSpace(strFilterExpr))
                            {
                                int OrderIndex = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderIndex, (string.IsNullOrWhiteSpace(FilterExpression.Substring(0, OrderIndex)) ? "" : " and ") + strFilterExpr);
                            }
                            else if (FilterExpression != "" && !string.IsNullOrWhiteSpace(strFilterExpr))
                            {
                                FilterExpression = FilterExpression + " and " + strFilterExpr;
                            }
                            else
                            {
                                FilterExpression = strFilterExpr;
                            }
                        }
                    }
                    strSQL = vw_DepartmentShift;
                    break;
                case "EmployeeShift":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeShift;
                    break;
                case "EmployeeShiftCount":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeShiftCount;
                    break;
                case "EmployeeAttLogs":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeAttLogs;
                    // The view text names one fixed month table, and that literal is swapped for
                    // the caller's AttendanceTableName, so the caller picks the month.
                    strSQL = strSQL.Replace("AttendanceLogs_4_2024", AttendanceTableName);
                    break;
                case "EmployeeAttLogsCount":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeAttLogsCount;
                    strSQL = strSQL.Replace("AttendanceLogs_4_2024", AttendanceTableName);
                    break;
                case "EmployeeLeaveEntry":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeLeaveEntry;
                    break;

                case "EmployeeOTApproved":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeOTApproved;
                    break;
                case "EmployeeCompOffEarned":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeCompOffEarned;
                    break;

                case "EmployeeTransferHistory":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeTransferHistory;
                    break;



                // No access condition is added for comp-off requests, unlike EmployeeCompOffEarned
                // above.
                case "EmployeeCompOffRequest":

                    strSQL = vw_EmployeeCompOffRequest;
                    break;

                case "EmployeeSpecialEntry":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_SpecialEntry;
                    break;

                case "AttendanceLogs":
                    // In this getter AttendanceLogs gets only the access filter; IsSingleAttTable
                    // is not read and the compliance-free view is not considered.
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_AttCalculation_AttendanceLogs;
                    break;
                case "PayslipAttendanceLogs":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_AttCalculation_PayslipAttendanceLogs;
                    break;
                case "AttendanceLogsCloudMailer":
                    strSQL = vw_AttCalculation_AttendanceLogsCloudMailer;
                    break;
                // The grid display view and its count view both get the access filter, and the
                // monthly passes rewrite AttendanceLogs in both the view and the filter.
                case "AttendanceLogsGridDisplay":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_AttendanceLogsGridDisplay;
                    break;
                case "AttendanceLogsGridDisplayCount":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_AttendanceLogsGridDisplayCount;
                    break;
                // No access condition is added for this entity. Its first fill uses the attendance
                // calculation view, while the monthly passes below rewrite
                // vw_AttendanceLogsGridDisplay for it.
                case "AttendanceLogsResign":

                    strSQL = vw_AttCalculation_AttendanceLogs;
                    break;
                case "DeviceLogsResign":

                    strSQL = vw_DeviceLogsResign;
                    break;
                case "MessageLogs":
                    strSQL = vw_MessageLogs;
                    break;
                case "EmployeeLeaveCreditHistory":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeLeaveCreditHistory;
                    break;
                case "CreditEarnedLeaveHistory":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_CreditEarnedLeaveHistory;
                    break;
                case "EmployeeLeaveApprovers":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeLeaveApprovers;
                    break;
                case "EmployeeOTApprovers":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeOTApprovers;
                    break;
                case "EmployeeExpenseClaimApprovers":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeExpenseClaimApprovers;
                    break;
                case "EmployeeAdvanceExpenseClaimApprovers":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeAdvanceExpenseClaimApprovers;
                    break;
                case "EmployeeSalaryAdvanceApprovers":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeSalaryAdvanceApprovers;
                    break;
                case "EmployeeAdvanceExpenseClaimReceiptApprovers":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeAdvanceExpenseClaimReceiptApprovers;
                    break;
                case "EmployeeOutDoorApprovers":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeOutDoorApprovers;
                    break;
                case "EmpAttRegularizeApprovers":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmpAttRegularizeApprovers;
                    break;

                case "MultiShiftEmployees":
                    strSQL = vw_MultiShiftEmployees;
                    break;
                case "EmployeeHistory":
                    strSQL = vw_EmployeeHistory;
                    break;
                case "LeaveTypeHistory":
                    strSQL = vw_LeaveTypeHistory;
                    break;
                case "AttProjects":
                    strSQL = vw_AttProjects;
                    break;
                case "EmployeeProjects":
                    strSQL = vw_EmployeeProjects;
                    break;
                case "EmploymentType":
                    strSQL = vw_EmploymentType;
                    break;
                case "Grade":
                    strSQL = vw_Grade;
                    break;
                case "Team":
                    strSQL = vw_Team;
                    break;
                case "LocationGroup":
                    strSQL = vw_LocationGroup;
                    break;
                case "ResignationReason":
                    strSQL = vw_ResignationReason;
                    break;
                case "DocumentMaster":
                    strSQL = vw_DocumentMaster;
                    break;
                case "DocumentTemplate":
                    strSQL = vw_DocumentTemplate;
                    break;
                case "EmployeeDocumentMaster":
                    strSQL = vw_EmployeeDocumentMaster;
                    break;
                case "DeviceTimeGroups":
                    strSQL = vw_DeviceTimeGroups;
                    break;
            }
            // The first fill always runs on the view as written, whether or not a date range
            // follows. MaxRecords is passed to this fill and again to each month's fill, not once
            // for the combined result.
            eTime_FillDataTableWithMaxRecords(strSQL, FilterExpression, objDataTable, MaxRecords, AccountName);
            if (FromDate != "")
            {
                string FilterExpr = FilterExpression;
                DateTime MinDate;
                DateTime MaxDate;
                // Unlike the other getter, the bounds keep their day. Convert.ToDateTime parses
                // with the current culture, and an empty ToDate throws here before any month is
                // read.
                MinDate = Convert.ToDateTime(FromDate);
                MaxDate = Convert.ToDateTime(ToDate);
                // The range is handled by a same-year loop or a cross-year loop. A ToDate in an
                // earlier year than FromDate matches neither, so only the first fill is returned.
                // Both loops handle the same sixteen entity names in a different order, so a
                // change to one branch usually needs the same change in the other loop.
                if (MinDate.Year == MaxDate.Year)
                {
                    // Compares months only, with the year guard so that stepping past December
                    // ends the loop. Example: April 10 to June 2 of one year reads months 4, 5 and
                    // 6. A FromDate month later than the ToDate month in the same year runs
                    // nothing.
                    for (; MinDate.Month <= MaxDate.Month && MinDate.Year == MaxDate.Year; MinDate = MinDate.AddMonths(1))
                    {
                        // Each month is tried on its own. An exception, for instance from a month
                        // table that is not there, is caught without logging, and the next month
                        // still runs.
                        try
                        {
                            DataTable objDataTable2 = new DataTable();
                            if (EntityName == "DeviceLog")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                                FilterExpression = FilterExpr.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogCanteen")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                // This branch, and the other device-log branches that set only
                                // strSQL, leave FilterExpression as it stood after the switch, so
                                // for them the filter text is not rewritten to the month table.
                                strSQL = vw_DeviceLogs_Canteen.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogCloud")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_DeviceLogs_Cloud.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogCloudExcelExport")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_DeviceLogs_CloudExcelExport.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogCloudCount")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_DeviceLogs_CloudCount.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "VisitorDeviceLogs")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_VisitorDeviceLogs_Cloud.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogs_Desktop")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                // The monthly passes for DeviceLogs_Desktop rewrite vw_DeviceLogs,
                                // not the desktop view that the first fill used.
                                strSQL = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_WebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "BackupWebDeviceLog")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_BackupWebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogs")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttCalculation_AttendanceLogs.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "PayslipAttendanceLogs")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttCalculation_PayslipAttendanceLogs.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogsCloudMailer")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttCalculation_AttendanceLogsCloudMailer.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogsGridDisplay")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttendanceLogsGridDisplay.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogsGridDisplayCount")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttendanceLogsGridDisplayCount.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogsResign")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttendanceLogsGridDisplay.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogsResign")
                            {

                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("DeviceLogs", TableName);
                                strSQL = vw_DeviceLogsResign.Replace("DeviceLogs", TableName);
                            }
                            // Fills the month's own table with the same MaxRecords value given to
                            // the first fill.
                            eTime_FillDataTableWithMaxRecords(strSQL, FilterExpression, objDataTable2, MaxRecords, AccountName);
                            // ImportRow copies values only into columns the result already has
                            // from the first fill; columns that the result lacks are not added.
                            // The row's values and state are kept.
                            foreach (DataRow dr in objDataTable2.Rows)
                            {
                                objDataTable.ImportRow(dr);
                            }
                            objDataTable2.Dispose();
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
                else if (MaxDate.Year > MinDate.Year)
                {

                    // Steps month by month until ToDate's year and month are both passed. Example:
                    // October 31 of year Y to February 10 of Y+1. AddMonths clamps the day to 30
                    // and then to 28 or 29, and the loop reads months 10, 11 and 12 of Y and 1 and
                    // 2 of Y+1: five tables.
                    for (; MinDate.Year < MaxDate.Year || (MinDate.Year == MaxDate.Year && MinDate.Month <= MaxDate.Month); MinDate = MinDate.AddMonths(1))
                    {
                        try
                        {
                            DataTable objDataTable2 = new DataTable();
                            if (EntityName == "DeviceLog")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                                FilterExpression = FilterExpr.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogCanteen")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_DeviceLogs_Canteen.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_WebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogs")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttCalculation_AttendanceLogs.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "PayslipAttendanceLogs")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttCalculation_PayslipAttendanceLogs.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogsCloudMailer")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttCalculation_AttendanceLogsCloudMailer.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogsGridDisplay")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttendanceLogsGridDisplay.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogs_Desktop")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogsGridDisplayCount")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttendanceLogsGridDisplayCount.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogsResign")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "AttendanceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("AttendanceLogs", TableName);
                                strSQL = vw_AttendanceLogsGridDisplay.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogCloud")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_DeviceLogs_Cloud.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogCloudExcelExport")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_DeviceLogs_CloudExcelExport.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogCloudCount")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_DeviceLogs_CloudCount.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "VisitorDeviceLogs")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_VisitorDeviceLogs_Cloud.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "BackupWebDeviceLog")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                strSQL = vw_BackupWebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "DeviceLogsResign")
                            {
                                int month = MinDate.Month;
                                int year = MinDate.Year;
                                string TableName = "DeviceLogs" + "_" + month.ToString() + "_" + year.ToString();
                                FilterExpression = FilterExpr.Replace("DeviceLogs", TableName);
                                strSQL = vw_DeviceLogsResign.Replace("DeviceLogs", TableName);
                            }

                            eTime_FillDataTableWithMaxRecords(strSQL, FilterExpression, objDataTable2, MaxRecords, AccountName);
                            foreach (DataRow dr in objDataTable2.Rows)
                            {
                                objDataTable.ImportRow(dr);
                            }
                            objDataTable2.Dispose();
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
            }
            // The grouping sits in a try. If a cast fails, for example because EmployeeId is not
            // int, the exception is swallowed and objDataTable keeps the ungrouped rows, since it
            // is reassigned only after CopyToDataTable returns.
            try
            {



                if (EntityName == "AttendanceLogs" || EntityName == "PayslipAttendanceLogs")
                {
                    if (objDataTable.Rows.Count > 0)
                    {
                        if (DatabaseGlobal.DatabaseType == "Oracle")
                        {
                            objDataTable = objDataTable.AsEnumerable()
                              .GroupBy(row => new { id = row.Field<decimal>("EmployeeId"), typ = row.Field<DateTime>("AttendanceDate") })
                              .Select(g => g.First())
                              .CopyToDataTable();
                        }
                        else
                        {
                            // Outside Oracle, EmployeeId is read as int, a stricter key than the
                            // object keys used by the other getter; Field<int> throws on DBNull or
                            // on a column of another type.
                            objDataTable = objDataTable.AsEnumerable()
                              .GroupBy(row => new { id = row.Field<int>("EmployeeId"), typ = row.Field<DateTime>("AttendanceDate") })
                              .Select(g => g.First())
                              .CopyToDataTable();
                        }



                    }
                }



            }
            catch (Exception e)
            {

            }


            return objDataTable;
        }

        /// <summary>
        /// Fills the caller's table in place instead of returning one, and never reads month
        /// tables. TopRecordsCount caps only the Employee and AttRegisterEmployee queries, by
        /// rewriting their SQL. TableName is used only by the two EmployeeAttLogs entities.
        /// </summary>
        public void getDataGridRecords(string EntityName, string FilterExpression, ref DataTable objDataTable, string AccountName = "", int TopRecordsCount = 0, string TableName = "")
        {
            string strSQL = string.Empty;
            switch (EntityName)
            {

                case "CanteenMenu":
                    strSQL = vw_CanteenMenu;
                    break;
                case "EmployeeLoginHistory":
                    strSQL = vw_EmployeeLoginHistory;
                    break;
                case "SystemUser":
                    strSQL = vw_SystemUsers;
                    break;
                case "PRoll_Month":
                    strSQL = vw_PRoll_Months;
                    break;
                case "DeviceGroup":
                    strSQL = vw_DeviceGroup;
                    break;
                case "EmployeeShiftCount":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeShiftCount;
                    break;
                case "PreserveEmployeeAttendance":
                    strSQL = vw_PreserveEmployeeAttendance;
                    break;
                case "DeleteEmployeesPushDeviceBio":
                    strSQL = vw_DeleteEmployeesPushDeviceBios;
                    break;
                case "Permission":
                    strSQL = vw_Permissions;
                    break;
                case "DailyLOPSettings":
                    strSQL = vw_DailyLOPSettings;
                    break;
                case "Company":
                    FilterExpression = GetEmployeeCompanyIdAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_Companies;
                    break;
                case "EmployeesBiosWithcompanyDepartment":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeesBiosWithcompanyDepartment;
                    break;
                case "EmployeeAttLogs":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeAttLogs;
                    strSQL = strSQL.Replace("AttendanceLogs_4_2024", TableName);
                    break;
                case "EmployeeAttLogsCount":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeAttLogsCount;
                    strSQL = strSQL.Replace("AttendanceLogs_4_2024", TableName);
                    break;
                case "Category":
                    strSQL = vw_Categories;
                    break;
                case "EmploymentStatus":
                    strSQL = vw_EmploymentStatus;
                    break;
                case "CompanyDepartment":
                    strSQL = vw_Departments;
                    break;
                case "MultiShiftGroup":
                    strSQL = vw_MultiShiftGroups;
                    break;
                case "Employee":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_Employees;
                    // A TopRecordsCount of 0 or less leaves the query uncapped.
                    if (TopRecordsCount > 0)
                    {
                        if (DatabaseGlobal.DatabaseType == "SQL Server")
                        {
                            // On SQL Server, TOP is placed after the select keyword: with
                            // TopRecordsCount 50, SELECT becomes SELECT top 50. String.Replace is
                            // ordinal, so only upper-case SELECT followed by a space matches, and
                            // every such occurrence in the view is rewritten.
                            strSQL = strSQL.Replace("SELECT ", "SELECT top " + TopRecordsCount.ToString() + " ");
                        }
                        else
                        {
                            if (strSQL.ToLower().Contains("order by"))
                            {
                                // Every other database type gets FETCH FIRST n ROWS ONLY appended
                                // to the end of the view text, whether or not the view contains
                                // order by.
                                strSQL = strSQL + " FETCH FIRST " + TopRecordsCount.ToString() + " ROWS ONLY";
                            }
                            else
                            {
                                strSQL = strSQL + " FETCH FIRST " + TopRecordsCount.ToString() + " ROWS ONLY";
                            }
                        }
                    }
                    break;
                case "EmployeeCount":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeCount;
                    break;
                case "PRoll_ITSlabCount":
                    strSQL = vw_PRoll_ITSlabCount;
                    break;
                case "PRoll_TaxRebateCount":
                    strSQL = vw_PRoll_TaxRebateCount;
                    break;
                case "PRoll_TaxRebate_NewRegimeCount":
                    strSQL = vw_PRoll_TaxRebate_NewRegimeCount;
                    break;
                case "AttRegisterEmployee":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_AttRegisterEmployee;
                    if (TopRecordsCount > 0)
                    {
                        if (DatabaseGlobal.DatabaseType == "SQL Server")
                        {
                            // This view is matched on lower-case select, because Replace is
                            // case-sensitive; with TopRecordsCount 20, select becomes select top
                            // 20.
                            strSQL = strSQL.Replace("select ", "select top " + TopRecordsCount.ToString() + " ");
                        }
                        else
                        {
                            if (strSQL.ToLower().Contains("order by"))
                            {
                                strSQL = strSQL + " FETCH FIRST " + TopRecordsCount.ToString() + " ROWS ONLY";
                            }
                            else
                            {
                                strSQL = strSQL + " FETCH FIRST " + TopRecordsCount.ToString() + " ROWS ONLY";
                            }
                        }
                    }
                    break;
                case "AttCalculation_EmployeeAuditDetails":
                    strSQL = vw_AttCalculation_EmployeeAuditDetails;
                    break;
                case "EmployeeFamilyMember":
                    strSQL = vw_EmployeeFamilyMembers;
                    break;
                case "Employees_Report":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_Employees_Report;
                    break;
                // Device here gets neither the company condition nor the location condition built
                // in the WithMaxRecords getter.
                case "Device":
                    strSQL = vw_Devices;
                    break;
                case "DeviceDesktop":
                    strSQL = vw_DevicesDesktop;
                    break;
                case "DeviceLog":
                    strSQL = vw_DeviceLogs;
                    break;
                case "DeviceLogCanteen":
                    strSQL = vw_DeviceLogs_Canteen;
                    break;
                case "DeviceCommand":
                    strSQL = vw_DeviceCommand;
                    break;
                case "MultiShift":
                    strSQL = vw_MultiShift;
                    break;
                case "ExportDeviceLogs":
                    strSQL = vw_ExportDeviceLogs;
                    break;
                case "CanteenItems":
                    strSQL = vw_CanteenItems;
                    break;
                case "CanteenTiming":
                    strSQL = vw_CanteenTimings;
                    break;
                case "EmployeesBio":
                    strSQL = vw_EmployeesBios;
                    break;
                case "EmployeesPushDeviceBio":
                    strSQL = vw_EmployeesPushDeviceBios;
                    break;
                case "LeaveType":
                    strSQL = vw_LeaveType;
                    break;
                case "Shift":
                    FilterExpression = GetEmployeeCompanyIdAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_Shift;
                    break;
                case "AttendanceLogShift":
                    strSQL = vw_AttendanceLogShift;
                    break;
                case "Holiday":
                    strSQL = vw_Holidays;
                    break;
                case "DepartmentShift":
                    strSQL = vw_DepartmentShift;
                    break;
                // EmployeeShift here takes the caller's filter unchanged, unlike the two other
                // getters, which narrow it by the user's access.
                case "EmployeeShift":
                    strSQL = vw_EmployeeShift;
                    break;
                case "EmployeeLeaveEntry":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_EmployeeLeaveEntry;
                    break;
                // EmployeeSpecialEntry likewise gets no access condition in this getter.
                case "EmployeeSpecialEntry":
                    strSQL = vw_SpecialEntry;
                    break;
                case "AttendanceLogs":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    strSQL = vw_AttCalculation_AttendanceLogs;
                    break;
                case "PayslipAttendanceLogs":
                    FilterExpression = GetEmployeeAccessWiseFilterExpression(FilterExpression, AccountName);
                    // Reads the same view as AttendanceLogs in this getter, not the payslip view
                    // the other two getters use.
                    strSQL = vw_AttCalculation_AttendanceLogs;
                    break;
                case "AttCalculation_EmployeeDetails":
                    strSQL = vw_AttCalculation_EmployeeDetails;
                    break;
                case "AttCalculation_DepartmentShiftDetails":
                    strSQL = vw_AttCalculation_DepartmentShiftDetails;
                    break;
                case "AttCalculation_ShiftRotationMasterShiftDetails":
                    strSQL = vw_AttCalculation_ShiftRotationMasterShiftDetails;
                    break;
                case "AttCalculation_DeviceLogsDetails":
                    strSQL = vw_AttCalculation_DeviceLogsDetails;
                    break;
                case "AttCalculation_EmployeeLeaveEntry":
                    strSQL = vw_AttCalculation_EmployeeLeaveEntry;
                    break;
                case "AttCalculation_DeviceDetails":
                    strSQL = vw_AttCalculation_DeviceDetails;
                    break;
                case "AttCalculation_HolidayDetails":
                    strSQL = vw_AttCalculation_HolidayDetails;
                    break;
                case "AttCalculation_LeaveTypeDetails":
                    strSQL = vw_AttCalculation_LeaveTypeDetails;
                    break;
                case "AttCalculation_MasterSettingsDetails":
                    strSQL = vw_AttCalculation_MasterSettingsDetails;
                    break;
                case "AttCalculation_ShiftDetails":
                    strSQL = vw_AttCalculation_ShiftDetails;
                    break;
                case "AttCalculation_Companies":
                    strSQL = vw_AttCalculation_Companies;
                    break;
                case "AttCalculation_Departments":
                    strSQL = vw_AttCalculation_Departments;
                    break;
                case "AttCalculation_Categories":
                    strSQL = vw_AttCalculation_Categories;
                    break;
                case "AttCalculation_EmployeeShift":
                    strSQL = vw_AttCalculation_EmployeeShift;
                    break;
                case "EmployeeHistory":
                    strSQL = vw_EmployeeHistory;
                    break;
                case "LeaveTypeHistory":
                    strSQL = vw_LeaveTypeHistory;
                    break;
                case "EmploymentType":
                    strSQL = vw_EmploymentType;
                    break;
                case "Grade":
                    strSQL = vw_Grade;
                    break;
                case "Team":
                    strSQL = vw_Team;
                    break;
                case "PRoll_SalaryHeads":
                    strSQL = vw_PRoll_SalaryHeads;
                    break;
                case "EmployeeDetails":
                    strSQL = vw_EmployeeDetails;
                    break;
            }
            // One fill with the final query and filter. An unmatched EntityName reaches it with an
            // empty query.
            eTime_FillDataTable(strSQL, FilterExpression, objDataTable, AccountName);
        }
        /// <summary>
        /// Runs the caller's SQL as given, with an empty filter, into the caller's table.
        /// </summary>
        public void getDataGridRecordsWithSQL(string strSQL, ref DataTable objDataTable, string AccountName = "")
        {
            eTime_FillDataTable(strSQL, "", objDataTable, AccountName);
        }

        /// <summary>
        /// Same as the overload above but returns a new table. Exceptions from the fill reach the
        /// caller.
        /// </summary>
        public DataTable getDataGridRecordsWithSQL(string strSQL, string AccountName = "")
        {
            DataTable objDataTable = new DataTable();
            eTime_FillDataTable(strSQL, "", objDataTable, AccountName);
            return objDataTable;
        }
        /// <summary>
        /// Swallows any exception from the fill, so the caller gets whatever rows were loaded
        /// before the failure, or an empty table, and cannot tell a failure from no data.
        /// </summary>
        public DataTable getDataGridRecordsWithSQLWithTryCatch(string strSQL, string AccountName = "")
        {
            DataTable objDataTable = new DataTable();
            try
            {
                eTime_FillDataTable(strSQL, "", objDataTable, AccountName);
            }
            catch (Exception ex)
            {

            }
            return objDataTable;
        }
        /// <summary>
        /// Narrows FilterExpression to the employees the session user may see and returns it. The
        /// filter is unchanged outside the web application, with no session user, for admins, and
        /// for users with no strCompanyIds. A non-manager gets company, department and location
        /// conditions on the Employees table. A manager gets only the employees listed for them in
        /// EmployeeReportingManagers. Each condition is inserted in front of any order by clause,
        /// so the caller's ordering stays last.
        /// </summary>
        public string GetEmployeeAccessWiseFilterExpression(string FilterExpression, string AccountName = "")
        {
            string strFilterExpr = "";
            // a DataGridDAL() of a caller without a session user (the self-service) has no access filter
            if (DatabaseGlobal.IsWebApplication && objSessionSystemUser != null)
            {


                // Admin rights, or an empty company list, skip every condition below, including
                // the manager branch.
                if (!(Convert.ToBoolean(objSessionSystemUser.IsAdmin)) && !string.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds))
                {
                    if (!(Convert.ToBoolean(objSessionSystemUser.IsManager)))
                    {
                        // Unlike the Device case and the company variant, no company 0 is added to
                        // this list.
                        strFilterExpr = "Employees.CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";


                        // Counts the EmployeeReportingManagers rows for the user, and the company
                        // condition is added only when that count is 0. A non-manager listed as
                        // someone's reporting manager is therefore not narrowed by company, while
                        // the department and location steps still run.
                        string sqlCmmd = "Select count(*) from EmployeeReportingManagers where UserId=" + objSessionSystemUser.UserId.ToString();
                        if (eTime_ExecuteScalarInt(sqlCmmd, AccountName) == 0)
                        {
                            // Same insertion as in the Device case: the condition goes in front of
                            // order by, then the joiner is stripped if the filter held only an
                            // order by clause.
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderIndex = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderIndex, " and " + strFilterExpr);
                                if (FilterExpression.StartsWith(" and "))
                                {
                                    FilterExpression = FilterExpression.Replace(" and ", "");
                                }
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + strFilterExpr;
                            }
                            else
                            {
                                FilterExpression = strFilterExpr;
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
                        {

                            // Department ids are placed into the IN list as raw text. Example:
                            // DepartmentIds 4,6 with the filter Employees.Status=1 gives
                            // Employees.Status=1 and Employees.DepartmentId in (4,6).
                            string strDeptFilterExpr = "Employees.DepartmentId in (" + objSessionSystemUser.DepartmentIds + ")";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0 && !string.IsNullOrWhiteSpace(strDeptFilterExpr))
                            {
                                int OrderIndex = FilterExpression.ToLower().IndexOf(" order by");
                                // Only blank text in front of order by drops the joiner. Example:
                                // the filter order by EmployeeName becomes Employees.DepartmentId
                                // in (4,6) order by EmployeeName.
                                FilterExpression = FilterExpression.Insert(OrderIndex, (string.IsNullOrWhiteSpace(FilterExpression.Substring(0, OrderIndex)) ? "" : " and ") + strDeptFilterExpr);
                            }
                            else if (FilterExpression != "" && !string.IsNullOrWhiteSpace(strDeptFilterExpr))
                            {
                                FilterExpression = FilterExpression + " and " + strDeptFilterExpr;
                            }
                            else
                            {
                                // Reached when the filter is still empty, so the department
                                // condition becomes the whole filter.
                                FilterExpression = strDeptFilterExpr;
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds))
                        {

                            string strLocationFilterExpr = objSessionSystemUser.LocationIds;
                            if (!string.IsNullOrWhiteSpace(strLocationFilterExpr))
                            {
                                // Location narrows on the Employees.Location column with the
                                // user's LocationIds list, spliced in the same three ways as the
                                // department condition.
                                strLocationFilterExpr = "Employees.Location in (" + strLocationFilterExpr + ")";
                            }
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0 && !string.IsNullOrWhiteSpace(strLocationFilterExpr))
                            {
                                int OrderIndex = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderIndex, (string.IsNullOrWhiteSpace(FilterExpression.Substring(0, OrderIndex)) ? "" : " and ") + strLocationFilterExpr);
                            }
                            else if (FilterExpression != "" && !string.IsNullOrWhiteSpace(strLocationFilterExpr))
                            {
                                FilterExpression = FilterExpression + " and " + strLocationFilterExpr;
                            }
                            else
                            {
                                FilterExpression = strLocationFilterExpr;
                            }
                        }
                    }
                    else
                    {
                        // Manager path: reads the employee ids this user is listed for in
                        // EmployeeReportingManagers, through getDataGridRecordsWithSQL with an
                        // empty AccountName rather than the one passed in.
                        string sqlCmmd = "select EmployeeId from EmployeeReportingManagers  where userid=" + objSessionSystemUser.UserId.ToString();
                        DataTable objTable = new DataTable();
                        objTable = getDataGridRecordsWithSQL(sqlCmmd, "");
                        StringBuilder sb = new StringBuilder();
                        string strFinalCmmd;
                        foreach (DataRow dr in objTable.Rows)
                        {
                            // Builds a comma list and then removes the trailing comma. Example:
                            // rows 7 and 9 give 7,9, which becomes Employees.EmployeeId in (7,9).
                            sb.Append(dr["EmployeeId"].ToString() + ",");
                        }
                        strFinalCmmd = sb.ToString();
                        if (strFinalCmmd.EndsWith(","))
                        {
                            strFinalCmmd = strFinalCmmd.Remove(strFinalCmmd.LastIndexOf(","));
                        }

                        // With no listed employees the condition is 1=0, which matches no row, so
                        // a manager with no reportees gets an empty grid rather than an unfiltered
                        // one.
                        strFinalCmmd = string.IsNullOrWhiteSpace(strFinalCmmd) ? "1=0" : "Employees.EmployeeId in (" + strFinalCmmd + ")";
                        strFilterExpr = "";
                        // An empty filter is replaced outright. Because strFinalCmmd is never
                        // blank here, the other two cases differ only in whether an order by
                        // clause has to stay last.
                        if (string.IsNullOrWhiteSpace(FilterExpression))
                        {
                            FilterExpression = strFinalCmmd;
                        }
                        else if (FilterExpression.ToLower().IndexOf(" order by") >= 0 && !string.IsNullOrWhiteSpace(strFinalCmmd))
                        {
                            int OrderIndex = FilterExpression.ToLower().IndexOf(" order by");
                            FilterExpression = FilterExpression.Insert(OrderIndex, (string.IsNullOrWhiteSpace(FilterExpression.Substring(0, OrderIndex)) ? "" : " and ") + strFinalCmmd);
                        }
                        else if (FilterExpression != "" && !string.IsNullOrWhiteSpace(strFinalCmmd))
                        {
                            FilterExpression = FilterExpression + " and " + strFinalCmmd;
                        }
                    }
                }
            }
            return FilterExpression;
        }
        /// <summary>
        /// Company-level variant used for Company and Shift: for non-admins in the web application,
        /// it prepends CompanyId in (ids,0). It expects a session user whenever IsWebApplication is
        /// set. The column is not table-qualified, so it must resolve to a single column in the
        /// view it is paired with.
        /// </summary>
        public string GetEmployeeCompanyIdAccessWiseFilterExpression(string FilterExpression, string AccountName = "")
        {
            string strFilterExpr = "";
            if (DatabaseGlobal.IsWebApplication)
            {
                if (!(Convert.ToBoolean(objSessionSystemUser.IsAdmin)) && !string.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds))
                {
                    strFilterExpr = "CompanyId in (" + objSessionSystemUser.strCompanyIds + ",0)";
                }
            }
            // Prepending leaves any order by at the end of the caller's filter. Example:
            // strCompanyIds 3 with the filter Name like 'A%' order by Name gives CompanyId in
            // (3,0) and Name like 'A%' order by Name.
            if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strFilterExpr))
            {
                return strFilterExpr + " and " + FilterExpression;
            }
            else if (!string.IsNullOrWhiteSpace(FilterExpression) && string.IsNullOrWhiteSpace(strFilterExpr))
            {
                return FilterExpression;
            }
            // Returns the company condition alone, or an empty string when both parts are blank. A
            // whitespace-only filter is dropped in either case.
            return strFilterExpr;
        }

        /// <summary>
        /// Releases nothing; it only tells the garbage collector not to run a finalizer for this
        /// instance.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Writes an Info entry to the shared logger, made of the prefix Error-, a local timestamp
        /// in dd-MMM-yyyy HH:mm:ss and the message.
        /// </summary>
        private void WriteLog3(string Error)
        {
            log.Info(" Error-" + System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "--->" + Error);
        }

        /// <summary>
        /// Fills the caller's table through the asynchronous cloud fill. DataTable is a reference
        /// type, so filling it in place needs no ref. This overload awaits without
        /// ConfigureAwait(false), so its continuation may resume on the caller's context.
        /// </summary>
        public async Task getDataGridRecordsWithSQLAsync(string strSQL, DataTable objDataTable, string AccountName)
        {
            await eTime_FillDataTable_CloudAsync(strSQL, "", objDataTable, AccountName);

        }
        /// <summary>
        /// ConfigureAwait(false) lets the code after the await run on any thread instead of
        /// returning to the caller's synchronization context.
        /// </summary>
        public async Task<DataTable> getDataGridRecordsWithSQLAsync(string strSQL, string AccountName)
        {
            DataTable objDataTable = new DataTable();
            await eTime_FillDataTable_CloudAsync(strSQL, "", objDataTable, AccountName).ConfigureAwait(false);

            return objDataTable;
        }
        /// <summary>
        /// Asynchronous counterpart of the try-catch variant: any failure is swallowed, and a
        /// partly filled or empty table is returned.
        /// </summary>
        public async Task<DataTable> getDataGridRecordsWithSQLWithTryCatchAsync(string strSQL, string AccountName)
        {
            DataTable objDataTable = new DataTable();
            try
            {
                await eTime_FillDataTable_CloudAsync(strSQL, "", objDataTable, AccountName).ConfigureAwait(false);
            }
            catch (Exception ex)
            {

            }
            return objDataTable;
        }
    }
}
