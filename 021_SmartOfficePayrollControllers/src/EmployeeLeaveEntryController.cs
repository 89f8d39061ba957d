/*
 * Serves the employee self-service leave pages: the cancel-leave list, the leave entry grid, the
 * leave summary and the leave credit history. Each grid is filled by a matching ...IndexAsyc
 * action that returns JSON. Every data action reads the ESSEmployee stored in Session under
 * "objESSEmployee" and builds a criteria string from its id, code, category or gender. That
 * criteria string goes to DataGridDAL, and the returned DataTable is mapped into model lists
 * through CommonFunction.ConvertDataTable. The date window comes from the attendance year start in
 * the master settings: when that year starts in January, calendar-year ranges and DAL methods are
 * used, and otherwise ranges anchored on the start month are used.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Kendo.Mvc.UI;
using Kendo.Mvc.Extensions;
using System.Web.Mvc;
using System.Linq;
using System.Data;
using eTimeMate_Library;
using System.Collections.Generic;
using System;

namespace SmartOfficePayroll.Controllers
{
    public class EmployeeLeaveEntryController : Controller
    {
        /// <summary>
        /// Returns only the page shell. The rows for its grid are loaded separately by
        /// CancelEmployeeLeaveEntryIndexAsyc.
        /// </summary>
        public ActionResult CancelEmployeeLeaveEntry()
        {
            return View();
        }

        public ActionResult CancelEmployeeLeaveEntryIndexAsyc()
        {
            ESSEmployee objEmployee = Session["objESSEmployee"] as ESSEmployee;
            SettingsDAL objSettingsDAL = new SettingsDAL();
            // Only the month of this setting is used below. It decides whether the leave window is
            // the calendar year or a year anchored on the start month.
            DateTime AttendanceYearStart = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", ""));
            string date1 = "";
            string date2 = "";
            // When the start month is January, the window runs from January 1 to December 30 of
            // the current year.
            if (AttendanceYearStart.Month == 1)
            {
                date1 = DateTime.Now.Year + "-01-01";
                date2 = DateTime.Now.Year + "-12-30";
            }
            else
            {
                // Worked example: the year starts in month 4 and today is in month 3 of year Y.
                // Then date1 is the 28th of month 4 in year Y-1 and date2 is one year later. If
                // today were in month 6, the window would begin in year Y instead. A current month
                // equal to the start month counts as still inside the previous window.
                if (DateTime.Now.Month <= AttendanceYearStart.Month)
                {
                    date1 = (DateTime.Now.Year - 1) + "-" + AttendanceYearStart.Month + "-28";
                    // The unpadded text, such as "-4-28", is parsed back into a DateTime. That
                    // lets AddYears produce the end date, which is formatted with padded
                    // yyyy-MM-dd.
                    DateTime dtDate1 = Convert.ToDateTime(date1);
                    DateTime dtDate2 = dtDate1.AddYears(1);
                    date2 = dtDate2.ToString("yyyy-MM-dd");
                }
                else
                {
                    date1 = (DateTime.Now.Year) + "-" + AttendanceYearStart.Month + "-28";
                    DateTime dtDate1 = Convert.ToDateTime(date1);
                    DateTime dtDate2 = dtDate1.AddYears(1);
                    date2 = dtDate2.ToString("yyyy-MM-dd");
                }
            }

            // Only entries still in 'Applied' status with an active leave type inside the window
            // are listed, newest first, since these are the ones offered for cancellation. Each
            // date is wrapped in # on both sides, as the criteria text expects.
            string Criteria = " Employees.EmployeeId=" + objEmployee.EmployeeId + " and LeaveTypes.RecordStatus=1 and LeaveApplicationStatus='Applied' and LeaveDate between #" + date1 + "# and #" + date2 + "# order by LeaveDate desc";
            DataGridDAL objWrapper = new DataGridDAL();
            string RecordsToFetch = "0";
            DataTable dtDataGrid = objWrapper.getDataGridRecordsWithMaxRecords("EmployeeLeaveEntry", Criteria, (Int32)Convert.ToInt16(RecordsToFetch), "", "");
            DeviceDAL objDeviceDAL = new DeviceDAL();
            // The table is disposed right after conversion because only the mapped list is used
            // from here on.
            List<EmployeeLeaveEntry> objResult = CommonFunction.ConvertDataTable<EmployeeLeaveEntry>(dtDataGrid);
            dtDataGrid.Dispose();   
            foreach (EmployeeLeaveEntry obj in objResult)
            {

                // The display strings are rebuilt from the DateTime properties, so every row shows
                // the same dd-MMM-yyyy format.
                obj.LeaveDate = obj.LeaveDateDateTime.ToString("dd-MMM-yyyy");
                obj.ToDate = obj.ToDateDateTime.ToString("dd-MMM-yyyy");
            }

            // The whole list goes back in one response. Total equals the row count because no
            // paging request is applied here.
            var result = new DataSourceResult()
            {
                Data = objResult,
                Total = objResult.Count
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public ActionResult EmployeeLeaveEntry()
        {
            ListDAL objListDAL = new ListDAL();
            // The year dropdown feeds LeaveYear for EmployeeLeaveEntryIndexAsyc.
            ViewBag.YearList = objListDAL.GetItems_SelectListItemStaticItem("Year", "", false, false);

            ESSEmployee objEmployee = Session["objESSEmployee"] as ESSEmployee;

            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
            string LeaveTypeIds = objEmployeeLeaveEntryDAL.GetApplicableLeaveTypeIds(objEmployee.CategoryId.ToString(), "ApplicableLeaves");
            // The applicable id list can come back with a leading comma. For example, ",3,5"
            // becomes "3,5", so the IN (...) list does not start with an empty entry.
            if (LeaveTypeIds.StartsWith(","))
            {
                LeaveTypeIds = LeaveTypeIds.TrimStart(new char[] { ',' });
            }
            // Leave types are limited to those the employee's category allows, those whose gender
            // is 'All' or matches the employee, and active ones. Ids 1 and 2 are excluded by
            // LeaveTypeId>2.
            string Criteria = "LeaveTypeId in (" + LeaveTypeIds + ") and (LeaveTypes.Gender='All' or LeaveTypes.Gender='" + objEmployee.Gender + "') and RecordStatus=1 and LeaveTypeId>2 order by LeaveTypeCode";
            ViewBag.LeaveTypeList = objListDAL.GetItems_SelectListItem("LeaveTypeWithRHAndCOFF", Criteria, true, "", false, false);

            return View();
        }

        public ActionResult EmployeeLeaveEntryIndexAsyc([DataSourceRequest] DataSourceRequest objRequest, string LeaveTypeId, string LeaveYear)
        {
            ESSEmployee objEmployee = Session["objESSEmployee"] as ESSEmployee;
            string Date1 = "#" + LeaveYear + "-01-01#";
            // The last day of December is taken from DaysInMonth. A LeaveYear that is not a number
            // makes Convert.ToInt16 throw before any query runs.
            string Date2 = "#" + LeaveYear + "-12-" + DateTime.DaysInMonth((Int32)Convert.ToInt16(LeaveYear), 12) + "#";

            string Criteria = "";

            // "0" is the all-types choice. Any other value is parsed to a long, and text that
            // fails to parse leaves 0, so the filter then asks for LeaveTypeId=0.
            if (LeaveTypeId != "0")
            {
                long LeaveTypeIdValue;
                long.TryParse(LeaveTypeId, out LeaveTypeIdValue);
                Criteria = "Employees.EmployeeId=" + objEmployee.EmployeeId + " and LeaveTypes.RecordStatus=1 and LeaveTypes.LeaveTypeId=" + LeaveTypeIdValue + " and LeaveDate between " + Date1 + " and " + Date2 + "  order by LeaveDate desc";
            }
            else
            {
                Criteria = "Employees.EmployeeId=" + objEmployee.EmployeeId + " and LeaveTypes.RecordStatus=1 and LeaveDate between " + Date1 + " and " + Date2 + "  order by LeaveDate desc";
            }

            DataGridDAL objWrapper = new DataGridDAL();
            string RecordsToFetch = "0";
            DataTable dtDataGrid = objWrapper.getDataGridRecordsWithMaxRecords("EmployeeLeaveEntry", Criteria, (Int32)Convert.ToInt16(RecordsToFetch), "", "");
            List<EmployeeLeaveEntry> objResult = CommonFunction.ConvertDataTable<EmployeeLeaveEntry>(dtDataGrid);
            dtDataGrid.Dispose();

            var objRequestAttendance = new DeviceDAL();
            // Attendance regularization requests for the same employee and year are added to the
            // leave rows so both appear in one grid. Each request is tagged with LeaveTypeCode
            // "AttRegularize".
            DataTable dtRequest = objRequestAttendance.GetEmployeeAppliedAttOverrideEntryESSForAllDate(objEmployee.EmployeeId.ToString(), Convert.ToDateTime(Date1), Convert.ToDateTime(Date2));

            foreach (DataRow dtRequestrow in dtRequest.Rows)
            {

                EmployeeLeaveEntry objReq = new EmployeeLeaveEntry();
                objReq.LeaveDate = Convert.ToDateTime(dtRequestrow["AttendanceDate"]).ToString("dd-MMM-yyyy");
                objReq.ToDate = Convert.ToDateTime(dtRequestrow["ToDate"]).ToString("dd-MMM-yyyy");
                objReq.LeaveDateDateTime = Convert.ToDateTime(dtRequestrow["AttendanceDate"]);
                objReq.ToDateDateTime = Convert.ToDateTime(dtRequestrow["ToDate"]);
                objReq.LeaveTypeCode = "AttRegularize";
                objReq.LeaveStatus = dtRequestrow["AttStatus"].ToString();
                string appStatus = dtRequestrow["AppStatus"].ToString();
                // Only the exact text "Approved" counts as approved. Any other status, including
                // an empty one, gives 0.
                if (appStatus == "Approved")
                {
                    objReq.IsApproved = 1;
                }
                else
                {
                    objReq.IsApproved = 0;
                }
                objReq.IsApprovedStr = appStatus;
                objReq.Remarks = dtRequestrow["Remarks"].ToString();
                objReq.LeaveApplicationStatus = appStatus;

                objResult.Add(objReq);
            }

            // This pass runs over both the leave rows and the merged requests. IsApprovedStr is
            // overwritten with "Yes" or "No", so for requests the original status text remains
            // only in LeaveApplicationStatus.
            foreach (EmployeeLeaveEntry obj in objResult)
            {

                obj.LeaveDate = obj.LeaveDateDateTime.ToString("dd-MMM-yyyy");
                obj.ToDate = obj.ToDateDateTime.ToString("dd-MMM-yyyy");
                obj.IsApprovedStr = obj.IsApproved == 1 ? "Yes" : "No";
            }


            // Sorting by the real DateTime interleaves the two sources by date. ToDataSourceResult
            // then applies the grid's own paging, sorting and filtering from objRequest to the
            // combined list.
            var objSorted = objResult.OrderByDescending(o => o.LeaveDateDateTime).ToList();
            var result = objSorted.ToDataSourceResult(objRequest);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public ActionResult EmployeeLeaveSummary()
        {
            ListDAL objListDAL = new ListDAL();
            ViewBag.YearList = objListDAL.GetItems_SelectListItemStaticItem("Year", "", false, false);

            return View();
        }
        public ActionResult EmployeeLeaveCreditHistory()
        {
            ListDAL objListDAL = new ListDAL();
            ViewBag.YearList = objListDAL.GetItems_SelectListItemStaticItem("Year", "", false, false);

            return View();
        }

        public ActionResult EmployeeLeaveCreditHistoryIndexAsyc(string Year)
        {
            ESSEmployee objEmployee = Session["objESSEmployee"] as ESSEmployee;

            DataGridDAL objWrapper = new DataGridDAL();
            string RecordsToFetch = "0";
            string Criteria = "";
            int LeaveAllotYear;
            // A Year that does not parse becomes 0. The query still runs and simply matches rows
            // with LeaveAllotYear 0.
            int.TryParse(Year, out LeaveAllotYear);
            // Credit history is filtered by EmployeeCode, not by EmployeeId.
            Criteria = " LeaveAllotYear= " + LeaveAllotYear + " and EmployeeCode='" + objEmployee.EmployeeCode + "'";

            DataTable dtDataGrid = objWrapper.getDataGridRecordsWithMaxRecords("EmployeeLeaveCreditHistory", Criteria, (Int32)Convert.ToInt16(RecordsToFetch), "", "");
            List<EmployeeLeaveCreditHistory> objResult = CommonFunction.ConvertDataTable<EmployeeLeaveCreditHistory>(dtDataGrid);
            dtDataGrid.Dispose();

            var result = new DataSourceResult()
            {
                Data = objResult,
                Total = objResult.Count
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Builds one summary row per applicable leave type in an in-memory table with untyped
        /// columns. All values are stored as text and then mapped to EmployeeLeaveSummary.
        /// </summary>
        public ActionResult EmployeeLeaveSummaryIndexAsyc(string Year)
        {
            ESSEmployee objEmployee = Session["objESSEmployee"] as ESSEmployee;
            DataTable dtLeaveSummary = new DataTable();
            dtLeaveSummary.Columns.Add("LeaveTypeId");
            dtLeaveSummary.Columns.Add("LeaveTypeName");

            dtLeaveSummary.Columns.Add("Credited");
            dtLeaveSummary.Columns.Add("Applied");
            dtLeaveSummary.Columns.Add("Availed");
            dtLeaveSummary.Columns.Add("Lapsed");
            dtLeaveSummary.Columns.Add("LeaveBalance");

            SettingsDAL objSettingsDAL = new SettingsDAL();

            DateTime AttendanceYearStart = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", ""));

            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
            DataTable dtLeaveType = new DataTable();
            DataTable dtAppliedLeaves = new DataTable();
            DataGridDAL objWrapper = new DataGridDAL();
            int LeaveYear;
            int.TryParse(Year, out LeaveYear);
            string Criteria = "EmployeeId=" + objEmployee.EmployeeId + " and (Gender='All' or Gender='" + objEmployee.Gender + "') and LeaveYear=" + LeaveYear;
            dtAppliedLeaves = objWrapper.getDataGridRecords("ESS_EmployeeLeaveSummary", Criteria, "", "");

            string LeaveTypeIds = objEmployeeLeaveEntryDAL.GetApplicableLeaveTypeIds(objEmployee.CategoryId.ToString(), "ApplicableLeaves");
            if (LeaveTypeIds.StartsWith(","))
            {
                LeaveTypeIds = LeaveTypeIds.TrimStart(new char[] { ',' });
            }

            // Unlike the entry page, this filter uses LeaveTypeId>1, so only id 1 is excluded and
            // type 2 can appear in the summary.
            Criteria = "LeaveTypeId in (" + LeaveTypeIds + ") and (LeaveTypes.Gender='All' or LeaveTypes.Gender='" + objEmployee.Gender + "') and RecordStatus=1 and LeaveTypeId>1  order by LeaveTypeCode";
            dtLeaveType = objWrapper.getDataGridRecords("LeaveType", Criteria, "", "");
            foreach (DataRow dr in dtLeaveType.Rows)
            {
                DataRow drLeaveSummary = dtLeaveSummary.NewRow();
                double appliedDays = 0;
                double availedDays = 0;
                // A new DAL instance is created for each leave type, and the counts for that type
                // are fetched with three separate calls.
                objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
                drLeaveSummary["LeaveTypeId"] = dr["LeaveTypeId"].ToString();
                drLeaveSummary["LeaveTypeName"] = dr["LeaveTypeName"].ToString();

                // A January year start uses the by-year counting and balance methods. Any other
                // start month uses the leave-year and financial-year variants. Both receive the
                // raw Year string.
                if (AttendanceYearStart.Month == 1)
                {
                   
                    appliedDays = objEmployeeLeaveEntryDAL.GetEmployeeAppliedLeaveCountByYear(objEmployee.EmployeeId.ToString(), dr["LeaveTypeId"].ToString(), Year);
                    availedDays = objEmployeeLeaveEntryDAL.GetEmployeeAvailedLeaveCountByYear(objEmployee.EmployeeId.ToString(), dr["LeaveTypeId"].ToString(), Year);
                    drLeaveSummary["LeaveBalance"] = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeId(objEmployee.EmployeeCode, dr["LeaveTypeId"].ToString(), Year);//To get total available leave count.
                }
                else
                {

                    appliedDays = objEmployeeLeaveEntryDAL.GetEmployeeAppliedLeaveCountByLeaveYear(objEmployee.EmployeeId.ToString(),dr["LeaveTypeId"].ToString(), Year);
                    availedDays = objEmployeeLeaveEntryDAL.GetEmployeeLeaveEntryCountByFinancialYear(objEmployee.EmployeeId.ToString(), dr["LeaveTypeId"].ToString(), Year);
                    drLeaveSummary["LeaveBalance"] = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdFinancialYear(objEmployee.EmployeeCode, dr["LeaveTypeId"].ToString(), Year);//To get total available leave count.
                }
                // The applied and availed counts are doubles, so the text can hold fractions such
                // as "1.5".
                drLeaveSummary["Applied"] = appliedDays.ToString();
                drLeaveSummary["Availed"] = availedDays.ToString();
                
                dtLeaveSummary.Rows.Add(drLeaveSummary);
            }

            List<EmployeeLeaveSummary> objResult = CommonFunction.ConvertDataTable<EmployeeLeaveSummary>(dtLeaveSummary);
            dtLeaveSummary.Dispose();
            var result = new DataSourceResult()
            {
                Data = objResult,
                Total = objResult.Count
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The stored entry is loaded first, and its EmployeeId must match the session employee
        /// before anything is deleted.
        /// </summary>
        public JsonResult Delete(string EmployeeLeaveEntryId)
        {
            try
            {
                ESSEmployee objEmployee = Session["objESSEmployee"] as ESSEmployee;
                EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
                if (objEmployeeLeaveEntryDAL.GetEmployeeLeaveEntryDetails(Convert.ToInt32(EmployeeLeaveEntryId)).EmployeeId != objEmployee.EmployeeId)
                {
                    return Json(new { IsDeleted = false, ErrorMessage = "Not authorised." }, JsonRequestBehavior.AllowGet);
                }
                string strResult = objEmployeeLeaveEntryDAL.DeleteEmployeeLeaveEntry(Convert.ToInt64(EmployeeLeaveEntryId));
                // The DAL reports its outcome as text. Any reply that lacks "Success" is passed
                // back to the caller unchanged as the error message.
                if (!strResult.Contains("Success"))
                {
                    return Json(new { IsDeleted = false, ErrorMessage = strResult }, JsonRequestBehavior.AllowGet);
                }
                var obj = new { IsDeleted = true, ErrorMessage = @"Employee LeaveEntry Deleted Successfullt." };
                return Json(obj, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                var obj = new { IsDeleted = false, ErrorMessage = e.Message };
                return Json(obj, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Looks up the entry and then its employee, and passes the employee's department, company
        /// and location to the workflow lookup. It also passes the leave date range as yyyy-MM-dd
        /// and the leave type. The workflow status text is returned as Description.
        /// </summary>
        public JsonResult GetLeaveAproverDescription(string EmployeeLeaveEntryId)
        {
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
            EmployeeLeaveEntry objEmployeeLeaveEntry = objEmployeeLeaveEntryDAL.GetEmployeeLeaveEntryDetails(Convert.ToInt32(EmployeeLeaveEntryId));

            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(objEmployeeLeaveEntry.EmployeeId);
            string WorkFlowStatus = objEmployeeDAL.GetWorkFlowStatusForRequestForLeave(objEmployee.EmployeeId.ToString(), objEmployee.DepartmentId.ToString(), objEmployee.CompanyId.ToString(), objEmployee.Location.ToString(),
                Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).ToString("yyyy-MM-dd"), objEmployeeLeaveEntry.LeaveTypeId.ToString());
            
            var obj = new { Description = WorkFlowStatus };
            return Json(obj, JsonRequestBehavior.AllowGet);
        }
    }
}
