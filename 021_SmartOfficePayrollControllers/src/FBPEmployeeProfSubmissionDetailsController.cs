/*
 * Serves the employee self-service pages for submitting proof against flexible-benefit salary
 * heads. It lists the heads the signed-in employee may claim and feeds a grid of their past
 * submissions. It also stores an uploaded invoice, serves it back for download, records a new
 * submission and deletes one. Index, IndexAsyc, SubmitEmployeeFBPProff and Delete read the
 * employee from the session entry objESSEmployee. Save and SubmitEmployeeFBPProff share the
 * session entry InvoiceCopyFileName, so an upload is expected to come before the submit that
 * attaches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using Kendo.Mvc.UI;
namespace SmartOfficePayroll.Controllers
{
    public class FBPEmployeeProfSubmissionDetailsController : Controller
    {
        public ActionResult Index()
        {
            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;
            // Wrapping the designation in commas makes the LIKE match a whole entry in a
            // comma-separated ApplicableDesignation list that has surrounding commas: designation
            // 5 becomes ',5,', which matches ',3,5,7,' but not ',15,'. Single quotes are doubled
            // because the value goes inside a quoted SQL literal.
            string CurDesignation = "," + Convert.ToString(objESSEmployee.Designation).Replace("'", "''") + ",";
            // Keeps heads flagged as FBP that require proof, of Monthly or Yearly type, that are
            // open to every designation ('0') or list the current one.
            string FBPStrCondition = "IsFBP='true' and IsProfSubmissionRequired='true' and (FBPType='Monthly' or FBPType='Yearly') and (ApplicableDesignation='0' or ApplicableDesignation like '%" + CurDesignation + "%')";
            SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement objListDAL = new SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement();
            ViewBag.FBPReimbrusmentList = objListDAL.GetSelectList("PRoll_SalaryHeads", "SalaryHeadId", "SalaryHeadName", FBPStrCondition);
            return View();
        }

        public ActionResult IndexAsyc(int SalaryHeadId)
        {
            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;
            int EmployeeId = objESSEmployee.EmployeeId;
            FBPEmployeeProfSubmissionDetailsManagement objManagement = new FBPEmployeeProfSubmissionDetailsManagement();
            var list = objManagement.GetFBPEmployeeProfSubmissionDetailsByEmployeeId(EmployeeId, SalaryHeadId);
            // Wrapped in a Kendo DataSourceResult so the grid can read Data and Total; the whole
            // list is sent, with no paging on the server.
            DataSourceResult result = new DataSourceResult() { Data = list, Total = list.Count };
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public ActionResult Save(IEnumerable<HttpPostedFileBase> UploadFiles)
        {
            // Cleared first so that a missing or blocked file leaves no name from an earlier
            // upload for the next submit to attach.
            Session["InvoiceCopyFileName"] = null;
            if (UploadFiles != null && UploadFiles.Count() > 0)
            {

                // Only the first posted file is handled; any others are ignored.
                HttpPostedFileBase file = UploadFiles.FirstOrDefault();
                if (file != null)
                {
                    String fileExt = System.IO.Path.GetExtension(file.FileName);
                    // The extension is trimmed and lower-cased before the lookup. A blocked
                    // extension returns the same empty content as a success, so its only effect is
                    // that InvoiceCopyFileName stays null.
                    if (ExpenseClaimDetailsController.BlockedInvoiceExtensions.Contains((fileExt ?? "").Trim().ToLowerInvariant()))
                    {
                        return Content("");
                    }
                    // Inserts a timestamp before the extension, so 'bill.pdf' becomes 'bill_'
                    // followed by the fourteen digits of yyyyMMddHHmmss and then '.pdf'.
                    String filename = (string.IsNullOrEmpty(fileExt) ? file.FileName : file.FileName.Replace(fileExt, "")) + "_"
                                      + DateTime.Now.ToString("yyyyMMddHHmmss") + fileExt;
                    // FileInfo.Name keeps only the last path segment, dropping any directory part
                    // sent in the browser's file name.
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(filename);
                    filename = fileInfo.Name;

                    SettingsDAL objSettingsDAL = new eTimeMate_Library.Data_Access_Layler.SettingsDAL();
                    string physicalFolderAppPath = objSettingsDAL.GetSettingsScaler("MasterSettings", "AppPhysicalPath", "");

                    bool IsCloudApp = objSettingsDAL.GetCloudApp();

                    // On a cloud deployment, the folder is the root returned by
                    // GetRootAllAccountAppFolder followed by the session's DBName, in place of
                    // AppPhysicalPath.
                    if (IsCloudApp)
                    {
                        physicalFolderAppPath = objSettingsDAL.GetRootAllAccountAppFolder() + Session["DBName"];
                    }

                    file.SaveAs(physicalFolderAppPath + "/EmployeeInvoices/" + filename);

                    // Set only after SaveAs returns, so a failed write leaves the session name
                    // null.
                    Session["InvoiceCopyFileName"] = filename;
                }
            }
            return Content("");
        }
        public ActionResult DownloadInvoice(string AttchedFileName)
        {
            SettingsDAL objSettingsDAL = new eTimeMate_Library.Data_Access_Layler.SettingsDAL();
            string physicalFolderAppPath = objSettingsDAL.GetSettingsScaler("MasterSettings", "AppPhysicalPath", "") + "/EmployeeInvoices/";

            bool IsCloudApp = objSettingsDAL.GetCloudApp();

            if (IsCloudApp)
            {
                physicalFolderAppPath = objSettingsDAL.GetRootAllAccountAppFolder() + Session["DBName"] + "/EmployeeInvoices/";
            }
            // Rejects blank names and any name that resolves outside the invoice folder, such as
            // '../x.pdf'.
            if (string.IsNullOrWhiteSpace(AttchedFileName) || !IsInsideFolder(physicalFolderAppPath, AttchedFileName))
            {
                return Json(new { success = false, msg = "No file Exists" }, JsonRequestBehavior.AllowGet);
            }
            else
            {
                // Sent as application/pdf whatever the stored file's extension is.
                return File(physicalFolderAppPath + AttchedFileName, "application/pdf", AttchedFileName);
            }
        }

        /// <summary>
        /// Both paths go through GetFullPath, so '..' segments are collapsed before the comparison.
        /// The added trailing separator stops a sibling folder such as 'EmployeeInvoicesOld' from
        /// passing the prefix test. The length check rejects a name that resolves to the folder
        /// itself, and case is ignored.
        /// </summary>
        private static bool IsInsideFolder(string folderPath, string fileName)
        {
            string fullFolder = System.IO.Path.GetFullPath(folderPath);
            if (!fullFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                fullFolder += System.IO.Path.DirectorySeparatorChar;
            }
            string fullPath = System.IO.Path.GetFullPath(folderPath + fileName);
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase) && fullPath.Length > fullFolder.Length;
        }

        [HttpPost]
        public ActionResult SubmitEmployeeFBPProff(FBPEmployeeProfSubmissionDetails objFBPEmployeeProfSubmissionDetails)
        {

            eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;
            // Takes the name left by a preceding Save; if there is none, whatever AttchedFileName
            // the client posted is kept.
            string FileName = Session["InvoiceCopyFileName"] as string;
            if (!(string.IsNullOrWhiteSpace(FileName) ))
            {
                objFBPEmployeeProfSubmissionDetails.AttchedFileName = FileName;
            }
            try
            {
                if (ModelState.IsValid)
                {
                    // Values set on the server overwrite the posted ones: owner, modifier,
                    // modified time and unapproved state, and PaidInMonth is reset to the fixed
                    // value below.
                    objFBPEmployeeProfSubmissionDetails.LastModifiedDate = DateTime.Now;
                    objFBPEmployeeProfSubmissionDetails.LastModifiedBy = objESSEmployee.EmployeeCode;
                    objFBPEmployeeProfSubmissionDetails.IsApproved = false;
                    objFBPEmployeeProfSubmissionDetails.EmployeeId = objESSEmployee.EmployeeId;
                    objFBPEmployeeProfSubmissionDetails.PaidInMonth = Convert.ToDateTime("1900-01-01");

                    FBPEmployeeProfSubmissionDetailsManagement objMangement = new FBPEmployeeProfSubmissionDetailsManagement();
                    objMangement.AddFBPEmployeeProfSubmissionDetails(objFBPEmployeeProfSubmissionDetails, false);
                    // Cleared after a successful save so the same upload is not attached to a
                    // later submission.
                    Session["InvoiceCopyFileName"] = null;
                    return Json(new { success = true, msg = "FBP Submitted Successfully." }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    // Joins every validation message, one per line, into the reply.
                    string messages = string.Join(Environment.NewLine, ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage));
                    return Json(new { success = false, msg = messages }, JsonRequestBehavior.AllowGet);

                }
            }
            catch (Exception ex)
            {

                // Also cleared on failure, so the next attempt needs a fresh upload.
                Session["InvoiceCopyFileName"] = null;
                return Json(new { success = false, msg = ex.Message }, JsonRequestBehavior.AllowGet);
            }

        }

        public JsonResult Delete(int FBPEmployeeProfSubmissionId = 0)
        {
            try
            {
                eTimeMate_Library.ClassObj.ESSEmployee objESSEmployee = Session["objESSEmployee"] as eTimeMate_Library.ClassObj.ESSEmployee;
                FBPEmployeeProfSubmissionDetailsManagement objMangement = new FBPEmployeeProfSubmissionDetailsManagement();
                // Refuses the delete unless the stored record's EmployeeId equals the signed-in
                // employee's; any exception raised here is reported back as msg.
                if (objMangement.GetFBPEmployeeProfSubmissionDetailsDetails(FBPEmployeeProfSubmissionId).EmployeeId != objESSEmployee.EmployeeId)
                {
                    return Json(new { success = false, msg = "Not authorised." }, JsonRequestBehavior.AllowGet);
                }
                objMangement.DeleteFBPEmployeeProfSubmissionDetails(FBPEmployeeProfSubmissionId);
                return Json(new { success = true, msg = "FBPEmployeeProfSubmissionDetails Deleted Successfullt." }, JsonRequestBehavior.AllowGet);

            }
            catch (Exception ex)
            {
                return Json(new { success = false, msg = ex.Message }, JsonRequestBehavior.AllowGet);

            }
        }
    }
}
