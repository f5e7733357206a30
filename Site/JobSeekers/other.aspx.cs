/*
 * Edits the signed-in job seeker's other profile details (strength, weakness, hobbies, family and
 * reference), stored in tblJSOthers. ShowOtherInfo loads an existing row into the text boxes and
 * sets btnComplete's text. btnComplete_Click later reads that text to choose between adding and
 * updating.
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

public partial class JobSeekers_other : System.Web.UI.Page
{
    private string connectionString = "";
    #region Handle Events
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        
        if (Session.Contents["jsuserid"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (!IsPostBack)
        {
            ShowOtherInfo();
        }
    }
    #endregion

    #region Show Other Info
    private void ShowOtherInfo()
    {
        SqlServerProvider data = new SqlServerProvider(connectionString);
        data.CommandText = "select * from  tblJSOthers where UserID=@UserID";
        data.ParameterCollection = new string[]{"@UserID"};
        data.ValueCollection = new string[]{Convert.ToString(Session["jsuserid"])};
        // Fields are read by position: column 0 is skipped and columns 1 to 5 fill the five boxes
        // in order, so changing the table's column order changes what is shown.
        DataRow dr = data.GetDataRow();

        if (dr != null)
        {
            txtStrength.Text = dr[1].ToString();
            txtWeekness.Text = dr[2].ToString();
            txtHobbies.Text = dr[3].ToString();
            txtFamily.Text = dr[4].ToString();
            txtReference.Text = dr[5].ToString();

            // The button text is the page's only record of whether a row exists; the button keeps
            // it across the postback, so the click handler sees it.
            btnComplete.Text = "Update";
        }
        else
        {
            btnComplete.Text = "Save";
        }

    }
    #endregion

    #region Update My Account
    protected void btnComplete_Click(object sender, EventArgs e)
    {
        // With every box empty nothing is saved, and the user goes straight to thankyou.aspx.
        if (txtStrength.Text != "" || txtStrength.Text != ""
            || txtWeekness.Text != "" || txtHobbies.Text != ""
            || txtFamily.Text != "" || txtReference.Text != "")
        {
            RecruitVietnam rcv = new RecruitVietnam();
            rcv.ConnectionString = connectionString;
            // "Save" means no row was found, so true asks AddNewOrUpdateOthers to add; "Update"
            // passes false.
            if (rcv.AddNewOrUpdateOthers(btnComplete.Text == "Save" ? true : false,
                                        Convert.ToString(Session["jsuserid"]),
                                        txtStrength.Text,
                                        txtWeekness.Text,
                                        txtHobbies.Text,
                                        txtFamily.Text,
                                        txtReference.Text) == true )
            {
                Response.Redirect("thankyou.aspx");
            }
            else
            {
                literalError.Text = "Error: " + rcv.ErrorMessage;
            }
        }
        else
        {
            Response.Redirect("thankyou.aspx");
        }
    }
    #endregion
}
