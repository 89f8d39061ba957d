/*
 * On every page load, gets the reporting-manager CSV text from EmployeeDAL, writes it to a fixed
 * file name under FileUpload_PostedFile and streams that file back as a download. Because the name
 * never changes, each export replaces the previous file.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System.Web.Profile;
using System.IO;
using eTimeMate_Library.ClassObj;

public partial class ExportReportingManager : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ExportReportingManagerDetails();
    }
    public void ExportReportingManagerDetails()
    {
        string userId = ((SystemUser)Session["objSystemUser"]).LoginName;
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string csv = objEmployeeDAL.ExportEmployeeReportingManagerDetails();
        if (csv.EndsWith("\n"))
        {
            // Drops everything from the last "\n" onward, which removes one trailing newline. For
            // example, "a,b\nc,d\n" becomes "a,b\nc,d".
            csv = csv.Remove(csv.LastIndexOf("\n"));
        }
        if (File.Exists(Server.MapPath("FileUpload_PostedFile//") + "EmployeeReportingManagerDetails.csv"))
        {
            File.Delete(Server.MapPath("FileUpload_PostedFile//") + "EmployeeReportingManagerDetails.csv");
        }
        File.WriteAllText(Server.MapPath("FileUpload_PostedFile//") + "EmployeeReportingManagerDetails.csv", csv);
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeReportingManagerDetails.csv\"");
        Response.WriteFile(Server.MapPath("FileUpload_PostedFile//") + "EmployeeReportingManagerDetails.csv");
        // Response.End stops the rest of the page from running, so only the CSV file reaches the
        // client.
        Response.End();
    }
}
