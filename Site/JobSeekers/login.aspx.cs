/*
 * Signs job seekers in and, after repeated tries, asks for the word shown in a generated picture.
 * Session["JSLogin"] counts requests and clicks, and Session["JSWord"] holds the word last shown.
 * A successful Login fills the jsuserid, jsemail, jsfullname, jsresume and jscoverletter session
 * values and drops the counter. It then optionally writes remember-me cookies and returns to the
 * page saved in jsCurrentPage or to the account page.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class JobSeekers_login : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session.Contents["jsuserid"] != null)
        { 
            Response.Redirect("myaccount.aspx");
        }

        // Both cookies must exist; only the Email value is read back.
        if (!IsPostBack && Request.Cookies["Remember"] != null && Request.Cookies["EmailAndTime"] != null)
        {
            //Retrive value of cookie
            HttpCookie cookieEmail = Request.Cookies["EmailAndTime"];
            txtEmail.Text = cookieEmail.Values["Email"].ToString();
        }
        if (Session["JSLogin"] == null)
        {
            Session["JSLogin"] = 1;
        }
        // A cross-page post from another form's txtEmail and txtPassword fields logs in at once;
        // without a password field only the email is copied.
        if (PreviousPage != null)
        {
            // Get the Previous Page object and find the controls from it.
            Page previousPage = PreviousPage;
            TextBox email = ((TextBox)previousPage.FindControl("txtEmail"));
            TextBox password = ((TextBox)previousPage.FindControl("txtPassword"));
            txtEmail.Text = email.Text;
            if (password != null) Login(email.Text,password.Text);
        }
        // From a fresh session the first request sets the counter to 1 and two failed clicks raise
        // it to 3. On the next request the picture appears with its check off, since no word was
        // shown before; after that each postback is checked against the word shown on the previous
        // request.
        if (Convert.ToInt32(Session["JSLogin"]) >= 3)
        {
            // a postback answers the picture shown before it; a new picture is shown for the next try
            string shown = IsPostBack ? Convert.ToString(Session["JSWord"]) : "";
            Session["JSLogin"] = Convert.ToInt32(Session["JSLogin"]) + 1;
            // generate image random
            Common com = new Common();
            // The seed rises with the counter, so each request gets a fresh word.
            string word = com.RandomWord(9000 + Convert.ToInt32(Session["JSLogin"]));
            Session["JSWord"] = word;
           
            imageRestrict.ImageUrl = "~/RestrictLogin.ashx?word=" + word;
            CompareValidator1.ValueToCompare = shown;
            rfvRestrict.Enabled = shown != "";
            Restrict.Visible = true;
        }
        else {
            Restrict.Visible = false;
        }
        
    }
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        // A wrong picture word fails the validators and stops the attempt here.
        if (!IsValid) return;
        try
        {
            if (Session["JSLogin"] != null)
            {
                Session["JSLogin"] = Convert.ToInt32(Session["JSLogin"]) + 1;
            }
            Login(txtEmail.Text,txtPassword.Text);
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }

    private void Login(string email, string password)
    {
        RecruitVietnam recruit = new RecruitVietnam();
        recruit.ConnectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;

        // The first element is a status: "OK" carries user ID, full name, resume and cover letter
        // in elements 1 to 4, "U" means an unknown email, "P" a wrong password, anything else a
        // system error.
        string[] data = recruit.LoginAuthentication(email, password,"0");
        if (data[0]=="OK")
        {
            Session.Add("jsuserid", data[1]);
            Session.Add("jsemail", email);
            Session.Add("jsfullname", data[2]);
            Session.Add("jsresume", data[3]);
            Session.Add("jscoverletter", data[4]);
            Session.Remove("JSLogin");
            WriteCookie(email);
            if (Session["jsCurrentPage"] != null)
            {
                Response.Redirect(Session["jsCurrentPage"].ToString());
                return;
            }
            Response.Redirect("myaccount.aspx");
            return;
        }
        if (data[0]=="U")
        {
            lblHeader.Text = "Email is not existing, please re-enter your email and try again.";
            return;
        }
        if (data[0]=="P")
        {
           
            lblHeader.Text = "Invalid password, please re-enter your own password and try again.";
            return;
        }
      lblHeader.Text = "System error, " + recruit.ErrorMessage;
    }

    private void WriteCookie(string email)
    {
        if (CheckBoxRememberEmail.Checked == true)
        {
            //Create cookie
            HttpCookie htCookie = new HttpCookie("Remember", "Yes");
            // Both cookies last 30 days; the Time value is written but this page never reads it
            // back.
            htCookie.Expires = DateTime.Now.AddDays(30);
            Response.Cookies.Add(htCookie);

            //Create cookie values
            htCookie = new HttpCookie("EmailAndTime");
            htCookie.Values.Add("Email",email);
            htCookie.Values.Add("Time", DateTime.Now.ToShortDateString());
            htCookie.Expires = DateTime.Now.AddDays(30);
            Response.Cookies.Add(htCookie);
        }
    }
}
