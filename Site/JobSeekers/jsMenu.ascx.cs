/*
 * Builds a menu inside panelMenu on each load by matching the hosting page's Title against fixed
 * title strings. Account pages get resume, cover letter, applied job, account, password and logout
 * links. Sign-in pages get login, registration and password-recovery links. Search pages get five
 * search-by links, plus logout for signed-in users. Any other title gets a scrolling notice
 * instead. Links and " | " separators are appended in display order, so the order they are added
 * is the order they render.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class JobSeekers_jsMenu : System.Web.UI.UserControl
{
    /// <summary>
    /// This runs on every request, including postbacks, and adds fresh controls each time, so the
    /// menu is rebuilt from the title rather than restored.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The title comes from the page containing this control, so one control gives different
        // menus on different pages. Matching is exact and case-sensitive: a title such as
        // "::login", or "My Account" without the prefix, falls through to the default marquee.
        string title=NamingContainer.Page.Title;

        // Both variables are reused as scratch references. Each assignment creates a new control,
        // and the earlier ones stay in panelMenu.Controls because they were already added.
        HyperLink myLink;
        Literal myLiteral;
        
        // A null title matches no case and also ends up in default.
        switch (title)
        {
            // Resume, cover letter, applied job and account maintenance pages all share this
            // single six-link menu.
            case "::My Account":
            case "::Apply Job":
            case "::Others Information":
            case "::My Resumes":
            case "::My Resume":
            case "::My Job Alerts":
            case "::Working Experiences":
            case "::Education Background":
            case "::Skills":
            case "::Personal Information":
            case "::My Account-Applied Job":
            case "::My Account-Saved Search":
            case "::My Account-Saved Job":
            case "::My Account-Job Alert":
            case "::My Cover Letters":
            case "::Cover Letter":
            case "::Change Password":
            case "::Update Login Information":
                myLink=new HyperLink();
                myLink.Text="Resume Manager";
                myLink.NavigateUrl="resumes.aspx";
                panelMenu.Controls.Add(myLink);

                // A separator goes after every link except the last, so the row reads "link |
                // link" with no trailing bar after Logout.
                myLiteral=new Literal();
                myLiteral.Text=" | ";
                panelMenu.Controls.Add(myLiteral);
                
                myLink=new HyperLink();
                myLink.Text="Cover Letter Manager";
                myLink.NavigateUrl="coverletters.aspx";
                panelMenu.Controls.Add(myLink);

                myLiteral=new Literal();
                myLiteral.Text=" | ";
                panelMenu.Controls.Add(myLiteral);
                
                myLink=new HyperLink();
                myLink.Text="Applied Job";
                myLink.NavigateUrl="jobapplied.aspx";
                panelMenu.Controls.Add(myLink);

                myLiteral=new Literal();
                myLiteral.Text=" | ";
                panelMenu.Controls.Add(myLiteral);
                
                // Update Account points at register.aspx, the same page as New Registration in the
                // sign-in group below.
                myLink=new HyperLink();
                myLink.Text="Update Account";
                myLink.NavigateUrl="register.aspx";
                panelMenu.Controls.Add(myLink);
                
                myLiteral=new Literal();
                myLiteral.Text=" | ";
                panelMenu.Controls.Add(myLiteral);
                
                myLink=new HyperLink();
                myLink.Text="Change Password";
                myLink.NavigateUrl="changepassword.aspx";
                panelMenu.Controls.Add(myLink);
                
                myLiteral=new Literal();
                myLiteral.Text=" | ";
                panelMenu.Controls.Add(myLiteral);
                
                myLink=new HyperLink();
                // This Logout link is added without checking Session["jsuserid"], so it shows even
                // when no user id is in the session.
                myLink.Text="Logout";
                myLink.NavigateUrl="logout.aspx";
                panelMenu.Controls.Add(myLink);
				break;
            
            // Pages seen before or during sign-in share a three-link menu with no logout entry.
            case "::Login":
            case "::Log out":
            case "::New Registration":
            case "::Forgot Password":
                myLink=new HyperLink();
                myLink.Text="Login";
                myLink.NavigateUrl="login.aspx";
                panelMenu.Controls.Add(myLink);

                myLiteral=new Literal();
                myLiteral.Text=" | ";
                panelMenu.Controls.Add(myLiteral);
                
                myLink=new HyperLink();
                myLink.Text="New Registration";
                myLink.NavigateUrl="register.aspx";
                panelMenu.Controls.Add(myLink);

                myLiteral=new Literal();
                myLiteral.Text=" | ";
                panelMenu.Controls.Add(myLiteral);
                
                myLink=new HyperLink();
                myLink.Text="Forgot Password";
                myLink.NavigateUrl="forgotpassword.aspx";
                panelMenu.Controls.Add(myLink);
                break;
 
            // Search and job result pages list the search-by links in a fixed order: location,
            // category, industry, company, then alphabet.
            case "::Search for Jobs":
            case "::Search job by Alphabet":
            case "::Search job by Location":
            case "::Search job by Company":
            case "::Search job by Category":
            case "::Search job by Industry":
            case "::Job Result":
            case "::Job Details":
                myLink=new HyperLink();
                myLink.Text="Search by Location";
                myLink.NavigateUrl="location.aspx";
                panelMenu.Controls.Add(myLink);

                myLiteral=new Literal();
                myLiteral.Text=" | ";
                panelMenu.Controls.Add(myLiteral);
                
                myLink=new HyperLink();
                myLink.Text="Search by Category";
                myLink.NavigateUrl="category.aspx";
                panelMenu.Controls.Add(myLink);

                myLiteral=new Literal();
                myLiteral.Text=" | ";
                panelMenu.Controls.Add(myLiteral);
                
                myLink=new HyperLink();
                myLink.Text="Search by Industry";
                myLink.NavigateUrl="industry.aspx";
                panelMenu.Controls.Add(myLink);

                myLiteral=new Literal();
                myLiteral.Text=" | ";
                panelMenu.Controls.Add(myLiteral);
                
                myLink=new HyperLink();
                myLink.Text="Search by Company";
                myLink.NavigateUrl="company.aspx";
                panelMenu.Controls.Add(myLink);

                myLiteral=new Literal();
                myLiteral.Text=" | ";
                panelMenu.Controls.Add(myLiteral);
                
                myLink=new HyperLink();
                myLink.Text="Search by Alphabet";
                myLink.NavigateUrl="alphabet.aspx";
                panelMenu.Controls.Add(myLink);

                // The separator is added inside this check together with Logout, so a guest's menu
                // ends at Search by Alphabet with no dangling bar.
                if (Session["jsuserid"]!=null)
                {
                    myLiteral=new Literal();
                    myLiteral.Text=" | ";
                    panelMenu.Controls.Add(myLiteral);

                    myLink=new HyperLink();
                    myLink.Text="Logout";
                    myLink.NavigateUrl="logout.aspx";
                    panelMenu.Controls.Add(myLink);
                }                
                break;
            
            // Any unlisted title, for example "::Home", gets a single scrolling banner instead of
            // links.
            default:
                myLiteral=new Literal();
                // Literal writes this Text out without encoding, so the browser receives the
                // marquee element as markup rather than as visible tags.
                myLiteral.Text="<marquee>Life goes on, There are still many jobs out there, and more jobs being created day after day. Kindly visit and find the right job for your career.</marquee>";
                panelMenu.Controls.Add(myLiteral);
                break;
        }        
        
        
    }
}
