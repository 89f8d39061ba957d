/*
 * ASP.NET Web Forms page class whose load handler runs no code.
 */
using System;

public partial class AboutUs : System.Web.UI.Page
{

    #region Methods
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    #endregion

}
