/*
 * Lets a logged-in job seeker apply for a job reached through a cross-page post. The job ID,
 * source page, company and title are copied from the previous page's text boxes, and the seeker's
 * cover letters and resumes are offered as radio lists. Applying records the application through
 * RecruitVietnam.ApplyJob, emails the seeker and replaces the form with a confirmation. Visitors
 * with no jsemail in the session are sent to login.aspx, and direct visits with no previous page
 * go to search.aspx.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Configuration;
using System.Data;


public partial class JobSeekers_applyjob : System.Web.UI.Page
{
    private string connectionString;
    private string jsemail;
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        jsemail = Convert.ToString(Session["jsemail"]);
        // Convert.ToString turns a missing session value into an empty string, so an absent email
        // and an empty one both redirect.
        if (jsemail == "")
        {
            Response.Redirect("login.aspx");
        }
        if (!IsPostBack)
        {
            // PreviousPage is set only when this page was reached by a cross-page post or a
            // transfer; the FindControl casts need the source page to have these text boxes.
            Page prePage = PreviousPage;
            if (prePage != null)
            {
                txtJobID.Text = ((TextBox)prePage.FindControl("txtJobID")).Text;
                txtASPXPage.Text = ((TextBox)prePage.FindControl("txtASPXPage")).Text;
                txtCompany.Text = ((TextBox)prePage.FindControl("txtCompany")).Text;
                literalJobTitle.Text = ((TextBox)prePage.FindControl("txtJobTitle")).Text;

                ShowLettersAndResumes();
            }
            else
            {
                Response.Redirect("search.aspx");
            }
        }
    }
    private void ShowLettersAndResumes()
    {
        Common common1 = new Common(connectionString);
        DataSet ds = common1.GetDataSet("SPResumeAndLetter", "@UserID", Convert.ToString(Session.Contents["jsuserid"]));

        RadioButtonListHelper radioButtonListHelper1 = new RadioButtonListHelper();
        // Table 0 holds the letters and table 1 the resumes. The letter list adds a "None" choice
        // valued "0", and each list preselects the seeker's default from the session.
        radioButtonListHelper1.FillDataTableToRadioButtonList(ds.Tables[0], rdoCoverLetter, "None", "0", "Subject", "LetterID", Session["jscoverletter"].ToString());
        radioButtonListHelper1.FillDataTableToRadioButtonList(ds.Tables[1], rdoResume, "ResumeTitle", "ResumeID", Session["jsresume"].ToString());
    }
        
    protected void btnApply_Click(object sender, EventArgs e)
    {
        string letterID = rdoCoverLetter.SelectedValue;
        string resumeID = rdoResume.SelectedValue;
        // When no resume is chosen, the default resume from the session is used.
        if (resumeID == "") resumeID = Session["jsresume"].ToString();

        RecruitVietnam recruitVN1 = new RecruitVietnam();
        recruitVN1.ConnectionString = connectionString;
        // The email and the confirmation appear only when ApplyJob returns true; otherwise its
        // ErrorMessage is shown and the form stays.
        if (recruitVN1.ApplyJob(txtJobID.Text, resumeID, letterID))
        {
            MailProvider mailProvider1 = new MailProvider();
            mailProvider1.SendMail(jsemail, "Apply Job", "You have applied job[" + literalJobTitle.Text + "] to company: " + txtCompany.Text);
            literalError.Text = "<br>You have applied job successful.<br>\"" + txtCompany.Text + "\" will contact you soon.<br><br><br>"
                + "<input id=\"btnBack\" onclick=\"window.history.go(-1);\" type=\"button\" value=\"Back\" />" + "  <input id=\"btnSearch\" onclick=\"window.open('search.aspx',target='_main');\" type=\"button\" value=\"Continue Search\" />";
            tableView.Visible = false;
        }
        else
        {
            literalError.Text = recruitVN1.ErrorMessage;
        }
    }
    
}
