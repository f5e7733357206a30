/*
 * Shows one form in two modes, chosen each request by whether the session holds jsuserid: new job
 * seeker registration, or updating an existing account's details. Page_Load reads the connection
 * string and then calls NotLogin or Logged to set labels, visibility and button behaviour; Logged
 * also loads the stored account into the form on the first request. btnSave_Click either creates
 * the account, sends a welcome mail and fills the session keys, or updates the account, and then
 * redirects when no error was reported. btnActivate_Click toggles the account's activation flag,
 * using the button's own text as the current state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;

public partial class JobSeekers_register : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Filled in Page_Load on every request, which runs before the click handlers that use it.
    /// </summary>
    private string connectionString = "";

    public JobSeekers_register()
    { }

    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
        // A jsuserid in session marks a signed-in job seeker; without it the registration layout
        // is shown.
        if (Session["jsuserid"] == null)
        {
            NotLogin();
        }
        else
        {
            Logged();
        }
    }

    private void NotLogin()
    {
        lblHeader.Text = "New Registration";
        this.Title = "::New Registration";
        literalMessage.Visible = true;
        trTermofService.Visible = true;
        trAgree.Visible = true;

        txtEmail.Enabled = true;
        btnSave.Text = "I Agree";
        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "ClientScriptFunctionAgree", ClientScriptFunctionAgree(), true);

        // Returning false from validateAgree cancels the postback, so btnSave_Click runs only
        // after the agree box is ticked in the browser.
        btnSave.Attributes.Add("onclick", "return validateAgree();");
        trPassword.Visible = true;
        trRetype.Visible = true;
        btnNotAgree.Visible = true;
    }
    private void Logged()
    {
        this.Title = "::Update Login Information";
        literalMessage.Visible = false;
        trTermofService.Visible = false;
        trAgree.Visible = false;
        lblHeader.Text = "Update Login Information";
        txtEmail.Enabled = false;
        // Relies on jsemail being present whenever jsuserid is, which btnSave_Click keeps by
        // adding both together.
        txtEmail.Text = Session["jsemail"].ToString();
        btnSave.Text = "Update";
        trPassword.Visible = false;
        trRetype.Visible = false;
        btnNotAgree.Visible = false;
        // Loading only on the first request keeps the user's edits in the text boxes from being
        // overwritten before btnSave_Click reads them.
        if (!IsPostBack)
        {
            EditAccount();
        }
    }

    private void EditAccount()
    {
        SqlServerProvider sqlProvider = new SqlServerProvider(connectionString);
        // Columns are read by position below, so the order of this select list must match indices
        // 0 to 5.
        sqlProvider.CommandText = "select FirstName,LastName,Newsletter,JobAlert,CompanyInfo, Activate from tblJSAccounts where UserID=@UserID";
        sqlProvider.ParameterCollection = new string[] { "@UserID" };
        sqlProvider.ValueCollection = new string[] { Session["jsuserid"].ToString() };
        System.Data.DataRow row = sqlProvider.GetDataRow();
        txtFirstName.Text = row[0].ToString();
        txtLastName.Text = row[1].ToString();
        // Flags are compared as text against "True", so each column must stringify that way, as
        // .NET booleans do.
        chkNewLetter.Checked = row[2].ToString() == "True";
        chkJobAlert.Checked = row[3].ToString() == "True";
        chkCompanyInfo.Checked = row[4].ToString() == "True";
        // The button text holds the stored activation state; btnActivate_Click reads it to decide
        // which value to write.
        if (row[5].ToString() == "True")
        {
            btnActivate.Text = "Disactivate";
            btnActivate.ToolTip = "Disactivate BELDAVO Account";
        }
        else
        {
            btnActivate.ToolTip = "Activate BELDAVO Account ";
            btnActivate.Text = "Activate";
        }
        btnActivate.Visible = true;
    }
    private string ClientScriptFunctionAgree()
    {
        string script = "";

        script = "function validateAgree()\n" +
            "{\n" +
            " if(!document.getElementById('" + chkAgree.ID + "').checked)" +
            "{alert('Please check Agree checkbox if you agree our policy');return false;}"
            + " return true; \n" +
            "}\n";
        return script;

    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Nothing is saved when the e-mail box is empty.
        if (txtEmail.Text != "")
        {
            RecruitVietnam recruit = new RecruitVietnam();
            recruit.ConnectionString = connectionString;
            if (Session["jsuserid"] == null)
            {
                // Checkbox states are passed as "1" or "0" strings, matching the update call
                // below.
                int userID = recruit.AddNewJSAccount(txtEmail.Text, txtPassword.Text, txtFirstName.Text, txtLastName.Text,
                    chkNewLetter.Checked ? "1" : "0", chkJobAlert.Checked ? "1" : "0", chkCompanyInfo.Checked ? "1" : "0");
                // Error code 2627 is the case reported as an e-mail already registered; any other
                // non-empty ErrorMessage is shown as is.
                if (recruit.ErrorCode == 2627)
                {
                    literalError.Text = "Sorry! BELDAVO database show that someone has registered a job seeker account with this e-mail address. If you have previously registered under this e-mail address and forgotten your password, you can request for your password <a href=\"forgotpassword.aspx\">here</a>";
                }
                else
                    if (recruit.ErrorMessage != "")
                    {
                        literalError.Text = "Error: " + recruit.ErrorMessage;
                    }
                    else
                    {
                        MailProvider provider = new MailProvider();
                        provider.SendMail(txtEmail.Text, "New Registration", "Thanks you for your registration at ObvoVio.com.");
                        // These are the session keys Page_Load and Logged read, so later requests
                        // take the update path; resume and cover letter entries start as "0".
                        Session.Add("jsuserid", userID);
                        Session.Add("jsemail", txtEmail.Text);
                        Session.Add("jsfullname", txtFirstName.Text + " " + txtLastName.Text);
                        Session.Add("jsresume", "0");
                        Session.Add("jscoverletter", "0");
                        literalError.Text = "Your account has been created and you are now signed in.";
                    }
            }
            else
            {
                // The success text is set first and replaced only when UpdateJSAccount returns
                // false.
                literalError.Text = "Updated successfull";
                if (!recruit.UpdateJSAccount(Session["jsuserid"].ToString(), txtEmail.Text, txtFirstName.Text, txtLastName.Text,
                    chkNewLetter.Checked ? "1" : "0", chkJobAlert.Checked ? "1" : "0", chkCompanyInfo.Checked ? "1" : "0"))
                    literalError.Text = "Error: " + recruit.ErrorMessage;
                // Keeps the session full name in step with the names just submitted.
                Session["jsfullname"] = txtFirstName.Text + " " + txtLastName.Text;
            }
            // Redirects only when ErrorMessage is empty, so a failed insert or update stays on the
            // page showing its message; on success the text set above is not seen.
            if (recruit.ErrorMessage == "") Response.Redirect("personal.aspx");
        }
        else
        {
            literalError.Text = "Please check on Agree before submit";
        }
    }

    protected void btnActivate_Click(object sender, EventArgs e)
    {
        RecruitVietnam recruit = new RecruitVietnam();
        recruit.ConnectionString = connectionString;
        if (Session["jsuserid"] != null)
        {
            // Writes "1" when the button currently says Activate and "0" otherwise, then flips the
            // label so the next click writes the opposite value.
            recruit.ActivateJSAccount(Session["jsuserid"].ToString(), btnActivate.Text == "Activate" ? "1" : "0");
            if (btnActivate.Text == "Activate")
                btnActivate.Text = "Disactivate";
            else
                btnActivate.Text = "Activate";
        }
    }
}
