/*
 * Lists SMS message logs for a date range, an optional employee code and name, and a success
 * status, and lets the user resend selected messages through a configured HTTP SMS gateway. The
 * grid asks for data through NeedDataSource, which builds a filter from the form controls with
 * GenerateFilterExpression and loads MessageLogs rows through the DAL. The filter button only
 * rebinds the grid. The menu handler sends each selected message, records the gateway's success
 * flag in its log row, then rebinds so the updated statuses show.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;
using System.Net;
using eTimeMate_Library.ClassObj;

public partial class SMSLogs : System.Web.UI.Page
{
    /// <summary>
    /// On first load both date pickers default to today and the status list to its first entry.
    /// GenerateFilterExpression reads both dates' Value, so they must hold a date whenever the grid
    /// binds.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            drp_MessageStatus.SelectedIndex = 0;
        }
    }
    /// <summary>
    /// The label captions are set from AppSettings on every request, after the event handlers have
    /// run.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        lbl_EmployeeCode.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"];

    }

    /// <summary>
    /// Loads the rows first, then rewrites the column headers.
    /// </summary>
    protected void Grid_SMSLogs_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();
    }
    /// <summary>
    /// Replaces the default header words with AppSettings custom texts, taking the two-word phrases
    /// first so they match before Company, Grade and the other single words.
    /// </summary>
    private void SetCustomText()
    {
        string EmployeeCode = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn column in Grid_SMSLogs.Columns)
        {
            column.HeaderText = column.HeaderText.Replace("Employee Code", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }
    /// <summary>
    /// Passes the filter built from the form, with zero as the max-records argument, to the DAL for
    /// MessageLogs and sets the result as the grid's data source.
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, (HttpContext.Current.Session["objSystemUser"] as SystemUser));
        string APIDataMaxRecords = "0";
        string FilterExpression = GenerateFilterExpression();
        DataTable dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("MessageLogs", FilterExpression,Convert.ToInt32(APIDataMaxRecords), "", "", "", "");
        Grid_SMSLogs.DataSource = dt;
    }
    /// <summary>
    /// Rebind makes the grid raise NeedDataSource again, which rebuilds the filter from the current
    /// control values.
    /// </summary>
    protected void btn_Filter_OnClick(Object sender, EventArgs e)
    {
        Grid_SMSLogs.Rebind();
    }
    /// <summary>
    /// Builds a where-clause from the form. Dates are written as #yyyy-MM-dd 00:00# to #yyyy-MM-dd
    /// 23:59#, so the whole To day is included. Each optional clause ends with and, and the closing
    /// MessageLogId&gt;0 supplies the last operand. With code E1, an empty name and status All, the
    /// result is the date range, then Employees.EmployeeCode like '%E1%' and MessageLogId&gt;0.
    /// </summary>
    public string GenerateFilterExpression()
    {
        string filterExpression = "";
        filterExpression = " DownloadDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# and ";
        if (txt_EmployeeCode.Text.Trim() != "")
        {
            // Single quotes in the typed text are doubled so they stay inside the quoted LIKE
            // pattern.
            filterExpression = filterExpression + " Employees.EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
        }
        if(txt_EmployeeName.Text.Trim()!="")
        {
            filterExpression = filterExpression + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
        }
        if (drp_MessageStatus.Text != "All")
        {
            // Success maps to IsSuccess=1, and any other status except All maps to 0.
            string IsSuccess = drp_MessageStatus.Text == "Success" ? "1" : "0";
            filterExpression = filterExpression + " IsSuccess=" + IsSuccess + " and ";
        }
        filterExpression = filterExpression + " MessageLogId>0 ";
        return filterExpression;
    }

    /// <summary>
    /// Resends each selected log's message through the SMS gateway. The settings are read and the
    /// password decrypted once, before the loop.
    /// </summary>
    protected void RadMenu1_ItemClick(object sender, RadMenuEventArgs e)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL(null, (HttpContext.Current.Session["objSystemUser"] as SystemUser));
       
        SMSSettings objSMSSettings = objSettingsDAL.GetSMSSettingsDetails("");
        string SMSPassword = CommonFunction.Decrypt(objSMSSettings.SMSPassword);
        string result = "";
        foreach (GridDataItem item in Grid_SMSLogs.SelectedItems)
        {
            // The code, text and log id come from the row's cell texts, and the contact number is
            // then looked up by employee code.
            string EmployeeCode = item["EmployeeCode"].Text;
            string MessageText = item["MessageText"].Text;
            string MessageLogId= item["MessageLogId"].Text;

            EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, (HttpContext.Current.Session["objSystemUser"] as SystemUser));
            String EmployeeContactNumber = objEmployeeDAL.GetEmployeeContactNumberByEmployeeCode(EmployeeCode);



            // Fills the URL template's $$ placeholders with URL-encoded values, then turns ## into
            // &. Encoding first turns any # in a value into %23, so only ## from the template
            // become separators. HtmlDecode restores characters held as HTML entities in the cell
            // text before encoding.
            string APIURL =
objSMSSettings.SMSURL.Replace("$$UserName$$", HttpUtility.UrlEncode(objSMSSettings.UserName)).Replace("$$Password$$", HttpUtility.UrlEncode(SMSPassword)).Replace("$$SenderId$$", HttpUtility.UrlEncode(objSMSSettings.SenderId)).Replace("$$MobileNumber$$", HttpUtility.UrlEncode(EmployeeContactNumber)).Replace("$$MessageText$$", HttpUtility.UrlEncode(HttpUtility.HtmlDecode(MessageText)))
.Replace("##", "&");

            WebClient client = new WebClient();
            try
            {
                
                string reply = client.DownloadString(APIURL);
                int Issuccess = 0;
                // The checks run in order. A reply containing invalid, in any case, gives 0 even
                // if it also says success. Otherwise Status=0, or success in any case or the
                // configured success value gives 1. Anything else stays 0.
                if (reply.ToLower().Contains("invalid"))
                {
                    Issuccess = 0;
                }
                else if (reply.Contains("Status=0,"))
                {
                    Issuccess = 1;
                }
                else if (reply.ToLower().Contains("success"))
                {
                    Issuccess = 1;
                }
                else if (reply.Contains(objSMSSettings.SuccessStatusValue))
                {
                    Issuccess = 1;
                }
                MessageLogDAL objMessageLogDAL = new MessageLogDAL(null, (HttpContext.Current.Session["objSystemUser"] as SystemUser));
                // Only the classification is stored in the log row; the raw reply is appended to
                // result.
                objMessageLogDAL.UpdateMessageLog(MessageLogId, Issuccess);
                result = result + reply + ".</br>";
            }
            finally
            {
                // The client is disposed whether or not the request throws. An exception from
                // DownloadString still leaves the loop, so later rows are not sent and the grid is
                // not rebound.
                if (client != null)
                    ((IDisposable)client).Dispose();
            }
        }
        // Rebinding reloads the logs so the updated success flags appear.
        Grid_SMSLogs.Rebind();
    }

    /// <summary>
    /// Each time a pager item is created, rebuilds its page-size combo with 10, 50, 100 and 500,
    /// tags each choice with the owning table view's client ID, and selects the choice equal to the
    /// current PageSize.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            var dict = new Dictionary<string, string>() { { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" } };
            PageSizeComboBox.Items.Clear();
            foreach (var item in dict)
            {
                var combItem = new RadComboBoxItem();

                combItem.Text = item.Key;
                combItem.Value = item.Value;

                RadComboBoxItem mainItem = combItem;

                mainItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);

                PageSizeComboBox.Items.Add(mainItem);
            }

            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    /// <summary>
    /// Shows a 400 by 40 alert titled SMS Logs with the given text.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        RadWindowManager1.RadAlert(str, 400, 40, "SMS Logs", "");

    }
}
