/*
 * Lists the signed-in job seeker's education entries in a grid, using the SPViewEducations
 * procedure. Rows whose checkbox is ticked are deleted in a single statement, and then the grid is
 * reloaded. The other buttons only move to the single-entry page or on to experiences.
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

public partial class JobSeekers_educations : System.Web.UI.Page
{
    private string connectionString = "";
    protected void Page_Load(object sender, System.EventArgs e)
    {
        connectionString=System.Web.Configuration.WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
        if(Session.Contents["jsuserid"]==null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            ShowEducation();
        }
    }
    protected void btnNext_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("experiences.aspx");
    }
    protected void btnDelete_Click(object sender, System.EventArgs e)
    {
        DeleteEducation();
        // Reloading rebuilds the grid from the database, so deleted rows disappear and the button
        // is hidden once none are left.
        ShowEducation();
    }
    private void ShowEducation()
    {
        SqlServerProvider sqlpr=new SqlServerProvider(connectionString);
        sqlpr.CommandText="SPViewEducations";
        sqlpr.CommandType=CommandType.StoredProcedure;
        sqlpr.ParameterCollection=new string[]
            {
                "@UserID"			
            };
        sqlpr.ValueCollection=new string[]
            {
                Convert.ToString(Session.Contents["jsuserid"])			
            };
        DataTable dt=sqlpr.GetDataTable();
        GridViewHelper gHelper=new GridViewHelper();
        gHelper.FillDataTableToGridView(dt,GridView1);
        // This class only ever hides the button and never shows it again.
        if(dt.Rows.Count==0)
            btnDelete.Visible=false;
    }

    private void DeleteEducation()
    {
        string ids="";
        foreach(GridViewRow row in GridView1.Rows)
        {
            CheckBox chkEducationID=(CheckBox)row.Cells[0].FindControl("chkEducationID");
            if(chkEducationID.Checked)
            {
                // The ID is the text of the first cell, the same cell that holds the checkbox.
                ids +=row.Cells[0].Text+",";
            }
        }
        if (ids!="")
        {
            // Example: ticking IDs 4 and 9 builds "4,9,", which becomes ["4","9"] once the
            // trailing comma is trimmed.
            string[] idList=ids.TrimEnd(',').Split(',');
            string[] parameters=new string[idList.Length+1];
            string[] values=new string[idList.Length+1];
            parameters[0]="@UserID";
            values[0]=Convert.ToString(Session.Contents["jsuserid"]);
            string inList="";
            // Continuing the example, the parameters become @UserID, @ID0, @ID1 with the values
            // user, "4", "9", and inList becomes "@ID0,@ID1". The IDs therefore reach the SQL only
            // as parameters, and the UserID condition limits the delete to the session user's
            // rows.
            for(int i=0;i<idList.Length;i++)
            {
                parameters[i+1]="@ID"+i;
                values[i+1]=idList[i];
                inList+=(i>0?",":"")+"@ID"+i;
            }
            SqlServerProvider sqlpr=new SqlServerProvider(connectionString);
            sqlpr.CommandText="delete  from tblJSEducations where UserID=@UserID "+
                " and educationID in("+inList+")";
            sqlpr.ParameterCollection=parameters;
            sqlpr.ValueCollection=values;
            sqlpr.ExecuteNonQuery();
        }
    }

    protected void btnNew_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("education.aspx");
    }
}
