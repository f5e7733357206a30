/*
 * Drives the job seeker's pages over HTTP, with a fresh Browser for each test and one
 * ApplicationData fixture shared by the class. xUnit builds the fixture once, every test uses its
 * company and jobs, and its Dispose deletes everything tied to the company token when the class is
 * done. Helpers find a grid row by its text, read the generated name of a checkbox or button
 * inside that row, and replay a row's __doPostBack link. Tests can then check boxes and fire row
 * commands without knowing how the grid names its controls, and they confirm both the page text
 * and the rows Data reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace JobBoard.Tests
{
    /// <summary>A company named by a token of its own (its name starts with "Q") with two open jobs and a closed one;
    /// removed again, with what the job seekers made of it, at the end.</summary>
    public class ApplicationData : IDisposable
    {
        /// <summary>
        /// Every company name starts with this token and so with "Q"; the blocked-companies test
        /// lists companies by the letter Q, and Dispose matches the token as a prefix.
        /// </summary>
        public readonly string Token = "Qa" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public readonly string RecruiterID, JobA, JobB, Closed;

        /// <summary>
        /// RecruiterID has to be set before Job runs, because every posting it inserts refers to
        /// it.
        /// </summary>
        public ApplicationData()
        {
            RecruiterID = Company("Corp");
            JobA = Job("Developer"); JobB = Job("Tester"); Closed = Job("Closed Analyst", true);
        }

        public string Job(string title, bool closed = false)
        {
            // A closed posting gets yesterday as its ClosedDate and an open one gets NULL.
            // Category 11, industry 13 and province 1 are the same for all postings, and the new
            // JobID is returned as a string.
            return Data.Scalar("INSERT INTO tblRCJobPostings (RecruiterID, JobTitle, JobCategoryID, JobIndustryID, ProvinceID, ClosedDate)" +
                " VALUES (@r, @t, 11, 13, 1, IF(@x = '1', CURDATE() - INTERVAL 1 DAY, NULL)); SELECT LAST_INSERT_ID()",
                "@r", RecruiterID, "@t", Token + " " + title, "@x", closed ? "1" : "0").ToString();
        }

        public string Company(string name)
        {
            // Each company gets a unique e-mail and a name made of the token and the given name,
            // so companies added later by tests are also caught by Dispose.
            return Data.Scalar("INSERT INTO tblRCAccounts (Email, CompanyName) VALUES (@e, @c); SELECT LAST_INSERT_ID()",
                "@e", Data.UniqueEmail("rc"), "@c", Token + " " + name).ToString();
        }

        public void Dispose()
        {
            // Deletes rows that refer to jobs or companies first, then the postings, then the
            // accounts, so no remaining row points at a removed one. The subqueries match on the
            // company name, which covers the jobs of every company the tests made.
            const string jobs = "(SELECT J.JobID FROM tblRCJobPostings J JOIN tblRCAccounts A ON A.RecruiterID = J.RecruiterID WHERE A.CompanyName LIKE @t)";
            const string companies = "(SELECT RecruiterID FROM tblRCAccounts WHERE CompanyName LIKE @t)";
            Data.Scalar("DELETE FROM tblJSAppliedJobs WHERE JobID IN " + jobs + "; DELETE FROM tblJSSavedJobs WHERE JobID IN " + jobs + ";" +
                " DELETE FROM tblContactByRecruiters WHERE RecruiterID IN " + companies + "; DELETE FROM tblJSBlockSearchs WHERE RecruiterID IN " + companies + ";" +
                " DELETE FROM tblRCJobPostings WHERE JobID IN " + jobs + "; DELETE FROM tblRCAccounts WHERE CompanyName LIKE @t", "@t", Token + "%");
        }
    }

    /// <summary>The job seeker's applications, saved jobs and searches, job alerts, blocked companies and
    /// recruiters' contacts, run over HTTP as a signed-in user runs them.</summary>
    public class ApplicationTests : IClassFixture<ApplicationData>
    {
        private readonly ApplicationData data;
        private readonly string token;

        public ApplicationTests(ApplicationData data) { this.data = data; token = data.Token; }

        private static Dictionary<string, string> F(params string[] pairs) { return Browser.Fields(pairs); }


        /// <summary>
        /// On failure the message carries the URL and page text, which show where the browser
        /// actually landed.
        /// </summary>
        private static void At(Browser b, string page) { Assert.True(b.Url.AbsolutePath.EndsWith("/JobSeekers/" + page), b.Url + "\n" + b.Text()); }

        /// <summary>The grid row on the current page that holds the text.</summary>
        private static string Row(Browser b, string text)
        {
            // The pattern takes "<tr" and then everything up to the first "</tr>" that has no
            // other tr tag in between, so with nested tables it yields the innermost rows.
            // Singleline lets "." cross line breaks, and the first row containing the text wins.
            Match row = Regex.Matches(b.Html, "<tr[ >](?:(?!</?tr).)*</tr>", RegexOptions.Singleline).Cast<Match>().FirstOrDefault(r => r.Value.Contains(text));
            Assert.True(row != null, "no row " + text + " on " + b.Url + "\n" + b.Text());
            return row.Value;
        }

        /// <summary>
        /// Returns the full generated name ending in "$control", such as a grid-prefixed
        /// "…$chkJobID", or "" when the row has no such control.
        /// </summary>
        private static string Name(string row, string control) { return Regex.Match(row, "name=\"([^\"]*\\$" + control + ")\"").Groups[1].Value; }

        /// <summary>The __doPostBack target and argument of a grid row's command link.</summary>
        private static void Command(Browser b, string row)
        {
            // Quotes in the link can be plain or encoded as &#39;, so both forms are accepted.
            // Group 1 is the event target and group 2 the argument, and both are posted with no
            // other fields.
            Match m = Regex.Match(row, "__doPostBack\\((?:'|&#39;)([^'&]*)(?:'|&#39;),(?:'|&#39;)([^'&]*)");
            b.Post(F(), m.Groups[1].Value, m.Groups[2].Value);
        }

        /// <summary>A new user with a resume (made the active one) and a cover letter: e-mail, resume and letter ids.</summary>
        private static string[] Seeker(Browser b)
        {
            // Registering leaves the browser signed in, so the resume and letter belong to this
            // user. The resumes page is then opened and the resume row's command is fired.
            string email = Accounts.RegisterJobSeeker(b);
            string resume = ResumeTests.NewResume(b, email, "Dev Resume");
            string letter = CoverLetterTests.Write(b, "Dear HR", "I would like to join.");
            b.Get("/JobSeekers/resumes.aspx");
            Command(b, Row(b, "Dev Resume"));
            return new[] { email, resume, letter };
        }

        /// <summary>jobdetails' Apply, then applyjob's Apply with the given letter and resume.</summary>
        private static void Apply(Browser b, string job, string letter, string resume)
        {
            b.Get("/JobSeekers/jobdetails.aspx?JobID=" + job + "&page=jobresult.aspx");
            b.Click("btnApply", F());
            At(b, "applyjob.aspx");
            b.Click("btnApply", F("rdoCoverLetter", letter, "rdoResume", resume));
        }

        [Fact]
        public void ApplyJob_SendsResumeAndLetterOnceToAnOpenJobAndMailsTheUser()
        {
            Browser b = new Browser();
            string[] u = Seeker(b);
            b.Get("/JobSeekers/jobdetails.aspx?JobID=" + data.JobA + "&page=jobresult.aspx");
            b.Click("btnApply", F());
            At(b, "applyjob.aspx");
            Assert.Contains(token + " Developer", b.Text());
            // The letter choices show "None" and the user's letter, and the user's resume is shown
            // checked. The pattern accepts the checked and value attributes in either order.
            Assert.Contains(">None<", b.Html);
            Assert.Contains(">Dear HR<", b.Html);
            Assert.Matches("value=\"" + u[1] + "\" checked=\"checked\"|checked=\"checked\" value=\"" + u[1] + "\"", b.Html);
            b.Click("btnApply", F("rdoCoverLetter", u[2]));
            Assert.Contains("You have applied job successful.", b.Text());
            Assert.Contains("\"" + token + " Corp\" will contact you soon.", b.Text());
            // The stored application must carry the chosen letter and start with status New.
            Assert.Equal(u[2] + "|New", Data.Value("select concat(CoverLetterID, '|', Status) from tblJSAppliedJobs where JobID=@j and ResumeID=@r", "@j", data.JobA, "@r", u[1]));
            string mail = Data.MailTo(u[0]);
            Assert.Contains("Subject: Apply Job", mail);
            Assert.Contains("You have applied job[" + token + " Developer] to company: " + token + " Corp", mail);

            // Applying again with the same resume and applying to the closed job are both refused.
            // The count below proves that neither added a row.
            Apply(b, data.JobA, "0", u[1]);
            Assert.Contains("You have already applied for this job with this resume.", b.Text());
            Apply(b, data.Closed, "0", u[1]);
            Assert.Contains("This job is closed.", b.Text());
            Assert.Equal("1", Data.Value("select count(*) from tblJSAppliedJobs where ResumeID=@r", "@r", u[1]));
        }

        [Fact]
        public void AppliedJobs_ListsTwoDeletesTheUndecidedOnesAndUnlinksAnExpiredJob()
        {
            Browser b = new Browser();
            string[] u = Seeker(b);
            // The extra job belongs to the fixture's company, so Dispose removes it.
            string other = data.Job("Designer");
            Apply(b, data.JobB, "0", u[1]);
            Apply(b, other, u[2], u[1]);
            // A status of Done makes the Tester application decided, and yesterday's closing date
            // makes the Designer job expired.
            Data.Value("update tblJSAppliedJobs set Status='Done' where JobID=@j and ResumeID=@r", "@j", data.JobB, "@r", u[1]);
            Data.Value("update tblRCJobPostings set ClosedDate=CURDATE() - INTERVAL 1 DAY where JobID=@j", "@j", other);

            b.Get("/JobSeekers/jobapplied.aspx");
            string done = Row(b, token + " Tester"), expired = Row(b, token + " Designer");
            Assert.Contains("href=\"jobdetails.aspx?JobID=" + data.JobB + "&amp;page=jobapplied.aspx\"", done);
            Assert.Contains("Done", done);
            // The decided row's checkbox is rendered disabled, with its attributes in either
            // order.
            Assert.Matches("disabled=\"disabled\"[^>]*name=\"[^\"]*chkJobID\"|name=\"[^\"]*chkJobID\"[^>]*disabled", done);
            Assert.Contains("Expiry", expired);
            // The expired job's title is shown without a link.
            Assert.DoesNotContain("href", Regex.Match(expired, "<a.*?</a>").Value);

            // a decided application stays even when its box is posted checked
            b.Click("btnDelete", F(Name(done, "chkJobID"), "on", Name(expired, "chkJobID"), "on"));
            Assert.DoesNotContain(token + " Designer", b.Text());
            Assert.Contains(token + " Tester", b.Text());
            // Only the decided application is left.
            Assert.Equal("1", Data.Value("select count(*) from tblJSAppliedJobs where ResumeID=@r", "@r", u[1]));
        }

        [Fact]
        public void SavedJobs_ListsTheSavedJobsUnlinksADeletedOneAndDeletesTheChecked()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b), gone = data.Job("Gone Job");
            foreach (string job in new[] { data.JobA, gone })
            {
                b.Get("/JobSeekers/jobdetails.aspx?JobID=" + job + "&page=jobresult.aspx");
                b.Click("btnSave");
            }
            // Making the saved job inactive makes the list show it as "Deleted", without a link.
            Data.Value("update tblRCJobPostings set Activate=0 where JobID=@j", "@j", gone);
            b.Get("/JobSeekers/savedjobs.aspx");
            Assert.Contains("href=\"jobdetails.aspx?JobID=" + data.JobA + "&amp;page=savedjobs.aspx\"", Row(b, token + " Developer"));
            string deleted = Row(b, "Deleted");
            Assert.DoesNotContain("href", Regex.Match(deleted, "<a.*?</a>").Value);

            b.Click("btnDelete", F(Name(Row(b, token + " Developer"), "chkJobID"), "on"));
            Assert.DoesNotContain(token + " Developer", b.Text());
            Assert.Contains("Deleted", b.Text());

            // ten older ones: the eleventh goes to page 2
            for (int i = 0; i < 10; i++)
                Data.Value("insert into tblJSSavedJobs (UserID, JobID, SavedDate) select UserID, @j, NOW() - INTERVAL 1 DAY from tblJSAccounts where Email=@e",
                    "@e", email, "@j", data.Job("Old " + i));
            // The list now has eleven rows: the one saved now and ten dated a day back. The test
            // expects page 2 to hold an "Old" row and not the Deleted one.
            b.Get("/JobSeekers/savedjobs.aspx");
            // "Page$2" is the grid's paging argument for the second page.
            b.Post(F(), "GridView1", "Page$2");
            Assert.Contains("<span>2</span>", b.Html);
            Assert.Contains(token + " Old 0<", b.Html);
            Assert.DoesNotContain("Deleted", b.Text());
        }

        [Fact]
        public void SavedSearches_AreListedRunAgainAndDeleted()
        {
            Browser b = new Browser();
            Accounts.RegisterJobSeeker(b);
            // A title with "&" checks that the saved search keeps the keyword intact; the list
            // shows it encoded as "&amp;", so the row is looked up in that form.
            data.Job("R&D Lead");
            foreach (string keyword in new[] { token + " R&D", token + " Tester" })
            {
                b.Get("/JobSeekers/search.aspx");
                // Category 11 is the one every fixture job uses.
                b.Click("btnSearch", F("searchKeyword", keyword, "jobCategory", "11"));
                b.Click("btnSaveJobSearch");
            }

            b.Get("/JobSeekers/savedsearchs.aspx");
            Command(b, Row(b, token + " R&amp;D"));
            Assert.Contains(token + " R&D Lead", b.Text());
            b.Get("/JobSeekers/savedsearchs.aspx");
            string row = Row(b, token + " Tester");
            Assert.Contains("IT - Software", row);
            Command(b, row);
            // Running the Tester search again finds exactly one job, the fixture's JobB.
            Assert.Contains("Total: 1 - Display job: 1-1 of 1", b.Text());
            Assert.Contains(token + " Tester", b.Text());

            b.Get("/JobSeekers/savedsearchs.aspx");
            b.Click("btnDelete", F(Name(Row(b, token + " Tester"), "chkSearchID"), "on", Name(Row(b, token + " R&amp;D"), "chkSearchID"), "on"));
            Assert.DoesNotContain(token, b.Text());
        }

        [Fact]
        public void JobAlerts_AreWrittenSwitchedEditedMailedOnTheirScheduleAndDeleted()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b), to = Data.UniqueEmail("alert");
            b.Get("/JobSeekers/jobalerts.aspx");
            // The alerts page has to load for a user who has no alerts yet.
            Assert.DoesNotContain("Object reference", b.Text());
            b.Click("btnNew");
            At(b, "jobalert.aspx");
            // The new alert form is prefilled with the account's e-mail. The alert is saved with a
            // different address, which then identifies its row.
            Assert.Equal(email, b.FormFields()["txtEmail"]);
            b.Click("btnSave", F("txtKeyword", token, "txtCity", "", "ddlJobCategory", "1", "ddlJobIndustry", "3", "txtEmail", to, "ddlSchedule", "Daily"));
            At(b, "jobalerts.aspx");
            string id = Data.Value("select AlertID from tblJSJobAlerts where Email=@e", "@e", to);
            // The name of the row's on/off image button, spelled as the page spells it.
            string button = Name(Row(b, to), "ibnActviate");
            Assert.Contains("alt=\"On\"", Row(b, to));

            // An image button posts name.x and name.y as click coordinates; their values don't
            // matter. Each post flips Activate.
            b.Post(F(button + ".x", "3", button + ".y", "4"));
            Assert.Contains("alt=\"Off\"", Row(b, to));
            Assert.Contains("/icons/lock.gif", Row(b, to));
            Assert.Equal("False", Data.Value("select Activate from tblJSJobAlerts where AlertID=@a", "@a", id));
            b.Post(F(button + ".x", "3", button + ".y", "4"));
            Assert.Equal("True", Data.Value("select Activate from tblJSJobAlerts where AlertID=@a", "@a", id));

            b.Get("/JobSeekers/jobalert.aspx?JobAlertID=" + id);
            Dictionary<string, string> f = b.FormFields();
            // The edit page loads the keyword, category, industry and schedule that were stored.
            Assert.Equal(token + "|1|3|Daily", string.Join("|", f["txtKeyword"], f["ddlJobCategory"], f["ddlJobIndustry"], f["ddlSchedule"]));
            b.Click("btnSave", F("ddlJobCategory", "11", "ddlJobIndustry", "13", "ddlSchedule", "Weekly"));
            Assert.Equal("11|13|Weekly", Data.Value("select concat(JobCategoryID, '|', JobIndustryID, '|', Schedule) from tblJSJobAlerts where AlertID=@a", "@a", id));
            // Saving the edit updates the existing alert instead of adding a second one.
            Assert.Equal("1", Data.Value("select count(*) from tblJSJobAlerts where Email=@e", "@e", to));

            // AlertMail runs with the schedule the page stores
            ConsoleProgram.Run("AlertMail/bin/AlertMail.exe", "J Weekly");
            // JobA is open, in category 11, industry 13 and province 1, and its title contains the
            // token, so the edited alert should mail it.
            Assert.Contains("JobID=" + data.JobA + "&RecruiterID=" + data.RecruiterID, Data.MailTo(to));

            b.Get("/JobSeekers/jobalerts.aspx");
            b.Click("btnDelete", F(Name(Row(b, to), "chkAlertID"), "on"));
            Assert.DoesNotContain(to, b.Text());
            Assert.Equal("0", Data.Value("select count(*) from tblJSJobAlerts where AlertID=@a", "@a", id));
        }

        [Fact]
        public void BlockedCompanies_AreChosenByLetterListedAndUnblocked()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b);
            b.Get("/JobSeekers/BlockSearchs.aspx");
            b.Click("btnNew");
            At(b, "blocksearch.aspx");
            // Ten more companies, named with the token and "Corp 01" to "Corp 10", all start with
            // "Q". The loop moves page by page until Corp 10 appears, checking the current page
            // number each time.
            for (int i = 1; i <= 10; i++) data.Company("Corp " + i.ToString("00"));
            b.Get("/JobSeekers/blocksearch.aspx?Alphabet=Q");
            for (int p = 2; !b.Html.Contains(token + " Corp 10<"); p++)
            {
                b.Post(F(), "GridView1", "Page$" + p);
                Assert.Contains("<span>" + p + "</span>", b.Html);
            }

            // two at once: one batch of inserts
            b.Get("/JobSeekers/blocksearch.aspx?Alphabet=Q");
            // The "<" after "Corp" keeps the first company's row apart from the rows of "Corp 01"
            // and the others.
            b.Click("btnBlock", F(Name(Row(b, token + " Corp<"), "chkID"), "on", Name(Row(b, token + " Corp 01<"), "chkID"), "on"));
            At(b, "BlockSearchs.aspx");
            string row = Row(b, token + " Corp<");
            Assert.Contains(token + " Corp 01", b.Text());
            // Both checked companies are stored as blocks for this user.
            Assert.Equal("2", Data.Value("select count(*) from tblJSBlockSearchs B join tblJSAccounts A on A.UserID=B.UserID where A.Email=@e", "@e", email));

            // The row was read before this click, which supplies the name of its chkBlockSearchID
            // box.
            b.Click("btnDelete", F(Name(row, "chkBlockSearchID"), "on"));
            Assert.DoesNotContain(token + " Corp<", b.Html);
            Assert.Contains(token + " Corp 01<", b.Html);
        }

        [Fact]
        public void RecruitersContacts_AreListedAndOnlyDoneOnesDeleted()
        {
            Browser b = new Browser();
            string[] u = Seeker(b);
            RecruitVietnam rv = new RecruitVietnam();
            rv.ConnectionString = "server=(local);database=ObvoVio;Integrated Security=SSPI;";
            // Two contacts for the same resume, one for each open fixture job. The second is then
            // marked Done.
            Assert.True(rv.SaveContactCandidate(data.RecruiterID, data.JobA, u[1], "Mai Pham", "Interview", "Come on Monday."));
            Assert.True(rv.SaveContactCandidate(data.RecruiterID, data.JobB, u[1], "Mai Pham", "Second round", "Come on Friday."));
            Data.Value("update tblContactByRecruiters set Status='Done' where JobID=@j and ResumeID=@r", "@j", data.JobB, "@r", u[1]);

            b.Get("/JobSeekers/recruiters.aspx?ResumeID=" + u[1]);
            string open = Row(b, "Interview"), done = Row(b, "Second round");
            Assert.Contains("Come on Monday.", open);
            Assert.Contains(token + " Corp", open);
            Assert.Contains("href=\"jobdetails.aspx?JobID=" + data.JobA + "&amp;page=recruiters.aspx\"", open);

            // Both boxes are posted checked, but only the Done contact is removed; the open one
            // stays.
            b.Click("btnDelete", F(Name(open, "chkJobID"), "on", Name(done, "chkJobID"), "on"));
            Assert.Contains("Interview", b.Text());
            Assert.DoesNotContain("Second round", b.Text());
        }
    }
}
