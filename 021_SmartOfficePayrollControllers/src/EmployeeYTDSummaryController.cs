/*
 * Shows the signed-in employee's year-to-date salary summary. Index passes the summary for the
 * current financial year to the view as its model. The two async actions return the summary for a
 * chosen year as grid JSON, one with the earning rows and the other with the deduction rows. Every
 * action takes the employee from the session entry "objESSEmployee" and calls
 * GetEmployeeYTDSummary again on each request, so the controller keeps no state of its own.
 */
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using Kendo.Mvc.UI;
using System.Linq;
using System.Web.Mvc;
using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using System.Collections.Generic;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Web;
using System.Web.UI;
using System.Data;

namespace SmartOfficePayroll.Controllers
{
    public class EmployeeYTDSummaryController : Controller
    {
        // GET: /EmployeeYTDSummary/
        public ActionResult Index()
        {
            ListManagement _ListManagement = new ListManagement();
            // Fills the year drop-down so the view can offer other years. The view then loads them
            // through the async actions below.
            ViewBag.FinancialYearList = _ListManagement.GetSelectList("FinancialYear", "", "", "", false, false, false, "");

            // Expects the login to have stored an ESSEmployee under "objESSEmployee". The as-cast
            // gives null for anything else, and reading EmployeeId would then throw.
            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;
            EmployeeTheoriticalAndActualFixedSalaryHeadManagement _EmployeeTheoriticalAndActualFixedSalaryHeadManagement = new EmployeeTheoriticalAndActualFixedSalaryHeadManagement();
            // The financial year is named by the calendar year in which it starts, in month 4.
            // Traced through the condition: in month 1, 2 or 3 of year Y it passes Y-1, and from
            // month 4 on it passes Y.
            List<EmployeeYTDSummary> lstEmployeeYTDSummary = _EmployeeTheoriticalAndActualFixedSalaryHeadManagement.GetEmployeeYTDSummary(objESSEmployee.EmployeeId
                                                , (DateTime.Now.Month >= 4) ? DateTime.Now.Year : DateTime.Now.Year - 1);

            return View(lstEmployeeYTDSummary);
        }

        public ActionResult IndexAsycEarning(int FinancialYear)
        {
            ListManagement _ListManagement = new ListManagement();
            ViewBag.FinancialYearList = _ListManagement.GetSelectList("FinancialYear", "", "", "", false, false, false, "");

            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;
            EmployeeTheoriticalAndActualFixedSalaryHeadManagement _EmployeeTheoriticalAndActualFixedSalaryHeadManagement = new EmployeeTheoriticalAndActualFixedSalaryHeadManagement();
            List<EmployeeYTDSummary> lstEmployeeYTDSummary = _EmployeeTheoriticalAndActualFixedSalaryHeadManagement.GetEmployeeYTDSummary(objESSEmployee.EmployeeId, FinancialYear);

            // Only Data is set and Total keeps its default, so the grid gets the matching rows
            // with no count.
            DataSourceResult result = new DataSourceResult
            {
                Data = lstEmployeeYTDSummary.Where(obj => obj.IsEarningComponent == true)
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public ActionResult IndexAsycDeduction(int FinancialYear)
        {
            ListManagement _ListManagement = new ListManagement();
            ViewBag.FinancialYearList = _ListManagement.GetSelectList("FinancialYear", "", "", "", false, false, false, "");

            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;
            EmployeeTheoriticalAndActualFixedSalaryHeadManagement _EmployeeTheoriticalAndActualFixedSalaryHeadManagement = new EmployeeTheoriticalAndActualFixedSalaryHeadManagement();
            List<EmployeeYTDSummary> lstEmployeeYTDSummary = _EmployeeTheoriticalAndActualFixedSalaryHeadManagement.GetEmployeeYTDSummary(objESSEmployee.EmployeeId,FinancialYear);

            DataSourceResult result = new DataSourceResult
            {
                Data = lstEmployeeYTDSummary.Where(obj => obj.IsEarningComponent == false)
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
