/*
 * Lists the signed-in job seeker's saved block-search entries in GridView1 and deletes the ticked
 * ones. Page_Load reads the connection string and sends visitors without a "jsuserid" session
 * value to login.aspx. ShowData fills the grid from SPViewBlockSearch for that user and sets the
 * buttons. btnDelete_Click calls ShowData again after deleting, so the grid and buttons match the
 * stored rows.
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

public partial class JobSeekers_BlockSearchs : System.Web.UI.Page
{
    private string connectionString = "";

    #region Handle Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Read on every request, postbacks included, because the delete handler needs it as well
        // as ShowData.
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

    protected void btnNew_Click(object sender, EventArgs e)
    {
        Response.Redirect("blocksearch.aspx");
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string strDelete = "";
        // Collects the ID in the second cell of each ticked row into a comma-joined string; with
        // rows 3 and 7 ticked it becomes "3,7,".
        foreach (GridViewRow gvr in GridView1.Rows)
        {
            CheckBox chkBlockSearchID = (CheckBox)gvr.FindControl("chkBlockSearchID");
            if (chkBlockSearchID.Checked)
            {
                try
                {
                    strDelete += gvr.Cells[1].Text + ",";
                }
                catch (Exception ex)
                {
                    literalError.Text = ex.Message;
                }
            }
        }
        if (strDelete != "")
        {
            // Drops the trailing comma ("3,7," becomes "3,7") so Split yields exactly the IDs,
            // with no empty last entry.
            strDelete = strDelete.Substring(0, strDelete.Length - 1);
            RecruitVietnam rcv = new RecruitVietnam();
            rcv.ConnectionString = connectionString;
            string[] deleteValue = strDelete.Split(',');
            foreach (string deleteItem in deleteValue)
            {
                // One delete call per ID, each scoped to the session's user ID.
                rcv.DeleteBlockSearch(Convert.ToString(Session["jsuserid"]), deleteItem);
            }
            ShowData();
        }
    }
    #endregion

    #region Show Data
    private void ShowData()
    {
        try
        {
            SqlServerProvider data = new SqlServerProvider(connectionString);
            data.CommandText = "SPViewBlockSearch";
            data.ParameterCollection = new string[]{"@UserID"};
            data.ValueCollection = new string[]{Convert.ToString(Session.Contents["jsuserid"])};
            data.CommandType = CommandType.StoredProcedure;
            DataTable dtbData = data.GetDataTable();
            
            //Fill into grid
            GridViewHelper helper = new GridViewHelper();
            helper.FillDataTableToGridView(dtbData, GridView1);

            // Delete is usable only when the grid has rows.
            if (GridView1.Rows.Count > 0)
            {
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }

            // Ten or more stored entries disable New.
            if (dtbData.Rows.Count >= 10)
            {
                btnNew.Enabled = false;
            }
            else
            {
                btnNew.Enabled = true;
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }
    #endregion
}
