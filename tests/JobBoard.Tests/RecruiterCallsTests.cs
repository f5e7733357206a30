/*
 * Calls the RecruitVietnam class's recruiter and job-seeker methods directly against the local
 * database, then checks their effect by reading rows back through raw SQL, the site's stored
 * procedures via Sp, or pages fetched with Browser. NewRecruiter makes an account through
 * AddNewRCAccount, NewSeeker and NewResume insert seeker rows directly, and PostJob creates or
 * updates a posting. Each fixture gets a fresh unique email, title or page name, so tests can
 * share one database and still find their own rows with Single or exact counts. Refusals are
 * checked by a false or zero result together with the unchanged row.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace JobBoard.Tests
{
    /// <summary>RecruitVietnam's calls that no page makes yet, called as the site builds the class (and the
    /// send-to-friend mail, sent through its page); what they write is read back the way the site's pages and procedures read it.</summary>
    public class RecruiterCallsTests
    {
        /// <summary>
        /// Every helper and test reads and writes through this string, with Windows authentication
        /// of the process running the tests, so a reachable local server holding the site's tables
        /// and procedures is needed.
        /// </summary>
        private const string Site = "server=(local);database=ObvoVio;Integrated Security=SSPI;";

        /// <summary>
        /// A new instance per call, so the ErrorMessage a test checks comes only from calls made on
        /// its own instance.
        /// </summary>
        private static RecruitVietnam Rv() { return new RecruitVietnam { ConnectionString = Site }; }


        /// <summary>A stored procedure's rows, as the pages read them.</summary>
        private static DataTable Sp(string name, params string[] nameValues)
        {
            // The arguments alternate name, value, name, value, so an even count is needed for
            // every parameter name to get a value.
            SqlServerProvider provider = new SqlServerProvider(Site);
            provider.CommandText = name;
            provider.CommandType = CommandType.StoredProcedure;
            // Even positions become names and odd positions become values, e.g.
            // ("@UserID","7","@ResumeID","9") gives names {"@UserID","@ResumeID"} and values
            // {"7","9"}.
            provider.ParameterCollection = nameValues.Where((v, i) => i % 2 == 0).ToArray();
            provider.ValueCollection = nameValues.Where((v, i) => i % 2 == 1).ToArray();
            DataTable table = provider.GetDataTable();
            // Closed only after GetDataTable has returned the rows, since they are read over this
            // connection.
            provider.CloseConnection();
            return table;
        }

        /// <summary>
        /// The id is returned as a string because every RecruitVietnam call below takes ids as
        /// strings; a result of 0 or less fails the test at once and shows the error message.
        /// </summary>
        private static string NewRecruiter(string email = null)
        {
            RecruitVietnam rv = Rv();
            // The four trailing flags line up with AccountType, Newsletter, Promotion and
            // ResumeAlert, as the first test reads them back after UpdateRCAccount.
            int id = rv.AddNewRCAccount(email ?? Data.UniqueEmail("rc"), "Secret1", "Cong Ty Sao Mai", "Sao Mai Co", "1", "1", "0", "1");
            Assert.True(id > 0, "AddNewRCAccount: " + id + " " + rv.ErrorMessage);
            return id.ToString();
        }

        /// <summary>A job seeker (password Secret1) with a resume: { UserID, ResumeID, Email }.</summary>
        private static string[] NewSeeker()
        {
            string email = Data.UniqueEmail("rcjs");
            // The password is stored in the same encoded form SecurityProvider gives, so
            // LoginAuthentication with Secret1 and type "0" accepts this seeker later; the insert
            // and the id query run as one batch to return the new UserID.
            string user = Data.Value("insert into tblJSAccounts (Email, Password, FirstName, LastName) values (@e, @p, 'Van', 'Nam'); select last_insert_id()",
                "@e", email, "@p", new SecurityProvider().RCVEncPwd("Secret1"));
            // Callers index the result by position: [0] user, [1] resume, [2] email.
            return new[] { user, NewResume(user), email };
        }

        private static string NewResume(string user)
        {
            // A bare resume with only its owner and title, enough for the calls that choose,
            // activate or count resumes.
            return Data.Value("insert into tblJSResumes (UserID, ResumeTitle) values (@u, 'Developer'); select last_insert_id()", "@u", user);
        }

        private static bool PostJob(RecruitVietnam rv, string jobID, string recruiter, string title, string folder = "0")
        {
            // A jobID of "0" makes a new posting and an existing id updates it; category 11,
            // industry 13 and province 1 passed here are the values the job search test filters
            // on, and folder picks the recruiter's folder, "0" meaning none.
            return rv.AddNewOrUpdateJobPosting(jobID, recruiter, "J-7", "12/31/2099", title, "Build web sites", "11", "13", "4", "3", "2", "1",
                "hr@test.example", "Ms Lan", "0909 123", "2", "22-35", "Direct", true, "500", "900", "USD", false, true, "1",
                "Ho Chi Minh City", "C#, SQL", "Web developer", true, "", folder, "1");
        }

        [Fact]
        public void RecruiterAccountAndCompanyAreSavedAndShowOnRecruiterAccounts()
        {
            RecruitVietnam rv = Rv();
            string email = Data.UniqueEmail("rc");
            string rc = NewRecruiter(email);
            string company = "Cong Ty Sao Khue " + rc;
            // The update changes names and flags but not the password, which the check on the
            // stored Password below confirms.
            Assert.True(rv.UpdateRCAccount(rc, email, company, "Sao Khue Co", "2", "0", "1", "0"), rv.ErrorMessage);
            // The opening date is given year first and comes back as 20 May 2001.
            Assert.True(rv.UpdateCompany(rc, "Ms Lan", "12 Le Loi", "Hue", "0234 111", "0234 222", "Vietnam", "57", "2001-05-20"), rv.ErrorMessage);
            // A day-first date is refused with false, so the values from the call above stay, and
            // the read-back expects them.
            Assert.False(rv.UpdateCompany(rc, "Ms Lan", "12 Le Loi", "Hue", "0234 111", "0234 222", "Vietnam", "57", "20/05/2001"));   // kept: read below
            Assert.True(rv.UploadLogo(rc), rv.ErrorMessage);

            // RecruiterAccount.aspx's row: the password as SecurityProvider stores it, kept by the update
            DataRow a = Sp("SPAllRecruiterAccounts", "@Activate", "2", "@Keyword", "%" + email + "%", "@Total", "0").Rows.Cast<DataRow>().Single();
            Assert.Equal(rc, a["RecruiterID"].ToString());
            a = new SqlServerProvider(Site) { CommandText = "select * from tblRCAccounts where RecruiterID=@RecruiterID",
                ParameterCollection = new[] { "@RecruiterID" }, ValueCollection = new[] { rc } }.GetDataRow();
            // Equal to a fresh encoding of Secret1, so encoding the same password gives the same
            // stored value and the update left it alone.
            Assert.Equal(new SecurityProvider().RCVEncPwd("Secret1"), a["Password"]);
            // Compared element by element as objects, so column types matter: AccountType 2 and
            // ProvinceID 57 must be ints, the flags bools (from "2","0","1","0"), OpenDate a
            // DateTime and Logo true after UploadLogo.
            Assert.Equal(new object[] { company, "Sao Khue Co", 2, false, true, false, "Ms Lan", "12 Le Loi", "Hue", "0234 111", "0234 222", "Vietnam", 57, new DateTime(2001, 5, 20), true },
                new[] { "CompanyName", "EnglishName", "AccountType", "Newsletter", "Promotion", "ResumeAlert", "Contact", "Address", "City", "Phone", "Fax", "Country", "ProvinceID", "OpenDate", "Logo" }
                    .Select(c => a[c]).ToArray());

            // the administrator finds it on RecruiterAccounts.aspx
            Browser admin = new Browser();
            admin.Get("/Management/login.aspx");
            admin.Click("btnLogin", Browser.Fields("txtUserName", "admin", "txtPassword", "Admin@123"));
            admin.Get("/Management/RecruiterAccounts.aspx");
            admin.Click("btnSearch", Browser.Fields("txtKeyword", email));
            // The company name carries the new RecruiterID, so only this run's account can produce
            // the match.
            Assert.Contains(company, admin.Text());
        }

        [Fact]
        public void AddNewRCAccountWithATakenEmailReturnsZeroAndKeepsTheAccount()
        {
            RecruitVietnam rv = Rv();
            string email = Data.UniqueEmail("rc"), rc = NewRecruiter(email), other = NewRecruiter();
            // The upper-cased copy of a taken email is still refused with 0, so the email check
            // ignores case, and the empty ErrorMessage shows a refusal is not reported as an
            // error.
            Assert.Equal(0, rv.AddNewRCAccount(email.ToUpper(), "Other1", "Other", "Other", "1", "0", "0", "0"));
            Assert.Equal("", rv.ErrorMessage);
            // The first account keeps its own id and company name.
            Assert.Equal(rc + " Cong Ty Sao Mai", Data.Value("select concat(RecruiterID, ' ', CompanyName) from tblRCAccounts where Email=@e", "@e", email));
            // nor can another account take it
            Assert.False(rv.UpdateRCAccount(other, email, "Other", "Other", "1", "0", "0", "0"));
        }

        [Fact]
        public void RecruiterLogsInAndChangesPassword()
        {
            RecruitVietnam rv = Rv();
            string email = Data.UniqueEmail("rc"), rc = NewRecruiter(email);
            // For type "1" a good login yields "OK", the RecruiterID and the company name; a wrong
            // password gives "P" as the first element.
            Assert.Equal(new[] { "OK", rc, "Cong Ty Sao Mai" }, rv.LoginAuthentication(email, "Secret1", "1"));
            Assert.Equal("P", rv.LoginAuthentication(email, "Wrong1", "1")[0]);
            Assert.True(rv.ChangePassword(email, "Secret1", "Secret2", "1"), rv.ErrorMessage);
            Assert.Equal("OK", rv.LoginAuthentication(email, "Secret2", "1")[0]);
            // The instance has no ConnectionString, so the call cannot reach the database and
            // reports false.
            Assert.False(new RecruitVietnam().ChangePassword(email, "Secret2", "Secret3", "1"));   // no database reached: not changed
        }

        [Fact]
        public void SendToFriendMailsTheVisitorsTextAsText()
        {
            RecruitVietnam rv = Rv();
            string rc = NewRecruiter(), friend = Data.UniqueEmail("friend");
            Assert.True(PostJob(rv, "0", rc, "Web developer"), rv.ErrorMessage);
            Browser b = new Browser();
            b.Get("/JobSeekers/jobdetails.aspx?JobID=" + Data.Value("select JobID from tblRCJobPostings where RecruiterID=@r", "@r", rc));
            // An empty post naming lbnSendToFriend as the event target opens the send form on the
            // job page.
            b.Post(new System.Collections.Generic.Dictionary<string, string>(), "lbnSendToFriend");
            b.Click("btnSend", Browser.Fields("txtFullName", "<b>Lan</b>", "txtEmail", friend, "txtBody", "Tom & Jerry"));
            string mail = Data.MailTo(friend);
            // Markup typed into the form arrives encoded in the mail: the name's <b> becomes
            // &lt;b&gt;, the body's & becomes &amp;, each line ending with <br>.
            Assert.Contains("Hi, &lt;b&gt;Lan&lt;/b&gt;<br>", mail);
            Assert.Contains("Tom &amp; Jerry<br>", mail);
        }

        [Fact]
        public void JobIsPostedChangedFoundByJobSeekersAndCounted()
        {
            RecruitVietnam rv = Rv();
            // Eight hex digits from a new Guid make the title unique, so the search below finds
            // this job alone.
            string rc = NewRecruiter(), title = "Web developer " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(rv.SaveFolder(rc, "Saigon office", "Jobs in Saigon", "Ms Lan"), rv.ErrorMessage);
            // The folder's id is read back by name because SaveFolder returns only success.
            string folder = Data.Value("select FolderID from tblRCFolders where RecruiterID=@r and FolderName='Saigon office'", "@r", rc);

            Assert.True(PostJob(rv, "0", rc, title, folder), rv.ErrorMessage);
            string job = Data.Value("select JobID from tblRCJobPostings where RecruiterID=@r", "@r", rc);
            // The same id and recruiter updates the posting in place rather than adding one.
            Assert.True(PostJob(rv, job, rc, title + " senior", folder), rv.ErrorMessage);
            Assert.True(PostJob(rv, job, NewRecruiter(), "taken over"));   // another recruiter's change is not made
            // One posting in the chosen folder, e.g. folder 17 gives "1 17": the update added no
            // row and the other recruiter's call moved nothing.
            Assert.Equal("1 " + folder, Data.Value("select concat(count(*), ' ', max(FolderID)) from tblRCJobPostings where RecruiterID=@r", "@r", rc));

            // jobresult.aspx's search finds the changed job
            DataRow found = Sp("SPSearchJob", "@keyWord", "%" + title + "%", "@workLocation", "%%", "@jobCategory", "11", "@jobIndustry", "13",
                "@jobProvince", "1", "@viewable", "0", "@jobNumberOfDate", "0").Rows.Cast<DataRow>().Single();
            Assert.Equal(job, found["JobID"].ToString());
            Assert.Equal(title + " senior", found["JobTitle"]);

            rv.IncreaseJobView(job);
            rv.IncreaseJobView(job);
            Assert.Equal("", rv.ErrorMessage);
            // Two calls on a new posting read back as 2, one per call.
            Assert.Equal("2", Data.Value("select ViewedNo from tblRCJobPostings where JobID=@j", "@j", job));
        }

        [Fact]
        public void RecruiterHandlesApplicantsAndResumes()
        {
            RecruitVietnam rv = Rv();
            string rc = NewRecruiter(), title = "Tester " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(PostJob(rv, "0", rc, title));
            string job = Data.Value("select JobID from tblRCJobPostings where RecruiterID=@r", "@r", rc);
            string[] js = NewSeeker();
            // An application is inserted directly, giving the recruiter something to handle.
            Data.Scalar("insert into tblJSAppliedJobs (JobID, ResumeID) values (@j, @r)", "@j", job, "@r", js[1]);

            // status seen on jobapplied.aspx; only the job's recruiter changes or deletes it
            Assert.False(rv.ChangeStatusOfResume(NewRecruiter(), job, js[1], "Reject"));
            Assert.True(rv.ChangeStatusOfResume(rc, job, js[1], "Waiting"), rv.ErrorMessage);
            Assert.Equal("Waiting", Sp("SPViewAppliedJob", "@UserID", js[0], "@ResumeID", js[1]).Rows[0]["Status"]);
            Assert.True(rv.DeleteAppliedResume(rc, job, js[1]), rv.ErrorMessage);
            // After the delete the seeker's applied-jobs view has no row for this resume.
            Assert.Equal(0, Sp("SPViewAppliedJob", "@UserID", js[0], "@ResumeID", js[1]).Rows.Count);

            // saved and contacted: counted on myaccount.aspx, the message shown on recruiters.aspx
            Assert.True(rv.SaveResumes(rc, js[1], "Tester"), rv.ErrorMessage);
            Assert.True(rv.SaveContactCandidate(rc, job, js[1], "Ms Lan", "Interview", "Come on Monday"), rv.ErrorMessage);
            // Saving and contacting each count once for the resume.
            Assert.Equal("1 1", Data.Value("select concat(SavedNo, ' ', ContactedNo) from vwActivateResume where ResumeID=@r", "@r", js[1]));
            DataRow contact = Sp("SPViewContacts", "@UserID", js[0], "@ResumeID", js[1]).Rows.Cast<DataRow>().Single();
            // A new contact carries the status New with the subject given, e.g. "<job> New
            // Interview".
            Assert.Equal(job + " New Interview", contact["JobID"] + " " + contact["Status"] + " " + contact["Subject"]);

            // A response id of "0" creates a letter; passing its id afterwards updates it.
            Assert.True(rv.SaveResponse(rc, "0", "Thank you", "We got your resume.", "Ms Lan"), rv.ErrorMessage);
            string letter = Data.Value("select ResponseID from tblRCResponseLetters where RecruiterID=@r", "@r", rc);
            Assert.True(rv.SaveResponse(rc, letter, "Thanks", "We read your resume.", "HR"), rv.ErrorMessage);
            // Still one letter, holding the second call's subject, body and signature.
            Assert.Equal("1 Thanks We read your resume. HR", Data.Value("select concat(count(*), ' ', max(ResponseSubject), ' ', max(ResponseBody), ' ', max(ResponseSignature)) from tblRCResponseLetters where RecruiterID=@r", "@r", rc));

            // Arguments in order: keyword, qualification, category, industry, province, working
            // level, working type, gender, availability, minimum and maximum age.
            Assert.True(rv.SaveResumeSearch(rc, "java", "4", "11", "", "1", "3", "1", "", "2", "22", "35"), rv.ErrorMessage);
            // The two empty arguments are stored differently: industry "" reads back as 0 and
            // gender "" as -1.
            Assert.Equal("java 4 11 0 1 3 1 -1 2 22 35", Data.Value("select concat_ws(' ', Keyword, Qualification, Category, Industry, Province, WorkingLevel, WorkingType, Gender, Available, MinAge, MaxAge) from tblRCResumeSearchs where RecruiterID=@r", "@r", rc));
        }

        [Fact]
        public void SalesPackageShowsOnJobPurchasesAndQuotasAreBoughtAndUsed()
        {
            RecruitVietnam rv = Rv();
            string rc = NewRecruiter();
            int package = rv.SaveSalesPackage(rc, "Ms Lan", "Bank transfer", "VND");
            Assert.True(package > 0, rv.ErrorMessage);
            // PaidStatus "0" lists unpaid packages; the new package is picked by its id in the
            // first column.
            DataRow row = Sp("SPAllJobsPurchases", "@PaidStatus", "0", "@Total", "0").Rows.Cast<DataRow>().Single(r => r[0].ToString() == package.ToString());
            Assert.Equal("Ms Lan Bank transfer 0 " + rc, row["ContactName"] + " " + row["PaymentBy"] + " " + row["PaidStatus"] + " " + row["RecruiterID"]);

            // Buys 3 jobs and 2 views, so the view quota reads 2.
            Assert.True(rv.UpdateJobViewBalance(rc, "3", "2"), rv.ErrorMessage);
            Assert.Equal(2, rv.GetViewQuota(rc));
            Assert.True(rv.UpdateJobViewBalance(rc, "1"));
            Assert.True(rv.UpdateJobViewBalance(rc, "0"));
            // The two single-argument calls each use one unit, one taking views from 2 to 1 and
            // the other jobs from 3 to 2.
            Assert.Equal(1, rv.GetViewQuota(rc));
            Assert.Equal("2", Data.Value("select TotalJobs from tblRCAccounts where RecruiterID=@r", "@r", rc));
        }

        [Fact]
        public void NoQuotaIsUsedWhenNoneIsLeft()
        {
            RecruitVietnam rv = Rv();
            string rc = NewRecruiter();
            // A new recruiter has nothing bought, so both kinds of use are refused.
            Assert.False(rv.UpdateJobViewBalance(rc, "1"));
            Assert.False(rv.UpdateJobViewBalance(rc, "0"));
            // Refused calls leave both balances at 0.
            Assert.Equal("0 0", Data.Value("select concat(TotalJobs, ' ', TotalViews) from tblRCAccounts where RecruiterID=@r", "@r", rc));
        }

        [Fact]
        public void JobSeekerCallsHitCounterAndWindowsLogin()
        {
            RecruitVietnam rv = Rv();
            string[] js = NewSeeker();
            string second = NewResume(js[0]), rc = NewRecruiter();

            // the chosen resume is the one SPLogin gives the session
            Assert.True(rv.ChooseActivateResume(second, js[0]), rv.ErrorMessage);
            // For type "0" the result starts with "OK", the UserID, first and last name joined by
            // a space, and the chosen ResumeID; Take(4) compares only those four.
            Assert.Equal(new[] { "OK", js[0], "Van Nam", second }, rv.LoginAuthentication(js[2], "Secret1", "0").Take(4));

            // blocked once, listed on BlockSearchs.aspx
            Assert.True(rv.SaveBlockSearch(js[0], rc), rv.ErrorMessage);
            // A second block of the same recruiter is refused, so one row is listed.
            Assert.False(rv.SaveBlockSearch(js[0], rc));
            Assert.Equal(1, Sp("SPViewBlockSearch", "@UserID", js[0]).Rows.Count);

            Assert.True(rv.DeleteJSAccount(js[0]), rv.ErrorMessage);
            // After the account is deleted, login gives "U".
            Assert.Equal("U", rv.LoginAuthentication(js[2], "Secret1", "0")[0]);
            // The sum of resume and block rows is 0, so deleting the account also removed its
            // resumes and blocks.
            Assert.Equal("0", Data.Value("select (select count(*) from tblJSResumes where UserID=@u) + (select count(*) from tblJSBlockSearchs where UserID=@u)", "@u", js[0]));

            string page = "rc" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Data.Scalar("insert into tblHitCounter (Name, HitCounter, Type) values (@n, 41, 1)", "@n", page);
            rv.WritePageHitCounterToDatabase(page, "1");
            // The write adds one hit (41 to 42), the Type reads back 0 and LastUpdate is filled
            // in.
            Assert.Equal("42 0", Data.Value("select concat(HitCounter, ' ', Type) from tblHitCounter where Name=@n and LastUpdate is not null", "@n", page));

            Assert.Equal("OK", rv.WindowsLoginAuthentication()[0]);
            // Port 1 on the loopback address has no server listening, and the 5-second timeout
            // keeps the failure short.
            RecruitVietnam nowhere = new RecruitVietnam { ConnectionString = "server=127.0.0.1,1;database=ObvoVio;Integrated Security=SSPI;Connect Timeout=5" };
            // The connection failure comes back as "U" with a message set rather than as an
            // exception.
            Assert.Equal("U", nowhere.WindowsLoginAuthentication()[0]);
            Assert.NotEqual("", nowhere.ErrorMessage);
        }
    }
}
