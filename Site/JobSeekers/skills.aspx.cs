/*
 * Edits the single skills record of the signed-in job seeker. Page_Load redirects visitors without
 * a session user ID to login and fills the form on the first load. The hidden SkillID field tells
 * a new record from an existing one, and the save and next buttons both branch on it. After
 * saving, users with an existing record go to the resume list and new users go to the resume form.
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

public partial class JobSeekers_skills : System.Web.UI.Page
{
    private string connectionString = "";

    protected  void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        if (Session.Contents["jsuserid"] == null)
        {
            Response.Redirect("login.aspx");
            // The return keeps EditSkill from running without a session user ID.
            return;
        }
        if (!IsPostBack)
        { EditSkill(); }
    }

    private void EditSkill()
    {
        SqlServerProvider sql = new SqlServerProvider(connectionString);
        // The lookup uses only the user ID, so the form shows one row per user.
        sql.CommandText = "select * from tblJSSkills where UserID=@UserID";
        sql.ParameterCollection = new string[] { "@UserID" };
        sql.ValueCollection = new string[] { Session["jsuserid"].ToString() };
        DataRow row=sql.GetDataRow();
        if (row != null)
        {
            // Columns are read by position, so the order of tblJSSkills must match. Column 0 is
            // the key and column 1 is skipped.
            SkillID.Value = row[0].ToString();
            txtSpeed.Text = row[2].ToString();
            txtSoftware.Text = row[3].ToString();
            // Each language rating is set through SelectedValue, so the stored values must match
            // the radio list items.
            rblVNSpeaking.SelectedValue = row[4].ToString();
            rblVNReading.SelectedValue = row[5].ToString();
            rblVNListening.SelectedValue = row[6].ToString();
            rblENSpeaking.SelectedValue = row[7].ToString();
            rblENReading.SelectedValue  = row[8].ToString();
            rblENListening.SelectedValue = row[9].ToString();
            txtDescription.Text = row[10].ToString();
            btnSave.Text = "Update";
        }
    }

    protected void btnNext_Click(object sender, EventArgs e)
    {
        // A filled SkillID means an existing record, which sends the user to the resume list
        // rather than the new-resume form.
        if (SkillID.Value != "")
        {
            Response.Redirect("resumes.aspx");
            return;
        }
        Response.Redirect("resume.aspx");
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        RecruitVietnam rcv = new RecruitVietnam();
        rcv.ConnectionString = connectionString;
        // An empty SkillID is sent as "0" to add a new record. Otherwise the existing ID is
        // updated.
        if (rcv.AddNewOrUpdateSkill(SkillID.Value!="" ? SkillID.Value : "0", Convert.ToString(Session.Contents["jsuserid"]), txtSpeed.Text, txtSoftware.Text, rblVNSpeaking.SelectedValue, rblVNReading.SelectedValue, rblVNListening.SelectedValue, rblENSpeaking.SelectedValue, rblENReading.SelectedValue, rblENListening.SelectedValue, txtDescription.Text)) { 
            if (SkillID.Value != "")
            {
                Response.Redirect("resumes.aspx");
                return;
            }
            Response.Redirect("resume.aspx");
        }
        else {
            // On failure, the error text from the save call is shown and the page stays on the
            // form.
            literalError.Text = "Error: " + rcv.ErrorMessage;
        }
    }
}
