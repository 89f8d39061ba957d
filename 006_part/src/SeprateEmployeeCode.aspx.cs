/*
 * Offers buttons that run one-off data maintenance through EmployeeDAL or SettingsDAL, using the
 * SystemUser held in session, and then write a confirmation into lbl_Message. Duplicate removal
 * works on the monthly attendance log tables for the current and the previous month.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Web;
using System.Web.UI;

public partial class SeprateEmployeeCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btn_SeprateStringCodeNumericCode_Click(object sender, EventArgs e)
    {
        // The message is set only after the call returns; an exception from the DAL leaves the
        // label unchanged.
        EmployeeDAL cls = new EmployeeDAL(null, (SystemUser)Session["objSystemUser"]);
        cls.SegregateEmployeeCodeWithStringCode("");
        lbl_Message.Text = "Updated Successfully.";
    }

    protected void btn_MigrateCardNumber_Click(object sender, EventArgs e)
    {
        EmployeeDAL cls = new EmployeeDAL(null, (SystemUser)Session["objSystemUser"]);
        cls.MigrateCardNumber();
        lbl_Message.Text = "Updated Successfully.";
    }

    protected void btn_MigrateMasterValue_Click(object sender, EventArgs e)
    {
        EmployeeDAL cls = new EmployeeDAL(null, (SystemUser)Session["objSystemUser"]);
        cls.MigRateMatserValuesAfterUpdate();
        lbl_Message.Text = "Updated Successfully.";
    }

    protected void btn_DeleteDuplicateValue_Click(object sender, EventArgs e)
    {
        EmployeeDAL cls = new EmployeeDAL(null, (SystemUser)Session["objSystemUser"]);

        DeleteDuplicateValue();

        lbl_Message.Text = "Duplicate Deleted Successfully.";
    }

    protected void btn_FillBlankLocation_Click(object sender, EventArgs e)
    {
        lbl_Message.Text = "Updated Successfully..";
    }

    /// <summary>
    /// For each employee and attendance date, keeps only the row with the highest AttendanceLogId
    /// and deletes the rest.
    /// </summary>
    public void DeleteDuplicateValue()
    {
        SettingsDAL objSettingsDTO = new SettingsDAL(null, (SystemUser)Session["objSystemUser"]);
        string sql = "";

        // The table name ends with the month number without a leading zero, an underscore and the
        // four-digit year, so only tables that follow that naming are touched.
        sql = "Delete FROM attendancelogs_" + DateTime.Now.ToString("M_yyyy") + "    WHERE AttendanceLogId NOT IN    (        SELECT MAX(AttendanceLogId) AS MaxRecordID       FROM attendancelogs_" + DateTime.Now.ToString("M_yyyy") +

         "        GROUP BY employeeid,                 AttendanceDate )";

        objSettingsDTO.ExecuteNonQuery(sql);

        // AddMonths(-1) rolls back across the year boundary, so in January this targets the
        // December table of the previous year.
        sql = "Delete FROM attendancelogs_" + DateTime.Now.AddMonths(-1).ToString("M_yyyy") + "    WHERE AttendanceLogId NOT IN    (        SELECT MAX(AttendanceLogId) AS MaxRecordID       FROM attendancelogs_" + DateTime.Now.AddMonths(-1).ToString("M_yyyy") +
          "        GROUP BY employeeid,                 AttendanceDate )";

        objSettingsDTO.ExecuteNonQuery(sql);

    }
}
