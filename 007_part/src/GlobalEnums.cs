// Written for this build from its one caller (ReportViewer.aspx.cs): the ids of the permissions that
// let a non-admin user export a report from the viewer. No upgrade step or seed row names these
// permissions, so their ids are taken past the highest that the code inserts (330); a user holds one
// only when a row of UserPermissions gives it.
public static class GlobalEnums
{
    public static class GeneralEnums
    {
        public enum Permissions
        {
            ReportExcelExport = 331,
            ReportPdfExport = 332,
            ReportWordExport = 333,
        }
    }
}
