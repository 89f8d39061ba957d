/*
 * Serves the manager screens for reviewing employees' outdoor (OD) and leave entries. The index
 * actions work out a default filter window from the attendance lock-on day. The Kendo grid actions
 * load the matching rows for employees in the session manager's reporting lists. The read actions
 * return a single entry once the employee is found in those lists. OutDoorEntry_Click stores an
 * approve or decline decision and then emails the employee on a background task. Every action
 * reads the manager from Session["objESSEmployee"], and no action here changes a leave entry.
 */
using Kendo.Mvc.Extensions;
using Kendo.Mvc.UI;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficePayroll.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Data;
using eTimeMate_Library;
using System.Threading.Tasks;
using System.Net.Http;
using System.IO;
using SmartOfficeStoreProcedureLibrary.Models;
using System.Dynamic;
using System.Data.OleDb;
using System.Data.SqlClient;
using Kendo.Mvc.UI;

namespace SmartOfficePayroll.Controllers
{
    public partial class ManagerDetailController : Controller
    {
        // GET: ManagerDetail

        public ActionResult EmployeeODEntryDetailsIndex()
        {
            // Without a manager object in session, the code below would have no manager to work
            // with, so the user is redirected to the session-expired page instead.
            if (Session["objESSEmployee"] as ESSEmployee == null)
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }
            SettingsDAL objSettingsDAL = new SettingsDAL();
            // The lock-on day is the day of the month on which the default window starts: the
            // current month if that day has been reached, otherwise the previous month.
            int FromDateDay = objSettingsDAL.GetAttendanceLockOnDay();
            DateTime FromDate;
            DateTime ToDate;

