/*
 * Builds the employee self-service drop-down lists. Each method turns a list name into one SQL
 * select that yields Id and Name columns, runs it through the ListDAL's eTime_ReturnDataTable, and
 * passes the table to ToSelectList. ToSelectList adds the optional None, Absent and All entries
 * first and then copies each row into a SelectListItem. A list name that no case knows throws
 * ArgumentException instead of returning an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Mvc;
using G = eTimeMate.DatabaseGlobal;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// The drop-down lists of the employee self-service pages as MVC SelectListItems (Value: Id,
    /// Text: Name), with the list queries that ListDAL's combo boxes use for the same entities.
    /// The signed-in employee is no SystemUser, so no company/department access filter applies.
    /// </summary>
    public static class ESSSelectListExtension
    {
        public static List<SelectListItem> GetItems_SelectListItem(this ListDAL objListDAL, string ListTableName, string FilterExpression, bool isAll, string strLogedInUserSessionCompaniesIds, bool isNonetoAdd, bool isAbsentAdd = false)
        {
            string strSelectQuery;
            bool hasFilter = !string.IsNullOrWhiteSpace(FilterExpression);
            switch (ListTableName)
            {
                case "ESS_ExtendedLeaveTypeAvailable":
                    // Without a filter, this case keeps only active types, ordered by code. A
                    // filter replaces that whole tail, so it must carry its own RecordStatus test
                    // and ordering if they are wanted.
                    strSelectQuery = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes" + (hasFilter ? " where " + FilterExpression : " where RecordStatus=1 order by LeaveTypeCode");
                    break;
                case "ESS_ExtendedLeaveType":
                    strSelectQuery = G.LI_ESS_ExtendedLeaveType;
                    break;
                // With a filter, the shared query loses its order by, the filter is joined with
                // and, and the order by is put back only when the filter has none (checked
                // ignoring case). For example, a filter of LeaveTypeId<>5 ends the query with "and
                // LeaveTypeId<>5 order by LeaveTypeCode".
                case "LeaveTypeWithRHAndCOFF":
                    // a filter may carry its own order by (EmployeeLeaveEntry's does)
                    strSelectQuery = hasFilter ? G.LI_LeaveTypeWithRHAndCOFF.Replace("order by LeaveTypeCode", "") + " and " + FilterExpression + (FilterExpression.IndexOf("order by", StringComparison.OrdinalIgnoreCase) >= 0 ? "" : " order by LeaveTypeCode") : G.LI_LeaveTypeWithRHAndCOFF;
                    break;
                case "Shift":
                    strSelectQuery = G.LI_Shift + (hasFilter ? " and " + FilterExpression : "") + " and RecordStatus=1 order by ShiftCode";
                    break;
                case "AvailableCompOffDate":
                    // Style 106 renders each date as day, abbreviated month and year. The same
                    // text is both Id and Name, so the posted value is that date text rather than
                    // a key.
                    strSelectQuery = "select CONVERT(VARCHAR(11),WOP_HPDate,106) as Name,CONVERT(VARCHAR(11),WOP_HPDate,106) as Id from EmployeeCompOffRequest" + (hasFilter ? " where " + FilterExpression : "");
                    break;
                case "RestrcitedHoliday":
                    strSelectQuery = G.LI_RestrcitedHoliday_SQLServer + (hasFilter ? " AND " + FilterExpression : "") + " order by HolidayName";
                    break;
                default:
                    throw new ArgumentException("No list " + ListTableName, nameof(ListTableName));
            }
            return ToSelectList(objListDAL.eTime_ReturnDataTable(strSelectQuery, ""), isAll, isNonetoAdd, isAbsentAdd);
        }

        public static List<SelectListItem> GetItems_SelectListItemStaticItem(this ListDAL objListDAL, string ListTableName, string FilterExpression, bool isAll = false, bool isNonetoAdd = false)
        {
            if (ListTableName == "Year")
            {
                // this year first, then the ten before it
                List<SelectListItem> years = new List<SelectListItem>();
                // Gives eleven entries, from the current year down to ten years earlier, and
                // selects only the current year. FilterExpression, isAll and isNonetoAdd have no
                // effect on this list.
                for (int year = DateTime.Now.Year; year >= DateTime.Now.Year - 10; year--)
                    years.Add(new SelectListItem { Value = year.ToString(), Text = year.ToString(), Selected = year == DateTime.Now.Year });
                return years;
            }
            if (ListTableName != "Employees")
                throw new ArgumentException("No list " + ListTableName, nameof(ListTableName));
            string strSelectQuery = "Select EmployeeId as Id, EmployeeCode+':'+EmployeeName as Name From Employees where RecordStatus=1" + (string.IsNullOrWhiteSpace(FilterExpression) ? "" : " and " + FilterExpression) + " order by EmployeeName";
            return ToSelectList(objListDAL.eTime_ReturnDataTable(strSelectQuery, ""), isAll, isNonetoAdd, false);
        }

        private static List<SelectListItem> ToSelectList(DataTable dt, bool isAll, bool isNonetoAdd, bool isAbsentAdd)
        {
            List<SelectListItem> items = new List<SelectListItem>();
            // Fixed entries come first, in the order None, Absent, All. None and All share the
            // value 0, so with both flags set the list holds two entries with that value.
            if (isNonetoAdd) items.Add(new SelectListItem { Value = "0", Text = "None" });
            if (isAbsentAdd) items.Add(new SelectListItem { Value = "100", Text = "Absent" });
            if (isAll) items.Add(new SelectListItem { Value = "0", Text = "All" });
            foreach (DataRow dr in dt.Rows)
                items.Add(new SelectListItem { Value = dr["Id"].ToString(), Text = dr["Name"].ToString() });
            dt.Dispose();
            return items;
        }
    }
}
