/*
 * Shows the signed-in seeker's resumes, each with a Viewable drop-down, and saves changed values.
 * Columns are read by position: 0 is the resume ID, 1 is a link, 2 holds the drop-down and 3 is
 * the stored Viewable value. MakeDefaultValue presets each drop-down from column 3 and marks the
 * resume whose ID equals Session["jsresume"] with an icon. The button calls SetResumeSearch to
 * write the changes, then ShowResume to reload the list.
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
using System.Data.SqlClient;

public partial class JobSeekers_resumesearch : System.Web.UI.Page
{
    private string connectionString = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        if (Session.Contents["jsuserid"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            // Set only on first load; the value is read elsewhere.
            Session["ResumeStatus"] = "Update";
            ShowResume();
        }
    }
    #region Show Resume
    private void ShowResume()
    {
        SqlServerProvider provider = new SqlServerProvider(connectionString);
        provider.CommandText = "select * from vwResumes  where UserID=@UserID";
        provider.ParameterCollection = new string[] { "@UserID" };
        provider.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]) };
        DataTable table = provider.GetDataTable();
        GridViewHelper helper = new GridViewHelper();
        helper.FillDataTableToGridView(table, GridView1);
        MakeDefaultValue();
        // The save button is enabled only when the user has at least one resume.
        if (table.Rows.Count > 0)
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
        foreach (GridViewRow grv in GridView1.Rows)
        {
            string status = grv.Cells[3].Text;
            DropDownList ddlViewable = (DropDownList)grv.Cells[2].FindControl("ddlViewable");
            // Setting SelectedValue requires the stored status to be one of the drop-down's
            // values.
            ddlViewable.SelectedValue = status;           
           
            if(grv.Cells[0].Text==Session["jsresume"].ToString())
            {
                
                HyperLink link = (HyperLink)grv.Cells[1].Controls[0];
                link.Text += " <img src=\"/icons/check.gif\" border=0 alt='Activate Resume'>";                
            }
        }
        // Column 3 is hidden only after its values have set the drop-downs.
        GridView1.Columns[3].Visible=false;
    }
    #endregion

    #region Set ResumeUpdate
    private bool SetResumeSearch()
    {
        bool updated = false;
        try
        {
            string updateString = "";
            List<string> parameters = new List<string>();
            List<string> values = new List<string>();
            parameters.Add("@UserID");
            values.Add(Convert.ToString(Session.Contents["jsuserid"]));
            int index = 0;
            foreach (GridViewRow grv in GridView1.Rows)
            {
                DropDownList ddlViewable = (DropDownList)grv.Cells[2].FindControl("ddlViewable");
                if (grv.Cells[3].Text != ddlViewable.SelectedValue)
                {
                    // The UserID condition limits each update to the signed-in user's own resumes.
                    updateString = updateString + "Update tblJSResumes set Viewable = @Viewable" + index.ToString() +
                                   " where UserID =@UserID and ResumeID=@ResumeID" + index.ToString() + " ";
                    parameters.Add("@Viewable" + index.ToString());
                    values.Add(ddlViewable.SelectedValue);
                    parameters.Add("@ResumeID" + index.ToString());
                    values.Add(grv.Cells[0].Text);
                    index++;
                }
            }
            if (updateString != "")
            {
                SqlServerProvider provider = new SqlServerProvider(connectionString);
                provider.CommandText = updateString;
                provider.ParameterCollection = parameters.ToArray();
                provider.ValueCollection = values.ToArray();
                updated = (provider.ExecuteNonQuery() > 0);
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
        return updated;
    }
    #endregion   
    #region Event Button
    protected void btnNew_Click(object sender, EventArgs e)
    {
        // The result is ignored; ShowResume always rebinds, so the grid shows the values as
        // stored.
        SetResumeSearch();
        ShowResume();
    }
    #endregion
}
