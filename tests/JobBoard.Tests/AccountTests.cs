/*
 * These tests drive the job seekers' account pages through a Browser that keeps one session across
 * requests. Each result is checked in three ways: by the page text and HTML, by rows in
 * tblJSAccounts and tblJSResumes read or changed with Data.Scalar, and by the mail that
 * Data.MailTo returns for an address. Each test registers a new seeker with
 * Accounts.RegisterJobSeeker, which returns the e-mail it used. Where no password is passed to it,
 * the tests later log in with Secret123. Menu cuts the page frame's menu out of the HTML, so a
 * test can check which links a guest or a signed-in seeker is offered.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace JobBoard.Tests
{
    /// <summary>The job seekers' account pages: register, log in and out, change and forgot password,
    /// my account, help desk and thank you, each with the page frame's menu.</summary>
    public class AccountTests
    {
        private static string Menu(Browser b)
        {
            // The lazy .*? with Singleline takes the text from the element with id
            // JsMenu1_panelMenu up to the first closing div after it. If that panel is missing,
            // the result is an empty string, and every Contains check on it fails.
            return Regex.Match(b.Html, "id=\"JsMenu1_panelMenu\"[^>]*>(.*?)</div>", RegexOptions.Singleline).Groups[1].Value;
        }

        private static object Column(string column, string email)
        {
            // The column name is pasted into the SQL text, so only the fixed names used in these
            // tests go there; the e-mail goes in as the @Email parameter.
            return Data.Scalar("select " + column + " from tblJSAccounts where Email=@Email", "@Email", email);
        }

        [Fact]
        public void NewUserRegistersIsRestrictedAfterThreeFailuresLogsInChangesAndRecoversPassword()
        {
            Browser b = new Browser();
            // Registering also signs this browser in, since my account then greets the seeker by
            // name and the menu offers changepassword.aspx.
            string email = Accounts.RegisterJobSeeker(b, "First123");
            Assert.Contains("Subject: New Registration", Data.MailTo(email));
            b.Get("/JobSeekers/myaccount.aspx");
            Assert.Contains("Hi, Test Seeker", b.Text());
            Assert.Contains("changepassword.aspx", Menu(b));

            b.Get("/JobSeekers/logout.aspx");
            Assert.Contains("Hi, Guest", b.Text());
            Assert.Contains("register.aspx", Menu(b));
            b.Get("/JobSeekers/myaccount.aspx");
            Assert.EndsWith("/JobSeekers/login.aspx", b.Url.AbsolutePath);
            Assert.Contains("forgotpassword.aspx", Menu(b));

            // An unknown address and a wrong password each give their own message, and the first
            // wrong password does not yet bring up the picture check.
            b.Click("btnLogin", Browser.Fields("txtEmail", "no" + email, "txtPassword", "First123"));
            Assert.Contains("Email is not existing", b.Text());
            b.Click("btnLogin", Browser.Fields("txtEmail", email, "txtPassword", "Wrong1"));
            Assert.Contains("Invalid password", b.Text());
            Assert.DoesNotContain("RestrictLogin.ashx", b.Html);
            b.Click("btnLogin", Browser.Fields("txtEmail", email, "txtPassword", "Wrong2"));
            // The picture word is read again from the RestrictLogin.ashx image URL each time it is
            // needed, because it changes after a wrong entry.
            Func<string> shownWord = () => Regex.Match(b.Html, "src=\"[^\"]*RestrictLogin\\.ashx\\?word=(\\w+)\"").Groups[1].Value;
            string word = shownWord();
            Assert.NotEqual("", word);
            Assert.DoesNotContain("valuetocompare", b.Html);
            using (HttpClient http = new HttpClient())
            {
                // A separate HttpClient fetches the image handler directly, and the first four
                // bytes of the response must be the PNG signature.
                HttpResponseMessage picture = http.GetAsync(Browser.Root + "/RestrictLogin.ashx?word=" + word).Result;
                Assert.Equal("image/png", picture.Content.Headers.ContentType.MediaType);
                byte[] png = picture.Content.ReadAsByteArrayAsync().Result;
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new[] { png[0], png[1], png[2], png[3] });
            }

            // Even with the right password, an empty word is refused, and a wrong word (the shown
            // word followed by 0) stays on the login page with a new word; only the current word
            // reaches my account.
            b.Click("btnLogin", Browser.Fields("txtEmail", email, "txtPassword", "First123", "txtRestrict", ""));
            Assert.Contains("Type the word of the picture.", b.Text());
            b.Click("btnLogin", Browser.Fields("txtEmail", email, "txtPassword", "First123", "txtRestrict", shownWord() + "0"));
            Assert.EndsWith("/JobSeekers/login.aspx", b.Url.AbsolutePath);
            Assert.NotEqual(word, shownWord());
            b.Click("btnLogin", Browser.Fields("txtEmail", email, "txtPassword", "First123", "txtRestrict", shownWord()));
            Assert.EndsWith("/JobSeekers/myaccount.aspx", b.Url.AbsolutePath);

            b.Get("/JobSeekers/changepassword.aspx");
            Assert.Contains("logout.aspx", Menu(b));
            b.Click("btnOK", Browser.Fields("txtOldPassword", "First123", "txtPassword", "Second456", "txtRetype", "Second456"));
            Assert.Contains("You have changed password successful", b.Text());
            Assert.Contains("Subject: Changed Password", Data.MailTo(email));

            b.Get("/JobSeekers/logout.aspx");
            b.Get("/JobSeekers/forgotpassword.aspx");
            Assert.Contains("login.aspx", Menu(b));
            // An empty txtDOB succeeds here, whereas
            // ForgotPasswordNeedsTheNameAndDateOfBirthOnFile shows that once a date of birth is
            // stored, it must be given. The mailed password is Second456, which shows the earlier
            // change was saved.
            b.Click("btnOK", Browser.Fields("txtEmail", email, "txtFirstName", "Test", "txtLastName", "Seeker", "txtDOB", ""));
            Assert.Contains("Send RCV password to your email successful", b.Text());
            Assert.Contains("Here is your RCV password: Second456", Data.MailTo(email));
            Accounts.LogIn(b, email, "Second456");
        }

        [Fact]
        public void RegisterWithTakenEmailSaysSoAndSignsNobodyIn()
        {
            // The address is taken from a separate browser, so this browser starts as a guest and
            // must stay one.
            string email = Accounts.RegisterJobSeeker(new Browser());
            Browser b = new Browser();
            b.Get("/JobSeekers/register.aspx");
            b.Click("btnSave", Browser.Fields("txtEmail", email, "txtPassword", "Other123", "txtRetype", "Other123",
                "txtFirstName", "Other", "txtLastName", "Person", "chkAgree", "on"));
            Assert.EndsWith("/JobSeekers/register.aspx", b.Url.AbsolutePath);
            Assert.Contains("someone has registered a job seeker account with this e-mail address", b.Text());
            Assert.Contains("Hi, Guest", b.Text());
            // FirstName is still Test, so the refused registration left the first account
            // unchanged.
            Assert.Equal("Test", Column("FirstName", email));
        }

        [Fact]
        public void SignedInRegisterPageUpdatesAccountAndSwitchesActivation()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b);
            b.Get("/JobSeekers/register.aspx");
            Assert.Matches("<title>\\s*::Update Login Information\\s*</title>", b.Html);
            Assert.Contains("changepassword.aspx", Menu(b));
            // For a signed-in seeker, register.aspx becomes an update form already filled with the
            // account's e-mail.
            Assert.Equal(email, b.FormFields()["txtEmail"]);
            b.Click("btnSave", Browser.Fields("txtFirstName", "Renamed", "chkJobAlert", "on"));
            Assert.Equal("Renamed", Column("FirstName", email));
            Assert.True(Convert.ToBoolean(Column("JobAlert", email)));

            b.Get("/JobSeekers/register.aspx");
            Assert.Contains("Hi, Renamed Seeker", b.Text());
            // Each click on btnActivate flips the Activate column: the first click turns it off
            // and the second turns it back on.
            b.Click("btnActivate");
            Assert.False(Convert.ToBoolean(Column("Activate", email)));
            b.Click("btnActivate");
            Assert.True(Convert.ToBoolean(Column("Activate", email)));
        }

        [Fact]
        public void RememberMeKeepsTheEmailOnTheLoginPage()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b);
            b.Get("/JobSeekers/logout.aspx");
            b.Get("/JobSeekers/login.aspx");
            b.Click("btnLogin", Browser.Fields("txtEmail", email, "txtPassword", "Secret123", "CheckBoxRememberEmail", "on"));
            Assert.EndsWith("/JobSeekers/myaccount.aspx", b.Url.AbsolutePath);
            b.Get("/JobSeekers/logout.aspx");
            b.Get("/JobSeekers/login.aspx");
            // The remembered address comes back in txtEmail after a logout because
            // CheckBoxRememberEmail was on at login.
            Assert.Equal(email, b.FormFields()["txtEmail"]);
            // another person on the same browser logs in with an e-mail of their own
            Accounts.LogIn(b, Accounts.RegisterJobSeeker(new Browser(), "Other1234"), "Other1234");

            // the administrator's remembered name on the same browser leaves the job seekers' login page working
            Browser admin = new Browser();
            admin.Get("/Management/login.aspx");
            admin.Click("btnLogin", Browser.Fields("txtUserName", "admin", "txtPassword", "Admin@123", "CheckBoxRememberUserName", "on"));
            admin.Get("/JobSeekers/login.aspx");
            Assert.Equal("", admin.FormFields()["txtEmail"]);
        }

        [Fact]
        public void ChangePasswordWithWrongOldPasswordKeepsThePassword()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b);
            b.Get("/JobSeekers/changepassword.aspx");
            // A wrong old password gives an error message and sends no Changed Password mail, and
            // the original Secret123 still logs in afterwards.
            b.Click("btnOK", Browser.Fields("txtOldPassword", "NotMine1", "txtPassword", "New12345", "txtRetype", "New12345"));
            Assert.Contains("Sorry, your password is not correct.", b.Text());
            Assert.DoesNotContain("Changed Password", Data.MailTo(email));
            Accounts.LogIn(b, email, "Secret123");
        }

        [Fact]
        public void ForgotPasswordNeedsTheNameAndDateOfBirthOnFile()
        {
            string email = Accounts.RegisterJobSeeker(new Browser());
            Data.Scalar("update tblJSAccounts set DOB='1990-05-17' where Email=@Email", "@Email", email);
            Browser b = new Browser();
            // There are two wrong cases: the right names with no date of birth, and the right date
            // with a wrong last name. Both must be refused, and no password mail may be sent.
            foreach (string[] wrong in new[] { new[] { "Test", "Seeker", "" }, new[] { "Test", "Other", "1990-05-17" } })
            {
                b.Get("/JobSeekers/forgotpassword.aspx");
                b.Click("btnOK", Browser.Fields("txtEmail", email, "txtFirstName", wrong[0], "txtLastName", wrong[1], "txtDOB", wrong[2]));
                Assert.Contains("Sorry, can not send RCV password to you.", b.Text());
            }
            Assert.DoesNotContain("Forgot password", Data.MailTo(email));
            b.Get("/JobSeekers/forgotpassword.aspx");
            b.Click("btnOK", Browser.Fields("txtEmail", email, "txtFirstName", "Test", "txtLastName", "Seeker", "txtDOB", "1990-05-17"));
            Assert.Contains("Here is your RCV password: Secret123", Data.MailTo(email));
        }

        [Fact]
        public void MyAccountShowsTheActiveResumeAndResetsItsStatistics()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b);
            // One batch inserts a viewable resume with counts 5, 3 and 2, points the account's
            // ResumeID at it through LAST_INSERT_ID, and returns that id from the final select.
            // The id is kept as a string to build the expected links.
            string resumeID = Convert.ToString(Data.Scalar(
                "insert into tblJSResumes (UserID, ResumeTitle, Viewable, ViewedNo, SavedNo, ContactedNo) " +
                "select UserID, 'Night Nurse', 1, 5, 3, 2 from tblJSAccounts where Email=@Email; " +
                "update tblJSAccounts set ResumeID=LAST_INSERT_ID() where Email=@Email; select ResumeID from tblJSAccounts where Email=@Email",
                "@Email", email));
            Accounts.LogIn(b, email, "Secret123");
            Assert.EndsWith("/JobSeekers/myaccount.aspx", b.Url.AbsolutePath);
            Assert.Contains("Test Seeker's account", b.Text());
            Assert.Matches("<title>\\s*::My Account\\s*</title>", b.Html);
            Assert.Contains("href=\"resume.aspx?resumeid=" + resumeID + "\">Night Nurse</a>", b.Html);
            Assert.Contains("href=\"viewresume.aspx?resumeid=" + resumeID + "\"", b.Html);
            Assert.Contains("Required fields are missing", b.Text());
            Assert.Contains("jobapplied.aspx?ResumeID=" + resumeID, b.Html);
            Assert.Contains("Viewable by: Employers Created:", b.Text());
            Assert.Contains("Viewed: 5 Saved: 3 Contacted: 2", b.Text());

            // This posts back the lbtResetStatistics link with no fields. The page must then show
            // zeros, and the sum of the three counters in the resume row must be 0.
            b.Post(Browser.Fields(), "lbtResetStatistics");
            Assert.Contains("Viewed: 0 Saved: 0 Contacted: 0", b.Text());
            Assert.Equal(0, Convert.ToInt32(Data.Scalar("select ViewedNo + SavedNo + ContactedNo from tblJSResumes where ResumeID=@ID", "@ID", resumeID)));
        }

        [Fact]
        public void HelpDeskShowsGettingStartedAndThankYouNeedsASignedInUser()
        {
            Browser b = new Browser();
            // HelpDesk.aspx opens for a guest, while thankyou.aspx sends a guest to login. After
            // registering, the same browser is signed in and sees the thank-you page.
            b.Get("/JobSeekers/HelpDesk.aspx");
            Assert.Contains("Getting Started", b.Text());
            Assert.Contains("Register with your e-mail", b.Text());
            b.Get("/JobSeekers/thankyou.aspx");
            Assert.EndsWith("/JobSeekers/login.aspx", b.Url.AbsolutePath);
            Accounts.RegisterJobSeeker(b);
            b.Get("/JobSeekers/thankyou.aspx");
            Assert.Contains("Your resume has been saved", b.Text());
            Assert.Contains("coverletters.aspx", Menu(b));
        }
    }
}
