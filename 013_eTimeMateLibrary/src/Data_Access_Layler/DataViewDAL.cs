/*
 * Maps an entity name to one of the view queries held on eTimeMate.DatabaseGlobal, runs it with a
 * caller-supplied filter through the inherited eTime_FillDataTable, and returns the rows as a
 * DataView. The tenant context passed to the constructor goes both to the base class and to a
 * local field, so every query runs against that tenant.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System.Data;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Defines the <see cref="DataViewDAL" />  
    /// </summary>
    internal class DataViewDAL : eTimeMate.DatabaseGlobal
    {
        private readonly SystemUser objSessionSystemUser;
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// The same tenant object goes to the base DatabaseGlobal and to the local field, so the
        /// inherited query helpers and this class refer to one context.
        /// </summary>
        public DataViewDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }
        /// <summary>
        /// Return Data View base on the Entity Name
        /// </summary>
        /// <param name="EntityName">EntityName</param>
        /// <param name="FilterExpression">FilterExpression</param>
        /// <returns>DataView</returns>
        public DataView GetDataView(string EntityName, string FilterExpression)
        {
            DataTable dt = new DataTable();
            string strSql = string.Empty;
            // Matching is exact and case-sensitive: "Employee" selects vw_Employees, while
            // "employee" matches no case. A name that matches no case leaves strSql as
            // string.Empty when it reaches eTime_FillDataTable.
            switch (EntityName)
            {
                case "SystemUser":
                    strSql = eTimeMate.DatabaseGlobal.vw_SystemUsers;
                    break;
                case "Company":
                    strSql = eTimeMate.DatabaseGlobal.vw_Companies;
                    break;
                case "Category":
                    strSql = eTimeMate.DatabaseGlobal.vw_Categories;
                    break;
                case "CompanyDepartment":
                    strSql = eTimeMate.DatabaseGlobal.vw_Departments;
                    break;
                case "Employee":
                    strSql = eTimeMate.DatabaseGlobal.vw_Employees;
                    break;
                case "Device":
                    strSql = eTimeMate.DatabaseGlobal.vw_Devices;
                    break;
                case "DeviceLog":
                    strSql = eTimeMate.DatabaseGlobal.vw_DeviceLogs;
                    break;
                case "CanteenItem":
                    strSql = eTimeMate.DatabaseGlobal.vw_CanteenItem;
                    break;
                case "CanteenTiming":
                    strSql = eTimeMate.DatabaseGlobal.vw_CanteenTimings;
                    break;
                case "EmployeesBio":
                    strSql = eTimeMate.DatabaseGlobal.vw_EmployeesBios;
                    break;
                case "LeaveType":
                    strSql = eTimeMate.DatabaseGlobal.vw_LeaveType;
                    break;
                case "Shift":
                    strSql = eTimeMate.DatabaseGlobal.vw_Shift;
                    break;
                case "Holiday":
                    strSql = eTimeMate.DatabaseGlobal.vw_Holidays;
                    break;
                case "CompanyDepartmentShift":
                    strSql = eTimeMate.DatabaseGlobal.vw_DepartmentShift;
                    break;
                case "EmployeeShift":
                    strSql = eTimeMate.DatabaseGlobal.vw_EmployeeShift;
                    break;
                case "EmployeeLeaveEntry":
                    strSql = eTimeMate.DatabaseGlobal.vw_EmployeeLeaveEntry;
                    break;
                case "EmployeeSpecialEntry":
                    strSql = eTimeMate.DatabaseGlobal.vw_SpecialEntry;
                    break;

            }
            // The rows land in the dt created above, and FilterExpression is handed to the helper
            // unchanged together with the query. Returning dt.DefaultView lets the caller still
            // change the view's sort and RowFilter without another query.
            eTime_FillDataTable(strSql, FilterExpression, dt, "");
            return dt.DefaultView;
        }
    }
}
