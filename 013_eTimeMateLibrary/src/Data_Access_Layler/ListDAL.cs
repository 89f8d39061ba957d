/*
 * Builds lookup lists keyed by an entity name and hands them to a WinForms ComboBox or ListBox, a
 * Web Forms DropDownList or ListBox, a plain DataTable, or a list of MVC SelectListItems. The list
 * builders first turn the session SystemUser into access clauses for department and, in some
 * methods, location. A switch on the entity name then picks an inherited LI_ query text and adds
 * the caller's filter, those clauses, a company restriction for non-admins, a record-status test
 * and an ordering. The text is run through an inherited fill helper, and optional placeholder rows
 * such as All, None and Absent are then placed on top. GetSelectList and GetSelectListAsync sit on
 * GetItems_ListBox_DataTable and its async twin, which differ mainly in where the user comes from
 * and which fill helper runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using eTimeMate_Library.ClassObj;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Inherits the LI_ query texts, DatabaseType, IsWebApplication and the eTime_FillDataTable
    /// helpers from eTimeMate.DatabaseGlobal. The methods here choose and join query text and leave
    /// running it to those inherited helpers, except for the few lists that are built in memory.
    /// </summary>
    public class ListDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Kept so that the employee branches can build a DataGridDAL on the same tenant; the same
        /// value is also handed to the base constructor.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user whose IsAdmin, strCompanyIds, DepartmentIds and LocationIds shape every
        /// access clause below. Most branches read it without a null check. An instance built with
        /// the default null user therefore works only where IsWebApplication is false and the
        /// chosen branch never reads it, such as DeviceGroup or Grade.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Both arguments are optional. The tenant is passed to the base class and is also stored
        /// in _tenantDbContext for the DataGridDAL instances created later; the user is stored for
        /// the access checks.
        /// </summary>
        public ListDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        private void WriteLog3(string Error)
        {
        }

        /// <summary>
        /// Fills a WinForms ComboBox with the list named by ListTableName. The steps are: build the
        /// SELECT text, fill a DataTable, optionally put None, Absent and All rows on top, then
        /// bind with the first column as value and the second as text. FilterExpression is raw SQL
        /// condition text without a leading WHERE, and each branch decides whether where or and
        /// goes in front of it. On the web, strLogedInUserSessionCompaniesIds can be overwritten
        /// from the session user.
        /// </summary>
        public void GetItems_ComboBox(string ListTableName, ComboBox objComboBox,string FilterExpression, bool isAll, bool isNonetoAdd = false, string strLogedInUserSessionCompaniesIds = "", bool isAbsentAdd = false)
        {
        DataTable listDataTable = new DataTable();
        string strSelectQuery = string.Empty;
        string strDeptAccessFilterExpression = "";                    
        string strLocAccessFilterExpression = "";
        // This gate governs only the department and location clauses. The company restrictions
        // inside the switch read objSessionSystemUser.IsAdmin whether or not this block runs.
        if (IsWebApplication)
        {
            // Only a non-admin with a non-blank company id string gets access clauses. Example:
            // DepartmentIds "4,7" and LocationIds "2" give "DepartmentId in (4,7)" and "LocationId
            // in (2)". A blank id string leaves its clause empty, which later means no restriction
            // on that dimension.
            if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds))
            {
                strLogedInUserSessionCompaniesIds = objSessionSystemUser.strCompanyIds;
                if (!string.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
                {
                    strDeptAccessFilterExpression = "DepartmentId in (" + objSessionSystemUser.DepartmentIds + ")";
                }
                if (!string.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds))
                {
                    strLocAccessFilterExpression = "LocationId in (" + objSessionSystemUser.LocationIds + ")";
                }
            }
            else
            {
                // Admins, and non-admins with no company ids, end with all three strings empty, so
                // any company id string the caller passed is dropped as well.
                strLocAccessFilterExpression = strDeptAccessFilterExpression = strLogedInUserSessionCompaniesIds = "";
            }
        }

        // ListTableName is matched exactly and is case-sensitive. A name with no case leaves
        // strSelectQuery empty, and that empty text still reaches the fill below unless the name
        // is one of the in-memory lists.
        switch (ListTableName)
        {
            case "Company":
                // For non-admins the company clause is concatenated straight after whatever
                // FilterExpression already holds. A well-formed query here therefore needs the
                // incoming filter to be empty. Example: strCompanyIds "2,5" with an empty filter
                // gives LI_Company + " where CompanyId in (2,5) and RecordStatus=1  order by
                // CompanySName".
                if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                {
                    FilterExpression += "CompanyId in ("+ objSessionSystemUser.strCompanyIds +")";
                }
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_Company + " where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                }
                else
                {
                    // Reached only when the filter is empty, which in practice means an admin. The
                    // inserted empty string leaves "where  RecordStatus=1", and the extra space
                    // does not matter to SQL.
                    strSelectQuery = LI_Company + " where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                }

                WriteLog3(strSelectQuery);
                    break;
            case "EmployeeLocation":
                    strSelectQuery = LI_EmployeeLocation;
                    break;
            case "DeviceGroup":
                    strSelectQuery = LI_DeviceGroup;
                    break;
            case "ReasonForLeaving":
                if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ReasonForLeaving + " where " + FilterExpression;
                    }
                else
                    {
                        strSelectQuery = LI_ReasonForLeaving;
                    }
                    break;
            case "Permission":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Permission + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Permission;
                    }
                    break;
            case "SalaryMonthYear":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_SalaryMonthYear + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_SalaryMonthYear;
                    }
                break;
            case "Department":
                // The caller's filter and the department access clause are joined with and when
                // both exist. Example: "CompanyId=3" and "DepartmentId in (4,7)" give "... where
                // CompanyId=3 and DepartmentId in (4,7) and RecordStatus=1 order by
                // DepartmentSName".
                if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                {
                    FilterExpression = FilterExpression + " and " + strDeptAccessFilterExpression;
                }

                // With no caller filter, the access clause alone becomes the filter. For admins
                // both are empty, so the query falls to the RecordStatus-only form below.
                if (string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                    FilterExpression = strDeptAccessFilterExpression;

                if (FilterExpression != "")
                {
                    strSelectQuery = LI_Department + " where " + FilterExpression + " and RecordStatus=1 order by DepartmentSName";
                }
                else
                {
                    strSelectQuery = LI_Department + " where RecordStatus=1 order by DepartmentSName";
                }
                break;
            case "HolidayGroup":
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_HolidayGroup + " where " + FilterExpression;
                }
                else
                {
                    strSelectQuery = LI_HolidayGroup;
                }
                break;
            case "RestrcitedHoliday":
                string strListQuery = "";
                // The restricted-holiday base query differs for each DatabaseType. Unlike the web
                // overloads, this one has no fallback branch, so any other DatabaseType value
                // leaves the base text empty.
                if (DatabaseType == "MS Access")
                {
                    strListQuery = LI_RestrcitedHoliday_MSAccess;
                }
                else if (DatabaseType == "SQL Server")
                {
                    strListQuery = LI_RestrcitedHoliday_SQLServer;
                }else if (DatabaseType == "Oracle")
                {
                    strListQuery = LI_RestrcitedHoliday_Oracle;
                }

                // The filter is joined with AND rather than WHERE, so the chosen base text must
                // already end inside a WHERE clause. ORDER BY is appended after both paths, which
                // keeps any filter in front of it.
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                {
                    strSelectQuery = strListQuery + " AND " + FilterExpression;

                }
                else
                {
                    strSelectQuery = strListQuery;
                }
                strSelectQuery = strSelectQuery + " ORDER BY HolidayName";

                break;
            case "Category":
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_Category+" where "+FilterExpression;
                }
                else
                {
                    strSelectQuery = LI_Category;
                }
                break;
            case "EmployeeDesignation":
                    strSelectQuery = LI_EmployeeDesignation;
                break;
            case "Shift":
                // Non-admins see their own companies plus rows whose CompanyId is 0. For example,
                // strCompanyIds "2,5" yields "CompanyId in (2,5,0)". As in the Company case, this
                // text is appended directly after FilterExpression with no joining and.
                if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                {
                    FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ",0)";
                }
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_Shift + " where " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                }
                else
                {
                    strSelectQuery = LI_Shift + " where  RecordStatus=1    order by ShiftCode";
                }                    

                break;
            case "FlexibleShift":
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_FlexibleShift + " where " + FilterExpression;
                }
                else
                {
                    strSelectQuery = LI_FlexibleShift;
                }
                break;
            case "MultiShiftGroup":
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_MultiShiftGroup + " where " + FilterExpression;
                }
                else
                {
                    strSelectQuery = LI_MultiShiftGroup;
                }                    
                break;
            case "MultiShift":
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_MultiShift + " where " + FilterExpression;
                }
                else
                {
                    strSelectQuery = LI_MultiShift;
                }                    
                break;
            case "Employee":
                // Employee rows pass through DataGridDAL.GetEmployeeAccessWiseFilterExpression,
                // built on the same tenant and session user. Its return value replaces
                // FilterExpression and is joined after RecordStatus=1. Active-record filtering
                // therefore applies even when the returned expression is empty.
                var ObjDataAccess = new DataGridDAL(_tenantDbContext,objSessionSystemUser);

                FilterExpression = ObjDataAccess.GetEmployeeAccessWiseFilterExpression(FilterExpression, "");
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_Employee + " where  RecordStatus=1 and " + FilterExpression + "  order by EmployeeName";
                }
                else
                {
                    strSelectQuery = LI_Employee + " where  RecordStatus=1   order by EmployeeName";
                }
                break;
            case "AllEmployee":
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_AllEmployee + " where " + FilterExpression;
                }
                else
                {
                    strSelectQuery = LI_AllEmployee;
                }
                break;
            case "ShiftWithWeeklyOff":
                if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                {
                    FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds+ ",0)";
                }
                    if (FilterExpression != "")
                    {
                        // LI_ShiftWithWeeklyOff is extended with and in both forms, so its text
                        // must already carry a WHERE clause. RecordStatus=1 and the ShiftCode
                        // ordering are added either way.
                        strSelectQuery = LI_ShiftWithWeeklyOff + " and " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_ShiftWithWeeklyOff + " and RecordStatus=1    order by ShiftCode";
                    }                    

                break;
            case "ShiftRoster":
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_ShiftRoster + " where " + FilterExpression;
                }
                else
                {
                    strSelectQuery = LI_ShiftRoster;
                }
                break;
            case "ShiftGroup":
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_ShiftGroup + " where " + FilterExpression;
                }
                else
                {
                    strSelectQuery = LI_ShiftGroup;
                }
                break;
            case "Designation":
                  strSelectQuery = LI_Designation;
                break;
            case "ExpenseSubCategory":
                    if (FilterExpression!="")
                    {
                        strSelectQuery = LI_ExpenseSubCategory+" where "+FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ExpenseSubCategory;
                    }
                    break;
            case "ExpenseCategory":
                    strSelectQuery = LI_ExpenseCategory;
                break;
            case "Location":
                if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strLocAccessFilterExpression))
                {
                    FilterExpression = FilterExpression + " and " + strLocAccessFilterExpression;
                }

                if (string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strLocAccessFilterExpression))
                    FilterExpression = strLocAccessFilterExpression;
                if (FilterExpression != "")
                {
                    strSelectQuery = LI_Location + " where " + FilterExpression + " and IsActive=1 order by LocationCode";
                }
                else
                {
                    strSelectQuery = LI_Location + " where IsActive=1   order by LocationCode";
                }                    
                break;
            // Reads the same LI_Location text as the Location case but applies neither the
            // location access clause nor the IsActive test. Only the caller's filter narrows it,
            // and rows are ordered by LocationCode.
            case "EmpLocation":                    
                        if (string.IsNullOrWhiteSpace(FilterExpression))
                        {
                            strSelectQuery = LI_Location+" order by LocationCode";
                        }
                        else
                        {
                            strSelectQuery = LI_Location+" WHERE "+FilterExpression +" order by LocationCode";
                        }                
                break;
            case "Grade":
                strSelectQuery = LI_Grade;                    
                break;
            case "Team":
                    strSelectQuery = LI_Team;                    
                break;
            case "EmploymentType":
                    strSelectQuery = LI_EmploymentType;                    
                break;
            // In this overload DeviceLocation reads LI_Location with the caller's filter. The
            // other overloads use LI_DeviceLocation and take no filter.
            case "DeviceLocation":
                    if (string.IsNullOrWhiteSpace(FilterExpression))
                    {
                        strSelectQuery = LI_Location;
                    }
                    else
                    {
                        strSelectQuery = LI_Location + " WHERE "+FilterExpression;
                    }                   
                break;
            case "CanteenItem":
                strSelectQuery = LI_CanteenItem;
                break;
            case "LeaveType":
                strSelectQuery = LI_LeaveType;
                break;
            case "LeaveTypeWithRHAndCOFF":
                strSelectQuery = LI_LeaveTypeWithRHAndCOFF;
                break;
            case "Employees":
                strSelectQuery = LI_Employees;                    
                break;                
            case "EmploymentStatus":
                strSelectQuery = LI_EmploymentStatus;                    
                break;
            case "Device":
                    // The device condition is added after any incoming filter, and for non-admins
                    // the company clause follows with and. Example: an empty filter and
                    // strCompanyIds "3" give LI_Device + " where  IsNonUsableDevice=0 and
                    // CompanyId in (3) order by DeviceSName".
                    FilterExpression = FilterExpression + " IsNonUsableDevice=0";
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression = FilterExpression + " and CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }

                    strSelectQuery = LI_Device + " where " + FilterExpression + " order by DeviceSName";
                break;
            case "Device_withoutME":
                // Ignores the incoming filter. It always excludes devices flagged
                // IsNonUsableDevice or IsMEDevice before the optional company clause is added.
                FilterExpression = "IsNonUsableDevice=0 and IsMEDevice=0";
                if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                {
                    FilterExpression = FilterExpression + " and CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                }

                strSelectQuery = LI_Device_withoutME + " where " + FilterExpression + " order by DeviceSName";
                break;
        }
        // RoundOffHourlyPayroll never touches the database. The table gets ID and NAME columns and
        // three fixed rows whose IDs are the minute counts 0, 30 and 60.
        if (ListTableName == "RoundOffHourlyPayroll")
        {
            listDataTable.Columns.Add("ID");
            listDataTable.Columns.Add("NAME");
            listDataTable.Rows.Add("0", "None");
            listDataTable.Rows.Add("30", "30 Mins");
            listDataTable.Rows.Add("60", "1 hour");
        }
        else
        {
            // Every other name, including one that matched no case, has its text run by the
            // inherited eTime_FillDataTable. The steps below write to ID and Name columns and bind
            // the first two columns by position, so the query must return the value column first
            // and the name column second.
            eTime_FillDataTable(strSelectQuery, "", listDataTable, "");
        }

        // Each placeholder is inserted at index 0, so the last one inserted ends on top. With
        // isAll, isAbsentAdd and isNonetoAdd all true, the list reads None, Absent, All, then the
        // fetched rows. All and None both carry ID 0, so a bound value of 0 cannot tell them
        // apart.
        if (isAll)
        {
            DataRow dr = listDataTable.NewRow();
            dr["ID"] = 0;
            dr["NAME"] = "All";
            listDataTable.Rows.InsertAt(dr, 0);
        }
        //Added to display Absent row
        if (isAbsentAdd)
        {
            DataRow dr = listDataTable.NewRow();
            dr["ID"] = 100;
            // "Name" and "NAME" reach the same column, because a DataTable column lookup falls
            // back to a case-insensitive match when no exact name exists. Absent is given ID 100.
            dr["Name"] = "Absent";
            listDataTable.Rows.InsertAt(dr, 0);
        }
        if (isNonetoAdd)
        {
            DataRow dr = listDataTable.NewRow();
            dr["ID"] = 0;
            dr["NAME"] = "None";
            listDataTable.Rows.InsertAt(dr, 0);
        }
        // Binding is positional: whatever the first two columns are called, the first becomes
        // ValueMember and the second DisplayMember. DataSource is assigned last, after both
        // members are set.
        objComboBox.ValueMember = listDataTable.Columns[0].ColumnName;
        objComboBox.DisplayMember = listDataTable.Columns[1].ColumnName;
        objComboBox.DataSource = listDataTable;
    }

    /// <summary>
    /// Web Forms counterpart of the ComboBox overload, with a larger set of entity names and a few
    /// in-memory lists. Its optional parameters come in a different order:
    /// strLogedInUserSessionCompaniesIds comes before isNonetoAdd here, the reverse of the WinForms
    /// overload, so positional callers must follow this signature. Binding errors are swallowed at
    /// the end.
    /// </summary>
    public void GetItems_ComboBox(string ListTableName, System.Web.UI.WebControls.DropDownList objComboBox, string FilterExpression, bool isAll, string strLogedInUserSessionCompaniesIds="", bool isNonetoAdd = false, bool isAbsentAdd = false)
        {
            DataTable listDataTable = new DataTable();
            string strSelectQuery = string.Empty;
            string strDeptAccessFilterExpression = "";
            string strLocAccessFilterExpression = "";
            // Same access derivation as the WinForms overload: only a non-admin with company ids
            // gets department and location clauses, and everyone else has all three strings
            // cleared.
            if (IsWebApplication)
            {
                if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds))
                {
                    strLogedInUserSessionCompaniesIds = objSessionSystemUser.strCompanyIds;
                    if (!string.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
                    {
                        strDeptAccessFilterExpression = "DepartmentId in (" + objSessionSystemUser.DepartmentIds + ")";
                    }
                    if (!string.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds))
                    {
                        strLocAccessFilterExpression = "LocationId in (" + objSessionSystemUser.LocationIds + ")";
                    }
                }
                else
                {
                    strLocAccessFilterExpression = strDeptAccessFilterExpression = strLogedInUserSessionCompaniesIds= "";
                }
            }

            switch (ListTableName)
            {
                case "Company":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Company + " where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSelectQuery = LI_Company + " where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }

                    WriteLog3(strSelectQuery);
                    break;
                case "DeviceGroup":
                    strSelectQuery = LI_DeviceGroup;
                    break;
                // DeviceGroupDevice is an alias that runs exactly the DeviceGroup query text.
                case "DeviceGroupDevice":
                    strSelectQuery = LI_DeviceGroup;
                    break;
                case "CanteenItems":
                    strSelectQuery = LI_CanteenItem;
                    break;    
                case "CanteenMenu":
                    strSelectQuery = LI_CanteenMenu;
                    break;
                case "proll_Formula":
                    strSelectQuery = LI_Formula;
                    break;                
                case "SalaryMonthYear":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_SalaryMonthYear + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_SalaryMonthYear;
                    }
                    break;
               
                case "SystemUsers":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_SystemUsers + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_SystemUsers;
                    }
                    break;
                case "SystemUserWithCompany":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_SystemUsersWithCompany + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_SystemUsersWithCompany;
                    }
                    break;
                case "MobileAppTimeZones":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_MobileAppTimeZones + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_MobileAppTimeZones;
                    }
                    break;
                case "AllEmployee":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_AllEmployee + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_AllEmployee;
                    }
                    break;
                case "VerifyMode":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_VerifyMode + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_VerifyMode;
                    }
                    break;
                case "RoleGroup":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_RoleGroup + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_RoleGroup;
                    }
                    break;
                case "ReasonForLeaving":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ReasonForLeaving + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ReasonForLeaving;
                    }
                    break;
                case "Permission":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Permission + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Permission;
                    }
                    break;
                case "SalaryStructure":
                    strSelectQuery = LI_SalaryStructure;
                    break;
                case "Department":
                    if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                    {
                        FilterExpression = FilterExpression + " and " + strDeptAccessFilterExpression;
                    }

                    if (string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                        FilterExpression = strDeptAccessFilterExpression;

                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Department + " where " + FilterExpression + " and RecordStatus=1 order by DepartmentSName";
                    }
                    else
                    {
                        strSelectQuery = LI_Department + " where RecordStatus=1 order by DepartmentSName";
                    }
                    break;
                case "HolidayGroup":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_HolidayGroup + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_HolidayGroup;
                    }
                    break;               
                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ExpenseSubCategory + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ExpenseSubCategory;
                    }
                    break;
                case "ApprovalWorkFlow":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ApprovalWorkFlow + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ApprovalWorkFlow;
                    }
                    break;
                case "ExpenseCategory":
                    strSelectQuery = LI_ExpenseCategory;
                    break;
                case "Customer":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Customer + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Customer;
                    }
                    break;
                case "JobTitles":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_JobTitle + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_JobTitle;
                    }
                    break;
                case "Vacancy":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Vacancy + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Vacancy;
                    }
                    break;
                case "RestrcitedHoliday":
                    string strListQuery = "";
                    if (DatabaseType == "MS Access")
                    {
                        strListQuery = LI_RestrcitedHoliday_MSAccess;
                    }
                    else if (DatabaseType == "SQL Server")
                    {
                        strListQuery = LI_RestrcitedHoliday_SQLServer;
                    }
                    else
                    {
                        // Any DatabaseType other than MS Access or SQL Server falls to the Oracle
                        // query, so the base text is never left empty here.
                        strListQuery = LI_RestrcitedHoliday_Oracle;
                    }

                    if (!string.IsNullOrWhiteSpace(FilterExpression))
                    {
                        strSelectQuery = strListQuery + " AND " + FilterExpression;

                    }
                    else
                    {
                        strSelectQuery = strListQuery;
                    }
                    strSelectQuery = strSelectQuery + " ORDER BY HolidayName";

                    break;
                case "Category":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Category + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Category;
                    }
                    break;
                case "Employee":
                    var ObjDataAccess = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

                    // The caller's filter goes through the DataGridDAL access helper, and the
                    // result follows RecordStatus=1. With an empty result, only active records are
                    // listed, ordered by EmployeeName.
                    FilterExpression = ObjDataAccess.GetEmployeeAccessWiseFilterExpression(FilterExpression, "");
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Employee + " where  RecordStatus=1 and " + FilterExpression + "  order by EmployeeName";
                    }
                    else
                    {
                        strSelectQuery = LI_Employee + " where  RecordStatus=1   order by EmployeeName";
                    }
                    break;
               
                case "Roles":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Roles + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Roles;
                    }
                    break;
                case "EmployeeDeviceCode":
                    // The variable declared with var in the Employee section is in scope for the
                    // whole switch block. This section therefore assigns it instead of declaring
                    // it again, and only this assignment runs when EmployeeDeviceCode is chosen.
                    ObjDataAccess = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

                    FilterExpression = ObjDataAccess.GetEmployeeAccessWiseFilterExpression(FilterExpression, "");

                    if (FilterExpression != "")
                    {
                        // The access-wise filter comes after where and before RecordStatus=1, the
                        // reverse order of the Employee case. An empty result gives the
                        // RecordStatus-only query.
                        strSelectQuery = LI_EmployeeDeviceCode + " where " + FilterExpression + " and RecordStatus=1 order by EmployeeName";
                    }
                    else
                    {
                        strSelectQuery = LI_EmployeeDeviceCode + " where RecordStatus=1 order by EmployeeName";
                    }

                    break;
                case "Shift":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds+ ",0)";
                    }
                    if (FilterExpression != "")
                    {
                        // In this overload LI_Shift is extended with and in both forms, so its
                        // text is expected to end inside a WHERE clause. Example for a non-admin
                        // with ids "2": "... and CompanyId in (2,0) and RecordStatus=1    order by
                        // ShiftCode".
                        strSelectQuery = LI_Shift + " and " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_Shift + " and  RecordStatus=1    order by ShiftCode";
                    }

                    break;
                case "FlexibleShift":
                    // Unlike Shift, FlexibleShift does not add company 0 for non-admins: ids "2,5"
                    // give "CompanyId in (2,5)". The text is appended to FilterExpression without
                    // a joining and.
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_FlexibleShift + " and " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        // Reached only with an empty filter, so the inserted empty string leaves
                        // "and  RecordStatus=1".
                        strSelectQuery = LI_FlexibleShift + " and " + FilterExpression + " RecordStatus=1    order by ShiftCode";
                    }

                    break;
                case "ModeOfPayment":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ModeOfPayment + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ModeOfPayment;
                    }
                    break;
                case "EmploymentStatus":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_EmploymentStatus + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_EmploymentStatus;
                    }
                    break;
                case "ShiftWithWeeklyOff":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ",0)";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ShiftWithWeeklyOff + " and " + FilterExpression + " and RecordStatus=1 order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_ShiftWithWeeklyOff + " and  RecordStatus=1 order by ShiftCode";
                    }

                    break;                
                case "CustomizeAttendanceReportName":
                    strSelectQuery = LI_CustomizeAttendanceReportName;
                    break;
                case "EmployeeCustomFields":
                    strSelectQuery = LI_EmployeeCustomFields;
                    break;
                case "SalesForce_VisitTemplate":
                    strSelectQuery = LI_SalesForce_VisitTemplate;
                    break;
                case "ShiftGroup":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ShiftGroup + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ShiftGroup;
                    }
                    break;
                case "MultiShiftGroup":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_MultiShiftGroup + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_MultiShiftGroup;
                    }
                    break;
                case "Designation":
                    strSelectQuery = LI_Designation;
                    break;
                case "EmployeeDesignation":
                    strSelectQuery = LI_EmployeeDesignation;
                    break;
                case "EmployeeLocation":
                    // In the web overload EmployeeLocation applies the location access clause the
                    // same way Location does, but without the IsActive test. It orders by
                    // LocationCode in both forms.
                    if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strLocAccessFilterExpression))
                    {
                        FilterExpression = FilterExpression + " and " + strLocAccessFilterExpression;
                    }

                    if (string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strLocAccessFilterExpression))
                        FilterExpression = strLocAccessFilterExpression;
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_EmployeeLocation + " where " + FilterExpression + " order by LocationCode";
                    }
                    else
                    {
                        strSelectQuery = LI_EmployeeLocation + "  order by LocationCode";
                    }
                        
                    break;
                case "Branch":
                        strSelectQuery = LI_Branch;
                    break;
                case "MultiShift":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_MultiShift + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_MultiShift;
                    }
                    break;
                case "Location":
                    if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strLocAccessFilterExpression))
                    {
                        FilterExpression = FilterExpression + " and " + strLocAccessFilterExpression;
                    }

                    if (string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strLocAccessFilterExpression))
                        FilterExpression = strLocAccessFilterExpression;
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Location + " where " + FilterExpression + " and IsActive=1 order by LocationCode";
                    }
                    else
                    {
                        strSelectQuery = LI_Location + " where IsActive=1 order by LocationCode";
                    }
                    break;
                case "Grade":
                    strSelectQuery = LI_Grade;
                    break;
                case "Team":
                    strSelectQuery = LI_Team;
                    break;
                case "EmploymentType":
                    strSelectQuery = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSelectQuery = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSelectQuery = LI_CanteenItem;
                    break;
                case "LeaveType":
                    if (FilterExpression != "")
                    {
                        // The base text's trailing "order by LeaveTypeCode" is cut out, so the
                        // filter can be joined with and before the ordering is put back. This
                        // needs the base to contain that exact lowercase phrase and a WHERE
                        // clause. Example: filter "LeaveTypeId<>5" gives the base without its
                        // ordering + " and LeaveTypeId<>5 order by LeaveTypeCode".
                        strSelectQuery = LI_LeaveType.Replace("order by LeaveTypeCode", "") + " and " + FilterExpression + " order by LeaveTypeCode";
                    }
                    else
                    {
                        strSelectQuery = LI_LeaveType;
                    }
                    break;
                case "LeaveTypeWithRHAndCOFF":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_LeaveTypeWithRHAndCOFF.Replace("order by LeaveTypeCode", "") + " and " + FilterExpression + " order by LeaveTypeCode";
                    }
                    else
                    {
                        strSelectQuery = LI_LeaveTypeWithRHAndCOFF;
                    }
                    break;
                    case "LeaveTypeWithCOFF":
                        if (FilterExpression != "")
                        {
                            strSelectQuery = LI_LeaveTypeWithCOFF.Replace("order by LeaveTypeCode", "") + " and " + FilterExpression + " order by LeaveTypeCode";
                        }
                        else
                        {
                            strSelectQuery = LI_LeaveTypeWithCOFF;
                        }
                        break;
                    case "LeaveTypeWithRHAndCOFFWithName":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_LeaveTypeWithRHAndCOFFWithName.Replace("order by LeaveTypeCode", "") + " and " + FilterExpression + " order by LeaveTypeCode";
                    }
                    else
                    {
                        strSelectQuery = LI_LeaveTypeWithRHAndCOFFWithName;
                    }
                    break;
                case "ExtendedLeaveType":
                    strSelectQuery = LI_ExtendedLeaveType;
                    break;
                case "ESS_ExtendedLeaveType":
                    strSelectQuery = LI_ESS_ExtendedLeaveType;
                    break;
                case "Employees":
                    strSelectQuery = LI_Employees;
                    break;
                case "Device":
                    // Unlike the WinForms overload, Device here discards any caller filter. The
                    // condition is rebuilt from IsNonUsableDevice=0, plus the company clause for
                    // non-admins.
                    FilterExpression = " IsNonUsableDevice=0";
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression = FilterExpression + " and CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }

                    strSelectQuery = LI_Device + " where " + FilterExpression + " order by DeviceSName";
                    break;

                case "Device_withoutME":
                    FilterExpression = "IsNonUsableDevice=0 and IsMEDevice=0";
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression = FilterExpression + " and CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }

                    strSelectQuery = LI_Device_withoutME + " where " + FilterExpression + " order by DeviceSName";
                    break;
                case "ShiftRoster":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ShiftRoster + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ShiftRoster;
                    }
                    break;
                case "Projects":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Projects + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Projects;
                    }
                    break;
                case "Zone":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Zone + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Zone;
                    }
                    break;
                case "Supervisors":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Supervisors + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Supervisors;
                    }
                    break;
                case "PRoll_Month":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_PayRollMonth + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_PayRollMonth;
                    }
                    break;
                    case "EarnLeaveType":
                        if (FilterExpression != "")
                        {
                            strSelectQuery = LI_EarnLeave + " where " + FilterExpression;
                        }
                        else
                        {
                            strSelectQuery = LI_EarnLeave;
                        }
                        break;
                case "LocationGroup":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_LocationGroup + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_LocationGroup;
                    }
                    break;                                   
            }
            // DeviceType and BCCClassification are built in memory with string ID and Name columns
            // instead of running a query. The later None, All and Absent inserts then write into
            // these same columns.
            if (ListTableName == "DeviceType")
            {
                listDataTable.Columns.Add("ID", typeof(string));
                listDataTable.Columns.Add("Name", typeof(string));
            }
            
            if (ListTableName=="BCCClassification")
            {
                listDataTable.Columns.Add("ID", typeof(string));
                listDataTable.Columns.Add("Name", typeof(string));
            }
            

            if (ListTableName == "DeviceType")
            {
                listDataTable.Rows.Add("Smart1", "V Series");
                listDataTable.Rows.Add("Smart2", "N Series");
                listDataTable.Rows.Add("Smart3", "K Series");
                listDataTable.Rows.Add("U Series", "U Series");
            }
            else if (ListTableName == "BCCClassification")
            {                
                // Each BCCClassification row uses the same text for ID and Name, so the selected
                // value is the label itself. Its None and All rows are fixed data, not the
                // placeholder rows added below.
                listDataTable.Rows.Add("None", "None");
                listDataTable.Rows.Add("All", "All");
                listDataTable.Rows.Add("Company", "Company");
                listDataTable.Rows.Add("Department", "Department");
                listDataTable.Rows.Add("Designation", "Designation");
                listDataTable.Rows.Add("Location", "Location");
                listDataTable.Rows.Add("Grade", "Grade");
                listDataTable.Rows.Add("Team", "Team");
            }
            else
            {
                eTime_FillDataTable(strSelectQuery, "", listDataTable, "");
            }
            
            if (isAll)
            {
                DataRow dr = listDataTable.NewRow();
                dr["ID"] = 0;
                dr["NAME"] = "All";
                listDataTable.Rows.InsertAt(dr, 0);
            }
            //Added to display Absent row
            if (isAbsentAdd)
            {
                DataRow dr = listDataTable.NewRow();
                dr["ID"] = 100;
                dr["Name"] = "Absent";
                listDataTable.Rows.InsertAt(dr, 0);
            }
            if (isNonetoAdd)
            {
                DataRow dr = listDataTable.NewRow();
                dr["ID"] = 0;
                dr["Name"] = "None";
                listDataTable.Rows.InsertAt(dr, 0);
            }
            // RoleGroup gets an extra ReportingManager row with ID -1 at index 1, placed after
            // whichever placeholder ended on top. Example: with isAll only, the order is All,
            // ReportingManager, then roles. DataRowCollection.InsertAt appends when the position
            // is past the end, so on an empty table this row simply becomes the only one.
            if (ListTableName == "RoleGroup")
            {
                DataRow dr = listDataTable.NewRow();
                dr["ID"] = -1;
                dr["Name"] = "ReportingManager";
                listDataTable.Rows.InsertAt(dr,1);
            }
            // Payroll month names are parsed as dates and rewritten as a three-letter month, a
            // dash and a four-digit year. Every row in the table, including any placeholder
            // inserted above, goes through Convert.ToDateTime.
            if (ListTableName=="PRoll_Month")
            {
                foreach (DataRow dr in listDataTable.Rows)
                {
                    dr["Name"] =Convert.ToDateTime(dr["Name"]).ToString("MMM-yyyy");
                }
            }
            // Value and text fields are chosen by column position. Any exception raised while
            // reading the columns or binding is discarded: the dropdown is left unbound and the
            // caller gets no signal.
            try
            {                
                objComboBox.DataValueField = listDataTable.Columns[0].ColumnName;
                objComboBox.DataTextField = listDataTable.Columns[1].ColumnName;
                objComboBox.DataSource = listDataTable;
                objComboBox.DataBind();
            }                        
            catch (Exception)
            {
            }           
        }

        /// <summary>
        /// WinForms ListBox version without a caller filter. FilterExpression starts empty, so only
        /// the session-driven clauses and the fixed conditions narrow each list. It supports a
        /// smaller set of names than the ComboBox overload.
        /// </summary>
        public void GetItems_ListBox(string ComboTableName, System.Windows.Forms.ListBox objListBox, bool isAll, string strLogedInUserSessionCompaniesIds = "")
        {
            DataTable listDataTable = new DataTable();
            string strSelectQuery = string.Empty;
            string FilterExpression = "";
            string strDeptAccessFilterExpression = "";

            if (IsWebApplication)
            {
                // Needs a non-admin with non-blank company ids. There is no location clause here,
                // and strLogedInUserSessionCompaniesIds is set to a full "CompanyId in (...)"
                // condition rather than a bare id list.
                if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds))
                {
                    strLogedInUserSessionCompaniesIds = "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    if (!string.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
                    {
                        strDeptAccessFilterExpression = "DepartmentId in (" + objSessionSystemUser.DepartmentIds + ")";
                    }
                }
            }
            switch (ComboTableName)
            {
                case "Company":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Company + " where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSelectQuery = LI_Company + " where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                case "Device":
                    // FilterExpression is always empty on entry here, so the text starts with a
                    // space: " IsNonUsableDevice=0", followed by the company clause for
                    // non-admins.
                    FilterExpression = FilterExpression + " IsNonUsableDevice=0";
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression = FilterExpression + " and CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }

                    strSelectQuery = LI_Device + " where " + FilterExpression + " order by DeviceSName";
                    break;                
                case "Permission":
                    strSelectQuery = LI_Permission;
                    break;

                case "Department":
                    if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                    {
                        FilterExpression = FilterExpression + " and " + strDeptAccessFilterExpression;
                    }

                    if (string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                        FilterExpression = strDeptAccessFilterExpression;
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Department + " where " + FilterExpression + " and RecordStatus=1 order by DepartmentSName";
                    }
                    else
                    {
                        strSelectQuery = LI_Department + " where RecordStatus=1 order by DepartmentSName";
                    }
                    break;               
                case "Category":
                    strSelectQuery = LI_Category;
                    break;              
                case "ShiftGroup":
                    strSelectQuery = LI_ShiftGroup;
                    break;
                case "Designation":
                    strSelectQuery = LI_Designation;
                    break;
                case "Grade":
                    strSelectQuery = LI_Grade;
                    break;
                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ExpenseSubCategory + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ExpenseSubCategory;
                    }
                    break;
                case "ExpenseCategory":
                    strSelectQuery = LI_ExpenseCategory;
                    break;
                case "FlexibleShift":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_FlexibleShift + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_FlexibleShift;
                    }
                    break;
                case "HolidayGroup":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_HolidayGroup + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_HolidayGroup;
                    }
                    break;
                case "Team":
                    strSelectQuery = LI_Team;
                    break;
                case "EmploymentType":
                    strSelectQuery = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSelectQuery = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSelectQuery = LI_CanteenItem;
                    break;                                 
                case "Shift":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds+ ",0)";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Shift + " and " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_Shift + " and  RecordStatus=1    order by ShiftCode";
                    }

                    break;
                }
            // The query runs even for names with no case. isAll then puts an All row with ID 0 at
            // the top, written through the case-insensitive Name lookup.
            eTime_FillDataTable(strSelectQuery, "", listDataTable, "");
            if (isAll)
            {
                DataRow dr = listDataTable.NewRow();
                dr["ID"] = 0;
                dr["Name"] = "All";
                listDataTable.Rows.InsertAt(dr, 0);
            }
            // Unlike the ComboBox overload, DataSource is set before ValueMember and
            // DisplayMember. The value and text columns are still chosen by position.
            objListBox.DataSource = listDataTable;
            objListBox.ValueMember = listDataTable.Columns[0].ColumnName;
            objListBox.DisplayMember = listDataTable.Columns[1].ColumnName;
        }

        /// <summary>
        /// Web Forms ListBox version. Instead of binding a DataSource, it builds ListItems one by
        /// one from the Name and Id columns. Items are added to whatever the control already holds,
        /// because nothing here clears it first.
        /// </summary>
        public void GetItems_ListBox(string ComboTableName, System.Web.UI.WebControls.ListBox objListBox, bool isAll, string strLogedInUserSessionCompaniesIds = "")
        {
            DataTable listDataTable = new DataTable();
            string strSelectQuery = string.Empty;
            string FilterExpression = "";
            string strDeptAccessFilterExpression = "";

            if (IsWebApplication)
            {
                // Unlike the WinForms ListBox, any non-admin gets the department clause, even with
                // a blank company id string. There is no location clause in this method.
                if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                {
                    strLogedInUserSessionCompaniesIds = objSessionSystemUser.strCompanyIds;
                    if (!string.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
                    {
                        strDeptAccessFilterExpression = "DepartmentId in (" + objSessionSystemUser.DepartmentIds + ")";
                    }
                }
            }
            switch (ComboTableName)
            {
                case "Company":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Company + " where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSelectQuery = LI_Company + " where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                // Company_SystemUser follows the Company branch exactly but starts from
                // LI_Company_SystemUser.
                case "Company_SystemUser":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Company_SystemUser + " where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSelectQuery = LI_Company_SystemUser + " where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                case "Device":
                    FilterExpression =  " IsNonUsableDevice=0";
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression = FilterExpression + " and CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }

                    strSelectQuery = LI_Device + " where " + FilterExpression + " order by DeviceSName";
                    break;
                case "Permission":
                    strSelectQuery = LI_Permission;
                    break;

                case "Department":
                    if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                    {
                        FilterExpression = FilterExpression + " and " + strDeptAccessFilterExpression;
                    }

                    if (string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                        FilterExpression = strDeptAccessFilterExpression;
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Department + " where " + FilterExpression + " and RecordStatus=1 order by DepartmentSName";
                    }
                    else
                    {
                        strSelectQuery = LI_Department + " where RecordStatus=1 order by DepartmentSName";
                    }
                    break;
                case "HolidayGroup":
                    strSelectQuery = LI_HolidayGroup;

                    break;
                case "Category":
                    strSelectQuery = LI_Category;
                    break;              
                case "ShiftGroup":
                    strSelectQuery = LI_ShiftGroup;
                    break;
                case "Designation":
                    strSelectQuery = LI_Designation;
                    break;
                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ExpenseSubCategory + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ExpenseSubCategory;
                    }
                    break;
                case "ExpenseCategory":
                    strSelectQuery = LI_ExpenseCategory;
                    break;
                case "Grade":
                    strSelectQuery = LI_Grade;
                    break;
                case "Team":
                    strSelectQuery = LI_Team;
                    break;
                case "EmploymentType":
                    strSelectQuery = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSelectQuery = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSelectQuery = LI_CanteenItem;
                    break;                                 
                case "Shift":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ",0)";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Shift + " and " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_Shift + " and  RecordStatus=1    order by ShiftCode";
                    }

                    break;
                case "FlexibleShift":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        // In this method FlexibleShift follows where, so LI_FlexibleShift is
                        // expected to carry no WHERE of its own here. Non-admin ids "2,5" give
                        // "... where CompanyId in (2,5) and RecordStatus=1    order by ShiftCode".
                        strSelectQuery = LI_FlexibleShift + " where " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_FlexibleShift + " where " + FilterExpression + " RecordStatus=1    order by ShiftCode";
                    }

                    break;
                case "Branch":
                    strSelectQuery = LI_Branch;
                    break;
                case "Zone":
                    strSelectQuery = LI_Zone;
                    break;
                
            }
            eTime_FillDataTable(strSelectQuery, "", listDataTable, "");
            if (isAll)
            {
                // The All item is added before the data rows, so it comes first among the items
                // this call adds, with value "0".
                objListBox.Items.Add(new ListItem("All", "0"));
            }
            foreach (DataRow dr in listDataTable.Rows)
            {
                // Name and Id are read by name, so column order does not matter for this control,
                // but both aliases must exist. Because the lookup ignores case, an ID column also
                // matches.
                var li = new ListItem(dr["Name"].ToString(), dr["Id"].ToString());
                objListBox.Items.Add(li);
            }
        }

        /// <summary>
        /// Async SelectListItem builder that passes objSystemUser and AccountName down to
        /// GetItems_ListBox_DataTableAsync. Access checks therefore use the supplied user rather
        /// than the one given to the constructor, and the cloud fill helper runs the query.
        /// MonthDay is answered without a query, and the None and Absent items are added here
        /// rather than in the table.
        /// </summary>
        public async Task<List<SelectListItem>> GetSelectListAsync(string EntityName, bool IsDistinct, bool isAllAdded, bool isNoneAdded, string EntityFilterExpression, string FilterExpression, bool isAbsentAdd, SystemUser objSystemUser, string AccountName)
        {
            var SelectItemList = new List<SelectListItem>();
            // MonthDay returns the numbers 1 through 28, each with the same Value and Text, and
            // skips the database and every placeholder option.
            if (EntityName == "MonthDay")
            {
                for (int i = 1; i <= 28; i++)
                {
                    SelectItemList.Add(new SelectListItem() { Value = i.ToString(), Text = i.ToString() });
                }
                return SelectItemList;
            }
            // An empty company id string is passed; the called method derives company and access
            // clauses from objSystemUser itself. The All row, when requested, is already at the
            // top of dtComon.
            var dtComon =await GetItems_ListBox_DataTableAsync(EntityName, isAllAdded, "", EntityFilterExpression, FilterExpression, objSystemUser, AccountName);

                // When both None and All are wanted, None gets value -1 so that it stays distinct
                // from the All row, whose ID is 0. With None alone, it gets 0. The list is still
                // empty at this point, so the Insert at 0 and the Add both place None first.
                if ((isNoneAdded & isAllAdded))
                {
                    SelectItemList.Insert(0, new SelectListItem() { Value = "-1", Text = "None" });                    
                }
                else if ((isNoneAdded))
                {
                    SelectItemList.Add(new SelectListItem() { Value = "0", Text = "None" });
                }

            // Absent, with value 100, follows None and comes before all table rows. Example with
            // every option on: None(-1), Absent(100), All(0), then the fetched rows.
            if (isAbsentAdd)
            {
                SelectItemList.Add(new SelectListItem() { Value = "100", Text = "Absent" });
            }

            foreach (DataRow dr in dtComon.Rows)
            {
                // Rows are copied in table order, reading ID and Name by name. The query behind
                // each entity must therefore alias its columns that way, in any letter case.
                SelectItemList.Add(new SelectListItem() { Value = dr["ID"].ToString(), Text = dr["Name"].ToString() });
            }
            return SelectItemList;
        }

        /// <summary>
        /// Synchronous twin of GetSelectListAsync. It uses the session user given to the
        /// constructor and the non-cloud fill helper; the None, Absent and MonthDay handling is the
        /// same.
        /// </summary>
        public List<SelectListItem> GetSelectList(string EntityName, bool IsDistinct, bool isAllAdded = false, bool isNoneAdded = false, string EntityFilterExpression = "", string FilterExpression = "", bool isAbsentAdd = false)
        {
            var SelectItemList = new List<SelectListItem>();
            if (EntityName == "MonthDay")
            {
                for (int i = 1; i <= 28; i++)
                {
                    SelectItemList.Add(new SelectListItem() { Value = i.ToString(), Text = i.ToString() });
                }
                return SelectItemList;
            }
            // The DataTable call gets an empty company id string; inside it, on the web, the
            // company ids are re-read from the session user.
            var dtComon = GetItems_ListBox_DataTable(EntityName, isAllAdded, "", EntityFilterExpression, FilterExpression);

            if ((isNoneAdded & isAllAdded))
            {
                SelectItemList.Insert(0, new SelectListItem() { Value = "-1", Text = "None" });
            }
            else if ((isNoneAdded))
            {
                SelectItemList.Add(new SelectListItem() { Value = "0", Text = "None" });
            }

            if (isAbsentAdd)
            {
                SelectItemList.Add(new SelectListItem() { Value = "100", Text = "Absent" });
            }

            foreach (DataRow dr in dtComon.Rows)
            {
                SelectItemList.Add(new SelectListItem() { Value = dr["ID"].ToString(), Text = dr["Name"].ToString() });
            }
            return SelectItemList;
        }

        /// <summary>
        /// Returns the list as a DataTable instead of binding a control; both GetSelectList and
        /// callers that need raw rows use it. Besides FilterExpression it takes
        /// EntityFilterExpression, which only some branches read. The order of the output is: an
        /// optional All row on top, payroll month names reformatted, and BCCClassification built in
        /// memory.
        /// </summary>
        public DataTable GetItems_ListBox_DataTable(string ComboTableName, bool isAll, string strLogedInUserSessionCompaniesIds = "", string EntityFilterExpression = "", string FilterExpression = "")
        {
            DataTable listDataTable = new DataTable();
            string strSelectQuery = string.Empty;
            string strDeptAccessFilterExpression = "";
            string strLocAccessFilterExpression = "";

            if (IsWebApplication)
            {
                // The caller's company id string is always dropped on the web, even for admins.
                strLogedInUserSessionCompaniesIds = "";
                if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                {
                    strLogedInUserSessionCompaniesIds = objSessionSystemUser.strCompanyIds;
                    // The raw department id list is read first and wrapped only if non-blank.
                    // Example: "4,7" becomes "DepartmentId in (4,7)", and a blank value stays
                    // blank, so no department restriction applies.
                    strDeptAccessFilterExpression = objSessionSystemUser.DepartmentIds;
                    if (!string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                    {
                        strDeptAccessFilterExpression = "DepartmentId in (" + strDeptAccessFilterExpression + ")";
                    }
                    if (!string.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds))
                    {
                        strLocAccessFilterExpression = "LocationId in (" + objSessionSystemUser.LocationIds + ")";
                    }
                }
            }
            switch (ComboTableName)
            {
                case "Company":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Company + " where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSelectQuery = LI_Company + " where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                case "LocationGroup":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_LocationGroup + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_LocationGroup;
                    }
                    break;
                case "ShiftWithWeeklyOff":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ",0)";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ShiftWithWeeklyOff + " and " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_ShiftWithWeeklyOff + " and  RecordStatus=1    order by ShiftCode";
                    }

                    break;
                case "CustomizeAttendanceReportName":
                    strSelectQuery = LI_CustomizeAttendanceReportName;
                    break;
                
                case "Department":

                    if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                    {
                        FilterExpression = FilterExpression + " and " + strDeptAccessFilterExpression;
                    }

                    if (string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                        FilterExpression = strDeptAccessFilterExpression;

                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Department + " where " + FilterExpression + " and RecordStatus=1 order by DepartmentSName";
                    }
                    else
                    {
                        strSelectQuery = LI_Department + " where RecordStatus=1 order by DepartmentSName";
                    }
                    break;
                case "RestrcitedHoliday":
                    string strListQuery = "";
                    if (DatabaseType == "MS Access")
                    {
                        strListQuery = LI_RestrcitedHoliday_MSAccess;
                    }
                    else if (DatabaseType == "SQL Server")
                    {
                        strListQuery = LI_RestrcitedHoliday_SQLServer;
                    }
                    else
                    {
                        strListQuery = LI_RestrcitedHoliday_Oracle;
                    }


                    if (!string.IsNullOrWhiteSpace(FilterExpression))
                    {
                        strSelectQuery = strListQuery + " AND " + FilterExpression;
                        
                    }
                    else
                    {
                        strSelectQuery = strListQuery;
                    }
                    strSelectQuery = strSelectQuery + " ORDER BY HolidayName";

                    break;
                case "MultiShiftGroup":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_MultiShiftGroup + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_MultiShiftGroup;
                    }
                    break;              
                case "EmploymentStatus":
                        strSelectQuery = LI_EmploymentStatus;
                    break;
                case "MasterDocument":
                    if (EntityFilterExpression != "")
                    {
                        // MasterDocument, SalaryHead and PayrollMonth are narrowed by
                        // EntityFilterExpression rather than FilterExpression; for them the latter
                        // is not read.
                        strSelectQuery = LI_MasterDocument + " where " + EntityFilterExpression ;
                    }
                    else
                    {
                        strSelectQuery = LI_MasterDocument;
                    }
                    break;
                case "ExitQuestion":
                        strSelectQuery = LI_ExitQuestion;
                    break;
                case "ExitPolicy":
                        strSelectQuery = LI_ExitPolicy;
                    break;
                case "CompetencyRepository":
                        strSelectQuery = LI_CompetencyRepository;
                    break;
                case "RatingScale":
                        strSelectQuery = LI_RatingScale;
                    break;
                case "HRMS_Section":
                        strSelectQuery = LI_HRMS_Section;
                    break;
                case "SalesForce_VisitTemplate":
                        strSelectQuery = LI_SalesForce_VisitTemplate;
                    break;                
                case "ReviewStructure":
                        strSelectQuery = LI_ReviewStructure;
                    break;
                case "ReviewForm":
                        strSelectQuery = LI_ReviewForm;
                    break;
                case "LeaveType":
                    if (FilterExpression!="")
                    {
                        strSelectQuery = LI_LeaveType + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_LeaveType;
                    }                                                               
                    break;
                case "DeviceGroup":
                    strSelectQuery = LI_DeviceGroup;
                    break;
                case "CanteenMenu":
                    strSelectQuery = LI_CanteenMenu;
                    break;
                case "PRoll_Month":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_PayRollMonth + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_PayRollMonth;
                    }
                    break;              
                case "Device_withoutME":
                    FilterExpression = "IsNonUsableDevice=0 and IsMEDevice=0";
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression = FilterExpression + " and CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }

                    strSelectQuery = LI_Device_withoutME + " where " + FilterExpression + " order by DeviceSName";
                    break;               
                case "MultiShift":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_MultiShift + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_MultiShift;
                    }
                    break;             
                case "Company_SystemUser":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Company_SystemUser + " where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSelectQuery = LI_Company_SystemUser + " where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                case "Employee":
                    var ObjDataAccess = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

                    // The caller's EntityFilterExpression is replaced by the access-wise
                    // expression built from empty input. If that comes back non-empty, it wins and
                    // FilterExpression is ignored; otherwise FilterExpression is used. Both are
                    // placed after RecordStatus=1.
                    EntityFilterExpression = ObjDataAccess.GetEmployeeAccessWiseFilterExpression("", "");
                    if (EntityFilterExpression != "")
                    {
                        strSelectQuery = LI_Employee + " where RecordStatus=1 and " + EntityFilterExpression + "  order by EmployeeName";
                    }
                    else if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Employee + " where RecordStatus=1 and  " + FilterExpression + "  order by EmployeeName";
                    }
                    else
                    {
                        strSelectQuery = LI_Employee + " where RecordStatus=1    order by EmployeeName";
                    }
                    break;
                case "EmployeeCompOff":
                    ObjDataAccess = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

                    // EmployeeCompOff passes the caller's filter into the access helper, like the
                    // WinForms Employee case, and reads from LI_EmployeeCompOff.
                    FilterExpression = ObjDataAccess.GetEmployeeAccessWiseFilterExpression(FilterExpression, "");
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_EmployeeCompOff + " where   RecordStatus=1 and " + FilterExpression + "  order by EmployeeName";
                    }
                    else
                    {
                        strSelectQuery = LI_EmployeeCompOff + " where  RecordStatus=1   order by EmployeeName";
                    }
                    break;
                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ExpenseSubCategory + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ExpenseSubCategory;
                    }
                    break;
                case "ModeOfPayment":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ModeOfPayment + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ModeOfPayment;
                    }
                    break;
                case "EmployeeSalarySheet":
                    ObjDataAccess = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

                    // EmployeeSalarySheet builds exactly the query the Employee case builds in the
                    // control overloads, on LI_Employee.
                    FilterExpression = ObjDataAccess.GetEmployeeAccessWiseFilterExpression(FilterExpression, "");
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Employee + " where  RecordStatus=1 and " + FilterExpression + "  order by EmployeeName";
                    }
                    else
                    {
                        strSelectQuery = LI_Employee + " where  RecordStatus=1   order by EmployeeName";
                    }
                    break;
                case "PayrollMonth":
                    if (EntityFilterExpression != "")
                    {
                        // A filtered payroll month list is sorted newest first by PayrollMonth.
                        // The unfiltered form uses the separate LI_PayrollMonthWithSort text.
                        strSelectQuery = LI_PayrollMonth + " where " + EntityFilterExpression + "  order by PayrollMonth desc";
                    }
                    else
                    {
                        strSelectQuery = LI_PayrollMonthWithSort;
                    }
                    break;
                case "EmployeeDeviceCode":
               
                    // Here EmployeeDeviceCode does not pass through the access helper; only the
                    // caller's filter and RecordStatus=1 narrow it.
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_EmployeeDeviceCode + " where " + FilterExpression + " and RecordStatus=1 order by EmployeeName";
                    }
                    else
                    {
                        strSelectQuery = LI_EmployeeDeviceCode + " where RecordStatus=1 order by EmployeeName";
                    }

                    break;
                case "LeaveTypeWithRHAndCOFF":
                    strSelectQuery = LI_LeaveTypeWithRHAndCOFF;
                    break;
                case "EmployeeNameWithCode":
                    if (DatabaseType.Equals("Oracle"))
                    {
                        // Oracle gets its own employee name-with-code text; every other
                        // DatabaseType uses the general one.
                        strSelectQuery = LI_EmployeeNameWithCodeOracle;
                    }
                    else
                    {
                        strSelectQuery = LI_EmployeeNameWithCode;
                    }
                    break;
                case "SalaryHead":
                    if (EntityFilterExpression != "")
                    {
                        strSelectQuery = LI_SalaryHead + " where " + EntityFilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_SalaryHead;
                    }
                    break;
                case "Device":
                    FilterExpression =  " IsNonUsableDevice=0";
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression = FilterExpression + " and CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }

                    strSelectQuery = LI_Device + " where " + FilterExpression + " order by DeviceSName";
                    break;
                case "Permission":
                    strSelectQuery = LI_Permission;
                    break;
                case "HolidayGroup":
                    strSelectQuery = LI_HolidayGroup;

                    break;
                case "Category":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Category + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Category;
                    }
                    break;
                
                case "StateName":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_StateName + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_StateName;
                    }
                    break;
                case "LastJobType":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_LastJobType + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_LastJobType;
                    }
                    break;
                case "CustomizeAttendanceReport":
                    strSelectQuery = LI_CustomizeAttendanceReportName;
                    break;
                case "EarnLeaveType":
                    strSelectQuery = LI_EarnLeave;
                    break;
                case "DocumentTemplate":
                    strSelectQuery = LI_DocumentTemplate;
                    break;
                case "Location":
                    if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strLocAccessFilterExpression))
                    {
                        FilterExpression = FilterExpression + " and " + strLocAccessFilterExpression;
                    }

                    if (string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strLocAccessFilterExpression))
                        FilterExpression = strLocAccessFilterExpression;
                    if (FilterExpression != "")
                    {
                        // This method orders locations by LocationName, while the control
                        // overloads order by LocationCode. The access and IsActive handling is the
                        // same.
                        strSelectQuery = LI_Location + " where " + FilterExpression + " and IsActive=1 order by LocationName";
                    }
                    else
                    {
                        strSelectQuery = LI_Location + " where IsActive=1 order by LocationName";
                    }
                    break;
                                                                                              
                case "Roles":
                    strSelectQuery = LI_Roles;
                    break;
                                     
                case "ShiftGroup":
                    strSelectQuery = LI_ShiftGroup;
                    break;                                    
                case "ExpenseCategory":
                    strSelectQuery = LI_ExpenseCategory;
                    break;             
                case "BlockPeroid":
                    strSelectQuery = LI_BlockPeroid;
                    break;
                case "Designation":
                    strSelectQuery = LI_Designation;
                    break;              
                case "Requisition":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Requisition + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Requisition;
                    }
                    break;
                case "Applicant":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Applicant + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Applicant;
                    }
                    break;
                case "Survery":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Survery + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Survery;
                    }
                    break;
                case "HiringManager":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_HiringManager + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_HiringManager;
                    }
                    break;
                case "ApprovingManager":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ApprovingManager + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ApprovingManager;
                    }
                    break;
                case "ShiftRoster":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ShiftRoster + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ShiftRoster;
                    }
                    break;
                case "InterviewType":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_InterviewType + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_InterviewType;
                    }
                    break;              
                case "Grade":

                    // In this method Grade and Team accept a caller filter after where, whereas
                    // the control overloads always list every row.
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Grade + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Grade;
                    }                   
                    break;
                case "Team":

                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Team + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Team;
                    }                   
                    break;
                case "EmploymentType":
                    strSelectQuery = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSelectQuery = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSelectQuery = LI_CanteenItem;
                    break;
                case "Shift":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ",0)";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Shift + " and " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_Shift + " and  RecordStatus=1    order by ShiftCode";
                    }
                    break;
                case "ShiftWithWeeklyOffHoliday":

                        strSelectQuery = LI_ShiftWithWeeklyOffHoliday;
                    break;
             
                case "FlexibleShift":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_FlexibleShift + " and " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_FlexibleShift + " and " + FilterExpression + " RecordStatus=1    order by ShiftCode";
                    }

                    break;                
                case "Zone":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Zone + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Zone;
                    }
                    break;
                case "DocumentCategory":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_DocumentCategory + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_DocumentCategory;
                    }
                    break;
                case "ResignationReason":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ResignationReason + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ResignationReason;
                    }
                    break;
                case "AvailableCompOffDate":
                    // Comp-off dates come from EmployeeCompOffRequest with the same formatted date
                    // text as both Name and Id. The selected value is therefore the date string,
                    // not a key.
                    if (FilterExpression != "")
                    {
                        if (DatabaseType == "Oracle")
                        {
                            // Oracle's To_Char with DD-MON-YYYY renders the date as day,
                            // abbreviated month and year separated by dashes.
                            strSelectQuery = "select To_Char(WOP_HPDate,'DD-MON-YYYY')as Name,To_Char(WOP_HPDate,'DD-MON-YYYY') as Id from EmployeeCompOffRequest where " + FilterExpression;
                        }
                        else
                        {
                            // SQL Server CONVERT style 106 renders day, abbreviated month and year
                            // separated by spaces. VARCHAR(11) is exactly that width.
                            strSelectQuery = "select CONVERT(VARCHAR(11),WOP_HPDate,106)  as Name,CONVERT(VARCHAR(11),WOP_HPDate,106) as Id from EmployeeCompOffRequest where " + FilterExpression;
                        }
                    }
                    else
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = LI_ESS_AvailableCompOffDateOrc;
                        }
                        else
                        {
                            strSelectQuery = LI_ESS_AvailableCompOffDate;
                        }
                    }
                    break;
                case "DocumentMaster":
                    if (FilterExpression != "")
                    {
                        if (DatabaseType == "Oracle")
                        {
                            // The Id and Name aliases match the column names that the DataTable
                            // and SelectList consumers read. Both database branches build the same
                            // text.
                            strSelectQuery = "SELECT DocumentMasterId as Id , DocumentName as Name FROM DocumentMaster where " + FilterExpression;
                        }
                        else
                        {
                            strSelectQuery = "SELECT DocumentMasterId as Id , DocumentName as Name FROM DocumentMaster where " + FilterExpression;
                        }
                    }
                    else
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = LI_DocumentMaster;
                        }
                        else
                        {
                            strSelectQuery = LI_DocumentMaster;
                        }
                    }
                    break;
                case "HRMS_Client":
                    if (FilterExpression != "")
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "SELECT ClientId as Id , ClientCode as Name FROM HRMS_Client where " + FilterExpression;
                        }
                        else
                        {
                            strSelectQuery = "SELECT ClientId as Id , ClientCode as Name FROM HRMS_Client where " + FilterExpression;
                        }
                    }
                    else
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = LI_HRMS_Client;
                        }
                        else
                        {
                            strSelectQuery = LI_HRMS_Client;
                        }
                    }
                    break;
                case "HRMS_Project":
                    if (FilterExpression != "")
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "SELECT ProjectId as Id , ProjectCode as Name FROM HRMS_Project where " + FilterExpression;
                        }
                        else
                        {
                            strSelectQuery = "SELECT ProjectId as Id , ProjectCode as Name FROM HRMS_Project where " + FilterExpression;
                        }
                    }
                    else
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = LI_HRMS_Project;
                        }
                        else
                        {
                            strSelectQuery = LI_HRMS_Project;
                        }
                    }
                    break;
                case "DeviceTimeGroups":
                    if (FilterExpression != "")
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "SELECT DeviceTimeGroupId as Id , TimeGroupName as Name FROM DeviceTimeGroups where " + FilterExpression;
                        }
                        else
                        {
                            strSelectQuery = "SELECT DeviceTimeGroupId as Id , TimeGroupName as Name FROM DeviceTimeGroups where " + FilterExpression;
                        }
                    }
                    else
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = LI_DeviceTimeGroups;
                        }
                        else
                        {
                            strSelectQuery = LI_DeviceTimeGroups;
                        }
                    }
                    break;
            }

            // BCCClassification skips the query, so the table is still empty, with no columns,
            // until the block below adds them.
            if (ComboTableName != "BCCClassification")
            {
                eTime_FillDataTable(strSelectQuery, "", listDataTable, "");
            }

            if (isAll)
            {
                // The All row sits at index 0 with ID 0 and is written through the
                // case-insensitive NAME lookup.
                DataRow dr = listDataTable.NewRow();
                dr["ID"] = 0;
                dr["NAME"] = "All";
                listDataTable.Rows.InsertAt(dr, 0);
            }

            if (ComboTableName == "PRoll_Month")
            {
                // Each Name, including an All row inserted above, is parsed as a date and
                // rewritten as a three-letter month, a dash and a four-digit year.
                foreach (DataRow dr in listDataTable.Rows)
                {
                    dr["Name"] = Convert.ToDateTime(dr["Name"]).ToString("MMM-yyyy");
                }
            }

            if (ComboTableName == "BCCClassification")
            {
                // Columns are created here, after the fill and the All step, and then eight fixed
                // rows whose ID equals their Name are added.
                listDataTable.Columns.Add("ID", typeof(string));
                listDataTable.Columns.Add("Name", typeof(string));
                listDataTable.Rows.Add("None", "None");
                listDataTable.Rows.Add("All", "All");
                listDataTable.Rows.Add("Company", "Company");
                listDataTable.Rows.Add("Department", "Department");
                listDataTable.Rows.Add("Designation", "Designation");
                listDataTable.Rows.Add("Location", "Location");
                listDataTable.Rows.Add("Grade", "Grade");
                listDataTable.Rows.Add("Team", "Team");
            }
            return listDataTable;
        }

        /// <summary>
        /// Async twin of GetItems_ListBox_DataTable. Its objSessionSystemUser parameter shadows the
        /// field of the same name, so every admin, company, department and location check and the
        /// DataGridDAL below use the user the caller passes. The query runs through the cloud fill
        /// helper for AccountName, and BCCClassification has no special handling here.
        /// </summary>
        public async Task<DataTable> GetItems_ListBox_DataTableAsync(string ComboTableName, bool isAll, string strLogedInUserSessionCompaniesIds, string EntityFilterExpression, string FilterExpression, SystemUser objSessionSystemUser, string AccountName)
        {
            DataTable listDataTable = new DataTable();
            string strSelectQuery = string.Empty;
            string strDeptAccessFilterExpression = "";
            string strLocAccessFilterExpression = "";

            // The incoming company id string is always discarded, and there is no IsWebApplication
            // gate: access clauses apply on every host.
            strLogedInUserSessionCompaniesIds = "";
            // A null objSystemUser fails here at once, before any branch is chosen, because
            // IsAdmin is read unconditionally.
            if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
            {
                strLogedInUserSessionCompaniesIds = objSessionSystemUser.strCompanyIds;
                strDeptAccessFilterExpression = objSessionSystemUser.DepartmentIds;
                if (!string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                {
                    strDeptAccessFilterExpression = "DepartmentId in (" + strDeptAccessFilterExpression + ")";
                }
                if (!string.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds))
                {
                    strLocAccessFilterExpression = "LocationId in (" + objSessionSystemUser.LocationIds + ")";
                }
            }
            switch (ComboTableName)
            {
                case "Company":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Company + " where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSelectQuery = LI_Company + " where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                case "LocationGroup":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_LocationGroup + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_LocationGroup;
                    }
                    break;
                case "ShiftWithWeeklyOff":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ",0)";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ShiftWithWeeklyOff + " and " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_ShiftWithWeeklyOff + " and  RecordStatus=1    order by ShiftCode";
                    }
                    break;
                case "Department":
                    if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                    {
                        FilterExpression = FilterExpression + " and " + strDeptAccessFilterExpression;
                    }

                    if (string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strDeptAccessFilterExpression))
                        FilterExpression = strDeptAccessFilterExpression;

                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Department + " where " + FilterExpression + " and RecordStatus=1 order by DepartmentSName";
                    }
                    else
                    {
                        strSelectQuery = LI_Department + " where RecordStatus=1 order by DepartmentSName";
                    }
                    break;
                case "RestrcitedHoliday":
                    string strListQuery = "";
                    if (DatabaseType == "MS Access")
                    {
                        strListQuery = LI_RestrcitedHoliday_MSAccess;
                    }
                    else if (DatabaseType == "SQL Server")
                    {
                        strListQuery = LI_RestrcitedHoliday_SQLServer;
                    }
                    else
                    {
                        strListQuery = LI_RestrcitedHoliday_Oracle;
                    }

                    if (!string.IsNullOrWhiteSpace(FilterExpression))
                    {
                        strSelectQuery = strListQuery + " AND " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = strListQuery;
                    }
                    strSelectQuery = strSelectQuery + " ORDER BY HolidayName";
                    break;
                case "MultiShiftGroup":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_MultiShiftGroup + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_MultiShiftGroup;
                    }
                    break;
                case "EmploymentStatus":
                    strSelectQuery = LI_EmploymentStatus;
                    break;
                case "MasterDocument":
                    if (EntityFilterExpression != "")
                    {
                        strSelectQuery = LI_MasterDocument + " where " + EntityFilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_MasterDocument;
                    }
                    break;
                case "ExitQuestion":
                    strSelectQuery = LI_ExitQuestion;
                    break;
                case "ExitPolicy":
                    strSelectQuery = LI_ExitPolicy;
                    break;
                case "CompetencyRepository":
                    strSelectQuery = LI_CompetencyRepository;
                    break;
                case "RatingScale":
                    strSelectQuery = LI_RatingScale;
                    break;
                case "HRMS_Section":
                    strSelectQuery = LI_HRMS_Section;
                    break;
                case "SalesForce_VisitTemplate":
                    strSelectQuery = LI_SalesForce_VisitTemplate;
                    break;
                case "ReviewStructure":
                    strSelectQuery = LI_ReviewStructure;
                    break;
                case "ReviewForm":
                    strSelectQuery = LI_ReviewForm;
                    break;
                case "LeaveType":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_LeaveType + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_LeaveType;
                    }
                    break;
                case "DeviceGroup":
                    strSelectQuery = LI_DeviceGroup;
                    break;
                case "CanteenMenu":
                    strSelectQuery = LI_CanteenMenu;
                    break;
                case "PRoll_Month":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_PayRollMonth + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_PayRollMonth;
                    }
                    break;
                case "Device_withoutME":
                    FilterExpression = "IsNonUsableDevice=0 and IsMEDevice=0";
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression = FilterExpression + " and CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }

                    strSelectQuery = LI_Device_withoutME + " where " + FilterExpression + " order by DeviceSName";
                    break;
                case "MultiShift":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_MultiShift + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_MultiShift;
                    }
                    break;
                case "Company_SystemUser":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Company_SystemUser + " where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSelectQuery = LI_Company_SystemUser + " where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                case "Employee":
                    // Because of the shadowing parameter, this DataGridDAL gets the
                    // caller-supplied user, not the constructor's.
                    var ObjDataAccess = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

                    EntityFilterExpression = ObjDataAccess.GetEmployeeAccessWiseFilterExpression("", "");
                    if (EntityFilterExpression != "")
                    {
                        strSelectQuery = LI_Employee + " where RecordStatus=1 and " + EntityFilterExpression + "  order by EmployeeName";
                    }
                    else if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Employee + " where RecordStatus=1 and  " + FilterExpression + "  order by EmployeeName";
                    }
                    else
                    {
                        strSelectQuery = LI_Employee + " where RecordStatus=1    order by EmployeeName";
                    }
                    break;
                case "EmployeeCompOff":
                    ObjDataAccess = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

                    FilterExpression = ObjDataAccess.GetEmployeeAccessWiseFilterExpression(FilterExpression, "");
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_EmployeeCompOff + " where   RecordStatus=1 and " + FilterExpression + "  order by EmployeeName";
                    }
                    else
                    {
                        strSelectQuery = LI_EmployeeCompOff + " where  RecordStatus=1   order by EmployeeName";
                    }
                    break;
                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ExpenseSubCategory + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ExpenseSubCategory;
                    }
                    break;
                case "ModeOfPayment":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ModeOfPayment + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ModeOfPayment;
                    }
                    break;
                case "EmployeeSalarySheet":
                    ObjDataAccess = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

                    FilterExpression = ObjDataAccess.GetEmployeeAccessWiseFilterExpression(FilterExpression, "");
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Employee + " where  RecordStatus=1 and " + FilterExpression + "  order by EmployeeName";
                    }
                    else
                    {
                        strSelectQuery = LI_Employee + " where  RecordStatus=1   order by EmployeeName";
                    }
                    break;
                case "PayrollMonth":
                    if (EntityFilterExpression != "")
                    {
                        strSelectQuery = LI_PayrollMonth + " where " + EntityFilterExpression + "  order by PayrollMonth desc";
                    }
                    else
                    {
                        strSelectQuery = LI_PayrollMonthWithSort;
                    }
                    break;
                case "EmployeeDeviceCode":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_EmployeeDeviceCode + " where " + FilterExpression + " and RecordStatus=1 order by EmployeeName";
                    }
                    else
                    {
                        strSelectQuery = LI_EmployeeDeviceCode + " where RecordStatus=1 order by EmployeeName";
                    }
                    break;
                case "LeaveTypeWithRHAndCOFF":
                    strSelectQuery = LI_LeaveTypeWithRHAndCOFF;
                    break;
                case "EmployeeNameWithCode":
                    if (DatabaseType.Equals("Oracle"))
                    {
                        strSelectQuery = LI_EmployeeNameWithCodeOracle;
                    }
                    else
                    {
                        strSelectQuery = LI_EmployeeNameWithCode;
                    }
                    break;
                case "SalaryHead":
                    if (EntityFilterExpression != "")
                    {
                        strSelectQuery = LI_SalaryHead + " where " + EntityFilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_SalaryHead;
                    }
                    break;
                case "Device":
                    FilterExpression = " IsNonUsableDevice=0";
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression = FilterExpression + " and CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }

                    strSelectQuery = LI_Device + " where " + FilterExpression + " order by DeviceSName";
                    break;
                case "Permission":
                    strSelectQuery = LI_Permission;
                    break;
                case "HolidayGroup":
                    strSelectQuery = LI_HolidayGroup;
                    break;
                case "Category":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Category + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Category;
                    }
                    break;
                case "StateName":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_StateName + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_StateName;
                    }
                    break;
                case "LastJobType":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_LastJobType + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_LastJobType;
                    }
                    break;
                case "CustomizeAttendanceReport":
                    strSelectQuery = LI_CustomizeAttendanceReportName;
                    break;
                case "EarnLeaveType":
                    strSelectQuery = LI_EarnLeave;
                    break;
                case "DocumentTemplate":
                    strSelectQuery = LI_DocumentTemplate;
                    break;
                case "Location":
                    if (!string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strLocAccessFilterExpression))
                    {
                        FilterExpression = FilterExpression + " and " + strLocAccessFilterExpression;
                    }

                    if (string.IsNullOrWhiteSpace(FilterExpression) && !string.IsNullOrWhiteSpace(strLocAccessFilterExpression))
                        FilterExpression = strLocAccessFilterExpression;
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Location + " where " + FilterExpression + " and IsActive=1 order by LocationName";
                    }
                    else
                    {
                        strSelectQuery = LI_Location + " where IsActive=1 order by LocationName";
                    }
                    break;
                case "Roles":
                    strSelectQuery = LI_Roles;
                    break;
                case "ShiftGroup":
                    strSelectQuery = LI_ShiftGroup;
                    break;
                case "ExpenseCategory":
                    strSelectQuery = LI_ExpenseCategory;
                    break;
                case "BlockPeroid":
                    strSelectQuery = LI_BlockPeroid;
                    break;
                case "Designation":
                    strSelectQuery = LI_Designation;
                    break;
                case "Requisition":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Requisition + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Requisition;
                    }
                    break;
                case "Applicant":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Applicant + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Applicant;
                    }
                    break;
                case "Survery":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Survery + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Survery;
                    }
                    break;
                case "HiringManager":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_HiringManager + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_HiringManager;
                    }
                    break;
                case "ApprovingManager":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ApprovingManager + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ApprovingManager;
                    }
                    break;
                case "ShiftRoster":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ShiftRoster + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ShiftRoster;
                    }
                    break;
                case "InterviewType":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_InterviewType + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_InterviewType;
                    }
                    break;
                case "Grade":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Grade + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Grade;
                    }
                    break;
                case "Team":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Team + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Team;
                    }
                    break;
                case "EmploymentType":
                    strSelectQuery = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSelectQuery = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSelectQuery = LI_CanteenItem;
                    break;
                case "Shift":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ",0)";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Shift + " and " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_Shift + " and  RecordStatus=1    order by ShiftCode";
                    }
                    break;
                case "ShiftWithWeeklyOffHoliday":
                    strSelectQuery = LI_ShiftWithWeeklyOffHoliday;
                    break;
                case "FlexibleShift":
                    if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    {
                        FilterExpression += "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    }
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_FlexibleShift + " and " + FilterExpression + " and RecordStatus=1    order by ShiftCode";
                    }
                    else
                    {
                        strSelectQuery = LI_FlexibleShift + " and " + FilterExpression + " RecordStatus=1    order by ShiftCode";
                    }
                    break;
                case "Zone":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_Zone + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_Zone;
                    }
                    break;
                case "DocumentCategory":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_DocumentCategory + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_DocumentCategory;
                    }
                    break;
                case "ResignationReason":
                    if (FilterExpression != "")
                    {
                        strSelectQuery = LI_ResignationReason + " where " + FilterExpression;
                    }
                    else
                    {
                        strSelectQuery = LI_ResignationReason;
                    }
                    break;
                case "AvailableCompOffDate":
                    if (FilterExpression != "")
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "select To_Char(WOP_HPDate,'DD-MON-YYYY')as Name,To_Char(WOP_HPDate,'DD-MON-YYYY') as Id from EmployeeCompOffRequest where " + FilterExpression;
                        }
                        else
                        {
                            strSelectQuery = "select CONVERT(VARCHAR(11),WOP_HPDate,106)  as Name,CONVERT(VARCHAR(11),WOP_HPDate,106) as Id from EmployeeCompOffRequest where " + FilterExpression;
                        }
                    }
                    else
                    {
                        if (DatabaseType == "Oracle")
                        {
                            // Without a filter, the full inline statement is used instead of the
                            // LI_ESS_ comp-off constants that the synchronous method reads.
                            strSelectQuery = "select To_Char(WOP_HPDate,'DD-MON-YYYY')as Name,To_Char(WOP_HPDate,'DD-MON-YYYY') as Id from EmployeeCompOffRequest";
                        }
                        else
                        {
                            strSelectQuery = "select CONVERT(VARCHAR(11),WOP_HPDate,106)  as Name,CONVERT(VARCHAR(11),WOP_HPDate,106) as Id from EmployeeCompOffRequest";
                        }
                    }
                    break;
                case "DocumentMaster":
                    if (FilterExpression != "")
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "SELECT DocumentMasterId as Id , DocumentName as Name FROM DocumentMaster where " + FilterExpression;
                        }
                        else
                        {
                            strSelectQuery = "SELECT DocumentMasterId as Id , DocumentName as Name FROM DocumentMaster where " + FilterExpression;
                        }
                    }
                    else
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "SELECT DocumentMasterId as Id , DocumentName as Name FROM DocumentMaster";
                        }
                        else
                        {
                            strSelectQuery = "SELECT DocumentMasterId as Id , DocumentName as Name FROM DocumentMaster";
                        }
                    }
                    break;
                case "HRMS_Client":
                    if (FilterExpression != "")
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "SELECT ClientId as Id , ClientCode as Name FROM HRMS_Client where " + FilterExpression;
                        }
                        else
                        {
                            strSelectQuery = "SELECT ClientId as Id , ClientCode as Name FROM HRMS_Client where " + FilterExpression;
                        }
                    }
                    else
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "SELECT ClientId as Id , ClientCode as Name FROM HRMS_Client";
                        }
                        else
                        {
                            strSelectQuery = "SELECT ClientId as Id , ClientCode as Name FROM HRMS_Client";
                        }
                    }
                    break;
                case "HRMS_Project":
                    if (FilterExpression != "")
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "SELECT ProjectId as Id , ProjectCode as Name FROM HRMS_Project where " + FilterExpression;
                        }
                        else
                        {
                            strSelectQuery = "SELECT ProjectId as Id , ProjectCode as Name FROM HRMS_Project where " + FilterExpression;
                        }
                    }
                    else
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "SELECT ProjectId as Id , ProjectCode as Name FROM HRMS_Project";
                        }
                        else
                        {
                            strSelectQuery = "SELECT ProjectId as Id , ProjectCode as Name FROM HRMS_Project";
                        }
                    }
                    break;
                case "DeviceTimeGroups":
                    if (FilterExpression != "")
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "SELECT DeviceTimeGroupId as Id , TimeGroupName as Name FROM DeviceTimeGroups where " + FilterExpression;
                        }
                        else
                        {
                            strSelectQuery = "SELECT DeviceTimeGroupId as Id , TimeGroupName as Name FROM DeviceTimeGroups where " + FilterExpression;
                        }
                    }
                    else
                    {
                        if (DatabaseType == "Oracle")
                        {
                            strSelectQuery = "SELECT DeviceTimeGroupId as Id , TimeGroupName as Name FROM DeviceTimeGroups";
                        }
                        else
                        {
                            strSelectQuery = "SELECT DeviceTimeGroupId as Id , TimeGroupName as Name FROM DeviceTimeGroups";
                        }
                    }
                    break;
            }

            // Runs the text on the cloud connection named by AccountName. ConfigureAwait(false)
            // lets the rest of the method continue off the caller's context, which is acceptable
            // because only the local DataTable is touched afterwards.
            await eTime_FillDataTable_CloudAsync(strSelectQuery, "", listDataTable, AccountName).ConfigureAwait(false);

            if (isAll)
            {
                // As in the synchronous method, the All row goes first with ID 0 and, for
                // PRoll_Month, also goes through the date reformatting below.
                DataRow dr = listDataTable.NewRow();
                dr["ID"] = 0;
                dr["NAME"] = "All";
                listDataTable.Rows.InsertAt(dr, 0);
            }

            if (ComboTableName == "PRoll_Month")
            {
                foreach (DataRow dr in listDataTable.Rows)
                {
                    dr["Name"] = Convert.ToDateTime(dr["Name"]).ToString("MMM-yyyy");
                }
            }
            return listDataTable;
        }

        /// <summary>
        /// Returns LI_Employee exactly as the base class defines it: no RecordStatus test, access
        /// clause, ordering or placeholder row is added.
        /// </summary>
        public DataTable GetItems_ListBox_Employees()
       {
            DataTable listDataTable = new DataTable();
            string strSelectQuery = string.Empty;         
                strSelectQuery = LI_Employee;            
            eTime_FillDataTable(strSelectQuery, "", listDataTable, "");
            return listDataTable;
        }

        /// <summary>
        /// Builds an employee filter fragment for callers to append after a WHERE. The parameter
        /// defaults to true, so by default only working employees are kept.
        /// </summary>
        public string GetEmployeeAccessFilterExpression(bool IsShowWorkingEmployee=true)
        {
            // RecordStatus=1 is always the first term, so the fragment is never empty and any
            // added condition can start with and.
            var FilterExpression = "RecordStatus=1";
            if (IsShowWorkingEmployee)
            {
                FilterExpression += " and Status='Working'"; 
            }
            // Non-admins are limited to their companies. Example: the default call with
            // strCompanyIds "2,5" returns "RecordStatus=1 and Status='Working' and CompanyId
            // in(2,5)".
            if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
            {
                FilterExpression = FilterExpression + " and CompanyId in(" + objSessionSystemUser.strCompanyIds + ")";
            }
            return FilterExpression;
        }
    }
}
