/*
 * Handles an employee's leave application posted from the browser and answers with a JSON object
 * holding success and message. It first checks the request against the leave type's rules and the
 * employee's existing leaves, then saves one leave entry through EmployeeLeaveEntryDAL. After a
 * save it e-mails each reporting manager, with approve and decline links if configured, e-mails
 * each notifier address, and can send an SMS to each manager. The employee comes from the
 * "objESSEmployee" session value, and the leave type's limits come from LeaveTypeDAL. Every check
 * that fails returns at once, so nothing is saved or sent after the first rejection.
 */
namespace SmartOfficePayroll.Controllers
{
    using System;
    using System.Web.Mvc;

    using eTimeMate_Library;
    using eTimeMate_Library.ClassObj;
    using eTimeMate_Library.Data_Access_Layler;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Globalization;
    using System.Device.Location;
    using System.Web.UI;

    public partial class ApplyController : Controller
    {
        /// <summary>
        /// Dates arrive as strings and are parsed with Convert.ToDateTime under the server culture.
        /// LeaveStatus is the fraction of each day taken: "1", "0.5" or "0.25".
        /// ReportingManagersMailIds holds comma-separated employee ids, while NotifierMailIds holds
        /// comma-separated e-mail addresses that are used as the recipients directly. Leave type
        /// "2" takes the comp-off path, which uses WOP_HPDate and a single day.
        /// </summary>
        [HttpPost]
        public JsonResult ApplyLeave_Click(string LeaveTypeId, string FromDate, string ToDate, string LeaveStatus, string LeaveSubCategory, string LeaveBalance, string Remarks, string ApplicableSession, string AttachmentFileName, string ReportingManagersMailIds, string NotifierMailIds = "", string WOP_HPDate = "")
        {
            // All locals are declared up front and set only on the paths that need them.
            // objJsonResult is both the final reply and the carrier of the balance looked up near
            // the start.
            ESSEmployee objESSEmployee;
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL;
            EmployeeDAL objEmployeeDAL;
            SettingsDAL objSettings;
            LeaveTypeDAL objLeaveTypeDAL;
            LeaveType objLeaveType;
            JsonResult objJsonResult;
            bool SendMailAllReportingManager;
            List<ManagerDetails> objManagerDetails;
            double TotalDays;

            int DaysGap;
            int totalCount;


            DateTime DOJ, DOC;
            long DOJ_DateDiff;

            string AlreadyEmployeeIdAppliedField;
            double Balance_Status_2;
            int EmployeeId;
            bool IsSalNeg;
            DateTime convert_Date;
            string DateFirst;
            string DateLast;
            DateTime toDate;
            double LeaveCount_Status_2;
            DataTable dtClubLeave;
            string filter;
            DataRow drClubLeave;
            string strClubedLeaveNames;
            string EmployeeLeaveEntryClub;
            string ClubLeaveTypeId;
            string strClubLeaveNames;
            EmployeeLeaveEntry objEmployeeLeaveEntry;
            double LeaveStatus_Count;
            string result;
            string strLogMessage;
            string[] ReportingManagersIds;
            Staff objReportingManager;
            string strMessage;
            string ServerName;
            string Internal_Url;
            string External_Url;
            SMTPMailSetting objMaildetail2;
            string strSubject;
            string retmessage;

            string[] NotifierIds;
            string strMessage1;
            SMTPMailSetting objMaildetail1;
            string subject;
            string retmessage1;
            bool result1;




            try
            {
                // When model binding reported errors, this block is skipped and the code after it
                // joins those errors into the reply. Every path inside the block returns, so that
                // code runs only for an invalid model.
                if (ModelState.IsValid)
                {
                    // For leave type 2, WOP_HPDate is re-encoded from "dd MMM yyyy" to
                    // "yyyy-MM-dd" so the DAL calls get a fixed format. ToDate is forced equal to
                    // FromDate, so only one day can be applied for. ParseExact throws on any other
                    // format, and that exception ends in the outer catch.
                    if (LeaveTypeId == "2")
                    {
                        if (!string.IsNullOrWhiteSpace(WOP_HPDate))
                        {
                            DateTime dtCompOffDate = DateTime.ParseExact(WOP_HPDate, "dd MMM yyyy", CultureInfo.InvariantCulture);
                            WOP_HPDate = dtCompOffDate.ToString("yyyy-MM-dd");
                        }
                        ToDate = FromDate;
                    }
                    log.Info(LeaveTypeId + "," + FromDate + "," + ToDate + "," + LeaveStatus + "," + LeaveBalance + "," + Remarks + "," + ApplicableSession + "," + ReportingManagersMailIds + "," + WOP_HPDate);

                    // A missing session value leaves this null, and the first member access on it
                    // throws into the outer catch.
                    objESSEmployee = Session["objESSEmployee"] as ESSEmployee;
                    objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
                    objEmployeeDAL = new EmployeeDAL();
                    objSettings = new SettingsDAL();
                    objLeaveTypeDAL = new LeaveTypeDAL();
                    // Convert.ToInt16 throws on a non-numeric LeaveTypeId, so the type id must be
                    // a small integer string.
                    objLeaveType = objLeaveTypeDAL.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeId));
                    // The balance result is kept in objJsonResult and read again when the manager
                    // mail lists the balance. Every later assignment to objJsonResult before that
                    // point is followed by a return, so it survives until it is read.
                    objJsonResult = CheckActualLeaveBalance(LeaveTypeId.ToString(), FromDate);
                    SendMailAllReportingManager = Convert.ToBoolean(objSettings.LoadVisibleInvisibleOption("SendMailAllReportingManager"));
                    // When the setting is on and the client sent no manager ids, the list is built
                    // from every reporting manager, each id followed by a comma, for example
                    // "12,15,". The empty item after the last comma is skipped by the Trim checks
                    // when the list is split.
                    if (SendMailAllReportingManager && String.IsNullOrWhiteSpace(ReportingManagersMailIds))
                    {
                        objManagerDetails = objEmployeeDAL.LoadReportingManagerByEmployeeId(objESSEmployee.EmployeeId);
                        foreach (ManagerDetails item in objManagerDetails)
                        {
                            ReportingManagersMailIds += item.EmployeeId + ",";
                        }
                    }
                    // These checks run in order and stop at the first failure: a status must be
                    // chosen, the range must not be reversed (only the date parts are compared), a
                    // fractional day cannot use session "All" except for type 2, and a negative
                    // balance is rejected unless the type allows it or is type 2.
                    if (string.IsNullOrWhiteSpace(LeaveStatus))
                    {
                        objJsonResult = Json(new { success = false, message = "please select LeaveStatus." });
                        return objJsonResult;
                    }
                    else if (Convert.ToDateTime(FromDate).Date > Convert.ToDateTime(ToDate).Date)
                    {
                        objJsonResult = Json(new { success = false, message = "From Date should not be greater than To Date." });
                        return objJsonResult;
                    }
                    else if ((Convert.ToDouble(LeaveStatus) < 1) && (ApplicableSession == "All") && LeaveTypeId != "2")
                    {
                        objJsonResult = Json(new { success = false, message = "Please select the Session either Session1 or Session2." });
                        return objJsonResult;
                    }
                    else if ((Convert.ToDouble(LeaveBalance) < 0) && (!Convert.ToBoolean(objLeaveType.IsAllowNegativeBalance))&& objLeaveType.LeaveTypeId!=2)
                    {
                        objJsonResult = Json(new { success = false, message = "You do not have  balance for this leave type." });
                        return objJsonResult;
                    }
                    else
                    {
                        // TotalDays is the number of days in the range times the day fraction,
                        // taking DateDiff_int as the day count between the two dates. For example,
                        // a three-day range gives a difference of 2, and 2 + 1 = 3 days, or 1.5 at
                        // status 0.5. Any status other than 0.25 or 0.5 counts each day as a full
                        // day.
                        TotalDays = 0;
                        if (Convert.ToDouble(LeaveStatus) == 0.25)
                        {
                            TotalDays = ((CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate)) + 1) * 0.25;
                        }
                        else if (Convert.ToDouble(LeaveStatus) == 0.5)
                        {
                            TotalDays = ((CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate)) + 1) * 0.5;
                        }
                        else
                        {
                            TotalDays = ((CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate)) + 1);
                        }

