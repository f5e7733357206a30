/*
 * On first load, binds every row of vwJobByIndustry to GridView1 through the shared Common and
 * GridViewHelper classes. Postbacks do not query again.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public partial class JobSeekers_industry : System.Web.UI.Page
{
    private string connectionString = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        if (!IsPostBack)
        {
            Common common = new Common(connectionString);
            GridViewHelper helper = new GridViewHelper();
            // Passes a fixed view name; no user input reaches the query.
            helper.FillDataTableToGridView(common.GetDataTable("select * from vwJobByIndustry"), GridView1);
        }
    }
}
