/*
 * Shows the account summary for the signed-in job seeker's current resume and lets them reset its
 * statistics. Page_Load uses the session's user ID, full name and resume ID on every request to
 * set the heading and the two resume links. On the first load it calls ShowActivateResume, which
 * reads one view row for that user and resume. It copies that row's columns into links, flags and
 * literals. The reset link runs a stored procedure and refreshes the summary only when rows were
 * affected.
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

public partial class JobSeekers_myaccount : System.Web.UI.Page
{
    private string connectionString = "";

    protected  void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        if (Session.Contents["jsuserid"] == null)
        {
            Response.Redirect("login.aspx");

        }
        // The name comes from the session and is HTML-encoded before display.
        lblAccount.Text = HttpUtility.HtmlEncode(Session.Contents["jsfullname"] + "'s account");
        // Both links carry the session resume ID; a missing value yields an empty ResumeID
        // parameter.
        hyperLinkJobApplied.NavigateUrl = "~/JobSeekers/jobapplied.aspx?ResumeID=" + Convert.ToString(Session.Contents["jsresume"]);
        hyperLinkContacted.NavigateUrl = "~/JobSeekers/recruiters.aspx?ResumeID=" + Convert.ToString(Session.Contents["jsresume"]);
        if (!IsPostBack) 
        { 
            ShowActivateResume();
        }
    }
    private void ShowActivateResume()
    { 
        SqlServerProvider sql=new SqlServerProvider(connectionString);
        // Matching on both the user ID and the resume ID limits the row to a resume owned by the
        // session user.
        sql.CommandText = "select  * from  vwActivateResume where UserID=@UserID and  ResumeID=@ResumeID";
        sql.ParameterCollection = new string[] { "@UserID", "@ResumeID" };
        sql.ValueCollection = new string[] { Convert.ToString(Session["jsuserid"]), Convert.ToString(Session.Contents["jsresume"]) };
        DataRow row=sql.GetDataRow();
        // When no row matches, every control keeps its markup default.
        if (row != null)
        {
            hyperLinkTitle.Text = HttpUtility.HtmlEncode(row[2].ToString());
            // Column 1 is the resume ID and column 2 its title. The edit link and the
            // required-field link point to the same resume form.
            hyperLinkTitle.NavigateUrl = "resume.aspx?resumeid=" + row[1].ToString();
            hylView.NavigateUrl = "viewresume.aspx?resumeid=" + row[1].ToString();
            hylEdit.NavigateUrl = hylRequiredField.NavigateUrl = "resume.aspx?resumeid=" + row[1].ToString();
           
            // A bit column converts to the text "True", so this test shows the required-field
            // warning only when the flag is set.
            if (row[3].ToString() == "True")
            {
                imgRequiredField.Visible = true;
                hylRequiredField.Visible = true;
            }
            // Column 4 selects who may see the resume: 0 both employers and staffing firms, 1
            // employers, 2 staffing firms. Any other value leaves Literal1 unchanged.
            switch (row[4].ToString())
            {
                case "0":
                    Literal1.Text = "Employers and Staffing Firms";
                    break;
                case "1":
                    Literal1.Text = "Employers";
                    break;
                case "2":
                    Literal1.Text = "Staffing Firms";
                    break;               
            }
                // Columns 5 through 9 are shown in order in Literal2 to Literal6, each
                // HTML-encoded.
                Literal2.Text = HttpUtility.HtmlEncode(row[5].ToString());
                Literal3.Text = HttpUtility.HtmlEncode(row[6].ToString());
                Literal4.Text = HttpUtility.HtmlEncode(row[7].ToString());
                Literal5.Text = HttpUtility.HtmlEncode(row[8].ToString());
                Literal6.Text = HttpUtility.HtmlEncode(row[9].ToString());
        }
    }
    protected void lbtResetStatistics_Click(object sender, EventArgs e)
    {
        // The summary is reloaded only after a successful reset, so the reset values appear
        // immediately.
        if (ResetStatistics())
            ShowActivateResume();
    }

    private bool ResetStatistics()
    {
        SqlServerProvider sql = new SqlServerProvider(connectionString);
        sql.CommandText = "SPResetResume";
        sql.CommandType = CommandType.StoredProcedure;
        sql.ParameterCollection = new string[] { "@UserID", "@ResumeID" };
        sql.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]), Convert.ToString(Session.Contents["jsresume"]) };
        // Success means the procedure reported more than zero affected rows.
        return ((sql.ExecuteNonQuery() > 0));
    }
}
