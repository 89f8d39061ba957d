/*
 * Streams employee login details to the browser as a CSV download each time the page loads.
 * ExportEmployeesDetails takes the CSV text from EmployeeDAL for the session's SystemUser and
 * writes it to EmployeeLoginDetails.csv under FileUpload_PostedFile. It then sends that file as an
 * attachment. ExportEmployeeOtherDetailsDataTable does the same with an xlsx workbook built from a
 * DataTable. Both replace the whole response and end it, so no page markup is sent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using eTimeMate_Library;

public partial class ExportEmployeeLoginDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ExportEmployeesDetails();
    }

    public void ExportEmployeesDetails()
    {
        eTimeMate_Library.ClassObj.SystemUser objuser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
        string UserName = objuser.LoginName;
        eTimeMate_Library.Data_Access_Layler.EmployeeDAL objEmployeeDAL = new eTimeMate_Library.Data_Access_Layler.EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string StrFileContent = objEmployeeDAL.ExportEmployeeLoginDetails();
        // Only one trailing newline is cut, so "a\nb\n" becomes "a\nb" and the file has no empty
        // last line.
        if (StrFileContent.EndsWith("\n")) { StrFileContent = StrFileContent.Remove(StrFileContent.LastIndexOf("\n")); }; //Trim Last Line
        string[] strEntry = StrFileContent.Split('\n');

        // Any earlier export at the same path is removed before the new text is written.
        if (File.Exists(Server.MapPath("FileUpload_PostedFile//") + "EmployeeLoginDetails.csv"))
        { File.Delete(Server.MapPath("FileUpload_PostedFile//") + "EmployeeLoginDetails.csv"); }

        File.WriteAllText(Server.MapPath("FileUpload_PostedFile//") + "EmployeeLoginDetails.csv", StrFileContent);


        // Clearing first drops any output already buffered, so the body holds only the file;
        // Response.End then stops the rest of the page lifecycle.
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeLoginDetails.csv\"");
        Response.WriteFile(Server.MapPath("FileUpload_PostedFile//") + "EmployeeLoginDetails.csv");
        Response.End();
    }

    public void ExportEmployeeOtherDetailsDataTable()
    {
        eTimeMate_Library.Data_Access_Layler.EmployeeDAL objEmployeeDAL = new eTimeMate_Library.Data_Access_Layler.EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        DataTable OtherEmployeeDataTable = objEmployeeDAL.ExportEmployeeOtherDetailsDatatable();
        string FileName = "EmployeeOtherDetails.xlsx";
        string FilePath = System.AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile\\" + FileName;
        DataSet ds = new DataSet();
        ds.Tables.Add(OtherEmployeeDataTable);
        // The ClosedXML helper writes the DataSet's single table to an xlsx file at FilePath
        // before it is streamed.
        eTimeMate_Library.CreateExcelFileClosedXML.CreateExcelDocument(ds, FilePath, "", null);
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeOtherDetails.xlsx\"");
        Response.WriteFile(Server.MapPath("FileUpload_PostedFile//") + "EmployeeOtherDetails.xlsx");
        Response.End();
    }
}
