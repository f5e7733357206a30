/*
 * Admin view of one job posting with its recruiter's company, address and phone, chosen by
 * RecruiterID and JobID from the query string, with print, back and delete buttons. Visitors
 * without an aduserid session are sent to the login page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;

using System.Web.Configuration;

public partial class Management_JobDetails : System.Web.UI.Page
{
    private string connectionString = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["aduserid"] == null)
            Response.Redirect("login.aspx");

        connectionString = WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        RegisterJavaScript();

        if (!IsPostBack)
        {
            string recruiterID = Request.QueryString.Get("RecruiterID");
            string jobID = Request.QueryString.Get("JobID");

            SqlServerProvider obj = new SqlServerProvider();
            obj.ConnectionString = connectionString;
            obj.ParameterCollection = new string[] { "@RecruiterID", "@JobID"};
            obj.ValueCollection = new string[] { recruiterID, jobID };
            // Both IDs go in as parameters, and a posting matches only when it belongs to that
            // recruiter.
            obj.CommandText = "select CompanyName, Address, Phone, J.* from tblRCJobPostings J, tblRCAccounts A where J.RecruiterID = A.RecruiterID and J.RecruiterID=@RecruiterID and JobID=@JobID";

            DataTable objData = obj.GetDataTable();

            DetailsView1.DataSource = objData;
            DetailsView1.DataBind();

        }
    }

    private void RegisterJavaScript()
    {
        Common common = new Common();
        ClientScript.RegisterClientScriptBlock(GetType(), "openWindow" + DetailsView1.ID, common.CreateScriptForPrint(DetailsView1.ID));

        // Calls the script function registered just above, named openWindow plus the view's ID, at
        // 400 by 700, and returns false so no postback happens.
        btnPrint.Attributes.Add("onclick", "openWindow" + DetailsView1.ID + "('" + DetailsView1.ID + "',400,700);return false;");

        // Steps back in browser history on the client without posting.
        btnBack.Attributes.Add("onclick", "window.history.go(-1);return false;");

    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            String strSQL = "";
            // Row 3 is the first column of J.* after CompanyName, Address and Phone, read as the
            // job ID. It must parse as a long, so only a number goes into the SQL text, and any
            // other value deletes nothing and shows no message.
            String strCondition = DetailsView1.Rows[3].Cells[1].Text;
            long id;
            if (strCondition != "" && long.TryParse(strCondition, out id))
            {
                strSQL = "delete from tblRCJobPostings where JobID =" + id.ToString();
                RecruitVietnam _obj = new RecruitVietnam();
                _obj.ConnectionString = connectionString;
                if (!_obj.ExecuteSQL(strSQL))
                {
                    litError.Text = _obj.ErrorMessage;
                }
                else
                {
                    // Returns to the job list only after ExecuteSQL reports success; otherwise its
                    // ErrorMessage is shown.
                    Response.Redirect("jobmanager.aspx");
                }
            }
        }
        catch (Exception ex)
        {
            litError.Text = ex.Message;
        }
    }
}
