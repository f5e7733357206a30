/*
 * Runs a paged job search and shows the results in GridView1, taking the first set of criteria
 * from the page that cross-posted here and later criteria from this page's own controls. The
 * chosen handler copies the criteria into the private fields, and ShowResult passes them to stored
 * procedures through SqlServerProvider. It then writes the counters and rebuilds the page links in
 * panelNavigation. The result total, page count and current page number are kept in literals, and
 * the criteria are kept in hidden fields. Paging, sorting and searching postbacks read them back
 * from there instead of querying again for the count.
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

public partial class JobSeekers_jobresult : System.Web.UI.Page
{
    /// <summary>
    /// Search criteria shared by every handler for one request; each handler refills them before
    /// calling ShowResult, because fields do not survive between requests.
    /// </summary>
    private string keyWord = "";
    private string location = "";
    private string category = "0";
    private string industry = "0";
    private string province = "0";
    private string jobRange = "0";
    /// <summary>
    /// Rows per page; 15 stays in effect unless the previous page or the showMe hidden field
    /// supplies another number.
    /// </summary>
    private int itemPerPage = 15;
    /// <summary>
    /// Number of numbered page links shown together in one group of the navigation bar.
    /// </summary>
    private int pagePerSegment = 5;
    private string postedJob = "0";
    private string sortOrder = "JobTitle";

    private string connectionString = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // common use
        connectionString = System.Web.Configuration.
                            WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;

        // Registers the print popup script and wires btnPrint to it on every request, postbacks
        // included.
        RegisterJavaScript(GridView1);

        // PreviousPage is non-null only when another page posted or transferred to this one, so
        // this block runs once per arrival and not on this page's own postbacks.
        System.Web.UI.Page previousPage = this.PreviousPage;
        RegisterJavaScript();
        if (previousPage!=null)
        {
            // The source page is recognised by its Title. A title not listed here leaves the field
            // defaults, so the search runs with empty text and the "0" values.
            switch (previousPage.Title)
            {
                case "::Search for Jobs":
                    SearchCase(previousPage);
                    break;
                case "::RecruitVietnam":
                    HomeCase(previousPage);
                    break;
                case "::My Account-Saved Search":
                    SavedSearchCase(previousPage);
                    break;
            }
            // Page index 0 makes GetDataTable also count the matches and fill literalTotal and
            // literalPages.
            ShowResult(keyWord, location, category, industry, province, Convert.ToInt32(jobRange), Convert.ToInt32(postedJob),0);

            // Copies the criteria into this page's controls and hidden fields, so later postbacks
            // for paging and sorting can rebuild the same search.
            searchKeyword.Text = keyWord;
            workLocation.Text = location;
            jobCategory.SelectedValue = category;
            jobIndustry.Value = industry;
            jobProvince.Value = province;
            jobFrom.Value = jobRange;
            showMe.Value = itemPerPage.ToString();
            jobPosted.Value = postedJob;
            jobSort.Value = sortOrder;
        }

        if (!IsPostBack)
        {
            // Sets the starting direction that GridView1_Sorting reads and then flips.
            this.ViewState["SortDirection"] = "ASC";
            LoadDataForDropDownList();
        }
        // event handle
        else
        {
            // The page LinkButtons are created in code, so they must be rebuilt with the same IDs
            // on every postback before events fire. Without this, a click on a page number would
            // not reach linkButton_Click.
            CreateNavigation(Convert.ToInt32(literalPages.Text),Convert.ToInt32(literalCurrentPage.Text),itemPerPage,pagePerSegment,panelNavigation);
        }
    }

    private void LoadDataForDropDownList()
    {
        Common comm = new Common(connectionString);
        DataTable dtbl = comm.GetDataTable("select * from tblJobCategories");
        DropDownListHelper ddlh = new DropDownListHelper();
        // The fifth argument is the value to preselect: the category taken from the previous page,
        // or "0".
        ddlh.FillDataTableToDropDownList(dtbl, this.jobCategory, "JobCategoryName", "JobCategoryID",category);
    }

    private void SavedSearchCase(Page searchPage)
    {
        GridView gridView1 = (GridView)searchPage.FindControl("GridView1");
        // The row to read is chosen by the indexRow query-string value, as a zero-based index into
        // the saved-search grid's rows.
        GridViewRow row = gridView1.Rows[Convert.ToInt32(Request.QueryString.Get("indexRow"))];
        keyWord = row.Cells[2].Text;
        location = row.Cells[3].Text;
        category = row.Cells[4].Text;
        // Cell positions 2, 3, 4, 6 and 8 hold the keyword, location, category, industry and
        // province. Cells 5 and 7 are not read here.
        industry = row.Cells[6].Text;
        province = row.Cells[8].Text;
        // A GridView renders an empty cell as "&nbsp;", so that text means no location was saved.
        // The same applies to the keyword below.
        if (location == "&nbsp;")
        { 
            location = ""; 
        
        }
        if (keyWord == "&nbsp;") keyWord = "";
        // the cells hold HTML text: "R&D" is "R&amp;D"
        keyWord = HttpUtility.HtmlDecode(keyWord);
        location = HttpUtility.HtmlDecode(location);
        // A saved search stores no range, posting age or sort, so these go back to their defaults.
        jobRange = "0";
        postedJob = "0";
        sortOrder = "JobTitle";
    }

    private void About(Page searchPage)
    { 
        TextBox searchKeyword = (TextBox)searchPage.FindControl("searchKeyword");
        keyWord = searchKeyword.Text;

        TextBox workLocation = (TextBox)searchPage.FindControl("workLocation");
        location = workLocation.Text;

        DropDownList jobCategory = (DropDownList)searchPage.FindControl("jobCategory");
        category = jobCategory.SelectedValue;

        DropDownList jobIndustry = (DropDownList)searchPage.FindControl("jobIndustry");
        industry = jobIndustry.SelectedValue;

        DropDownList province = (DropDownList)searchPage.FindControl("province");
        this.province = province.SelectedValue;

        jobRange = "0";
        postedJob = "0";
        sortOrder = "JobTitle";
    }

    private void HomeCase(Page searchPage)
    {
        // The home page supplies only keyword, location and category; industry, province, range
        // and page size keep their field defaults.
        TextBox searchKeyword = (TextBox)searchPage.FindControl("searchKeyword");
        keyWord = searchKeyword.Text;

        TextBox workLocation = (TextBox)searchPage.FindControl("workLocation");
        location = workLocation.Text;

        DropDownList jobCategory = (DropDownList)searchPage.FindControl("jobCategory");
        category = jobCategory.SelectedValue;
    }

    private void SearchCase(Page searchPage)
    {
        TextBox searchKeyword = (TextBox)searchPage.FindControl("searchKeyword");
        keyWord = searchKeyword.Text;

        TextBox workLocation = (TextBox)searchPage.FindControl("workLocation");
        location = workLocation.Text;

        DropDownList jobCategory = (DropDownList)searchPage.FindControl("jobCategory");
        category = jobCategory.SelectedValue;

        DropDownList jobIndustry = (DropDownList)searchPage.FindControl("jobIndustry");
        industry = jobIndustry.SelectedValue;

        DropDownList province = (DropDownList)searchPage.FindControl("province");
        this.province = province.SelectedValue;

        DropDownList jobFrom = (DropDownList)searchPage.FindControl("jobFrom");
        jobRange = jobFrom.SelectedValue;

        DropDownList showMe = (DropDownList)searchPage.FindControl("showMe");
        // Page size comes from the search form here, so later paging uses the chosen number of
        // rows per page.
        itemPerPage = Convert.ToInt32(showMe.SelectedValue);

        DropDownList jobPosted = (DropDownList)searchPage.FindControl("jobPosted");
        postedJob = jobPosted.SelectedValue;

        DropDownList jobSort = (DropDownList)searchPage.FindControl("jobSort");
        sortOrder = jobSort.SelectedValue;
    }

    /// <summary>
    /// firstRecord is a zero-based page index, not a row offset; it is multiplied by itemPerPage
    /// before the query.
    /// </summary>
    private DataTable GetDataTable(string keyWord, string cityName, string jobCategory, string jobIndustry, string jobProvince, int viewable, int jobNoOfDate,int firstRecord)
    {
        SqlServerProvider spl = new SqlServerProvider();
        spl.ConnectionString = connectionString;

        spl.ParameterCollection = new string[] {"@keyWord","@workLocation","@jobCategory",
                                                 "@jobIndustry","@jobProvince","@viewable",
                                                 "@jobNumberOfDate"};
        // Keyword and location are wrapped in % wildcards for pattern matching. The location value
        // comes from the location field, not from the cityName parameter.
        spl.ValueCollection = new string[] {"%"+keyWord+"%","%"+location+"%",jobCategory, 
                                               jobIndustry, jobProvince,viewable.ToString(),
                                               jobNoOfDate.ToString()};

        spl.CommandType = CommandType.StoredProcedure;

        // The total is counted only for the first page. Later pages reuse the total and page count
        // already kept in literalTotal and literalPages.
        if (firstRecord == 0)
        {
            spl.CommandText = "SPTotalSearchJob";
            literalTotal.Text = (spl.ExecuteScalar()).ToString();
            ShowTotalPages(Convert.ToInt32(literalTotal.Text));
        }
        spl.CommandText = "SPSearchJob";
        // Example: page index 2 with 15 rows per page asks SPSearchJob for 15 rows starting at
        // offset 30.
        return spl.GetDataTable(firstRecord * itemPerPage, itemPerPage);
    }

    private void ShowTotalPages(int totalRecords)
    { 
        // Rounds up so a partial last page counts. For example, 31 records at 15 per page give 2
        // pages with a remainder of 1, so 3 pages.
        int totalPages = totalRecords/itemPerPage;
        if (totalRecords % itemPerPage != 0)
        {
            totalPages++;
        }
        literalPages.Text = totalPages.ToString();
    
    }

    private void CreateNavigation(int totalPages, int currentPage,int itemPerPage,int pagePerSegment, Panel panelLinks)
    {
        // Clears the panel first, so the links rebuilt on each postback and again after a search
        // are not added twice.
        panelLinks.Controls.Clear();
        int startIndex = 0;
        int endIndex = 0;
        int currentSegment = 0;
        if (totalPages > 1)
        {
            // Works out which group of pagePerSegment pages holds currentPage, using 1-based
            // groups. Example: 12 pages, current page 7, 5 per group gives 7/5 = 1 with a
            // remainder of 2, so group 2. That makes startIndex 6 and endIndex 10.
            currentSegment = currentPage / pagePerSegment;
            if ((currentPage % pagePerSegment)>0)
            {
                currentSegment++;
            }

            startIndex = (pagePerSegment*(currentSegment-1))+1;
            if (currentSegment*pagePerSegment>totalPages)
            {
                endIndex = totalPages;
            }
            else
            {
                endIndex = currentSegment * pagePerSegment;
            }

            LinkButton lb;
            Label spacer;
            // first and previous
            if (currentSegment > 1)
            {
                lb = new LinkButton();
				lb.Text = "First";
				lb.Click+=new EventHandler(linkButton_Click);
                lb.ID = "1";

				spacer = new Label();
				spacer.Text = "&nbsp; ";

				panelLinks.Controls.Add(lb);
				panelLinks.Controls.Add(spacer);
            }

			if (currentPage > pagePerSegment)
            {
				lb = new LinkButton();
				lb.Text = "Previous";
				lb.Click+=new EventHandler(linkButton_Click);
                lb.ID = (startIndex - 1).ToString();

				spacer = new Label();
				spacer.Text = "&nbsp; ";

				panelLinks.Controls.Add(lb);
				panelLinks.Controls.Add(spacer);

            
            }

			int count = 0;
			for (count = startIndex; count <= endIndex; count++)
			{
				lb = new LinkButton();
				lb.Text = count.ToString();
                lb.ID = count.ToString();
				// Only the current page's link gets a highlighted background; every number in the
				// group is clickable.
				if (count == currentPage)
					lb.BackColor = System.Drawing.Color.Aqua; 
				lb.Click+=new EventHandler(linkButton_Click);
				spacer = new Label();
				spacer.Text = "&nbsp; ";
				panelLinks.Controls.Add(lb);
				panelLinks.Controls.Add(spacer);
			}
			
            // next and last
            if ((currentSegment*pagePerSegment)<totalPages)
			{
				lb = new LinkButton();
				lb.Text = "Next";
                lb.ID = count.ToString();
				lb.Click+=new EventHandler(linkButton_Click);

				spacer = new Label();
				spacer.Text = "&nbsp; ";

				panelLinks.Controls.Add(lb);
				panelLinks.Controls.Add(spacer);
            }
			// Last appears only while the page after the current group is still below totalPages.
			// In the example, 11 < 12 holds, so it links to page 12.
			if ((currentSegment*pagePerSegment+1)<totalPages)
			{
				lb = new LinkButton();
				lb.Text = "Last";
                lb.ID = totalPages.ToString();
				lb.Click+=new EventHandler(linkButton_Click);
				spacer = new Label();
				spacer.Text = "&nbsp;";
				panelLinks.Controls.Add(lb);
				panelLinks.Controls.Add(spacer);
			}

		}
	}

    private void linkButton_Click(Object sender, EventArgs e)
    {
        // context search
        keyWord = searchKeyword.Text;
        location = workLocation.Text;
        category = jobCategory.SelectedValue;
        industry = jobIndustry.Value;
        province = jobProvince.Value;
        jobRange = jobFrom.Value;
        itemPerPage = Convert.ToInt32(showMe.Value);
        postedJob = jobPosted.Value;
        sortOrder = jobSort.Value;

        // link process
        LinkButton lb = (LinkButton)sender;
        int currentPage = Convert.ToInt32(lb.ID);

        literalCurrentPage.Text = currentPage.ToString();

        // The range written here is replaced by ShowResult when rows come back. For example, page
        // 2 of 31 records at 15 per page ends up showing "16-30 of 31".
        int lastRecord = currentPage * itemPerPage;
        if (lastRecord > Convert.ToInt32(literalTotal.Text))
        {
            lastRecord = Convert.ToInt32(literalTotal.Text);
        }
        literalRecords.Text = " - Display job: " + (((currentPage-1) * itemPerPage)) + " -> " + (lastRecord).ToString();
        // Passes the zero-based page index. Any page but the first skips the count query and keeps
        // the earlier totals.
        ShowResult(keyWord, location, category, industry, province, Convert.ToInt32(jobRange), Convert.ToInt32(postedJob), (currentPage - 1));
    }

    private DataView GetDataView(string keyWord, string cityName, string jobCategory, string jobIndustry, string jobProvince, int viewable, int jobNoOfDate, string columnName, string sortType, int firstRecord)
    {
        SqlServerProvider spl = new SqlServerProvider();
        spl.ConnectionString = connectionString;

        spl.ParameterCollection = new string[] {"@keyWord","@workLocation","@jobCategory",
                                                 "@jobIndustry","@jobProvince","@viewable",
                                                 "@jobNumberOfDate"};
        spl.ValueCollection = new string[] {"%"+keyWord+"%","%"+location+"%",jobCategory, 
                                               jobIndustry, jobProvince,viewable.ToString(),
                                               jobNoOfDate.ToString()};

        spl.CommandType = CommandType.StoredProcedure;
        spl.CommandText = "SPSearchJob";

        // Fetches every matching row with no paging at the procedure, sorts the rows in memory,
        // then cuts out one page.
        DataTable dt = spl.GetDataTable();

        DataView dtview = new DataView(dt);
        // The sort string is a column plus direction, for example "JobTitle ASC".
        dtview.Sort = columnName + " " + sortType;
        return GridViewHelper.PageOf(dtview, firstRecord * itemPerPage, itemPerPage);
    }

    private void ShowResult(string keyWord, string cityName, string jobCategory, string jobIndustry, string jobProvince, int viewable, int jobNoOfDate,int firstRecord)
    {
        try
        {
            GridViewHelper gvh = new GridViewHelper();

            gvh.FillDataTableToGridView(this.GetDataTable(keyWord, cityName, jobCategory, jobIndustry, jobProvince, viewable, jobNoOfDate,firstRecord), this.GridView1);

            // No rows hides the counters and shows the not-found message. The navigation is still
            // rebuilt below from the stored page count.
            if (GridView1.Rows.Count == 0)
            {
                litError.Text = "Job not found.";
                ShowHide(false);
                
            }
            else
            {
                this.ShowHide(true);
                int currentPage = Convert.ToInt32(literalCurrentPage.Text);
                litError.Text = "";
                // Example: page 3, 15 per page, 31 total gives a start of 31. Then 45 is not below
                // 31, so the end is the total: "31-31 of 31".
                literalRecords.Text = " - Display job: " + (((currentPage-1) * itemPerPage)+1).ToString()+"-";

                if (((currentPage - 1) * itemPerPage + itemPerPage) < Convert.ToInt32(literalTotal.Text))
                {
                    literalRecords.Text += (((currentPage-1) * itemPerPage ) + itemPerPage).ToString();
                }
                else
                {
                    literalRecords.Text += literalTotal.Text;
                }
                 literalRecords.Text+=" of "+ literalTotal.Text;
            }
            // Create navigation for grid
            this.CreateNavigation(Convert.ToInt32(literalPages.Text), Convert.ToInt32(literalCurrentPage.Text), this.itemPerPage, this.pagePerSegment, this.panelNavigation);
        }
        catch (Exception ex)
        {
            // The exception message is HTML-encoded before it is shown, so its text cannot insert
            // markup into the page.
            litError.Text = HttpUtility.HtmlEncode(ex.Message);
        }
    }

    private void ShowHide(bool visible)
    {
        this.literalTotal.Visible = visible;
        this.literalCurrentPage.Visible = visible;
        this.literalOfText.Visible = visible;
        this.literalPageText.Visible = visible;
        this.literalTotalText.Visible = visible;
        this.literalRecords.Visible = visible;
        this.literalPages.Visible = visible;
    }

    /// <summary>
    /// The sorting variant fills the grid only. It leaves the counters and navigation as they were,
    /// and it does not hide them when nothing is found.
    /// </summary>
    private void ShowResult(string keyWord, string cityName, string jobCategory, string jobIndustry, string jobProvince, int viewable, int jobNoOfDate, string columnName, string sortType,int firstRecord)
    {
        try
        {
            GridViewHelper gvh = new GridViewHelper();
            gvh.FillDataViewToGridView(this.GetDataView(keyWord, cityName, jobCategory, jobIndustry, jobProvince, viewable, jobNoOfDate
                ,columnName,sortType,firstRecord), this.GridView1);
            if (GridView1.Rows.Count == 0)
            {
                litError.Text = "Job not found.";
            }
            else
            {
                this.litError.Text = "";
            }
        }
        catch (Exception ex)
        {
            litError.Text = HttpUtility.HtmlEncode(ex.Message);
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        keyWord = searchKeyword.Text;
        location = workLocation.Text;
        category = jobCategory.SelectedValue;
        industry = jobIndustry.Value;
        province = jobProvince.Value;
        jobRange = jobFrom.Value;
        itemPerPage = Convert.ToInt32(showMe.Value);
        postedJob = jobPosted.Value;
        sortOrder = jobSort.Value;

        // A new search starts at page 1, and index 0 below makes the total be counted again.
        literalCurrentPage.Text = "1";

        ShowResult(keyWord, location, category, industry, province, Convert.ToInt32(jobRange), Convert.ToInt32(postedJob), 0);
    }
    protected void btnSaveJobSearch_Click(object sender, EventArgs e)
    {
        // Response.Redirect with one argument ends the response, so a visitor with no jsuserid in
        // session never reaches the save.
        if (Convert.ToString(Session["jsuserid"]) == "")
        { 
            Response.Redirect("login.aspx");            
        }
        keyWord = searchKeyword.Text;
        location = workLocation.Text;
        category = jobCategory.SelectedValue;
        // Only keyword, location, category and industry are saved; the other criteria are not
        // stored.
        industry = jobIndustry.Value;

        RecruitVietnam rcv = new RecruitVietnam();
        rcv.ConnectionString = connectionString;
        rcv.SaveJobSearch(Convert.ToString(Session["jsuserid"]), keyWord, location, category, industry);
    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        keyWord = searchKeyword.Text;
        location = workLocation.Text;
        category = jobCategory.SelectedValue;
        industry = jobIndustry.Value;
        province = jobProvince.Value;
        jobRange = jobFrom.Value;
        itemPerPage = Convert.ToInt32(showMe.Value);
        postedJob = jobPosted.Value;
        sortOrder = jobSort.Value;

        // Sorts the page that is currently shown, using the direction stored in view state. The
        // direction is then flipped, so the next click on a header reverses the order.
        ShowResult(keyWord, location, category, industry, province, Convert.ToInt32(jobRange), Convert.ToInt32(postedJob), e.SortExpression, this.ViewState["SortDirection"].ToString(), Convert.ToInt32(this.literalCurrentPage.Text) - 1);
        if (this.ViewState["SortDirection"].ToString() == "ASC")
        {
            this.ViewState["SortDirection"] = "DESC";
        }
        else
        {
            this.ViewState["SortDirection"] = "ASC";
        }
    }

    private void RegisterJavaScript()
    { 
	    // Defines a client-side NewSearch function that opens search.aspx. It is registered under
	    // one key, so it is emitted only once per page.
	    string myscript  = "<script langugage=javascript> function NewSearch(){";
        myscript += "window.open(\" search.aspx\", target='_main');} </script>";
        ClientScript.RegisterClientScriptBlock(this.GetType(), "JobResult", myscript);
    
    }

    private void RegisterJavaScript(GridView GridView1)
    { 
        Common com = new Common();
        ClientScript.RegisterClientScriptBlock(this.GetType(), "openWindow" + GridView1.ID, com.CreateScriptForPrint(GridView1.ID));
        // Calls the registered print function with the grid's ID and the sizes 400 and 700.
        // Returning false stops the button from posting back.
        btnPrint.Attributes.Add("onclick", "openWindow" + GridView1.ID + "('" + GridView1.ID + "',400,700);return false;");
    
    }

};
