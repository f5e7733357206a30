/*
 * Seeds one shared set of recruiters and jobs, all tagged with a random token, and then drives the
 * job seeker pages through a Browser session the way a user would: searching, filtering, paging,
 * sorting, browsing lists, opening details, and saving or mailing jobs. xUnit creates SearchData
 * once for the class through the class fixture and disposes it after the last test. Every test
 * therefore sees the same 19 open jobs and one closed job, and finds them by the token. The Rows,
 * Total and AllRows helpers read results out of the returned HTML, and Data.Scalar confirms what
 * the pages wrote to the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace JobBoard.Tests
{
    /// <summary>Two recruiters named by a token of their own: an employer with 17 open IT jobs in Ho Chi Minh City
    /// (3 years of experience) and a closed one; a staffing firm with 2 accounting jobs in Ha Noi (0 years), one
    /// posted 20 days ago. Removed again at the end.</summary>
    public class SearchData : IDisposable
    {
        /// <summary>
        /// A fixed prefix plus 8 hex digits of a new GUID keeps each run's rows apart from earlier
        /// data. Every fixture title starts with this token, and the alphabet test relies on its
        /// first letter.
        /// </summary>
        public readonly string Token = "Zq" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// JobID ends up as the last job the loop inserts (Developer 17). ClosedJobID is the only
        /// job given a ClosedDate of yesterday.
        /// </summary>
        public readonly string EmployerID, FirmID, JobID, ClosedJobID;

        public SearchData()
        {
            EmployerID = Recruiter(Token + " Alpha", "1");
            // Account types 1 and 2 are what the jobFrom filter tests against: filtering on 2 must
            // find only this firm's two jobs.
            FirmID = Recruiter(Token + " Beta", "2");
            // Titles are numbered with two digits (01 to 17), so sorting by title text matches
            // numeric order, which the paging and sort assertions rely on.
            for (int i = 1; i <= 17; i++)
                JobID = Job(EmployerID, Token + " Developer " + i.ToString("00"), "11", "13", "1", "3", "0", "0");
            // This job has the same fields as the developers but is closed, so it must never
            // appear in a result list.
            ClosedJobID = Job(EmployerID, Token + " Closed Tester", "11", "13", "1", "3", "0", "1");
            Job(FirmID, Token + " Accountant", "1", "3", "2", "0", "0", "0");
            // This job was posted 20 days ago. That puts it outside the five-day window (jobPosted
            // 5 gives 18 of 19) but inside the 30-day list.
            Job(FirmID, Token + " Auditor", "1", "3", "2", "0", "20", "0");
        }

        static string Recruiter(string company, string type)
        {
            // Inserts the account and returns its new RecruiterID as text, using LAST_INSERT_ID in
            // the same batch. The Introduction text is what the details page shows for the
            // company.
            return Data.Scalar("INSERT INTO tblRCAccounts (Email, CompanyName, AccountType, Introduction) VALUES (@e, @c, @t, @i); SELECT LAST_INSERT_ID()",
                "@e", Data.UniqueEmail("rc"), "@c", company, "@t", type, "@i", "About " + company).ToString();
        }

        static string Job(string recruiter, string title, string category, string industry, string province, string years, string daysAgo, string closed)
        {
            // PostedDate is now minus daysAgo days. ClosedDate is yesterday when closed is '1' and
            // NULL otherwise. The summary items start with '- ', which the details page puts on
            // separate lines.
            return Data.Scalar("INSERT INTO tblRCJobPostings (RecruiterID, JobTitle, JobNo, JobCategoryID, JobIndustryID, ProvinceID, YearExperience," +
                " JobSummary, JobSkill, PostedDate, ClosedDate) VALUES (@r, @t, 'N-1', @c, @i, @p, @y, '- design - code', '- C#'," +
                " NOW() - INTERVAL @d DAY, IF(@x = '1', CURDATE() - INTERVAL 1 DAY, NULL)); SELECT LAST_INSERT_ID()",
                "@r", recruiter, "@t", title, "@c", category, "@i", industry, "@p", province, "@y", years, "@d", daysAgo, "@x", closed).ToString();
        }

        public void Dispose()
        {
            // Deletes in dependency order: first the saved jobs (the details test saves one), then
            // the postings, then the two accounts.
            Data.Scalar("DELETE FROM tblJSSavedJobs WHERE JobID IN (SELECT JobID FROM tblRCJobPostings WHERE RecruiterID IN (@a, @b));" +
                " DELETE FROM tblRCJobPostings WHERE RecruiterID IN (@a, @b); DELETE FROM tblRCAccounts WHERE RecruiterID IN (@a, @b)",
                "@a", EmployerID, "@b", FirmID);
        }
    }

    public class SearchTests : IClassFixture<SearchData>
    {
        private readonly SearchData data;
        private readonly string token;

        public SearchTests(SearchData data)
        {
            this.data = data;
            token = data.Token;
        }

        /// <summary>What WebForm_DoPostback does in the browser for a control with a PostBackUrl: the form goes to that page.</summary>
        Browser Search(params string[] fields)
        {
            // Loads the search form and clicks its button. Browser.Send finds the button's
            // cross-page post target, so the form lands on jobresult.aspx; this is checked before
            // any caller reads the result.
            Browser b = new Browser();
            b.Get("/JobSeekers/search.aspx");
            b.Click("btnSearch", Browser.Fields(fields));
            Assert.EndsWith("/JobSeekers/jobresult.aspx", b.Url.AbsolutePath);
            return b;
        }

        /// <summary>The rows of a grid that link to the given page: their link, its text and the row's text.</summary>
        static List<string[]> Rows(Browser b, string linkTo = "jobdetails.aspx")
        {
            // Each match is one <tr> whose contents, without crossing another <tr> or </tr>, hold
            // an href to linkTo followed by '?'. Group 2 is that link and group 1 the row's inner
            // HTML. Each row yields the decoded link, the text of the row's first anchor and the
            // whole row's text; for a company row the last two are 'token Beta' and 'token Beta
            // 2'.
            return Regex.Matches(b.Html, "<tr[^>]*>((?:(?!</?tr).)*?href=\"(" + Regex.Escape(linkTo) + "\\?[^\"]*)\"(?:(?!</?tr).)*)</tr>", RegexOptions.Singleline)
                .Cast<Match>().Select(m => new[] { WebUtility.HtmlDecode(m.Groups[2].Value), Plain(Regex.Match(m.Groups[1].Value, "<a.*?</a>").Value), Plain(m.Groups[1].Value) }).ToList();
        }

        static string Plain(string html)
        {
            // Tags become spaces before decoding, so an encoded '&lt;' in the text is never taken
            // for a tag. Runs of whitespace collapse to one space and both ends are trimmed.
            return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", " ")), @"\s+", " ").Trim();
        }

        static int Total(Browser b)
        {
            Match m = Regex.Match(b.Text(), @"Total: (\d+)");
            // Returns 0 when the page shows no 'Total: n', as on the 'Job not found.' page.
            return m.Success ? int.Parse(m.Groups[1].Value) : 0;
        }

        /// <summary>Every row of a paged list, page after page through its navigation links; the count must match the total.</summary>
        static List<string> AllRows(Browser b)
        {
            // Only each row's anchor text is kept, so callers match jobs by title prefix.
            List<string> rows = Rows(b).Select(r => r[1]).ToList();
            // Without a 'Page 1 of n' pager the loop never runs, and the first page is the whole
            // list.
            Match pages = Regex.Match(b.Text(), @"Page 1 of (\d+)");
            for (int p = 2; pages.Success && p <= int.Parse(pages.Groups[1].Value); p++)
            {
                // Posts back with __EVENTTARGET set to the page number, as the pager's links do.
                // No fields are added, and the assertion confirms the page moved.
                b.Post(new Dictionary<string, string>(), p.ToString());
                Assert.Contains("Page " + p + " of", b.Text());
                rows.AddRange(Rows(b).Select(r => r[1]));
            }
            // Compared with the Total shown on the last page, so a skipped or repeated page fails
            // here.
            Assert.Equal(Total(b), rows.Count);
            return rows;
        }

        [Fact]
        public void Search_FindsJobsByKeywordAndPagesThroughThem()
        {
            Browser b = Search("searchKeyword", token);
            // 19 is the 17 open developer jobs plus the firm's 2, with the closed job left out.
            // Page 1 holds 15 rows: Accountant and Auditor first, then Developer 01 to 13.
            Assert.Contains("Total: 19 - Display job: 1-15 of 19 | Page 1 of 2", b.Text());
            List<string[]> rows = Rows(b);
            Assert.Equal(15, rows.Count);
            Assert.StartsWith(token + " Accountant", rows[0][1]);
            Assert.StartsWith(token + " Developer 13", rows[14][1]);

            b.Post(new Dictionary<string, string>(), "2");
            // Page 2 holds the remaining 4 (16 to 19 of 19), which are Developer 14 to 17 in that
            // order.
            Assert.Contains("Display job: 16-19 of 19 | Page 2 of 2", b.Text());
            Assert.Equal(new[] { "14", "15", "16", "17" }, Rows(b).Select(r => Regex.Match(r[1], @"Developer (\d+)").Groups[1].Value));
            // Checked against the raw HTML, not only the grid rows.
            Assert.DoesNotContain("Closed Tester", b.Html);
        }

        [Fact]
        public void Search_FiltersByCategoryLocationProvinceIndustryEmployerAndDate()
        {
            // Each count follows from the fixture. Category 1 and Ha Noi match only the firm's
            // Accountant and Auditor. Province 1 and industry 13 match only the 17 open
            // developers. Employer type 2 matches only the firm. A five-day window drops the
            // Auditor posted 20 days ago, leaving 18 of 19.
            Assert.Equal(2, Total(Search("searchKeyword", token, "jobCategory", "1")));
            Assert.Equal(2, Total(Search("searchKeyword", token, "workLocation", "Ha Noi")));
            Assert.Equal(17, Total(Search("searchKeyword", token, "province", "1")));
            Assert.Equal(17, Total(Search("searchKeyword", token, "jobIndustry", "13")));
            Assert.Equal(2, Total(Search("searchKeyword", token, "jobFrom", "2")));
            Assert.Equal(18, Total(Search("searchKeyword", token, "jobPosted", "5")));
            // A keyword that no title holds yields the not-found message and no Total.
            Browser b = Search("searchKeyword", token + " nothing");
            Assert.Contains("Job not found.", b.Text());

            // the result page's own search box
            b.Click("btnSearch", Browser.Fields("searchKeyword", token + " Developer 1", "jobCategory", "11"));
            // 'Developer 1' as a substring matches Developer 10 to 17 (8 titles) but not Developer
            // 01. Category 11 keeps all of them, so one page shows 1-8 of 8.
            Assert.Contains("Total: 8 - Display job: 1-8 of 8", b.Text());
        }

        [Fact]
        public void HomePage_SearchesByKeywordAndCategory()
        {
            Browser b = new Browser();
            b.Get("/");
            // The site root redirects to the job seekers' home, and the followed redirect leaves
            // Url there.
            Assert.Equal("/JobSeekers/", b.Url.AbsolutePath);
            // The home page's own form also posts cross-page to jobresult.aspx. Category 1 leaves
            // only the firm's two jobs, Accountant before Auditor.
            b.Click("btnSearch", Browser.Fields("searchKeyword", token, "jobCategory", "1"));
            Assert.EndsWith("/JobSeekers/jobresult.aspx", b.Url.AbsolutePath);
            List<string[]> rows = Rows(b);
            Assert.Equal(2, rows.Count);
            Assert.StartsWith(token + " Accountant", rows[0][1]);
            Assert.StartsWith(token + " Auditor", rows[1][1]);
        }

        [Fact]
        public void Search_SortsThePageAndSavesTheSearch()
        {
            // Ho Chi Minh narrows the fixture to the employer's 17 developers, which fill two
            // pages of 15 and 2.
            Browser b = Search("searchKeyword", token, "workLocation", "Ho Chi Minh");
            // Sorting posts back to GridView1 with the argument Sort$JobTitle. Posting it a second
            // time reverses the order, so the second sort puts Developer 17 first.
            b.Post(new Dictionary<string, string>(), "GridView1", "Sort$JobTitle");
            Assert.StartsWith(token + " Developer 01", Rows(b)[0][1]);
            b.Post(new Dictionary<string, string>(), "GridView1", "Sort$JobTitle");
            Assert.StartsWith(token + " Developer 17", Rows(b)[0][1]);   // the whole result is sorted, not the page

            b.Click("btnSaveJobSearch");
            // Saving a search needs a signed-in user, so an anonymous click is sent to the login
            // page.
            Assert.EndsWith("/JobSeekers/login.aspx", b.Url.AbsolutePath);

            Browser user = new Browser();
            // Registers a fresh job seeker in this session and returns the email that the database
            // check below joins on.
            string email = Accounts.RegisterJobSeeker(user);
            user.Get("/JobSeekers/search.aspx");
            user.Click("btnSearch", Browser.Fields("searchKeyword", token, "workLocation", "Ho Chi Minh", "jobCategory", "11"));
            user.Click("btnSaveJobSearch");
            // Exactly one saved search must hold the keyword, location and category that this user
            // searched with.
            Assert.Equal("1", Data.Scalar("SELECT COUNT(*) FROM tblJSSavedSearchs S JOIN tblJSAccounts A ON A.UserID = S.UserID" +
                " WHERE A.Email = @e AND S.KeyWord = @k AND S.WorkLocation = 'Ho Chi Minh' AND S.JobCategoryID = 11", "@e", email, "@k", token).ToString());
        }

        [Fact]
        public void JobLists_ShowACompanysJobsAndJobsByTimeAndExperience()
        {
            Browser b = new Browser();
            // The ID in the query picks the company, value is the name shown in the heading ('+'
            // is a space), and page is where Back returns to. Every row's link carries that page
            // value on, as the next assertions check.
            b.Get("/JobSeekers/JobResults.aspx?ID=" + data.EmployerID + "&type=Company&value=" + token + "+Alpha&page=company.aspx");
            Assert.Contains("Company: " + token + " Alpha", b.Text());
            Assert.Contains("Total: 17 - Display job: 1-15 of 17 | Page 1 of 2", b.Text());
            Assert.EndsWith("&page=company.aspx", Rows(b)[0][0]);
            // Postback '2' opens page 2 with the last 2 of 17. Postback '1' then returns to page 1
            // before the sort.
            b.Post(new Dictionary<string, string>(), "2");
            Assert.Contains("Display job: 16-17 of 17 | Page 2 of 2", b.Text());
            Assert.Equal(2, Rows(b).Count);
            b.Post(new Dictionary<string, string>(), "1");
            b.Post(new Dictionary<string, string>(), "GridView1", "Sort$JobTitle");
            Assert.StartsWith(token + " Developer 01", Rows(b)[0][1]);   // the whole list is sorted, not the page

            // the name in the query is text; a back page with a query of its own reaches the details whole
            b.Get("/JobSeekers/JobResults.aspx?ID=" + data.EmployerID + "&type=Company&value=" + token + "+%3Cb%3EAlpha&page=company.aspx");
            // %3Cb%3E arrives as '<b>', and it must come back HTML-encoded inside the heading.
            Assert.Contains(": " + token + " &lt;b&gt;Alpha</h2>", b.Html);
            b.Get("/JobSeekers/JobsList.aspx?type=Time&value=5&page=search.aspx%3Fa%3D1%26b%3D2");
            // The page value arrives as 'search.aspx?a=1&b=2'. The row link must carry it intact,
            // so parsing that link's query gives it back whole rather than cut at '&'.
            Assert.Equal("search.aspx?a=1&b=2", System.Web.HttpUtility.ParseQueryString(new Uri(new Uri(Browser.Root), Rows(b)[0][0]).Query)["page"]);
            // the back button opens no other site
            b.Get("/JobSeekers/JobsList.aspx?type=Time&value=5&page=http://localhost:8080/JobSeekers/search.aspx");
            // With an absolute URL as page, the back button's window.open is given an empty target
            // instead.
            Assert.Contains("window.open(&#39;&#39;", Regex.Match(b.Html, "<input[^>]*name=\"btnBack\"[^>]*>").Value);

            // the right-hand links of every page lead to the lists by time and by experience
            b.Get("/JobSeekers/search.aspx");
            // Takes the five-day link from the search page itself, and decodes '&amp;' before
            // requesting it.
            string today = Regex.Match(b.Html, "href=\"(JobsList.aspx\\?type=Time&amp;value=5[^\"]*)\"").Groups[1].Value;
            b.Get("/JobSeekers/" + WebUtility.HtmlDecode(today));
            Assert.Contains("Jobs in past 5 days", b.Text());
            // The Accountant was posted today and the Auditor 20 days ago, so only the Accountant
            // is inside five days. AllRows reads every page, since the list spans all jobs and not
            // only the fixture's.
            List<string> rows = AllRows(b);
            Assert.Contains(rows, r => r.StartsWith(token + " Accountant"));
            Assert.DoesNotContain(rows, r => r.StartsWith(token + " Auditor"));
            b.Get("/JobSeekers/JobsList.aspx?type=Time&value=30&page=search.aspx");
            Assert.Contains(AllRows(b), r => r.StartsWith(token + " Auditor"));

            // The developers ask for 3 years, which falls inside 2-5. The firm's jobs ask for 0,
            // so no title starting with token + ' A' (Accountant or Auditor) may appear.
            b.Get("/JobSeekers/JobsList.aspx?type=Experience&value=2&page=search.aspx");
            Assert.Contains("Jobs require 2-5 years experience", b.Text());
            rows = AllRows(b);
            Assert.Equal(17, rows.Count(r => r.StartsWith(token + " Developer")));
            Assert.DoesNotContain(rows, r => r.StartsWith(token + " A"));
            b.Get("/JobSeekers/JobsList.aspx?type=Experience&value=0&page=search.aspx");
            // Value 0 lists the band that holds 0 years, which contains both firm jobs.
            Assert.Equal(2, AllRows(b).Count(r => r.StartsWith(token + " A")));
        }

        /// <summary>Follows the row of a browse page that names the given text and checks the list it opens holds as many jobs as the row says.</summary>
        static void FollowRow(Browser b, string name)
        {
            // Links to JobResults.aspx mark the browse rows. Single fails when the name is missing
            // or listed twice.
            string[] row = Rows(b, "JobResults.aspx").Single(r => r[1] == name);
            b.Get("/JobSeekers/" + row[0]);
            // The row text is the name, a space, then the count. For 'token Beta 2', skipping
            // name.Length + 1 characters leaves '2', and the list that opens must show Total 2.
            Assert.Equal(int.Parse(row[2].Substring(name.Length + 1)), Total(b));
            Assert.Contains(": " + name, b.Text());
        }

        [Fact]
        public void Browse_ByCategoryIndustryLocationCompanyAndLetter()
        {
            Browser b = new Browser();
            b.Get("/JobSeekers/category.aspx");
            // These browse pages count every job in the database, so FollowRow compares each
            // page's own count with the list it opens, not with the fixture.
            FollowRow(b, "Accounting / Auditing");
            b.Get("/JobSeekers/industry.aspx");
            FollowRow(b, "Information Technology");

            b.Get("/JobSeekers/location.aspx");
            // The location page lists one area at a time: Ho Chi Minh City shows at first and Ha
            // Noi does not.
            Assert.Single(Rows(b, "JobResults.aspx"), r => r[1] == "Ho Chi Minh City");
            Assert.DoesNotContain(Rows(b, "JobResults.aspx"), r => r[1] == "Ha Noi");
            // Chooses RadioButton1 by posting it both as the Area value and as the event target,
            // as an auto-postback radio does; Ha Noi is listed after that.
            b.Post(Browser.Fields("Area", "RadioButton1"), "RadioButton1");
            FollowRow(b, "Ha Noi");

            b.Get("/JobSeekers/company.aspx");
            b.Click("btnSearch", Browser.Fields("txtKeyword", token));
            // The keyword finds both fixture companies. Their row texts end with their open job
            // counts, 17 and 2, so the closed job is not counted.
            Assert.Equal(new[] { token + " Alpha 17", token + " Beta 2" }, Rows(b, "JobResults.aspx").Select(r => r[2]));
            FollowRow(b, token + " Beta");

            b.Get("/JobSeekers/alphabet.aspx?Alphabet=Z");
            List<string> titles = Rows(b).Select(r => r[1]).ToList();
            // Titles starting with Z include every fixture job, because the token starts with Zq.
            // The first page shows 15 of them.
            Assert.Equal(15, titles.Count);
            // This grid pages by GridView1 postbacks with the argument Page$n, and the loop goes
            // on while the HTML still offers the next page.
            for (int p = 2; b.Html.Contains("Page$" + p); p++)
            {
                b.Post(new Dictionary<string, string>(), "GridView1", "Page$" + p);
                titles.AddRange(Rows(b).Select(r => r[1]));
            }
            // 19 fixture titles are expected: 17 developers and 2 firm jobs, with the closed one
            // excluded.
            Assert.Equal(19, titles.Count(t => t.StartsWith(token)));
            Assert.True(titles.All(t => t.StartsWith("Z")));
        }

        [Fact]
        public void JobDetails_ShowsTheJobCountsItsViewsSavesItAndTellsAClosedJob()
        {
            Browser b = Search("searchKeyword", token + " Developer 17");
            // Reading ViewedNo before opening the details page lets the check below expect exactly
            // one more view.
            int viewed = Convert.ToInt32(Data.Scalar("SELECT ViewedNo FROM tblRCJobPostings WHERE JobID = @j", "@j", data.JobID));
            b.Get("/JobSeekers/" + Rows(b).Single()[0]);
            string text = b.Text();
            Assert.Contains("About " + token + " Alpha", text);
            Assert.Contains("Job Title " + token + " Developer 17", text);
            Assert.Contains("Status Open", text);
            // The stored summary '- design - code' must show its second item on a new line, as
            // 'design <br>- code'.
            Assert.Contains("design <br>- code", b.Html);
            Assert.Equal(viewed + 1, Convert.ToInt32(Data.Scalar("SELECT ViewedNo FROM tblRCJobPostings WHERE JobID = @j", "@j", data.JobID)));
            Assert.Contains("openWindowDetailsView1('DetailsView1'", WebUtility.HtmlDecode(b.Html));
            // The apply button's client script names applyjob.aspx.
            Assert.Contains("&quot;applyjob.aspx&quot;", Regex.Match(b.Html, "<input[^>]*name=\"btnApply\"[^>]*>").Value);
            // The company name links to its JobResults list, with '&' written as '&amp;' in the
            // HTML.
            Assert.Contains("JobResults.aspx?ID=" + data.EmployerID + "&amp;value=" + token + "+Alpha&amp;type=Company", b.Html);

            b.Click("btnSave");
            Assert.EndsWith("/JobSeekers/login.aspx", b.Url.AbsolutePath);
            Browser user = new Browser();
            string email = Accounts.RegisterJobSeeker(user);
            // Opens the details by JobID directly, with a page to go back to.
            user.Get("/JobSeekers/jobdetails.aspx?JobID=" + data.JobID + "&page=jobresult.aspx");
            user.Click("btnSave");
            // Exactly one saved job row must join this user's account to JobID.
            Assert.Equal("1", Data.Scalar("SELECT COUNT(*) FROM tblJSSavedJobs S JOIN tblJSAccounts A ON A.UserID = S.UserID" +
                " WHERE A.Email = @e AND S.JobID = @j", "@e", email, "@j", data.JobID).ToString());

            b.Get("/JobSeekers/jobdetails.aspx?JobID=" + data.ClosedJobID);
            // A ClosedDate of yesterday shows as Closed.
            Assert.Contains("Status Closed", b.Text());
            // JobID 0 matches no posting, and the page then offers no apply button.
            b.Get("/JobSeekers/jobdetails.aspx?JobID=0");
            Assert.Contains("Sorry, Job is not existing.", b.Text());
            Assert.DoesNotContain("btnApply", b.Html);
        }

        [Fact]
        public void SendToFriend_MailsTheJobToTheFriend()
        {
            Browser b = new Browser();
            b.Get("/JobSeekers/jobdetails.aspx?JobID=" + data.JobID + "&page=jobresult.aspx");
            // lbnSendToFriend is a link button, so it is posted as __EVENTTARGET. The form lands
            // on sendtofriend.aspx with its subject prefilled with the job title.
            b.Post(new Dictionary<string, string>(), "lbnSendToFriend");
            Assert.EndsWith("/JobSeekers/sendtofriend.aspx", b.Url.AbsolutePath);
            Assert.Contains("value=\"" + token + " Developer 17\"", Regex.Match(b.Html, "<input[^>]*name=\"txtSubject\"[^>]*>").Value);

            // The sender's name is left out and the address has no '@', so no mail goes out.
            b.Click("btnSend", Browser.Fields("txtFullName", "Lan", "txtEmail", "lan.example", "txtBody", "Have a look."));
            Assert.Contains("Sorry, the mail could not be sent.", b.Text());   // not sent: the user stays with what was typed
            string friend = Data.UniqueEmail("friend");
            // With every field filled, the page mails the friend and returns to the job's details
            // page, keeping JobID in the query.
            b.Click("btnSend", Browser.Fields("txtYourFullName", "Minh", "txtFullName", "Lan", "txtEmail", friend, "txtBody", "Have a look."));
            Assert.EndsWith("/JobSeekers/jobdetails.aspx", b.Url.AbsolutePath);
            Assert.Contains("JobID=" + data.JobID, b.Url.Query);
            // The mail is found by the unique address. It must hold the title as subject, the
            // greeting with both names, a link back to the details and the company's name, and
            // that link must open the same job on the site.
            string mail = Data.MailTo(friend);
            Assert.Contains("Subject: " + token + " Developer 17", mail);
            Assert.Contains("Hi, Lan<br><br>[Minh]", mail);
            Assert.Contains("jobdetails.aspx?JobID=" + data.JobID + "&page=jobresult.aspx\">" + token + " Developer 17</a>", mail);
            Assert.Contains("of [" + token + " Alpha]", mail);
            Assert.Contains(token + " Developer 17", new Browser().Get(Data.MailedLink(mail)));

            // Back stays inside the site
            b.Get("/JobSeekers/sendtofriend.aspx?page=http://localhost:8080/JobSeekers/search.aspx");
            b.Click("btnBack");
            // The page value names another host, but after the back click the session is still on
            // the site's own host.
            Assert.Equal("127.0.0.1", b.Url.Host);
        }
    }
}
