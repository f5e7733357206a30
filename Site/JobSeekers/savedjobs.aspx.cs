/*
 * Lists the signed-in seeker's saved jobs in a grid with First and Last numeric paging, and
 * deletes the checked ones. ShowData runs SPViewSavedJob for the session user and binds the
 * result. It is called on first load, after a page change and after a delete. Column 1 holds the
 * job ID used for deletion.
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


public partial class savedjobs : System.Web.UI.Page
{
    private string connectionString = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        if (Session.Contents["jsuserid"] == null)
            Response.Redirect("login.aspx");
        if (!IsPostBack)
        {
            ShowData();
        }
    }
    #region ShowData
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        ShowData();
    }
    #region Show result 
    /// <summary>
    /// Get saved jobs from data and show result for user
    /// </summary>
    private void ShowData()
    {
        try
        {
            SqlServerProvider provider = new SqlServerProvider(connectionString);
            provider.CommandText = "SPViewSavedJob";
            provider.ParameterCollection = new string[] { "@UserID" };
            provider.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]) };
            provider.CommandType = CommandType.StoredProcedure;
            DataTable table = provider.GetDataTable();
            GridViewHelper helper = new GridViewHelper();
            // The two numbers and PagerButtons.NumericFirstLast set the helper's paging options.
            helper.FillDataTableToGridView(table, GridView1, 10, 10, PagerButtons.NumericFirstLast);
            Common common = new Common();
            common.CheckJobExisting(GridView1, 2, 7);
            // Only the rows on the current page are counted, so an empty result disables deletion.
            if (GridView1.Rows.Count > 0)
            {
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            Literal1.Text = ex.Message;
        }
    }

    #endregion
    #endregion
    #region Button Event
    /// <summary>
    /// Gathers job IDs from the checked rows into a comma list, then calls DeleteSavedJob once per
    /// ID for the session user.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string jobID = "";
        foreach (GridViewRow gRow in GridView1.Rows)
        {
            CheckBox chk = (CheckBox)gRow.FindControl("chkJobID");
            if (chk.Checked)
            {
                try
                {
                    jobID += gRow.Cells[1].Text + ",";
                }
                catch (Exception ex)
                {
                    Literal1.Text = ex.Message;
                }
            }
        }
        if (jobID != "")
        {
            // Drops the trailing comma so Split yields no empty final entry, e.g. "4,9," becomes
            // "4,9", which splits into 4 and 9.
            jobID = jobID.Substring(0, jobID.Length - 1);
            RecruitVietnam recruitVietnam = new RecruitVietnam();
            recruitVietnam.ConnectionString = connectionString;
            string[] currentjobID = jobID.Split(',');
            foreach (string cJob in currentjobID)
            {
                recruitVietnam.DeleteSavedJob(Convert.ToString(Session["jsuserid"]), cJob);
            }
            // Reloads only when at least one job was checked.
            ShowData();
        }
    }
}
    #endregion