                        // A limit of zero or less means no limit, for both the minimum and the
                        // maximum days per instance.
                        if ((objLeaveType.MinLeaveAvailPerInst > 0) && (TotalDays < objLeaveType.MinLeaveAvailPerInst))
                        {
                            objJsonResult = Json(new { success = false, message = "Minimum " + objLeaveType.MinLeaveAvailPerInst + " days Leave has to be Availed for the " + objLeaveType.LeaveTypeName });
                            return objJsonResult;
                        }
                        else if ((objLeaveType.MaxLeaveAvailPerInst > 0) && (TotalDays > objLeaveType.MaxLeaveAvailPerInst))
                        {
                            objJsonResult = Json(new { success = false, message = "Maximum " + objLeaveType.MaxLeaveAvailPerInst + " days Leave Can be taken for the " + objLeaveType.LeaveTypeName });
                            return objJsonResult;
                        }
                        else
                        {
                            // DaysGap runs from the ToDate of the employee's last leave of this
                            // type before FromDate up to FromDate, plus one. For example, a last
                            // leave ending three days before FromDate gives 3 + 1 = 4. With
                            // MinGapBwTwoInst set to 5, that request is rejected.
                            DaysGap = CommonFunction.DateDiff_int(DateInterval.Day, objEmployeeLeaveEntryDAL.GetLastLeaveToDate(Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd"), objESSEmployee.EmployeeId.ToString(), objLeaveType.LeaveTypeId.ToString()).ToString("yyyy-MM-dd"), FromDate) + 1;
                            if ((objLeaveType.MinGapBwTwoInst > 0) && (DaysGap < objLeaveType.MinGapBwTwoInst))
                            {
                                objJsonResult = Json(new { success = false, message = "Minimum " + objLeaveType.MinGapBwTwoInst + " days Gap should be their for " + objLeaveType.LeaveTypeName + " before Applying." });
                                return objJsonResult;
                            }

                            // totalCount is the number of instances already taken in FromDate's
                            // calendar year. The check uses ">", so with MaxAllowInstYear 3 an
                            // employee who already has 3 instances still passes.
                            totalCount = objEmployeeLeaveEntryDAL.GetLeaveTakenbetween(Convert.ToDateTime(FromDate).ToString("yyyy"), objESSEmployee.EmployeeId.ToString(), objLeaveType.LeaveTypeId.ToString());
                            if ((objLeaveType.MaxAllowInstYear > 0) && (totalCount > objLeaveType.MaxAllowInstYear))
                            {
                                objJsonResult = Json(new { success = false, message = "You have exceeded the Maximum Instance Leave Limit for " + objLeaveType.LeaveTypeName });
                                return objJsonResult;
                            }

                            string Gender = objESSEmployee.Gender;
                            // A leave type with Gender "All" applies to everyone; any other value
                            // must equal the employee's Gender string exactly.
                            if ((objLeaveType.Gender != "All") && (objLeaveType.Gender != Gender))
                            {
                                objJsonResult = Json(new { success = false, message = objLeaveType.LeaveTypeName + " Leave Type is applicable for " + objLeaveType.Gender + " Employees only. So please select " + objLeaveType.Gender + " Employees only." });
                                return objJsonResult;
                            }
                            DOJ = Convert.ToDateTime(objESSEmployee.DOJ);
                            DOC = Convert.ToDateTime(objESSEmployee.DOC);

                            // AvailFrom chooses the eligibility rule. Under JoiningDate and
                            // ConfirmationDate, both range ends must fall on or after the date in
                            // question. Any other AvailFrom value skips this check.
                            if (objLeaveType.AvailFrom == "JoiningDate")
                            {
                                if ((Convert.ToDateTime(FromDate) < DOJ) || (Convert.ToDateTime(ToDate) < DOJ))
                                {
                                    objJsonResult = Json(new { success = false, message = "You cannot avail this leave type due to AvailFrom 'After Date Of Joining'." });
                                    return objJsonResult;
                                }
                            }
                            else if (objLeaveType.AvailFrom == "ConfirmationDate")
                            {
                                if ((Convert.ToDateTime(FromDate) < DOC) || (Convert.ToDateTime(ToDate) < DOC))
                                {
                                    objJsonResult = Json(new { success = false, message = "You cannot avail this leave type due to AvailFrom 'After Date Of Confirmation'." });
                                    return objJsonResult;
                                }
                            }
                            else if (objLeaveType.AvailFrom == "AfterEmploymentCompleted")
                            {
                                // This rule measures employment length up to today, not up to
                                // FromDate, and compares it with AvailAfterDaysEmployment.
                                DOJ_DateDiff = CommonFunction.DateDiff_int(DateInterval.Day, DOJ.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                if (DOJ_DateDiff < objLeaveType.AvailAfterDaysEmployment)
                                {
                                    objJsonResult = Json(new { success = false, message = "You cannot avail this leave type due to AvailFrom 'After Employment Completion'." });
                                    return objJsonResult;
                                }
                            }

                            if (LeaveTypeId == "2")
                            {
                                if (!string.IsNullOrWhiteSpace(WOP_HPDate))
                                {
                                    // IsAllowTakeCompOff returns a non-blank message when the
                                    // comp-off for WOP_HPDate cannot be taken, and that message
                                    // goes back to the client unchanged.
                                    AlreadyEmployeeIdAppliedField = objEmployeeLeaveEntryDAL.IsAllowTakeCompOff(WOP_HPDate, LeaveStatus, objESSEmployee.EmployeeId.ToString());
                                    if (!string.IsNullOrWhiteSpace(AlreadyEmployeeIdAppliedField))
                                    {
                                        objJsonResult = Json(new { success = false, message = AlreadyEmployeeIdAppliedField });
                                        return objJsonResult;
                                    }
                                }
                            }


                            // This value is stored as BetweenDaysCount and later taken off the day
                            // count shown to managers. That use shows it is the count of holiday
                            // and week-off days inside the range for this status.
                            Balance_Status_2 = objEmployeeLeaveEntryDAL.IsHolidayWeekOffExistsBetweenFindDays(objESSEmployee.EmployeeId, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate), Convert.ToDouble(LeaveStatus));


                            EmployeeId = Convert.ToInt32(objESSEmployee.EmployeeId);
                            IsSalNeg = false;
                            // When IsCTakeUnlimitedLe returns true for the employee, the monthly
                            // cap below is not applied.
                            IsSalNeg = objEmployeeDAL.IsCTakeUnlimitedLe(EmployeeId.ToString());

                            // The monthly cap adds the requested days (range length times
                            // LeaveStatus) to the leave of this type already counted in FromDate's
                            // month, from day 1 to the month's last day. Both branches add the
                            // whole range, even when it runs into the next month. For example,
                            // with a cap of 2 and 1.5 already taken, one half day gives 2 and is
                            // allowed, but one full day gives 2.5 and is rejected.
                            if (objLeaveType.MaxTakePerMonth > 0 && !IsSalNeg)
                            {
                                convert_Date = Convert.ToDateTime(FromDate);
                                DateFirst = convert_Date.Year + "-" + convert_Date.Month + "-01";
                                DateLast = convert_Date.Year + "-" + convert_Date.Month + "-" + DateTime.DaysInMonth(convert_Date.Year, convert_Date.Month);
                                toDate = Convert.ToDateTime(ToDate);
                                LeaveCount_Status_2 = objEmployeeLeaveEntryDAL.GetEmployeeLeaveCountByDate(EmployeeId.ToString(), objLeaveType.LeaveTypeId.ToString(), DateFirst, DateLast);
                                if (convert_Date.Month == toDate.Month && convert_Date.Year == toDate.Year)
                                {
                                    LeaveCount_Status_2 += (CommonFunction.DateDiff(DateInterval.Day, convert_Date.ToString("yyyy-MM-dd"), toDate.ToString("yyyy-MM-dd")) + 1) * Convert.ToDouble(LeaveStatus);
                                }
                                else
                                {
                                    LeaveCount_Status_2 += (CommonFunction.DateDiff(DateInterval.Day, FromDate, toDate.ToString("yyyy-MM-dd")) + 1) * Convert.ToDouble(LeaveStatus);
                                }
                                if (LeaveCount_Status_2 > objLeaveType.MaxTakePerMonth)
                                {
                                    objJsonResult = Json(new { success = false, message = "you cannot avail this leave type due to max take Limit." });
                                    return objJsonResult;
                                }
                            }

                            // The overlap check runs only for full-day applications covering
                            // session "All". Half and quarter days, or a single session, skip it.
                            if (Convert.ToDouble(LeaveStatus) == 1 && ApplicableSession == "All")
                            {
                                if (objEmployeeLeaveEntryDAL.IsLeaveExistsBetweenFromDateToDate(EmployeeId.ToString(), Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd"), Convert.ToDouble(LeaveStatus)))
                                {
                                    objJsonResult = Json(new { success = false, message = "Leave Entry is already exists between given FromDate and ToDate." });
                                    return objJsonResult;
                                }
                            }


                            // ClubLeaveTypesId is put between "0" and "0" to form an IN list,
                            // which gives a valid list only if the stored value starts and ends
                            // with a comma. For example, ",3,5," becomes "(0,3,5,0)". A blank
                            // value or "0" means no clubbing rule.
                            if (!string.IsNullOrWhiteSpace(objLeaveType.ClubLeaveTypesId) && objLeaveType.ClubLeaveTypesId.Trim() != "0")
                            {
                                // The table holds the employee's leaves that adjoin the requested
                                // range. If any of them has a type outside this type's allowed
                                // list, the application is rejected and the codes of the allowed
                                // types are named in the message.
                                dtClubLeave = objEmployeeLeaveEntryDAL.GetPreixSuffixContinuousLeave(EmployeeId.ToString(), Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd"));
                                filter = "LeaveTypeId Not in (0" + objLeaveType.ClubLeaveTypesId + "0)";
                                drClubLeave = dtClubLeave.Select(filter).FirstOrDefault();
                                if (drClubLeave != null)
                                {
                                    strClubedLeaveNames = "LeaveTypeId  in (0" + objLeaveType.ClubLeaveTypesId + "0)";
                                    EmployeeLeaveEntryClub = objLeaveTypeDAL.GetLeaveTypeCodes(strClubedLeaveNames);
                                    objJsonResult = Json(new { success = false, message = "This leave can only be Clubbed With - " + EmployeeLeaveEntryClub });
                                    return objJsonResult;
                                }
                                // The rule must hold both ways: each adjoining leave type with its
                                // own clubbing list must list this type, matched as ",id," inside
                                // that list. Adjoining types whose list is blank or "0" impose no
                                // limit.
                                foreach (DataRow itemClubLeave in dtClubLeave.Rows)
                                {
                                    //when the LeaveTypeId from Clubbed table is not part of next continuous leave then Validation will kick in
                                    ClubLeaveTypeId = itemClubLeave["LeaveTypeId"].ToString();
                                    strClubLeaveNames = objLeaveTypeDAL.GetLeaveTypeClubbedDetails(ClubLeaveTypeId);
                                    if (!string.IsNullOrWhiteSpace(strClubLeaveNames) && strClubLeaveNames != "0")
                                    {
                                        if (!strClubLeaveNames.Contains("," + objLeaveType.LeaveTypeId + ","))
                                        {
                                            strClubedLeaveNames = "LeaveTypeId  in (0" + objLeaveType.ClubLeaveTypesId + "0)";
                                            EmployeeLeaveEntryClub = objLeaveTypeDAL.GetLeaveTypeCodes(strClubedLeaveNames);
                                            objJsonResult = Json(new { success = false, message = "This leave can only be Clubbed With - " + EmployeeLeaveEntryClub });
                                            return objJsonResult;
                                        }
                                    }

                                }

                            }

                            // The entry is always created unapproved: IsApproved is
                            // Convert.ToInt16(false), which is 0, ApprovedBy is empty and the
                            // status is "Applied". Remarks fills both Remarks and Reason.
                            objEmployeeLeaveEntry = new EmployeeLeaveEntry();
                            objEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
                            objEmployeeLeaveEntry.EmployeeIds = new ArrayList();
                            objEmployeeLeaveEntry.LeaveStatus = LeaveStatus;
                            objEmployeeLeaveEntry.LeaveDuration = 0;
                            objEmployeeLeaveEntry.BetweenDaysCount = Balance_Status_2;

                            // LeaveStatus_Count is the day count shown to managers: the range
                            // length times LeaveStatus, minus the holiday and week-off days. For
                            // example, five full days with two week-off days inside give 5 - 2 =
                            // 3.
                            LeaveStatus_Count = ((CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate)) + 1) * Convert.ToDouble(LeaveStatus);
                            LeaveStatus_Count = LeaveStatus_Count - Balance_Status_2;

                            objEmployeeLeaveEntry.EmployeeCodes.Add(objESSEmployee.EmployeeCode);
                            objEmployeeLeaveEntry.EmployeeIds.Add(EmployeeId.ToString());
                            objEmployeeLeaveEntry.LeaveTypeId = Convert.ToInt16(LeaveTypeId);
                            objEmployeeLeaveEntry.LeaveDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                            objEmployeeLeaveEntry.ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");
                            objEmployeeLeaveEntry.IsApproved = Convert.ToInt16(false);
                            objEmployeeLeaveEntry.ApprovedBy = "";
                            objEmployeeLeaveEntry.Remarks = Remarks;
                            objEmployeeLeaveEntry.Reason = Remarks;
                            objEmployeeLeaveEntry.LeaveSubCategory = LeaveSubCategory;
                            objEmployeeLeaveEntry.ContactNumber = "";
                            objEmployeeLeaveEntry.LastModifiedBy = objESSEmployee.LoginName;
                            objEmployeeLeaveEntry.ApplicableSession = ApplicableSession;
                            objEmployeeLeaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                            objEmployeeLeaveEntry.LeaveApplicationStatus = "Applied";
                            objEmployeeLeaveEntry.AppliedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            objEmployeeLeaveEntry.AttachmentFileName = AttachmentFileName;
                            objEmployeeLeaveEntry.WOP_HPDate = WOP_HPDate;

                            strLogMessage = "";
                            // A blank result, or one that contains "Success", counts as saved. Any
                            // other text is returned as the failure message, and no mail, SMS or
                            // comp-off update happens.
                            result = objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                            if (!string.IsNullOrWhiteSpace(result) && !result.Contains("Success"))
                            {

                                objJsonResult = Json(new { success = false, message = result });
                                return objJsonResult;
                            }
                            else
                            {

                                // After a successful save, the comp-off request for the worked
                                // date WOP_HPDate is updated against the leave date. This runs
                                // only for type 2 when that date was given.
                                if (LeaveTypeId == "2")
                                {
                                    if (!string.IsNullOrWhiteSpace(WOP_HPDate))
                                    {
                                        objEmployeeLeaveEntryDAL.UpdateEmployeeCompOffRequestEntries(Convert.ToDateTime(WOP_HPDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd"), 0, 1, objESSEmployee.EmployeeId.ToString());
                                    }
                                }

                                if (!string.IsNullOrWhiteSpace(ReportingManagersMailIds))
                                {
                                    // Each non-blank id is looked up as an employee. A manager
                                    // gets mail only when he has a non-empty Email and
                                    // IsRecieveNotification converts to true.
                                    ReportingManagersIds = ReportingManagersMailIds.Split(',');

                                    foreach (string id in ReportingManagersIds)
                                    {

                                        if (id.Trim() != "")
                                        {
                                            objReportingManager = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt32(id));
                                            if (objReportingManager.Email != "" && Convert.ToBoolean(objReportingManager.IsRecieveNotification))
                                            {

                                                strMessage = "";

                                                #region Mail Address Genration

                                                strMessage += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Leave Application:</b> </td></tr></table>";

                                                strMessage += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + objReportingManager.EmployeeName + ",</td></tr><tr><td><br />" + objESSEmployee.EmployeeName + " has applied for the Leave. Leave Details are as Below<br /><br /></td></tr></table>";
                                                strMessage += "<table align='center'>";
                                                strMessage += "<tr><td> LeaveType</td><td>" + objLeaveType.LeaveTypeName + "</td> </tr>";
                                                // The balance comes from the result saved at the
                                                // start. If that object has a single Balance
                                                // property, its ToString reads "{ Balance = x }",
                                                // and the replacements and Trim leave just x.
                                                strMessage += "<tr><td> Leave Balance</td><td>" + objJsonResult.Data.ToString().Replace("Balance =", "").Replace("{", "").Replace("}", "").Trim() + "</td> </tr>";
                                                strMessage += "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                                strMessage += "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                                strMessage += "<tr><td> Number of days</td><td>" + LeaveStatus_Count + "</td> </tr>";
                                                strMessage += "<tr><td> Remarks</td><td>" + HttpUtility.HtmlEncode(Remarks) + "</td> </tr>";
                                                strMessage += "</table>";
                                                // When IsAppDeThroughMail is missing or true, the
                                                // mail gets the approve and decline wording and
                                                // links. When it is present and false, a portal
                                                // login link is added instead, but only if WebUrl is
                                                // set. A value that is not a boolean makes
                                                // Convert.ToBoolean throw.
                                                if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] == null || (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"])))
                                                {
                                                    strMessage += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to approve or declined the Leave Request.</td></tr></table>";
                                                }

                                                ServerName = System.Web.HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + System.Web.HttpContext.Current.Request.ServerVariables["SERVER_PORT"];
                                                if (ConfigurationManager.AppSettings["WebUrl"] != null)
                                                {
                                                    string WebUrl = ConfigurationManager.AppSettings["WebUrl"].ToString();
                                                    if (!string.IsNullOrWhiteSpace(WebUrl))
                                                    {
                                                        ServerName = WebUrl;
                                                    }
                                                }

                                                string MailApprovalURL = objSettings.GetMailApprovalURL();
                                                if (!string.IsNullOrWhiteSpace(MailApprovalURL))
                                                {
                                                    ServerName = MailApprovalURL;
                                                }

                                                // Both links carry the leave's details and the
                                                // manager's identity as query parameters for the
                                                // ManagerDetail LeaveApproveDeclined action. They
                                                // differ only in Status=Approved or Status=Declined.
                                                Internal_Url = "http://" + ServerName + "/ManagerDetail/LeaveApproveDeclined?LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + "&eMail=" + objESSEmployee.Email + "&LeaveStatus=" + HttpUtility.UrlEncode(objEmployeeLeaveEntry.LeaveStatus) + "&Reason=" + HttpUtility.UrlEncode(objEmployeeLeaveEntry.Remarks) + "&ContactNumber=" + objEmployeeLeaveEntry.ContactNumber + "&LoginName=" + objReportingManager.LoginName + "&LoginPassword=" + HttpUtility.UrlEncode(objReportingManager.LoginPassword) + "&EmployeeId=" + objESSEmployee.EmployeeId + "&FromDate=" + objEmployeeLeaveEntry.LeaveDate + "&ToDate=" + objEmployeeLeaveEntry.ToDate + "&Status=Approved&ApplicableSession=" + HttpUtility.UrlEncode(objEmployeeLeaveEntry.ApplicableSession) + "&ManagerId=" + objReportingManager.EmployeeId;
                                                External_Url = "http://" + ServerName + "/ManagerDetail/LeaveApproveDeclined?LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + "&eMail=" + objESSEmployee.Email + "&LeaveStatus=" + HttpUtility.UrlEncode(objEmployeeLeaveEntry.LeaveStatus) + "&Reason=" + HttpUtility.UrlEncode(objEmployeeLeaveEntry.Remarks) + "&ContactNumber=" + objEmployeeLeaveEntry.ContactNumber + "&LoginName=" + objReportingManager.LoginName + "&LoginPassword=" + HttpUtility.UrlEncode(objReportingManager.LoginPassword) + "&EmployeeId=" + objESSEmployee.EmployeeId + "&FromDate=" + objEmployeeLeaveEntry.LeaveDate + "&ToDate=" + objEmployeeLeaveEntry.ToDate + "&Status=Declined&ApplicableSession=" + HttpUtility.UrlEncode(objEmployeeLeaveEntry.ApplicableSession) + "&ManagerId=" + objReportingManager.EmployeeId;

                                                if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] == null || (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"])))
                                                {
                                                    strMessage += "<table align='center'><tr><td><a href='" + Internal_Url + "' shape='poly' target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Approved</a></td>&nbsp;&nbsp;&nbsp;&nbsp;<td><a href='" + External_Url + "' shape='poly'    target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Declined</a></td></tr></table>";
                                                }

                                                if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && !Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"]))
                                                {
                                                    if (ConfigurationManager.AppSettings["WebUrl"] != null)
                                                    {
                                                        string Url = ConfigurationManager.AppSettings["WebUrl"].ToString();
                                                        strMessage += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to Login to Portal.</td></tr></table>";
                                                        strMessage += "<table align='center'><tr><td><a href='" + Url + "' shape='poly' target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Login</a></td></tr></table>";
                                                    }
                                                }

                                                strMessage += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                                                #endregion

                                                // Mail settings are read again for each recipient.
                                                // The status text returned by the send call is
                                                // written to the log and does not change the reply.
                                                objMaildetail2 = objSettings.GetMailSettingsDetails();
                                                strSubject = "Vacation Plan From " + FromDate + " To " + ToDate;
                                                retmessage = CommonFunction.SendmailString_Async(objMaildetail2.email, objMaildetail2.SMTPHost, Convert.ToInt16(objMaildetail2.Port), Convert.ToBoolean(objMaildetail2.EnableSSL), objMaildetail2.DisplayName, objMaildetail2.SMTPUserName, objMaildetail2.SMTPPassword, objReportingManager.Email, strSubject, strMessage, true, false, strLogMessage);
                                                writeLog("Mail Status For Employee - " + objReportingManager.Email + "--->" + retmessage, false);

                                            }

                                        }
                                    }
                                }


                                // Notifier entries are used as e-mail addresses directly, with no
                                // employee lookup, and get a shorter mail without the balance or
                                // links. Their day count is the range length times LeaveStatus,
                                // without subtracting holidays and week-off days.
                                if (!string.IsNullOrWhiteSpace(NotifierMailIds))
                                {
                                    NotifierIds = NotifierMailIds.Split(',');

                                    foreach (string id in NotifierIds)
                                    {
                                        if (id.Trim() != "")
                                        {
                                            strMessage1 = "";

                                            #region Mail Address Genration

                                            strMessage1 += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Leave Application:</b> </td></tr></table>";

                                            strMessage1 += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear Sir,</td></tr><tr><td><br />" + objESSEmployee.EmployeeName + " has applied for the Leave. Leave Details are as Below<br /><br /></td></tr></table>";
                                            strMessage1 += "<table align='center'>";
                                            strMessage1 += "<tr><td> LeaveType</td><td>" + objLeaveType.LeaveTypeName + "</td> </tr>";
                                            strMessage1 += "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                            strMessage1 += "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                            strMessage1 += "<tr><td> Number of days</td><td>" + (((CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate)) + 1) * Convert.ToDouble(LeaveStatus)) + "</td> </tr>";
                                            strMessage1 += "<tr><td> Remarks</td><td>" + HttpUtility.HtmlEncode(Remarks) + "</td> </tr>";
                                            strMessage1 += "</table>";

                                            strMessage1 += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                                            #endregion

                                            objMaildetail1 = objSettings.GetMailSettingsDetails();
                                            subject = "Vacation Plan From " + FromDate + " To " + ToDate;
                                            retmessage1 = CommonFunction.SendmailString_Async(objMaildetail1.email, objMaildetail1.SMTPHost, Convert.ToInt16(objMaildetail1.Port), Convert.ToBoolean(objMaildetail1.EnableSSL), objMaildetail1.DisplayName, objMaildetail1.SMTPUserName, objMaildetail1.SMTPPassword, id, subject, strMessage1, true, false, "");
                                            writeLog("Mail Status For Notifier - " + id + "--->" + retmessage1, false);

                                        }
                                    }
                                }

                                // Any error while reading the IsSendSMSforLeave setting turns SMS
                                // off instead of failing a leave that is already saved.
                                result1 = false;
                                try
                                {
                                    result1 = objSettings.GetSettingsScalerBool("MasterSettings", "IsSendSMSforLeave");
                                }
                                catch (Exception)
                                {
                                    result1 = false;
                                }

                                if (result1)
                                {
                                    if (!string.IsNullOrWhiteSpace(ReportingManagersMailIds))
                                    {
                                        ReportingManagersIds = ReportingManagersMailIds.Split(',');

                                        foreach (string id in ReportingManagersIds)
                                        {
                                            if (id.Trim() != "")
                                            {
                                                // Each manager id is converted with Convert.ToInt16
                                                // here, unlike Convert.ToInt32 in the mail loop.
                                                // empmanager holds the applicant's own details,
                                                // looked up by EmployeeId, whose name opens the SMS
                                                // text.
                                                objReportingManager = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt16(id));
                                                Staff empmanager = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt16(EmployeeId));
                                                string LDays = "";
                                                // LDays matches the exact status strings only. Any
                                                // other spelling, such as "1.0", leaves the day
                                                // wording empty in the SMS.
                                                if (LeaveStatus == "1")
                                                {
                                                    LDays = "Full Day";
                                                }
                                                else if (LeaveStatus == "0.5")
                                                {
                                                    LDays = "Half Day";
                                                }
                                                else if (LeaveStatus == "0.25")
                                                {
                                                    LDays = "Quater Day";
                                                }
                                                strMessage = empmanager.EmployeeName + " has applied  " + objLeaveType.LeaveTypeCode + " leave for " + LDays + " from " + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + " to " + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + ".  You may confirm or decline the request through mail/Portal";
                                                CommonFunction.SendSMS(objReportingManager.ContactNo, strMessage, objReportingManager.EmployeeCode);
                                            }
                                        }
                                    }
                                }
                                GC.Collect();
                                GC.SuppressFinalize(this);

                                // Success is reported no matter what the mail and SMS sends
                                // returned.
                                objJsonResult = Json(new { success = true, message = "Leave Applied Successfully." });
                                return objJsonResult;
                            }



                        }
                    }

                }

                // All model-binding error messages are joined with newlines into a single failure
                // message.
                string errorMessages = string.Join(Environment.NewLine, ModelState.Values
                                       .SelectMany(v => v.Errors)
                                       .Select(e => e.ErrorMessage));
                objJsonResult = Json(new { success = false, message = errorMessages });

            }
            catch (Exception ex)
            {
                // Any exception from parsing, conversion or the DAL calls is returned as
                // success=false with the exception's message. This includes exceptions thrown
                // after the entry has been saved.
                objJsonResult = Json(new { success = false, message = ex.Message });
            }
            return objJsonResult;
        }


    }
}
