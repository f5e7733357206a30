/*
 * Displays the body of one cover letter for the signed-in job seeker, picked by the letterid query
 * string value. Each load registers the print popup script and wires the print button to it;
 * visitors without jsuserid in session are sent to login.aspx. Any exception during loading is
 * shown in literalError.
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

public partial class JobSeekers_viewletter : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
	private string connectionString = "";

	public JobSeekers_viewletter()
	{ }

	protected void Page_Load(object sender, EventArgs e)
	{
		try
		{
			connectionString = WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
			Common com = new Common();
			ClientScript.RegisterClientScriptBlock(this.GetType(), "openWindowLetter",
				com.CreateScriptForPrint("Letter"));
			// Returning false stops a postback, so printing happens only in the client popup
			// opened by the script registered above.
			btnPrint.Attributes.Add("onclick", "openWindowLetter('Letter',400,700);return false;");
			if (Session.Contents["jsuserid"] == null)
			{
				Response.Redirect("login.aspx");
			}
			else
			{
				// The query below also filters by the session's user, so only a letter belonging
				// to the signed-in user can match this ID.
				string letterID = Request.QueryString.Get("letterid");
				if (!IsPostBack)
				{
					ShowLetter(letterID);
				}
			}
		}
		catch (Exception ex)
		{
			literalError.Text = ex.Message;
		}
	}

	private void ShowLetter(string letterID)
	{
		SqlServerProvider sqlProvider = new SqlServerProvider(connectionString);
		sqlProvider.CommandText = @"select  * from tblJSCoverLetters where UserID=@UserID and LetterID=@LetterID;";
		sqlProvider.ParameterCollection = new string[] { "@UserID", "@LetterID" };
		sqlProvider.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]), letterID };
		DataRow row = sqlProvider.GetDataRow();
		// When no row matches, the body is left empty rather than raising an error.
		if (row != null) literalBody.Text = row["Body"].ToString();
	}
}
