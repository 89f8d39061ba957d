/*
 * Recalculates attendance for a comma-separated list of employees over a date range, either one
 * employee after another or with Parallel.ForEach. Both versions read the IsSingleWorkerProcess
 * setting and check attendance-month locks through AttMonthDAL: one check for the whole range when
 * locking isn't by company, or a check for each employee when it is. Each employee that isn't
 * skipped is passed to CalculateAttendance.CalculateEmployeeAttendance, a RadProgressContext bar
 * is updated, and the result is written to the given Label through MessageBox. Both need an
 * HttpContext and expect array_EmployeesIdsDepartmentIds to hold the employee, department and
 * company id lists at indexes 0, 1 and 2.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Microsoft.Reporting.WebForms;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Threading.Tasks;
using System.Threading;
using Telerik.Web.UI;

public class CalculateEmployeeAttendance
	{
        // OLD WAY 
        public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds, string FromDate,
            string ToDate, Label lbl_Message)
        {
            // The setting defaults to true when the key is missing. A value that isn't a boolean
            // string makes Convert.ToBoolean throw before any work starts.
            bool IsSingleWorkerProcess = true;
            if (System.Configuration.ConfigurationManager.AppSettings["IsSingleWorkerProcess"] != null)
                IsSingleWorkerProcess = System.Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsSingleWorkerProcess"]);
            DateTime currentDateTimeStart = DateTime.Now;
            // Both dates are parsed here, outside the try block, so a date string that can't be
            // parsed throws out of the method instead of being shown on the label.
            DateTime FromDate_DateTime = Convert.ToDateTime(FromDate);
            DateTime ToDate_DateTime = Convert.ToDateTime(ToDate);
            // The session user is read with "as", so anything in the session that isn't a
            // SystemUser reaches the DAL as null.
            SettingsDAL objSettingsManagement = new SettingsDAL(new TenantDbContext(), HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
            AttMonthDAL objAttMonthManagement = new AttMonthDAL(new TenantDbContext(), HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
            bool IsAttLockByCompany = objSettingsManagement.IsAttLockByCompanyMasterSettings();
            List<AttMonth> employeeAttMonth = new List<AttMonth>();
            // Without company-level locking, one range-wide check decides for every employee. With
            // company-level locking, the locked months are loaded once here and each employee is
            // tested inside the loop instead.
            if (IsAttLockByCompany == false)
            {
                var IsAttLocked = objAttMonthManagement.IsAttendanceLocked(FromDate_DateTime.ToString("yyyy-MM-dd"), ToDate_DateTime.ToString("yyyy-MM-dd"), 0, "");
                if (IsAttLocked)
                {
                    if (lbl_Message != null)
                    {
                        MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range", lbl_Message);
                    }
                    return;
                }
            }
            else
            {
                // Builds the first day of FromDate's month as "yyyy-MM-01" and loads the
                // attendance months from that point. The loop tests these against each employee's
                // company.
                var fromMonthStart = Convert.ToDateTime(FromDate).ToString("yyyy-MM") + "-01";
                employeeAttMonth = objAttMonthManagement.GetAttMonthList(fromMonthStart);   // EmployeeID,StartDateRaw,EndDate,CompanyId
            }

            // Index 3 holds one company id for each employee, in the same order as index 0.
            // EmpIndex pairs them positionally, so a shorter list throws IndexOutOfRangeException,
            // which the catch below shows on the label.
            string employeeIds = array_EmployeesIdsDepartmentIds[0];
            string departmentIds = array_EmployeesIdsDepartmentIds[1];
            string companyIds = array_EmployeesIdsDepartmentIds[2];
            string Ids_CompanyAndEmployee = array_EmployeesIdsDepartmentIds[3];
            
            var objCalculateAttendance = new CalculateAttendance(FromDate, ToDate, departmentIds, employeeIds,
                        "SmartOfficeWeb", companyIds, "", new TenantDbContext(), HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

            
            // Stays null when IsSingleWorkerProcess is false. Every later use of progress is
            // guarded by the same flag.
            var progress = default(RadProgressContext);
            if (IsSingleWorkerProcess)
            {
                // No matter how much time a process takes, can hand refresh regularly
                progress = RadProgressContext.Current;
                progress.PrimaryTotal = 1;
                progress.PrimaryValue = 1;
                progress.PrimaryPercent = 100;
            }

            double pbar_Step = 00;
            string[] cmpEmpIds = employeeIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            String[] Str_CompanyIds = Ids_CompanyAndEmployee.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // int.Parse throws on an entry that isn't numeric. Because this line is outside the
            // try block, that exception leaves the method.
            int[] companyIdInts = Str_CompanyIds.Select(id => int.Parse(id.Trim())).ToArray();
            int cmp_IDsCount = cmpEmpIds.Length;
            int EmpIndex = 0;
            try
            {
                foreach (string EmployeeId in cmpEmpIds)
                {
                    if (!EmployeeId.Equals(""))
                    {
                        // Checked before each employee, so the loop stops between employees once
                        // the browser has gone, not in the middle of one.
                        if ((HttpContext.Current == null || !HttpContext.Current.Response.IsClientConnected))
                        {
                            HttpContext.Current.Response.Flush();
                            HttpContext.Current.ApplicationInstance.CompleteRequest();
                            return;
                        }
                        if (IsAttLockByCompany)
                        {
                            // Company ids are wrapped in commas before matching, so ",1," doesn't
                            // match inside ",12,". A month listing ",0," applies to every company.
                            // A matching employee is skipped without moving the progress bar.
                            bool IsEmployeeAttMonth = employeeAttMonth.Any(m => m.CompanyIds.Contains(",0,") || m.CompanyIds.Contains($",{companyIdInts[EmpIndex]},"));
                            if (IsEmployeeAttMonth)
                            {
                                EmpIndex += 1;
                                continue;
                            }
                        }
                        objCalculateAttendance.CalculateEmployeeAttendance(FromDate, ToDate, EmployeeId, false, "");
                    }
                    if (IsSingleWorkerProcess && cmp_IDsCount > 0)
                    {
                        pbar_Step += 1.0;
                        // Example: after 3 of 8 employees, 3/8*100 = 37.5, which truncates to 37.
                        // TimeEstimated is then (100-37)*100 = 6300.
                        int percentage = (int)((pbar_Step / cmp_IDsCount) * 100);
                        progress.SecondaryValue = percentage;
                        progress.SecondaryPercent = percentage;
                        progress.CurrentOperationText = percentage.ToString() + " %";
                        progress.TimeEstimated = (100 - percentage) * 100;
                    }
                    EmpIndex += 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox("Error ocured--> " + ex.Message + System.Environment.NewLine + ex.StackTrace, lbl_Message);
                return;
            }

            if (IsSingleWorkerProcess)
            {
                progress.OperationComplete = true;
            }
            if (lbl_Message != null)
            {
                var currentDateTimeEnd = DateTime.Now;
                var timeTaken = currentDateTimeEnd - currentDateTimeStart;

                // TimeSpan.Hours excludes whole days, so a run of 26 hours shows as "02 hour".
                string timeTakenStr = string.Format("{0:D2} hour {1:D2} Minute {2:D2} Second",
                                                    timeTaken.Hours, timeTaken.Minutes, timeTaken.Seconds);
                MessageBox("Attendance Recalculated Successfully for Employees Count- " + cmpEmpIds.Count() + ". Recalculation took - " + timeTakenStr, lbl_Message);
            }
        }

        // New
        public void CalculateAttendance_Parallel(string[] array_EmployeesIdsDepartmentIds, string FromDate, string ToDate, System.Web.UI.WebControls.Label lbl_Message)
        {
            bool IsSingleWorkerProcess = true;
            if (ConfigurationManager.AppSettings["IsSingleWorkerProcess"] != null)
                IsSingleWorkerProcess = Convert.ToBoolean(ConfigurationManager.AppSettings["IsSingleWorkerProcess"]);

            DateTime start = DateTime.Now;

            DateTime fromDate = Convert.ToDateTime(FromDate);
            DateTime toDate = Convert.ToDateTime(ToDate);

            // Ids_CompanyAndEmployee isnt used
            string employeeIds = array_EmployeesIdsDepartmentIds[0];
            string departmentIds = array_EmployeesIdsDepartmentIds[1];
            string companyIds = array_EmployeesIdsDepartmentIds[2];
            

            SettingsDAL settingsDal = new SettingsDAL(new TenantDbContext(), HttpContext.Current.Session["objSystemUser"] as SystemUser);
            AttMonthDAL attMonthDal = new AttMonthDAL(new TenantDbContext(), HttpContext.Current.Session["objSystemUser"] as SystemUser);

            bool IsAttLockByCompany = settingsDal.IsAttLockByCompanyMasterSettings();

            // Attendance lock validation
            if (IsAttLockByCompany == false)
            {
                if (attMonthDal.IsAttendanceLocked(fromDate.ToString("yyyy-MM-dd"), toDate.ToString("yyyy-MM-dd"), 0, ""))
                {
                    if (lbl_Message != null)
                    {
                        MessageBox("Recalculation cannot occur. Attendance month is locked for the selected date range.", lbl_Message);
                    }
                    return;
                }
            }

            // Employees parse
            string[] empIds = employeeIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // This one service instance is shared by all the parallel workers below.
            var calcService = new CalculateAttendance(
                FromDate,
                ToDate,
                departmentIds,
                employeeIds,
                "SmartOfficeWeb",
                companyIds,
                "",
                null,
                null
            );

            // Single progress updates
            RadProgressContext progress = null;
            if (IsSingleWorkerProcess)
            {
                progress = RadProgressContext.Current;
                progress.PrimaryTotal = 1;
                progress.PrimaryValue = 1;
                progress.PrimaryPercent = 100;
            }

            double step = 0;
            // Guards step and the progress writes, because workers finish on different threads at
            // the same time.
            object sync = new object();

            var cts = new CancellationTokenSource();
            var token = cts.Token;
            // HttpContext.Current is captured on the request thread, because the monitor task and
            // the pool threads don't carry it.
            var context = HttpContext.Current;

            // Client disconnect monitoring
            Task.Run(() =>
            {
                // Polls once a second. Cancelling the token stops new iterations of
                // Parallel.ForEach and makes it throw OperationCanceledException.
                while (!token.IsCancellationRequested)
                {
                    try
                    {
                        if (context == null || !context.Response.IsClientConnected)
                        {
                            cts.Cancel();
                            break;
                        }
                    }
                    catch
                    {
                        cts.Cancel();
                        break;
                    }
                    Thread.Sleep(1000);
                }
            });

            try
            {
                Parallel.ForEach(
                    empIds,
                    new ParallelOptions
                    {
                        MaxDegreeOfParallelism = Environment.ProcessorCount,
                        CancellationToken = token
                    },
                    (employeeId, state) =>
                {
                    if (string.IsNullOrWhiteSpace(employeeId)) return;
                    if (token.IsCancellationRequested)
                    {
                        // state.Stop stops further iterations from being scheduled. Calls that are
                        // already running still finish.
                        state.Stop();
                        return;
                    }

                    // Per-employee lock
                    if (IsAttLockByCompany)
                    {
                        // Checks each employee separately. Convert.ToInt32 throws on a non-numeric
                        // id, and Parallel.ForEach rethrows that as an AggregateException, which
                        // the catch below receives.
                        bool locked = attMonthDal.IsAttendanceLockedByEmployeeId(
                            fromDate.ToString("yyyy-MM-dd"),
                            toDate.ToString("yyyy-MM-dd"),
                            Convert.ToInt32(employeeId),
                            ""
                        );

                        // A locked employee returns early, so step isn't increased and the bar
                        // doesn't reach 100 percent before OperationComplete is set.
                        if (locked) return;
                    }

                    // Recalc
                    calcService.CalculateEmployeeAttendance(FromDate, ToDate, employeeId, false, "");

                    // Progress
                    if (IsSingleWorkerProcess && empIds.Length > 0)
                    {
                        lock (sync)
                        {
                            step++;
                            // Same arithmetic as the sequential version. Because the count comes
                            // under the lock, each percentage step is reported once even though
                            // workers finish out of order.
                            int percent = (int)((step / empIds.Length) * 100);

                            progress.SecondaryValue = percent;
                            progress.SecondaryPercent = percent;
                            progress.CurrentOperationText = percent + " %";
                            progress.TimeEstimated = (100 - percent) * 100;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // This catches OperationCanceledException if CancellationToken is triggered
                if (lbl_Message != null)
                {
                    MessageBox("Client disconnected. Attendance recalculation was cancelled." + ex.Message, lbl_Message);
                }
                return;
            }

            if (IsSingleWorkerProcess)
                progress.OperationComplete = true;

            if (lbl_Message != null)
            {
                DateTime end = DateTime.Now;
                TimeSpan took = end - start;

                string duration = string.Format("{0:D2} hour {1:D2} Minute {2:D2} Second",
                    took.Hours, took.Minutes, took.Seconds);

                MessageBox("Attendance Recalculated Successfully. Recalculation took - " + duration,
                           lbl_Message);
            }
        }

        /// <summary>
        /// Writes the message into the label's Text, so lbl_Message must not be null.
        /// </summary>
        void MessageBox(string str, Label lbl_Message)
        {
            lbl_Message.Text = str;
        }
	}
