/*
 * Serves the logged-in employee's FBP declarations. Index loads the financial-year and FBP-type
 * select lists and the employee's monthly declarations for the current financial year. ReadAsync
 * returns a declaration list as Kendo grid JSON, and Update saves declared amounts one salary head
 * at a time. All three actions take the employee from the "objESSEmployee" session entry, so any
 * employee id sent by the client is replaced.
 */
using System;
using System.Web.Mvc;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Kendo.Mvc.UI;
using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using SmartOfficeStoreProcedureLibrary.Models;
using SmartOfficePayroll.Models;
using EmployeeFBPDeclarationMonthly = SmartOfficeStoreProcedureLibrary.Models.EmployeeFBPDeclarationMonthly;


namespace SmartOfficePayroll.Controllers
{
    public class EmployeeFBPDeclarationController : Controller
    {
        public ActionResult Index()
        {
            SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement objListDAL = new SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement();
            ViewBag.FinancialYearList = objListDAL.GetSelectList("FinancialYear", "", "", "", false, false, false, "");
            ViewBag.FBPTypeList = objListDAL.GetSelectList("FBPType", "", "", "", false, false, false, "");
            var loggedUser = Session["objESSEmployee"] as ESSEmployee;
            var empID = loggedUser.EmployeeId;
            var dbEntities = new EmployeeFBPDeclarationManagement();
           // Picks the starting year of the financial year: January to March count toward the
           // previous year. For example, a request in February of year Y gives Y-1, and one in
           // April of Y gives Y.
           int CurrentYear=0;
           if (DateTime.Now.Month <= 3){
               CurrentYear = DateTime.Now.Year - 1;
           }else{
               CurrentYear = DateTime.Now.Year ;
           }
            var Members = dbEntities.GetBPDeclarationList("Monthly",empID, CurrentYear);
            return View(Members);
        }

        public ActionResult ReadAsync(string FBPType, int EmployeeId, int EffectiveFrom)
        {
            var loggedUser = Session["objESSEmployee"] as ESSEmployee;
            // The EmployeeId parameter is overwritten with the session employee, so the grid only
            // ever reads the current user's rows.
            EmployeeId = loggedUser.EmployeeId;
            var dbEntities = new EmployeeFBPDeclarationManagement();
            var Members = dbEntities.GetBPDeclarationList(FBPType, EmployeeId, EffectiveFrom);
            // Total is the full row count, so the grid receives every row in one response with no
            // server-side paging.
            DataSourceResult oResult = new DataSourceResult()
            {
                Data = Members,
                Total = Members.Count
            };
            // AllowGet is required for MVC to return JSON to a GET request; without it, a GET read
            // throws instead of returning data.
            return Json(oResult, JsonRequestBehavior.AllowGet);
           
        }

        [HttpPost]
        public JsonResult Update(string EmployeeId, string SalaryHeadIds, string AnnualEntitlements, string DeclaredAmounts, string FinancialYear, string Remarks)
        {
            try
            {
                var loggedUser = Session["objESSEmployee"] as ESSEmployee;
                EmployeeId = loggedUser.EmployeeId.ToString();
                var dbEntities = new EmployeeTDSExemptionManagement();
                // The lock check runs before anything is written, so a locked year saves nothing
                // and returns a false result with a message.
                var isLocked = dbEntities.IsITDeclarationLocked(Convert.ToInt32(EmployeeId), Convert.ToInt32(FinancialYear));
                if (isLocked)
                {
                    return Json(new IResponseAjax<bool, string>(false, "IT Declaration has been locked for the selected financial year."));
                }
                // The three lists are parallel by position: the i-th salary head pairs with the
                // i-th declared amount and i-th entitlement. A blank head is skipped but still
                // uses up its index, so later positions stay aligned.
                string[] strSalaryHeadIds = SalaryHeadIds.Split(',');
                string[] strDeclaredAmounts = DeclaredAmounts.Split(',');
                string[] strAnnualEntitlements = AnnualEntitlements.Split(',');

                var objEmployeeFBPMonthlyDeclaration = new EmployeeFBPDeclarationManagement();
                for (int i = 0; i < strSalaryHeadIds.Length; i++)
                {
                    if (!string.IsNullOrWhiteSpace(strSalaryHeadIds[i]))
                    {
                        int intSalaryHeadId = Convert.ToInt16(strSalaryHeadIds[i]);
                        var objDeclaration = new EmployeeFBPDeclarationMonthly();
                        objDeclaration.EmployeeId = Convert.ToInt32(EmployeeId);
                        objDeclaration.FinancialYear = Convert.ToInt32(FinancialYear);
                        objDeclaration.SalaryHeadId = intSalaryHeadId;
                        objDeclaration.AnnualDeclared = Convert.ToDecimal(strDeclaredAmounts[i]);
                        objDeclaration.YearlyTotalEntitlement = Convert.ToDecimal(strAnnualEntitlements[i]);
                        // FBPDeclaredAmount keeps the amount as entered, while AnnualDeclared is
                        // capped at the entitlement. For example, 60000 declared against 50000
                        // stores 60000 and 50000.
                        objDeclaration.FBPDeclaredAmount = objDeclaration.AnnualDeclared;
                        if (objDeclaration.AnnualDeclared > objDeclaration.YearlyTotalEntitlement)
                        {
                            objDeclaration.AnnualDeclared = objDeclaration.YearlyTotalEntitlement;
                        }
                        // Each head is saved separately, so if a later head fails, the heads
                        // already saved stay saved.
                        objEmployeeFBPMonthlyDeclaration.UpdateEmployeeFBPDeclarationMonthly(objDeclaration);
                    }
                }
                return Json(new IResponseAjax<bool, string>(true, "FBP Updated Successfully."));
            }
            catch (Exception ex)
            {
                // Any failure in parsing or saving is returned as a false result carrying the
                // exception message rather than as an error status.
                return Json(new IResponseAjax<bool, string>(false, ex.Message));
            }
        }
    }
}
