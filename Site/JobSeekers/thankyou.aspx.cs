/*
 * Only sends a visitor with no jsuserid session value to the login page; for everyone else, the
 * page renders unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class JobSeekers_thankyou : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if(Session.Contents["jsuserid"]==null)
        {
            Response.Redirect("login.aspx");
        }
    }
}
