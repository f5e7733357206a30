using Xunit;

namespace JobBoard.Tests
{
    /// <summary>Job seeker accounts for the tests, made and signed in through the site's own pages.</summary>
    public static class Accounts
    {
        /// <summary>Registers a new job seeker (first name "Test", last name "Seeker", a unique e-mail) through
        /// register.aspx; the browser stays signed in as that user. Returns the e-mail.</summary>
        public static string RegisterJobSeeker(Browser browser, string password = "Secret123")
        {
            string email = Data.UniqueEmail("seeker");
            browser.Get("/JobSeekers/logout.aspx");
            browser.Get("/JobSeekers/register.aspx");
            browser.Click("btnSave", Browser.Fields("txtEmail", email, "txtPassword", password, "txtRetype", password,
                "txtFirstName", "Test", "txtLastName", "Seeker", "chkAgree", "on"));
            Assert.False(browser.Url.AbsolutePath.EndsWith("/register.aspx"), "registration failed: " + browser.Text());
            return email;
        }

        /// <summary>Logs the browser in (after logging out whoever was signed in) through login.aspx.</summary>
        public static void LogIn(Browser browser, string email, string password)
        {
            browser.Get("/JobSeekers/logout.aspx");
            browser.Get("/JobSeekers/login.aspx");
            browser.Click("btnLogin", Browser.Fields("txtEmail", email, "txtPassword", password));
            Assert.False(browser.Url.AbsolutePath.EndsWith("/login.aspx"), "login failed: " + browser.Text());
        }
    }
}
