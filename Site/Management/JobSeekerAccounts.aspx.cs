/*
 * Lists job seeker accounts in a grid, five rows per page, filtered by the ddlActivate value and
 * an optional keyword, and lets the user delete checked rows, change their activation or open the
 * grid in a client-side window. A request without a session user id is redirected away. Every
 * request rebuilds the page links before event handlers run, so the dynamic LinkButtons exist to
 * raise their Click events. Paging, filtering, search, delete and activation all go through
 * ShowResult, which fetches one page, refreshes the range text and redraws the links. Total rows,
 * total pages and current page are kept in literal controls across postbacks, and the sort
 * direction in ViewState.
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
using System.Drawing;

public partial class Management_JobSeekerAccounts : System.Web.UI.Page
{
    /// <summary>
    /// Filled from configuration in Page_Load on every request; empty until then, so data calls
    /// must come after Page_Load.
    /// </summary>
    string connectionString = "";
    /// <summary>
    /// Rows per page; used for the database offset (page index × 5), the page count and the record
    /// range text.
    /// </summary>
    int itemPerPage = 5;
    /// <summary>
    /// Number of page links in one block: pages 1 to 10 form the first block, 11 to 20 the second,
    /// and so on.
    /// </summary>
    int pagePerSegment = 10;

    private void RegisterJavaScript()
    {
        Common cm = new Common();
        ClientScript.RegisterClientScriptBlock(
            this.GetType(), "openWindow" + GridView1.ID,
            cm.CreateScriptForPrint(GridView1.ID));

        // The onclick calls the function named openWindow plus the grid ID, so it relies on the
        // script block registered above under that key; returning false keeps the button from
        // posting back.
        btnPrint.Attributes.Add("onclick",
            "openWindow" + GridView1.ID + "('" + GridView1.ID + "',400,700);return false;");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with only a URL ends the current response, so nothing below runs for a
        // request without a session user id.
        if (Session["aduserid"] == null)
            Response.Redirect("login.aspx");

        connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;

        RegisterJavaScript();
       
        if (!IsPostBack)
        {
            // Sorting reads this value and flips it after each sort, so the first sort is
            // ascending.
            ViewState["SortDirection"] = "ASC";
            // First load shows page one with filter value 2, the value for which the activate
            // button is disabled, and no keyword.
            ShowResult(0, "2", "");
        }

        // Runs on every request, postbacks included, so the page LinkButtons are re-created with
        // the same IDs before event handling and their Click events can fire; the counts come from
        // the literals filled on an earlier request.
        CreateNavigation(Convert.ToInt32(literalPages.Text),
                        Convert.ToInt32(literalCurrentPage.Text),
                        itemPerPage, pagePerSegment, panelNavigation);
    }

    #region " Navigation "

    /// <summary>
    /// Create Navigation Links
    /// </summary>
    private void CreateNavigation(int totalPages, int currentPage, int itemPerPage, int pagePerSegment, Panel panelLinks)
    {
        // Clearing matters because ShowResult calls this again after Page_Load has already built
        // the links in the same request.
        panelLinks.Controls.Clear();

        int firstPage = 0;
        int lastPage = 0;
        int arrangeNum = 0;

        if (totalPages > 1)
        {
            // arrangeNum is the 1-based block holding currentPage: for page 13, 13/10 = 1 with
            // remainder 3, so it becomes 2, giving firstPage 11 and lastPage 20, or totalPages if
            // smaller. For page 10 the remainder is 0, giving block 1 and pages 1 to 10.
            arrangeNum = currentPage / pagePerSegment;
            if ((currentPage % pagePerSegment) > 0) arrangeNum++;
            firstPage = pagePerSegment * (arrangeNum - 1) + 1;

            if ((arrangeNum * pagePerSegment) > totalPages)
                lastPage = totalPages;
            else
                lastPage = arrangeNum * pagePerSegment;

            // First appears only beyond the first block.
            if (arrangeNum > 1)
            {
                LinkButton linkButton = new LinkButton();
                linkButton.Text = "First";
                linkButton.Click += new EventHandler(linkButton_Click);
                linkButton.ID = "1";

                Label label = new Label();
                label.Text = "&nbsp; ";

                panelLinks.Controls.Add(linkButton);
                panelLinks.Controls.Add(label);
            }
            // Previous jumps to the last page of the preceding block; for page 13 its ID is 10.
            if (currentPage > pagePerSegment)
            {
                LinkButton linkButton = new LinkButton();
                linkButton.Text = "Previous";
                linkButton.Click += new EventHandler(linkButton_Click);
                linkButton.ID = (firstPage - 1).ToString();

                Label label = new Label();
                label.Text = "&nbsp; ";

                panelLinks.Controls.Add(linkButton);
                panelLinks.Controls.Add(label);
            }

            // Each link's ID is its page number, which linkButton_Click parses to find the target
            // page; the current page is highlighted.
            for (int i = firstPage; i <= lastPage; i++)
            {
                LinkButton linkButton = new LinkButton();
                linkButton.Text = i.ToString();
                linkButton.ID = i.ToString();
                if (i == currentPage)
                    linkButton.BackColor = Color.Aqua;
                linkButton.Click += new EventHandler(linkButton_Click);

                Label label = new Label();
                label.Text = "&nbsp; ";
                panelLinks.Controls.Add(linkButton);
                panelLinks.Controls.Add(label);

            }

            // Next appears when a later block exists and points to its first page, e.g. 21 when
            // lastPage is 20 and totalPages is 25.
            if ((arrangeNum * pagePerSegment) < totalPages)
            {
                LinkButton linkButton = new LinkButton();
                linkButton.Text = "Next";
                linkButton.ID = (lastPage + 1).ToString();
                linkButton.Click += new EventHandler(linkButton_Click);

                Label label = new Label();
                label.Text = "&nbsp; ";

                panelLinks.Controls.Add(linkButton);
                panelLinks.Controls.Add(label);
            }

            // Last needs at least two pages past the block end: with block end 20 it shows for 22
            // pages or more, while with 21 pages only Next is offered.
            if ((arrangeNum * pagePerSegment) + 1 < totalPages)
            {
                LinkButton linkButton = new LinkButton();
                linkButton.Text = "Last";
                linkButton.ID = totalPages.ToString();
                linkButton.Click += new EventHandler(linkButton_Click);

                Label label = new Label();
                label.Text = "&nbsp;";

                panelLinks.Controls.Add(linkButton);
                panelLinks.Controls.Add(label);
            }
        }
    }

    private void linkButton_Click(object sender, EventArgs e)
    {
        // The sender's ID is the target page number set in CreateNavigation.
        LinkButton linkButton = (LinkButton)sender;
        int pageNum = 0;
        pageNum = Convert.ToInt32(linkButton.ID);
        literalCurrentPage.Text = pageNum.ToString();
        // Caps the upper end at the total row count: page 3 with 12 rows gives 12 rather than 15.
        int ToRecord = pageNum * itemPerPage;
        if (ToRecord > Convert.ToInt32(literalTotal.Text))
            ToRecord = Convert.ToInt32(literalTotal.Text);
        literalRecords.Text = " - Display account: "
                + ((pageNum - 1) * itemPerPage).ToString()
                + " -> "
                 + ToRecord.ToString();

        //get search text
        string keyword = txtKeyword.Text;
        // A non-empty keyword is wrapped in % wildcards; an empty keyword is passed unchanged.
        if (keyword != "") keyword = "%" + keyword + "%";
        // ShowResult takes a zero-based page index, hence pageNum - 1; a nonzero index skips the
        // total recount in GetDataTable.
        ShowResult((pageNum - 1), ddlActivate.SelectedValue, keyword);
    }
    #endregion

    #region " Data " 

    /// <summary>
    /// Get DataTable From Database
    /// </summary>
    private DataTable GetDataTable(int firstRecord, string type, string keyword)
    {
        SqlServerProvider sql = new SqlServerProvider();
        sql.ConnectionString = connectionString;
        // One procedure serves both queries: @Total is "1" for the count and is set to "0" before
        // fetching rows.
        sql.ParameterCollection = new string[] { "@Activate", "@Keyword", "@Total" };
        sql.ValueCollection = new string[] { type, keyword, "1" };
        sql.CommandText = "SPAllJobSeekerAccounts";
        sql.CommandType = CommandType.StoredProcedure;
        // firstRecord is a zero-based page index, not a row number. Only at index 0 is the total
        // recounted, the current page reset to 1 and the page count recalculated; other pages use
        // the total kept in literalTotal from an earlier request.
        if (firstRecord == 0)
        {
            literalCurrentPage.Text = "1";
            literalTotal.Text = sql.ExecuteScalar().ToString();
            ShowTotalPages(Convert.ToInt32(literalTotal.Text));
        }
        sql.ValueCollection[2] = "0";
        // Fetches itemPerPage rows starting at firstRecord × itemPerPage; page index 2 starts at
        // offset 10 and takes five rows.
        DataTable dt = sql.GetDataTable(firstRecord * itemPerPage, itemPerPage);
        return dt;
    }

    /// <summary>
    /// Get DataView From Database
    /// </summary>
    private DataView GetDataView(string columnName, string sortType, int firstRecord, string type, string keyword)
    {
        SqlServerProvider sql = new SqlServerProvider();
        sql.ConnectionString = connectionString;
        sql.CommandText = "SPAllJobSeekerAccounts";
        sql.ParameterCollection = new string[] { "@Activate", "@Keyword", "@Total" };
        sql.ValueCollection = new string[] { type, keyword, "0" };
        sql.CommandType = CommandType.StoredProcedure;

        // Unlike GetDataTable, no row range is given here: all matching rows are loaded and sorted
        // in memory before being handed to GridViewHelper.PageOf with the page's offset and size.
        DataTable dt = sql.GetDataTable();
        DataView dv = new DataView(dt);
        // columnName comes from the grid's SortExpression and sortType is ASC or DESC from
        // ViewState.
        dv.Sort = columnName + " " + sortType;
        return GridViewHelper.PageOf(dv, firstRecord * itemPerPage, itemPerPage);
    }
    #endregion

    #region " Show Data "
    private void ShowTotalPages(int totalRecords)
    {
        // Rounds up: 12 rows give 12/5 = 2, plus 1 for the remainder, so 3 pages; 0 rows give 0
        // pages, and CreateNavigation draws no links for fewer than 2 pages.
        int totalPages = totalRecords / itemPerPage;
        if (totalRecords % itemPerPage != 0) totalPages += 1;
        literalPages.Text = totalPages.ToString();
    }

    private void ShowHide(bool flag)
    {
        // Hides the counters and the delete button when the grid is empty, so there is nothing to
        // delete.
        literalTotal.Visible = flag;
        literalCurrentPage.Visible = flag;
        literalOfText.Visible = flag;
        literalPageText.Visible = flag;
        literalTotalText.Visible = flag;
        literalRecords.Visible = flag;
        literalPages.Visible = flag;
        btnDelete.Visible = flag;
    }

    private void ShowResult(int firstRecord, string type, string keyword)
    {
        try
        {
            GridViewHelper gvdHelper = new GridViewHelper();
            // On a first-page call GetDataTable also updates literalCurrentPage, literalTotal and
            // literalPages, which the range text below reads.
            gvdHelper.FillDataTableToGridView(GetDataTable(firstRecord, type, keyword), GridView1);
            FillUrl(GridView1);
            if (GridView1.Rows.Count == 0)
            {
                litError.Text = "Account not found.";
                ShowHide(false);
            }
            else
            {
                ShowHide(true);
                litError.Text = "";
                //show Records
                int pageNum = Convert.ToInt32(literalCurrentPage.Text);

                litError.Text = "";
                // Range text example: page 3 of 12 rows gives start 11 and end min(15, 12) = 12,
                // so " - Display account: 11-12 of 12".
                literalRecords.Text = " - Display account: " + (((pageNum - 1) * itemPerPage) + 1).ToString() + "-";
                
                if (((pageNum - 1) * itemPerPage + itemPerPage) < Convert.ToInt32(literalTotal.Text))
                    literalRecords.Text +=  ((pageNum - 1) * itemPerPage + itemPerPage).ToString();
                else
                    literalRecords.Text += literalTotal.Text;
                literalRecords.Text += " of " + literalTotal.Text;
            }
            // Redraws the links so the block and highlight follow the page just shown.
            CreateNavigation(Convert.ToInt32(literalPages.Text),
                            Convert.ToInt32(literalCurrentPage.Text),
                            itemPerPage, pagePerSegment, panelNavigation);
        }
        catch (Exception e)
        {
            // Any failure, database errors included, is shown in litError instead of propagating.
            litError.Text = e.Message;
        }
    }

    private void ShowResult(string columnName, string sortType, int firstRecord, string type, string keyword)
    {
        try
        {
            GridViewHelper gvdHelper = new GridViewHelper();
            // This sorting path leaves the totals, range text and page links as they were.
            gvdHelper.FillDataViewToGridView(GetDataView(columnName, sortType, firstRecord, type, keyword), GridView1);
            FillUrl(GridView1);
            if (GridView1.Rows.Count == 0)
            {
                litError.Text = "Account not found.";
            }
            else
            {
                litError.Text = "";
            }
        }
        catch (Exception e)
        {
            litError.Text = e.Message;
        }
    }
    #endregion

    private void FillUrl(GridView GridView1)
    {
        foreach (GridViewRow r in GridView1.Rows)
        {
            HyperLink ha = ((HyperLink)(r.Cells[2].Controls[0]));
            ha.NavigateUrl = ha.NavigateUrl;
        }
    }

    /// <summary>
    /// Sorting Event
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        //get search text
        string keyword = txtKeyword.Text;
        if (keyword != "") keyword = "%" + keyword + "%";

        // The current page is kept while sorting; the stored direction is used and then flipped,
        // and one direction is shared by all columns.
        ShowResult(e.SortExpression, ViewState["SortDirection"].ToString(), Convert.ToInt32(literalCurrentPage.Text) - 1, ddlActivate.SelectedValue, keyword);

        if (ViewState["SortDirection"].ToString() == "ASC")
            ViewState["SortDirection"] = "DESC";
        else
            ViewState["SortDirection"] = "ASC";
    }

    /// <summary>
    /// get Selection Item
    /// </summary>
    private string GetSelectItem()
    {
        string results = "";
        foreach (GridViewRow r in GridView1.Rows)
        {
            CheckBox chkID = ((CheckBox)(r.FindControl("chkID")));
            if (chkID.Checked)
            {
                // The user ID is read from the hyperlink text in the second cell; only values that
                // parse as a long are kept.
                string userID = ((HyperLink)(r.Cells[1].Controls[0])).Text;
                long number;
                if (long.TryParse(userID, out number))
                    results += userID + ",";
            }
        }
        // Returns IDs each followed by a comma, e.g. "4,9,", or an empty string when nothing valid
        // is checked; callers strip the final comma.
        return results;
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            string strSQL = "";
            string strIDList = GetSelectItem();
            // With nothing selected the handler does nothing, not even a refresh.
            if (strIDList != "")
            {
                // Drops the trailing comma: "4,9," becomes "4,9".
                strIDList = strIDList.Substring(0, strIDList.Length - 1);
                //delete
                strSQL = "delete from tblJSAccounts where UserID in ("
                       + strIDList + ");";
                //process
                RecruitVietnam rcvDb = new RecruitVietnam();
                rcvDb.ConnectionString = connectionString;
                // On failure the error text from rcvDb is shown and the grid is left as it was.
                if (!rcvDb.ExecuteSQL(strSQL))
                {
                    litError.Text = rcvDb.ErrorMessage;
                    return;
                }

                //show result
                //get search text
                string keyword = txtKeyword.Text;
                if (keyword != "") keyword = "%" + keyword + "%";
                // Reloads from page one so totals and page counts are recounted after rows are
                // removed.
                ShowResult(0, ddlActivate.SelectedValue, keyword);
            }
        }
        catch (Exception ex)
        {
            litError.Text = ex.Message;
        }
    }
    protected void ddlActivate_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Value 2 disables the activate button; value 0 labels it Activate and any other value
        // Disactivate.
        if (ddlActivate.SelectedValue != "2")
        {
            btnActivate.Enabled = true;
            if (ddlActivate.SelectedValue == "0")
            {
                btnActivate.Text = "Activate";
            }
            else
            {
                btnActivate.Text = "Disactivate";
            }
        }
        else btnActivate.Enabled = false;

        //show result
        //get search text
        string keyword = txtKeyword.Text;
        if (keyword != "") keyword = "%" + keyword + "%";
        // A new filter restarts at page one with a fresh count.
        ShowResult(0, ddlActivate.SelectedValue, keyword);
    }
    protected void btnActivate_Click(object sender, EventArgs e)
    {
        try
        {
            string strSQL = "";
            string strIDList = GetSelectItem();
            // The written Activate value flips the filter: filter 1 writes 0, any other filter
            // writes 1; the list then reloads from page one.
            if (strIDList != "")
            {
                strIDList = strIDList.Substring(0, strIDList.Length - 1);
                //update
                strSQL = "Update tblJSAccounts set Activate ="
                       +((ddlActivate.SelectedValue=="1")?"0":"1")
                       + " where UserID in ("
                       + strIDList + ");";
                //process
                RecruitVietnam rcvDb = new RecruitVietnam();
                rcvDb.ConnectionString = connectionString;
                if (!rcvDb.ExecuteSQL(strSQL))
                {
                    litError.Text = rcvDb.ErrorMessage;
                    return;
                }

                //show result
                //get search text
                string keyword = txtKeyword.Text;
                if (keyword != "") keyword = "%" + keyword + "%";
                ShowResult(0, ddlActivate.SelectedValue, keyword);
            }
        }
        catch (Exception ex)
        {
            litError.Text = ex.Message;
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        //show result
        //get search text
        string keyword = txtKeyword.Text;
        if (keyword != "") keyword = "%" + keyword + "%";
        // Search starts at page one so the count is refreshed for the new keyword.
        ShowResult(0, ddlActivate.SelectedValue, keyword);
    }
}
