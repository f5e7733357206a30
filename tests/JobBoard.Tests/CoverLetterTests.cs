/*
 * Drives the job seeker's cover letter pages through a signed-in Browser session and checks each
 * result twice: in the returned HTML and directly in the database through Data. Each test
 * registers a fresh job seeker and creates letters with Write, which clicks New on the list, saves
 * on the editor and returns to the list. Row finds a grid row by the id in its first cell. Name
 * reads the generated name of a control inside that row so a post can target its button or
 * checkbox. Disabled builds a pattern that tests whether a button is rendered disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace JobBoard.Tests
{
    /// <summary>The job seeker's cover letter pages, run over HTTP as a signed-in user runs them.</summary>
    public class CoverLetterTests
    {
        /// <summary>
        /// Turns alternating name/value strings into a field dictionary through Browser.Fields;
        /// these are the extra fields sent with a click or post.
        /// </summary>
        private static Dictionary<string, string> F(params string[] pairs) { return Browser.Fields(pairs); }


        /// <summary>
        /// Looks up the account's UserID by its email, so that tests can count or read the rows
        /// that account owns.
        /// </summary>
        private static string UserID(string email) { return Data.Value("select UserID from tblJSAccounts where Email=@e", "@e", email); }

        /// <summary>
        /// Only the end of the path is compared, so query strings don't affect the check; on
        /// failure the message carries the URL and the page text.
        /// </summary>
        private static void At(Browser b, string page) { Assert.True(b.Url.AbsolutePath.EndsWith("/JobSeekers/" + page), b.Url + "\n" + b.Text()); }

        /// <summary>The grid row (its first cell is the id) on the current page.</summary>
        private static string Row(Browser b, string id)
        {
            // Cuts the HTML into <tr> blocks non-greedily (Singleline lets .*? cross newlines) and
            // keeps the first whose first cell is exactly id. The "</td>" after id keeps id 1 from
            // matching a row for 12. id goes into the pattern unescaped, so it must be plain
            // digits as Write returns.
            Match row = Regex.Matches(b.Html, "<tr[ >].*?</tr>", RegexOptions.Singleline).Cast<Match>()
                .FirstOrDefault(r => Regex.IsMatch(r.Value, "^<tr[^>]*>\\s*<td[^>]*>" + id + "</td>"));
            // Fails with the page text instead of letting row.Value throw on null.
            Assert.True(row != null, "no row " + id + " on " + b.Url + "\n" + b.Text());
            return row.Value;
        }

        /// <summary>
        /// Takes the whole name attribute ending in "$" plus control, the form ASP.NET gives
        /// controls inside a grid row; if no control matches, the result is empty.
        /// </summary>
        private static string Name(string row, string control) { return Regex.Match(row, "name=\"([^\"]*\\$" + control + ")\"").Groups[1].Value; }

        /// <summary>
        /// [^&gt;]* keeps the match inside the button's own tag, so it only succeeds when
        /// disabled="disabled" follows the name in that tag.
        /// </summary>
        private static string Disabled(string button) { return "name=\"" + button + "\"[^>]*disabled=\"disabled\""; }

        /// <summary>A new letter through the list's New button; returns its id.</summary>
        internal static string Write(Browser b, string subject, string body)
        {
            b.Get("/JobSeekers/coverletters.aspx");
            b.Click("btnNew");
            At(b, "coverletter.aspx");
            b.Click("btnSave", F("txtSubject", subject, "txtBody", body));
            At(b, "coverletters.aspx");
            // The id is read from the list link whose text is the subject. Regex.Escape makes
            // characters such as "(" match literally. If no link matches, the returned id is
            // empty.
            return Regex.Match(b.Html, "LetterID=(\\d+)\">" + Regex.Escape(subject) + "<").Groups[1].Value;
        }

        [Fact]
        public void LettersAreWrittenListedAndEdited()
        {
            Browser b = new Browser();
            Accounts.RegisterJobSeeker(b);
            b.Get("/JobSeekers/coverletters.aspx");
            Assert.Contains("You have no cover letter yet.", b.Text());
            // The body holds <, >, & and a newline, so the round trip below shows whether any of
            // them is lost or altered.
            string first = Write(b, "To Acme", "Dear Acme,\nI <am> keen & ready.");
            string second = Write(b, "To Beta", "Dear Beta");
            Assert.Contains("To Acme", Row(b, first));
            Assert.Contains("To Beta", Row(b, second));

            b.Get("/JobSeekers/coverletter.aspx?LetterID=" + first);
            Dictionary<string, string> f = b.FormFields();
            // The three fields are joined into one string so that a single failure shows them all;
            // "\r" is stripped because the textarea can return CRLF line endings.
            Assert.Equal(first + "|To Acme|Dear Acme,\nI <am> keen & ready.", f["LetterID"] + "|" + f["txtSubject"] + "|" + f["txtBody"].Replace("\r", ""));
            b.Click("btnSave", F("txtSubject", "To Acme Ltd", "txtBody", "Dear Acme Ltd"));
            At(b, "coverletters.aspx");
            Assert.Contains("To Acme Ltd", Row(b, first));
            // Reads the saved body from the table itself, not just the list text.
            Assert.Equal("Dear Acme Ltd", Data.Value("select Body from tblJSCoverLetters where LetterID=@l", "@l", first));

            // saved again with nothing changed: still a success
            b.Get("/JobSeekers/coverletter.aspx?LetterID=" + first);
            // A click with no extra fields reposts the form exactly as loaded.
            b.Click("btnSave");
            At(b, "coverletters.aspx");
        }

        [Fact]
        public void MyCoverLettersMakesOneTheDefaultAndDeletesTheChecked()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b);
            string first = Write(b, "For banks", "Body one"), second = Write(b, "For shops", "Body two");
            // No letter is the default yet, so no check icon appears anywhere on the list.
            Assert.DoesNotContain("check.gif", b.Html);

            // The default control is an image button, and a browser submits an image click as
            // name.x and name.y coordinates; any values make the server raise its click.
            string button = Name(Row(b, second), "DefaultLetter");
            b.Post(F(button + ".x", "4", button + ".y", "5"));
            Assert.Contains("title=\"Default Cover Letter\"", Row(b, second));
            Assert.Contains("make default", Row(b, first));
            // The default is kept as the account's CoverLetterID.
            Assert.Equal(second, Data.Value("select CoverLetterID from tblJSAccounts where UserID=@u", "@u", UserID(email)));
            // After a fresh login the list still marks the second letter with check.gif, so the
            // mark comes from stored data.
            Accounts.LogIn(b, email, "Secret123");
            b.Get("/JobSeekers/coverletters.aspx");
            Assert.Contains("src=\"/icons/check.gif\"", Row(b, second));

            // Only the checked row is deleted; the other letter stays.
            b.Click("btnDelete", F(Name(Row(b, first), "chkCoverLetterID"), "on"));
            Assert.DoesNotContain("For banks", b.Text());
            Assert.Contains("For shops", Row(b, second));
            b.Click("btnDelete", F(Name(Row(b, second), "chkCoverLetterID"), "on"));
            Assert.Contains("You have no cover letter yet.", b.Text());
            // Once the list is empty, the Delete button is rendered disabled.
            Assert.Matches(Disabled("btnDelete"), b.Html);
        }

        [Fact]
        public void LetterIsCopiedFromTheListAndViewed()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b);
            string id = Write(b, "Sales & Tax letter", "Dear Sir,\nI sell <well>.");
            // The copy link's href is HTML-encoded in the markup (for example &amp; between query
            // parameters), so it is decoded before the request.
            b.Get("/JobSeekers/" + WebUtility.HtmlDecode(Regex.Match(Row(b, id), "href=\"(copyletter.aspx[^\"]*)\"").Groups[1].Value));
            Assert.Contains("Cover letter: Sales &amp; Tax letter", b.Html);
            // The title field starts as "Copy of " followed by the source subject.
            Assert.Equal("Copy of Sales & Tax letter", b.FormFields()["txtTitle"]);
            b.Click("btnNew", F("txtTitle", "Sales letter (shops)"));
            At(b, "coverletters.aspx");
            // The copy's id is taken from the table by its new subject, because nothing on the
            // page returns it directly.
            string copy = Data.Value("select LetterID from tblJSCoverLetters where UserID=@u and Subject='Sales letter (shops)'", "@u", UserID(email));
            Assert.Contains("Sales letter (shops)", Row(b, copy));
            Assert.Contains("Sales & Tax letter", Row(b, id));

            b.Get("/JobSeekers/" + Regex.Match(Row(b, copy), "href=\"(viewletter.aspx[^\"]*)\"").Groups[1].Value);
            // The view page shows the body with < and > encoded and the newline kept inside the
            // div.
            Assert.Contains(">Dear Sir,\nI sell &lt;well&gt;.</div>", b.Html.Replace("\r", ""));
            // Decoded because the popup call sits in an encoded attribute.
            Assert.Contains("openWindowLetter('Letter',400,700)", WebUtility.HtmlDecode(b.Html));
        }

        [Fact]
        public void AtMostFiveLetters()
        {
            Browser b = new Browser();
            string email = Accounts.RegisterJobSeeker(b), user = UserID(email);
            string id = Write(b, "Letter 1", "Body");
            // Rows inserted directly bring the account to four letters without using the pages.
            for (int i = 2; i <= 4; i++)
                Data.Scalar("insert into tblJSCoverLetters (UserID, Subject, Body) values (@u, @s, 'Body')", "@u", user, "@s", "Letter " + i);
            b.Get("/JobSeekers/copyletter.aspx?letterid=" + id + "&title=Letter 1");
            // With four letters, the copy page's New button is enabled.
            Assert.DoesNotMatch(Disabled("btnNew"), b.Html);
            // a fifth letter comes in while the copy page is open: the copy is refused
            Data.Scalar("insert into tblJSCoverLetters (UserID, Subject, Body) values (@u, 'Letter 5', 'Body')", "@u", user);
            // The fifth letter arrives after the page was rendered. The click still lands back on
            // the copy page and the count stays at 5, so the limit is checked again when the click
            // is handled.
            b.Click("btnNew");
            At(b, "copyletter.aspx");
            Assert.Equal("5", Data.Value("select count(*) from tblJSCoverLetters where UserID=@u", "@u", user));

            b.Get("/JobSeekers/copyletter.aspx?letterid=" + id + "&title=Letter 1");
            // At five letters, New is disabled on both pages, the row shows the refusal text and
            // no copy link is left.
            Assert.Matches(Disabled("btnNew"), b.Html);
            b.Get("/JobSeekers/coverletters.aspx");
            Assert.Matches(Disabled("btnNew"), b.Html);
            Assert.Contains("You can not copy Cover Letter", Row(b, id));
            Assert.DoesNotContain("copyletter.aspx", b.Html);
        }

        [Fact]
        public void AnotherUsersLetterCanBeNeitherViewedCopiedNorOverwritten()
        {
            Browser owner = new Browser(), other = new Browser();
            Accounts.RegisterJobSeeker(owner);
            string id = Write(owner, "Private letter", "Secret body");
            string email = Accounts.RegisterJobSeeker(other);
            // The body of another user's letter must not appear in the viewer's page.
            other.Get("/JobSeekers/viewletter.aspx?letterid=" + id);
            Assert.DoesNotContain("Secret body", other.Text());
            other.Get("/JobSeekers/copyletter.aspx?letterid=" + id + "&title=Private");
            // This copy attempt is checked further down, where the count shows that nothing was
            // created.
            other.Click("btnNew");
            other.Get("/JobSeekers/coverletter.aspx?LetterID=" + id);
            // The editor opens empty for a letter the user doesn't own.
            Assert.Equal("", other.FormFields()["txtSubject"]);
            // Posting the owner's LetterID as a field tries to save over that letter. The page
            // stays on the editor, the second user owns no rows, and the owner's subject and body
            // are unchanged.
            other.Click("btnSave", F("LetterID", id, "txtSubject", "Taken", "txtBody", "Mine now"));
            At(other, "coverletter.aspx");
            Assert.Equal("0", Data.Value("select count(*) from tblJSCoverLetters where UserID=@u", "@u", UserID(email)));
            Assert.Equal("Private letter|Secret body", Data.Value("select concat(Subject, '|', Body) from tblJSCoverLetters where LetterID=@l", "@l", id));
        }
    }
}
