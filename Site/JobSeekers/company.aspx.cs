/*
 * Searches jobs by company through the SPJobByCompany stored procedure and shows the results in a
 * paged GridView1. The first load runs the search with an empty keyword. The search button and the
 * pager both re-run ShowData with the current textbox text, so paging stays within the keyword
 * currently in the box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;

public partial class JobSeekers_company : System.Web.UI.Page
{
    private string connectionString = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;

        if (!IsPostBack)
        {
            ShowData("");
        }
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index is set before rebinding so that the bind shows the requested page.
        GridView1.PageIndex = e.NewPageIndex;

        ShowData(txtKeyword.Text);
    }
    private void ShowData(string keyword)
    {
        try
        {
            //Get Data
            Common common = new Common(connectionString);
            GridViewHelper gridViewHelper = new GridViewHelper();
            gridViewHelper.FillDataTableToGridView(common.GetDataTable("SPJobByCompany","@Keyword",keyword), GridView1, 15, 10, PagerButtons.NumericFirstLast);


            // An empty result leaves the grid blank, so this message explains it. Errors from the
            // query replace the message with the exception text.
            if (GridView1.Rows.Count == 0)
            {
                literalError.Text = "Job not found.";
            }

        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        ShowData(txtKeyword.Text);
    }
}
