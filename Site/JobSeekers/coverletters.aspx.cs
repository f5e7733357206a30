/*
 * Manages the signed-in job seeker's cover letters. ShowCoverLetter loads them through
 * SPViewCoverLetter into GridView1, and MakeUrlForImage fills each row's copy, view and
 * default-letter controls. Deleting removes the ticked letters with one parameterized DELETE and
 * then re-shows the grid. The grid's RowUpdating event marks a letter as default through
 * SPDefaultCoverLetter and updates the "jscoverletter" session value that MakeUrlForImage compares
 * against. Five letters is the count at which copying and New are switched off.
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

public partial class JobSeekers_coverletters : System.Web.UI.Page
{
    private string connectionString = "";
    
    #region Handle Events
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
            ShowCoverLetter();
        }
    }
    #endregion
    #region Show Cover Letter
    private void ShowCoverLetter()
    {
        SqlServerProvider data = new SqlServerProvider(connectionString);
        data.CommandText = "SPViewCoverLetter";
        data.CommandType = CommandType.StoredProcedure;
        data.ParameterCollection = new string[]{"@UserID"};
        data.ValueCollection = new string[]{Convert.ToString(Session.Contents["jsuserid"])};

        DataTable dtbData = data.GetDataTable();
        GridViewHelper helper = new GridViewHelper();
        helper.FillDataTableToGridView(dtbData, GridView1);

        // Copying offers a further letter, so it is enabled only while fewer than five exist; at
        // five rows copying and New are both off.
        bool enableCopyText = dtbData.Rows.Count < 5;
        
        MakeUrlForImage(enableCopyText);

        if (dtbData.Rows.Count == 0)
        {
            btnDelete.Enabled = false;
        }

        if (dtbData.Rows.Count >= 5)
        {
            btnNew.Enabled = false;
        }
        else
        {
            btnNew.Enabled = true;
        }
    }

    /// <summary>
    /// Relies on the grid's column layout: cell 0 holds the letter ID, cell 2 a HyperLink with the
    /// subject, and cells 5, 6 and 7 the Copy, View and DefaultLetter controls.
    /// </summary>
    private void MakeUrlForImage(bool enableCopy)
    {
        foreach (GridViewRow gvr in GridView1.Rows)
        {
            string letterID = gvr.Cells[0].Text;
            string letterSubject = ((HyperLink)gvr.Cells[2].Controls[0]).Text;
            
            HyperLink hplStep = null;
            hplStep = (HyperLink)gvr.Cells[5].FindControl("Copy");
            
            if (enableCopy)
            {
                // The subject is URL-encoded because it is free text placed in a query string; the
                // ID is passed as shown in the cell.
                hplStep.NavigateUrl = "copyletter.aspx?letterid=" + letterID + "&title=" + HttpUtility.UrlEncode(letterSubject);
                hplStep.Text += "Click here to copy Cover Letter";
            }
            else
            {
                hplStep.Text += "You can not copy Cover Letter";
            }

            //View
            hplStep = (HyperLink)gvr.Cells[6].FindControl("View");
            hplStep.NavigateUrl = "viewletter.aspx?letterid=" + letterID;
            hplStep.Text += "Click here to view Cover Letter";

            //Make default
            ImageButton imgButton = null;
            imgButton = (ImageButton)gvr.Cells[7].FindControl("DefaultLetter");
            // The row whose ID equals the session's default letter ID gets the check icon; every
            // other row gets a tooltip offering to make it default.
            if (gvr.Cells[0].Text == Session["jscoverletter"].ToString())
            {
                imgButton.ImageUrl = "/icons/check.gif";
                imgButton.ToolTip += "Default Cover Letter";
            }
            else
            {
                imgButton.ToolTip += "Click here to make default Cover Letter";
            }
        }
    }
    
    #endregion
    #region btnNew_Click
    protected void btnNew_Click(object sender, EventArgs e)
    {
        Response.Redirect("coverletter.aspx");
    }
    #endregion
    #region "Delete selected cover letter"
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        DeleteCoverLetter();
        ShowCoverLetter();
    }
    private void DeleteCoverLetter()
    {
        string selectedLetter = "";
        foreach (GridViewRow gvr in GridView1.Rows)
        {
            CheckBox chkBox = (CheckBox)gvr.Cells[0].FindControl("chkCoverLetterID");
            if (chkBox.Checked)
            {
                selectedLetter += gvr.Cells[0].Text + ",";
            }
        }
        
        if (selectedLetter != "")
        {
            string[] letterIDs = selectedLetter.Substring(0, selectedLetter.Length - 1).Split(',');
            string[] parameters = new string[letterIDs.Length + 1];
            string[] values = new string[letterIDs.Length + 1];
            parameters[0] = "@UserID";
            values[0] = Convert.ToString(Session.Contents["jsuserid"]);
            string letterList = "";
            for (int i = 0; i < letterIDs.Length; i++)
            {
                parameters[i + 1] = "@LetterID" + i;
                values[i + 1] = letterIDs[i];
                letterList += (i > 0 ? "," : "") + parameters[i + 1];
            }

            SqlServerProvider data = new SqlServerProvider(connectionString);
            // The UserID condition limits the delete to rows owned by the signed-in user, whatever
            // IDs were posted.
            data.CommandText = "delete " +
                               " from tblJSCoverLetters " +
                               " where UserID=@UserID and LetterID in(" + letterList + ")";
            data.ParameterCollection = parameters;
            data.ValueCollection = values;
            data.ExecuteNonQuery();
        }
    }
    #endregion

    #region Update Default Cover Letter
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // Cell 0 of the updated row carries the letter ID; an empty cell skips the update.
        GridViewRow gvr = GridView1.Rows[e.RowIndex];
        string coverLetterID = gvr.Cells[0].Text;
        if (coverLetterID != "")
        {
            // The session and the grid change only when the procedure reports at least one
            // affected row; the redraw then moves the check icon to the new default.
            if (DefaultLetter(coverLetterID))
            {
                Session.Contents["jscoverletter"] = coverLetterID;
                ShowCoverLetter();
            }
        }
    }
    /// <summary>
    /// Returns false both when no row is affected and when the call throws; in the second case the
    /// message appears in literalError.
    /// </summary>
    private bool DefaultLetter(string letterID)
    {
        bool result = false;
        try
        {
            SqlServerProvider data = new SqlServerProvider(connectionString);
            data.CommandText = "SPDefaultCoverLetter";
            data.CommandType = CommandType.StoredProcedure;
            data.ParameterCollection = new string[]{"@UserID", "@CoverLetterID"};
            data.ValueCollection = new string[]{Convert.ToString(Session.Contents["jsuserid"]), letterID};
            result = data.ExecuteNonQuery() > 0;
        }
        catch (Exception ex)
        {
            literalError.Text = ex.Message;
        }

        return result;
    }
    #endregion
}
