/*
 * Builds value/text option lists for drop-downs, from payroll tables or from lists fixed in the
 * code. GetRecordList does the core work. Three entity names return hard-coded lists. Any other
 * name makes a select query from the caller's table, columns and filter, which runs through the
 * base class's dataset helper. It can also put an "All" or "None" entry first. GetSelectListItems
 * turns those rows into MVC SelectListItem objects and adds financial-year and FBPType lists;
 * GetSelectList and GetRecordListItems are public doors onto it. The custom-report methods split
 * one comma-separated column of a report row into items. GetFilterExpressionSystemUser limits
 * companies, departments or locations to the session user's ids.
 */
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;
using System.Linq.Expressions;
using System.Data;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class ListManagement : DatabaseGlobal
    {
        
        /// <summary>
        /// Tenant context, also passed to the base class in the constructor.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user read by GetFilterExpressionSystemUser, which dereferences it without a null
        /// check, so that method needs a user even though the constructor lets it default to null.
        /// </summary>
        private readonly SystemUser objSessionSystemUser = null;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Both arguments are optional and go unchanged to the base class and to the audit log
        /// manager.
        /// </summary>
        public ListManagement(TenantDbContext tenant = null, SystemUser objSystemUser = null)
          : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement=new AuditLogManagement(tenant, objSystemUser);
        }
        #region Record List
        /// <summary>
        /// EntityName is a table or view name, or one of three fixed names. The two field names are
        /// column expressions aliased as Id and Name. FilterExpression is placed after Where
        /// exactly as given, so it may end in an order by clause, as the system-user filters do.
        /// The fixed lists return before the All/None flags are read, so those flags do nothing for
        /// them.
        /// </summary>
        public List<RecordList> GetRecordList(string EntityName, string ValuefieldName, string TextfieldName, string FilterExpression,bool IsDistinct, bool isAllAdded=false, bool isNoneAdded=false)
        {
            string QueryExpreesion = string.Empty;
            DataSet objDataSet = new DataSet();
            List<RecordList> list = new List<RecordList>();
            switch (EntityName)
            {
                case "MasterCompanyType":
                    list.Add(new RecordList() { value = "Government", text = "Government" });
                    list.Add(new RecordList() { value = "Public Sector Unit (PSU)", text = "Public Sector Unit (PSU)" });
                    list.Add(new RecordList() { value = "Others", text = "Others" });
                    return list;
                // Months run April to March, in financial-year order; the value is the calendar
                // month number, so "4" is Apr and "1" is Jan.
                case "TaxCalculationMonth":
                    list.Add(new RecordList() { value = "4", text = "Apr" });
                    list.Add(new RecordList() { value = "5", text = "May" });
                    list.Add(new RecordList() { value = "6", text = "Jun" });
                    list.Add(new RecordList() { value = "7", text = "Jul" });
                    list.Add(new RecordList() { value = "8", text = "Aug" });
                    list.Add(new RecordList() { value = "9", text = "Sep" });
                    list.Add(new RecordList() { value = "10", text = "Oct" });
                    list.Add(new RecordList() { value = "11", text = "Nov" });
                    list.Add(new RecordList() { value = "12", text = "Dec" });
                    list.Add(new RecordList() { value = "1", text = "Jan" });
                    list.Add(new RecordList() { value = "2", text = "Feb" });
                    list.Add(new RecordList() { value = "3", text = "Mar" });
                    return list;
                case "PTGroupReturnPeriod":
                    list.Add(new RecordList() { value = "Monthly", text = "Monthly" });
                    list.Add(new RecordList() { value = "Half Yearly", text = "Half Yearly" });
                    return list;
                default:
                    break;
            }
            // The connection is opened only for table lookups, since every fixed case has already
            // returned.
            OpenConnection();
            string QueryCondition = string.Empty;
            if (IsDistinct)
            {
                // Example: entity "Departments", value field "DepartmentId", text field
                // "DepartmentSName" gives "select distinct DepartmentId as Id,DepartmentSName as
                // Name from Departments".
                QueryCondition = "select distinct " + ValuefieldName + " as Id," + TextfieldName + " as Name from " + EntityName + "";
            }
            else
            {
                QueryCondition = "select " + ValuefieldName + " as Id," + TextfieldName + " as Name from " + EntityName + "";
            }
            // Only an empty string leaves the Where clause off.
            if (FilterExpression != "")
            {
                QueryCondition = QueryCondition + " Where " + FilterExpression + "";
            }
            // Only the first table of the filled dataset is read; its columns are found by the Id
            // and Name aliases above.
            SmartOfficePayroll_FillDataset(QueryCondition, "", objDataSet, "");
            foreach (DataRow item in objDataSet.Tables[0].Rows)
            {
                // DBNull values become empty strings through ToString.
                list.Add(new RecordList() { value = item["Id"].ToString(), text = item["Name"].ToString() });
            }
            // If both flags are true, only "All" is added; either entry goes first with value "0".
            if (isAllAdded)
            {
                list.Insert(0, new RecordList() { value = "0", text = "All" });
            }
            else if (isNoneAdded)
            {
                list.Insert(0, new RecordList() { value = "0", text = "None" });
            }
            return list;
        }
        #endregion
        public List<SelectListItem> GetSelectList(string EntityName, string ValuefieldName, string TextfieldName, string FilterExpression, bool IsDistinct = false, bool isAllAdded = false, bool isNoneAdded = false, string OriginateFrom = "")
        {
            return GetSelectListItems(EntityName, ValuefieldName, TextfieldName, FilterExpression, IsDistinct, isAllAdded, isNoneAdded, OriginateFrom);
        }
        /// <summary>
        /// The lists of GetRecordList as drop-down items, plus two lists that have no table:
        /// "FinancialYear" (the current financial year and every year that has payroll months,
        /// newest first; the value is the starting calendar year, such as 2023, the text 2023-2024)
        /// and "FBPType" (Monthly, Yearly).
        /// </summary>
        private List<SelectListItem> GetSelectListItems(string EntityName, string ValuefieldName, string TextfieldName, string FilterExpression, bool IsDistinct, bool isAllAdded, bool isNoneAdded, string OriginateFrom)
        {
            List<SelectListItem> list = new List<SelectListItem>();
            if (EntityName == "FinancialYear")
            {
                // The sorted set drops duplicates, so many payroll months in one financial year
                // give a single entry.
                SortedSet<int> FinancialYears = new SortedSet<int>();
                // The financial year starts in April, so the year is the calendar year in which it
                // began: February 2024 gives 2023, May 2024 gives 2024. The current year is always
                // listed, even with no payroll months.
                FinancialYears.Add((DateTime.Now.Month > 3) ? DateTime.Now.Year : DateTime.Now.Year - 1);
                OpenConnection();
                DataTable objPayrollMonthTable = SmartOfficePayroll_ReturnDataTable("select distinct PayrollMonth from PRoll_Month", "");
                foreach (DataRow item in objPayrollMonthTable.Rows)
                {
                    // Null payroll months are skipped so that Convert.ToDateTime is never given
                    // DBNull.
                    if (item["PayrollMonth"] == DBNull.Value) continue;
                    DateTime PayrollMonth = Convert.ToDateTime(item["PayrollMonth"]);
                    // The same April rule applies to each stored month, so a month of March 2022
                    // belongs to 2021.
                    FinancialYears.Add((PayrollMonth.Month > 3) ? PayrollMonth.Year : PayrollMonth.Year - 1);
                }
                foreach (int FinancialYear in FinancialYears.Reverse())
                {
                    list.Add(new SelectListItem() { Value = FinancialYear.ToString(), Text = FinancialYear.ToString() + "-" + (FinancialYear + 1).ToString() });
                }
                return list;
            }
            if (EntityName == "FBPType")
            {
                list.Add(new SelectListItem() { Value = "Monthly", Text = "Monthly" });
                list.Add(new SelectListItem() { Value = "Yearly", Text = "Yearly" });
                return list;
            }
            // Every other name goes to GetRecordList, which includes its fixed lists and the
            // All/None handling.
            foreach (RecordList item in GetRecordList(EntityName, ValuefieldName, TextfieldName, FilterExpression, IsDistinct, isAllAdded, isNoneAdded))
            {
                list.Add(new SelectListItem() { Value = item.value, Text = item.text });
            }
            return list;
        }
        
        #region Custom Report
        /// <summary>
        /// Reads the FieldName column of one report row as a comma-separated string. Each non-blank
        /// piece becomes an item with the same Text and Value, so "A,,B, " gives A and B.
        /// </summary>
        public List<SelectListItem> GetCustomizeFormat(int CustomizePayrollReportId)
        {
            List<SelectListItem> list = new List<SelectListItem>();
            string CommandSQL = "select FieldName from PRoll_CustomizePayrollReport where CustomizePayrollReportId=" + CustomizePayrollReportId.ToString() + "";
            string val = SmartOfficePayroll_ExecuteScalarString(CommandSQL, "");
            foreach (string item in val.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    list.Add(new SelectListItem() { Text = item, Value = item });
                }
            }
            
            return list;
        }
        /// <summary>
        /// Returns the same FieldName string as GetCustomizeFormat, without splitting it.
        /// </summary>
        public string GetCustomizeFormatFieldName(int CustomizePayrollReportId)
        {
            string CommandSQL = "select FieldName from PRoll_CustomizePayrollReport where CustomizePayrollReportId=" + CustomizePayrollReportId.ToString() + "";
            return SmartOfficePayroll_ExecuteScalarString(CommandSQL, "");
        }

        /// <summary>
        /// Works like GetCustomizeFormat on the FieldHaderName column, keeping the pieces' order
        /// and dropping blank ones.
        /// </summary>
        public List<SelectListItem> GetCustomizeFormat_FieldHeader(int CustomizePayrollReportId)
        {
            List<SelectListItem> list = new List<SelectListItem>();
            string CommandSQL = "select FieldHaderName from PRoll_CustomizePayrollReport where CustomizePayrollReportId=" + CustomizePayrollReportId.ToString() + "";
            string val = SmartOfficePayroll_ExecuteScalarString(CommandSQL, "");
            foreach (string item in val.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    list.Add(new SelectListItem() { Text = item, Value = item });
                }
            }

            return list;
        }
        /// <summary>
        /// Checks only that the whole value is not blank. Unlike the FieldName methods, single
        /// pieces are not filtered, so "A,,B" gives an empty item between A and B.
        /// </summary>
        public List<SelectListItem> GetCustomizeFormat_ReportTopField(int CustomizePayrollReportId)
        {
            List<SelectListItem> list = new List<SelectListItem>();
            string CommandSQL = "select ReportTopField from PRoll_CustomizePayrollReport where CustomizePayrollReportId=" + CustomizePayrollReportId.ToString() + "";
            string val = SmartOfficePayroll_ExecuteScalarString(CommandSQL, "");
            if(!string.IsNullOrWhiteSpace(val))
            {
                foreach (string item in val.Split(','))
                {
                    list.Add(new SelectListItem() { Text = item, Value = item });
                }
            }
            return list;
        }

        /// <summary>
        /// Same splitting as GetCustomizeFormat_ReportTopField, on the ReportBottomField column.
        /// </summary>
        public List<SelectListItem> GetCustomizeFormat_ReportBottomField(int CustomizePayrollReportId)
        {
            List<SelectListItem> list = new List<SelectListItem>();
            string CommandSQL = "select ReportBottomField from PRoll_CustomizePayrollReport where CustomizePayrollReportId=" + CustomizePayrollReportId.ToString() + "";
            string val = SmartOfficePayroll_ExecuteScalarString(CommandSQL, "");
            if (!string.IsNullOrWhiteSpace(val))
            {
                foreach (string item in val.Split(','))
                {
                    list.Add(new SelectListItem() { Text = item, Value = item });
                }
            }
            return list;
        }

        /// <summary>
        /// Same splitting as GetCustomizeFormat_ReportTopField, on the GroupByFields column.
        /// </summary>
        public List<SelectListItem> GetCustomizeFormat_GroupByField(int CustomizePayrollReportId)
        {
            List<SelectListItem> list = new List<SelectListItem>();
            string CommandSQL = "select GroupByFields from PRoll_CustomizePayrollReport where CustomizePayrollReportId=" + CustomizePayrollReportId.ToString() + "";
            string val = SmartOfficePayroll_ExecuteScalarString(CommandSQL, "");
            if (!string.IsNullOrWhiteSpace(val))
            {
                foreach (string item in val.Split(','))
                {
                    list.Add(new SelectListItem() { Text = item, Value = item });
                }
            }
            return list;
        }
        #endregion
        /// <summary>
        /// Goes through GetSelectListItems rather than GetRecordList, so the FinancialYear and
        /// FBPType lists can also be had as RecordList items.
        /// </summary>
        public List<RecordList> GetRecordListItems(string EntityName, string ValuefieldName, string TextfieldName, string FilterExpression, bool IsDistinct, bool isAllAdded = false, bool isNoneAdded = false, string OriginateFrom = "")
        {
            List<SelectListItem> objSelectListitems = GetSelectListItems(EntityName, ValuefieldName, TextfieldName, FilterExpression, IsDistinct, isAllAdded, isNoneAdded, OriginateFrom);
            List<RecordList> objRecordlist = new List<RecordList>();
            foreach (var item in objSelectListitems)
            {
                objRecordlist.Add(new RecordList() { text = item.Text, value = item.Value });
            }
            return objRecordlist;
        }
        #region System User Filter
        /// <summary>
        /// A filter is made only for users who are neither admin nor manager and have company ids.
        /// Everyone else gets "", which GetRecordList treats as no filter. The id strings go
        /// straight into an in (...) list, and the result carries its own order by, so it must be
        /// passed as the whole FilterExpression.
        /// </summary>
        public string GetFilterExpressionSystemUser(string EntityName)
        {
            string FilterExpression = "";
            if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin) && !String.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds) && !Convert.ToBoolean(objSessionSystemUser.IsManager) )
            {
                if (EntityName == "Companies")
                {
                    FilterExpression = "CompanyId in (" + objSessionSystemUser.strCompanyIds + ") order by CompanySName";
                }
                else if (EntityName == "Departments" && !String.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
                {
                    FilterExpression = "DepartmentId in (" + objSessionSystemUser.DepartmentIds + ") order by DepartmentSName";
                }
                else if (EntityName == "Locations" && !String.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds))
                {
                    var LocationIds = objSessionSystemUser.LocationIds;
                    if (!String.IsNullOrWhiteSpace(LocationIds))
                        FilterExpression = "LocationId in (" + LocationIds + ") order by LocationName";
                }
            }
            return FilterExpression;
        }
        #endregion
    }
}
