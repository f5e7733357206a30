/*
 * Emails a job to a friend after a cross-page post from the job details page. Page_Load takes the
 * return address from the "page" query string. On that post it reads the job's name, company and
 * ID from the sender's DetailsView1, keeps them in ViewState and sets hiddenFieldFrom to "Job".
 * btnSend_Click sends only when that marker is set, and then it, like btnBack, returns to the
 * saved address.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class JobSeekers_sendtofriend : System.Web.UI.Page
{
    // kept in ViewState: set on the post from jobdetails, read when btnSend posts back
    private string jobID { get { return Convert.ToString(ViewState["jobID"]); } set { ViewState["jobID"] = value; } }
    private string jobName { get { return Convert.ToString(ViewState["jobName"]); } set { ViewState["jobName"] = value; } }
    private string jobCompany { get { return Convert.ToString(ViewState["jobCompany"]); } set { ViewState["jobCompany"] = value; } }

    #region Handle Events
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            hiddenFieldPage.Value = Convert.ToString(Request.QueryString.Get("page"));
            // Any value that Common.IsSiteAddress rejects is replaced with myaccount.aspx, and the
            // later redirects use the result.
            if (!Common.IsSiteAddress(hiddenFieldPage.Value))
            {
                hiddenFieldPage.Value = "myaccount.aspx";
            }

            // PreviousPage is set only for a cross-page post or transfer. On this page's own
            // postbacks it is null, and the ViewState values stored earlier remain.
            Page previousPage = PreviousPage;
            if (previousPage != null)
            {
                switch (previousPage.Title)
                {
                    // Matched on the sender's title and read by row position: row 3 holds the job
                    // name (also the default subject), row 0 the company and row 1 the job ID.
                    case "::Job Details":
                        //Get detail employer
                        DetailsView dvwEmailer = (DetailsView)previousPage.FindControl("DetailsView1");

                        //Get some parameter to show data on form
                        txtSubject.Text = dvwEmailer.Rows[3].Cells[1].Text;
                        jobName = dvwEmailer.Rows[3].Cells[1].Text;
                        jobCompany = dvwEmailer.Rows[0].Cells[1].Text;
                        jobID = dvwEmailer.Rows[1].Cells[1].Text;
                        hiddenFieldFrom.Value = "Job";
                        break;
                    default:
                        break;
                }
            }
            
            if (!IsPostBack)
            {
                txtYourFullName.Text = Session["jsfullname"] != null ? Session["jsfullname"].ToString() : "";
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }
    #endregion

    #region Send Job To Friend
    protected void btnSend_Click(object sender, EventArgs e)
    {
        try
        {
            // Any other marker value sends nothing and just redirects back.
            switch (hiddenFieldFrom.Value)
            {
                case "Job":
                    RecruitVietnam rcv = new RecruitVietnam();
                    if (!rcv.SendJobToFriend(txtEmail.Text,
                                        txtFullName.Text,
                                        txtYourFullName.Text,
                                        txtSubject.Text,
                                        txtBody.Text,
                                        jobID,
                                        jobName,
                                        jobCompany))
                    {
                        // On a failed send the user stays on the page with the message instead of
                        // being redirected.
                        literalError.Text = "Sorry, the mail could not be sent.";
                        return;
                    }
                    break;

                default:
                    break;
            }

            Response.Redirect(hiddenFieldPage.Value);
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }
    #endregion

    #region "Back Session"
    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect(hiddenFieldPage.Value);
    }
    #endregion
}
