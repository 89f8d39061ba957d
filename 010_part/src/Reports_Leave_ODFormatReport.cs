/*
 * Builds a CSV export of employee leave or outdoor-duty (OD) entries for a date range and a
 * filtered set of employees, and sends it back as a file download. Page_Load fills the filter
 * controls on the first request. btn_Generate_OnClick validates the dates and gets the matching
 * employee ids from GetEmployeesIdsDepartmentIds. It can recalculate attendance through
 * CalculateAttendance, then walks the range day by day, queries the entries covering each day and
 * writes each entry once. The text of drp_LeaveType picks the header, source table and columns,
 * and both long-running steps report through the shared progress field.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class Reports_Leave_ODFormatReport : System.Web.UI.Page
{
	/// <summary>
	/// Progress context shared by CalculateAttendance and the export loop; each writes its percent,
	/// operation text and time estimate here for the progress area to show.
	/// </summary>
	private RadProgressContext progress = RadProgressContext.Current;
	protected void Page_Load(object sender, EventArgs e)
	{
		// Lists are filled only on the first request so postbacks keep the user's selections; both
		// dates default to today, which passes every date check in btn_Generate_OnClick.
		if (!IsPostBack)
		{
			LoadCompany();
			LoadDepartment();
			LoadCategory();
			LoadEmploymentType();
			LoadDesignation();
			LoadEmployeeLocation();
			dtp_FromDate.SelectedDate = DateTime.Now.Date;
			dtp_ToDate.SelectedDate = DateTime.Now.Date;
		}
	}
	private void LoadCompany()
	{
		ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
		DataTable dt = objListDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
		lst_company.DataSource = dt;
		// The list box takes its value from the first column and its text from the second, so the
		// returned table must keep that column order.
		lst_company.DataValueField = dt.Columns[0].ToString();
		lst_company.DataTextField = dt.Columns[1].ToString();
		lst_company.DataBind();
	}
	private void LoadDepartment()
	{
		ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
		DataTable dt = objListDAL.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
		lst_Department.DataSource = dt;
		lst_Department.DataValueField = dt.Columns[0].ToString();
		lst_Department.DataTextField = dt.Columns[1].ToString();
		lst_Department.DataBind();
	}
	private void LoadCategory()
	{
		ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
		// The data layer fills this combo box directly; GetEmployeesIdsDepartmentIds treats a
		// selected value of 0 here, or in the other three combo boxes, as no restriction.
		objListDAL.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
	}
	private void LoadEmploymentType()
	{
		ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
		objListDAL.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
	}
	private void LoadDesignation()
	{
		ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
		objListDAL.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
	}
	private void LoadEmployeeLocation()
	{
		ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
		objListDAL.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
	}
	protected void btn_Generate_OnClick(object sender, EventArgs e)
	{
		string exportType = Request.QueryString["ReportName"];
		object objSystemUser = Session["objSystemUser"];
		DataTable dtEmployeeAttendanceSummary;
		DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
		string filterString = "";
		if (dtp_FromDate.SelectedDate == null)
		{
			MessageBox("Please Select FromDate.");
			return;
		}
		if (dtp_ToDate.SelectedDate == null)
		{
			MessageBox("Please select ToDate.");
			return;
		}
		// Checks run in order and stop at the first failure, showing the message in lbl_Message;
		// To Date may be no later than today and no earlier than From Date.
		if ((dtp_FromDate.SelectedDate) > dtp_ToDate.SelectedDate)
		{
			MessageBox("From Date should not be greater than To Date.");
			return;
		}
		if (dtp_ToDate.SelectedDate > (DateTime.Now).Date)
		{
			MessageBox("To Date should not be greater than Current Date.");
			return;
		}
		// Only the employee id list at index 0 matters here; an empty string means the filter
		// matched nobody, so no file is produced.
		string tmpstrEmployeeIds = GetEmployeesIdsDepartmentIds()[0];
		if (tmpstrEmployeeIds == "")
		{
			lbl_Message.Text = "No Employee exists for the selected dates.";
			return;
		}
		DateTime StartDay = (DateTime)dtp_FromDate.SelectedDate;
		var FDate = Convert.ToDateTime(StartDay.ToString("yyyy-MM-dd"));
		DateTime endDay = (DateTime)dtp_ToDate.SelectedDate;
		var TDate = Convert.ToDateTime(endDay.ToString("yyyy-MM-dd"));
		// Recalculation, when ticked, finishes before any entry is queried.
		if (chk_IsRecalculateAttendance.Checked)
		{
			CalculateAttendance();
		}
		Attendance.EmployeeLeaveorOutDoorEntriesDataTable objEmployeeLeaveorOutDoorEntriesDataTable = new Attendance.EmployeeLeaveorOutDoorEntriesDataTable();
		double CurrentColomn = 0;
		progress.SecondaryPercent = 0;
		RadProgressArea1.HeaderText = "Collecting.... Report Data";
		DateTime FromDate = ((DateTime)dtp_FromDate.SelectedDate).Date;
		DateTime ToDate = ((DateTime)dtp_ToDate.SelectedDate).Date;
		string exportString = "";
		// Format is chosen by the visible text of drp_LeaveType: exactly "leave uploading format"
		// (case-sensitive) selects leave entries, any other text selects OD entries.
		exportType = drp_LeaveType.Text;
		if (exportType.Equals("leave uploading format"))
		{
			exportString = "employee_code,leave_appln_number,leave_comments,leave_type,leave_request_date,leave_from_date,leave_to_date," + "a_leave_from_session,a_leave_to_session,standard_hour_cfactor,computed_unit_in_hour,leave_auth_unit,leave_auth_uom," +
				"authorized_unit_in_hour,expected_return_date,leave_appln_status,leave_reason,reject_reason" + System.Environment.NewLine;
		}
		else
		{
			exportString = "S.NO,Emp.Code,Emp.Name,OD Session,OD Date From,OD Date To,OD Time From,OD Time To,OD Description,Approval / Authorised Signatory" + System.Environment.NewLine;
		}
		StringBuilder sb = new StringBuilder();
		// The header already ends in a newline, so AppendLine leaves one empty line between it and
		// the first row.
		sb.AppendLine(exportString);
		// An entry of several days is selected on each of its days: it is written once, and the OD
		// rows are numbered through the whole file.
		HashSet<string> writtenEntryIds = new HashSet<string>();
		// Serial number for OD rows; it counts only entries written, not skipped repeats.
		int cnt = 0;
		for (DateTime dDay = FromDate; dDay <= ToDate; dDay = dDay.AddDays(1))
		{

			if (exportType.Equals("leave uploading format"))
			{
				// An entry is picked for a day when it starts on or before that day and ends on or
				// after it, so a leave from the 3rd to the 5th matches days 3, 4 and 5.
				filterString = "Employees.EmployeeId in(" + tmpstrEmployeeIds + ") and (LeaveDate <= #" + dDay.ToString("yyyy-MM-dd") + "# and ToDate>=#" + dDay.ToString("yyyy-MM-dd") + "#)  order by Employees.EmployeeId,LeaveDate";
				dtEmployeeAttendanceSummary = objDataGridDAL.getDataGridRecords("EmployeeLeaveEntry", filterString, "", "", "");
			}
			else
			{
				filterString = "Employees.EmployeeId in(" + tmpstrEmployeeIds + ") and (SpecialEntryDate <= #" + dDay.ToString("yyyy-MM-dd") + "# and ToDate>=#" + dDay.ToString("yyyy-MM-dd") + "#)  order by Employees.EmployeeId,SpecialEntryDate";
				dtEmployeeAttendanceSummary = objDataGridDAL.getDataGridRecords("EmployeeSpecialEntry", filterString, "", "", "");
			}
			foreach (DataRow dr in dtEmployeeAttendanceSummary.Rows)
			{
				// HashSet.Add returns false for an id already seen, which skips the repeat; the id
				// column depends on the format.
				if (!writtenEntryIds.Add(dr[exportType.Equals("leave uploading format") ? "EmployeeLeaveEntryId" : "EmployeeSpecialEntryId"].ToString()))
				{
					continue;
				}
				cnt++;
				exportString = "";
				if (exportType.Equals("leave uploading format"))
				{
					exportString += dr["EmployeeCode"].ToString() + ",";
					exportString += dr["EmployeeLeaveEntryId"].ToString() + ",";
					exportString += dr["Remarks"].ToString() + ",";
					exportString += dr["LeaveTypeCode"].ToString() + ",";
					exportString += dr["LastModifiedDate"].ToString() + ",";
					exportString += Convert.ToDateTime(dr["LeaveDate"]).ToString("d/MMM/yyyy") + ",";
					exportString += Convert.ToDateTime(dr["ToDate"]).ToString("d/MMM/yyyy") + ",";
					// Session "All" or empty becomes WDAY; the same value fills both the
					// from-session and to-session columns.
					exportString += (dr["ApplicableSession"].ToString() == "All" || dr["ApplicableSession"].ToString() == "" ? "WDAY" : dr["ApplicableSession"].ToString()) + ",";
					exportString += (dr["ApplicableSession"].ToString() == "All" || dr["ApplicableSession"].ToString() == "" ? "WDAY" : dr["ApplicableSession"].ToString()) + ",";
					// Hours per day: 8 for a WDAY entry, 4 for any other session.
					int standard_hour_cfactor = 4;
					int computed_unit_in_hour = 4;
					// Day count includes both ends: from the 3rd to the 5th the difference is 2,
					// plus 1 gives 3 days, so 24 computed hours at 8 per day or 12 at 4.
					int computed_unit_in_days = CommonFunction.DateDiff_int(DateInterval.Day, dr["LeaveDate"].ToString(), dr["ToDate"].ToString()) + 1;
					if (dr["ApplicableSession"].ToString() == "All" || dr["ApplicableSession"].ToString() == "")
					{
						standard_hour_cfactor = 8;
					}
					exportString += standard_hour_cfactor.ToString() + ",";
					computed_unit_in_hour = computed_unit_in_days * standard_hour_cfactor;
					exportString += computed_unit_in_hour.ToString() + ",";
					exportString += computed_unit_in_days.ToString() + ",";
					exportString += "DAYS,";
					string reason = "";
					// Expected return is the day after the entry ends; the string already carries
					// its trailing comma.
					string expected_return_date = Convert.ToDateTime(dr["ToDate"]).AddDays(1).ToString("d/MMM/yyyy") + ",";
					// Approved entries authorise all computed hours and are marked AUTH; others
					// authorise 0, are marked Not AUTH and add their Reason as the last field,
					// which stays empty for approved entries.
					if (Convert.ToBoolean(dr["IsApproved"]))
					{
						exportString += computed_unit_in_hour.ToString() + "," + expected_return_date;
						exportString += "AUTH,";
					}
					else
					{
						exportString += "0," + expected_return_date;
						exportString += "Not AUTH,";
						reason = dr["Reason"].ToString() + ",";
					}
					exportString += reason;
					sb.AppendLine(exportString);
				}
				else
				{
					// OD rows hold serial, code, name, session, both dates, begin and end times as
					// stored, and remarks.
					exportString += cnt.ToString() + ",";
					exportString += dr["EmployeeCode"].ToString() + ",";
					exportString += dr["EmployeeName"].ToString() + ",";
					exportString += (dr["ApplicableSession"].ToString() == "All" || dr["ApplicableSession"].ToString() == "" ? "WDAY" : dr["ApplicableSession"].ToString()) + ",";
					exportString += Convert.ToDateTime(dr["SpecialEntryDate"]).ToString("d/MMM/yyyy") + ",";
					exportString += Convert.ToDateTime(dr["ToDate"]).ToString("d/MMM/yyyy") + ",";
					exportString += dr["BeginTime"].ToString() + ",";
					exportString += dr["EndTime"].ToString() + ",";
					exportString += dr["Remarks"].ToString() + ",";
					// Only approved entries name the approver; for others the line ends after the
					// remarks field and its comma.
					if (Convert.ToBoolean(dr["IsApproved"]))
					{
						exportString += dr["ApprovedBy"].ToString();
					}
					else
					{
						exportString = exportString ?? "";
					}
					sb.AppendLine(exportString);
				}
				// Percent is rows written so far over days left from the current day to ToDate,
				// capped at 100: 2 rows with 4 days left gives 50. The estimate is 100 units per
				// remaining percent.
				var TotalColumn = CommonFunction.DateDiff(DateInterval.Day, dDay, ToDate);
				CurrentColomn++;
				int percent = (int)((CurrentColomn / TotalColumn) * 100);
				if (percent > 100)
				{
					percent = 100;
				}
				progress.SecondaryPercent = percent;
				progress.CurrentOperationText = "Collecting Report Data.." + percent.ToString() + " %";
				progress.TimeEstimated = (100 - percent) * 100;
			}
		}
		// The file name carries the session id so each session writes its own file; an older file
		// from the same session is deleted first.
		string csvPath = Server.MapPath(@"~/FileUpload_PostedFile//") + "EmployeeEntries_" + Session.SessionID + ".csv";
		if (System.IO.File.Exists(csvPath))
		{
			System.IO.File.Delete(csvPath);
		}
		System.IO.File.WriteAllText(csvPath, sb.ToString());
		// Clearing drops anything already buffered so the download holds only the CSV;
		// Response.End then ends the request.
		Response.Clear();
		Response.ContentType = "application/CSV";
		Response.AddHeader("content-disposition", "attachment; filename=\"" + "EmployeeEntries" + ".csv\"");
		Response.WriteFile(csvPath);
		Response.End();
		MessageBox("Exported Successfully.");
	}
	/// <summary>
	/// Registers a startup script that opens ReportViewer.aspx in a window named popup_window; the
	/// fixed key "script" lets it be registered only once per page.
	/// </summary>
	private void OpenWindow()
	{
		string _open = "ReportViewer.aspx";
		string s = "window.open('" + _open + "', 'popup_window');";
		ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
	}
	public void CalculateAttendance()
	{
		// Indexes follow GetEmployeesIdsDepartmentIds: 0 employee ids, 1 department ids, 2 checked
		// department ids; with no employees nothing is calculated.
		string[] tmpstrEmployeeIds = GetEmployeesIdsDepartmentIds();
		string strEDepartmentIds = tmpstrEmployeeIds[0];//Use Employees Ids.
		string strDepartmentIds = tmpstrEmployeeIds[1];
		if (strEDepartmentIds == "")
		{
			return;
		}
		// The range covers both end days fully, from 00:00 on From Date to 23:59 on To Date.
		string StartDay = (dtp_FromDate.SelectedDate).Value.ToString("yyyy-MM-dd") + " 00:00";
		string endDay = (dtp_ToDate.SelectedDate).Value.ToString("yyyy-MM-dd") + " 23:59";
		CalculateAttendance objchecktimecard = new CalculateAttendance(StartDay, endDay, strDepartmentIds, strEDepartmentIds, "SmartOfficeWeb", tmpstrEmployeeIds[2], "", null, Session["objSystemUser"] as SystemUser);
		// The primary bar is set full at once; per-employee progress goes to the secondary
		// percent.
		progress.PrimaryTotal = 1;
		progress.PrimaryValue = 1;
		progress.PrimaryPercent = 100;
		double CurrentColomn = 0;
		foreach (string s_EmployeeId in strEDepartmentIds.Split(','))
		{
			DateTime FromDate = Convert.ToDateTime(StartDay);
			DateTime ToDate = Convert.ToDateTime(endDay);
			// Ends the request if the browser has disconnected, so the remaining employees are not
			// calculated.
			if (!Response.IsClientConnected)
			{
				Response.End();
				break;
			}
			// Empty pieces from the split are skipped but still counted toward progress.
			if (s_EmployeeId != "")
			{
				// Each employee is calculated over the whole range in one call.
				objchecktimecard.CalculateEmployeeAttendance(StartDay, endDay, s_EmployeeId, false, "");
			}
			FromDate = FromDate.AddDays(1);
			CurrentColomn++;
			// Percent is pieces processed over pieces in the split list: the 3rd of 4 gives 75.
			int percent = (int)((CurrentColomn / (strEDepartmentIds.Split(',')).Length) * 100);
			progress.SecondaryPercent = percent;
			progress.CurrentOperationText = "Calculating Attendance.." + percent.ToString() + " %";
			progress.TimeEstimated = (100 - percent) * 100;
		}
		// Marks the progress operation finished after the last employee.
		progress.OperationComplete = true;
	}
	/// <summary>
	/// Builds a filter from the page's controls, asks the data layer for matching ids and returns
	/// employee ids, department ids and checked department ids in that order; btn_Generate_OnClick
	/// and CalculateAttendance each call it and rebuild the same filter.
	/// </summary>
	public string[] GetEmployeesIdsDepartmentIds()
	{
		EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
		objEmployeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(), drp_Category.SelectedValue.ToString(), drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString());
		string[] returnString = new string[3];
		string strRsultFilter = "";
		string StrEmployeeIds = "", strDepartmentIds = "", strChequedDepartmentIds = "";
		// Employee filters are grouped in parentheses, each clause ending in "and"; the closing
		// EmployeeId>0 term keeps the group valid when no field is filled, giving "(
		// EmployeeId>0)".
		if (chk_FilterEmployee.Checked == true)
		{
			strRsultFilter += "(";
			if (txt_EmployeeCode.Text.Trim() != "")
			{
				// Exact match compares the code with =, otherwise a substring LIKE is used; single
				// quotes are doubled inside every quoted value.
				if (chk_IsExcat.Checked == true)
				{
					strRsultFilter += " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
				}
				else
				{
					strRsultFilter += " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
				}
			}
			if (txt_EmployeeName.Text.Trim() != "")
			{
				strRsultFilter += " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
			}
			// A selected value of 0 means no restriction; category is compared as a number, the
			// other lists as the text "0".
			if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
			{
				strRsultFilter += " CategoryId=" + Convert.ToInt32(drp_Category.SelectedValue).ToString() + " and ";
			}
			if (drp_Designation.SelectedValue != "0")
			{
				strRsultFilter += " Designation='" + drp_Designation.SelectedValue.ToString().Replace("'", "''") + "' and ";
			}
			if (drp_Location.SelectedValue.ToString() != "0")
			{
				strRsultFilter += " Location='" + drp_Location.SelectedValue.Replace("'", "''") + "' and ";
			}
			if (drp_EmploymentType.SelectedValue != "0")
			{
				strRsultFilter += " EmployementType='" + drp_EmploymentType.SelectedValue.ToString().Replace("'", "''") + "' and ";
			}
			strRsultFilter += " EmployeeId>0) and ";
		}
		// Always added: only employees whose DOR is on or after To Date, so the filter is never
		// empty from here on.
		strRsultFilter += " DOR>=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
		if (chk_IsCustomFilter.Checked == true)
		{
			string strDeptIds = "";
			// Checked department ids each get a trailing comma and the list is closed with 0, so
			// ids 3 and 7 give "in (3,7,0)"; with none checked the clause is left out.
			var strdepartments = lst_Department.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
			foreach (var id in strdepartments)
			{
				strDeptIds += id.ToString() + ",";
			}
			if (!string.IsNullOrWhiteSpace(strDeptIds.ToString()))
			{
				strRsultFilter += "Employees.DepartmentId in (";
				strRsultFilter += strDeptIds;
				strRsultFilter += "0) and ";
			}
		}
		if (chk_IsCustomFilter.Checked == true)
		{
			string strcompanyIds = "";
			// Companies follow the same pattern; both lists apply only when the custom filter box
			// is ticked.
			var lstcompany = lst_company.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
			foreach (var id in lstcompany)
			{
				strcompanyIds += id.ToString() + ",";
			}
			if (!string.IsNullOrWhiteSpace(strcompanyIds.ToString()))
			{
				strRsultFilter += "CompanyId in (";
				strRsultFilter += strcompanyIds;
				strRsultFilter += "0) and ";
			}
		}
		// Cuts the text from the last "and" onward, dropping the connector left dangling by the
		// final clause.
		if (strRsultFilter != "" && strRsultFilter.EndsWith("and "))
		{
			strRsultFilter = strRsultFilter.Remove(strRsultFilter.LastIndexOf("and"));
		}
		EmployeeDAL objempDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
		// The three strings start empty and are filled by reference, then copied into the returned
		// array.
		objempDAL.GetEmployeeIdsDepartmentIds(strRsultFilter, ref StrEmployeeIds, ref strDepartmentIds, ref strChequedDepartmentIds, "");
		returnString[0] = StrEmployeeIds;
		returnString[1] = strDepartmentIds;
		returnString[2] = strChequedDepartmentIds;
		return returnString;
	}
	/// <summary>
	/// Shows the text in the page's message label rather than a dialog.
	/// </summary>
	private void MessageBox(string str)
	{
		lbl_Message.Text = str;
	}
	protected void btn_Close_OnClick(object sender, EventArgs e)
	{
		// Create a simple script    
		string js = @"function f(){$find(""" + LeaveOutDoorDialog.ClientID + @""").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
		// Add the script to the Page    
		ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", js, true);
	}
}
