/*
 * Builds a sub-menu inside panelMenu, chosen by the title of the page hosting the control.
 * Page_Load matches that title against a fixed set of "::"-prefixed strings and appends hyperlinks
 * separated by " | " literals for the matching section. Any other title yields the plain text "For
 * Administration" instead of links.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class JobSeekers_rcMenu : System.Web.UI.UserControl
{
    protected Panel panelMenu;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The title comes from the naming container's page, so that page must set its Title.
        // Matching is exact and case-sensitive: for example, "::my account" falls to the default
        // branch, and so does a null title.
        string t = this.NamingContainer.Page.Title;
        HyperLink h;
        Literal m;
        switch (t)
        {
            // All five account-related titles share one menu that links to both account list
            // pages.
            case "::My Account":
            case "::Recruiter Account":
            case "::JobSeeker Account":
            case "::Recruiter Accounts":
            case "::JobSeeker Accounts":
                h = new HyperLink();
                h.Text = "Recruiter Accounts";
                h.NavigateUrl = "RecruiterAccounts.aspx";
                // Controls render in the order they are added, giving "Recruiter Accounts |
                // JobSeeker Accounts".
                panelMenu.Controls.Add(h);

                m = new Literal();
                m.Text = " | ";
                panelMenu.Controls.Add(m);

                h = new HyperLink();
                h.Text = "JobSeeker Accounts";
                h.NavigateUrl = "JobSeekerAccounts.aspx";
                panelMenu.Controls.Add(h);
                break;
            case "::Job Manager":

                h = new HyperLink();
                h.Text = "Purchased Job";
                h.NavigateUrl = "jobpurchases.aspx";
                panelMenu.Controls.Add(h);

                m = new Literal();
                m.Text = " | ";
                panelMenu.Controls.Add(m);

                // No NavigateUrl is set here, so this link renders with no target; the same holds
                // for every link in the next three branches.
                h = new HyperLink();
                h.Text = "Job Folders";
                panelMenu.Controls.Add(h);
                break;
            case "::Save Info":

                h = new HyperLink();
                h.Text = "Saved Job";
                panelMenu.Controls.Add(h);

                m = new Literal();
                m.Text = " | ";
                panelMenu.Controls.Add(m);

                h = new HyperLink();
                h.Text = "Saved Resumes";
                panelMenu.Controls.Add(h);
                break;
            case "::Alerts Manager":

                h = new HyperLink();
                h.Text = "Job Alerts";
                panelMenu.Controls.Add(h);

                m = new Literal();
                m.Text = " | ";
                panelMenu.Controls.Add(m);

                h = new HyperLink();
                h.Text = "Resume Alerts";
                panelMenu.Controls.Add(h);
                break;
            case "::Resume Manager":

                h = new HyperLink();
                h.Text = "Resume Manager";
                panelMenu.Controls.Add(h);
                break;
            // The log-out and new-user pages both offer only a Login link.
            case "::Log out":
            case "::New User":
                h = new HyperLink();
                h.Text = "Login";
                h.NavigateUrl = "login.aspx";
                panelMenu.Controls.Add(h);
                break;
            default:
                m = new Literal();
                m.Text = "For Administration";
                panelMenu.Controls.Add(m);
                break;
        }
    }
}
