/*
 * Runs the job seeker's profile and resume pages end to end: each test registers a fresh user in a
 * Browser, fills forms with Click, then checks where the post lands with At and what the page or
 * database shows. Form loads a page and returns its fields, Of joins chosen fields with "|" so one
 * assertion covers a whole form, and Row and Name find a grid row by the id in its first cell and
 * the posted name of a control in that row. Form, Get and Click all replace the browser's current
 * page, and Row and ButtonText read the page loaded last, so the order of calls in each test
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace JobBoard.Tests
{
    /// <summary>The job seeker's profile and resume pages, run over HTTP as a signed-in user runs them.</summary>
    public class ResumeTests
    {
        private static Dictionary<string, string> F(params string[] pairs) { return Browser.Fields(pairs); }


        private static string UserID(string email) { return Data.Value("select UserID from tblJSAccounts where Email=@e", "@e", email); }

        /// <summary>
        /// Replaces the browser's current page, so Row and ButtonText afterwards read this page.
        /// </summary>
        private static Dictionary<string, string> Form(Browser b, string path) { b.Get(path); return b.FormFields(); }

        /// <summary>
        /// Joins the named fields' values with "|", e.g. keys txtCity and txtTel give "Hue|0234
        /// 111"; a missing key throws KeyNotFoundException.
        /// </summary>
        private static string Of(Dictionary<string, string> f, params string[] keys) { return string.Join("|", keys.Select(k => f[k])); }

        /// <summary>
        /// Only the path is compared, so a query string does not matter; "educations.aspx" does not
        /// satisfy "education.aspx" because the slash is part of the suffix.
        /// </summary>
        private static void At(Browser b, string page) { Assert.True(b.Url.AbsolutePath.EndsWith("/JobSeekers/" + page), b.Url + "\n" + b.Text()); }

        /// <summary>The grid row (its first cell is the id) on the current page.</summary>
        private static string Row(Browser b, string id)
        {
            // Rows are taken lazily and across lines; a row matches only if its first cell holds
            // exactly the id, so id 42 matches "<td>42</td>" but not "<td>420</td>".
            Match row = Regex.Matches(b.Html, "<tr[ >].*?</tr>", RegexOptions.Singleline).Cast<Match>()
                .FirstOrDefault(r => Regex.IsMatch(r.Value, "^<tr[^>]*>\\s*<td[^>]*>" + id + "</td>"));
            Assert.True(row != null, "no row " + id + " on " + b.Url + "\n" + b.Text());
            return row.Value;
        }

        /// <summary>
        /// Finds the posted name that ends in "$" plus the control's id, the naming-container form
        /// ASP.NET gives controls in a grid row; an empty string comes back if none is found.
        /// </summary>
        private static string Name(string row, string control) { return Regex.Match(row, "name=\"([^\"]*\\$" + control + ")\"").Groups[1].Value; }

        /// <summary>
        /// Needs the value attribute right after the name; the tests use it to tell a new form
        /// ("Save") from an edit ("Update").
        /// </summary>
        private static string ButtonText(Browser b, string name) { return Regex.Match(b.Html, "name=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value; }

        private static void SavePersonal(Browser b)
        {
            b.Get("/JobSeekers/personal.aspx");
            b.Click("btnNext", F("txtPermanent", "12 Le Loi", "txtResident", "3 Hai Ba Trung", "txtCity", "Hue", "txtDOB", "1990-05-06",
                "rblGender", "0", "rblMaritalStatus", "2", "ddlProvince", "57", "ddlRace", "2", "txtTel", "0234 111", "txtMobile", "0909 222"));
        }

        private static void AddEducation(Browser b, string button, string school)
        {
            // Loading the page first gives a blank form for each new entry.
            b.Get("/JobSeekers/education.aspx");
            b.Click(button, F("txtSchool", school, "ddlCountry", "Japan", "txtFaculty", "Engineering", "txtMajor", "Robotics",
                "ddlCertificate", "5", "rblMode", "Part-time", "txtFrom", "09/2008", "txtTo", "06/2012", "txtDescription", "Thesis on arms"));
            // A new entry lands back on the entry form with either button.
            At(b, "education.aspx");
        }

        private static void AddExperience(Browser b, string button, string company)
        {
            b.Get("/JobSeekers/experience.aspx");
            b.Click(button, F("txtCompany", company, "txtAddress", "1 Nguyen Hue", "ddlProvince", "1", "ddlCountry", "Singapore",
                "ddlDepartment", "11", "txtPosition", "Tester", "txtFrom", "07/2012", "txtTo", "05/2015", "txtSalary", "1500",
                "txtSummary", "Tested billing", "txtDescription", "Led three testers"));
            At(b, "experience.aspx");
        }

        /// <summary>Both steps of a new resume; returns its id.</summary>
        internal static string NewResume(Browser b, string email, string title)
        {
            b.Get("/JobSeekers/resume.aspx");
            // "Confidential" is the radio group's name and "rdbConfidential" the chosen option.
            b.Click("btnNext", F("txtJob", title, "txtObjective", "Build " + title, "txtSkills", "C#, SQL", "ddlExperienceYear", "3",
                "ddlQualification", "4", "txtCurrentCompany", "Acme", "ddlViewable", "1", "ddlTemplate", "2", "Confidential", "rdbConfidential"));
            At(b, "resumedetails.aspx");
            // Step two of a new resume offers "Save"; an edited resume shows "Update".
            Assert.Equal("Save", ButtonText(b, "btnNext"));
            b.Click("btnNext", F("txtPosition", title + " lead", "ddlCategory", "11", "ddlIndustry", "13", "ddlProvince", "1", "txtCity", "District 1",
                "txtStartSalary", "1000", "txtEndSalary", "2000", "ddlCurrency", "USD", "chkNegotive", "on", "rblType", "2", "rblLevel", "3",
                "ddlStatus", "4", "txtDescription", "Remote work welcome"));
            At(b, "thankyou.aspx");
            // max picks the newest resume when the same title is used more than once.
            return Data.Value("select max(ResumeID) from tblJSResumes where UserID=@u and ResumeTitle=@t", "@u", UserID(email), "@t", title);
        }

        [Fact]
        public void PersonalInformationIsSavedShownAgainAndGoesOnToEducation()
        {
            Browser b = new Browser();
            Accounts.RegisterJobSeeker(b);
            b.Get("/JobSeekers/personal.aspx");
            // A user without personal details sees "Save".
            Assert.Equal("Save", ButtonText(b, "btnNext"));
            SavePersonal(b);
            At(b, "education.aspx");

            Dictionary<string, string> f = Form(b, "/JobSeekers/personal.aspx");
            Assert.Equal("Update", ButtonText(b, "btnNext"));
            Assert.Equal("12 Le Loi|3 Hai Ba Trung|Hue|1990-05-06|0|2|57|2|0234 111|0909 222", Of(f,
                "txtPermanent", "txtResident", "txtCity", "txtDOB", "rblGender", "rblMaritalStatus", "ddlProvince", "ddlRace", "txtTel", "txtMobile"));
            b.Click("btnNext", F("rblGender", "1"));
            // An update goes to the education list, not the entry form the first save opened.
            At(b, "educations.aspx");
            Assert.Equal("1", Form(b, "/JobSeekers/personal.aspx")["rblGender"]);
        }

        [Fact]
        public void EducationsAreAddedListedEditedAndDeleted()
        {
            Browser b = new Browser();
            Accounts.RegisterJobSeeker(b);
            AddEducation(b, "btnMore", "Hue University");
            AddEducation(b, "btnSave", "Da Nang College");
            b.Get("/JobSeekers/educations.aspx");
            Assert.Contains("Hue University", b.Text());
            // The id comes from the edit link whose text is the school name.
            string id = Regex.Match(b.Html, "EducationID=(\\d+)\">Da Nang College<").Groups[1].Value;

            Dictionary<string, string> f = Form(b, "/JobSeekers/education.aspx?EducationID=" + id);
            Assert.Equal("Da Nang College|Japan|Engineering|Robotics|5|Part-time|09/2008|06/2012|Thesis on arms", Of(f,
                "txtSchool", "ddlCountry", "txtFaculty", "txtMajor", "ddlCertificate", "rblMode", "txtFrom", "txtTo", "txtDescription"));
            // Editing an existing entry offers no button for adding another.
            Assert.DoesNotContain("btnMore", b.Html);
            b.Click("btnSave", F("txtSchool", "Da Nang University"));
            At(b, "educations.aspx");
            Assert.Contains("Da Nang University", b.Text());

            string other = Regex.Match(b.Html, "EducationID=(\\d+)\">Hue University<").Groups[1].Value;
            // Ticking the row's checkbox posts "on" under its generated name, so only that entry
            // is deleted.
            b.Click("btnDelete", F(Name(Row(b, other), "chkEducationID"), "on"));
            Assert.DoesNotContain("Hue University", b.Text());
            Assert.Contains("Da Nang University", b.Text());
        }

        [Fact]
        public void ExperiencesAreAddedListedEditedAndDeleted()
        {
            Browser b = new Browser();
            Accounts.RegisterJobSeeker(b);
            AddExperience(b, "btnMore", "Acme Vietnam");
            AddExperience(b, "btnSave", "Beta Soft");
            b.Get("/JobSeekers/experiences.aspx");
            Assert.Contains("Acme Vietnam", b.Text());
            string id = Regex.Match(b.Html, "ExperienceID=(\\d+)\">Beta Soft<").Groups[1].Value;

            Dictionary<string, string> f = Form(b, "/JobSeekers/experience.aspx?ExperienceID=" + id);
            // The salary entered as 1500 is shown back with two decimals.
            Assert.Equal("Beta Soft|1 Nguyen Hue|1|Singapore|11|Tester|07/2012|05/2015|1500.00|Tested billing|Led three testers", Of(f,
                "txtCompany", "txtAddress", "ddlProvince", "ddlCountry", "ddlDepartment", "txtPosition", "txtFrom", "txtTo", "txtSalary",
                "txtSummary", "txtDescription"));
            // An empty salary is accepted on update.
            b.Click("btnSave", F("txtCompany", "Beta Software", "txtSalary", ""));
            At(b, "experiences.aspx");
            Assert.Contains("Beta Software", b.Text());

            string other = Regex.Match(b.Html, "ExperienceID=(\\d+)\">Acme Vietnam<").Groups[1].Value;
            b.Click("btnDelete", F(Name(Row(b, other), "chkExperienceID"), "on"));
            Assert.DoesNotContain("Acme Vietnam", b.Text());
            Assert.Contains("Beta Software", b.Text());
        }

        [Fact]
        public void SkillsAndOtherInformationAreSavedThenUpdated()
        {
            Browser b = new Browser();
            Accounts.RegisterJobSeeker(b);
            b.Get("/JobSeekers/skills.aspx");
            b.Click("btnSave", F("txtSpeed", "60 wpm", "txtSoftware", "Office", "rblVNSpeaking", "Excellent", "rblVNReading", "Good",
                "rblVNListening", "Excellent", "rblENSpeaking", "Fair", "rblENReading", "Good", "rblENListening", "Poor", "txtDescription", "Driving"));
            // A first save moves on to the resume form; an update goes to the resume list instead.
            At(b, "resume.aspx");
            Dictionary<string, string> f = Form(b, "/JobSeekers/skills.aspx");
            Assert.Equal("Update", ButtonText(b, "btnSave"));
            // The values typed come back in the fields, and the button now reads "Update".
            Assert.Equal("60 wpm|Office|Excellent|Good|Fair|Poor|Driving", Of(f,
                "txtSpeed", "txtSoftware", "rblVNSpeaking", "rblVNReading", "rblENSpeaking", "rblENListening", "txtDescription"));
            b.Click("btnSave", F("txtSpeed", "80 wpm"));
            At(b, "resumes.aspx");
            Assert.Equal("80 wpm", Form(b, "/JobSeekers/skills.aspx")["txtSpeed"]);

            b.Get("/JobSeekers/other.aspx");
            // The last section's button reads "Save" before anything is stored and "Update" after.
            Assert.Equal("Save", ButtonText(b, "btnComplete"));
            b.Click("btnComplete", F("txtStrength", "Patient", "txtWeekness", "Shy", "txtHobbies", "Chess", "txtFamily", "Two sisters", "txtReference", "Mr Binh"));
            At(b, "thankyou.aspx");
            f = Form(b, "/JobSeekers/other.aspx");
            Assert.Equal("Update", ButtonText(b, "btnComplete"));
            Assert.Equal("Patient|Shy|Chess|Two sisters|Mr Binh", Of(f,
                "txtStrength", "txtWeekness", "txtHobbies", "txtFamily", "txtReference"));
            b.Click("btnComplete", F("txtHobbies", "Go"));
            Assert.Equal("Go", Form(b, "/JobSeekers/other.aspx")["txtHobbies"]);
        }

        [Fact]
        public void ResumeStepsOneAndTwoAreSavedAndEditedWithTheirFlags()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b);
            string id = NewResume(b, email, "Java Developer");

            Dictionary<string, string> f = Form(b, "/JobSeekers/resume.aspx?ResumeID=" + id);
            Assert.Equal("Update", ButtonText(b, "btnNext"));
            Assert.Equal("Java Developer|Build Java Developer|C#, SQL|3|4|Acme|1|2|rdbConfidential", Of(f,
                "txtJob", "txtObjective", "txtSkills", "ddlExperienceYear", "ddlQualification", "txtCurrentCompany", "ddlViewable",
                "ddlTemplate", "Confidential"));
            // Switching to not confidential and giving a contact email are kept, as read back
            // after step two.
            b.Click("btnNext", F("txtJob", "Senior Java Developer", "Confidential", "rdbNotConfidential", "txtContactEmail", "jobs@test.example"));
            At(b, "resumedetails.aspx");
            Assert.Contains("Senior Java Developer", b.Text());
            Assert.Equal("Update", ButtonText(b, "btnNext"));
            f = b.FormFields();
            // Salaries come back with two decimals and the ticked negotiable box as "on".
            Assert.Equal("Java Developer lead|11|13|1|District 1|1000.00|2000.00|USD|on|2|3|4|Remote work welcome", Of(f,
                "txtPosition", "ddlCategory", "ddlIndustry", "ddlProvince", "txtCity", "txtStartSalary", "txtEndSalary", "ddlCurrency",
                "chkNegotive", "rblType", "rblLevel", "ddlStatus", "txtDescription"));
            // The relocate box was never ticked, so it is absent, as an unchecked checkbox is left
            // out of a form post.
            Assert.False(f.ContainsKey("chkRalocate"));
            b.Click("btnNext", F("chkRalocate", "on", "txtPosition", "Architect"));
            At(b, "resumes.aspx");
            Assert.Contains("Architect", Row(b, id));
            Assert.Equal("rdbNotConfidential|jobs@test.example", Of(Form(b, "/JobSeekers/resume.aspx?ResumeID=" + id), "Confidential", "txtContactEmail"));
            // Posting step one with no changes leads to step two, where the relocate box is now
            // present because it was saved ticked.
            b.Click("btnNext");
            Assert.True(b.FormFields().ContainsKey("chkRalocate"));
        }

        [Fact]
        public void AtMostFiveResumes()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b), user = UserID(email);
            string id = NewResume(b, email, "First");
            // Four direct inserts bring the user to five resumes.
            for (int i = 2; i <= 5; i++)
                Data.Scalar("insert into tblJSResumes (UserID, ResumeTitle) values (@u, @t)", "@u", user, "@t", "Resume " + i);
            string disabled = "disabled=\"disabled\"";
            b.Get("/JobSeekers/resume.aspx");
            // "[^>]*" stays inside the button's own tag, so only a disabled attribute on that
            // button matches; at five resumes a new one cannot be started.
            Assert.Matches("name=\"btnNext\"[^>]*" + disabled, b.Html);
            b.Get("/JobSeekers/resume.aspx?ResumeID=" + id);
            // Editing an existing resume is still allowed at the limit.
            Assert.DoesNotMatch("name=\"btnNext\"[^>]*" + disabled, b.Html);
            b.Get("/JobSeekers/resumes.aspx");
            Assert.Matches("name=\"btnNew\"[^>]*" + disabled, b.Html);
            Assert.Contains("You can not copy resume", Row(b, id));
            b.Get("/JobSeekers/copyresume.aspx?resumeid=" + id + "&title=First");
            Assert.Matches("name=\"btnCopy\"[^>]*" + disabled, b.Html);
        }

        [Fact]
        public void MyResumesListActivatesAndDeletes()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b), user = UserID(email);
            string first = NewResume(b, email, "Sales Resume"), second = NewResume(b, email, "Support Resume");
            b.Get("/JobSeekers/resumes.aspx");
            Assert.Contains("Sales Resume lead", Row(b, first));
            Assert.DoesNotContain("alt='Activate Resume'", b.Html);

            // Takes the two __doPostBack arguments from the row's link, event target and argument,
            // with quotes written either as ' or as &#39;.
            Match activate = Regex.Match(Row(b, second), "__doPostBack\\((?:'|&#39;)([^'&]*)(?:'|&#39;),(?:'|&#39;)([^'&]*)");
            b.Post(F(), activate.Groups[1].Value, activate.Groups[2].Value);
            Assert.Contains("alt='Activate Resume'", Row(b, second));
            // Activating sets the account's current ResumeID to that resume.
            Assert.Equal(second, Data.Value("select ResumeID from tblJSAccounts where UserID=@u", "@u", user));

            b.Click("btnDelete", F(Name(Row(b, first), "chkResumeID"), "on"));
            Assert.DoesNotContain("Sales Resume", b.Text());
            Assert.Contains("Support Resume", b.Text());

            // RecruitVietnam.ActivateResume (SPJSActivateResume), which no page calls, switches the resume off and on
            RecruitVietnam rv = new RecruitVietnam();
            rv.ConnectionString = "server=(local);database=ObvoVio;Integrated Security=SSPI;";
            Assert.True(rv.ActivateResume(second, user, "0"));
            // The bit column is read as the strings "False" and "True".
            Assert.Equal("False", Data.Value("select Activate from vwJSResumes where ResumeID=@r", "@r", second));
            Assert.True(rv.ActivateResume(second, user, "1"));
            Assert.Equal("True", Data.Value("select Activate from vwJSResumes where ResumeID=@r", "@r", second));
        }

        [Fact]
        public void ResumeIsCopiedViewedAndItsTemplateAndSearchSettingsChanged()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b);
            // A full profile is saved first so the view page has every section to show.
            SavePersonal(b);
            AddEducation(b, "btnSave", "Hue University");
            AddExperience(b, "btnSave", "Acme Vietnam");
            b.Get("/JobSeekers/skills.aspx");
            b.Click("btnSave", F("txtSpeed", "60 wpm", "rblENSpeaking", "Fair"));
            b.Get("/JobSeekers/other.aspx");
            b.Click("btnComplete", F("txtHobbies", "Chess"));
            // The & in the title tests encoding on the list and view pages.
            string id = NewResume(b, email, "QA & Test Engineer");

            b.Get("/JobSeekers/resumes.aspx");
            string copy = Regex.Match(Row(b, id), "href=\"(copyresume.aspx[^\"]*)\"").Groups[1].Value;
            // The link's query is HTML-encoded in the attribute (&amp;), so it is decoded before
            // the request.
            b.Get("/JobSeekers/" + System.Net.WebUtility.HtmlDecode(copy));
            // The copy form proposes "Copy of " plus the original title.
            Assert.Equal("Copy of QA & Test Engineer", b.FormFields()["txtTitle"]);
            b.Click("btnCopy", F("txtTitle", "QA Engineer (banks)"));
            At(b, "resumes.aspx");
            string copied = Data.Value("select ResumeID from tblJSResumes where UserID=@u and ResumeTitle='QA Engineer (banks)'", "@u", UserID(email));
            // Row returns raw HTML, so the copied details show the & encoded.
            Assert.Contains("QA &amp; Test Engineer lead", Row(b, copied));

            b.Get("/JobSeekers/" + Regex.Match(Row(b, copied), "href=\"(viewresume.aspx[^\"]*)\"").Groups[1].Value);
            string text = b.Text();
            // Stored codes appear as text, e.g. gender 0 as Female, marital status 2 as Married,
            // province 57 as Thua Thien Hue, and the salary fields with the negotiable box as
            // "1000.00 - 2000.00 USD (negotiable)".
            foreach (string saved in new[] { "Build QA & Test Engineer", "QA & Test Engineer lead", "IT - Software", "Information Technology", "District 1",
                "1000.00 - 2000.00 USD (negotiable)", "3-4 months", "Part-time", "Remote work welcome", "Test", "Seeker", "1990-05-06", "Female",
                "Married", "Tay", email, "12 Le Loi", "Thua Thien Hue", "0909 222", "Hue University", "Master", "Acme Vietnam", "Singapore",
                "Job Summary: Tested billing", "Job Description: Led three testers", "60 wpm", "Speaking: Fair", "Chess" })
                Assert.Contains(saved, text);
            // Decoded first, since the page's quotes may be encoded.
            Assert.Contains("openWindowResume('Resume',400,700)", System.Net.WebUtility.HtmlDecode(b.Html));

            b.Get("/JobSeekers/resumetemplate.aspx");
            // Each row has its own template list, so the posted name comes from the copied
            // resume's row.
            b.Click("btnNew", F(Name(Row(b, copied), "ddlTemplate"), "3"));
            b.Get("/JobSeekers/resumesearch.aspx");
            b.Click("btnNew", F(Name(Row(b, copied), "ddlViewable"), "2"));
            Assert.Equal("3|2", Data.Value("select concat(TemplateResume, '|', Viewable) from tblJSResumes where ResumeID=@r", "@r", copied));
            Assert.Equal("2", Form(b, "/JobSeekers/resumesearch.aspx")[Name(Row(b, copied), "ddlViewable")]);
            Assert.Equal("3", Form(b, "/JobSeekers/resumetemplate.aspx")[Name(Row(b, copied), "ddlTemplate")]);
            // The first resume keeps template 2 from creation; only the copy changed.
            Assert.Equal("2", Form(b, "/JobSeekers/resumetemplate.aspx")[Name(Row(b, id), "ddlTemplate")]);
            // a second Save on the same page, back to the stored value, is kept too
            b.Click("btnNew", F(Name(Row(b, copied), "ddlTemplate"), "1"));
            b.Click("btnNew", F(Name(Row(b, copied), "ddlTemplate"), "3"));
            // Reloads the search page so Row and Name read its grid rather than the template page.
            Form(b, "/JobSeekers/resumesearch.aspx");
            b.Click("btnNew", F(Name(Row(b, copied), "ddlViewable"), "1"));
            b.Click("btnNew", F(Name(Row(b, copied), "ddlViewable"), "2"));
            Assert.Equal("3|2", Data.Value("select concat(TemplateResume, '|', Viewable) from tblJSResumes where ResumeID=@r", "@r", copied));
        }

        [Fact]
        public void AnotherUsersResumeCanBeNeitherViewedNorCopied()
        {
            Browser owner = new Browser(), other = new Browser();
            string id = NewResume(owner, Accounts.RegisterJobSeeker(owner), "Private Plan");
            string email = Accounts.RegisterJobSeeker(other);
            other.Get("/JobSeekers/viewresume.aspx?resumeid=" + id);
            // The owner's objective text does not appear for another user.
            Assert.DoesNotContain("Build Private Plan", other.Text());
            other.Get("/JobSeekers/copyresume.aspx?resumeid=" + id + "&title=Private");
            other.Click("btnCopy");
            // The other user's copy attempt adds no resume, so a new account still has none.
            Assert.Equal("0", Data.Value("select count(*) from tblJSResumes where UserID=@u", "@u", UserID(email)));
        }
    }
}
