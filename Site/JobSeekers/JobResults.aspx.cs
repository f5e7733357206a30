/*
 * Shows a paged, sortable list of jobs that match a type and an ID taken from the query string,
 * with page links built at run time. On the first request the query values are copied into
 * literals, and later postbacks read them back from there. The literals literalTotal, literalPages
 * and literalCurrentPage carry the paging state between requests. ShowResult fetches one page
 * through stored procedures, binds it to GridView1, adds the return URL to each detail link and
 * rebuilds the navigation panel. Sorting takes a separate path: it loads the whole list, sorts it
 * in a DataView and cuts out the current page.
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


    public partial class JobSeekers_JobResults : System.Web.UI.Page
    {
        /// <summary>
        /// These four query values are set from the query string on the first request and restored
        /// from the hidden literals on postbacks.
        /// </summary>
        private string typeName = "";
        private string typeID = "";
        private string typeValue = "";
        private string typeUrl = "";
        private string connectionString = "";
        /// <summary>
        /// Rows per page; it is used both for database offsets and for the "Display job" range
        /// text.
        /// </summary>
        private int itemPerPage = 15;
        /// <summary>
        /// Number of numbered page links shown at once; pages are grouped into segments of this
        /// size, e.g. 1-5, 6-10.
        /// </summary>
        private int pagePerSegment = 5;
        protected void Page_Load(object sender, EventArgs e)
        {
            connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;

            // Runs on every request, postbacks included, so the print script is registered on each
            // page that is rendered.
            RegisterJavaScript();
            
            if (!Page.IsPostBack)
            {
                // Starting sort direction; GridView1_Sorting reads it and then flips it on each
                // sort.
                ViewState["SortDirection"] = "ASC";
                typeID = Request.QueryString.Get("ID");
                typeName = Request.QueryString.Get("type");
                typeValue = Request.QueryString.Get("value");
                typeUrl = Request.QueryString.Get("page");
                // The back button gets the page value only when IsWebUrl accepts it, otherwise an
                // empty URL; JavaScriptStringEncode escapes it for the single-quoted script
                // literal.
                string backUrl = IsWebUrl(typeUrl) ? typeUrl : "";
                btnBack.Attributes.Add("onclick", "window.open('" + HttpUtility.JavaScriptStringEncode(backUrl) + "', target='_main');return false;");

                if (typeID != null && typeID != "")
                {
                    // Stashing the values in literals lets postbacks recover them, because
                    // Literal.Text is kept in view state.
                    litID.Text = typeID;
                    litValue.Text = typeValue;
                    litType.Text = typeName;
                    litUrl.Text = typeUrl;
                    // A zero index makes GetDataTable also count the total rows and compute the
                    // page count.
                    ShowResult(typeID,typeName,0);
                }


            }
            else
            {
                // On postback the query string values are not read again; the values stored on the
                // first request are used instead.
                typeID = litID.Text;
                typeName = litType.Text;
                typeValue = litValue.Text;
                typeUrl = litUrl.Text;
            }


            // Runs on postbacks too, so a page that lost its ID or type sends the user back to
            // search.aspx.
            if (typeID == "" || typeID == null || typeName == "" || typeName == null)
            {
                Response.Redirect("search.aspx");
            }
            
            // Dynamically added LinkButtons must exist again on each postback for their Click
            // handler to fire, so the links are rebuilt here; this happens before the click event,
            // so the links still reflect the old current page until ShowResult rebuilds them.
            CreateNavigation(Convert.ToInt32(literalPages.Text),Convert.ToInt32(literalCurrentPage.Text),itemPerPage,pagePerSegment,panelNavigation);
        }
        /// <summary>
        /// Accepts empty values, relative references and absolute http/https URLs. A colon that
        /// comes after '/', '?' or '#' is not a scheme separator, so "jobs.aspx?t=a:b" passes
        /// (delimiter 9 &lt; colon 12). "mailto:x" goes to Uri parsing and fails the scheme test.
        /// </summary>
        private static bool IsWebUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return true;
            }
            int colon = url.IndexOf(':');
            if (colon < 0)
            {
                return true;
            }
            int delimiter = url.IndexOfAny(new char[] { '/', '?', '#' });
            if (delimiter >= 0 && delimiter < colon)
            {
                return true;
            }
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
        /// <summary>
        /// Builds First, Previous, numbered, Next and Last links; each LinkButton's ID is its
        /// target page, which linkButton_Click parses. Example with 12 pages, page 7 and 5 per
        /// segment: segment 2, links 6-10, First to 1, Previous to 5, Next to 11, Last to 12.
        /// </summary>
        private void CreateNavigation(int totalPages,int currentPage,int itemPerPage,int pagePerSegment,Panel panelLinks)
        {
            // Clearing first keeps a second call in the same request from adding links with
            // duplicate IDs.
            panelLinks.Controls.Clear();
            int startPage = 0;
            int endPage = 0;
            int segmentIndex = 0;
            // With zero or one page, the panel stays empty.
            if (totalPages > 1)
            {
                // Rounds up, so pages 1-5 are in segment 1 and page 6 is in segment 2.
                segmentIndex =  currentPage / pagePerSegment;
                if (currentPage % pagePerSegment > 0)
                {
                    segmentIndex++;
                }
                startPage = pagePerSegment * (segmentIndex - 1) + 1;
                if (segmentIndex * pagePerSegment > totalPages)
                {
                    endPage = totalPages;
                }
                else
                {
                    endPage = segmentIndex * pagePerSegment;
                }
                
                if (segmentIndex > 1)
                {
                    LinkButton link = new LinkButton();
                    link.Text = "First";
                    link.Click += new EventHandler(linkButton_Click);
                    link.ID = (1).ToString();
                    Label spacer = new Label();
                    spacer.Text = "&nbsp; ";
                    panelLinks.Controls.Add(link);
                    panelLinks.Controls.Add(spacer);
                }
                // True exactly when the current segment is not the first; Previous jumps to the
                // last page of the previous segment.
                if (currentPage > pagePerSegment)
                {
                    LinkButton link = new LinkButton();
                    link.Text = "Previous";
                    link.Click += new EventHandler(linkButton_Click);
                    link.ID = (startPage - 1).ToString();
                    Label spacer = new Label();
                    spacer.Text = "&nbsp; ";
                    panelLinks.Controls.Add(link);
                    panelLinks.Controls.Add(spacer);
                }
                int i = 0;
                for (i = startPage; i <= endPage; i++)
                {
                    LinkButton link = new LinkButton();
                    link.Text = i.ToString();
                    link.ID = i.ToString();
                    if (i == currentPage)
                    {
                        link.BackColor = System.Drawing.Color.Aqua;
                    }
                    link.Click += new EventHandler(linkButton_Click);                    

                    Label spacer = new Label();
                    spacer.Text = "&nbsp; ";
                    panelLinks.Controls.Add(link);
                    panelLinks.Controls.Add(spacer);
                }
                // After the loop, i is endPage + 1, the first page of the next segment.
                if (segmentIndex * pagePerSegment < totalPages)
                {
                    LinkButton link = new LinkButton();
                    link.Text = "Next";
                    link.ID = i.ToString();
                    link.Click += new EventHandler(linkButton_Click);
                    Label spacer = new Label();
                    spacer.Text = "&nbsp; ";
                    panelLinks.Controls.Add(link);
                    panelLinks.Controls.Add(spacer);
                }
                // Last appears only when at least two pages lie beyond this segment: with 11 pages
                // on segment 2, 10 + 1 < 11 fails, so only Next to 11 is shown.
                if (segmentIndex * pagePerSegment + 1 < totalPages)
                {
                    LinkButton link = new LinkButton();
                    link.Text = "Last";
                    link.ID = totalPages.ToString();
                    link.Click += new EventHandler(linkButton_Click);
                    Label spacer = new Label();
                    spacer.Text = "&nbsp;";
                    panelLinks.Controls.Add(link);
                    panelLinks.Controls.Add(spacer);
                }
            }
        }
        /// <summary>
        /// Reads the target page from the clicked link's ID, stores it as the current page and
        /// reloads that page with a zero-based index.
        /// </summary>
        private void linkButton_Click(object sender, EventArgs e)
        {
         LinkButton lbtClick = (LinkButton)sender;
            int currentPage = Convert.ToInt32(lbtClick.ID) ;
            literalCurrentPage.Text = currentPage.ToString();    
         int lastRecord = currentPage * itemPerPage;
         if (lastRecord > Convert.ToInt32(literalTotal.Text))
         {
             lastRecord = Convert.ToInt32(literalTotal.Text);
         }
         // ShowResult replaces this text whenever the new page has rows.
         literalRecords.Text = " - Display job: "+ ((currentPage-1) * itemPerPage) + " -> " + lastRecord.ToString();      
         // typeID and typeName were restored from the literals in Page_Load, which runs before
         // this event; for page 1 the index is 0, so the total is counted again.
         ShowResult(typeID,typeName,currentPage-1);
        }   
        #region ShowResult
        /// <summary>
        /// firstRecord is a zero-based page index, not a row offset. For index 0, SPTotalJobList is
        /// run first; its count is stored in literalTotal and turned into a page count before the
        /// page of rows is fetched.
        /// </summary>
        private DataTable GetDataTable(string typeID, string typeName,int firstRecord)
        {
            SqlServerProvider provider = new SqlServerProvider();
            provider.ConnectionString = connectionString;
            provider.ParameterCollection = new string[] { "@TypeID", "@TypeName" };
            provider.ValueCollection = new string[] { typeID, typeName };
            provider.CommandType = CommandType.StoredProcedure;
            if (firstRecord == 0)
            {
                // Get total records and number of pages;
                provider.CommandText = "SPTotalJobList";
                literalTotal.Text = provider.ExecuteScalar().ToString();
                ShowTotalPages(Convert.ToInt32(literalTotal.Text));
            }
            // Get List of Job
            provider.CommandText = "SPJobList";
            // The row offset is index × page size, e.g. index 2 gives offset 30 with 15 rows per
            // page.
            return provider.GetDataTable(firstRecord * itemPerPage, itemPerPage);
        }
        /// <summary>
        /// Rounds up: 31 records give 31/15 = 2 with remainder 1, so 3 pages; 0 records give 0
        /// pages.
        /// </summary>
        private void ShowTotalPages(int totalRecords)
        {
            int totalPages = totalRecords / itemPerPage;
            if (totalRecords % itemPerPage != 0)
            {
                totalPages ++;
            }
            
            literalPages.Text = totalPages.ToString();
        }
        /// <summary>
        /// Used only for sorting: it loads every SPJobList row, sorts the view by the column plus
        /// "ASC" or "DESC", and takes the page at offset firstRecord × itemPerPage through
        /// GridViewHelper.PageOf.
        /// </summary>
        private DataView GetDataView(string typeID, string typeName,string columnName,string sortType,int firstRecord)
        {
            SqlServerProvider provider = new SqlServerProvider();
            provider.ConnectionString = connectionString;
            provider.CommandText = "SPJobList";
            provider.ParameterCollection = new string[] { "@TypeID", "@TypeName" };
            provider.ValueCollection = new string[] { typeID, typeName }; 
            provider.CommandType = CommandType.StoredProcedure;

            
            DataTable table = provider.GetDataTable();

            DataView dataView = new DataView(table);
            dataView.Sort = columnName + " " + sortType;
            return GridViewHelper.PageOf(dataView, firstRecord * itemPerPage, itemPerPage);
        }
        /// <summary>
        /// Hides or shows the count and range literals together, so an empty result shows no stale
        /// paging text.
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
        /// Paging path. Any exception is shown in litError and skips the navigation rebuild at the
        /// end; the links built earlier by Page_Load stay in place.
        /// </summary>
        private void ShowResult(string typeID, string typeName,int firstRecord)
        {
            try
            {
                // Get Function:Fill data table -> grid view
                GridViewHelper gridHelper = new GridViewHelper(); 
                gridHelper.FillDataTableToGridView(GetDataTable(typeID, typeName, firstRecord), GridView1);

                // Control Url for view detail job 
                FillUrl(GridView1,typeUrl);

                if (GridView1.Rows.Count == 0)
                {
                    litError.Text = "Job not found."; 
                    ShowHide(false);     
                }
                else
                {
                    ShowHide(true);
                    litError.Text = "";
                    
                    // Get text for display info 
                    int currentPage = Convert.ToInt32(literalCurrentPage.Text);
                    
                    litError.Text = "";
                    // Example: page 3 of 40 records gives a start of 31; 45 is not below 40, so
                    // the text reads "31-40 of 40".
                    literalRecords.Text = " - Display job: " + ((currentPage - 1) * itemPerPage + 1).ToString() + "-";
                    if (((currentPage - 1) * itemPerPage + itemPerPage) < Convert.ToInt32(literalTotal.Text))
                    {
                        literalRecords.Text += ((currentPage - 1) * itemPerPage + itemPerPage).ToString();
                    }
                    else
                    {
                        literalRecords.Text += literalTotal.Text;
                    }
                    literalRecords.Text = literalRecords.Text + " of " + literalTotal.Text;
                }       
                // Rebuilt after the click has changed literalCurrentPage, so the new current page
                // is highlighted.
                CreateNavigation(Convert.ToInt32(literalPages.Text), Convert.ToInt32(literalCurrentPage.Text), itemPerPage, pagePerSegment, panelNavigation);     
            }
            catch(Exception ex)
            {
                litError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Sorting path: it refreshes neither the total, the range text nor the navigation; the
        /// links built in Page_Load stay.
        /// </summary>
        private void ShowResult(string typeID, string typeName,string columnName,string sortType,int firstRecord)
        {
            try
            {
                // Get Function:Fill data table -> grid view                
                GridViewHelper gridHelper = new GridViewHelper(); 
                gridHelper.FillDataViewToGridView(GetDataView(typeID, typeName,columnName,sortType,firstRecord), GridView1);

                // Control Url for view detail job 
                FillUrl(GridView1,typeUrl);

                if (GridView1.Rows.Count == 0)
                {
                    litError.Text = "Job not found.";       
                }
                else
                {
                    litError.Text = "";                    
                }               
            }
            catch(Exception ex)
            {
                litError.Text = ex.Message;
            }
        }
        /// <summary>
        /// The parameter shadows the page's GridView1 field. Cell 1 must hold a HyperLink as its
        /// first control; appending with "&amp;" relies on NavigateUrl already having a query
        /// string.
        /// </summary>
        private void FillUrl(GridView GridView1,string backUrl)
        {
            foreach (GridViewRow gRow in GridView1.Rows)
            {
                HyperLink hLink = (HyperLink)gRow.Cells[1].Controls[0];
                hLink.NavigateUrl = hLink.NavigateUrl + "&page=" + HttpUtility.UrlEncode(backUrl);
            }
        }
        #endregion
        #region event
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Sorts using the stored direction and keeps the current page, shifted to a zero-based
            // index.
            ShowResult(typeID, typeName, e.SortExpression, ViewState["SortDirection"].ToString(),Convert.ToInt32(literalCurrentPage.Text)-1);

            // Flipping after the sort means the next click on a column header sorts the other way.
            if (ViewState["SortDirection"].ToString() == "ASC")
            {
                ViewState["SortDirection"] = "DESC";
            }
            else
            {
                ViewState["SortDirection"] = "ASC";
            }
        }
        #endregion  
        /// <summary>
        /// The script is registered under "openWindow" plus the grid ID; the print button calls a
        /// function with that name. Returning false stops the button from posting back.
        /// </summary>
        private void RegisterJavaScript()
        {
            Common common = new Common();
            ClientScript.RegisterClientScriptBlock(GetType(), "openWindow" + GridView1.ID,
                   common.CreateScriptForPrint(GridView1.ID));
            btnPrint.Attributes.Add("onclick", "openWindow" + GridView1.ID + "('" + GridView1.ID + "',400,700);return false;");
        }
}
