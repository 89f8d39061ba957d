/*
 * Serves the manager page listing requests from reporting employees that await approval, together
 * with the grid data behind it. The index action works out the current attendance period from the
 * attendance lock day and hands a two-period date window to the view. The grid then calls the data
 * action with that window. The data action gathers leave, out-door, attendance regularize,
 * attendance override, OT claim and shift allowance requests into one table with a shared column
 * layout, and converts it into ManagerAppliedEntries items. Both actions need an ESSEmployee in
 * the session and otherwise redirect to the session-expired page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Mvc;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Kendo.Mvc.UI;
using Kendo.Mvc.Extensions;
using System.Security.Cryptography;
using System.Net.Mail;
using eTimeMate_Library;
using SmartOfficePayroll.Models;

namespace SmartOfficePayroll.Controllers
{
    public partial class ManagerDetailController : Controller
    {
        #region Manager Details To Be Approved

        public ActionResult ManagerDetailsToBeApprovedIndex()
        {
            // The is test fails both for a missing session entry and for an object of another
            // type, so either case sends the user to the session-expired page.
            if (Session["objESSEmployee"] is ESSEmployee)
            {
                SettingsDAL objSettingsDAL = new SettingsDAL();
                // The lock day is the day of the month on which an attendance period starts.
                int intAttMonthLockDay = objSettingsDAL.GetAttendanceLockOnDay();
                DateTime datFromDate;
                DateTime datToDate;
                // Once today has reached the lock day, the period starts in this month. For
                // example, with lock day 21 and today 25 March, the period runs from 21 March to
                // 21 April.
                if (DateTime.Now.Day >= intAttMonthLockDay)
                {
                    // Math.Min clamps the lock day to the length of the month. With lock day 31 in
                    // February 2023 it gives 28 February, and AddMonths(1) then gives 28 March.
                    datFromDate = System.Convert.ToDateTime(System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + Math.Min(intAttMonthLockDay, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)));
                    datToDate = datFromDate.AddMonths(1);
                }
                else
                {
                    // Before the lock day, the period started in the previous month. For example,
                    // with lock day 21 and today 10 March, the period runs from 21 February to 21
                    // March.
                    if (DateTime.Now.Month == 1)
                    {
                        // In January the previous month is December of last year. December has 31
                        // days, so the lock day is used here without clamping.
                        datFromDate = System.Convert.ToDateTime((System.DateTime.Now.Year - 1) + "-" + 12 + "-" + intAttMonthLockDay);
                    }
                    else
                    {
                        datFromDate = System.Convert.ToDateTime(System.DateTime.Now.Year + "-" + (System.DateTime.Now.Month - 1) + "-" + Math.Min(intAttMonthLockDay, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month - 1)));
                    }
                    datToDate = datFromDate.AddMonths(1);
                }
                // The default filter starts one month before the current period, so the grid shows
                // the previous period and the current one. In the 10 March example it spans 21
                // January to 21 March.
                ViewBag.FilterFromDate = datFromDate.AddMonths(-1);
                ViewBag.FilterToDate = datToDate;
                ViewBag.UploadLeaveDocument = System.Convert.ToBoolean(objSettingsDAL.LoadVisibleInvisibleOption("UploadLeaveDocument"));
                return View();
            }
            else
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }
        }

        /// <summary>
        /// Kendo grid data source: FromDate and ToDate come from the filter the index action set
        /// up, and objRequest carries the grid's paging, sorting and filtering.
        /// </summary>
        public ActionResult ManagerDetailsToBeApprovedIndexAsyc([DataSourceRequest] DataSourceRequest objRequest, string FromDate, string ToDate)
        {
            if (Session["objESSEmployee"] is ESSEmployee)
            {
                var objESSEmployee = Session["objESSEmployee"] as ESSEmployee;
                DataTable dtbl = new DataTable();
                // Rows.Add further down fills these columns by position, so all six request kinds
                // must pass their values in this exact order.
                dtbl.Columns.Add("Id");
                dtbl.Columns.Add("ApplicationType");
                dtbl.Columns.Add("EmployeeId");
                dtbl.Columns.Add("EmployeeCode");
                dtbl.Columns.Add("EmployeeName");
                dtbl.Columns.Add("StrFromDate");
                dtbl.Columns.Add("StrToDate");
                dtbl.Columns.Add("StrControllerFromDate");
                dtbl.Columns.Add("StrControllerToDate");
                dtbl.Columns.Add("LeaveTypeName");
                dtbl.Columns.Add("LeaveStatus");
                dtbl.Columns.Add("Begintime");
                dtbl.Columns.Add("EndTime");
                dtbl.Columns.Add("Remarks");
                dtbl.Columns.Add("ApplicableSession");
                dtbl.Columns.Add("AppliedDate");
                dtbl.Columns.Add("OutDoorType");
                dtbl.Columns.Add("LeaveTypeId");
                dtbl.Columns.Add("AttachmentFileName");

                SettingsDAL objSettingsDAL = new SettingsDAL();
                int intAttMonthLockDay = objSettingsDAL.GetAttendanceLockOnDay();
                var datFromDate = System.Convert.ToDateTime(FromDate);
                var datToDate = System.Convert.ToDateTime(ToDate);
                string strEmployees = "";
                string strEmployeeCodes = "";
                string strReportingEmployees = "";
                string strReportingEmployeesForODWorkFlowApprover = "";
                string strReportingEmployeesForAttRegularizeWorkFlowApprover = "";
                string strEmployeeCodesForAttRegularizeWorkFlowApprover = "";
                // The direct reports' ids are joined into a list such as "1,2,3", and the trailing
                // comma is removed afterwards.
                foreach (var strTemp in objESSEmployee.ReportingEmployees)
                {
                    strReportingEmployees = strReportingEmployees + strTemp + ",";
                }
                if (strReportingEmployees.EndsWith(",")) { strReportingEmployees = strReportingEmployees.Remove(strReportingEmployees.LastIndexOf(",")); }
                // The workflow approver lists keep their trailing comma so they can be prefixed to
                // the direct reports list. For example, leave approvers 5 and 6 plus reports 1 and
                // 2 give "5,6,1,2". If there are no direct reports, the result keeps a trailing
                // comma, as in "5,6,".
                foreach (var strTemp in objESSEmployee.ReportingEmployeesForLeaveWorkFlowApprover)
                {
                    strEmployees = strEmployees + strTemp + ",";
                }
                foreach (var strTemp in objESSEmployee.ReportingEmployeesForODWorkFlowApprover)
                {
                    strReportingEmployeesForODWorkFlowApprover = strReportingEmployeesForODWorkFlowApprover + strTemp + ",";
                }
                foreach (var strTemp in objESSEmployee.ReportingEmployeesForAttRegularizeWorkFlowApprover)
                {
                    strReportingEmployeesForAttRegularizeWorkFlowApprover = strReportingEmployeesForAttRegularizeWorkFlowApprover + strTemp + ",";
                }
                // Employee codes are quoted one by one, giving a list such as 'E01','E02',. It is
                // joined to the quoted direct report codes in the same way as the id lists.
                foreach (var strTemp in objESSEmployee.ReportingEmployeesCodesForAttRegularizeWorkFlowApprover)
                {
                    strEmployeeCodesForAttRegularizeWorkFlowApprover = strEmployeeCodesForAttRegularizeWorkFlowApprover + "'" + strTemp + "',";
                }
                foreach (var strTemp in objESSEmployee.ReportingEmployeesCodes)
                {
                    strEmployeeCodes = strEmployeeCodes + "'" + strTemp + "',";
                }
                if (strEmployeeCodes.EndsWith(",")) { strEmployeeCodes = strEmployeeCodes.Remove(strEmployeeCodes.LastIndexOf(",")); }
                List<ManagerAppliedEntries> lstManagerAppliedEntries = new List<ManagerAppliedEntries>();
                try
                {
                    EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
                    EmployeeSpecialEntryDAL objEmployeeSpecialEntryDAL = new EmployeeSpecialEntryDAL();
                    DeviceDAL objDeviceDAL = new DeviceDAL();
                    // Leave and out-door requests take their dates as yyyy-MM-dd strings, while
                    // the device DAL queries below take DateTime values.
                    DataTable dtblLeave = objEmployeeLeaveEntryDAL.GetEmployeeAppliedLeaveESS(strEmployees + strReportingEmployees, datFromDate.ToString("yyyy-MM-dd"), datToDate.ToString("yyyy-MM-dd"));
                    DataTable dtblSpecialEntry = objEmployeeSpecialEntryDAL.GetEmployeeAppliedODEntryESS(strReportingEmployeesForODWorkFlowApprover + strReportingEmployees, datFromDate.ToString("yyyy-MM-dd"), datToDate.ToString("yyyy-MM-dd"));
                    DataTable dtblDeviceLog = objDeviceDAL.GetEmployeeAppliedAttRegularizeEntryESSForAllDate(strEmployeeCodesForAttRegularizeWorkFlowApprover + strEmployeeCodes, datFromDate, datToDate);
                    var dtblPreserved = objDeviceDAL.GetEmployeeAppliedAttOverrideEntryESSForAllDate(strEmployees + strReportingEmployees, datFromDate, datToDate);
                    // OT claims are fetched for direct reports only, without any workflow approver
                    // list.
                    var dtblEmployeeOTApproved = objDeviceDAL.GetEmployeeAppliedOTClaimEntryESSForAllDate(strReportingEmployees, datFromDate, datToDate);
                    var objEmployeeDAL = new EmployeeDAL();
                    #region Employee Leaves

                    foreach (DataRow dtr in dtblLeave.Rows)
                    {
                        // In leave rows, the leave type code fills the LeaveTypeName column and
                        // the begin and end times are left empty. Str dates use dd-MMM-yyyy for
                        // display, and StrController dates use yyyy-MM-dd.
                        dtbl.Rows.Add(dtr["EmployeeLeaveEntryId"], "LeaveEntry", dtr["EmployeeId"], dtr["EmployeeCode"], dtr["EmployeeName"], System.Convert.ToDateTime(dtr["LeaveDate"]).ToString("dd-MMM-yyyy"),
                            System.Convert.ToDateTime(dtr["ToDate"]).ToString("dd-MMM-yyyy"), System.Convert.ToDateTime(dtr["LeaveDate"]).ToString("yyyy-MM-dd"), System.Convert.ToDateTime(dtr["ToDate"]).ToString("yyyy-MM-dd"),
                            dtr["LeaveTypeCode"], dtr["LeaveStatus"], "", "", dtr["Remarks"], dtr["ApplicableSession"], dtr["AppliedDate"], "", dtr["LeaveTypeId"], dtr["AttachmentFileName"]);
                    }

                    #endregion Employee Leaves

                    #region Employee Special Entries

                    foreach (DataRow dtr in dtblSpecialEntry.Rows)
                    {
                        // Out-door rows carry begin and end times and the out-door type, and put
                        // the char '0' into LeaveTypeId, which the text column stores as "0".
                        dtbl.Rows.Add(dtr["EmployeeSpecialEntryId"], "OutDoorEntry", dtr["EmployeeId"], dtr["EmployeeCode"], dtr["EmployeeName"], System.Convert.ToDateTime(dtr["SpecialEntryDate"]).ToString("dd-MMM-yyyy"),
                            System.Convert.ToDateTime(dtr["ToDate"]).ToString("dd-MMM-yyyy"), System.Convert.ToDateTime(dtr["SpecialEntryDate"]).ToString("yyyy-MM-dd"), System.Convert.ToDateTime(dtr["ToDate"]).ToString("yyyy-MM-dd"), "", "", dtr["BeginTime"], dtr["EndTime"],
                            dtr["Remarks"], "", dtr["AppliedDate"], dtr["OutDoorType"], '0', "");
                    }

                    #endregion Employee Special Entries

                    #region Device Logs

                    // Regularize rows come from device logs keyed by device UserId. For each row,
                    // the name and id are looked up by that code, and the punch in and out times
                    // for that log date are loaded, so every row costs three extra queries.
                    foreach (DataRow dtr in dtblDeviceLog.Rows)
                    {
                        var strEmployeeName = objEmployeeDAL.GetEmployeeNameByEmployeeCodeInDevice(dtr["UserId"].ToString());
                        var strEmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCodeInDevice(dtr["UserId"].ToString());
                        var objAttendanceLogDAL = new AttendanceLogDAL();
                        var objAttendanceLogs = objAttendanceLogDAL.GetEmployeeAttendanceLogsByEmployeeIdAttDateMultiTable(strEmployeeId, System.Convert.ToDateTime(dtr["LogDate"]).ToString("yyyy-MM-dd"));
                        // EmployeeId is set to "0" and AppliedDate to "1900-01-01". Both dates
                        // keep the log time, and Remarks is joined to the log location with "---".
                        dtbl.Rows.Add(dtr["DeviceLogId"], "Att Regularize Entry", "0", dtr["UserId"], strEmployeeName, System.Convert.ToDateTime(dtr["LogDate"]).ToString("dd-MMM-yyyy HH:mm:ss"),
                            System.Convert.ToDateTime(dtr["LogDate"]).ToString("dd-MMM-yyyy HH:mm:ss"), System.Convert.ToDateTime(dtr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"),
                            System.Convert.ToDateTime(dtr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), "", "", objAttendanceLogs.PunchInTime, objAttendanceLogs.PunchOutTime, (dtr["Remarks"] + "---" + dtr["LogRecordLocation"]),
                            "", "1900-01-01", "", '0', "");
                    }

                    #endregion Device Logs

                    #region Preserve Attendance

                    foreach (DataRow dtr in dtblPreserved.Rows)
                    {
                        // The override status is placed in the OutDoorType column, because the
                        // shared layout has no column of its own for it.
                        dtbl.Rows.Add(dtr["PreserveEmployeeAttendanceId"], "Att Override", dtr["EmployeeId"], dtr["EmployeeCode"], dtr["EmployeeName"], System.Convert.ToDateTime(dtr["AttendanceDate"]).ToString("dd-MMM-yyyy"),
                            System.Convert.ToDateTime(dtr["ToDate"]).ToString("dd-MMM-yyyy"), System.Convert.ToDateTime(dtr["AttendanceDate"]).ToString("yyyy-MM-dd"), System.Convert.ToDateTime(dtr["ToDate"]).ToString("yyyy-MM-dd"),
                            "", "", "", "", dtr["Remarks"], "", "", dtr["AttStatus"], '0', "");
                    }

                    #endregion Preserve Attendance

                    #region Emp OT Approved

                    foreach (DataRow dtr in dtblEmployeeOTApproved.Rows)
                    {
                        // The claimed overtime goes into the OutDoorType column, and both dates
                        // are the same attendance date.
                        dtbl.Rows.Add(dtr["EmployeeOTApprovedId"], "OT Claim", dtr["EmployeeId"], dtr["EmployeeCode"], dtr["EmployeeName"], System.Convert.ToDateTime(dtr["AttendanceDate"]).ToString("dd-MMM-yyyy"),
                            System.Convert.ToDateTime(dtr["AttendanceDate"]).ToString("dd-MMM-yyyy"), System.Convert.ToDateTime(dtr["AttendanceDate"]).ToString("yyyy-MM-dd"), System.Convert.ToDateTime(dtr["AttendanceDate"]).ToString("yyyy-MM-dd"),
                            "", "", "", "", dtr["Remarks"], "", "", dtr["OverTime"], '0', "");
                    }

                    #endregion Emp OT Approved

                    #region Emp Shift Allowance

                    // Shift allowance claims of direct reports, as the OT claims: the present count
                    // goes into the OutDoorType column, and the id is what the approval takes.
                    foreach (DataRow dtr in new AttendanceLogDAL().GetEmployeeAppliedShiftAllowanceEntryESSForAllDate(strReportingEmployees, datFromDate, datToDate).Rows)
                    {
                        dtbl.Rows.Add(dtr["EmployeeShiftAllowanceId"], "Shift Allowance", dtr["EmployeeId"], dtr["EmployeeCode"], dtr["EmployeeName"], System.Convert.ToDateTime(dtr["AttendanceDate"]).ToString("dd-MMM-yyyy"),
                            System.Convert.ToDateTime(dtr["AttendanceDate"]).ToString("dd-MMM-yyyy"), System.Convert.ToDateTime(dtr["AttendanceDate"]).ToString("yyyy-MM-dd"), System.Convert.ToDateTime(dtr["AttendanceDate"]).ToString("yyyy-MM-dd"),
                            "", "", "", "", dtr["Remarks"], "", "", dtr["Present"], '0', "");
                    }

                    #endregion Emp Shift Allowance

                    if (dtblLeave != null) { dtblLeave.Dispose(); }
                    if (dtblSpecialEntry != null) { dtblSpecialEntry.Dispose(); }
                    if (dtblDeviceLog != null) { dtblDeviceLog.Dispose(); }
                    if (dtblPreserved != null) { dtblPreserved.Dispose(); }
                    // Column names have to match the ManagerAppliedEntries members for this
                    // conversion to fill them.
                    lstManagerAppliedEntries = CommonFunction.ConvertDataTable<ManagerAppliedEntries>(dtbl);
                }
                catch (Exception objException)
                {
                    // If any query or conversion fails, only the message is logged. The list stays
                    // empty, so the grid receives an empty result instead of an error.
                    writeLog(objException.Message, true);
                }
                if (dtbl != null) { dtbl.Dispose(); }
                {
                    // Applies the grid's paging, sorting and filtering to the combined list in
                    // memory.
                    DataSourceResult objDataSourceResult = lstManagerAppliedEntries.ToDataSourceResult(objRequest);
                    GC.Collect();
                    GC.SuppressFinalize(this);
                    // AllowGet lets the grid read the data with a GET request.
                    return Json(objDataSourceResult, JsonRequestBehavior.AllowGet);
                }
            }
            // Reached only when the session holds no ESSEmployee.
            return RedirectToAction("SessionExpired", "MainPage");
        }

        #endregion Manager Details To Be Approved
    }
}
