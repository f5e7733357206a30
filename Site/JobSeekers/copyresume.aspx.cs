/*
 * Lets a signed-in job seeker duplicate one of their resumes under a new title. The resume id and
 * its title come from the query string. The first render proposes "Copy of <title>" and disables
 * copying when CheckResume reports five or more resumes for the session user. Clicking copy runs
 * SPCopyResume with the session user, the resume id and the edited title, then returns to the
 * resume list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;

public partial class JobSeekers_copyresume : System.Web.UI.Page
{
    private string connectionString = "";
    /// <summary>
    /// Re-read from the query string on every request, postbacks included, so btnCopy_Click has it.
    /// </summary>
    private string resumeID = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
            if (Session.Contents["jsuserid"] == null)
            {
                Response.Redirect("login.aspx");
            }
            else
            {
                resumeID = Request.QueryString.Get("resumeid");

                if (!IsPostBack)
                {
                    string title = Request.QueryString.Get("title");
                    // The label gets the HTML-encoded title while the textbox gets the raw one,
                    // because TextBox encodes its own value when rendering.
                    literalResumeTitle.Text = HttpUtility.HtmlEncode(title);
                    txtTitle.Text = "Copy of " + title;

                    Common common = new Common(connectionString);
                    if (common.CheckResume(Convert.ToString(Session.Contents["jsuserid"])) >= 5 )
                    {
                        btnCopy.Enabled = false;
                    }
                    else
                    {
                        btnCopy.Enabled = true;
                    }
                    
                }
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }

    }
    protected void btnCopy_Click(object sender, EventArgs e)
    {
        try
        {
            SqlServerProvider sqlServerProvider = new SqlServerProvider(connectionString);
            sqlServerProvider.CommandText = "SPCopyResume";
            sqlServerProvider.CommandType = System.Data.CommandType.StoredProcedure;
            sqlServerProvider.ParameterCollection = new string[] { "@UserID", "@ResumeID", "@Title" };
            sqlServerProvider.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]), resumeID, txtTitle.Text };
            // Only a positive affected-row count redirects; zero rows leaves the user on this page
            // with no message.
            if (sqlServerProvider.ExecuteNonQuery() > 0)
            {
                Response.Redirect("resumes.aspx");
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }
}
