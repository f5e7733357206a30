/*
 * Lists the jobs the signed-in seeker has applied for, optionally narrowed to one resume, and
 * deletes checked applications. The grid columns are read by position: 1 is job ID, 2 is resume
 * ID, 5 is blanked when it holds "0", and 7 is status. Only rows with status Reject, Waiting or
 * New can be deleted; other rows have their checkbox disabled. ShowData loads the rows and is
 * called again after paging and after a delete.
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
using System.Data.SqlClient;

public partial class JobSeekers_jobapplied : System.Web.UI.Page
{
    private string connectionString = "";
    /// <summary>
    /// A value of "0" is passed to SPViewAppliedJob when no ResumeID is given.
    /// </summary>
    private string resumeID = "0";
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        if(Session.Contents["jsuserid"]==null)
            Response.Redirect("login.aspx");
        resumeID = Request.QueryString.Get("ResumeID");
        // An empty or missing ResumeID becomes "0" and is passed to the procedure unchanged.
        if(resumeID==null || resumeID=="")
        {
            resumeID ="0";                
        }
        if (!Page.IsPostBack)
        {
            ShowData(resumeID);
        }
    }
    #region ShowData
    /// <summary>
    /// Rebinds from the database, because the grid is filled by code rather than by a data source
    /// control.
    /// </summary>
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        ShowData(resumeID);
    }
    #region Show result 
    /// <summary>
    /// Get applied jobs from data and show result for user
    /// </summary>
    /// <param name="resumeID"></param>
    private void ShowData(string resumeID)
    {
        try
        {
            SqlServerProvider provider = new SqlServerProvider(connectionString);
            provider.CommandText = "SPViewAppliedJob";
            provider.ParameterCollection = new string[] { "@UserID","@ResumeID" };
            provider.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]), resumeID };
            provider.CommandType = CommandType.StoredProcedure;
            DataTable table = provider.GetDataTable();
            GridViewHelper helper = new GridViewHelper();
            helper.FillDataTableToGridView(table, GridView1);

            // The delete button is enabled only when at least one row has a deletable status.
            if (ShowDelete(GridView1, 7))
            {
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }
            Common common = new Common();
            // Column positions 3 and 8 are handed to the shared helper.
            common.CheckJobExisting(GridView1, 3, 8);

        }
        catch (Exception ex)
        {
            Literal1.Text = ex.Message;
        }
    }
    /// <summary>
    /// Disables the checkbox of each row whose status is not Reject, Waiting or New, and returns
    /// true if any row is deletable. It also blanks column 5 where it reads "0".
    /// </summary>
    private bool ShowDelete(GridView gridView, int indexColumn)
    {
        bool canDelete = false;
        foreach (GridViewRow gRow in gridView.Rows)
        {
            CheckBox chk = (CheckBox)gRow.FindControl("chkJobID");
            if (gRow.Cells[indexColumn].Text == "Reject" || gRow.Cells[indexColumn].Text == "Waiting"
                || gRow.Cells[indexColumn].Text == "New")
            {
                canDelete = true;
            }
            else
            {
                chk.Enabled = false;
            }
            if (gRow.Cells[5].Text == "0")
            {
                gRow.Cells[5].Text = "";
            }
        }
        return canDelete;
    }
    #endregion
    #endregion
    #region Button Event
    /// <summary>
    /// Checks the status again on the server, so a disabled row cannot be deleted even if posted as
    /// checked. Job and resume IDs must parse as long; rows that fail to parse are skipped, so only
    /// numbers reach the SQL text.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string deleteSql = "";
        foreach (GridViewRow gRow in GridView1.Rows)
        {
            CheckBox chk = (CheckBox)gRow.FindControl("chkJobID");
            if (chk.Checked)
            {
                if (gRow.Cells[7].Text == "Reject" || gRow.Cells[7].Text == "Waiting"
                    || gRow.Cells[7].Text == "New")
                {
                    try
                    {
                        long jobNumber;
                        long resumeNumber;
                        if (long.TryParse(gRow.Cells[1].Text, out jobNumber)
                            && long.TryParse(gRow.Cells[2].Text, out resumeNumber))
                        {
                            // Statements are joined with ';' so all deletions go to
                            // DeleteAppliedJob in one call.
                            deleteSql += "delete from tblJSAppliedJobs where JobID=" + jobNumber.ToString()
                                     + " and ResumeID = " + resumeNumber.ToString() + ";";
                        }
                    }
                    catch (Exception ex)
                    {
                        Literal1.Text = ex.Message;
                    }
                }
            }
        }
        // When nothing valid is checked, no delete runs and the grid is not reloaded.
        if (deleteSql != "")
        {
            RecruitVietnam recruitVietnam = new RecruitVietnam();
            recruitVietnam.ConnectionString = connectionString;
            recruitVietnam.DeleteAppliedJob(deleteSql);
            ShowData(resumeID);
        }
    }
}
    #endregion
