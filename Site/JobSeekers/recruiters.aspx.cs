/*
 * Shows which recruiters have contacted the signed-in job seeker, optionally limited to one
 * resume, and lets the user delete contacts whose status is Done. ShowData runs SPViewContacts for
 * the session user and resume id and binds GridView1. It then lets ShowDelete enable row
 * checkboxes and the delete button, and calls CheckJobExisting on the grid. btnDelete_Click1
 * builds one batch of delete statements from the checked Done rows and reloads the grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Configuration;

public partial class JobSeekers_recruiters : System.Web.UI.Page
{
    private string connectionString = "";
    /// <summary>
    /// Passed straight through as a procedure value; it becomes "0" when the query string has no
    /// ResumeID or an empty one.
    /// </summary>
    private string resumeID = "0";

    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;

        if (Session.Contents["jsuserid"] ==null)
        {
            Response.Redirect("login.aspx");
        }

        resumeID =Request.QueryString.Get("ResumeID");
        if(resumeID==null || resumeID =="")
        {
            resumeID = "0";
        }

        if (!IsPostBack)
        {
            ShowData(resumeID);
        }
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;

        ShowData(resumeID);
    }
    private void ShowData(string resumeID)
    {
        try
        {
            //Getting data from SP
            SqlServerProvider sqlServerProvider = new SqlServerProvider(connectionString);
            sqlServerProvider.CommandText = "SPViewContacts";
            sqlServerProvider.ParameterCollection = new string[] { "@UserID", "@ResumeID" };
            sqlServerProvider.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]), resumeID };
            sqlServerProvider.CommandType = CommandType.StoredProcedure;
            DataTable dataTable = sqlServerProvider.GetDataTable();

            GridViewHelper gridViewHelper = new GridViewHelper();
            gridViewHelper.FillDataTableToGridView(dataTable, GridView1);

            //Check for show Delete button
            if (ShowDelete(GridView1))
            {
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }

            Common common= new Common();
            common.CheckJobExisting(GridView1, 3, 8);
        }
        catch (Exception ex)
        {
            Literal1.Text = ex.Message;
        }
    }
    /// <summary>
    /// Returns true if at least one row's status cell (column 6) reads "Done". Rows in any other
    /// status get their checkbox disabled so they cannot be selected. It also blanks column 5
    /// wherever it shows "0".
    /// </summary>
    private bool ShowDelete(GridView gridView)
    {
        bool showDelete = false;

        foreach (GridViewRow gridViewRow in gridView.Rows)
        {
            CheckBox cb = (CheckBox) gridViewRow.FindControl("chkJobID");
            if (gridViewRow.Cells[6].Text == "Done")
            {
                showDelete = true;
            }
            else
            {
                cb.Enabled = false;
            }

            if (gridViewRow.Cells[5].Text == "0")
            {
                gridViewRow.Cells[5].Text = "";
            }
        }

        return showDelete;
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
    }
    protected void btnDelete_Click1(object sender, EventArgs e)
    {
        string sql = "";
        foreach(GridViewRow gridViewRow in  GridView1.Rows)
        {
            CheckBox cb = (CheckBox) gridViewRow.FindControl("chkJobID");
            // Repeating the Done check means a checked row still needs Done status to be deleted.
            if (cb.Checked == true && gridViewRow.Cells[6].Text == "Done")
            {
                try
                {
                    int jobID;
                    int contactResumeID;
                    // Only rows whose job id (column 1) and resume id (column 2) both parse as
                    // integers add a statement; other rows are skipped. Example: job 12 and resume
                    // 7 append "delete from tblContactByRecruiters where JobID=12 and ResumeID =
                    // 7;".
                    if (int.TryParse(gridViewRow.Cells[1].Text, out jobID) && int.TryParse(gridViewRow.Cells[2].Text, out contactResumeID))
                    {
                        //Create sql statements up multiple delete jobs
                        sql = sql + "delete from tblContactByRecruiters where JobID=" + jobID + " and ResumeID = " + contactResumeID + ";";
                    }
                }
                catch (Exception ex)
                {
                    Literal1.Text = ex.Message;
                }
            }
        }

        // With nothing selected no call is made. After deleting, the grid is reloaded with the
        // same resume filter.
        if (sql != "")
        {
            RecruitVietnam obvoVio = new RecruitVietnam();
            obvoVio.ConnectionString = connectionString;
            obvoVio.DeleteAppliedJob(sql);
            ShowData(resumeID);
        }
    }
}
