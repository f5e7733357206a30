/*
 * User control with a TreeView field; on each load it calls ShowLinks only when the session holds
 * a non-null "jsuserid" entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class JobSeekers_rcLeft : System.Web.UI.UserControl
{
    protected TreeView TreeView1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session.Contents["jsuserid"] != null)
        {
            ShowLinks();
        }
    }

    private void ShowLinks()
    {
    }
}
