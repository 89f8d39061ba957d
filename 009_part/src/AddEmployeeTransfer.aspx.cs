/*
 * Records an employee transfer: a company, category, department, designation and location that
 * take effect from a chosen date. On the first request, the five lookup combos are filled and the
 * date is set to today. The employee combo loads on demand, ten matches at a time, from a LIKE
 * query on the employee name. Picking an employee pre-selects that employee's current values in
 * the combos. The change button sends every field to EmployeeDAL.TransferAndEditEmployee. On a
 * reply containing "success", CloseAndRebind runs on the client; on any other reply, the reply is
 * shown in an alert.
 */
using System;
using System.Data;
using System.Collections;
using eTimeMate_Library.ClassObj;

using eTimeMate_Library.Data_Access_Layler;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
public partial class AddEmployeeTransfer : System.Web.UI.Page
{
    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // The combos are filled once; on postbacks their items and the user's selections persist.
        if (!IsPostBack)
        {
            LoadDepartment();
            LoadCategory();
            LoadDesignation();
            LoadCompany();
            LoadLocation();
            dtp_RadDatePicker.SelectedDate = DateTime.Now;
        }
    }
    protected void cmb_Employees_ItemsRequested(object sender, Telerik.Web.UI.RadComboBoxItemsRequestedEventArgs e)
    {
        DataTable dt = new DataTable();
        // Each item shows "name-code" as its text and EmployeeId as its value.
        dt = GetDataRecords("Employees", "EmployeeId as Id","EmployeeName +'-'+ EmployeeCode as Value", e.Text, "EmployeeName");

        // NumberOfItems is how many items the combo already holds, so it serves as the start
        // offset of the next page.
        int itemOffset = e.NumberOfItems;
        // For example, with 25 matching rows and 20 already shown, endOffset is min(30, 25) = 25;
        // rows 20 to 24 are added and EndOfItems becomes true.
        int endOffset = System.Math.Min(itemOffset + 10, dt.Rows.Count);
        e.EndOfItems = endOffset == dt.Rows.Count;

        for (int i = itemOffset; i < endOffset; i++)
        {
            cmb_Employees.Items.Add(new RadComboBoxItem(dt.Rows[i]["Value"].ToString(), dt.Rows[i]["Id"].ToString()));
        }
        
    }
    /// <summary>
    /// Returns every matching row; paging is done by the caller. The table and column arguments go
    /// into the SQL verbatim.
    /// </summary>
    private DataTable GetDataRecords(string TableName, string ColumnValueField, string ColumnTextField, string SearchText, string SearchColumnName)
    {
        DataGridDAL dataCont = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = new DataTable();
        // A null search text becomes "", which gives like '%%', and each single quote is doubled
        // so it stays inside the string literal.
        string safeSearchText = (SearchText ?? "").Replace("'", "''");
        string sql = "Select " + ColumnValueField + "," + ColumnTextField + " from " + TableName + " where " + SearchColumnName + " like '%" + safeSearchText + "%'";
        dataCont.eTime_FillDataTable(sql, "", dt, "");

        return dt;
    }
    protected void cmb_Employees_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
    {
        string EmployeeId = e.Value;
        LoadCommonValue(EmployeeId);
    }
    #endregion
    #region Methods
    /// <summary>
    /// Pre-selects the picked employee's current company, category, department, designation and
    /// location, so only the changed fields need editing.
    /// </summary>
    private void LoadCommonValue(string EmployeeId)
    {
        EmployeeDAL objemployee = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        eTimeMate_Library.ClassObj.Staff objStaff = objemployee.GetEmployeeDetails(Convert.ToInt32(EmployeeId),"");
        cmb_Category.SelectedValue = objStaff.AttSettingId.ToString();
        cmb_Company.SelectedValue = objStaff.BranchId.ToString();
        cmb_Department.SelectedValue = objStaff.DivisionId.ToString();
        cmb_Designation.SelectedValue = objStaff.Designation;
        // Location is assigned only when that value exists among the loaded items.
        if(cmb_Location.Items.FindByValue(objStaff.Location)!=null)
        { cmb_Location.SelectedValue = objStaff.Location; }
    }
    private void LoadCategory()
    {
        ListDAL objdep = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objdep.GetItems_ComboBox("Category", cmb_Category,"",false,"",false,false);
       
    }
    private void LoadCompany()
    {
        ListDAL objdep = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objdep.GetItems_ComboBox("Company", cmb_Company,"",false,"", false, false);
    }
    private void LoadDepartment()
    {
        ListDAL objdep = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objdep.GetItems_ComboBox("Department", cmb_Department, "", false, "", false, false);
    }
    private void LoadDesignation()
    {
        ListDAL objdep = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objdep.GetItems_ComboBox("Designation", cmb_Designation, "", false, "", false, false);
    }
    private void LoadLocation()
    {
        ListDAL objdep = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objdep.GetItems_ComboBox("EmployeeLocation", cmb_Location, "", false, "", false, false);
    }
    #endregion
    protected void btn_Change_Click(object sender, EventArgs e)
    {
        string str = string.Empty;
        Hashtable param = new Hashtable();
        EmployeeDAL objemployee = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The ids come from the combo values, while Designation and Location are sent as the
        // displayed text.
        param.Add("EmployeeId", cmb_Employees.SelectedValue);
        param.Add("CompanyId", cmb_Company.SelectedValue); 
        param.Add("CategoryId", cmb_Category.SelectedValue);
        param.Add("DepartmentId", cmb_Department.SelectedValue);
        param.Add("Designation", cmb_Designation.Text);
        param.Add("Location", cmb_Location.Text);
        // Reading .Value needs a picked date; the date is sent as yyyy-MM-dd with no time part.
        param.Add("EffectiveFrom", dtp_RadDatePicker.SelectedDate.Value.ToString("yyyy-MM-dd"));
        str = objemployee.TransferAndEditEmployee(param);
        if (str.ToLower().Contains("success"))
        {
            this.ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
        }
        else
        {
            MessageBox(str);
        }
    }
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Employee Transfer Details", "");
    }
}
