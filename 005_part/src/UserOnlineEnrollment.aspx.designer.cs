// Control fields of the page (its markup is web/UserOnlineEnrollment.aspx).
public partial class UserOnlineEnrollment {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadGrid Grid_Device;

    protected global::Telerik.Web.UI.RadGrid Grid_Users;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.DropDownList drp_FP;
}
