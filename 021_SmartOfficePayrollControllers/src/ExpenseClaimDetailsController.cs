/*
 * Serves the expense claim pages and their JSON endpoints: employees list, submit, read and delete
 * their own claims, and managers list and update the claims of the employees who report to them.
 * The logged-in user always comes from the "objESSEmployee" session entry. Reads, manager updates
 * and deletes of one claim first load the stored claim and pass it through CanAccessClaim. Invoice
 * files live in an EmployeeInvoices folder under a settings path, or under a per-database folder
 * for cloud apps. The name that Save returns is the name DownloadInvoice looks up in that same
 * folder.
 */
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using Kendo.Mvc.Extensions;
using Kendo.Mvc.UI;
using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;


namespace SmartOfficePayroll.Controllers
{
    public class ExpenseClaimDetailsController : Controller
    {
        /// <summary>
        /// Entries are lowercase with a leading dot, the form Path.GetExtension returns, because
        /// Save trims and lowercases before comparing; for example "Bill.ASPX" gives ".ASPX", then
        /// ".aspx", and is rejected. A file with no extension gives "", which is not listed, so it
        /// passes.
        /// </summary>
        internal static readonly string[] BlockedInvoiceExtensions = { ".aspx", ".asp", ".ashx", ".asmx", ".ascx", ".axd", ".cshtml", ".vbhtml", ".config", ".cer", ".shtml", ".stm", ".svc", ".soap", ".rem", ".exe", ".dll", ".bat", ".cmd", ".ps1", ".php", ".jsp" };

        // GET: /ExpenseClaimDetails/
        public ActionResult Index()
        {
            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;

            SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement dal = new SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement();

            ViewBag.ExpenseSubCategoryList = dal.GetSelectList("PRoll_ExpenseSubCategory", "ExpenseSubCategoryId", "ExpenseSubCategory", "", false, false, false, "");           
            ViewBag.SalaryMonthList = dal.GetSelectList("PRoll_Month", "PayrollMonth", "PayrollMonth", "", false, true, false, "");

            return View();
        }

