/*
 * Serves an employee self-service area. It shows and edits an employee's details, changes the
 * login password, and finds employees by name for autocomplete lists. All actions except the
 * ChangePassword GET read the logged-in ESSEmployee from session key objESSEmployee. They use its
 * EmployeeId, ReportingEmployees and ReportingManagers to decide whose records may be touched.
 * Each action creates its own EmployeeDAL, SettingsDAL or ListDAL. A successful password change
 * clears that session entry, so later actions find no logged-in user.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Mvc;
using eTimeMate_Library;


namespace SmartOfficePayroll.Controllers
{
    public class BasicDetailsController : Controller
    {
        /// <summary>
        /// An Id of 0, the default when none is given, shows the logged-in user's own record. Any
        /// other Id is shown only if it passes the access check below.
        /// </summary>
        public ActionResult EmployeeDetails(int Id=0)
        {
            ESSEmployee objLoginUser = Session["objESSEmployee"] as ESSEmployee;
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            Staff objEmployee;
            if (Id == 0)
            {
                 objEmployee = objEmployeeDAL.GetEmployeeDetails(objLoginUser.EmployeeId);
            }
            else
            {
                 // Access is granted if any test matches: the id is the user's own, it is listed
                 // in ReportingEmployees, or it is among the employees under any ReportingManagers
                 // key. The loops keep running after a match and only set the flag. Ids are
                 // compared as strings.
                 bool isAllowed = Id.ToString() == objLoginUser.EmployeeId.ToString();
                 foreach (string item in objLoginUser.ReportingEmployees)
                 {
                     if (item == Id.ToString()) isAllowed = true;
                 }
                 foreach (DictionaryEntry item in objLoginUser.ReportingManagers)
                 {
                     // Runs one query per ReportingManagers entry, passing that entry's key as the
                     // manager id.
                     foreach (DataRow dr in objEmployeeDAL.GetEmployeeIdsByReportingManagerId(item.Key.ToString()).Rows)
                     {
                         if (dr["EmployeeId"].ToString() == Id.ToString()) isAllowed = true;
                     }
                 }
                 if (!isAllowed)
                 {
                     // Rejects the request before any details of the requested employee are
                     // loaded.
                     return new HttpStatusCodeResult(403);
                 }
                 objEmployee = objEmployeeDAL.GetEmployeeDetails(Id);
            }
            // Replaces the Designation value with whatever the lookup returns for it, before the
            // model reaches the view.
            objEmployee.Designation = objEmployeeDAL.GetDesignationnByDesignationId(objEmployee.Designation);
            return View(objEmployee);
        }

        [HttpPost]
        public ActionResult UpdateEmployeeDetails(FormCollection objFormCollection)
        {
            ESSEmployee objLoginUser = Session["objESSEmployee"] as ESSEmployee;
            // Only these five contact fields are written, and other form fields are ignored. The
            // update is scoped to the logged-in user's EmployeeId, never to an id from the form.
            Hashtable htEstEmployee = new Hashtable();
            htEstEmployee.Add("OfficialMobile", objFormCollection["OfficialMobile"]);
            htEstEmployee.Add("PersonaleMailID", objFormCollection["PersonaleMailID"]);
            htEstEmployee.Add("ContactNo", objFormCollection["ContactNo"]);
            htEstEmployee.Add("PermanentAddress", objFormCollection["PermanentAddress"]);
            htEstEmployee.Add("ResidentialAddress", objFormCollection["ResidentialAddress"]);
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            objEmployeeDAL.UpdateEmployeeESS(htEstEmployee, "EmployeeId=" + objLoginUser.EmployeeId);
            // Reloads the record after the update so the view shows what was stored.
            Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(objLoginUser.EmployeeId);
            ViewBag.Message = "Details Updated successfully";
            return View("EmployeeDetails", objEmployee);
        }

      public ActionResult ChangePassword()
      {
          SettingsDAL objSettingsDAL = new SettingsDAL();
          // Reads both values from MasterSettings and passes them to the view through ViewBag.
          ViewBag.IsStrongPasswordPolicy = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsStrongPasswordPolicy");
          ViewBag.PasswordAge = objSettingsDAL.GetSettingsScalerInt("MasterSettings", "PasswordAge");
          return View();
      }

      [HttpPost]
      public ActionResult ChangePassword_Click()
      {
          ESSEmployee objLoginUser = Session["objESSEmployee"] as ESSEmployee;

          // The checks run in order and stop at the first failure, leaving ViewBag.Message set, so
          // a null Message later means all checks passed. The old password is compared untrimmed
          // with the decrypted stored value, while the new and confirm values are trimmed only for
          // these checks.
          if (CommonFunction.Decrypt(objLoginUser.LoginPassword) != Request.Form["txt_OldPassword"])
          {
              ViewBag.Message = "Old Password is wrong.";
          }
          else if (Request.Form["txt_NewPassword"].Trim() == "")
          {
              ViewBag.Message = "New Password cannot be blank.";
          }
          else if (Request.Form["txt_ConfirmPassword"].Trim() == "")
          {
              ViewBag.Message = "Confirm Password cannot be blank.";
          }
          else if (Request.Form["txt_NewPassword"].Trim() != Request.Form["txt_ConfirmPassword"].Trim())
          {
              ViewBag.Message = "New Password and Confirm Password does not match .";

          }
          // Settings are loaded on every path because the same view is returned whether or not
          // validation failed.
          SettingsDAL objSettingsDAL = new SettingsDAL();
          ViewBag.IsStrongPasswordPolicy = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsStrongPasswordPolicy");
          ViewBag.PasswordAge = objSettingsDAL.GetSettingsScalerInt("MasterSettings", "PasswordAge");

          if (ViewBag.Message == null)
          {
              EmployeeDAL objEmployeeDAL = new EmployeeDAL();
              string returnStatus = objEmployeeDAL.ChangePassword(Request.Form["txt_OldPassword"], Request.Form["txt_NewPassword"], objLoginUser.EmployeeId.ToString());

              // Success is recognised only by this text in the DAL's returned message. On success
              // the session user is cleared, ending the login, and any returned text is shown
              // as-is.
              if (returnStatus.Contains("Password Changed successfully"))
              {
                  Session["objESSEmployee"] = null;
              }
              ViewBag.Message = returnStatus;
          }
          return View("ChangePassword");
      }

        public JsonResult GetEmployees(string text)
        {
            ESSEmployee objLoginUser = Session["objESSEmployee"] as ESSEmployee;
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            // Builds a comma list of the ids of all employees under every reporting-manager key.
            // For example, rows 5 and 7 give "5,7,", which becomes "5,7" once the trailing comma
            // is cut.
            string InterstIds = "";
            foreach (DictionaryEntry item in objLoginUser.ReportingManagers)
            {
                DataTable dt = new DataTable();
                dt = objEmployeeDAL.GetEmployeeIdsByReportingManagerId(item.Key.ToString());
                foreach (DataRow dr in dt.Rows)
                {
                    InterstIds += dr["EmployeeId"].ToString() + ",";
                }
            }
            if (InterstIds.EndsWith(","))
            {
                InterstIds = InterstIds.Remove(InterstIds.LastIndexOf(","));
            }
            List<SelectListItem> list = new List<SelectListItem>();
            // Searches only once the text has three or more characters and at least one id was
            // found; otherwise an empty list is returned. Single quotes are doubled, so O'Neil
            // becomes O''Neil inside the like pattern.
            if (text.Length >= 3 && !string.IsNullOrWhiteSpace(InterstIds))
            {
                ListDAL objListDAL = new ListDAL();
                list = objListDAL.GetItems_SelectListItemStaticItem("Employees", "EmployeeName like '%" + text.Replace("'", "''") + "%' and EmployeeId in (" + InterstIds + ")");
            }
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Works like GetEmployees but limits results to ids in ReportingEmployees, and builds that
        /// id list only once the text reaches three characters.
        /// </summary>
        public JsonResult GetEmployeesReportingManager(string text)
        {
            List<SelectListItem> list = new List<SelectListItem>();
            ESSEmployee objLoginUser = Session["objESSEmployee"] as ESSEmployee;
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            if (text.Length >= 3)
            {
                string ReportingEmployeeIds = "";
                foreach (string item in objLoginUser.ReportingEmployees)
                {
                    ReportingEmployeeIds += item.ToString() + ",";
                }
                if (ReportingEmployeeIds.EndsWith(","))
                {
                    ReportingEmployeeIds = ReportingEmployeeIds.Remove(ReportingEmployeeIds.LastIndexOf(","));
                }

                ListDAL objListDAL = new ListDAL();
                if (!string.IsNullOrWhiteSpace(ReportingEmployeeIds))
                {
                    list = objListDAL.GetItems_SelectListItemStaticItem("Employees", "EmployeeName like '%" + text.Replace("'", "''") + "%' and EmployeeId in (" + ReportingEmployeeIds + ")");
                }
            }

            return Json(list, JsonRequestBehavior.AllowGet);
        }

    }
}
