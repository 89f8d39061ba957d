/*
 * On every request, this page fetches employee login details as CSV text for the user in session,
 * writes them to a uniquely named file under FileUpload_PostedFile, streams that file as a
 * download named EmployeeLoginDetails.csv, then deletes it and ends the response. A second method
 * builds an Excel workbook from a DataTable of other employee details and streams it the same way.
 * Both methods need a SystemUser stored in Session["objSystemUser"].
 */
using Npgsql;
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;


using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using System.Configuration.Provider;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

public partial class ExportEmployeeLoginDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // There is no IsPostBack check, so the download is produced on every request to this page.
        ExportEmployeesDetails();
    }

    public void ExportEmployeesDetails()
    {
        string UserName = (Session["objSystemUser"] as SystemUser).LoginName;

        EmployeeDAL objEmployeeDAL = new EmployeeDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string strDataInCSV = objEmployeeDAL.ExportEmployeeLoginDetails();

        // Only one trailing newline is stripped, so "a\nb\n" becomes "a\nb"; input ending in
        // "\n\n" keeps one.
        if (strDataInCSV.EndsWith("\n"))
        {
            strDataInCSV = strDataInCSV.Remove(strDataInCSV.LastIndexOf("\n"));
        }

        string[] lstDataInCSVArray = strDataInCSV.Split('\n');

        // The "N" format gives 32 hex digits with no hyphens, so concurrent exports get different
        // file names while the client always sees the fixed name set below.
        string strFilePath = Server.MapPath("FileUpload_PostedFile//") + "EmployeeLoginDetails_" + Guid.NewGuid().ToString("N") + ".csv";

        if (File.Exists(strFilePath))
        {
            File.Delete(strFilePath);
        }

        File.WriteAllText(strFilePath, strDataInCSV);

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeLoginDetails.csv\"");
        // Passing true reads the file into memory first, which is why the file can be deleted on
        // the next line before the response is sent.
        Response.WriteFile(strFilePath, true);
        File.Delete(strFilePath);
        // Ending the response here stops further page processing, so no page markup is appended to
        // the CSV.
        Response.End();
    }

    public void ExportEmployeeOtherDetailsDataTable()
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        DataTable dtEmployeeOtherDetails = objEmployeeDAL.ExportEmployeeOtherDetailsDatatable();

        string exportFileName = "EmployeeOtherDetails.xlsx";
        string exportPath = AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile\\" + exportFileName;

        DataSet ds = new DataSet();
        // The table is wrapped in a DataSet because that is what CreateExcelDocument takes.
        ds.Tables.Add(dtEmployeeOtherDetails);

        eTimeMate_Library.CreateExcelFileClosedXML.CreateExcelDocument(ds, exportPath,"", null);

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeOtherDetails.xlsx\"");
        Response.WriteFile(Server.MapPath("FileUpload_PostedFile//") + "EmployeeOtherDetails.xlsx");
        Response.End();
    }

}
