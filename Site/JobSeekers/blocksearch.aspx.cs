/*
 * Lists companies from a stored procedure filtered by a starting letter and lets the job seeker
 * tick companies to block in one batch. Page_Load reads the letter from the query string on every
 * request and shows the grid only on the first load. The paging handler then rebinds through
 * ShowData, which calls GetDataTable with the same letter. btnBlock_Click collects the ticked rows
 * and sends all their inserts as one command. It redirects to BlockSearchs.aspx once any row is
 * written.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class JobSeekers_blocksearch : System.Web.UI.Page
{
    private string connectionString = "";
    private string alphabet = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        // The letter is re-read on postbacks too, so paging keeps the same filter; a missing value
        // becomes an empty string.
        alphabet = Request.QueryString.Get("Alphabet");
        if (alphabet == null) alphabet = "";
        if (!IsPostBack) 
        { 
            ShowData(); 
        }
    }

    private DataTable GetDataTable()
    {
        SqlServerProvider sql = new SqlServerProvider();
        sql.ConnectionString = connectionString;
        sql.CommandText = "SPCompanyByAlphabet";
        sql.ParameterCollection = new string[] { "@Alphabet" };
        // A letter such as "A" is sent as the pattern "A%". An empty letter is passed as an empty
        // string, and the stored procedure decides what that returns.
        if (alphabet != "")
            sql.ValueCollection = new string[] { alphabet + "%" };
        else
            sql.ValueCollection = new string[] { alphabet };
        sql.CommandType = CommandType.StoredProcedure;
        return sql.GetDataTable();
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        ShowData();
    }
    private void ShowData()
    {
        GridViewHelper gridHelper = new GridViewHelper();
        // Binds the table with the arguments 10, 10 and numeric first/last pager buttons; their
        // meaning is set by the helper.
        gridHelper.FillDataTableToGridView(GetDataTable(), GridView1, 10, 10, PagerButtons.NumericFirstLast);
    }
    protected void btnBlock_Click(object sender, EventArgs e)
    {
        // Grows into a batch of one insert statement for each ticked row, all sharing the single
        // @UserID parameter.
        string sql="";
        List<string> parameterNames = new List<string>();
        List<string> parameterValues = new List<string>();
        parameterNames.Add("@UserID");
        // A missing session value converts to an empty string rather than throwing.
        parameterValues.Add(Convert.ToString(Session["jsuserid"]));
        CheckBox chk;
        foreach (GridViewRow row in GridView1.Rows)
        {
            chk = (CheckBox)row.FindControl("chkID");
            if (chk.Checked == true)
            {
               try
               {
                   // The suffix is the current parameter count, so names stay unique. @UserID is
                   // already present, so the first ticked row gets @RecruiterID1 and the next
                   // @RecruiterID2.
                   string recruiterParameter = "@RecruiterID" + parameterNames.Count;
                   // The recruiter ID is taken from the text of the second grid column.
                   string recruiterID = row.Cells[1].Text;
                   sql=sql+"insert into tblJSBlockSearchs(UserID, RecruiterID) values(@UserID, " + recruiterParameter + ")";
                   parameterNames.Add(recruiterParameter);
                   parameterValues.Add(recruiterID);
               }
               catch (Exception ex) {
                   literalError.Text = ex.Message;
               }
             }
        }    
        // When nothing is ticked, no command runs and the page stays as it is.
        if (sql != "") { 
                SqlServerProvider provider= new SqlServerProvider(connectionString);
                provider.CommandText = sql;
                provider.ParameterCollection = parameterNames.ToArray();
                provider.ValueCollection = parameterValues.ToArray();
                // The redirect happens only when the batch reports more than zero affected rows.
                if (provider.ExecuteNonQuery() > 0)
                {
                    Response.Redirect("BlockSearchs.aspx");
                }
            }
        }
}
