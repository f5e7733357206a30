/*
 * Lists jobs by a starting letter given in the "Alphabet" query string. The jobs come from
 * SPJobByAlphabet and fill a paged GridView1, and "Job not found." appears when nothing matches.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class JobSeekers_alphabet : System.Web.UI.Page
{
    private string alphabet = "";
    private string connectionString = "";

    #region Handle Events
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        alphabet = Request.QueryString.Get("Alphabet");
        // A missing or empty value is passed as ""; otherwise a "%" is appended, so "A" is sent as
        // "A%".
        if (alphabet == null || alphabet == "")
        {
            alphabet = "";
        }
        else
        {
            alphabet += "%";
        }

        if (!IsPostBack)
        {
            ShowData();
        }
    }
    #endregion

    #region Show Data
    private void ShowData()
    {
        GridViewHelper helper = new GridViewHelper();
        Common common = new Common(connectionString);
        helper.FillDataTableToGridView(common.GetDataTable("SPJobByAlphabet", "@Alphabet", alphabet),
                                        GridView1,
                                        15,
                                        10, 
                                        PagerButtons.NumericFirstLast);
        if (GridView1.Rows.Count == 0)
        {
            Literal1.Text = "Job not found.";
        }
    }
    #endregion
    #region GridView1_PageIndexChanging
    /// <summary>
    /// The grid keeps no data between requests, so after moving to the new page index ShowData
    /// queries and binds again.
    /// </summary>
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        ShowData();
    }
    #endregion
}
