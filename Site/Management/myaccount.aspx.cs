/*
 * Shows the signed-in admin's name from session and sends requests without an admin user id to the
 * login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Configuration;
 
public partial class Management_myaccount : System.Web.UI.Page
{
    private string connectionString = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
        if (Session.Contents["aduserid"] == null)
        {
            Response.Redirect("login.aspx");
        }
        // A missing name still yields "'s account", since concatenation treats null as empty.
        this.lblAccount.Text = Session.Contents["adname"] + "'s account";
    }
}
