/*
 * Creates or edits a job alert for the signed-in job seeker. Every request refills the category
 * and industry dropdowns from one two-query batch. On first load, an AlertID query string loads
 * that alert into the form, but only if it belongs to the session user; otherwise the email
 * defaults to the session's. Saving passes the hidden AlertID, or "0" for a new alert, to
 * SaveAlert and returns to the alert list on success.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Configuration;

public partial class JobSeekers_jobalert : System.Web.UI.Page
{
    private string connectionString = "";

    protected void Page_Load(object sender, EventArgs e)
    {

        connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
        if (Session.Contents["jsuserid"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }

        //Get Query String
        string jobAlertID = Request.QueryString.Get("JobAlertID");

        DropDownListHelper dropDownListHelper = new DropDownListHelper();
        Common common = new Common(connectionString);
        // Both result sets come back in one DataSet. The arrays passed next are positional: table
        // 0 goes with ddlJobCategory and table 1 with ddlJobIndustry, each using the text and
        // value column names at the same index.
        DataSet dataSet= common.GetDataSet("select * from tblJobCategories; Select * from tblJobIndustries;");
        DropDownList[] dropDownLists = {ddlJobCategory,ddlJobIndustry};
        dropDownListHelper.FillDataTableToDropDownList(dataSet, dropDownLists, new string[] { "JobCategoryName", "JobIndustryName" }, new string[] { "JobCategoryID", "JobIndustryID" }, new string[] {"",""});

        //Edit Alert
        if (!IsPostBack)
        {
            // Loading the alert only on first load keeps the user's edits on postback. The
            // dropdowns were filled just above, so SelectedValue can match their items.
            EditJobAlert(jobAlertID);
        }
    }
    private void EditJobAlert(string jobAlertID)
    {
        if(jobAlertID !="" && jobAlertID != null)
        {
            SqlServerProvider sqlServerProvider = new SqlServerProvider(connectionString);
            sqlServerProvider.CommandText = "select * from tblJSJobAlerts where UserID=@UserID and  AlertID= @AlertID ";
            sqlServerProvider.ParameterCollection = new string[] { "@UserID", "@AlertID" };
            sqlServerProvider.ValueCollection = new string[] {Session["jsuserid"].ToString(),jobAlertID };
            DataRow dataRow = sqlServerProvider.GetDataRow();
            if (dataRow != null)
            {
                // Fields are read by column position, so the column order of tblJSJobAlerts must
                // match these indices.
                AlertID.Value = dataRow[0].ToString();
                txtKeyword.Text = dataRow[2].ToString();
                txtCity.Text = dataRow[3].ToString();
                ddlJobCategory.SelectedValue = dataRow[4].ToString();
                ddlJobIndustry.SelectedValue = dataRow[5].ToString();
                txtEmail.Text = dataRow[6].ToString();
                ddlSchedule.SelectedValue = dataRow[7].ToString();
            }
        }
        else
        {
            txtEmail.Text = Session["jsemail"].ToString();
        }
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        RecruitVietnam obvoVio = new RecruitVietnam();
        obvoVio.ConnectionString = connectionString;

        if (obvoVio.SaveAlert((AlertID.Value != "" ? AlertID.Value : "0"), Session["jsuserid"].ToString(), txtKeyword.Text, txtCity.Text, ddlJobCategory.SelectedValue, ddlJobIndustry.SelectedValue, txtEmail.Text, ddlSchedule.SelectedValue))
        {
            Response.Redirect("jobalerts.aspx");
        }
        else
        {
            literalError.Text = obvoVio.ErrorMessage;
        }
    }
}
