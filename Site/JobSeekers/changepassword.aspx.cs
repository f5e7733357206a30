/*
 * Lets a job seeker with a session change their password. Page_Load sends visitors without a
 * session user id to the login page. The OK button passes the session email, old password and new
 * password to RecruitVietnam.ChangePassword, then reports the outcome in literalError; on success
 * it also mails a notice.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class JobSeekers_changepassword : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["jsuserid"] == null)
        {
            Response.Redirect("login.aspx");
        }
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            MailProvider mailSender = new MailProvider();
            RecruitVietnam rcv = new RecruitVietnam();
            rcv.ConnectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;

            // Convert.ToString turns a missing session email into an empty string, so the check
            // below covers both the missing and the empty case.
            string emailAddress=Convert.ToString(Session["jsemail"]);
            if (emailAddress == "")
            {
                Response.Redirect("login.aspx");
            }
            if (rcv.ChangePassword(emailAddress, txtOldPassword.Text, txtPassword.Text, "0"))
            {
                literalError.Text = "You have changed password successful.<br>It will be effected on next time";
                mailSender.SendMail(emailAddress, "Changed Password", "Your password have been changed.<br>Thanks you for using RecruitVietnam.com service.");
                // After a successful change, the next click of this button posts to myaccount.aspx
                // instead of back to this page.
                btnOK.PostBackUrl = "myaccount.aspx";
            }
            else
            {
                literalError.Text = "Sorry, your password is not correct."+rcv.ErrorMessage;
            }
        }
        catch (Exception ex)
        {
            // Any exception from the connection lookup, the password change or the mail send is
            // shown to the user as its message text.
            literalError.Text = ex.Message;
        }
    }
}
