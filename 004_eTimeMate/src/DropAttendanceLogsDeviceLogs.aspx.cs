/*
 * Drops the monthly AttendanceLogs_ and DeviceLogs_ tables for each month touched by a chosen date
 * range. It first checks that both dates are set and in order. It then steps month by month from
 * the first day of the From month, sending one drop per table through SettingsDAL.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class DropAttendanceLogsDeviceLogs : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        private void MessageBox(string strMessage)
        {
            lbl_Message.Text = strMessage;
        }

        protected void btn_Drop_OnClick(object sender, EventArgs e)
        {
            if (dtp_FromDate.SelectedDate == null)
            {
                MessageBox("Please select From Date");
                return;
            }
            if (dtp_ToDate.SelectedDate == null)
            {
                MessageBox("Please select To Date");
                return;
            }
            if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
            {
                MessageBox("From Date cannot be greater than ToDate");
                return;
            }

            string strFromYYYYMM;

            DateTime dtFromDate = dtp_FromDate.SelectedDate.Value;
            // Snapping to the 1st makes the loop include the From month even when To falls earlier
            // in its own month; a From of the 15th and a To of the 2nd, two months later, gives
            // three months.
            dtFromDate = new DateTime(dtFromDate.Year, dtFromDate.Month, 1);
            DateTime dtToDate = dtp_ToDate.SelectedDate.Value;
            SettingsDAL odbcHelper = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            for (; dtFromDate <= dtToDate; dtFromDate = dtFromDate.AddMonths(1))
            {
                // The "M" format has no leading zero, so month 3 yields a suffix of 3_ followed by
                // the four-digit year.
                strFromYYYYMM = dtFromDate.ToString("M_yyyy");
                string strAttendanceLogs = "AttendanceLogs_" + strFromYYYYMM;
                string strDeviceLogs = "DeviceLogs_" + strFromYYYYMM;
                // Neither call's return value is read, and the closing message at the end does not
                // depend on them.
                odbcHelper.ExecuteNonQueryTryCatch("drop table " + strAttendanceLogs);
                odbcHelper.ExecuteNonQueryTryCatch("drop table " + strDeviceLogs);
            }
            
            MessageBox("Deleted Successfully");
        }
}
