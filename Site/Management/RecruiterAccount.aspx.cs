/*
 * Shows one recruiter account to a signed-in administrator in a details view, with client-side
 * print and back buttons and a server-side delete. Page_Load turns away requests without an admin
 * id in session and loads the connection string. On the first request it binds the row whose
 * RecruiterID comes from the query string. Deleting reads the id back from the rendered view and
 * returns to the recruiter list on success.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;

using System.Data.SqlClient;
using System.Web.Configuration;

public partial class Management_RecruiterAccount : System.Web.UI.Page
{
    private string connectionString =  "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["aduserid"] == null)
            Response.Redirect("login.aspx");

        connectionString = WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        // Runs on postbacks too, because a registered client script block is written only into the
        // response of the request that registers it.
        RegisterJavaScript();

        if (!IsPostBack)
        {
            string uId = Request.QueryString.Get("RecruiterID");

            // A missing or empty id sends the user back to the list instead of running the query.
            if (uId == null || uId == "")
            {
                Response.Redirect("RecruiterAccounts.aspx");
                return;
            }
            
            SqlServerProvider obj = new SqlServerProvider();
            obj.ConnectionString = connectionString;
            obj.ParameterCollection = new string[] { "@RecruiterID" };
            obj.ValueCollection = new string[] { uId };

            obj.CommandText = "select * from tblRCAccounts where RecruiterID=@RecruiterID";

            DataTable objData = obj.GetDataTable();

            DetailsView1.DataSource = objData;
            DetailsView1.DataBind();

        }
    }

    private void RegisterJavaScript()
    {
        Common common = new Common();
        ClientScript.RegisterClientScriptBlock(GetType(), "openWindow" + DetailsView1.ID, common.CreateScriptForPrint(DetailsView1.ID));

        btnPrint.Attributes.Add("onclick", "openWindow" + DetailsView1.ID + "('" + DetailsView1.ID + "',400,700);return false;");

        btnBack.Attributes.Add("onclick", "window.history.go(-1);return false;");

    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            String strSQL = "";
            // The value cell of the first row, which relies on the id being the first field the
            // view shows.
            String strCondition = DetailsView1.Rows[0].Cells[1].Text;
            long id;
            // An empty or non-numeric value skips the delete with no message; parsing also means
            // only a formatted number reaches the SQL text.
            if (strCondition != "" && long.TryParse(strCondition, out id))
            {
                strSQL = "delete from tblRCAccounts where RecruiterID =" + id.ToString();
                RecruitVietnam _obj = new RecruitVietnam();
                _obj.ConnectionString = connectionString;
                if (!_obj.ExecuteSQL(strSQL))
                {
                    litError.Text = _obj.ErrorMessage;
                }
                else
                {
                    Response.Redirect("RecruiterAccounts.aspx");
                }
            }
        }
        catch (Exception ex)
        {
            litError.Text = ex.Message;
        }
    }
}
