public class Reports_ReportViewer : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, System.EventArgs e) {
        // The session entry is set by the page that exports the report; with no entry (session
        // expired, page requested directly) the page answers so and sends no file.
        ExcelExportReportClass exportReport = Session["objExcelExportReportClass"] as ExcelExportReportClass;
        if (exportReport == null) {
            Response.Clear();
            Response.Write("The report file is no longer available. Please export the report again.");
            Response.End();
            return;
        }
        string filePath = exportReport.ExcelFilePath;
        string fileName = exportReport.ExcelFileName;
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + fileName + "\"");
        // ExcelFilePath is treated as an application-relative path and resolved against the site
        // root before its bytes are written.
        Response.WriteFile(Server.MapPath(filePath));
        // Ends the response here so no page markup follows the file bytes.
        Response.End();
    }
}
