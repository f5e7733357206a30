/*
 * Shows one job posting named by the JobID query value, counts a view, and offers save, print,
 * send-to-friend and, for partner jobs, an external apply button. Page_Load stores the current URL
 * in session so the login page can return here. ShowDetails fills DetailsView1 from
 * SPViewJobDetails and returns the company ID, and the later steps read fixed row positions of
 * that view.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class JobSeekers_jobdetails : System.Web.UI.Page
{
    private string jobID = "";
    string connectionString;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Common use
        connectionString = System.Web.Configuration.
                            WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        RegisterJavaScript();
        hyperLinkPrint.NavigateUrl = "#";


        // login.aspx redirects back to this URL after a successful login.
        Session["jsCurrentPage"] = Request.ServerVariables.Get("URL") + "?" + Request.ServerVariables.Get("QUERY_STRING");
        jobID = Request.QueryString.Get("JobID");

        // event handling
        if (!IsPostBack)
        {
            try
            {
                this.lbnSendToFriend.PostBackUrl = "~/JobSeekers/sendtofriend.aspx?page=" + Request.ServerVariables.Get("SCRIPT_NAME") + "?JobID=" + jobID;
                UpdateJobView();
                string aspxPage = Request.QueryString.Get("page");
                if (jobID != null && jobID != "")
                {
                    // ShowDetails returns 0 both when no row comes back and when the query fails,
                    // so either case shows the not-existing message.
                    int iCompanyID = ShowDetails();
                    if (iCompanyID > 0)
                    {
                        txtJobID.Text = jobID;
                        // Row indexes follow the column order of SPViewJobDetails as bound to the
                        // view: row 0 is read as the company and row 3 as the title, so reordering
                        // the procedure's columns breaks these reads.
                        txtCompany.Text = DetailsView1.Rows[0].Cells[1].Text;
                        txtJobTitle.Text = DetailsView1.Rows[3].Cells[1].Text;
                        // The cell text is HTML-decoded and then URL-encoded, so a company shown
                        // as "A &amp; B" goes into the link as "A+%26+B".
                        hyperLinkJobs.NavigateUrl = "JobResults.aspx?ID="+ iCompanyID + "&value=" + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(this.txtCompany.Text)) + "&type=Company&page=company.aspx";
                        // An empty cell renders as "&nbsp;", so the apply button appears only when
                        // row 27 holds a value.
                        if (DetailsView1.Rows[27].Cells[1].Text != "&nbsp;")
                        {
                            // UrlEncode leaves apostrophes unchanged and the id sits inside a
                            // single-quoted JavaScript string, so each "'" is also replaced with
                            // "%27".
                            string partnerJobId = HttpUtility.UrlEncode(HttpUtility.HtmlDecode(DetailsView1.Rows[2].Cells[1].Text)).Replace("'", "%27");
                            Literal1.Text = "<input type=button value='Apply online' onclick =\"window.open('http://www.partnerjobs.example/job.aspx?JobId=" + partnerJobId + "');\">";
                        }
                        AdjustData();
                }
                    else
                    {
                        btnApply.Visible = false;
                        btnSave.Visible = false;
                        lbnSendToFriend.Visible = false;
                        hyperLinkPrint.Visible = false;
                        litError.Text = "Sorry, Job is not existing.";
                    }
                
                    txtASPXPage.Text = aspxPage;

                }
                else
                {
                    Response.Redirect("search.aspx");
                }

            }
            catch (Exception ex)
            {
                this.litError.Text = HttpUtility.HtmlEncode(ex.Message);
            }
        }
    }

    /// <summary>
    /// Puts a line break before every "-" in the first cell of rows 16 and 18, so "-Java -SQL"
    /// becomes "&lt;br&gt;-Java &lt;br&gt;-SQL", one item per line.
    /// </summary>
    private void AdjustData()
    {
        // job responsibilities
        if (DetailsView1.Rows[16].Cells[0].Text != "")
        { 
             DetailsView1.Rows[16].Cells[0].Text
                = DetailsView1.Rows[16].Cells[0].Text.Replace("-", "<br>-");
        }
        // skill and qualification
        if (DetailsView1.Rows[18].Cells[0].Text != "")
        { 
            DetailsView1.Rows[18].Cells[0].Text
                = DetailsView1.Rows[18].Cells[0].Text.Replace("-", "<br>-");
        }
    }

    /// <summary>
    /// The script block is keyed by the control ID so it is added once per page; the link's onclick
    /// calls the function named openWindow plus that ID at 500 by 500 and returns false so the "#"
    /// link does not navigate.
    /// </summary>
    private void RegisterJavaScript()
    { 
        Common com = new Common();
        ClientScript.RegisterClientScriptBlock(this.GetType(),
            "openWindow" + DetailsView1.ID,
            com.CreateScriptForPrint(DetailsView1.ID));
        hyperLinkPrint.Attributes.Add(
            "onclick", "openWindow" +
            DetailsView1.ID + "('" +
            DetailsView1.ID +
            "', 500, 500);return false;");
        
    }

    private int ShowDetails()
    {
        int iCompanyID = 0;
        try
        {
            SqlServerProvider spl = new SqlServerProvider();
            spl.ConnectionString = connectionString;
            spl.CommandText = "SPViewJobDetails";
            spl.ParameterCollection = new string[] { "@JobID" };
            spl.ValueCollection = new string[] { jobID };
            spl.CommandType = CommandType.StoredProcedure;
            DataTable dtbl = spl.GetDataTable();
            if (dtbl.Rows.Count > 0)
            {
                // Column 1 of the first row is the company ID and column 0 the introduction text
                // shown above the details.
                iCompanyID = Convert.ToInt32(dtbl.Rows[0][1]);
                //get details view
                DetailsViewHelper dvh = new DetailsViewHelper();
                dvh.FillDataTableToDetailsView(dtbl, this.DetailsView1);
                literalIntro.Text = dtbl.Rows[0][0].ToString();
            }
        }
        catch (Exception ex)
        {
            litError.Text = HttpUtility.HtmlEncode(ex.Message);
        }
        return iCompanyID;
    }

    private void UpdateJobView()
    { 
        RecruitVietnam rcv = new RecruitVietnam();
        rcv.ConnectionString = connectionString;
        rcv.IncreaseJobView(jobID);
    
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Save job
        try
        {
            // Jobs are saved against the session user ID; without one the visitor goes to login,
            // which later returns to this job through jsCurrentPage.
            if (Convert.ToString(Session["jsuserid"]) == "")
            {
                Response.Redirect("login.aspx");
            }

            RecruitVietnam rcv = new RecruitVietnam();
            rcv.ConnectionString = connectionString;
            rcv.SaveJob(Convert.ToString(Session["jsuserid"]), jobID);
        }
        catch(Exception ex)
        {
            litError.Text = HttpUtility.HtmlEncode(ex.Message);
        }
    }
};
