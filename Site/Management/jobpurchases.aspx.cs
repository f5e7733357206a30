/*
 * Lists sales packages in a paged grid filtered by paid status from radio buttons, with print,
 * sort, bulk delete and status updates, for sessions that hold an admin user id. Paging follows
 * the jobs list: GetDataTable counts on the first page, literals keep the totals and current page
 * across postbacks, and Page_Load rebuilds the numbered links on each request.
 * GridView1_RowDataBound groups adjacent rows that share a package ID and shows the shared
 * columns, checkbox and status dropdown only on the first row of each group. Updates compare each
 * row's dropdown with a hidden stored status and send one batch of UPDATE statements.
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
 
public partial class Recruiters_jobpurchases : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["aduserid"] == null)
        {
            Response.Redirect("login.aspx");
        }

        // Set before any handler or data call reads it; the field is declared near the end of the
        // class.
        connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
        RegisterJavaScript();
        if (!IsPostBack)
        {
            this.ViewState["SortDirection"] = "ASC";
            // "2" is the ALL filter, so the first load lists every package at index 0.
            this.ShowResult("2", 0);
        }

        // Rebuilt on every request so the generated page links exist again when a click on one
        // posts back. The panel is cleared first, so the build ShowResult already did on first
        // load is replaced, not doubled.
        this.CreateNavigation(Convert.ToInt32(literalPages.Text), Convert.ToInt32(literalCurrentPage.Text), itemPerPage, pagePerSegment, panelNavigation);
    }

    private void RegisterJavaScript()
    {
        Common common = new Common();
        ClientScript.RegisterClientScriptBlock(this.GetType(), "openWindow" + GridView1.ID, common.CreateScriptForPrint(GridView1.ID));
        // Calls the registered print function with the grid ID and a 400 by 700 size; return false
        // stops the postback.
        hyperLinkPrint.Attributes.Add("onclick", "openWindow" + GridView1.ID + "('" + GridView1.ID + "',400,700);return false;");
    }
    /// <summary>
    /// Same link bar as the jobs list, but with 5-page groups. Page 7 falls in group 2, which shows
    /// pages 6 to 10 with Previous to 5 and, when there are more than 10 pages, Next to 11.
    /// </summary>
    private void CreateNavigation(int totalPages, int currentPage, int itemPerPage, int pagePerSegment, Panel panelLinks)
    {
        panelLinks.Controls.Clear();

        int firstIndex = 0;
        int lastIndex = 0;
        int segment = 0;
        // With 5 per group, page 5 divides evenly and stays in group 1 (pages 1–5). Page 6 gives
        // 1, then 2.
        segment = currentPage / pagePerSegment;

        if (totalPages > 1)
        {
            if (currentPage % pagePerSegment > 0)
            {
                segment = segment + 1;
            }

            // Group 2 gives first page 6 and last page 10, or totalPages when that is smaller.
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

            // True only past the first group; the target is the page just before this group.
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

            // j has run one past lastIndex, so Next opens the first page of the next group.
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

            // With 11 pages and the group 6–10, Next goes to 11, and since 11 is not below 11 no
            // Last link is added.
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

    private void linkButton_Click(object sender, EventArgs e)
    {
        LinkButton linkButton = (LinkButton)sender;
        int pageNumber = 0;
        // The page comes from the ID because First, Previous, Next and Last show words.
        pageNumber = Convert.ToInt32(linkButton.ID);

        literalCurrentPage.Text = pageNumber.ToString();
        int toPage = pageNumber * itemPerPage;

        if (toPage > Convert.ToInt32(literalTotal.Text))
        {
            toPage = Convert.ToInt32(literalTotal.Text);
        }
        literalRecords.Text = " - Display job: " + ((pageNumber - 1) * itemPerPage).ToString() + " -> " + toPage.ToString();

        string paidStatus = this.GetPaidStatus();
        // Uses the current filter; an index above 0 keeps the stored total.
        ShowResult(paidStatus , pageNumber - 1);
    }

    /// <summary>
    /// Returns ALL unless a radio button is checked. If both were checked, Paid wins because it is
    /// tested last.
    /// </summary>
    private string GetPaidStatus()
    {
        string paidStatus = "2";
        if (rdbUnPay.Checked)
        {
            paidStatus = "0";
        }
        if (rdbPaid.Checked)
        {
            paidStatus = "1";
        }
        return paidStatus;
    }
    private DataTable GetDataTable(string paidStatus, int firstRecord)
    {
        SqlServerProvider sqlServerProvider = new SqlServerProvider();
        sqlServerProvider.ConnectionString = connectionString;
        sqlServerProvider.ParameterCollection = new string[]{
            "@PaidStatus"
            , "@Total"
        };
        sqlServerProvider.ValueCollection = new string[]{
            paidStatus
            , "1"
        };
        sqlServerProvider.CommandText = "SPAllJobsPurchases";
        sqlServerProvider.CommandType = CommandType.StoredProcedure;

        if (firstRecord == 0)
        {
            literalCurrentPage.Text = "1";
            literalTotal.Text = sqlServerProvider.ExecuteScalar().ToString();
            this.ShowTotalPages(Convert.ToInt32(literalTotal.Text));
        }

        // Switches the same provider to the row query, keeping @PaidStatus.
        sqlServerProvider.ValueCollection[1] = "0";
        // Index 1 asks for 10 rows from offset 10.
        DataTable dataTable = sqlServerProvider.GetDataTable(firstRecord * itemPerPage, itemPerPage);

        return dataTable;
    }
    /// <summary>
    /// Loads all rows for the filter, sorts them in memory by column and direction, and returns
    /// only the requested page. Totals are left unchanged.
    /// </summary>
    private DataView GetDataView(string paidStatus, string columnName, string sortType, int firstRecord)
    {
        SqlServerProvider sqlServerProvider = new SqlServerProvider();
        sqlServerProvider.ConnectionString = connectionString;
        sqlServerProvider.CommandText = "SPAllJobsPurchases";
        sqlServerProvider.ParameterCollection = new string[]{
            "@PaidStatus"
            , "@Total"
        };
        sqlServerProvider.ValueCollection = new string[]{
            paidStatus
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
        // Rounds up: 21 records give 3 pages, 20 give 2.
        int totalPages = totalRecords / itemPerPage;
        if (totalRecords % itemPerPage != 0)
        {
            totalPages++;
        }
        literalPages.Text = totalPages.ToString();
    }
    /// <summary>
    /// Shows or hides the counters together with both action buttons. Their Enabled state is set in
    /// rdbPaid_CheckedChanged.
    /// </summary>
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
        btnUpdate.Visible = flag;
    }
    /// <summary>
    /// Binds one page for the filter. It shows "Package not found." and hides the counters when
    /// empty, or writes the range text otherwise, then rebuilds the links. Any exception shows up
    /// as its message.
    /// </summary>
    private void ShowResult(string  paidStatus, int firstRecord)
    {
        try
        {
            GridViewHelper gridViewHelper = new GridViewHelper();
            gridViewHelper.FillDataTableToGridView(this.GetDataTable(paidStatus, firstRecord), GridView1);
            if (GridView1.Rows.Count == 0)
            {
                litError.Text = "Package not found.";
                ShowHide(false);
            }
            else
            {
                ShowHide(true);
                litError.Text = "";
                int pageNumber = Convert.ToInt32(literalCurrentPage.Text);
                litError.Text = "";
                // Page 2 with 14 records starts at 11. Since 20 is not below 14, the range ends at
                // the total: "11-14 of 14".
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
    /// Sort path. It replaces the grid rows and message only; counters, range and links stay as
    /// they were.
    /// </summary>
    private void ShowResult(string paidStatus, string columnName, string sortType, int firstRecord)
    {
        try
        {
            GridViewHelper gridViewHelper = new GridViewHelper();

            gridViewHelper.FillDataViewToGridView(this.GetDataView(paidStatus, columnName, sortType, firstRecord), GridView1);

            if (GridView1.Rows.Count == 0)
            {
                litError.Text = "Package not found.";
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

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        //'0','1','2'
        //UnPay, Paid, ALL

        string paidStatus = this.GetPaidStatus();
        // Uses the stored direction and then flips it, so each click alternates ASC and DESC for
        // any column.
        this.ShowResult(paidStatus, e.SortExpression, this.ViewState["SortDirection"].ToString(), Convert.ToInt32(this.literalCurrentPage.Text) - 1);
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
    /// Returns checked package IDs from the second cell's text as a list ending in a comma. A row
    /// whose ID cell was blanked as a repeat, or whose text is not a long, adds nothing.
    /// </summary>
    private string GetSelectItem()
    {
        string selectItem = "";
        foreach (GridViewRow row in GridView1.Rows)
        {
            CheckBox checkbox = (CheckBox)row.FindControl("chkPackageID");
            if (checkbox.Checked)
            {
                long salesPackageId;
                if (long.TryParse(row.Cells[1].Text, out salesPackageId))
                {
                    selectItem = selectItem + salesPackageId.ToString() + ",";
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
                // Removes the trailing comma before the list goes inside IN (...).
                idList = idList.Substring(0, idList.Length - 1);
                strSQL = "delete from tblSalesPackage where SalesPackageID in (" + idList + ");";
                RecruitVietnam obvoVio = new RecruitVietnam();
                obvoVio.ConnectionString = connectionString;
                obvoVio.ExecuteSQL(strSQL);

                string paidStatus = this.GetPaidStatus();
                // Reloads index 0 under the current filter so the totals are recounted.
                this.ShowResult(paidStatus, 0);
            }
        }
        catch (Exception ex)
        {
            litError.Text = ex.Message;
        }
    }
    protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
    {
    }
    /// <summary>
    /// Builds one UPDATE per row whose dropdown differs from the stored status in hidden cell 11.
    /// The row also needs an ID in cell 1, and the dropdown, ID and cell 13 values must all parse.
    /// The statements are joined by semicolons and run in one call, and an empty string means no
    /// row changed.
    /// </summary>
    private string GetUpdateItem()
    {
        string updateItem = "";
        foreach (GridViewRow row in GridView1.Rows)
        {
            // The per-row status dropdown, found by ID inside each row.
            DropDownList dropDownList = (DropDownList)row.FindControl("ddlStatus");
            long paidStatus;
            long salesPackageId;
            long recruiterId;
            if (row.Cells[1].Text != "" && dropDownList.SelectedValue != row.Cells[11].Text
                && long.TryParse(dropDownList.SelectedValue, out paidStatus)
                && long.TryParse(row.Cells[1].Text, out salesPackageId)
                && long.TryParse(row.Cells[13].Text, out recruiterId))
            {
                updateItem += "Update tblSalesPackage set PaidDate=getdate(), PaidStatus = " + paidStatus.ToString() +
                " where SalesPackageID =" + salesPackageId.ToString() + "  and RecruiterID = " + recruiterId.ToString() + ";";
            }
        }
        return updateItem;
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            string updateItem = GetUpdateItem();
         
            // With no changed row, there is no database call and no reload.
            if (updateItem != "")
            {
                RecruitVietnam obvoVio = new RecruitVietnam();
                obvoVio.ConnectionString = connectionString;
                obvoVio.ExecuteSQL(updateItem);
                string paidStatus = this.GetPaidStatus();
                this.ShowResult(paidStatus, 0);
            }
        }
        catch (Exception ex)
        {
            litError.Text = ex.Message;
        }
    }
    private string connectionString = "";
    private int itemPerPage = 10;
    /// <summary>
    /// Five page links per group, against ten rows per page.
    /// </summary>
    private int pagePerSegment = 5;
    /// <summary>
    /// Holds the last package ID seen during one binding pass. Each request gets a new page
    /// instance, so this starts empty. Grouping works only when rows of one package arrive next to
    /// each other.
    /// </summary>
    private string packageID = "";
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        GridViewRow row = e.Row;
        if (row.RowType == DataControlRowType.DataRow)
        {
            DropDownList dropDownList = (DropDownList)row.Cells[9].FindControl("ddlStatus");
            CheckBox checkbox = (CheckBox)row.Cells[0].FindControl("chkPackageID");
            
            // On a package's first row, remember its ID and preset the dropdown to the stored
            // status in cell 11.
            if (packageID != row.Cells[1].Text)
            {
                packageID = row.Cells[1].Text;
                //Load Status           
                dropDownList.SelectedValue = row.Cells[11].Text;
            }
            else
            {
                // On a repeat row of the same package, blank the shared columns so the group reads
                // as one entry.
                row.Cells[1].Text =
                row.Cells[2].Text =
                row.Cells[3].Text =
                row.Cells[7].Text =
                row.Cells[8].Text =
                row.Cells[12].Text = "";
            }

            // Blanked rows lose their dropdown and checkbox, so only a package's first row can be
            // selected or updated.
            if (row.Cells[1].Text == "")
            {
                dropDownList.Visible = false;
                checkbox.Visible = false;
            }

            // Rows with status "1" (Paid) are locked: the dropdown and checkbox are disabled.
            if (row.Cells[11].Text == "1")
            {
                dropDownList.Enabled = false;
                checkbox.Enabled = false;
            }
        }
        // Runs for every row type, header included, so the status and cell 13 columns are hidden
        // throughout. GetUpdateItem still reads their text.
        row.Cells[11].Visible = false;
        row.Cells[13].Visible = false;
    }

    /// <summary>
    /// Reloads index 0 for the new filter. Under the Paid filter, delete and update are disabled.
    /// </summary>
    protected void rdbPaid_CheckedChanged(object sender, EventArgs e)
    {
        string paidStatus = this.GetPaidStatus();
        this.ShowResult(paidStatus,0);

        if (paidStatus == "1")
        {
            btnDelete.Enabled = btnUpdate.Enabled = false;
        }
        else
        {
            btnDelete.Enabled = btnUpdate.Enabled = true;
        }
    }
}
