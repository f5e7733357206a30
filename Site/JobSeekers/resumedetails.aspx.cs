/*
 * Edits the details of a job seeker's resume chosen by the ResumeID session value; visitors
 * without jsuserid go to login.aspx and those without ResumeID go to resumes.aspx. On first load
 * the category, industry and province lists are filled, then the stored resume is loaded into the
 * form and the button is renamed Update. Saving calls AddNewOrUpdateResume with a flag taken from
 * the button text, and on success clears ResumeID and picks the next page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

public partial class JobSeekers_resumedetails : System.Web.UI.Page
{
    private string connectionString = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString; if (Session.Contents["jsuserid"] == null)
                Response.Redirect("login.aspx");
            // The hidden ResumeID field is refreshed from the session on every request, so
            // SaveResumeDetails can read it on postbacks.
            if (Session["ResumeID"] == null)
                Response.Redirect("resumes.aspx");
            else
                ResumeID.Value = Session["ResumeID"].ToString();
            if (!IsPostBack)
            {
                // The lists are filled before EditResume so that the SelectedValue assignments
                // there find matching items.
                LoadDataForDropDownList();
                EditResume(Session["ResumeID"].ToString());
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }
    private void LoadDataForDropDownList()
    {
        DropDownListHelper dropDownListHelper1 = new DropDownListHelper();
        Common common1 = new Common(connectionString);
        // The three result tables come back in the same order as the lists, text columns and ID
        // columns given below.
        DataSet ds = common1.GetDataSet("select * from tblJobCategories; Select * from tblJobIndustries;select * from tblProvinces");
        DropDownList[] drlsArray = { ddlCategory, ddlIndustry, ddlProvince };
        dropDownListHelper1.FillDataTableToDropDownList(ds, drlsArray,
            new string[] { "JobCategoryName", "JobIndustryName", "ProvinceName" },
            new string[] { "JobCategoryID", "JobIndustryID", "ProvinceID" },
            new string[] { "", "", "" });
    }
    /// <summary>
    /// Loads one resume for the session user through SPViewResumeDetails; with an empty ID or no
    /// row returned, the form keeps its defaults and the button keeps its original text.
    /// </summary>
    private void EditResume(string resumeID)
    {
        if (resumeID != "" && resumeID != null)
        {
            SqlServerProvider sqlServerProvider1 = new SqlServerProvider(connectionString);
            sqlServerProvider1.CommandText = "SPViewResumeDetails";
            sqlServerProvider1.CommandType = CommandType.StoredProcedure;
            sqlServerProvider1.ParameterCollection = new string[] { "@UserID", "@ResumeID" };
            sqlServerProvider1.ValueCollection = new string[] { Session["jsuserid"].ToString(), resumeID };
            DataRow resumeRow = sqlServerProvider1.GetDataRow();
            if (resumeRow != null)
            {
                literalTitle.Text = resumeRow["ResumeTitle"].ToString();
                // The columns after ResumeTitle are read by position, so they depend on the
                // procedure's column order.
                txtPosition.Text = resumeRow[1].ToString();
                ddlCategory.SelectedValue = resumeRow[2].ToString();
                ddlIndustry.SelectedValue = resumeRow[3].ToString();
                ddlProvince.SelectedValue = resumeRow[4].ToString();
                txtCity.Text = resumeRow[5].ToString();
                txtStartSalary.Text = resumeRow[6].ToString();
                txtEndSalary.Text = resumeRow[7].ToString();
                ddlCurrency.SelectedValue = resumeRow[8].ToString();
                // Bit columns convert to the strings "True" or "False", so only "True" checks the
                // box.
                chkNegotive.Checked = (resumeRow[9].ToString() == "True") ? true : false;
                chkRalocate.Checked = (resumeRow[10].ToString() == "True") ? true : false;
                rblType.SelectedValue = resumeRow[11].ToString();
                rblLevel.SelectedValue = resumeRow[12].ToString();
                ddlStatus.SelectedValue = resumeRow[13].ToString();                
                txtDescription.Text = resumeRow[14].ToString();
                btnNext.Text = "Update";
            }
        }
    }
    /// <summary>
    /// An empty message from SaveResumeDetails means the save succeeded.
    /// </summary>
    protected void btnNext_Click(object sender, EventArgs e)
    {
        try
        {
            string errorMessage = SaveResumeDetails();
            if (errorMessage == "")
            {
                // With ResumeID cleared, a later visit that sets no new ID is redirected to
                // resumes.aspx.
                Session.Remove("ResumeID");
                // "Update" returns to the resume list, and any other button text goes to
                // thankyou.aspx.
                if (btnNext.Text == "Update") Response.Redirect("resumes.aspx");
                else
                    Response.Redirect("thankyou.aspx");
            }
            else
            {
                literalError.Text = errorMessage;
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }
    private string SaveResumeDetails()
    {
        string errorMessage = "";
        RecruitVietnam recruitVietnam1 = new RecruitVietnam();
        recruitVietnam1.ConnectionString = connectionString;
        // The first argument is true only when the button text is exactly "Save"; once EditResume
        // has loaded a row the text is "Update", which gives false. ResumeID.Value is passed in
        // either case.
        if (!recruitVietnam1.AddNewOrUpdateResume(
            (btnNext.Text == "Save") ? true : false,
            ResumeID.Value,
            txtPosition.Text,
            ddlCategory.SelectedValue,
            ddlIndustry.SelectedValue,
            ddlProvince.SelectedValue,
            txtCity.Text,
            txtStartSalary.Text,
            txtEndSalary.Text,
            ddlCurrency.SelectedValue,
            chkNegotive.Checked,
            chkRalocate.Checked,
            rblType.SelectedValue,
            rblLevel.SelectedValue,
            ddlStatus.SelectedValue, 
            txtDescription.Text))
        
        errorMessage = recruitVietnam1.ErrorMessage;
        // Empty on success; otherwise holds the message from RecruitVietnam.
        return errorMessage;
    }
}
