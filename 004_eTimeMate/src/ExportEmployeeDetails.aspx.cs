/*
 * Streams employee data from EmployeeDAL to the browser as a CSV download, choosing the export by
 * the ActionName query value on load. Each export gets text or a table from the DAL and writes it
 * to a file under FileUpload_PostedFile. It then clears the response, sets attachment headers,
 * writes the file and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.IO;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;


public partial class ExportEmployeeDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Only the exact value ExportEmployeeDetails selects the status-filtered export; any other
        // ActionName gets the other-details export.
        if (Request.QueryString["ActionName"].Equals("ExportEmployeeDetails"))
        {
            ExportEmployeesDetails();
        }
        else
        {
            ExportEmployeeOtherDetails();
        }
        
    }

    public void ExportEmployeesDetails()
    {
        SystemUser objsession = Session["objSystemUser"] as SystemUser;
        string User = objsession.LoginName;
        EmployeeDAL objEmp = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string Data = objEmp.ExportEmployeeDetails(Request.QueryString["Status"]);
        // Dropping one trailing newline keeps Split from yielding an empty last row, so "a\nb\n"
        // becomes "a\nb" and splits into two rows.
        if (Data.EndsWith("\n")) Data = Data.Remove(Data.LastIndexOf("\n"));

        string[] strChar = Data.Split(new char[] { '\n' });

        // The timestamp prefix plus the sanitized Status value names the file, which stays on disk
        // after the download.
        string Filename = DateTime.Now.ToString("yyyyMMddHHmmss") + "_EmployeeDetails_Export_" + ToFileNamePart(Request.QueryString["Status"]) + ".csv";

        System.IO.File.WriteAllText(Server.MapPath("FileUpload_PostedFile//") + Filename, Data);

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + Filename + "\"");
        Response.WriteFile(Server.MapPath("FileUpload_PostedFile//") + Filename);
        Response.End();
    }

    private static string ToFileNamePart(string value)
    {
        // Null or empty input comes back unchanged; otherwise each invalid file-name character
        // becomes an underscore, so "A/B" gives "A_B".
        if (string.IsNullOrEmpty(value)) return value;
        return string.Join("_", value.Split(Path.GetInvalidFileNameChars()));
    }

    public void ExportEmployeeOtherDetails()
    {
        EmployeeDAL objEmp = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string Data = objEmp.ExportEmployeeOtherDetails("All");
        if (Data.EndsWith("\n") == true) Data = Data.Remove(Data.LastIndexOf("\n"));

        string[] strChar;
        strChar = Data.Split(new char[] { '\n' });

        // The GUID-based name gives each request its own temporary file.
        string strFilePath = Server.MapPath("FileUpload_PostedFile//") + "EmployeeOtherDetails_" + Guid.NewGuid().ToString("N") + ".csv";
        System.IO.File.WriteAllLines(strFilePath, strChar);
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeOtherDetails.csv\"");
        // Passing true reads the file into memory first, which lets the next line delete it before
        // Response.End sends the content.
        Response.WriteFile(strFilePath, true);
        System.IO.File.Delete(strFilePath);
        Response.End();
    }


    public void ExportEmployeeOtherDetailsDataTable()
    {
       
        EmployeeDAL objEmp = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt=objEmp.ExportEmployeeOtherDetailsDatatable();

      
        string filename = "EmployeeOtherDetails.csv";
        string path = AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile\\" + filename;
        // Writes the table under the application base directory with a fixed file name, then
        // serves the file found at FileUpload_PostedFile under the page's mapped path.
        CreateExcelFileClosedXML.CreateExcelDocument(new DataSet { Tables = { dt } }, path, "", null);

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeOtherDetails.csv\"");
        Response.WriteFile(Server.MapPath("FileUpload_PostedFile//") + "EmployeeOtherDetails.csv");
        Response.End();

    }
}