            // Worked example with lock day 20: on 25 March the window is 20 Mar to 20 Apr, and on
            // 5 March it is 20 Feb to 20 Mar. With lock day 31 on 5 March in a non-leap year,
            // Math.Min gives 28, so the window is 28 Feb to 28 Mar.
            if (DateTime.Now.Day >= FromDateDay)
            {
                FromDate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + FromDateDay);
                // AddMonths keeps the day number and clamps it to the length of the target month,
                // so 31 Jan plus one month gives 28 or 29 Feb.
                ToDate = FromDate.AddMonths(1);
            }
            else
            {
                if (DateTime.Now.Month == 1)
                {
                    FromDate = Convert.ToDateTime((DateTime.Now.Year - 1) + "-" + 12 + "-" + FromDateDay);
                }
                else
                {
                    FromDate = Convert.ToDateTime(DateTime.Now.Year + "-" + (DateTime.Now.Month - 1) + "-" + Math.Min(FromDateDay, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month - 1)));
                }
                ToDate = FromDate.AddMonths(1);
            }

            // The computed window is handed to the view as its initial filter range.
            ViewBag.FilterFromDate = FromDate;
            ViewBag.FilterToDate = ToDate;

            GC.Collect();
            GC.SuppressFinalize(this);


            return View();
        }

        #region Kendo Functions
        /// <summary>
        /// Grid read action: all matching rows are loaded first, then ToDataSourceResult applies
        /// the grid's paging, sorting and filtering in memory.
        /// </summary>
        public ActionResult EmployeeODEntryDetailsIndexAsyc([DataSourceRequest]DataSourceRequest objRequest, string strFromDate, string strToDate)
        {

            if (Session["objESSEmployee"] as ESSEmployee == null)
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }
            ESSEmployee objSessionESSManager = Session["objESSEmployee"] as ESSEmployee;
            // The dates are normalised to yyyy-MM-dd so they can be embedded between the #
            // delimiters of the filter clause below.
            string FromDate = Convert.ToDateTime(strFromDate).ToString("yyyy-MM-dd");
            string ToDate = Convert.ToDateTime(strToDate).ToString("yyyy-MM-dd");

            string SpEmployees = "";
            #region Reporting Employees
            // The id list combines direct reports with the employees this manager approves OD
            // requests for. An id that appears in both lists is added twice, and the IN list
            // simply matches it again.
            foreach (string obj in objSessionESSManager.ReportingEmployees)
            {
                SpEmployees += obj + ",";
            }
            #endregion


            #region ReportingEmployeesForWorkFlowApprover
            foreach (string obj in objSessionESSManager.ReportingEmployeesForODWorkFlowApprover)
            {
                SpEmployees += obj + ",";
            }
            #endregion

            // Drops the trailing separator, so "12,15," becomes "12,15".
            if (SpEmployees.EndsWith(","))
            {
                SpEmployees = SpEmployees.Remove(SpEmployees.LastIndexOf(","));
            }

            // This string is both the WHERE condition and the ORDER BY passed to
            // getDataGridRecordsWithMaxRecords. BETWEEN includes both end dates, and the newest
            // entries come first.
            string sortstr = "Employees.EmployeeId in(" + SpEmployees + ")  and    SpecialEntryDate between #" + FromDate + "# and #" + ToDate + "# order by SpecialEntryDate desc";
            DataGridDAL objDataGridDAL = new DataGridDAL();
            string strTop = "0";
            DataTable objDTEmpSpecialEntryDetails = objDataGridDAL.getDataGridRecordsWithMaxRecords("EmployeeSpecialEntry", sortstr, Convert.ToInt16(strTop), "", "");

            // Rows are mapped to EmployeeSpecialEntry, then the display strings are filled in from
            // the DateTime fields. An IsApproved value of 1 shows "Yes" and any other value shows
            // "No".
            List<EmployeeSpecialEntry> ObjEmpSpecialEntryList = objDTEmpSpecialEntryDetails.ConvertDataTable<EmployeeSpecialEntry>();
            foreach (var obj in ObjEmpSpecialEntryList)
            {
                obj.SpecialEntryDate = obj.SpecialEntryDateDateTime.ToString("dd-MMM-yyyy");
                obj.ToDate = obj.ToDateDateTime.ToString("dd-MMM-yyyy");
                obj.IsApprovedStr = obj.IsApproved == 1 ? "Yes" : "No";
            }
            // The table can be disposed here because the list now holds all the data the grid
            // needs.
            objDTEmpSpecialEntryDetails.Dispose();
            DataSourceResult result = ObjEmpSpecialEntryList.ToDataSourceResult(objRequest);
            GC.Collect();
            GC.SuppressFinalize(this);
            // AllowGet lets the grid fetch this JSON through a GET request.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns one OD entry as JSON, but only if its employee is in either reporting list. Any
        /// exception from the lookup or the check comes back as responseText with success false.
        /// </summary>
        [HttpPost]
        [SessionExpire]
        public JsonResult ReadEmployeeODEntry(int EmployeeSpecialEntryId = 0)
        {
            try
            {
                ESSEmployee objSessionESSManager = Session["objESSEmployee"] as ESSEmployee;
                EmployeeSpecialEntryDAL objEmployeeSpecialEntryDAL = new EmployeeSpecialEntryDAL();
                EmployeeSpecialEntry objEmpSpEntry = objEmployeeSpecialEntryDAL.GetEmployeeSpecialEntryDetails(EmployeeSpecialEntryId);
                // Ids are compared as strings, because the reporting lists hold string ids.
                if (!objSessionESSManager.ReportingEmployees.Contains(objEmpSpEntry.EmployeeId.ToString()) && !objSessionESSManager.ReportingEmployeesForODWorkFlowApprover.Contains(objEmpSpEntry.EmployeeId.ToString()))
                {
                    return Json(new { success = false, responseText = "Employee does not report to you." });
                }
                return Json(new { success = true, EmployeeODEntry = objEmpSpEntry });
            }
            catch (Exception Ex)
            {

                return Json(new { success = false, responseText = Ex.Message });

            }

        }

        /// <summary>
        /// Checks run in this order before anything is written: reporting membership, then date
        /// order, then a non-zero duration. Only after the record is stored successfully is the
        /// mail queued.
        /// </summary>
        [HttpPost]
        public JsonResult OutDoorEntry_Click(int EmployeeId, string strFromDate, string strtoDate, string AppliedDate, string Begintime, string Endtime, string OutDoorType, bool IsApproved, string Remarks, string ManagerRemarks)
        {
            
            ESSEmployee objSessionESSManager = Session["objESSEmployee"] as ESSEmployee;
            // This is the same membership check the read action uses, so a manager can only decide
            // entries for their own reports or for employees they approve OD requests for.
            if (!objSessionESSManager.ReportingEmployees.Contains(EmployeeId.ToString()) && !objSessionESSManager.ReportingEmployeesForODWorkFlowApprover.Contains(EmployeeId.ToString()))
            {
                return Json(new { success = false, responseText = "Employee does not report to you." });
            }

            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            // The employee is loaded here, before the background task starts, because the mail
            // uses this employee's name and address.
            Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(EmployeeId);
            DateTime FromDate = Convert.ToDateTime(strFromDate);
            DateTime ToDate = Convert.ToDateTime(strtoDate);
            // Only the date parts are compared, so a from date with a later clock time on the same
            // day is still accepted.
            if (FromDate.Date > ToDate.Date)
            {
                return Json(new { success = false, responseText = "From Date should not be greater than To Date." });
            }
            // When the employee's remarks are blank, the manager's remarks are stored in the
            // Remarks field as well.
            if (string.IsNullOrWhiteSpace(Remarks))
            {
                Remarks = ManagerRemarks;
            }
            double duration = 0;
            // Duration is the hour difference between the begin and end times, and only an exact
            // zero is rejected here.
            duration = CommonFunction.DateDiff(DateInterval.Hour, Begintime, Endtime);
            if (duration == 0.0)
            {
                return Json(new { success = false, responseText = "Duration between BeginTime and EndTime should not be 0." });
            }


          
            string strRetMsg = string.Empty;
            Hashtable htRecord = new Hashtable();

            // A value that IsValidDateTime rejects is replaced with 1900-01-01, so the AppliedDate
            // conversion below always receives a date string it can parse.
            if (!CommonFunction.IsValidDateTime(AppliedDate))
            {
                AppliedDate = "1900-01-01";
            }
            htRecord = new Hashtable();
            // The keys are the field names that AssignEmployeeSpecialEntry receives for the
            // update.
            htRecord.Add("EmployeeId", EmployeeId);
            htRecord.Add("Duration", duration);
            htRecord.Add("SpecialEntryDate", FromDate.ToString("yyyy-MM-dd"));
            htRecord.Add("ToDate", ToDate.ToString("yyyy-MM-dd"));
            htRecord.Add("BeginTime", Begintime);
            htRecord.Add("EndTime", Endtime);
            // The numeric flag and the ODApplicationStatus text are both derived from IsApproved,
            // so 1 always pairs with "Approved" and 0 with "Declined".
            htRecord.Add("IsApproved", IsApproved ? 1 : 0);
            htRecord.Add("ApprovedBy", objSessionESSManager.EmployeeCode);
            htRecord.Add("Remarks", Remarks);
            htRecord.Add("LastModifiedBy", objSessionESSManager.LoginName);
            htRecord.Add("ApplicableSession", "All");
            // Both timestamps come from the server clock, formatted as strings.
            htRecord.Add("LastModifiedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            htRecord.Add("ODApplicationStatus", IsApproved ? "Approved" : "Declined");
            htRecord.Add("OutDoorType", OutDoorType);
            htRecord.Add("AppliedDate", Convert.ToDateTime(AppliedDate).ToString("yyyy-MM-dd"));
            htRecord.Add("ApprovedDeclinedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            htRecord.Add("ManagerRemarks", ManagerRemarks);
            EmployeeSpecialEntryDAL objEmployeeSpecialEntryDAL = new EmployeeSpecialEntryDAL();
            // The id is found by matching the employee, both dates and both times; if several rows
            // match, max picks the highest id.
            htRecord.Add("EmployeeSpecialEntryId", objEmployeeSpecialEntryDAL.eTime_ExecuteScalarInt_Parameterize("select max(EmployeeSpecialEntryId) from EmployeeSpecialEntries where EmployeeId=@EmployeeId and SpecialEntryDate=@FromDate and ToDate=@ToDate and BeginTime=@BeginTime and EndTime=@EndTime", "",
                ("@EmployeeId", EmployeeId), ("@FromDate", FromDate.Date), ("@ToDate", ToDate.Date), ("@BeginTime", Begintime), ("@EndTime", Endtime)));   // the entry approved, which the method reads by its id
            // A non-empty returned message means the update failed; it is sent back to the caller
            // and no mail goes out.
            strRetMsg = objEmployeeSpecialEntryDAL.AssignEmployeeSpecialEntry(htRecord, strRetMsg);
            if (!string.IsNullOrWhiteSpace(strRetMsg))
            {
                return Json(new { success = false, responseText = strRetMsg });
            }

            // The mail is built and sent on a background task, so the response does not wait for
            // SMTP. The closure uses only values captured beforehand, such as the employee, the
            // manager object and the dates, and never reads Session. A send failure never reaches
            // the caller and shows up only in the log.
            Task.Factory.StartNew(() =>
            {
                #region Generate Approve/Decline Mail
                string mailText = "";

                mailText += "<table border='0' cellspacing='0' cellpadding='0' align='center'>";
                mailText += "<tr><td style='font-size:15px;'><b>OutDoor Application:</b> </td>";
                mailText += "</tr></table>";

                mailText += "<table align='center' border='0' cellspacing='0' cellpadding='0'>";
                mailText += "<tr><td><hr /></td></tr>";
                // The greeting and the status word are chosen from the same IsApproved flag that
                // was stored.
                mailText += "<tr><td> Dear " + objEmployee.EmployeeName + ",</td></tr><tr><td><br />Your OutDoor Request has been " + (IsApproved ? "Approved" : "Declined") + ". OutDoor Details are as Below";
                mailText += "<br /><br /></td></tr></table>";

                mailText += "<table align='center'>";
                mailText += "<tr><td> From Date</td>";
                mailText += "<td>" + FromDate.ToString("dd-MMM-yyyy") + "</td> </tr>";
                mailText += "<tr><td> To Date</td>";
                mailText += "<td>" + ToDate.ToString("dd-MMM-yyyy") + "</td> </tr>";
                mailText += "<tr><td> BeginTime</td>";
                mailText += "<td>" + Begintime + "</td> </tr>";
                mailText += "<tr><td> EndTime</td>";
                mailText += "<td>" + Endtime + "</td> </tr>";
                mailText += "<tr><td> Approver Name</td>";
                mailText += "<td>" + objSessionESSManager.EmployeeName + "</td> </tr>";
                mailText += "<tr><td> Manager Remarks</td>";
                mailText += "<td>" + ManagerRemarks + "</td> </tr>";
                mailText += "</table>";

                mailText += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";


                SettingsDAL objSettingsDAL = new SettingsDAL();
                // Mail settings are read fresh for each send. The port is converted to Int16 and
                // the SSL setting to bool before the call.
                eTimeMate_Library.ClassObj.SMTPMailSetting objMail = objSettingsDAL.GetMailSettingsDetails();
                string strsendMailStatus = CommonFunction.SendmailString_Async(objMail.email, objMail.SMTPHost, Convert.ToInt16(objMail.Port), Convert.ToBoolean(objMail.EnableSSL), objMail.DisplayName, objMail.SMTPUserName, objMail.SMTPPassword, objEmployee.Email, ("OutDoor Application-" + (IsApproved ? "Approved" : "Declined")), mailText, true, false, "");
                // The send status is written to the log together with the recipient's address,
                // since this is the only record of how the mail went.
                writeLog("Mail Status For Employee OutDoor- " + objEmployee.Email + "--->" + strsendMailStatus, false);
                #endregion
            });
            GC.Collect();
            GC.SuppressFinalize(this);
            // Success is reported as soon as the record is stored, whether or not the mail has
            // been sent yet.
            return Json(new { success = true, responseText = "OutDoor Updated Successfully." });
        }


        #endregion



        #region Leave Entry

        /// <summary>
        /// Builds the same default window as the OD index and also supplies the leave-type
        /// dropdowns.
        /// </summary>
        public ActionResult EmployeeLeaveEntryDetailsIndex()
        {
            if (Session["objESSEmployee"] as ESSEmployee == null)
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }


            SettingsDAL objSettingsDAL = new SettingsDAL();
            int FromDateDay = objSettingsDAL.GetAttendanceLockOnDay();
            DateTime FromDate;
            DateTime ToDate;

            if (DateTime.Now.Day >= FromDateDay)
            {
                FromDate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + FromDateDay);
                ToDate = FromDate.AddMonths(1);
            }
            else
            {
                if (DateTime.Now.Month == 1)
                {
                    FromDate = Convert.ToDateTime((DateTime.Now.Year - 1) + "-" + 12 + "-" + FromDateDay);
                }
                else
                {
                    FromDate = Convert.ToDateTime(DateTime.Now.Year + "-" + (DateTime.Now.Month - 1) + "-" + Math.Min(FromDateDay, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month - 1)));
                }
                ToDate = FromDate.AddMonths(1);
            }

            ViewBag.FilterFromDate = FromDate;
            ViewBag.FilterToDate = ToDate;

            ListDAL objListDAL = new ListDAL();

            // The two lists differ only in the third argument; the filter list is the one
            // requested with true.
            ViewBag.LeaveTypeList = objListDAL.GetItems_SelectListItem("ESS_ExtendedLeaveType", "", false, "", false, false);
            ViewBag.FilterLeaveTypeList = objListDAL.GetItems_SelectListItem("ESS_ExtendedLeaveType", "", true, "", false, false);
            GC.Collect();
            GC.SuppressFinalize(this);
            return View();
        }

        #region Kendo Functions
        /// <summary>
        /// Works like the OD grid, but the second id list comes from the leave-approver list rather
        /// than the OD one.
        /// </summary>
        public ActionResult EmployeeLeaveEntryDetailsAsyc([DataSourceRequest]DataSourceRequest objRequest, string LeaveTypeId, string strFromDate, string strToDate)
        {
            if (Session["objESSEmployee"] as ESSEmployee == null)
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }
            ESSEmployee objSessionESSManager = Session["objESSEmployee"] as ESSEmployee;
            string FromDate = Convert.ToDateTime(strFromDate).ToString("yyyy-MM-dd");
            string ToDate = Convert.ToDateTime(strToDate).ToString("yyyy-MM-dd");

            string SpEmployees = "";
            #region Reporting Employees
            foreach (string obj in objSessionESSManager.ReportingEmployees)
            {
                SpEmployees += obj + ",";
            }
            #endregion


            #region ReportingEmployeesForWorkFlowApprover
            foreach (string obj in objSessionESSManager.ReportingEmployeesForLeaveWorkFlowApprover)
            {
                SpEmployees += obj + ",";
            }
            #endregion

            if (SpEmployees.EndsWith(","))
            {
                SpEmployees = SpEmployees.Remove(SpEmployees.LastIndexOf(","));
            }

            string sortstr = "";
            // A LeaveTypeId of "0" means all types. That branch keeps only LeaveTypeId greater
            // than 1, so ids 0 and 1 never appear in it.
            if (LeaveTypeId != "0")
            {
                long leaveTypeIdValue;
                // If parsing fails, for "abc" or for null, the value stays 0 and the clause
                // becomes LeaveTypeId=0. Only the parsed number is put into the clause, never the
                // raw string.
                long.TryParse(LeaveTypeId, out leaveTypeIdValue);
                sortstr = "Employees.EmployeeId in(" + SpEmployees + ")  and LeaveTypes.RecordStatus=1 and LeaveDate between #" + FromDate + "# and #" + ToDate + "# and LeaveTypes.LeaveTypeId=" + leaveTypeIdValue + "  order by LeaveDate desc";
            }
            else
            {
                sortstr = "LeaveDate between #" + FromDate + "# and #" + ToDate + "# and LeaveTypes.RecordStatus=1 and Employees.EmployeeId in(" + SpEmployees + ") and LeaveTypes.LeaveTypeId>1  order by LeaveDate desc";
            }
            DataGridDAL objDataGridDAL = new DataGridDAL();
            string strTop = "0";
            DataTable objDTEmpLeaveEntryDetails = objDataGridDAL.getDataGridRecordsWithMaxRecords("EmployeeLeaveEntry", sortstr, Convert.ToInt16(strTop), "", "");

            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            // The table is replaced by the one GetLeaveEntityApproverStatus returns for this
            // manager's id, and the conversion below works on that returned table.
            objDTEmpLeaveEntryDetails = objEmployeeDAL.GetLeaveEntityApproverStatus(objDTEmpLeaveEntryDetails, objSessionESSManager.EmployeeId, false);
            List<EmployeeLeaveEntry> ObjEmpLeaveEntryList = objDTEmpLeaveEntryDetails.ConvertDataTable<EmployeeLeaveEntry>();
            foreach (var obj in ObjEmpLeaveEntryList)
            {
                obj.LeaveDate = obj.LeaveDateDateTime.ToString("dd-MMM-yyyy");
                obj.ToDate = obj.ToDateDateTime.ToString("dd-MMM-yyyy");
                obj.IsApprovedStr = obj.IsApproved == 1 ? "Yes" : "No";
            }
            objDTEmpLeaveEntryDetails.Dispose();
            DataSourceResult result = ObjEmpLeaveEntryList.ToDataSourceResult(objRequest);
            GC.Collect();
            GC.SuppressFinalize(this);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Streams a stored leave attachment by file name, or returns a JSON message when there is
        /// none.
        /// </summary>
        [HttpGet]
        public ActionResult DownloadAttachment(string AttchedFileName)
        {
            // Path.GetInvalidFileNameChars includes the directory separators, so a name containing
            // \ or / is refused and the lookup stays inside the attachment folder.
            if (string.IsNullOrWhiteSpace(AttchedFileName) || AttchedFileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return Json("No attachment Exists.", JsonRequestBehavior.AllowGet);
            }

            string strLogoPath = AppDomain.CurrentDomain.BaseDirectory + @"EmployeeLeaveAttachment\" + AttchedFileName;
            SettingsDAL objSettingsDAL = new SettingsDAL();
            bool IsCloudApp = objSettingsDAL.GetCloudApp();

            // Cloud installs keep attachments in a per-account folder under the shared root, named
            // by Session["DBName"].
            if (IsCloudApp == true)
            {
                strLogoPath = objSettingsDAL.GetRootAllAccountAppFolder() + Session["DBName"].ToString() + @"\EmployeeLeaveAttachment\" + AttchedFileName;
            }
            if (!System.IO.File.Exists(strLogoPath))
            {
                return Json("No attachment Exists.", JsonRequestBehavior.AllowGet);
            }
            // The file is always served as application/pdf under the name the caller gave,
            // whatever its actual contents.
            return File(strLogoPath, System.Net.Mime.MediaTypeNames.Application.Pdf, AttchedFileName);


        }

        /// <summary>
        /// Returns one leave entry if its employee is a direct report or in the leave-approver
        /// list.
        /// </summary>
        [SessionExpire]
        public JsonResult ReadEmployeeLeaveEntry(long EmployeeLeaveEntryId = 0)
        {
            try
            {
                ESSEmployee objSessionESSManager = Session["objESSEmployee"] as ESSEmployee;
                EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
                // Convert.ToInt32 throws an OverflowException for ids outside the int range; the
                // catch below turns it into a success-false response.
                EmployeeLeaveEntry objEmpLeaveEntry = objEmployeeLeaveEntryDAL.GetEmployeeLeaveEntryDetails(Convert.ToInt32(EmployeeLeaveEntryId));
                if (!objSessionESSManager.ReportingEmployees.Contains(objEmpLeaveEntry.EmployeeId.ToString()) && !objSessionESSManager.ReportingEmployeesForLeaveWorkFlowApprover.Contains(objEmpLeaveEntry.EmployeeId.ToString()))
                {
                    return Json(new { success = false, responseText = "Employee does not report to you." });
                }
                return Json(new { success = true, EmployeeLeaveEntry = objEmpLeaveEntry });
            }
            catch (Exception Ex)
            {

                return Json(new { success = false, responseText = Ex.Message });

            }

        }
        #endregion
        #endregion
    }
}
