// Written for this build from its one caller (ReportViewer.aspx.cs): the ids of the permissions that
// let a non-admin user export a report from the viewer, the Permissions rows ExportToExcelReport,
// ExportToPDFReport and ExportToWordReport that LoginDAL's upgrade step inserts (169-171); a user
// holds one only when a row of UserPermissions gives it.
public static class GlobalEnums
{
    public static class GeneralEnums
    {
        public enum Permissions
        {
            ReportExcelExport = 169,
            ReportPdfExport = 170,
            ReportWordExport = 171,
        }
    }
}
