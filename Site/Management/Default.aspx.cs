/*
 * Backs a management page whose load handler does nothing; the private ABC method creates one each
 * of the SQL, Access, object and XML data source controls without configuring or attaching them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public class Management_Default : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    private void ABC()
    {

        SqlDataSource ds1 = new SqlDataSource();

        AccessDataSource ds2 = new AccessDataSource();

        ObjectDataSource ds3 = new ObjectDataSource();

        XmlDataSource ds4 = new XmlDataSource();

    }
}
