/*
 * Lists the signed-in job seeker's saved searches and lets them delete ticked searches or rerun
 * one. Page_Load redirects visitors without a session user ID to login and binds the grid on the
 * first load. ShowData is used again after paging and after deletes. It also enables the delete
 * button only when the grid has rows. Rerunning uses the grid's update event to transfer to the
 * result page with the row index.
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

public partial class JobSeekers_savedsearchs : System.Web.UI.Page
{
    private string connectionString = "";

    protected  void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        if (Session.Contents["jsuserid"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (!IsPostBack)
        { 
            ShowData(); 
        }

    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        ShowData();
    }
    private void ShowData()
    {
        try
        {
            SqlServerProvider sql = new SqlServerProvider(connectionString);
            sql.CommandText = "SPViewSavedSearch";
            sql.ParameterCollection = new string[] { "@UserID" };
            sql.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]) };
            sql.CommandType = CommandType.StoredProcedure;
            DataTable dt = sql.GetDataTable();
            GridViewHelper grid = new GridViewHelper();
            grid.FillDataTableToGridView(dt, GridView1);
            // Only rows on the current page are counted, so an empty page disables delete.
            if (GridView1.Rows.Count >= 1)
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
            // A failure is shown with a "ShowData:" prefix so it can be told apart from delete
            // errors.
            Literal1.Text = "ShowData:" + ex.Message;
        }
    }

    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // Server.Transfer keeps the browser URL and passes the row's index on the current page,
        // not a search ID.
        Server.Transfer("jobresult.aspx?indexRow=" + e.RowIndex);
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            string ids = "";
            CheckBox chk;
            foreach (GridViewRow row in GridView1.Rows)
            {
                // Each data row is expected to contain a check box named chkSearchID.
                chk = (CheckBox)row.FindControl("chkSearchID");
                if (chk.Checked == true)
                {
                    try
                    {
                        // The search ID is read from the second column and added to a list that
                        // ends with a comma.
                        ids = ids + row.Cells[1].Text+",";
                    }
                    catch (Exception ex) 
                    {
                        Literal1.Text = ex.Message;
                    }
                }
            }
           
            if (ids != "")
            {
                // The trailing comma is removed before splitting. For example, "3,7," becomes
                // "3,7" and deletes 3 then 7.
                ids = ids.Substring(0,ids.Length -1);
                RecruitVietnam recruit = new RecruitVietnam();
                recruit.ConnectionString = connectionString;
                foreach (string id in ids.Split(','))
                {
                    // Each ID is deleted separately, paired with the session user ID.
                    recruit.DeleteSavedSearch(Convert.ToString(Session["jsuserid"]), id);
                }
                // The grid is rebound only when at least one row was ticked.
                ShowData();
            }
        }
        catch (Exception ex) {
            Literal1.Text = "Delete:" + ex.Message;
        }

    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        GridViewRow row = e.Row;
        // Empty-data and pager rows have a single cell, so indexing cells 4 and 6 would throw on
        // them.
        if (row.RowType == DataControlRowType.EmptyDataRow || row.RowType == DataControlRowType.Pager) return;   // one cell only
        // Columns 4 and 6 are hidden in header, data and footer rows alike, so the columns stay
        // aligned.
        row.Cells[6].Visible = false;
        row.Cells[4].Visible = false;
    }
}
