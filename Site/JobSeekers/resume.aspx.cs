/*
 * Creates or edits one of the signed-in job seeker's resumes. Page_Load requires a session user,
 * fills the qualification list and, when ResumeID is in the query, loads that resume into the
 * form. A new resume is blocked once Common.CheckResume returns 5 or more. btnNext_Click saves
 * through AddNewOrUpdateResume, keeps the resume ID in session and moves on to resumedetails.aspx.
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

public partial class JobSeekers_resume : System.Web.UI.Page
{
    string connectionString = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        string resumeID = Request.QueryString.Get("ResumeID");
        try
        {
            connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
            if (Session.Contents["jsuserid"] == null)
            {
                Response.Redirect("login.aspx");
            }
            else
            {
                if (resumeID == null)
                {
                    resumeID = "";
                }
                if (!IsPostBack)
                {
                    txtContactEmail.Text = Convert.ToString(Session["jsemail"]);
                    // The qualification list must be bound before EditResume sets its selected
                    // value, or the saved value would not be among the items.
                    LoadDataForDropDownList();
                    EditResume(resumeID);
                }
            }
            
            
            // Checked on every request, so Next stays disabled on postbacks while the limit holds;
            // editing an existing resume is never limited.
            if (resumeID == null || resumeID == "")
            {
                Common common = new Common(connectionString);
                if (common.CheckResume(Convert.ToString(Session.Contents["jsuserid"])) >= 5)
                {
                    btnNext.Enabled = false;
                }
                else
                {
                    btnNext.Enabled = true;
                }
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }
    private void LoadDataForDropDownList()
    {
        Common common = new Common(connectionString);
        DataTable dataTable = common.GetDataTable(" select * from tblJSCertificates;");
        DropDownListHelper dropDownListHelper=new DropDownListHelper();
        dropDownListHelper.FillDataTableToDropDownList(dataTable, ddlQualification, "CertificateName", "CertificateID", "");
    }
    private void EditResume(string resumeID)
    {
        if (resumeID != "" && resumeID !=null)
        {
            SqlServerProvider sqlServerProvider = new SqlServerProvider(connectionString);
            sqlServerProvider.CommandText = "SPViewResume";
            sqlServerProvider.CommandType = CommandType.StoredProcedure;
            // The session user ID goes with the resume ID, so the procedure receives both to pick
            // the row.
            sqlServerProvider.ParameterCollection = new string[] { "@UserID", "@ResumeID" };
            sqlServerProvider.ValueCollection = new string[] { Session["jsuserid"].ToString(), resumeID };
            DataRow dataRow = sqlServerProvider.GetDataRow();
            if (dataRow != null)
            {
                // Columns are read by position from SPViewResume: 0 is the ID, 2 to 9 the form
                // fields, 11 the template and 10 the confidential flag, whose boolean text "True"
                // picks the radio button. The hidden ResumeID field keeps the ID across the
                // postback so the save updates instead of creating.
                ResumeID.Value = dataRow[0].ToString();
                txtJob.Text = dataRow[2].ToString();
                txtContactEmail.Text = dataRow[3].ToString();
                txtObjective.Text = dataRow[4].ToString();
                txtSkills.Text = dataRow[5].ToString();
                ddlExperienceYear.SelectedValue = dataRow[6].ToString();
                ddlQualification.SelectedValue = dataRow[7].ToString();
                txtCurrentCompany.Text = dataRow[8].ToString();
                ddlViewable.SelectedValue = dataRow[9].ToString();
                ddlTemplate.SelectedValue = dataRow[11].ToString();
                if (dataRow[10].ToString() == "True")
                {
                    rdbConfidential.Checked = true;
                }
                else
                {
                    rdbNotConfidential.Checked = true;
                }
                btnNext.Text = "Update";
            }
        }
    }
    protected void btnNext_Click(object sender, EventArgs e)
    {
        try
        {
            RecruitVietnam RCV = new RecruitVietnam();
            RCV.ConnectionString = connectionString;
            // An empty hidden ResumeID is sent as "0", and the returned ID is used only in that
            // case, so Session["ResumeID"] holds either the edited resume's ID or the new one.
            int resumeId = RCV.AddNewOrUpdateResume(((ResumeID.Value != "") ? ResumeID.Value : "0"), Convert.ToString(Session.Contents["jsuserid"]), txtJob.Text, txtContactEmail.Text, txtObjective.Text,
                        txtSkills.Text, ddlExperienceYear.SelectedValue, ddlQualification.SelectedValue, txtCurrentCompany.Text, ddlViewable.SelectedValue, ddlTemplate.SelectedValue, rdbConfidential.Checked);
            // Failure is read from RCV.ErrorMessage rather than an exception, and the redirect
            // happens only when it is empty.
            if (RCV.ErrorMessage != "")
            {
                literalError.Text = "Error: " + RCV.ErrorMessage;
            }
            else
            {
                if (ResumeID.Value != "")
                        Session["ResumeID"] = ResumeID.Value;
                    else
                        Session["ResumeID"] = resumeId;
                Response.Redirect("resumedetails.aspx");
            }
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }
    }
}