        /// <summary>
        /// Lists only the logged-in employee's claims for one sub-category. The whole list goes
        /// back with Total set to its count, and no grid paging or sorting is applied on the
        /// server, unlike ManagerIndexAsyc.
        /// </summary>
        public ActionResult IndexAsyc(int ExpenseSubCategoryId)
        {
            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;
            int EmployeeId = objESSEmployee.EmployeeId;

            EmployeeExpenseClaimManagement _EmployeeExpenseClaimManagement = new EmployeeExpenseClaimManagement();
            // The employee id goes in as a string because this parameter also takes the
            // comma-separated id list built in ManagerIndexAsyc.
            List<SmartOfficeStoreProcedureLibrary.Models.EmployeeExpenseClaim> lstEmployeeExpenseClaim = _EmployeeExpenseClaimManagement.GetEmployeeExpenseClaims(EmployeeId.ToString(), ExpenseSubCategoryId);           

            DataSourceResult result = new DataSourceResult
            {
                Data = lstEmployeeExpenseClaim,
                Total = lstEmployeeExpenseClaim.Count
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public ActionResult ManagerIndex()
        {
            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;

            SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement dal = new SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement();
            ViewBag.ExpenseSubCategoryList = dal.GetSelectList("PRoll_ExpenseSubCategory", "ExpenseSubCategoryId", "ExpenseSubCategory", "", true, true, false, "");
            ViewBag.SalaryMonthList = dal.GetSelectList("PRoll_Month", "PayrollMonth", "PayrollMonth", "", false, false, false, "");

            return View();
        }

        public ActionResult ManagerIndexAsyc(int ExpenseSubCategoryId, [DataSourceRequest]DataSourceRequest objRequest)
        {
            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;

            // Joins the reporting employee ids into one comma-separated string: ["12","15"] gives
            // "12,15," and then "12,15" once the trailing comma is cut. An empty list leaves ""
            // unchanged.
            string EmployeeIds = "";
            foreach (string EmpId in objESSEmployee.ReportingEmployees)
            {
                EmployeeIds = EmployeeIds + EmpId + ",";
            }
            if (EmployeeIds.EndsWith(","))
            {
                EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
            }

            EmployeeExpenseClaimManagement _EmployeeExpenseClaimManagement = new EmployeeExpenseClaimManagement();
            List<SmartOfficeStoreProcedureLibrary.Models.EmployeeExpenseClaim> lstEmployeeExpenseClaim = _EmployeeExpenseClaimManagement.GetEmployeeExpenseClaims(EmployeeIds, ExpenseSubCategoryId);

            // Applies the grid request's paging, sorting and filtering in memory to the full list
            // that was fetched.
            var result = lstEmployeeExpenseClaim.ToDataSourceResult(request: objRequest);
            
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public JsonResult GetExpenseSubCategory(int ExpenseCategoryId)
        {
            SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement dal = new SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement();
            // The filter is passed as SQL text. ExpenseCategoryId is an int, so 3 becomes
            // "ExpenseCategoryId=3".
            string strFilterSql = "ExpenseCategoryId=" + ExpenseCategoryId;
            List<SelectListItem> ExpenseSubCategoryList = dal.GetSelectList("PRoll_ExpenseSubCategory","ExpenseSubCategoryId", "ExpenseSubCategory", strFilterSql,false, false, false,"");

            return Json(ExpenseSubCategoryList, JsonRequestBehavior.AllowGet);
        }
        
        /// <summary>
        /// NoStore with a zero duration keeps upload responses from being cached.
        /// </summary>
        [OutputCache(NoStore = true, Duration = 0)]
        public ActionResult Save(IEnumerable<HttpPostedFileBase> files)
        {
            string sSavedFileName = "";

            // Only the first posted file is handled and any others are ignored. With no file, the
            // response carries an empty name.
            HttpPostedFileBase myFile = files.FirstOrDefault();
           
            if (myFile != null)
            {
                // GetFileName removes any client-side directory before the extension is taken.
                string fileExtension = Path.GetExtension(Path.GetFileName(myFile.FileName));
                if (BlockedInvoiceExtensions.Contains(fileExtension.Trim().ToLowerInvariant()))
                {
                    return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest);
                }

                // The stored name is the current time in yyyyMMddHHmmss form plus the original
                // extension, such as fourteen digits followed by ".pdf". The client's own file
                // name is not kept.
                sSavedFileName = DateTime.Now.ToString("yyyyMMddHHmmss") + fileExtension;

                SettingsDAL objSettingsDAL = new SettingsDAL();
                string appPhysicalPath = objSettingsDAL.GetSettingsScaler("MasterSettings", "AppPhysicalPath", "");

                bool isCloudApp = objSettingsDAL.GetCloudApp();
                // For cloud apps the settings path is replaced by the shared root plus the
                // session's database name, so each database stores its invoices in its own folder.
                if (isCloudApp)
                {
                    appPhysicalPath = objSettingsDAL.GetRootAllAccountAppFolder() + Session["DBName"];
                }


                myFile.SaveAs(appPhysicalPath + "/EmployeeInvoices/" + sSavedFileName);

            }
            // The JSON body is sent with a text/plain content type and holds the generated name
            // for the client.
            return Json(new { sSavedFileName }, "text/plain");
        }

        public ActionResult DownloadInvoice(string AttchedFileName)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL();
            string AttchedFile = objSettingsDAL.GetSettingsScaler("MasterSettings", "AppPhysicalPath", "") + "/EmployeeInvoices/";

            bool isCloudApp = objSettingsDAL.GetCloudApp();
            if (isCloudApp)
            {
                AttchedFile = objSettingsDAL.GetRootAllAccountAppFolder() + Session["DBName"]+"/EmployeeInvoices/";
            }

            // Only the last path segment of the requested name is kept, so "..\\x\\a.pdf" becomes
            // "a.pdf" and is looked up inside the EmployeeInvoices folder.
            AttchedFileName = Path.GetFileName(AttchedFileName);
             AttchedFile = AttchedFile + AttchedFileName;
            if (System.IO.File.Exists(AttchedFile))
            {
                // The file is always served as application/pdf, whatever its extension.
                return File(AttchedFile, "application/pdf", AttchedFileName);

            }

            // A missing file returns a JSON failure object instead of an HTTP error status.
            return Json(new { Success = false, Message = "No Attachment Exists." }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public JsonResult SubmitExpenseClaim(SmartOfficeStoreProcedureLibrary.Models.EmployeeExpenseClaim objEmployeeExpenseClaim)
        {
            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;
            // The owner is taken from the session and not from the posted data, so any EmployeeId
            // that was posted is overwritten.
            objEmployeeExpenseClaim.EmployeeId = objESSEmployee.EmployeeId;
            // The payroll month comes from the invoice date.
            objEmployeeExpenseClaim.PayrollMonth = objEmployeeExpenseClaim.InvoiceDate;
            // 1900-01-01 stands in wherever there is no approval or admin change date;
            // SubmitManagerExpenseClaim uses the same value when a claim is not approved.
            objEmployeeExpenseClaim.ApprovedOn = Convert.ToDateTime("1900-01-01");
            objEmployeeExpenseClaim.SubmissionDate = DateTime.Now;
            objEmployeeExpenseClaim.AdminModifiedDate = Convert.ToDateTime("1900-01-01");
            objEmployeeExpenseClaim.ApprovedBy = "";
            objEmployeeExpenseClaim.ManagerRemarks = "";
            // The sub-category check runs after the fields are filled in but before any database
            // call, so an unselected sub-category (0) stores nothing.
            if (objEmployeeExpenseClaim.ExpenseSubCategoryId == 0)
            {
                return Json(new { Success = false, Message = "please select ExpenseSubCategory." });
            }
            try
            {
                EmployeeExpenseClaimManagement _EmployeeExpenseClaimManagement = new EmployeeExpenseClaimManagement();
                _EmployeeExpenseClaimManagement.AddEmployeeExpenseClaim(objEmployeeExpenseClaim);

                return Json(new { Success = true, Message = "Expense Claim applied Successfully." });
            }
            catch (Exception e)
            {
                // The exception text is sent to the client as the message.
                return Json(new { Success = false, Message = e.Message });
            }

        }

        public JsonResult SubmitManagerExpenseClaim(SmartOfficeStoreProcedureLibrary.Models.EmployeeExpenseClaim objEmployeeExpenseClaim)
        {
            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;
            objEmployeeExpenseClaim.PayrollMonth = objEmployeeExpenseClaim.PayrollMonth;
            // An approval stamps the current time, while any other state resets the date to the
            // 1900-01-01 placeholder.
            if (objEmployeeExpenseClaim.IsApproved == true)
            {
                objEmployeeExpenseClaim.ApprovedOn = DateTime.Now;
            }
            else {
                objEmployeeExpenseClaim.ApprovedOn = Convert.ToDateTime("1900-01-01");
            }
            
            objEmployeeExpenseClaim.AdminModifiedDate = Convert.ToDateTime("1900-01-01");
            // The manager's name is recorded as approver whether the claim is approved or not.
            objEmployeeExpenseClaim.ApprovedBy = objESSEmployee.EmployeeName;

            try
            {
                EmployeeExpenseClaimManagement _EmployeeExpenseClaimManagement = new EmployeeExpenseClaimManagement();
                SmartOfficeStoreProcedureLibrary.Models.EmployeeExpenseClaim objExistingClaim = _EmployeeExpenseClaimManagement.GetEmployeeExpenseClaimDetails(objEmployeeExpenseClaim.EmployeeExpenseClaimId);
                // allowOwner is false, so the session user must list the claim's employee among
                // ReportingEmployees. Owning the claim is not enough to change its approval.
                if (!CanAccessClaim(objExistingClaim, false))
                {
                    return Json(new { Success = false, Message = "Not authorised." });
                }
                // The owner is copied from the stored claim, so a posted EmployeeId cannot move
                // the claim to another employee.
                objEmployeeExpenseClaim.EmployeeId = objExistingClaim.EmployeeId;
                _EmployeeExpenseClaimManagement.UpdateEmployeeExpenseClaim(objEmployeeExpenseClaim);

                return Json(new { Success = true, Message = "Expense Claim Saved Successfully." });
            }
            catch (Exception e)
            {
                return Json(new { Success = false, Message = e.Message });
            }

        }

        //delete Employee expense 
        public JsonResult Delete(int EmployeeExpenseClaimId = 0)
        {
            try
            {
                EmployeeExpenseClaimManagement _EmployeeExpenseClaimManagement = new EmployeeExpenseClaimManagement();
                // allowOwner is true, so either the claim's owner or a manager of that employee
                // may delete it.
                if (!CanAccessClaim(_EmployeeExpenseClaimManagement.GetEmployeeExpenseClaimDetails(EmployeeExpenseClaimId), true))
                {
                    return Json(new { Success = false, Message = "Not authorised." }, JsonRequestBehavior.AllowGet);
                }
                _EmployeeExpenseClaimManagement.DeleteEmployeeExpenseClaim(EmployeeExpenseClaimId);
                return Json(new { Success = true, Message = "Employee Expense Claim Deleted Successfully." }, JsonRequestBehavior.AllowGet);
            }

            catch (Exception e)
            {
                return Json(new { Success = false, Message =e.Message }, JsonRequestBehavior.AllowGet);
            }

        }

        //GetExpense

        public JsonResult ReadEmployeeExpenseClaimDetails(int EmployeeExpenseClaimId)
        {
            try
            {
                EmployeeExpenseClaimManagement _EmployeeExpenseClaimManagement = new EmployeeExpenseClaimManagement();
                SmartOfficeStoreProcedureLibrary.Models.EmployeeExpenseClaim _EmployeeExpenseClaim = _EmployeeExpenseClaimManagement.GetEmployeeExpenseClaimDetails(EmployeeExpenseClaimId);
                // The same rule as Delete: the owner or a manager of the claim's employee may read
                // the full claim.
                if (!CanAccessClaim(_EmployeeExpenseClaim, true))
                {
                    return Json(new { Success = false, Message = "Not authorised." });
                }
                return Json(new { Success = true, EmployeeExpenseClaim = _EmployeeExpenseClaim });
            }

            catch (Exception e)
            {
                return Json(new { Success = false, Message = e.Message });
            }

        }

        /// <summary>
        /// Ids are compared as strings. With session employee 7 and ReportingEmployees ["12","15"],
        /// a claim by 12 passes, and a claim by 7 passes only when allowOwner is true. A null claim
        /// or a missing session returns false before any comparison.
        /// </summary>
        private bool CanAccessClaim(SmartOfficeStoreProcedureLibrary.Models.EmployeeExpenseClaim objClaim, bool allowOwner)
        {
            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;
            if (objClaim == null || objESSEmployee == null)
            {
                return false;
            }
            string ClaimEmployeeId = objClaim.EmployeeId.ToString();
            if (allowOwner && ClaimEmployeeId == objESSEmployee.EmployeeId.ToString())
            {
                return true;
            }
            // A null reporting list is treated as empty, so the method falls through to false.
            if (objESSEmployee.ReportingEmployees != null)
            {
                foreach (string EmpId in objESSEmployee.ReportingEmployees)
                {
                    if (EmpId == ClaimEmployeeId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
