/*
 * Shows the help desk by loading the GettingStarted user control into panelHelp on the first,
 * non-postback request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class JobSeekers_HelpDesk : System.Web.UI.Page
{
    #region Handle Events
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string helpPage = "/JobSeekers/HelpDesk/GettingStarted.ascx";

            Control control = LoadControl(helpPage); 
            panelHelp.Controls.Add(control); 
        }
    }
    #endregion
}
