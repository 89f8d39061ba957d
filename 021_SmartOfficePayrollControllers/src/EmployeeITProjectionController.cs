/*
 * Shows the signed-in employee's income tax projection for a chosen financial year. Index opens
 * the page on the current financial year with no data loaded. The anti-forgery-checked post turns
 * the chosen year into a date range and loads the projection DataSet.
 */
using System;
using System.Data;
using System.Web.Mvc;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using ReportModel = SmartOfficeStoreProcedureLibrary.Models.ReportModel;

namespace SmartOfficePayroll.Controllers
{  
    public class EmployeeITProjectionController : Controller
    {
        public ActionResult Index()
        {
            SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement objListDAL = new SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement();
            ViewBag.FinancialYearList = objListDAL.GetSelectList("FinancialYear", "", "", "", false, false, false, "");
            // Years start in April: May 2024 gives 2024, February 2024 gives 2023.
            int TaxableYear = 0;
            if (System.DateTime.Now.Month > 3)
            {
                TaxableYear = DateTime.Now.Year;
            }
            else
            {
                TaxableYear = System.DateTime.Now.Year - 1;
            }
            ReportModel objRep = new ReportModel { EmployeeId = 0, TaxableYear = TaxableYear.ToString() };
            return View(objRep);
        }

      [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult EmployeeITProjectionClick(FormCollection objFormCollection)
        {
            // The dropdown holds the year the financial year starts in, read as a 16-bit integer.
            Int32 intTaxableYear = Convert.ToInt16(objFormCollection["drp_FinancialYearList"]);
            ESSEmployee loggedUser = Session["objESSEmployee"] as ESSEmployee;


            EmployeeDAL objEmpolewr = new EmployeeDAL();
            // For 2023 the range is 2023-04-01 to 2024-03-01; the end is the first of March.
            DateTime dtFromDate = Convert.ToDateTime(intTaxableYear.ToString() + "-04-01");
            DateTime dtTodate = Convert.ToDateTime((intTaxableYear + 1).ToString() + "-03-01");
            SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement objListDAL = new SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement();
            // Both lists are rebuilt because the post returns the same view; employees are limited
            // to active, working ones.
            ViewBag.FinancialYearList = objListDAL.GetSelectList("FinancialYear", "", "", "", false, false, false, "");
            ViewBag.EmployeeList = objListDAL.GetSelectList("Employees", "EmployeeId", "EmployeeName", "RecordStatus=1 and Status='Working'", false, false, false, "");

            if (objFormCollection["drp_FinancialYearList"] != null)
            {
                string strName = Convert.ToString(objFormCollection["drp_FinancialYearList"].ToString());
            }

            var dbEntities = new EmployeeTDSExemptionManagement();
            // The projection is for the session's employee, whatever the form holds.
            DataSet Members = dbEntities.GetEmployeeITProjection(loggedUser.EmployeeId, dtFromDate, dtTodate, intTaxableYear, true);
            return View(Members);

        }
    }
    }
