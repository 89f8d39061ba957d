/*
 * An ASP.NET page whose buttons each run a one-off maintenance job on employee and attendance
 * data. Each handler builds a data-access object from the session's "objSystemUser", runs its job,
 * and then sets lbl_Message. The handlers share no state and can be clicked in any order. If a job
 * throws, the line that sets the message is not reached.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net.Plugin;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class SeprateEmployeeCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void btn_SeprateStringCodeNumericCode_Click(object sender, EventArgs e)
    {
        // The "as" cast gives null when the session entry is missing or of another type, and that
        // null is passed on unchanged.
        EmployeeDAL _employeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        _employeeDAL.SegregateEmployeeCodeWithStringCode("");
        lbl_Message.Text = "Updated Successfully.";
    }

    protected void btn_MigrateCardNumber_Click(object sender, EventArgs e)
    {
        EmployeeDAL _employeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        _employeeDAL.MigrateCardNumber();
        lbl_Message.Text = "Updated Successfully.";
    }


    protected void btn_MigrateMasterValue_Click(object sender, EventArgs e)
    {
        EmployeeDAL _employeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        _employeeDAL.MigRateMatserValuesAfterUpdate();
        lbl_Message.Text = "Updated Successfully.";
    }

    protected void btn_DeleteDuplicateValue_Click(object sender, EventArgs e)
    {
        EmployeeDAL _employeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DeleteDuplicateValue();
        lbl_Message.Text = "Duplicate Deleted Successfully.";
    }

    protected void btn_FillBlankLocation_Click(object sender, EventArgs e)
    {
        // Rows whose Location is 0, empty or null get the LocationId of the Locations row whose
        // LocationCode is 'None'.
        new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser).ExecuteNonQuery("UPDATE Employees SET Location=(Select LocationId from Locations Where LocationCode='None') WHERE Location=0  OR Location='' OR Location is null");
        lbl_Message.Text = "Updated Successfully..";
    }

    /// <summary>
    /// Attendance logs live in one table per month, named with the "M_yyyy" suffix. This keeps, per
    /// employeeid and AttendanceDate, only the row with the highest AttendanceLogId.
    /// </summary>
    public void DeleteDuplicateValue()
    {
        SettingsDAL _SettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // For example, if one employee has logs 10, 11 and 12 on the same date, 10 and 11 are
        // deleted and 12 remains.
        String sql = "Delete FROM attendancelogs_" + DateTime.Now.ToString("M_yyyy") +
               "    WHERE AttendanceLogId NOT IN    (        SELECT MAX(AttendanceLogId) AS MaxRecordID       FROM attendancelogs_" + DateTime.Now.ToString("M_yyyy") +
               "        GROUP BY employeeid,                 AttendanceDate )";

        _SettingsDAL.ExecuteNonQuery(sql);

        // AddMonths(-1) moves back across the year boundary, so in January this targets the
        // previous December's table.
        sql = "Delete FROM attendancelogs_" + DateTime.Now.AddMonths(-1).ToString("M_yyyy") +
          "    WHERE AttendanceLogId NOT IN    (        SELECT MAX(AttendanceLogId) AS MaxRecordID       FROM attendancelogs_" + DateTime.Now.AddMonths(-1).ToString("M_yyyy") +
          "        GROUP BY employeeid,                 AttendanceDate )";

        _SettingsDAL.ExecuteNonQuery(sql);
    }

}
