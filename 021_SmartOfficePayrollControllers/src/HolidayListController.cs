/*
 * Serves a holiday list page: Index fills a year dropdown for the view, then IndexAsyc returns
 * that year's holidays as Kendo grid JSON, filtered by the company and holiday group of the
 * employee held in session.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;

namespace SmartOfficePayroll.Controllers
{
    public class HolidayListController : Controller
    {
        public ActionResult Index()
        {
            eTimeMate_Library.Data_Access_Layler.ListDAL lstDAL = new eTimeMate_Library.Data_Access_Layler.ListDAL();
            ViewBag.YearList = lstDAL.GetItems_SelectListItemStaticItem("Year", "", false,false);           

            return View();
        }
        public ActionResult IndexAsyc(string Year)
        {
            eTimeMate_Library.Data_Access_Layler.DataGridDAL DAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL();
            ESSEmployee objESSEmp = Session["objESSEmployee"] as ESSEmployee;

            // Rows with id 0 in either column are matched along with the employee's own company
            // and holiday group.
            string strWhere = "(Holidays.CompanyId in(0," + objESSEmp.CompanyId + ")) " +
                "and (HolidayGroupId in(0," + objESSEmp.HolidayGroup + "))";

            int yearValue;
            // For example, Year "2024" adds a range from 2024-01-01 00:00:00 to 2024-12-31
            // 23:59:59, while a blank or non-numeric year adds no date filter, so all years are
            // returned.
            if (!string.IsNullOrWhiteSpace(Year) && int.TryParse(Year, out yearValue))
            {
                strWhere += " and HolidayDate between #" + yearValue + "-01-01 00:00:00# and #" + yearValue + "-12-31 23:59:59#";
            }
            

            if (strWhere.EndsWith(" and "))
                strWhere = strWhere.Remove(strWhere.LastIndexOf("and"));

            string strMaxRecord = "0";

            var dt = DAL.getDataGridRecordsWithMaxRecords("Holiday", strWhere + " Order by HolidayDate asc", Convert.ToInt16(strMaxRecord), "", "");
            List<Holiday> Holidays = CommonFunction.ConvertDataTable<Holiday>(dt);
            // Total is just the number of rows returned, with no server-side paging.
            var result = new Kendo.Mvc.UI.DataSourceResult
            {
                Data = Holidays,
                Total = Holidays.Count
            };
            dt.Dispose();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
