/*
 * Sends a file named by the export object in session to the browser as a CSV download, or writes a
 * short text message when that object is missing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using Telerik.Web.UI;

public partial class Reports_ExcelExportReport : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ExcelExportReportClass objExcelExportReportClass = Session["objExcelExportReportClass"] as ExcelExportReportClass;
        // The object is missing if the session expired or no export has stored it, so there is no
        // path to serve.
        if (objExcelExportReportClass == null)
        {
            Response.Clear();
            Response.Write("The report file is no longer available. Please export the report again.");
            Response.End();
            return;
        }
        string FilePath = objExcelExportReportClass.ExcelFilePath;
        string FileName = objExcelExportReportClass.ExcelFileName;
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + FileName + "\"");
        // Server.MapPath turns the stored app-relative path into a disk path before the file is
        // written out.
        Response.WriteFile(Server.MapPath(FilePath)); // this is file path to be exported.
        Response.End();
    }
}
