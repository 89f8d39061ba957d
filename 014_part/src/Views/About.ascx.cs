// Written for this project: AboutUs.aspx.designer.cs declares the control AboutDialog of type
// Views_About, the user control Views/About.ascx, which is missing from the code. Its content is
// markup only (web/Views/About.ascx), like the AboutUs page that holds it.
public partial class Views_About : System.Web.UI.UserControl
{
}
