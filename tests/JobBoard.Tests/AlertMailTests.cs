/*
 * Runs the AlertMail console program end to end and checks the mails it leaves and the rows it
 * keeps or removes. Each test seeds rows straight into the database through Data, runs the
 * executable with a mode letter and a schedule through ConsoleProgram.Run, then reads the sent
 * mails with Data.MailTo. Rows are tied to the test by a random token or unique e-mails, so the
 * checks and the clean-up in the finally blocks touch only that test's rows. ConsoleProgram finds
 * the repository root once, and both the executable path and the error log are resolved from it.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace JobBoard.Tests
{
    /// <summary>Runs a console program of the repository as the README does: from the repository's root, no input.</summary>
    internal static class ConsoleProgram
    {
        /// <summary>
        /// Found once, when the class is first used, and shared by every Run call and by the
        /// error-log test.
        /// </summary>
        public static readonly string Root = FindRoot();

        public static string Run(string exe, string arguments)
        {
            // Only the executable path is quoted, so a root containing spaces stays one argument,
            // while the arguments are split on spaces; "J Daily" reaches the program as two
            // arguments.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Root, exe) + "\" " + arguments)
            {
                WorkingDirectory = Root, UseShellExecute = false,
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (Process process = Process.Start(start))
            {
                // Closing stdin at once means any read of input by the program gets end of stream
                // instead of waiting for input that never comes.
                process.StandardInput.Close();
                // stderr is drained in the background while stdout is read here; reading the two
                // streams one after the other could stall once the child fills the pipe that
                // nobody is reading.
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                // WaitForExit returns false after two minutes, so a program that hangs fails the
                // test instead of stalling the run.
                Assert.True(process.WaitForExit(120000), exe + " did not end");
                // Output and error text are joined, so a caller can look for a message without
                // knowing which stream carried it.
                return output + error.Result;
            }
        }

        /// <summary>
        /// Climbs from the test binary's folder until a folder holds start.sh. TrimEnd('/') makes
        /// GetDirectoryName drop a whole folder instead of only the trailing slash:
        /// "/repo/tests/bin/" becomes "/repo/tests".
        /// </summary>
        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start.sh")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }

    /// <summary>AlertMail B/J/R/N run as a scheduled job would: the mails it leaves in the pickup folder.</summary>
    public class AlertMailTests
    {
        private const string Exe = "AlertMail/bin/AlertMail.exe";
        /// <summary>
        /// xUnit makes a new instance for each fact, so each test gets its own token for the
        /// subjects, keywords and schedule names it seeds.
        /// </summary>
        private readonly string token = "Zq" + Guid.NewGuid().ToString("N").Substring(0, 8);


        [Fact]
        public void BulkMailFillsEachTemplateSendsAndDeletesTheSentRowsOnly()
        {
            // The third address is not an e-mail at all; the test expects its row to stay in
            // tblEmails after the run.
            string forgot = Data.UniqueEmail("forgot"), friend = Data.UniqueEmail("friend"), bad = "no-address-" + token;
            // EmailType selects the template: the test expects a type 0 row to give a greeting
            // with the e-mail and password, and a type 3 row to give the friend's message.
            const string insert = "insert into tblEmails (ToAddress, Subject, EmailType, FullName, Password) values (@a, @s, @t, @f, @p)";
            Data.Value(insert, "@a", forgot, "@s", "Your password", "@t", "0", "@f", "Ann Tran", "@p", "pw-" + token);
            Data.Value(insert, "@a", friend, "@s", "A job for you", "@t", "3", "@f", "Binh Le", "@p", "");
            Data.Value(insert, "@a", bad, "@s", "Welcome", "@t", "1", "@f", "Chi", "@p", "x");
            try
            {
                ConsoleProgram.Run(Exe, "B Daily");
                string mail = Data.MailTo(forgot);
                Assert.Contains("Subject: Your password", mail);
                Assert.Contains("Dear Ann Tran,", mail);
                Assert.Contains("E-mail: " + forgot, mail);
                Assert.Contains("Password: pw-" + token, mail);
                Assert.Contains("Your friend Binh Le found a job", Data.MailTo(friend));
                // Rows that were mailed are gone from tblEmails, while the row with the unusable
                // address is still there.
                Assert.Equal("0", Data.Value("select count(*) from tblEmails where ToAddress in (@a, @b)", "@a", forgot, "@b", friend));
                Assert.Equal("1", Data.Value("select count(*) from tblEmails where ToAddress = @a", "@a", bad));
            }
            finally
            {
                // The unusable row is left behind by the program itself, so it is removed here
                // even when the asserts pass.
                Data.Value("delete from tblEmails where ToAddress = @a", "@a", bad);
            }
        }

        [Fact]
        public void JobAlertsOfTheScheduleGetTheOpenJobsOfTheirKeywordPlaceCategoryAndIndustry()
        {
            // last_insert_id gives the new recruiter's id, which the postings use and which the
            // mailed link must carry.
            string recruiter = Data.Value("insert into tblRCAccounts (Email, CompanyName) values (@e, 'Alert Co'); select last_insert_id()", "@e", Data.UniqueEmail("alertrc"));
            const string job = "insert into tblRCJobPostings (RecruiterID, JobTitle, JobCategoryID, JobIndustryID, WorkLocation, ProvinceID, ClosedDate) values (@r, @t, @c, 13, @w, @p, @d); select last_insert_id()";
            // Only this posting meets every filter of the alert. Each of the other three breaks
            // exactly one: category 1, province 2, or a closing date in the past.
            string match = Data.Value(job, "@r", recruiter, "@t", token + " Developer", "@c", "11", "@w", "District 1", "@p", "1", "@d", "2099-01-01");
            Data.Value(job, "@r", recruiter, "@t", token + " Accountant", "@c", "1", "@w", "District 1", "@p", "1", "@d", "2099-01-01");
            Data.Value(job, "@r", recruiter, "@t", token + " Ha Noi Developer", "@c", "11", "@w", "Hoan Kiem", "@p", "2", "@d", "2099-01-01");
            Data.Value(job, "@r", recruiter, "@t", token + " Closed Developer", "@c", "11", "@w", "District 1", "@p", "1", "@d", "2001-01-01");
            // The schedule "T"+token is a name only these alerts carry. The off alert, the Weekly
            // alert and the alert whose keyword matches no title must all stay without mail.
            string schedule = "T" + token, active = Data.UniqueEmail("jobalert"), off = Data.UniqueEmail("alertoff"), other = Data.UniqueEmail("alertweekly"), none = Data.UniqueEmail("alertnone");
            // The test expects the city name 'Ho Chi Minh' to pick the ProvinceID 1 posting and
            // not the ProvinceID 2 one.
            const string alert = "insert into tblJSJobAlerts (UserID, KeyWord, CityName, JobCategoryID, JobIndustryID, Email, Schedule, Activate) values (0, @k, 'Ho Chi Minh', 11, 13, @e, @s, @a)";
            Data.Value(alert, "@k", token, "@e", active, "@s", schedule, "@a", "1");
            Data.Value(alert, "@k", token, "@e", off, "@s", schedule, "@a", "0");
            Data.Value(alert, "@k", token, "@e", other, "@s", "Weekly", "@a", "1");
            Data.Value(alert, "@k", token + "None", "@e", none, "@s", schedule, "@a", "1");
            try
            {
                ConsoleProgram.Run(Exe, "J " + schedule);
                string mail = Data.MailTo(active);
                Assert.Contains("Subject: " + token, mail);
                Assert.Contains("JobID=" + match + "&RecruiterID=" + recruiter, mail);
                // The mailed row holds the linked title, the work location and the category's
                // name, with category 11 shown as "IT - Software".
                Assert.Contains(token + " Developer</a></td><td>District 1</td><td>IT - Software", mail);
                // The link in the mail must open the job's page on the running site.
                Assert.Contains(token + " Developer", new Browser().Get(Data.MailedLink(mail)));
                Assert.DoesNotContain("Accountant", mail);
                Assert.DoesNotContain("Ha Noi Developer", mail);
                Assert.DoesNotContain("Closed Developer", mail);
                // Three empty strings join to "", so this one check proves that none of the three
                // addresses got mail.
                Assert.Equal("", Data.MailTo(off) + Data.MailTo(other) + Data.MailTo(none));
            }
            finally
            {
                // The prefix match also removes the token+"None" alert.
                Data.Value("delete from tblJSJobAlerts where KeyWord like @k", "@k", token + "%");
                Data.Value("delete from tblRCJobPostings where RecruiterID = @r", "@r", recruiter);
            }
        }

        [Fact]
        public void ResumeAlertsOfTheScheduleGetTheMatchingActiveResumes()
        {
            // The last name is the token, so the resume link in the mail reads as the first name
            // followed by the token.
            string user = Data.Value("insert into tblJSAccounts (Email, FirstName, LastName) values (@e, 'Dung', @l); select last_insert_id()", "@e", Data.UniqueEmail("resumealert"), "@l", token);
            const string resume = "insert into tblJSResumes (UserID, ResumeTitle, HighestQualification, Activate) values (@u, @t, @q, @a); select last_insert_id()";
            const string details = "insert into tblJSResumeDetails (ResumeID, JobPosition, JobCategoryID, JobIndustryID, ProvinceID, City) values (@r, 'Team Lead', 11, 13, 1, 'Thu Duc')";
            // The three resumes differ only in qualification (4 or 3) and Activate. The alert asks
            // for CertificateID 4 and an active resume, so only the first one should appear.
            string match = Data.Value(resume, "@u", user, "@t", token + " engineer", "@q", "4", "@a", "1");
            string college = Data.Value(resume, "@u", user, "@t", token + " engineer", "@q", "3", "@a", "1");
            string hidden = Data.Value(resume, "@u", user, "@t", token + " engineer", "@q", "4", "@a", "0");
            // Every resume gets the same details row, so qualification and Activate are the only
            // things that tell them apart.
            foreach (string id in new[] { match, college, hidden })
                Data.Value(details, "@r", id);
            string schedule = "T" + token, active = Data.UniqueEmail("rcalert"), off = Data.UniqueEmail("rcalertoff"), none = Data.UniqueEmail("rcalertnone");
            const string alert = "insert into tblResumeAlerts (RecruiterID, KeyWord, CityName, JobCategoryID, JobIndustryID, CertificateID, Email, Schedule, Activate) values (0, @k, 'Ho Chi Minh', 11, 13, 4, @e, @s, @a)";
            Data.Value(alert, "@k", token, "@e", active, "@s", schedule, "@a", "1");
            Data.Value(alert, "@k", token, "@e", off, "@s", schedule, "@a", "0");
            Data.Value(alert, "@k", token + "None", "@e", none, "@s", schedule, "@a", "1");
            try
            {
                ConsoleProgram.Run(Exe, "R " + schedule);
                string mail = Data.MailTo(active);
                // The id is followed by a space in the link, so checking "ResumeID=" plus id plus
                // a space keeps id 12 from matching a link to 123.
                Assert.Contains("ResumeDetails.aspx?ResumeID=" + match + " \">Dung " + token + "</a></td><td>Team Lead</td><td>IT - Software", mail);
                Assert.DoesNotContain("ResumeID=" + college + " ", mail);
                Assert.DoesNotContain("ResumeID=" + hidden + " ", mail);
                Assert.Equal("", Data.MailTo(off) + Data.MailTo(none));
            }
            finally
            {
                Data.Value("delete from tblResumeAlerts where KeyWord like @k", "@k", token + "%");
            }
        }

        [Fact]
        public void NewsletterGoesToTheActiveAccountsThatAskedForIt()
        {
            // Only accounts that ask for the newsletter and are active should get it. The
            // recruiter row sets Newsletter and leaves the other columns at their defaults.
            string seeker = Data.UniqueEmail("news"), recruiter = Data.UniqueEmail("newsrc"), no = Data.UniqueEmail("nonews"), closed = Data.UniqueEmail("newsclosed");
            const string js = "insert into tblJSAccounts (Email, Newsletter, Activate) values (@e, @n, @a)";
            Data.Value(js, "@e", seeker, "@n", "1", "@a", "1");
            Data.Value(js, "@e", no, "@n", "0", "@a", "1");
            Data.Value(js, "@e", closed, "@n", "1", "@a", "0");
            Data.Value("insert into tblRCAccounts (Email, Newsletter) values (@e, 1)", "@e", recruiter);
            try
            {
                ConsoleProgram.Run(Exe, "N");

                Assert.Contains("Subject: Newsletter", Data.MailTo(seeker));
                // The link in the newsletter must lead to the job search page.
                Assert.Contains("::Search for Jobs", new Browser().Get(Data.MailedLink(Data.MailTo(seeker))));
                Assert.Contains("Subject: Newsletter", Data.MailTo(recruiter));
                Assert.Equal("", Data.MailTo(no) + Data.MailTo(closed));
            }
            finally
            {
                Data.Value("delete from tblJSAccounts where Email in (@a, @b, @c)", "@a", seeker, "@b", no, "@c", closed);
                Data.Value("delete from tblRCAccounts where Email = @e", "@e", recruiter);
            }
        }

        [Fact]
        public void AMissingScheduleIsWrittenToTheErrorLog()
        {
            // The log sits beside the executable. Its old length marks where this run's entries
            // begin, so entries left by earlier runs don't count.
            string log = Path.Combine(ConsoleProgram.Root, "AlertMail/bin/ErrorLog.txt");
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;

            // "J" with no schedule argument: the test expects the program to print the index error
            // and also log it.
            string output = ConsoleProgram.Run(Exe, "J");

            Assert.Contains("Index was outside the bounds of the array.", output);
            string added;
            using (FileStream file = File.OpenRead(log))
            {
                // When the log did not exist before the run, before is 0 and the whole file is
                // read.
                file.Seek(before, SeekOrigin.Begin);
                added = new StreamReader(file).ReadToEnd();
            }
            Assert.Contains("Index was outside the bounds of the array.", added);
        }
    }
}
