/*
 * Adds or edits one education entry for the signed-in job seeker. Page_Load sends visitors without
 * a session user ID to login. On the first load it fills the certificate list and then, when an
 * EducationID is in the query string, fills the form from that record. The save buttons route
 * through Save, which passes "0" as the ID for a new entry. They differ only in where they
 * redirect afterward.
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

public partial class JobSeekers_education : System.Web.UI.Page
{
    private string connectionString = "";

    protected  void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        if (Session.Contents["jsuserid"] == null)
        {
            // The return stops the rest of Page_Load from running for a visitor with no session.
            Response.Redirect("login.aspx");
            return;
        }
        string educationID = Request.QueryString.Get("EducationID");
        if (!IsPostBack)
        {
            Common com = new Common(connectionString);
            DataTable dt = com.GetDataTable("Select * from  tblJSCertificates");
            DropDownListHelper fillDropDown = new DropDownListHelper();
            // The certificate list must be filled before EditEducation runs, because EditEducation
            // sets its SelectedValue, which needs the matching item to exist.
            fillDropDown.FillDataTableToDropDownList(dt, ddlCertificate, "CertificateName", "CertificateID", "");
            EditEducation(educationID);
        }

    }

    private void EditEducation(string educationID)
    {
        // Both a null and an empty EducationID leave the form blank for a new entry.
        if ((educationID != "") && (educationID !=null)) {
            SqlServerProvider sql = new SqlServerProvider(connectionString);
            // Filtering on UserID as well as EducationID means an ID belonging to another user
            // returns no row, and the form stays blank.
            sql.CommandText = "select * from tblJSEducations where UserID=@UserID and  EducationID= @EducationID ";
            sql.ParameterCollection = new string[] { "@UserID","@EducationID" };
            sql.ValueCollection = new string[] { Session["jsuserid"].ToString(),educationID };
            DataRow row = sql.GetDataRow();
            if (row != null)
            {
                // Columns are read by position, so these indexes must match the column order of
                // tblJSEducations. Column 0 is the key kept in the hidden field and column 1 is
                // skipped.
                EducationID.Value = row[0].ToString();
                txtSchool.Text = row[2].ToString();
                ddlCountry.SelectedValue = row[3].ToString();
                txtFaculty.Text = row[4].ToString();
                txtMajor.Text = row[6].ToString();
                ddlCertificate.SelectedValue = row[5].ToString();
                rblMode.SelectedValue = row[7].ToString();
                txtFrom.Text = row[8].ToString();
                txtTo.Text = row[9].ToString();
                txtDescription.Text = row[10].ToString();
                btnSave.Text = "Update";
                // "Add more" is hidden while editing, because that button always saves as a new
                // entry.
                btnMore.Visible = false;
            }
        }
    }
    protected void btnNext_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(Session.Contents["jsuserid"]) != "")
        {
            Response.Redirect("experiences.aspx");
            return;
        }
        Response.Redirect("experience.aspx");
    }
    protected void btnMore_Click(object sender, EventArgs e)
    {
        // The ID "0" always saves the form as a new entry, then reloads an empty form for the next
        // one.
        if (Save("0"))
            Response.Redirect("education.aspx");
        
    }

    private bool Save(string id)
    {
        RecruitVietnam recruit = new RecruitVietnam();
        recruit.ConnectionString = connectionString;

        // On failure, the error text from the save call is shown and the caller does not redirect.
        if (!recruit.AddNewOrUpdateEducation(id, Convert.ToString(Session.Contents["jsuserid"]), txtSchool.Text, ddlCountry.SelectedValue, txtFaculty.Text, ddlCertificate.SelectedValue, txtMajor.Text, rblMode.SelectedValue, txtFrom.Text, txtTo.Text, txtDescription.Text)) { 
            literalError.Text = "Error: " +  recruit.ErrorMessage;
            return false;
        }
        return true;
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
      
        // An empty hidden field means the form holds a new entry, which is saved with ID "0".
        string id="0";
        if (EducationID.Value != "")
            id = EducationID.Value;
        if (!Save(id))
            return;
        // After an update the user returns to the education list; after an insert the form reloads
        // blank.
        if (id != "0")
        {
            Response.Redirect("educations.aspx");
            return;
        }
        Response.Redirect("education.aspx");
    }
}
