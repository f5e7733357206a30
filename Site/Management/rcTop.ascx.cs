/*
 * Greets the user from session state on each load; without an "aduserid" entry it shows "Hi,
 * Guest" and hides the logout link.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class JobSeekers_rcTop : System.Web.UI.UserControl
{
    protected Label lblAccount;
    protected HyperLink hypLogout;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session.Contents["aduserid"] == null)
        {
            lblAccount.Text = "Hi, Guest";
            hypLogout.Visible = false;
        }
        else
        {
            // Requires "adname" whenever "aduserid" exists; a null "adname" makes ToString throw.
            lblAccount.Text = "Hi, " + Session.Contents["adname"].ToString();
            hypLogout.Visible = true;
        }
    }
}
