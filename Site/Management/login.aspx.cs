/*
 * Signs administrators in to the management pages. An admin who already has a session goes
 * straight to myaccount.aspx. On a first visit, the user-name box is filled from the remember
 * cookies if both are present. On login, AdminLogin returns an array whose first element is "OK"
 * or a failure code. On success, the user name and the returned display name go into the aduserid
 * and adname session keys, which the management pages check. The cookies are then written and the
 * browser is redirected.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Management_login : System.Web.UI.Page
{
    /// <summary>
    /// Preloed page
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session.Contents["aduserid"] != null)
        {
                Response.Redirect("myaccount.aspx");
        }
        // Both cookies are needed: Remember is only a flag and UserNameAndTime carries the name.
        // The check is skipped on postbacks so it does not overwrite what the user typed.
        if (!IsPostBack && Request.Cookies["Remember"] != null && Request.Cookies["UserNameAndTime"] != null)
        {
            HttpCookie myCookie = Request.Cookies["UserNameAndTime"];
            txtUserName.Text = myCookie.Values["UserName"].ToString();
        }
    }
    /// <summary>
    /// Process Login
    /// </summary>
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        try
        {
            // This array is replaced by AdminLogin's result: element 0 is the status, and on
            // success element 1 is the admin's display name.
            string[] results = new String[3] { "", "", "" };
            RecruitVietnam rcv = new RecruitVietnam();
            rcv.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
            results = rcv.AdminLogin(txtUserName.Text, txtPassword.Text);
            if (results[0] == "OK")
            {
                //create session and redirect to our account.
                Session.Add("aduserid", txtUserName.Text);
                Session.Add("adname", results[1]);
                WriteCookie(txtUserName.Text);
                Response.Redirect("myaccount.aspx");
            }
            else
            {
                // "U" means an unknown user name and "P" a wrong password. Any other code is
                // reported as a system error together with the data class's ErrorMessage.
                switch (results[0])
                {
                    case "U":
                        lblHeader.Text = "User name is not existing, please re-enter your User name and try again.";
                        break;
                    case "P":
                        lblHeader.Text = "Invalid password, please re-enter your own password and try again.";
                        break;
                    default:
                        lblHeader.Text = "System error, " + rcv.ErrorMessage;
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions go to a separate literal, not to the header label used for login
            // failures.
            literalError.Text = ex.Message;
        }
    }
    /// <summary>
    /// Write Cookie Function
    /// </summary>
    private void WriteCookie(string userName)
    {
        // When the box is unchecked nothing is written, so cookies from an earlier login remain
        // until they expire.
        if (CheckBoxRememberUserName.Checked)
        {

            HttpCookie myCookie = new HttpCookie("Remember", "Yes");
            // Both cookies expire 30 days after this login, counted from server time.
            myCookie.Expires = DateTime.Now.AddDays(30);

            //Add the new Cookie to the Response
            Response.Cookies.Add(myCookie);
            myCookie = new HttpCookie("UserNameAndTime");
            myCookie.Values.Add("UserName", userName);
            // The login date is stored as a short date string in the server's culture. This page
            // reads only UserName back.
            myCookie.Values.Add("Time", DateTime.Now.ToShortDateString());
            myCookie.Expires = DateTime.Now.AddDays(30);
            Response.Cookies.Add(myCookie);
        }
    }
}
