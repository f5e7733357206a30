/*
 * Emails a job seeker's stored password to the entered address after RecruitVietnam.GetPassword
 * matches email, full name and date of birth. Signed-in users are sent to myaccount.aspx instead.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class JobSeekers_forgotpassword : System.Web.UI.Page
{
    #region Handle Events
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session.Contents["jsuserid"] != null)
        {
            Response.Redirect("myaccount.aspx");
        }
    }
    #endregion

    #region Event process
    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            MailProvider mail = new MailProvider();
            SecurityProvider security = new SecurityProvider();

            RecruitVietnam rcv = new RecruitVietnam();
            rcv.ConnectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
            
            // The full name is built as first name, a space, then last name; the lookup result is
            // passed through security.RCVDecPwd before it is mailed.
            string password = rcv.GetPassword(txtEmail.Text, txtFirstName.Text + " " + txtLastName.Text, txtDOB.Text, "0");
            password = security.RCVDecPwd(password);

            // Mail goes out only when the lookup left no ErrorMessage and produced a non-empty
            // password.
            if (rcv.ErrorMessage == "" && password != "")
            {
                mail.SendMail(txtEmail.Text, "Forgot password", "Here is your RCV password: " + password);
                literalError.Text = "Send RCV password to your email successful.";
                // The next click on OK then posts across to login.aspx.
                btnOK.PostBackUrl = "login.aspx";
            }
            else
            {
                literalError.Text = "Sorry, can not send RCV password to you. " + rcv.ErrorMessage;
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }
    #endregion
}
