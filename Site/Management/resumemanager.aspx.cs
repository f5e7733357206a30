/*
 * Lists resumes for a session that holds an admin id, filtered by the province, job category and
 * availability lists, and shows 15 rows per grid page with numbered page links in groups of 5.
 * Paging state lives in literal controls across postbacks: literalTotal holds the row count,
 * literalPages the page count and literalCurrentPage the 1-based current page. Filter changes and
 * deletion call ShowResult with index 0, which reruns the count and returns to page 1, while page
 * links pass a zero-based page index. Sorting fetches the whole result, sorts it in a DataView and
 * slices out the current page, toggling the direction kept in ViewState.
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
using System.Web.Profile;
public partial class Management_resumemanager : System.Web.UI.Page
{
    /// <summary>
    /// Set from the "RecruitVietnam" connection string in Page_Load, which runs before the event
    /// handlers that query.
    /// </summary>
    private string connectionString = "";
    /// <summary>
    /// Rows per page, used for the row offset, the page count and the displayed row range.
    /// </summary>
    private int itemPerPage = 15;
    /// <summary>
    /// Page links per navigation group; with 5, pages 1-5 are group 1 and 6-10 group 2.
    /// </summary>
    private int pagePerSegment = 5;
    private void RegisterJavaScript()
    {
        Common cm = new Common();
        // The print button calls the script function registered here, named "openWindow" plus the
        // grid ID, and returns false so the click does not post back.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "openWindow" + GridView1.ID, cm.CreateScriptForPrint(GridView1.ID));
        btnPrint.Attributes.Add("onclick", "openWindow" + GridView1.ID + "('" + GridView1.ID + "',400,700);return false;");
    }
    private void LoadDataForDropDownList()
    {
        DropDownListHelper dl = new DropDownListHelper();
        Common cm = new Common(connectionString);
        // The batch returns two tables, and cols, ids and dls follow the same order: table 0 fills
        // ddlCategory and table 1 ddlProvince.
        DataSet ds = cm.GetDataSet("select * from tblJobCategories; select * from tblProvinces");
        String[] cols = { "JobCategoryName", "ProvinceName" };
        String[] ids = { "JobCategoryID", "ProvinceID" };
        DropDownList[] dls ={ ddlCategory, ddlProvince };
        dl.FillDataTableToDropDownList(ds, dls, cols, ids, new String[] { "", "" });
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["aduserid"] == null)
        {
            Response.Redirect("login.aspx");
        }
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        RegisterJavaScript();
        if (!IsPostBack)
        {
            LoadDataForDropDownList();
            // GridView1_Sorting sorts with this stored direction and then flips it, so the first
            // sort is ascending.
            this.ViewState["SortDirection"] = "ASC";
            ShowResult(0, ddlProvince.SelectedValue, ddlCategory.SelectedValue, ddlAvailability.SelectedValue);
        }
        // Runs on every request, postbacks included, so the dynamically created page LinkButtons
        // exist again with the same IDs and their Click events can be raised.
        CreateNavigation(Convert.ToInt32(literalPages.Text), Convert.ToInt32(literalCurrentPage.Text), itemPerPage, pagePerSegment, panelNavigation);
    }
    //Tao phan phan trang
    private void CreateNavigation(int totalPages, int currentPage, int itemPerPage, int pagePerSegment, Panel panelLinks)
    {
        // Removes earlier links so that repeated calls within a request do not add duplicates.
        panelLinks.Controls.Clear();
        int start = 0;
        int end = 0;
        int segment = 0;
        // With zero or one page no links are drawn.
        if (totalPages > 1)
        {
            // segment is the 1-based ceiling of currentPage / pagePerSegment; page 7 gives 7/5 = 1
            // with remainder 2, so segment 2, start 6 and end the smaller of 10 and totalPages.
            segment = currentPage / pagePerSegment;
            if (currentPage % pagePerSegment > 0)
                segment++;
            start = pagePerSegment * (segment - 1) + 1;
            if (segment * pagePerSegment > totalPages) end = totalPages;
            else end = segment * pagePerSegment;
            // Each link's ID is the page it targets, because linkButton_Click reads the page
            // number from the ID.
            if (segment > 1)
            {
                LinkButton l = new LinkButton();
                l.Text = "First";
                l.Click += new EventHandler(linkButton_Click);
                l.ID = "1";
                Label lbl = new Label();
                lbl.Text = "&nbsp; ";
                panelLinks.Controls.Add(l);
                panelLinks.Controls.Add(lbl);
            }
            if (currentPage > pagePerSegment)
            {
                LinkButton l = new LinkButton();
                l.Text = "Previous";
                l.Click += new EventHandler(linkButton_Click);
                // Targets the last page of the previous group; start 6 gives page 5.
                l.ID = (start - 1).ToString();
                Label lbl = new Label();
                lbl.Text = "&nbsp; ";
                panelLinks.Controls.Add(l);
                panelLinks.Controls.Add(lbl);
            }
            int i = 0;
            for (i = start; i <= end; i++)
            {
                LinkButton l = new LinkButton();
                l.Text = i.ToString();
                l.ID = i.ToString();
                if (i == currentPage) l.BackColor = System.Drawing.Color.Aqua;
                l.Click += new EventHandler(linkButton_Click);
                Label lbl = new Label();
                lbl.Text = "&nbsp; ";
                panelLinks.Controls.Add(l);
                panelLinks.Controls.Add(lbl);
            }
            // After the loop i is end + 1, the first page of the next group; with 12 pages on
            // group 2, Next targets page 11.
            if (segment * pagePerSegment < totalPages)
            {
                LinkButton l = new LinkButton();
                l.Text = "Next";
                l.ID = i.ToString();
                l.Click += new EventHandler(linkButton_Click);
                Label lbl = new Label();
                lbl.Text = "&nbsp; ";
                panelLinks.Controls.Add(l);
                panelLinks.Controls.Add(lbl);
            }
            // Shown only when at least two pages lie past this group; 12 pages on group 2 gives 11
            // < 12 and a Last link to 12, while 11 pages gives none.
            if (segment * pagePerSegment + 1 < totalPages)
            {
                LinkButton l = new LinkButton();
                l.Text = "Last";
                l.ID = totalPages.ToString();
                l.Click += new EventHandler(linkButton_Click);
                Label lbl = new Label();
                lbl.Text = "&nbsp;";
                panelLinks.Controls.Add(l);
                panelLinks.Controls.Add(lbl);
            }
        }
    }
    private void linkButton_Click(object sender, EventArgs e)
    {
        LinkButton l = (LinkButton)sender;
        int currentPage = 0;
        // Converts the clicked link's ID back to a 1-based page number.
        currentPage = Convert.ToInt32(l.ID);
        literalCurrentPage.Text = currentPage.ToString();
        int end = currentPage * itemPerPage;
        if (end > Convert.ToInt32(literalTotal.Text)) end = Convert.ToInt32(literalTotal.Text);
        // ShowResult replaces this text whenever the page has rows.
        literalRecords.Text = " - Display account: " + (currentPage - 1) * itemPerPage + " -> " + end.ToString();
        // Page 1 passes index 0, so the count is rerun; later pages reuse the stored totals.
        ShowResult(currentPage - 1, ddlProvince.SelectedValue, ddlCategory.SelectedValue, ddlAvailability.SelectedValue);
    }
    //Tao table
    private DataTable GetDataTable(int firstRecord, String province, String category, String availability)
    {
        SqlServerProvider sql = new SqlServerProvider();
        sql.ConnectionString = connectionString;
        // The procedure runs twice: with @Total "1" it returns the row count through
        // ExecuteScalar, then with "0" it returns rows.
        sql.ParameterCollection = new String[] { "@ProvinceID", "@CategoryID", "@Availability", "@Total" };
        sql.ValueCollection = new String[] { province, category, availability, "1" };
        sql.CommandText = "SPViewAllResumes";
        sql.CommandType = CommandType.StoredProcedure;
        DataTable dtb;
        // Lay tong so rows cua bang
        if (firstRecord == 0)
        {
            literalCurrentPage.Text = "1";
            literalTotal.Text = sql.ExecuteScalar().ToString();
            ShowTotalPages(Convert.ToInt32(literalTotal.Text));
        }
        //Lay bang du lieu
        sql.ValueCollection[3] = "0";
        // Gets the start row firstRecord * itemPerPage and the count itemPerPage; index 2 gives 30
        // and 15.
        dtb = sql.GetDataTable(firstRecord * itemPerPage, itemPerPage);
        return dtb;
    }
    //Tao view
    private DataView GetDataView(String columnName, String sortType, int firstRecord, String province, String category, String availability)
    {
        SqlServerProvider sql = new SqlServerProvider();
        sql.ConnectionString = connectionString;
        sql.CommandText = "SPViewAllResumes";
        sql.ParameterCollection = new String[] { "@ProvinceID", "@CategoryID", "@Availability", "@Total" };
        sql.ValueCollection = new String[] { province, category, availability, "0" };
        sql.CommandType = CommandType.StoredProcedure;
        // No paging arguments here: every matching row is fetched, sorted in memory, and the page
        // is cut out by PageOf.
        DataTable resume = sql.GetDataTable();
        DataView dv = new DataView(resume);
        dv.Sort = columnName + " " + sortType;
        return GridViewHelper.PageOf(dv, firstRecord * itemPerPage, itemPerPage);
    }
    //Tinh tong so trang hien thi ra
    private void ShowTotalPages(int totalRecords)
    {
        // Ceiling division: 31 rows give 31/15 = 2, remainder 1, so 3 pages; 0 rows give 0 pages.
        int pages = totalRecords / itemPerPage;
        if (totalRecords % itemPerPage != 0) pages++;
        literalPages.Text = pages.ToString();
    }
    private void ShowHide(bool flag)
    {
        // The paging labels and the delete button are shown or hidden together.
        literalTotal.Visible = flag;
        literalCurrentPage.Visible = flag;
        literalOfText.Visible = flag;
        literalPageText.Visible = flag;
        literalTotalText.Visible = flag;
        literalRecords.Visible = flag;
        literalPages.Visible = flag;
        btnDelete.Visible = flag;
    }
    //Tao gird
    private void ShowResult(int firstRecord, String province, String category, String availability)
    {
        try
        {
            GridViewHelper gr = new GridViewHelper();
            gr.FillDataTableToGridView(GetDataTable(firstRecord, province, category, availability), GridView1);
            if (GridView1.Rows.Count == 0)
            {
                litError.Text = "Resume not found.";
                ShowHide(false);
            }
            else
            {
                FillAvailable(GridView1);
                ShowHide(true);
                litError.Text = "";
                int currentPage = Convert.ToInt32(literalCurrentPage.Text);
                litError.Text = "";
                // Shows the 1-based row range; page 3 of 40 rows gives 31 to 40, since 45 is not
                // below 40, and reads "31-40 of 40".
                literalRecords.Text = " - Display Resume: " + ((currentPage - 1) * itemPerPage + 1).ToString() + "-";
                if (((currentPage - 1) * itemPerPage + itemPerPage) < Convert.ToInt32(literalTotal.Text))
                {
                    literalRecords.Text += ((currentPage - 1) * itemPerPage + itemPerPage).ToString();
                }
                else literalRecords.Text += literalTotal.Text;
                literalRecords.Text += " of " + literalTotal.Text;
            }
            // Rebuilt after the query because the count and current page may have just changed.
            CreateNavigation(Convert.ToInt32(literalPages.Text), Convert.ToInt32(literalCurrentPage.Text), itemPerPage, pagePerSegment, panelNavigation);
        }
        catch (Exception o)
        {
            litError.Text = o.Message;
        }
    }
    /// <summary>
    /// The sorted variant leaves the count, page literals and navigation untouched, so the current
    /// page is kept.
    /// </summary>
    private void ShowResult(String columnName, String sortType, int firstRecord, String province, String category, String availability)
    {
        try
        {
            GridViewHelper gr = new GridViewHelper();
            gr.FillDataViewToGridView(GetDataView(columnName, sortType, firstRecord, province, category, availability), GridView1);
            FillAvailable(GridView1);
            if (GridView1.Rows.Count == 0)
            {
                litError.Text = "Resume not found.";
            }
            else
            {
                litError.Text = "";
            }
        }
        catch (Exception o)
        {
            litError.Text = o.Message;
        }
    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // The current page index is kept, so sorting reorders all rows and then shows the same
        // page.
        ShowResult(e.SortExpression, this.ViewState["SortDirection"].ToString(), Convert.ToInt32(literalCurrentPage.Text) - 1, ddlProvince.SelectedValue, ddlCategory.SelectedValue, ddlAvailability.SelectedValue);
        //Doi chieu sap xep
        if (this.ViewState["SortDirection"].ToString() == "ASC") this.ViewState["SortDirection"] = "DESC";
        else this.ViewState["SortDirection"] = "ASC";
    }
    //Lay ten resume dc chon
    private String GetSelectItem()
    {
        String items = "";
        // Builds a comma-terminated list of the link text in the second cell of each checked row,
        // or returns "" when nothing is checked.
        foreach (GridViewRow row in GridView1.Rows)
        {
            CheckBox c = (CheckBox)row.FindControl("chkID");
            if (c.Checked == true)
            {
                HyperLink a = (HyperLink)row.Cells[1].Controls[0];
                items += (a.Text + ",");
            }
        }
        return items;
    }
    //Doi thoi gian cho den "ngay co the bat dau lam viec"
    private void FillAvailable(GridView GridView1)
    {
        try
        {
            string availability;
            foreach (GridViewRow row in GridView1.Rows)
            {
                // The sixth cell holds an availability code: 1 becomes "Within 1 month", 7 "After
                // 6 months", and any other n "(n-1)-n months", so 3 becomes "2-3 months".
                switch (row.Cells[5].Text)
                {
                    case "1":
                        {
                            availability = "Within 1 month";
                            break;
                        }
                    case "7":
                        {
                            availability = "After 6 months";
                            break;
                        }
                    default:
                        {

                            availability = (Convert.ToInt32(row.Cells[5].Text) - 1).ToString() + "-" + row.Cells[5].Text + " months";
                            break;
                        }
                }
                row.Cells[5].Text = availability;
            }
        }
        catch (Exception o)
        {
            // Text that is not a number throws in the default case; the message is shown and the
            // rows after it keep their raw codes.
            litError.Text = o.Message;
        }
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            String strSQL = "";
            String strIDList = GetSelectItem();
            // With no row checked nothing is deleted and the grid is not reloaded.
            if (strIDList != "")
            {
                // Drops the trailing comma left by GetSelectItem.
                strIDList = strIDList.Substring(0, strIDList.Length - 1);
                String[] idList = strIDList.Split(',');
                for (int k = 0; k < idList.Length; k++)
                    idList[k] = Convert.ToInt32(idList[k].Trim()).ToString();
                strIDList = String.Join(",", idList);
                strSQL = "delete from tblJSResumes where ResumeID in (" + strIDList + ");";
                RecruitVietnam rc = new RecruitVietnam();
                rc.ConnectionString = connectionString;
                rc.ExecuteSQL(strSQL);
                // Reloads from index 0 so the count, page count and links match the reduced
                // result.
                ShowResult(0, ddlProvince.SelectedValue, ddlCategory.SelectedValue, ddlAvailability.SelectedValue);
            }
        }
        catch (Exception o)
        {
            litError.Text = o.Message;
        }
    }
    //Hien thi thong tin khi chon availability
    protected void ddlAvailability_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A filter change starts again at page 1 with a fresh count, using the current values of
        // all three lists.
        ShowResult(0, ddlProvince.SelectedValue, ddlCategory.SelectedValue, ddlAvailability.SelectedValue);
    }
    //Hien thi thong tin khi chon khu vuc
    protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
    {
        ShowResult(0, ddlProvince.SelectedValue, ddlCategory.SelectedValue, ddlAvailability.SelectedValue);
    }
    //Hien thi thong tin khi chon nganh nghe
    protected void ddlCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        ShowResult(0, ddlProvince.SelectedValue, ddlCategory.SelectedValue, ddlAvailability.SelectedValue);
    }
}
