/*
 * Lists job postings in a paged grid filtered by the status dropdown, with print, sort and
 * bulk-delete actions, for sessions that hold an admin user id. ShowResult drives each load.
 * GetDataTable recounts the total only for the first page and stores the total and page count in
 * literals, then returns one page of rows. ShowResult writes the record range and rebuilds the
 * numbered links through CreateNavigation. Those literals carry paging state across postbacks, and
 * Page_Load rebuilds the links from them before any click handler runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Drawing;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Configuration;
 
public partial class Recruiters_jobmanager : System.Web.UI.Page
{
    /// <summary>
    /// Page_Load sets this on each request; GetDataTable, GetDataView and btnDelete_Click read it.
    /// </summary>
    private string connectionString = "";
    /// <summary>
    /// Rows per page. It divides record counts into pages and turns a page index into a row offset,
    /// so index 2 starts at offset 20.
    /// </summary>
    private int itemPerPage = 10;
    private int pagePerSegment = 10;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Requests without an admin user id in session go to the login page.
        if (Session["aduserid"] == null)
        {
            Response.Redirect("login.aspx");
        }

        connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
        RegisterJavaScript();
        if (!IsPostBack)
        {
            this.ViewState["SortDirection"] = "ASC";
            this.ShowResult(0, "1");
        }

        // This runs on every request, postbacks included, because the generated page links must
        // exist again with the same IDs for their Click handlers to fire. On the first load
        // ShowResult has already built them, but CreateNavigation clears the panel first, so
        // nothing is doubled.
        this.CreateNavigation(Convert.ToInt32(literalPages.Text), Convert.ToInt32(literalCurrentPage.Text), itemPerPage, pagePerSegment, panelNavigation);
    }

    private void RegisterJavaScript()
    {
        Common common = new Common();
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "openWindow" + GridView1.ID, common.CreateScriptForPrint(GridView1.ID));
        // Calls the registered print function with the grid ID and a 400 by 700 size; returning
        // false keeps the button from posting back.
        btnPrint.Attributes.Add("onclick", "openWindow" + GridView1.ID + "('" + GridView1.ID + "',400,700);return false;");
    }
    /// <summary>
    /// Builds the link bar for the group that holds currentPage: First, Previous, the group's page
    /// numbers, Next and Last. Each link's ID is the page it leads to, and linkButton_Click parses
    /// that ID. With one page or none, the panel stays empty.
    /// </summary>
    private void CreateNavigation(int totalPages, int currentPage, int itemPerPage, int pagePerSegment, Panel panelLinks)
    {
        panelLinks.Controls.Clear();

        int firstIndex = 0;
        int lastIndex = 0;
        int segment = 0;
        segment = currentPage / pagePerSegment;

        if (totalPages > 1)
        {
            // A remainder moves the page up one group: page 23 gives 2, then 3. Page 20 stays at
            // 2, so it ends the 11–20 group.
            if (currentPage % pagePerSegment > 0)
            {
                segment = segment + 1;
            }

            // Segment 3 with 10 per group gives pages 21 to 30, cut to totalPages when there are
            // fewer, so 26 pages give 21 to 26.
            firstIndex = pagePerSegment * (segment - 1) + 1;
            if ((segment * pagePerSegment) > totalPages)
            {
                lastIndex = totalPages;
            }
            else
            {
                lastIndex = segment * pagePerSegment;
            }

            if (segment > 1)
            {
                LinkButton linkFirstPage = new LinkButton();
                linkFirstPage.Text = "First";
                linkFirstPage.Click += new EventHandler(linkButton_Click);
                linkFirstPage.ID = "1";

                Label lbl = new Label();
                lbl.Text = "&nbsp; ";

                panelLinks.Controls.Add(linkFirstPage);
                panelLinks.Controls.Add(lbl);
            }

            // This holds exactly when the page lies past the first group. The link targets the
            // last page of the group before, such as 20 when the group is 21–30.
            if (currentPage > pagePerSegment)
            {
                LinkButton linkPreviousPage = new LinkButton();
                linkPreviousPage.Text = "Previous";
                linkPreviousPage.Click += new EventHandler(linkButton_Click);
                linkPreviousPage.ID = (firstIndex - 1).ToString();

                Label lbl = new Label();
                lbl.Text = "&nbsp; ";

                panelLinks.Controls.Add(linkPreviousPage);
                panelLinks.Controls.Add(lbl);
            }

            int j = 0;

            for (j = firstIndex; j <= lastIndex; j++)
            {
                LinkButton linkButton = new LinkButton();
                linkButton.Text = j.ToString();
                linkButton.ID = j.ToString();

                if (j == currentPage)
                {
                    linkButton.BackColor = Color.Aqua;
                }
                linkButton.Click += new EventHandler(linkButton_Click);
                Label lbl = new Label();
                lbl.Text = "&nbsp; ";

                panelLinks.Controls.Add(linkButton);
                panelLinks.Controls.Add(lbl);
            }

            // After the loop, j is lastIndex + 1, so Next opens the first page of the following
            // group. It appears only while pages remain beyond this group.
            if (segment * pagePerSegment < totalPages)
            {
                LinkButton linkNextPage = new LinkButton();
                linkNextPage.Text = "Next";
                linkNextPage.ID = j.ToString();
                linkNextPage.Click += new EventHandler(linkButton_Click);

                Label lbl = new Label();
                lbl.Text = "&nbsp; ";

                panelLinks.Controls.Add(linkNextPage);
                panelLinks.Controls.Add(lbl);
            }

            // With 31 pages and the group 21–30, 31 is not below 31, so only Next appears, and it
            // leads to page 31.
            if (segment * pagePerSegment + 1 < totalPages)
            {
                LinkButton linkLastPage = new LinkButton();
                linkLastPage.Text = "Last";
                linkLastPage.ID = totalPages.ToString();
                linkLastPage.Click += new EventHandler(linkButton_Click);

                Label lbl = new Label();
                lbl.Text = "&nbsp;";

                panelLinks.Controls.Add(linkLastPage);
                panelLinks.Controls.Add(lbl);
            }

        }
    }

    /// <summary>
    /// Handles every generated link. The page comes from the ID because First, Previous, Next and
    /// Last show words.
    /// </summary>
    private void linkButton_Click(object sender, EventArgs e)
    {
        LinkButton linkButton = (LinkButton)sender;
        int pageNumber = 0;
        pageNumber = Convert.ToInt32(linkButton.ID);

        literalCurrentPage.Text = pageNumber.ToString();
        // Page 3 with 25 records gives 30, which is capped to 25.
        int toPage = pageNumber * itemPerPage;

        if (toPage > Convert.ToInt32(literalTotal.Text))
        {
            toPage = Convert.ToInt32(literalTotal.Text);
        }
        literalRecords.Text = " - Display job: " + ((pageNumber - 1) * itemPerPage).ToString() + " -> " + toPage.ToString();

        // Passes a zero-based index. Any index above 0 reuses the stored total instead of counting
        // again.
        ShowResult(pageNumber - 1, ddlStatus.SelectedValue);
    }
    private DataTable GetDataTable(int firstRecord , string activate)
    {
        SqlServerProvider sqlServerProvider = new SqlServerProvider();
        sqlServerProvider.ConnectionString = connectionString;
        sqlServerProvider.ParameterCollection = new string[]{
            "@Activate"
            , "@Total"
        };
        sqlServerProvider.ValueCollection = new string[]{
            activate
            , "1"
        };
        sqlServerProvider.CommandText = "SPAllJobs";
        sqlServerProvider.CommandType = CommandType.StoredProcedure;

        if (firstRecord == 0)
        {
            literalCurrentPage.Text = "1";
            literalTotal.Text = sqlServerProvider.ExecuteScalar().ToString();
            this.ShowTotalPages(Convert.ToInt32(literalTotal.Text));
        }

        sqlServerProvider.ValueCollection[1] = "0";
        // The offset is the page index times the page size, so index 2 asks for 10 rows from
        // offset 20.
        DataTable dataTable = sqlServerProvider.GetDataTable(firstRecord * itemPerPage, itemPerPage);

        return dataTable;
    }
    /// <summary>
    /// Loads every matching row, sorts them in a DataView by column name plus ASC or DESC, then
    /// cuts out the requested page. The counters are not touched.
    /// </summary>
    private DataView GetDataView(string columnName, string sortType, int firstRecord, string activate)
    {
        SqlServerProvider sqlServerProvider = new SqlServerProvider();
        sqlServerProvider.ConnectionString = connectionString;
        sqlServerProvider.CommandText = "SPAllJobs";
        sqlServerProvider.ParameterCollection = new string[]{
            "@Activate"
            , "@Total"
        };
        sqlServerProvider.ValueCollection = new string[]{
            activate
            , "0"
        };
        sqlServerProvider.CommandType = CommandType.StoredProcedure;

        DataTable dataTable = sqlServerProvider.GetDataTable();
        DataView dataView = new DataView(dataTable);
        dataView.Sort = columnName + " " + sortType;


        return GridViewHelper.PageOf(dataView, firstRecord * itemPerPage, itemPerPage);
    }
    private void ShowTotalPages(int totalRecords)
    {
        // Rounds up: 25 records give 2 remainder 5, so 3 pages. 0 records give 0 pages and no
        // links.
        int totalPages = totalRecords / itemPerPage;
        if (totalRecords % itemPerPage != 0)
        {
            totalPages++;
        }
        literalPages.Text = totalPages.ToString();
    }
    private void ShowHide(bool flag)
    {
        literalTotal.Visible = flag;
        literalCurrentPage.Visible = flag;
        literalOfText.Visible = flag;
        literalPageText.Visible = flag;
        literalTotalText.Visible = flag;
        literalRecords.Visible = flag;
        literalPages.Visible = flag;
        btnDelete.Visible = flag;
    }
    /// <summary>
    /// Binds one page, shows "Job not found." and hides the counters when no rows come back, or
    /// writes the range text otherwise, then rebuilds the links. Any exception shows up as its
    /// message.
    /// </summary>
    private void ShowResult(int firstRecord , string activate)
    {
        try
        {
            GridViewHelper gridViewHelper = new GridViewHelper();
            gridViewHelper.FillDataTableToGridView(this.GetDataTable(firstRecord , activate), GridView1);
            if (GridView1.Rows.Count == 0)
            {
                litError.Text = "Job not found.";
                ShowHide(false);
            }
            else
            {
                ShowHide(true);
                litError.Text = "";
                int pageNumber = Convert.ToInt32(literalCurrentPage.Text);
                litError.Text = "";
                // Page 3 with 25 records starts at 21. Since 30 is not below 25, the range ends at
                // the total: "21-25 of 25".
                literalRecords.Text = " - Display job: " + ((pageNumber - 1) * itemPerPage + 1).ToString() + "-";
                if ((pageNumber - 1) * itemPerPage + itemPerPage < Convert.ToInt32(literalTotal.Text))
                {
                    literalRecords.Text += ((pageNumber - 1) * itemPerPage + itemPerPage).ToString();
                }
                else
                {
                    literalRecords.Text += literalTotal.Text;
                }
                literalRecords.Text += " of " + literalTotal.Text;
            }
            this.CreateNavigation(Convert.ToInt32(literalPages.Text), Convert.ToInt32(literalCurrentPage.Text), itemPerPage, pagePerSegment, panelNavigation);
        }
        catch (Exception exc)
        {
            litError.Text = exc.Message;
        }
    }
    /// <summary>
    /// Sort path. It replaces the grid rows and message only, leaving counters, range text and
    /// links as they were.
    /// </summary>
    private void ShowResult(string columnName, string sortType, int firstRecord , string activate)
    {
        try
        {
            GridViewHelper gridViewHelper = new GridViewHelper();

            gridViewHelper.FillDataViewToGridView(this.GetDataView(columnName, sortType, firstRecord, activate), GridView1);

            if (GridView1.Rows.Count == 0)
            {
                litError.Text = "Job not found.";
            }
            else
            {
                litError.Text = "";
            }
        }
        catch (Exception exc)
        {
            litError.Text = exc.Message;
        }
    }

    /// <summary>
    /// Sorts with the stored direction and then flips it, so repeated clicks alternate ASC and DESC
    /// whichever column is clicked.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        ShowResult(e.SortExpression, this.ViewState["SortDirection"].ToString(), Convert.ToInt32(this.literalCurrentPage.Text) - 1, ddlStatus.SelectedValue);
        if (this.ViewState["SortDirection"].ToString() == "ASC")
        {
            this.ViewState["SortDirection"] = "DESC";
        }
        else
        {
            this.ViewState["SortDirection"] = "ASC";
        }
    }
    /// <summary>
    /// Returns the checked job IDs, read from the hyperlink text in the second cell, as a list
    /// ending in a comma, such as "12,40,". Values that do not parse as a long are skipped, and an
    /// empty string means nothing usable was checked.
    /// </summary>
    private string GetSelectItem()
    {
        string selectItem = "";
        foreach (GridViewRow row in GridView1.Rows)
        {
            CheckBox checkbox = (CheckBox)row.FindControl("chkJobID");
            if (checkbox.Checked)
            {
                long jobId;
                if (long.TryParse(((HyperLink)row.Cells[1].Controls[0]).Text, out jobId))
                {
                    selectItem = selectItem + jobId.ToString() + ",";
                }
            }
        }
        return selectItem;
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            string strSQL = "";

            string idList = GetSelectItem();
            if (idList != "")
            {
                // Drops the trailing comma so the list fits inside IN (...).
                idList = idList.Substring(0, idList.Length - 1);
                strSQL = "delete from tblRCJobPostings where JobID in (" + idList + ");";
                RecruitVietnam obvoVio = new RecruitVietnam();
                obvoVio.ConnectionString = connectionString;
                obvoVio.ExecuteSQL(strSQL);
                // Reloading from index 0 recounts the total after the delete.
                this.ShowResult(0, ddlStatus.SelectedValue);
            }
        }
        catch (Exception ex)
        {
            litError.Text = ex.Message;
        }
    }
    protected void ddlStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A status change restarts at index 0, which recounts for the new filter.
        this.ShowResult(0, ddlStatus.SelectedValue);
    }
}
