/*
 * Lets the signed-in job seeker pick a display template for each of their resumes. ShowResume
 * binds vwResumes rows for the session user. MakeDefaultValue then sets each row's template
 * dropdown from a hidden column and marks the active resume. btnNew_Click saves, through
 * SetResumeTemplate, only the rows whose dropdown differs from the stored template, then reloads
 * so the hidden column carries the new values.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;

public partial class JobSeekers_resumetemplate : System.Web.UI.Page
{
    private string connectionString = "";

    protected void Page_Load(object sender, EventArgs e)
    {

        connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
        if(Session.Contents["jsuserid"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }

        if (!IsPostBack)
        {
            Session["ResumeStatus"] = "Update";
            ShowResume();
        }
    }
    private void ShowResume()
    {
        //Get Data
        SqlServerProvider sqlServerProvider = new SqlServerProvider(connectionString);
        sqlServerProvider.CommandText =
            "select * from vwResumes " +
            " where UserID=@UserID";
        sqlServerProvider.ParameterCollection = new string[] { "@UserID" };
        sqlServerProvider.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]) };
        DataTable dataTable = sqlServerProvider.GetDataTable();

        GridViewHelper gridViewHelper = new GridViewHelper();
        gridViewHelper.FillDataTableToGridView(dataTable, GridView1);

        MakeDefaultValue();

        // The save button is enabled only when there is at least one resume to update.
        if (dataTable.Rows.Count > 0)
        {
            btnNew.Enabled = true;
        }
        else
        {
            btnNew.Enabled = false;
        }
    }
    private void MakeDefaultValue()
    {
        // Column 3 holds the stored template id. It stays in the grid so its text can be read here
        // and in SetResumeTemplate, but it is hidden in the header and in every row.
        GridView1.HeaderRow.Cells[3].Visible = false;
        // For each row, the dropdown is preset from column 3. Where column 0 equals the session's
        // jsresume id, a check icon is appended to the link text in column 1.
        foreach(GridViewRow gridViewRow in GridView1.Rows)
        {
            //Make checked value for dropdwonlist
            string templateID = gridViewRow.Cells[3].Text;
            DropDownList ddlTemplate = (DropDownList)gridViewRow.Cells[2].FindControl("ddlTemplate");
            // Setting SelectedValue to the row's stored template id preselects it in that row's
            // dropdown.
            ddlTemplate.SelectedValue = templateID;
            gridViewRow.Cells[3].Visible = false;

            //Show activeresume hyperlink
            if(gridViewRow.Cells[0].Text == Session["jsresume"].ToString())
            {
                //Hyperlink
                HyperLink hyb = (HyperLink) gridViewRow.Cells[1].Controls[0];
                //Add Image after text
                hyb.Text = hyb.Text + " <img src=\"/icons/check.gif\" border=0 alt='Activate Resume'>";
            }
        }
    }
    private bool SetResumeTemplate()
    {
        bool returnBit = false;
        try
        {
            //Get Data
            string sql = "";
            List<string> parameters = new List<string>();
            List<string> values = new List<string>();
            parameters.Add("@UserID");
            values.Add(Convert.ToString(Session.Contents["jsuserid"]));
            int index = 0;
            foreach (GridViewRow gridViewRow in GridView1.Rows)
            {
                DropDownList ddlTemplate = (DropDownList)gridViewRow.Cells[2].FindControl("ddlTemplate");
                if (gridViewRow.Cells[3].Text != ddlTemplate.SelectedValue)
                {
                    sql = sql + "Update tblJSResumes set TemplateResume = @Template" + index + " where UserID =@UserID and ResumeID=@ResumeID" + index + ";";
                    parameters.Add("@Template" + index);
                    values.Add(ddlTemplate.SelectedValue);
                    parameters.Add("@ResumeID" + index);
                    values.Add(gridViewRow.Cells[0].Text);
                    // The index advances only for changed rows, so the parameter names stay
                    // numbered without gaps.
                    index++;
                }
            }

            if (sql != "")
            {
                SqlServerProvider sqlServerProvider = new SqlServerProvider(connectionString);
                sqlServerProvider.CommandText = sql;
                sqlServerProvider.ParameterCollection = parameters.ToArray();
                sqlServerProvider.ValueCollection = values.ToArray();
                returnBit = sqlServerProvider.ExecuteNonQuery() > 0;
            }

        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }

        return returnBit;
    }
    protected void btnNew_Click(object sender, EventArgs e)
    {
        // Saving runs before ShowResume so the reload reads the updated templates.
        SetResumeTemplate();
        ShowResume();
    }
}
