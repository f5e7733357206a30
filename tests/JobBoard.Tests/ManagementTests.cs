/*
 * Drives the Management pages over HTTP as the administrator, seeding rows with direct SQL through
 * Insert, JobSeeker and Recruiter. Each test tags its rows with a fresh Key so searches and
 * assertions see only its own data. Admin returns a session already on myaccount. Row finds the
 * first grid row containing a marker and returns the generated name of a control in it, so that
 * row's checkbox or dropdown can be posted. Tests filter with postbacks (a field value plus its
 * control as event target), act with Click, and then check both page text and row counts in the
 * database.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace JobBoard.Tests
{
    /// <summary>The administration pages (Site/Management/), run over HTTP as the administrator runs them.</summary>
    public class ManagementTests
    {
        private static System.Collections.Generic.Dictionary<string, string> F(params string[] pairs) { return Browser.Fields(pairs); }

        /// <summary>
        /// Ten hex characters from a new GUID after "Adm" give a value unique per call; it serves
        /// as a search keyword and as a user name that doesn't exist.
        /// </summary>
        private static string Key() { return "Adm" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        private static Browser Admin()
        {
            Browser b = new Browser();
            b.Get("/Management/login.aspx");
            b.Click("btnLogin", F("txtUserName", "admin", "txtPassword", "Admin@123"));
            Assert.EndsWith("/Management/myaccount.aspx", b.Url.AbsolutePath);
            return b;
        }

        private static string Insert(string sql, params string[] nameValues)
        {
            // The id query runs in the same batch as the insert, so the value returned is the new
            // row's id.
            return Data.Value(sql + "; SELECT LAST_INSERT_ID()", nameValues);
        }

        private static long Count(string table, string column, string id)
        {
            // Table and column are concatenated into the SQL, so only the literal names written in
            // these tests go there; the id is a parameter.
            return Convert.ToInt64(Data.Scalar("select count(*) from " + table + " where " + column + " = @id", "@id", id));
        }

        /// <summary>The name of the control (by its ID) in the grid row that holds marker.</summary>
        private static string Row(Browser b, string marker, string control)
        {
            // The marker is matched anywhere in the row. Callers end it with a quote or &amp; so
            // that an id like 12 doesn't also match 123.
            Match row = Regex.Matches(b.Html, "<tr[ >].*?</tr>", RegexOptions.Singleline).Cast<Match>().FirstOrDefault(r => r.Value.Contains(marker));
            Assert.True(row != null, "no row with " + marker + " on " + b.Url + "\n" + b.Text());
            // Yields an empty name when the row has no such control.
            return Regex.Match(row.Value, "name=\"([^\"]*\\$" + control + ")\"").Groups[1].Value;
        }

        private static string Menu(Browser b)
        {
            // The match stops at the first closing div after the menu's opening tag.
            return Regex.Match(b.Html, "<div id=\"RcMenu1_panelMenu\".*?</div>", RegexOptions.Singleline).Value;
        }

        private static string JobSeeker(string lastName, string first = "Ann")
        {
            return Insert("INSERT INTO tblJSAccounts (Email, FirstName, LastName) VALUES (@e, @f, @l)",
                "@e", Data.UniqueEmail("adm"), "@f", first, "@l", lastName);
        }

        private static string Recruiter(string company)
        {
            return Insert("INSERT INTO tblRCAccounts (Email, CompanyName, Contact) VALUES (@e, @c, 'Ms Contact')",
                "@e", Data.UniqueEmail("admrc"), "@c", company);
        }

        [Fact]
        public void AdministratorLogsInWithItsMessagesRemembersTheNameAndLogsOut()
        {
            Browser b = new Browser();
            b.Get("/Management/login.aspx");
            // An unknown name and a known name with a wrong password get different messages, and
            // the browser stays on the login page.
            b.Click("btnLogin", F("txtUserName", Key(), "txtPassword", "Admin@123"));
            Assert.Contains("User name is not existing", b.Text());
            b.Click("btnLogin", F("txtUserName", "admin", "txtPassword", "Admin@12"));
            Assert.Contains("Invalid password", b.Text());
            Assert.EndsWith("/Management/login.aspx", b.Url.AbsolutePath);

            // Signs in with the remember box checked; the prefilled name field is checked after
            // logout.
            b.Click("btnLogin", F("txtUserName", "admin", "txtPassword", "Admin@123", "CheckBoxRememberUserName", "on"));
            Assert.EndsWith("/Management/myaccount.aspx", b.Url.AbsolutePath);
            Assert.Contains("Administrator's account", b.Text());
            Assert.Contains("Hi, Administrator", b.Text());
            Assert.Contains("href=\"logout.aspx\"", b.Html);
            // A signed-in administrator who opens the login page is sent on to myaccount.
            b.Get("/Management/login.aspx");
            Assert.EndsWith("/Management/myaccount.aspx", b.Url.AbsolutePath);

            // After logout, the greeting falls back to Guest, the menu offers Login, and myaccount
            // redirects to the login page.
            b.Get("/Management/logout.aspx");
            Assert.Contains("Hi, Guest", b.Text());
            Assert.DoesNotContain("href=\"logout.aspx\"", b.Html);
            Assert.Contains("href=\"login.aspx\">Login</a>", Menu(b));
            b.Get("/Management/myaccount.aspx");
            Assert.EndsWith("/Management/login.aspx", b.Url.AbsolutePath);
            // The user name field comes back filled with the remembered name.
            Assert.Contains("value=\"admin\"", Regex.Match(b.Html, "<input[^>]*name=\"txtUserName\"[^>]*>").Value);
            // The remembered name does not sign anyone in; an unknown name is still rejected.
            b.Click("btnLogin", F("txtUserName", Key(), "txtPassword", "Admin@123"));
            Assert.Contains("User name is not existing", b.Text());
        }

        [Fact]
        public void RememberedNameCookiesOutliveTheBrowserAndAJobSeekersRememberDoesNotBreakTheLogin()
        {
            // No cookie container and no redirects, so the login response's own Set-Cookie headers
            // can be read.
            using (HttpClient raw = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = false }))
            {
                HttpRequestMessage get = new HttpRequestMessage(HttpMethod.Get, Browser.Root + "/Management/login.aspx");
                // A Remember cookie sent alone must still let the login page load with 200.
                get.Headers.Add("Cookie", "Remember=Yes");
                Assert.Equal(HttpStatusCode.OK, raw.SendAsync(get).Result.StatusCode);

                Browser b = new Browser();
                b.Get("/Management/login.aspx");
                // Starts from the page's real fields, including hidden state, and overlays the
                // credentials and the button name so the raw post looks like a click on Login.
                var form = b.FormFields();
                foreach (var field in F("txtUserName", "admin", "txtPassword", "Admin@123", "CheckBoxRememberUserName", "on", "btnLogin", "Login"))
                    form[field.Key] = field.Value;
                HttpResponseMessage login = raw.PostAsync(b.Url, new FormUrlEncodedContent(form)).Result;
                // Both remember cookies must carry an expiry, so they outlive the browser session.
                string[] kept = login.Headers.GetValues("Set-Cookie").Where(c => c.StartsWith("Remember=") || c.StartsWith("UserNameAndTime=")).ToArray();
                Assert.Equal(2, kept.Length);
                Assert.All(kept, c => Assert.Contains("expires=", c.ToLowerInvariant()));
            }
        }

        [Fact]
        public void DefaultPageAndFrameShowGreetingAndMenuByTitle()
        {
            Browser guest = new Browser();
            guest.Get("/Management/");
            Assert.Contains("Hi, Guest", guest.Text());
            // A guest already sees the administration menu and its links.
            Assert.Contains("For Administration", Menu(guest));
            Assert.Contains("href=\"resumemanager.aspx\"", guest.Html);
            Assert.Contains("Copyright", guest.Text());

            Browser b = Admin();
            b.Get("/Management/jobmanager.aspx");
            // The menu differs by page: the job manager shows a Purchased Job link and a recruiter
            // account page shows JobSeeker Accounts.
            Assert.Contains("href=\"jobpurchases.aspx\">Purchased Job</a>", Menu(b));
            b.Get("/Management/RecruiterAccount.aspx?RecruiterID=0");
            Assert.Contains("href=\"JobSeekerAccounts.aspx\">JobSeeker Accounts</a>", Menu(b));
            b.Get("/Management/");
            Assert.Contains("Hi, Administrator", b.Text());
        }

        [Fact]
        public void PagesSendAGuestToTheLogin()
        {
            // Each listed page, requested without a login, must redirect to the login page.
            foreach (string page in new[] { "JobSeekerAccounts", "JobSeekerAccount", "RecruiterAccounts", "RecruiterAccount",
                "resumemanager", "ResumeDetails", "jobmanager", "JobDetails", "jobpurchases" })
            {
                Browser b = new Browser();
                b.Get("/Management/" + page + ".aspx");
                Assert.EndsWith("/Management/login.aspx", b.Url.AbsolutePath);
            }
        }

        [Fact]
        public void JobSeekerAccountsAreFoundPagedSortedDeactivatedAndDeleted()
        {
            string key = Key();
            // Six accounts share the key as their last name and differ by first name.
            string[] ids = Enumerable.Range(1, 6).Select(i => JobSeeker(key, "N" + i)).ToArray();
            string[] emails = ids.Select(id => Data.Value("select Email from tblJSAccounts where UserID = @id", "@id", id)).ToArray();
            Browser b = Admin();
            b.Get("/Management/JobSeekerAccounts.aspx");
            Assert.Contains("function openWindowGridView1", b.Html);
            b.Click("btnSearch", F("txtKeyword", key));
            // Pages hold five rows, so six matches give two pages. By default the last account
            // created is on page 1 and the first one is on page 2.
            Assert.Contains("Page 1 of 2 - Total: 6", b.Text());
            Assert.Contains(emails[5], b.Html);
            Assert.DoesNotContain(emails[0], b.Html);

            // A postback with "2" moves the grid to its second page.
            b.Post(F(), "2");
            Assert.Contains("Page 2 of 2", b.Text());
            Assert.Contains(emails[0], b.Html);
            Assert.DoesNotContain(emails[5], b.Html);

            // Searching again resets the grid to page 1, whose number link is drawn in Aqua.
            b.Click("btnSearch");
            Assert.Contains("Page 1 of 2 - Total: 6 - Display account: 1-5 of 6", b.Text());
            Assert.Matches("Aqua[^>]*>1</a>", b.Html);
            // After sorting by email, the first five in ordinal order must appear in the page in
            // that order, and the sixth is pushed to page 2.
            b.Post(F(), "GridView1", "Sort$Email");
            string[] sorted = emails.OrderBy(e => e, StringComparer.Ordinal).ToArray();
            int[] at = sorted.Take(5).Select(e => b.Html.IndexOf(e)).ToArray();
            Assert.DoesNotContain(-1, at);
            Assert.Equal(at.OrderBy(i => i), at);
            Assert.DoesNotContain(sorted[5], b.Html);

            // Filter 1 lists active accounts. Activate on a checked row stores False, the row
            // leaves the list, and the total drops to 5.
            b.Post(F("ddlActivate", "1"), "ddlActivate");
            b.Click("btnActivate", F(Row(b, "UserID=" + ids[5] + "\"", "chkID"), "on"));
            Assert.Equal("False", Data.Value("select Activate from tblJSAccounts where UserID = @id", "@id", ids[5]));
            Assert.DoesNotContain(emails[5], b.Html);
            Assert.Contains("Total: 5", b.Text());
            // Filter 0 lists inactive accounts, and the button then reads Activate.
            b.Post(F("ddlActivate", "0"), "ddlActivate");
            Assert.Contains(emails[5], b.Html);
            Assert.Matches("name=\"btnActivate\" value=\"Activate\"", b.Html);

            b.Click("btnDelete", F(Row(b, "UserID=" + ids[5] + "\"", "chkID"), "on"));
            Assert.Equal(0, Count("tblJSAccounts", "UserID", ids[5]));
            Assert.DoesNotContain(emails[5], b.Html);

            // Deleting from the detail page removes the row and returns to the list.
            b.Get("/Management/JobSeekerAccount.aspx?UserID=" + ids[4]);
            Assert.Contains(emails[4], b.Text());
            b.Click("btnDelete");
            Assert.EndsWith("/Management/JobSeekerAccounts.aspx", b.Url.AbsolutePath);
            Assert.Equal(0, Count("tblJSAccounts", "UserID", ids[4]));
        }

        [Fact]
        public void RecruiterAccountsAreFoundDeactivatedAndDeleted()
        {
            string key = Key();
            // Sorted by company name the order is First, Second, X1, X2, X3, X4, so X1 is on page
            // 1 and X4, sixth, is on page 2.
            foreach (string n in new[] { "X1", "X2", "X3", "X4" }) Recruiter(key + " " + n);
            string first = Recruiter(key + " First"), second = Recruiter(key + " Second");
            Browser b = Admin();
            b.Get("/Management/RecruiterAccounts.aspx");
            b.Click("btnSearch", F("txtKeyword", key));
            Assert.Contains("Total: 6", b.Text());
            b.Post(F(), "GridView1", "Sort$CompanyName");
            Assert.Contains(key + " X1", b.Text());
            Assert.DoesNotContain(key + " X4", b.Text());
            b.Post(F("ddlActivate", "1"), "ddlActivate");
            b.Click("btnActivate", F(Row(b, "RecruiterID=" + first + "\"", "chkID"), "on"));
            Assert.Equal("False", Data.Value("select Activate from tblRCAccounts where RecruiterID = @id", "@id", first));
            Assert.DoesNotContain(key + " First", b.Html);
            Assert.Contains(key + " Second", b.Html);

            b.Get("/Management/RecruiterAccount.aspx?RecruiterID=" + second);
            Assert.Contains(key + " Second", b.Text());
            b.Click("btnDelete");
            Assert.EndsWith("/Management/RecruiterAccounts.aspx", b.Url.AbsolutePath);
            Assert.Equal(0, Count("tblRCAccounts", "RecruiterID", second));
            // Without a RecruiterID the detail page sends the browser back to the list.
            b.Get("/Management/RecruiterAccount.aspx");
            Assert.EndsWith("/Management/RecruiterAccounts.aspx", b.Url.AbsolutePath);
        }

        [Fact]
        public void ResumesAreListedByProvinceCategoryAndAvailabilityAndDeleted()
        {
            string key = Key(), user = JobSeeker(key);
            // Adds a resume with one detail row, using fixed category and province ids and the
            // given availability value, and returns the resume id.
            Func<string, string, string> resume = (title, available) =>
            {
                string id = Insert("INSERT INTO tblJSResumes (UserID, ResumeTitle) VALUES (@u, @t)", "@u", user, "@t", title);
                Data.Scalar("INSERT INTO tblJSResumeDetails (ResumeID, JobPosition, JobCategoryID, ProvinceID, Available) VALUES (@r, 'Clerk', 13, 34, @a)",
                    "@r", id, "@a", available);
                return id;
            };
            string late = resume(key + " Late", "7"), soon = resume(key + " Soon", "3");
            Browser b = Admin();
            b.Get("/Management/resumemanager.aspx");
            // Province then category are set by postback, and both resumes match them.
            b.Post(F("ddlProvince", "34"), "ddlProvince");
            b.Post(F("ddlCategory", "13"), "ddlCategory");
            Assert.Contains(key + " Late", b.Text());
            // The page shows availability 3 as "2-3 months" and 7 as "After 6 months"; filtering
            // by 7 drops the other resume.
            Assert.Contains(key + " Soon Ann " + key + " Clerk 2-3 months", b.Text());
            b.Post(F("ddlAvailability", "7"), "ddlAvailability");
            Assert.Contains(key + " Late Ann " + key + " Clerk After 6 months", b.Text());
            Assert.DoesNotContain(key + " Soon", b.Text());

            b.Click("btnDelete", F(Row(b, "ResumeID=" + late + "\"", "chkID"), "on"));
            Assert.Equal(0, Count("tblJSResumes", "ResumeID", late));
            Assert.DoesNotContain(key + " Late", b.Text());

            b.Get("/Management/ResumeDetails.aspx?ResumeID=" + soon);
            Assert.Contains(key + " Soon", b.Text());
            b.Click("btnDelete");
            Assert.EndsWith("/Management/resumemanager.aspx", b.Url.AbsolutePath);
            Assert.Equal(0, Count("tblJSResumes", "ResumeID", soon));
            Assert.DoesNotContain(key + " Soon", b.Text());
        }

        [Fact]
        public void JobsAreListedByStateShownAndDeleted()
        {
            string key = Key(), rc = Recruiter(key + " Co");
            string open = Insert("INSERT INTO tblRCJobPostings (RecruiterID, JobTitle, WorkLocation) VALUES (@r, @t, 'Hue')", "@r", rc, "@t", key + " Open");
            // The first posting leaves Activate unset, and the page lists it as open; this one is
            // stored with Activate 0.
            Insert("INSERT INTO tblRCJobPostings (RecruiterID, JobTitle, Activate) VALUES (@r, @t, 0)", "@r", rc, "@t", key + " Off");
            Browser b = Admin();
            b.Get("/Management/jobmanager.aspx");
            // The default view lists only the open posting, and status 0 lists only the inactive
            // one.
            Assert.Contains(key + " Open " + key + " Co Hue", b.Text());
            Assert.DoesNotContain(key + " Off", b.Text());
            b.Post(F("ddlStatus", "0"), "ddlStatus");
            Assert.Contains(key + " Off", b.Text());
            Assert.DoesNotContain(key + " Open", b.Text());

            b.Post(F("ddlStatus", "2"), "ddlStatus");
            // Status 2 lists both. The marker ends in &amp; because the row's link carries the
            // encoded & after JobID.
            b.Click("btnDelete", F(Row(b, "JobID=" + open + "&amp;", "chkJobID"), "on"));
            Assert.Equal(0, Count("tblRCJobPostings", "JobID", open));
            Assert.DoesNotContain(key + " Open", b.Text());
            Assert.Contains(key + " Off", b.Text());

            string off = Data.Value("select JobID from tblRCJobPostings where JobTitle = @t", "@t", key + " Off");
            // The detail page takes both the job id and the recruiter id.
            b.Get("/Management/JobDetails.aspx?JobID=" + off + "&RecruiterID=" + rc);
            Assert.Contains(key + " Co", b.Text());
            Assert.Contains(key + " Off", b.Text());
            b.Click("btnDelete");
            Assert.EndsWith("/Management/jobmanager.aspx", b.Url.AbsolutePath);
            Assert.Equal(0, Count("tblRCJobPostings", "JobID", off));
        }

        [Fact]
        public void PurchasesAreMarkedPaidAndDeleted()
        {
            string key = Key(), rc = Recruiter(key + " Co");
            // Adds an unpaid package for the recruiter with two detail lines named from item and
            // returns the package id.
            Func<string, string> package = item =>
            {
                string id = Insert("INSERT INTO tblSalesPackage (RecruiterID, ContactName, TotalAmount) VALUES (@r, 'Buyer', 30)", "@r", rc);
                Data.Scalar("INSERT INTO tblSalesPackageDetails (SalesPackageID, ItemName, Quantity, Amount) VALUES (@p, @i, 2, 20), (@p, @v, 1, 10)",
                    "@p", id, "@i", item + " jobs", "@v", item + " views");
                return id;
            };
            string paid = package(key + "P"), dropped = package(key + "D");
            Browser b = Admin();
            b.Get("/Management/jobpurchases.aspx");
            b.Post(F("PaidStatus", "rdbUnPay"), "rdbUnPay");
            Assert.Contains(key + "P views", b.Text());
            // The company name appears once for each of the two packages.
            Assert.Equal(2, Regex.Matches(b.Html, ">" + key + " Co<").Count);

            // Setting the row's status to 1 and clicking Update stores PaidStatus 1 and a
            // PaidDate, and the package leaves the unpaid view.
            b.Click("btnUpdate", F(Row(b, key + "P jobs", "ddlStatus"), "1"));
            Assert.Equal("1", Data.Value("select PaidStatus from tblSalesPackage where SalesPackageID = @id", "@id", paid));
            Assert.Equal(1L, Convert.ToInt64(Data.Scalar("select count(*) from tblSalesPackage where PaidDate is not null and SalesPackageID = @id", "@id", paid)));
            Assert.DoesNotContain(key + "P jobs", b.Text());
            b.Post(F("PaidStatus", "rdbPaid"), "rdbPaid");
            // In the paid view that row's dropdown carries aspNetDisabled. The name is escaped
            // because it contains "$".
            Assert.Contains("aspNetDisabled", Regex.Match(b.Html, "<select[^>]*name=\"" + Regex.Escape(Row(b, key + "P jobs", "ddlStatus")) + "\"[^>]*>").Value);

            b.Post(F("PaidStatus", "rdbUnPay"), "rdbUnPay");
            // Deleting from the unpaid view removes the package row from the table.
            b.Click("btnDelete", F(Row(b, key + "D jobs", "chkPackageID"), "on"));
            Assert.Equal(0, Count("tblSalesPackage", "SalesPackageID", dropped));
            Assert.DoesNotContain(key + "D jobs", b.Text());
        }
    }
}
