/*
 * Shows one resume to a signed-in administrator and lets them print it, go back, or delete it.
 * Page_Load sends anyone without an admin session to the login page, reads the connection string
 * and wires the client-side buttons on every request. Only on the first request does it load the
 * resume, joined with its detail rows, for the ResumeID in the query string. The delete handler
 * reads the ID back from the bound view rather than from the query string, so it depends on the
 * view still holding its rows after the postback.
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

public partial class Management_ResumeDetails : System.Web.UI.Page
{
    /// <summary>
    /// Filled in Page_Load on every request, so a click handler, which runs after Page_Load on a
    /// postback, already has it set.
    /// </summary>
    string connectionString = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect(string) ends the response, so nothing below runs for a visitor without
        // an admin session.
        if (Session["aduserid"] == null)
            Response.Redirect("login.aspx");

        connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;

        // This runs on postbacks too, because a registered client script block is written out only
        // for the request that registers it.
        RegisterJavaScript();

        

        if (!IsPostBack)
        {
            string resumeID = Request.QueryString.Get("ResumeID");

            SqlServerProvider sql = new SqlServerProvider();
            sql.ConnectionString = connectionString;
            sql.ParameterCollection = new string[] { "@ResumeID" };
            sql.ValueCollection = new string[] { resumeID };
            sql.CommandText = "select * from tblJSResumes R, tblJSResumeDetails D where R.ResumeID=D.ResumeID and R.ResumeID=@ResumeID";
            DataTable dt = sql.GetDataTable();
            DetailsView1.DataSource = dt;
            DetailsView1.DataBind();
        }
    }

    private void RegisterJavaScript()
    {
        Common cm = new Common();
        // The block's key and the function the print button calls are both named openWindow
        // followed by the view's ID, so they must match the script that CreateScriptForPrint
        // returns.
        ClientScript.RegisterClientScriptBlock(
            this.GetType(), "openWindow" + DetailsView1.ID,
            cm.CreateScriptForPrint(DetailsView1.ID));
        // Returning false keeps the button from posting the form back.
        btnPrint.Attributes.Add("onclick",
            "openWindow" + DetailsView1.ID + "('" + DetailsView1.ID + "',400,700);return false;");

        btnBack.Attributes.Add("onclick", "window.history.go(-1);return false;");
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            string strSQL = "";
            // The second cell of the first row is the value of the view's first field, which is
            // expected to be the resume ID.
            string strIDList = DetailsView1.Rows[0].Cells[1].Text;
            long resumeNumber;
            // Only text that parses as a whole number reaches the SQL text. For example, "123"
            // passes, while "" or "12a" make the click do nothing.
            if (strIDList != "" && long.TryParse(strIDList, out resumeNumber))
            {
                strSQL = "delete from tblJSResumes where resumeID =" + strIDList ;
                //process
                RecruitVietnam rcvDb = new RecruitVietnam();
                rcvDb.ConnectionString = connectionString;
                if (!rcvDb.ExecuteSQL(strSQL))
                    litError.Text = rcvDb.ErrorMessage;
                else
                    Response.Redirect("resumemanager.aspx");
            }
        }
        catch (Exception ex)
        {
            // Any exception, including one from the data-access call, is shown in the page's error
            // literal.
            litError.Text = ex.Message;
        }
    }
}
