/*
 * Lets a signed-in job seeker copy one of their cover letters under a new title. The letter ID and
 * title come from the query string, and the title box starts as "Copy of" the original.
 * CheckLetter disables the copy button once the user has five or more letters. btnNew_Click runs
 * SPCopyLetter and goes to coverletters.aspx when a row is affected.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class JobSeekers_copyletter : System.Web.UI.Page
{
    private string connectionString = "";
    private string letterID = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        // A missing jsuserid session value means the user is not signed in.
        if (Session.Contents["jsuserid"] == null)
        {
            Response.Redirect("login.aspx");
            // Returning stops the rest of the load from running after the redirect.
            return;
        }
        // Read on every request, postbacks included, so btnNew_Click has the ID.
        letterID = Request.QueryString.Get("letterid");
        if (!IsPostBack)
        {
            literalLetterTitle.Text = Request.QueryString.Get("title");
            txtTitle.Text = "Copy of " + literalLetterTitle.Text;
            // The limit is checked only on first load; the button's Enabled state is then carried
            // by the control.
            CheckLetter();
        }
    }

    protected void btnNew_Click(object sender, EventArgs e)
    {
        try
        {
            SqlServerProvider provider = new SqlServerProvider(connectionString);
            provider.CommandText = "SPCopyLetter";
            provider.CommandType = CommandType.StoredProcedure;
            provider.ParameterCollection = new string[] { "@UserID", "@LetterID", "@Title" };
            provider.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]), letterID, txtTitle.Text };
            // If no row is affected, the user stays on the page and no message is shown.
            if (provider.ExecuteNonQuery() > 0)
            {
                Response.Redirect("coverletters.aspx");
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }
    private void CheckLetter()
    {
        try
        {
            SqlServerProvider provider = new SqlServerProvider(connectionString);
            provider.CommandText = "select count(*) from tblJSCoverLetters  where UserID=@UserID";
            provider.ParameterCollection = new string[] { "@UserID" };
            provider.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]) };
            int numberLetter = Convert.ToInt32(provider.ExecuteScalar());
            // A user may hold at most five letters; five or more disables copying.
            if (numberLetter >= 5)
            {
                btnNew.Enabled = false;
            }
            else
            {
                btnNew.Enabled = true;
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }

    }
}
