/*
 * Lists the signed-in job seeker's work experiences and lets them delete checked rows, add a new
 * one or move on to skills. Anonymous visitors are sent to login before anything is queried.
 * ShowExperience loads the session user's rows into GridView1. btnDelete_Click deletes the checked
 * rows and then reloads, so the grid shows the result of the deletion.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;

public partial class JobSeekers_experiences : System.Web.UI.Page
{
    private string connectionString = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
        if (Session.Contents["jsuserid"] ==null)
        {
            Response.Redirect("login.aspx");
            return;
        }

        if (!IsPostBack)
        {
            ShowExperience();
        }
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        DeleteExperience();
        ShowExperience();
    }
    private void ShowExperience()
    {
        //Get Data
        SqlServerProvider sqlServerProvider = new SqlServerProvider(connectionString);
        sqlServerProvider.CommandText = "select ExperienceID,Company, Nationality, Address ,  JobPosition ,Salary " +
                 "  from tblJSExperiences where UserID=@UserID";
        sqlServerProvider.ParameterCollection = new string[] { "@UserID" };
        sqlServerProvider.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]) };
        DataTable dataTable = sqlServerProvider.GetDataTable();

        GridViewHelper gridViewHelper = new GridViewHelper();
        gridViewHelper.FillDataTableToGridView(dataTable, GridView1);

        // With no rows there is nothing to delete, so the delete button is hidden; nothing in this
        // class shows it again.
        if (dataTable.Rows.Count == 0)
        {
            btnDelete.Visible = false;
        }
    }
    private void DeleteExperience()
    {
       
        //Loop gridview get experienceid checkkbox  value for delete
        string selectedIDs = "";
        foreach (GridViewRow gridViewRow in GridView1.Rows)
        {
            // The checkbox is found in the first cell, and that same cell's text is taken as the
            // experience id, so the id and the checkbox share column 0.
            CheckBox cb = (CheckBox) gridViewRow.Cells[0].FindControl("chkExperienceID");
            if(cb.Checked == true)
            {
                selectedIDs = selectedIDs + gridViewRow.Cells[0].Text + ",";
            }
        }

        if (selectedIDs != "")
        {
            // Example: checks on ids 4 and 9 give "4,9,", which trims and splits into ["4","9"].
            // Parameter 0 is @UserID and each id gets its own @ExperienceID{i}, producing the list
            // "@ExperienceID0,@ExperienceID1".
            string[] experienceIDs = selectedIDs.TrimEnd(',').Split(',');
            string[] parameters = new string[experienceIDs.Length + 1];
            string[] values = new string[experienceIDs.Length + 1];
            parameters[0] = "@UserID";
            values[0] = Convert.ToString(Session.Contents["jsuserid"]);
            string inList = "";
            for (int i = 0; i < experienceIDs.Length; i++)
            {
                parameters[i + 1] = "@ExperienceID" + i;
                values[i + 1] = experienceIDs[i];
                inList = inList + (i > 0 ? "," : "") + parameters[i + 1];
            }

            SqlServerProvider sqlServerProvider = new SqlServerProvider(connectionString);
            // Matching on UserID as well as the id list limits deletion to rows owned by the
            // session user.
            sqlServerProvider.CommandText = "delete  from tblJSExperiences where UserID=@UserID and experienceID in(" + inList + ")";
            sqlServerProvider.ParameterCollection = parameters;
            sqlServerProvider.ValueCollection = values;
            sqlServerProvider.ExecuteNonQuery();
        }

    }
    protected void btnNext_Click(object sender, EventArgs e)
    {
        Response.Redirect("skills.aspx");
    }
    protected void btnNew_Click(object sender, EventArgs e)
    {
        Response.Redirect("experience.aspx");
    }
}
