/*
 * Lists jobs grouped by category. On first load it reads the ObvoVio connection string, queries
 * the vwJobByCategory view and binds every row to GridView1. Postbacks skip both the query and the
 * rebinding.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;

public partial class JobSeekers_category : System.Web.UI.Page
{
    private string connectionString = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;

        if (!IsPostBack)
        {
      
            Common common = new Common(connectionString);
           
            GridViewHelper gridViewHelper = new GridViewHelper();
            gridViewHelper.FillDataTableToGridView(common.GetDataTable("select * from vwJobByCategory"), GridView1);

        }

    }
}
