/*
 * Lists jobs in a paged GridView, filtered by posting age or by required experience as chosen by
 * the "type" and "value" query parameters. On first load the query values are copied into
 * literals, and ShowResult fetches page one, which also stores the record total and page count in
 * literals; later postbacks read those literals back. Every request rebuilds the page-number
 * LinkButtons in CreateNavigation so that their clicks reach linkButton_Click, which loads the
 * chosen page through stored-procedure paging. Column sorting instead loads every matching row,
 * sorts it in a DataView and slices out the current page.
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

public partial class JobSeekers_JobsList : System.Web.UI.Page
{
    /// <summary>
    /// Filter kind read from the query string; "time" in any letter case selects the posting-date
    /// procedures, and any other value selects the experience procedures.
    /// </summary>
    string typeName = "";
    string startValue = "";
    /// <summary>
    /// Address that the Back button and each job's detail link lead back to.
    /// </summary>
    string typeUrl = "";    
    string connectionString = "";
    /// <summary>
    /// Rows per grid page, used for database paging and also for the page count and the
    /// record-range text.
    /// </summary>
    int itemPerPage = 15;
    /// <summary>
    /// Number of page-number links shown at once in the navigation bar.
    /// </summary>
    int pagePerSegment = 5;
    protected void Page_Load(object sender, EventArgs e)
    {        
        connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        RegisterJavaScript();       
        // Read on every request, postbacks included, so unlike the other query values it is not
        // kept in a literal.
        typeName = Request.QueryString.Get("type");
        if (!IsPostBack)
        {
            // Sorting starts ascending; GridView1_Sorting flips this value after each sort.
            ViewState["SortDirection"] = "ASC";

            startValue = Request.QueryString.Get("value");
            typeUrl = Request.QueryString.Get("page");
            // An address that Common.IsSiteAddress rejects is replaced by an empty string, so
            // neither the Back button nor the detail links carry it.
            if (!Common.IsSiteAddress(typeUrl ?? "")) typeUrl = "";

            if (typeName == null || typeName == "") typeName = "Time";
            // Missing values default to the time filter with value "0", which PostDate labels as
            // all jobs.
            if (startValue == null || startValue == "") startValue = "0";
                       

            // JavaScriptStringEncode escapes the address so it can sit inside the single-quoted
            // script string, and returning false stops the button from posting back.
            btnBack.Attributes.Add("onclick", "window.open('" + HttpUtility.JavaScriptStringEncode(typeUrl) + "', target='_main');return false;");           
            if (startValue != null && startValue != "")
            {
                // These literals carry the query values across postbacks, where the query-reading
                // branch above does not run.
                litStartValue.Text = startValue;
                litUrl.Text = typeUrl;
                // Loads the first page; passing index 0 also makes GetDataTable fetch and store
                // the total count.
                ShowResult(startValue, typeName, 0);
            }
        }
        else
        {
            startValue = litStartValue.Text;
            typeUrl = litUrl.Text;
        }
        // Runs on every request so that the heading still matches the filter after postbacks.
        if (typeName.ToLower() == "time") PostDate(startValue);
        else ExperienceYear(startValue);

        // Must run on every request, postbacks included, because the navigation LinkButtons are
        // created in code and would raise no Click events unless recreated here. It reads the page
        // count and the current page from the literals, so both must hold integers.
        CreateNavigation(Convert.ToInt32(literalPages.Text), Convert.ToInt32(literalCurrentPage.Text) , itemPerPage, pagePerSegment, panelNavigation);    
    }

    /// <summary>
    /// Sets the heading for an experience filter, where the value is the lower bound of a year
    /// range, e.g. "2" gives 2-5 years; any other value leaves the heading unchanged.
    /// </summary>
    private void ExperienceYear(string startValue)
    {
        switch (startValue)
        {
            case "0":
                litType.Text = "Jobs require 0-1 year experience";
                break;
            case "1":
                litType.Text = "Jobs require 1-2 years experience";
                break;
            case "2":
                litType.Text = "Jobs require 2-5 years experience";
                break;
            case "5":
                litType.Text = "Jobs require 5-10 years experience";
                break;
            case "10":
                litType.Text = "Jobs require 10-15 years experience";
                break;
            case "15":
                litType.Text = "Jobs require >15 years experience";
                break;
            default: break;
        }
    }

    /// <summary>
    /// Sets the heading for a posting-date filter, where "0" means no date limit and the other
    /// values are day counts; unlisted values leave the heading unchanged.
    /// </summary>
    private void PostDate(string startValue)
    {
        switch (startValue)
        {
            case "0":
                litType.Text = "All jobs";
                break;
            case "1":
                litType.Text = "Jobs by Today";
                break;
            case "5":
                litType.Text = "Jobs in past 5 days";
                break;
            case "10":
                litType.Text = "Jobs in past 10 days";
                break;
             case "30":
                litType.Text = "Jobs in past 30 days";
                break;
             case "60":
                litType.Text = "Jobs in past 60 days";
                break;
             default: break;
         }
    }
    /// <summary>
    /// Builds First, Previous, page-number, Next and Last links for the segment that holds
    /// currentPage, and each LinkButton's ID is the page it opens. For page 7 with 5 pages per
    /// segment and 12 pages in all: segment = 7 / 5 = 1, the remainder 2 raises it to 2, and pages
    /// 6-10 are listed; First opens 1, Previous opens 5, Next opens 11 and Last opens 12. With one
    /// page or none the panel stays empty.
    /// </summary>
    private void CreateNavigation(int totalPages,int currentPage,int itemPerPage,int pagePerSegment, Panel panelLinks)
    {
        // Cleared first because Page_Load and ShowResult can both call this in the same request,
        // and without it the links would appear twice.
        panelLinks.Controls.Clear();
        int startPage = 0;
        int endPage = 0;
        int segment = 0;
        if (totalPages > 1)
        {
            segment = currentPage / pagePerSegment;
            // Rounds up, so a page that is an exact multiple, such as 5, stays in segment 1
            // instead of moving to segment 2.
            if ((currentPage % pagePerSegment) > 0)
                segment++;
            // First page of the segment; for example segment 2 with 5 pages per segment starts at
            // page 6.
            startPage = pagePerSegment * (segment - 1) + 1;
            if ((segment * pagePerSegment) > totalPages)
                endPage = totalPages;
            else
                endPage = segment * pagePerSegment;

            // First appears only outside the first segment.
            if (segment > 1)
            {
                LinkButton linkButton1 = new LinkButton();
                linkButton1.Text = "First";
                linkButton1.Click += new EventHandler(linkButton_Click);
                linkButton1.ID = (1).ToString();
                Label la = new Label();
                la.Text = "&nbsp; ";
                panelLinks.Controls.Add(linkButton1);
                panelLinks.Controls.Add(la);
            }
            if (currentPage > pagePerSegment)
            {
                LinkButton linkButton1 = new LinkButton();
                linkButton1.Text = "Previous";
                linkButton1.Click += new EventHandler(linkButton_Click);
                // Previous jumps to the last page of the preceding segment.
                linkButton1.ID = (startPage - 1).ToString();
                Label la = new Label();
                la.Text = "&nbsp; ";
                panelLinks.Controls.Add(linkButton1);
                panelLinks.Controls.Add(la);
            }
            
            int i;
            for (i = startPage; i <= endPage; i++)
            {
                LinkButton linkButton1 = new LinkButton();
                linkButton1.Text = i.ToString();
                linkButton1.ID = i.ToString();
                // Highlights the page currently shown.
                if (i == currentPage) linkButton1.BackColor = System.Drawing.Color.Aqua;
                linkButton1.Click += new EventHandler(linkButton_Click);
                Label la = new Label();
                la.Text = "&nbsp; ";
                panelLinks.Controls.Add(linkButton1);
                panelLinks.Controls.Add(la); 
                
            }
            if ((segment * pagePerSegment) < totalPages)
            {
                LinkButton linkButton1 = new LinkButton();
                linkButton1.Text = "Next";
                // After the loop i is endPage + 1, the first page of the next segment.
                linkButton1.ID = i.ToString();
                linkButton1.Click += new EventHandler(linkButton_Click);
                Label la = new Label();
                la.Text = "&nbsp; ";
                panelLinks.Controls.Add(linkButton1);
                panelLinks.Controls.Add(la); 
                
            }
            // Last appears only when at least two pages follow this segment; when only one page
            // remains, Next already reaches it.
            if ((segment * pagePerSegment + 1) < totalPages)
            {
                LinkButton linkButton1 = new LinkButton();
                linkButton1.Text = "Last";
                linkButton1.ID = totalPages.ToString();
                linkButton1.Click += new EventHandler(linkButton_Click);
                Label la = new Label();
                la.Text = "&nbsp;";
                panelLinks.Controls.Add(linkButton1);
                panelLinks.Controls.Add(la);
            }
        }
    }
    /// <summary>
    /// Handles every navigation link. The sender's ID is the 1-based page number, and it is saved
    /// as the current page before ShowResult reads it back. For page 3 with 15 rows per page and 40
    /// records, the range text runs from 30 to 40, since the total caps 45; ShowResult then
    /// rewrites that text when the page has rows.
    /// </summary>
    private void linkButton_Click(object sender, EventArgs e)
    {
        LinkButton linkButton1 = (LinkButton)sender;
        int pageIndex = Convert.ToInt32(linkButton1.ID);

        literalCurrentPage.Text = pageIndex.ToString();

        int lastRecord = pageIndex * itemPerPage;
        if (lastRecord > Convert.ToInt32(literalTotal.Text))
        {
            lastRecord = Convert.ToInt32(literalTotal.Text);
        }
        literalRecords.Text = " - Display job: " + ((pageIndex - 1) * itemPerPage).ToString() + " -> " +
                   lastRecord.ToString();

        // Converts the page to the zero-based index that GetDataTable multiplies by itemPerPage;
        // page 1 gives 0, which also refreshes the stored total.
        ShowResult(startValue, typeName, pageIndex - 1);
    }
    private DataTable GetDataTable(string startValue, string typeName, int firstRecord)
    {
        SqlServerProvider sqlServerProvider1 = new SqlServerProvider();
        sqlServerProvider1.ConnectionString = connectionString;
        sqlServerProvider1.ParameterCollection = new string[] { "@Value" };
        sqlServerProvider1.ValueCollection = new string[] { startValue };
        sqlServerProvider1.CommandType = CommandType.StoredProcedure;
        // The count is run first because ShowResult reads literalTotal and literalPages right
        // after the grid is filled.
        if (firstRecord == 0)
        {
            if (typeName.ToLower() == "time") sqlServerProvider1.CommandText = "SPTotalJobListByTime";
            else sqlServerProvider1.CommandText = "SPTotalJobListByExperience";
            literalTotal.Text = sqlServerProvider1.ExecuteScalar().ToString();
            ShowTotalPages(Convert.ToInt32(literalTotal.Text));
        }

        if (typeName.ToLower() == "time") sqlServerProvider1.CommandText = "SPJobListByTime";
        else sqlServerProvider1.CommandText = "SPJobListByExperience";

        return sqlServerProvider1.GetDataTable(firstRecord * itemPerPage, itemPerPage);
    }
    /// <summary>
    /// Used for sorting. It loads every matching row unpaged, applies columnName and sortType as
    /// the DataView sort, and returns only the slice for zero-based page firstRecord through
    /// GridViewHelper.PageOf. No count is run, so the stored total and page counts stay as they
    /// were.
    /// </summary>
    private DataView GetDataView(string startValue, string typeName, string columnName,string sortType, int firstRecord)
    {
        SqlServerProvider sqlServerProvider1 = new SqlServerProvider();
        sqlServerProvider1.ConnectionString = connectionString;

        if (typeName.ToLower() == "time") sqlServerProvider1.CommandText = "SPJobListByTime";
        else sqlServerProvider1.CommandText = "SPJobListByExperience";

        sqlServerProvider1.ParameterCollection = new string[] { "@Value" };
        sqlServerProvider1.ValueCollection = new string[] { startValue };
        sqlServerProvider1.CommandType = CommandType.StoredProcedure;

        DataTable dt = sqlServerProvider1.GetDataTable();

        DataView dv = new DataView(dt);
        dv.Sort = columnName + " " + sortType;
        return GridViewHelper.PageOf(dv, firstRecord * itemPerPage, itemPerPage);
    }
      
    /// <summary>
    /// Rounds up: 31 records at 15 per page gives 31 / 15 = 2 with remainder 1, so 3 pages; 0
    /// records gives 0 pages.
    /// </summary>
    private void ShowTotalPages(int totalRecords)
    {
        int totalPage = totalRecords / itemPerPage;
        if ((totalRecords % itemPerPage) != 0) totalPage++;        
        literalPages.Text = totalPage.ToString();
    }

    /// <summary>
    /// Shows or hides all paging and count text together; it is hidden when the search finds
    /// nothing.
    /// </summary>
    private void ShowHide(bool visible)
    {
        literalTotal.Visible = visible;
        literalCurrentPage.Visible = visible;
        literalOfText.Visible = visible;
        literalPageText.Visible = visible;
        literalTotalText.Visible = visible;
        literalRecords.Visible = visible;
        literalPages.Visible = visible;
    }

    /// <summary>
    /// Fills the grid for one page, appends the back address to the detail links and writes the
    /// range text "first-last of total" from the stored current page and total. For page 2 with 20
    /// records, first is 1 × 15 + 1 = 16, and since 30 is not below 20 the last shown is the total,
    /// giving 16-20 of 20. Any exception shows its message in litError instead.
    /// </summary>
    private void ShowResult(string startValue, string typeName, int firstRecord)
    {
        try
        {
            GridViewHelper gridViewHelper1 = new GridViewHelper();
            gridViewHelper1.FillDataTableToGridView(GetDataTable(startValue, typeName, firstRecord), GridView1);

            // Must follow the grid fill because it edits the rows that were just bound.
            FillUrl(GridView1, typeUrl);
            if (GridView1.Rows.Count == 0)
            {

                litError.Text = "Job not found.";
                ShowHide(false);
            }
            else
            {
                ShowHide(true);
                litError.Text = "";
                int currentPage = Convert.ToInt32(literalCurrentPage.Text);
                litError.Text = "";
                literalRecords.Text = " - Display job: " + ((currentPage - 1) * itemPerPage + 1).ToString() + "-";
                if ((currentPage - 1) * itemPerPage + itemPerPage < Convert.ToInt32(literalTotal.Text))
                {
                    literalRecords.Text = literalRecords.Text + ((currentPage - 1) * itemPerPage + itemPerPage).ToString();
                }
                else
                {
                    literalRecords.Text = literalRecords.Text + literalTotal.Text;
                }
                literalRecords.Text += " of " + literalTotal.Text;
            }
            // Rebuilds the navigation so that the highlighted link matches the page just loaded.
            CreateNavigation(Convert.ToInt32(literalPages.Text), Convert.ToInt32(literalCurrentPage.Text), itemPerPage, pagePerSegment, panelNavigation);
        }
        catch (Exception ex)
        {
            litError.Text = ex.Message;
        }      
    }
    /// <summary>
    /// Sorting variant that fills the grid from the sorted slice and sets only the error text; the
    /// range text and the navigation keep their earlier state.
    /// </summary>
    private void ShowResult(string startValue, string typeName, string columnName, string sortType, int firstRecord)
    {
        try
        {
            GridViewHelper gridViewHelper1 = new GridViewHelper();
            gridViewHelper1.FillDataViewToGridView(GetDataView(startValue, typeName, columnName, sortType, firstRecord), GridView1);

            FillUrl(GridView1, typeUrl);
            if (GridView1.Rows.Count == 0)
            {

                litError.Text = "Job not found.";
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

    /// <summary>
    /// Appends the encoded back address to each row's detail link as a page parameter. It needs the
    /// second cell's first control to be a HyperLink whose address already has a query string,
    /// which the "&amp;" continues.
    /// </summary>
    private void FillUrl(GridView GridView1, string backUrl)
    {
        foreach (GridViewRow row in GridView1.Rows)
        {
            System.Web.UI.WebControls.HyperLink detailLink = (System.Web.UI.WebControls.HyperLink)row.Cells[1].Controls[0];
            detailLink.NavigateUrl = detailLink.NavigateUrl + "&page=" + HttpUtility.UrlEncode(backUrl);
        }
    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Sorts with the current direction and then flips it, so repeated clicks alternate between
        // ascending and descending while staying on the current page index.
        ShowResult(startValue, typeName,e.SortExpression, ViewState["SortDirection"].ToString(),Convert.ToInt32(literalCurrentPage.Text) -1);
        if (ViewState["SortDirection"].ToString() == "ASC")
        {
            ViewState["SortDirection"] = "DESC";
        }
        else
        {
            ViewState["SortDirection"] = "ASC";           
        }
    }
    /// <summary>
    /// Registers the print script for the grid under a key built from the grid's ID, and makes the
    /// Print button call the script function of that same name with the grid ID; returning false
    /// keeps the button from posting back.
    /// </summary>
    private void RegisterJavaScript()
    {
        Common common1 = new Common();
         ClientScript.RegisterClientScriptBlock(GetType(), "openWindow" + GridView1.ID,
              common1.CreateScriptForPrint(GridView1.ID));
         btnPrint.Attributes.Add("onclick", "openWindow" + GridView1.ID + "('" + GridView1.ID + "',400,700);return false;");
     }
}
