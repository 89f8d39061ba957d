using System;
using System.Web.Mvc;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

namespace SmartOfficePayroll.Controllers
{
    /// <summary>
    /// The employee self-service sign-in that the controllers send an expired session to
    /// (MainPage/SessionExpired): an employee's login of the Employees row (LoginName,
    /// LoginPassword) puts the employee into Session["objESSEmployee"]. As at the site's own
    /// login, the licence key kept in MasterSettings must be valid first.
    /// </summary>
    public class MainPageController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Index(string LoginName, string LoginPassword)
        {
            if (string.IsNullOrWhiteSpace(LoginName) || string.IsNullOrEmpty(LoginPassword))
            {
                ViewBag.Message = "Please enter the Login Name and Password.";
                return View();
            }
            if (!IsValidLicenseKey())
            {
                ViewBag.Message = "License key is not valid. Please update the genuine license key.";
                return View();
            }
            ESSEmployee objESSEmployee = new ESSEmployee();
            new LoginDAL().ESSEmployeeLogin(LoginName, CommonFunction.Encrypt(LoginPassword), ref objESSEmployee);
            if (objESSEmployee == null)
            {
                ViewBag.Message = "Invalid Login Name or Password.";
                return View();
            }
            Session["objESSEmployee"] = objESSEmployee;
            return RedirectToAction("Home");
        }

        [SessionExpire]
        public ActionResult Home()
        {
            return View(Session["objESSEmployee"] as ESSEmployee);
        }

        public ActionResult SessionExpired()
        {
            return View();
        }

        public ActionResult LogOff()
        {
            Session["objESSEmployee"] = null;
            return RedirectToAction("Index");
        }

        // the key as the site's login checks it (013 LoginDAL): MasterSettings.LiecenceKey, decrypted, must pass LicenseDAL.ValidateLicenseKey
        private static bool IsValidLicenseKey()
        {
            string strEncryptedKey = new SettingsDAL().GetSettingsScalerStr("MasterSettings", "LiecenceKey", "");
            if (string.IsNullOrWhiteSpace(strEncryptedKey))
                return false;
            try
            {
                return new LicenseDAL(null, null).ValidateLicenseKey(CommonFunction.Decrypt(strEncryptedKey)).Item1;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
