/*
 * Edits one cover letter of the signed-in job seeker. On first load it fills the form from the row
 * that matches both the LetterID in the query string and the session user. On save it passes the
 * ID, subject and body to RecruitVietnam.AddNewOrUpdateCoverLetter. The hidden LetterID field
 * carries the ID across postbacks, and when it is empty the save sends "0".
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

public partial class JobSeekers_coverletter : System.Web.UI.Page
{
    /// <summary>
    /// Set from configuration at the start of every Page_Load, before any click handler uses it.
    /// </summary>
    private string connectionString = "";

    protected void Page_Load(object sender, System.EventArgs e)
    {
        connectionString=System.Web.Configuration.WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
        if(Session.Contents["jsuserid"]==null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        string id=Request.QueryString.Get("LetterID");
        if (!IsPostBack)
        {
            EditCoverLetter(id);
        }
    }
    private void EditCoverLetter(string letterID)
    {
        // A missing LetterID (null) or an empty one skips the lookup, so the form stays blank for
        // a new letter.
        if(letterID!="" && letterID!=null)
        {
            SqlServerProvider sqlpr=new SqlServerProvider(connectionString);
            sqlpr.CommandText="select * from tblJSCoverLetters "+
                " where UserID=@UserID and LetterID=@LetterID";
            sqlpr.ParameterCollection=new string[]
            {
                "@LetterID",
                "@UserID"
            };
            sqlpr.ValueCollection=new string[]
            {
                letterID,
                Session["jsuserid"].ToString()
            };
            // Columns are read by position from select *, so a change in the table's column order
            // would put the wrong values in the ID, subject and body fields.
            DataRow dr=sqlpr.GetDataRow();
            if(dr!=null)
            {
                this.LetterID.Value=dr[0].ToString();
                this.txtSubject.Text=dr[2].ToString();
                this.txtBody.Text=dr[3].ToString();
            }
			
        }
    }  
    protected void btnSave_Click(object sender, System.EventArgs e)
    {
        string id="0";
        if(LetterID.Value!="")
            id=this.LetterID.Value;
        RecruitVietnam beldavo=new RecruitVietnam();
        beldavo.ConnectionString=connectionString;	
        // On failure the user stays on the form and sees the ErrorMessage; only a successful save
        // leaves for the list page.
        if(!beldavo.AddNewOrUpdateCoverLetter(id,Convert.ToString(Session.Contents["jsuserid"]),txtSubject.Text,txtBody.Text))
        {
            literalError.Text="Error: "+beldavo.ErrorMessage;
        }
        else
        {
            Response.Redirect("coverletters.aspx");
        }
    }
}
