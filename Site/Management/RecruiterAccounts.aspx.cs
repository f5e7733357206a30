/*
 * Lists recruiter accounts five per page for administrators, filtered by the activation drop-down
 * and a keyword, with numbered page links, column sorting, and bulk delete or activation toggle of
 * checked rows. Paging state lives in the literals literalTotal, literalPages and
 * literalCurrentPage, written when a page loads and read back on each postback to rebuild the
 * links. Every handler reloads through ShowResult with a zero-based page index, where index 0 also
 * recounts the matching rows. Sorting takes a separate path that loads all matching rows, sorts
 * them in memory and cuts one page without updating the paging literals.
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

using System.Drawing;
using System.Web.Configuration;


public partial class Management_RecruiterAccounts : System.Web.UI.Page
{
    private string connectionString = "";
    /// <summary>
    /// Rows per grid page; the page count, the row offsets and the record-range text all derive
    /// from it.
    /// </summary>
    private int itemPerPage = 5;
    private int pagePerSegment = 10;

    private void RegisterJavaScript()
    {
        Common common = new Common();
        ClientScript.RegisterClientScriptBlock(GetType(), "openWindow" + GridView1.ID, common.CreateScriptForPrint(GridView1.ID));

        btnPrint.Attributes.Add("onclick", "openWindow" + GridView1.ID + "('" + GridView1.ID + "',400,700);return false;");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["aduserid"] == null)
            Response.Redirect("login.aspx");

        connectionString = WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        RegisterJavaScript();
        if (!IsPostBack)
        {
            ViewState["SortDirection"] = "ASC";
            ShowResult(0, "2", "");
        }
        
        // Dynamically created link buttons must be recreated on every request, postbacks included,
        // or their Click events will not fire; the counts come from the literals saved in the
        // previous response.
        CreateNavigation(Convert.ToInt32(literalPages.Text), Convert.ToInt32(literalCurrentPage.Text), itemPerPage, pagePerSegment, panelNavigation);
    }

    // End page load
    // Create link button
    private void CreateNavigation(int totalPages, int currentPage, int itemPerPage, int pagePerSegment, Panel panelLinks)
    {
        // Example with 10 pages per segment: 23 pages and current page 14 give segment 2, links 11
        // to 20 with 14 highlighted, First to 1, Previous to 10, Next to 21 and Last to 23. With
        // one page or none the panel stays empty.
        panelLinks.Controls.Clear();
        int firstValue = 0;
        int lastValue = 0;
        int currentSegment = 0;

        if (totalPages > 1)
        {
            currentSegment = currentPage / pagePerSegment;

            // Rounds up, so page 20 stays in segment 2 while page 21 starts segment 3.
            if (currentPage % pagePerSegment > 0)
                currentSegment++;

            firstValue = pagePerSegment * (currentSegment - 1) + 1;

            if ((currentSegment * pagePerSegment) > totalPages)
            {
                lastValue = totalPages;
            }
            else
            {
                lastValue = currentSegment * pagePerSegment;
            }

            if (currentSegment > 1)
            {
                LinkButton newLink = new LinkButton();
                newLink.Text = "First";
                newLink.Click += new EventHandler(linkButton_Click);
                newLink.ID = "1";
                Label newLabel = new Label();
                newLabel.Text = "&nbsp; ";
                panelLinks.Controls.Add(newLink);
                panelLinks.Controls.Add(newLabel);
            }

            // Previous, like First, appears only from the second segment on, and jumps to the page
            // just before this segment.
            if (currentPage > pagePerSegment)
            {
                LinkButton newLink = new LinkButton();
                newLink.Text = "Previous";
                newLink.Click += new EventHandler(linkButton_Click);
                newLink.ID = (firstValue - 1).ToString();
                Label newLabel = new Label();
                newLabel.Text = "&nbsp; ";
                panelLinks.Controls.Add(newLink);
                panelLinks.Controls.Add(newLabel);
            }

            // Each button's ID is its page number, which linkButton_Click parses back; First,
            // Previous, Next and Last target pages outside this range, so no two IDs in the panel
            // collide.
            for (int i = firstValue; i <= lastValue; i++)
            {
                LinkButton newLink = new LinkButton();
                newLink.Text = i.ToString();
                newLink.ID = i.ToString();

                if (i == currentPage)
                    newLink.BackColor = Color.Aqua;

                newLink.Click += new EventHandler(linkButton_Click);
                Label newLabel = new Label();
                newLabel.Text = "&nbsp; ";
                panelLinks.Controls.Add(newLink);
                panelLinks.Controls.Add(newLabel);
            }

            if ((currentSegment * pagePerSegment) < totalPages)
            {
                LinkButton newLink = new LinkButton();
                newLink.Text = "Next";
                newLink.ID = (lastValue + 1).ToString();
                newLink.Click += new EventHandler(linkButton_Click);
                Label newLabel = new Label();
                newLabel.Text = "&nbsp; ";
                panelLinks.Controls.Add(newLink);
                panelLinks.Controls.Add(newLabel);
            }

            // Left out when the final page is the one Next already reaches, e.g. 21 pages in
            // segment 2.
            if ((currentSegment * pagePerSegment + 1) < totalPages)
            {
                LinkButton newLink = new LinkButton();
                newLink.Text = "Last";
                newLink.ID = totalPages.ToString();
                newLink.Click += new EventHandler(linkButton_Click);
                Label newLabel = new Label();
                newLabel.Text = "&nbsp;";
                panelLinks.Controls.Add(newLink);
                panelLinks.Controls.Add(newLabel);
            }



        }

    }
    // End creating link button
    private void linkButton_Click(object sender, EventArgs e)
    {
        //Get the LinkButton control that occurred the Click event
        LinkButton linkButton = (LinkButton)sender;

        int currentPage = 0;
        currentPage = Convert.ToInt32(linkButton.ID);

        //Display the page being visited using the Label control
        literalCurrentPage.Text = currentPage.ToString();

        // Upper end of the shown range, capped at the total: page 3 with 12 records gives 15, cut
        // to 12.
        int itemOfLastPage = currentPage * itemPerPage;

        if (itemOfLastPage > Convert.ToInt32(literalTotal.Text))
        {
            itemOfLastPage = Convert.ToInt32(literalTotal.Text);
        }

        literalRecords.Text = " - Display account: "
            + ((currentPage - 1) * itemPerPage)
            + " -> "
            + itemOfLastPage.ToString();

        // An empty keyword is passed as is; otherwise it is wrapped in % signs before reaching the
        // stored procedure.
        string keyword = txtKeyword.Text;
        if (keyword != "")
            keyword = "%" + keyword + "%";

        ShowResult(currentPage- 1, ddlActivate.SelectedValue, keyword);
    }

    private DataTable GetDataTable(int firstRecord, string type, string keyword)
    {
        SqlServerProvider obj = new SqlServerProvider();
        obj.ConnectionString = connectionString;

        obj.ParameterCollection = new string[] {"@Activate", "@Keyword", "@Total"};
        obj.ValueCollection = new string[] { type,  keyword, "1"};

        obj.CommandText = "SPAllRecruiterAccounts";
        obj.CommandType = CommandType.StoredProcedure;

        // Later pages reuse the total and page count left in the literals by the last request for
        // page 1, so changed data shows up in the counts only after such a request.
        if (firstRecord == 0)
        {
            literalCurrentPage.Text = "1";
            literalTotal.Text = obj.ExecuteScalar().ToString();
            ShowTotalPages(Convert.ToInt32(literalTotal.Text));
        }

        obj.ValueCollection[2] = "0";
        DataTable objData = obj.GetDataTable(firstRecord * itemPerPage, itemPerPage);
 
        return objData;
    }

    /// <summary>
    /// Loads every matching row, sorts in memory with a sort string of column name and direction,
    /// then lets GridViewHelper.PageOf cut the requested page; totals and literals stay untouched.
    /// </summary>
    private DataView GetDataView(string columnName, string sortType, int firstRecord, string type, string keyword)
    {
        SqlServerProvider obj = new SqlServerProvider();
        obj.ConnectionString = connectionString;

        obj.CommandText = "SPAllRecruiterAccounts";

        obj.ParameterCollection = new string[] { "@Activate", "@Keyword", "@Total" };
        obj.ValueCollection = new string[] { type, keyword, "0" };

        obj.CommandType = CommandType.StoredProcedure;

        DataTable objData = obj.GetDataTable();

        DataView dView = new DataView(objData);
        dView.Sort = columnName + " " + sortType;

        return GridViewHelper.PageOf(dView, firstRecord * itemPerPage, itemPerPage);
    }

    private void ShowTotalPages(int totalRecords)
    {
        // Ceiling division: 23 records give 4 full pages plus one for the remaining 3, so 5; zero
        // records give 0.
        int totalPages = totalRecords / itemPerPage;
        if (totalRecords % itemPerPage != 0)
            totalPages++;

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
    /// Fills the grid for one zero-based page index and refreshes the record-range text and page
    /// links; any exception, including a failed count or cast, ends up as the error message.
    /// </summary>
    private void ShowResult(int firstRecord, string type, string keyword)
    {
        try
        {
            GridViewHelper helper = new GridViewHelper();
            helper.FillDataTableToGridView(GetDataTable(firstRecord, type, keyword), GridView1);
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

                int currentPage = Convert.ToInt32(literalCurrentPage.Text);
                litError.Text = "";

                // Example: page 3 with 12 records starts at (3-1)*5+1 = 11; since 10+5 is not
                // below 12 the end is the total, giving " - Display account: 11-12 of 12".
                literalRecords.Text = " - Display account: " + ((currentPage - 1) * itemPerPage + 1).ToString() + "-";

                if ((currentPage - 1) * itemPerPage + itemPerPage < Convert.ToInt32(literalTotal.Text))
                {
                    literalRecords.Text += ((currentPage - 1) * itemPerPage + itemPerPage).ToString();
                }
                else
                {
                    literalRecords.Text += literalTotal.Text;
                }

                literalRecords.Text += " of " + literalTotal.Text;

            }
            // Rebuilt here because Page_Load drew the links for the page number before this
            // handler changed it.
            CreateNavigation(Convert.ToInt32(literalPages.Text), Convert.ToInt32(literalCurrentPage.Text), itemPerPage, pagePerSegment, panelNavigation);
        }
        catch (Exception ex)
        {
            litError.Text = ex.Message;
        }
    }

    /// <summary>
    /// Sorted variant: fills the same grid, but the paging literals, ShowHide and the page links
    /// stay as the last paged load left them.
    /// </summary>
    private void ShowResult(string columnName, string sortType, int firstRecord, string type, string keyword)
    {
        try
        {
            GridViewHelper helper = new GridViewHelper();
            helper.FillDataViewToGridView(GetDataView(columnName,sortType, firstRecord, type, keyword), GridView1);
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
        catch (Exception ex)
        {
            litError.Text = ex.Message;
        }
    }

    private void FillUrl(GridView GridView1)
    {
        // Every row's third cell must hold a HyperLink as its first control, or the cast throws
        // and the calling ShowResult shows the message.
        foreach (GridViewRow gr in GridView1.Rows)
        {
            HyperLink link = (HyperLink)gr.Cells[2].Controls[0];
            link.NavigateUrl = link.NavigateUrl;
        }
    }

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string keyword = txtKeyword.Text;
        if (keyword != "")
            keyword = "%" + keyword + "%";

        // The stored direction is used first and then flipped, so clicks alternate ASC and DESC
        // even across different columns; the current page index is kept.
        ShowResult(e.SortExpression, ViewState["SortDirection"].ToString(), Convert.ToInt32(literalCurrentPage.Text) - 1, ddlActivate.SelectedValue, keyword);
        if (ViewState["SortDirection"].ToString() == "ASC")
            ViewState["SortDirection"] = "DESC";
        else
            ViewState["SortDirection"] = "ASC";

    }

    /// <summary>
    /// Returns checked ids as "12,15," with a trailing comma that callers strip, or an empty string
    /// when nothing is checked; rows whose second cell is not a whole number are skipped.
    /// </summary>
    private string GetSelectItem()
    {
        string strSelect = "";
        foreach (GridViewRow gr in GridView1.Rows)
        {
            CheckBox chkID = (CheckBox)gr.FindControl("chkID");
            long id;
            if (chkID.Checked && long.TryParse(gr.Cells[1].Text, out id))
                strSelect = strSelect + id.ToString() + ",";
        }

        return strSelect;
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            String strSQL = "";
            String strCondition = GetSelectItem();
            if (strCondition != "")
            {
                strCondition = strCondition.Substring(0, strCondition.Length - 1);
                strSQL = "delete from tblRCAccounts where RecruiterID in (" + strCondition + ");";
                RecruitVietnam _obj = new RecruitVietnam();
                _obj.ConnectionString = connectionString;
                if (!_obj.ExecuteSQL(strSQL))
                {
                    litError.Text = _obj.ErrorMessage;
                    return;
                }

                string keyword = txtKeyword.Text;
                if (keyword != "")
                    keyword = "%" + keyword + "%";

                // Reloads from page index 0 so the total, page count and links reflect the removed
                // rows.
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
        // Filter "2" disables btnActivate; "0" labels it Activate and any other value Disactivate,
        // matching what btnActivate_Click writes.
        if (ddlActivate.SelectedValue != "2")
        {
            btnActivate.Enabled = true;
            if (ddlActivate.SelectedValue == "0")
                btnActivate.Text = "Activate";
            else
                btnActivate.Text = "Disactivate";
        }
        else
            btnActivate.Enabled = false;

        string keyword = txtKeyword.Text;
        if (keyword != "")
            keyword = "%" + keyword + "%";

        ShowResult(0, ddlActivate.SelectedValue, keyword);
    }
    protected void btnActivate_Click(object sender, EventArgs e)
    {
        try
        {
            String strSQL = "";
            String strCondition = GetSelectItem();
            if (strCondition != "")
            {
                strCondition = strCondition.Substring(0, strCondition.Length - 1);
                // Writes the opposite of the current filter: filter "1" sets Activate to 0,
                // anything else sets 1.
                strSQL = "Update tblRCAccounts set Activate =" + (ddlActivate.SelectedValue == "1" ? "0" : "1") + " where RecruiterID in (" + strCondition + ");";
                RecruitVietnam _obj = new RecruitVietnam();
                _obj.ConnectionString = connectionString;
                if (!_obj.ExecuteSQL(strSQL))
                {
                    litError.Text = _obj.ErrorMessage;
                    return;
                }

                string keyword = txtKeyword.Text;
                if (keyword != "")
                    keyword = "%" + keyword + "%";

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
        string keyword = txtKeyword.Text;
        if (keyword != "")
            keyword = "%" + keyword + "%";

        ShowResult(0, ddlActivate.SelectedValue, keyword);
    }
}
