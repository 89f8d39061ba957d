namespace eTimeMate.Engine.Admin {

    public partial class AssignDepartmentShift {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
