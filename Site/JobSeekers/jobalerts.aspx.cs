/*
 * Lists the signed-in job seeker's job alerts in a paged grid, ten per page, using the
 * SPViewJobAlert procedure. Ticked rows are deleted one at a time through
 * RecruitVietnam.DeleteJobAlert. The grid's update command toggles a row's Activate flag in
 * tblJSJobAlerts. Every change and page switch ends in ShowData, which rebuilds the grid, hides
 * the status column, shows a lock icon for inactive alerts and sets the New and Delete buttons.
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

public partial class JobSeekers_jobalerts : System.Web.UI.Page
{
    private string connectionString = "";

    protected void Page_Load(object sender, System.EventArgs e)
    {
        connectionString=System.Web.Configuration.WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
        if(Session.Contents["jsuserid"]==null)
        {
            Response.Redirect("login.aspx");
        }
        if(!IsPostBack)
        {
            ShowData();
        }
    }
    protected void btnNew_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("jobalert.aspx");
    }

    protected void btnDelete_Click(object sender, System.EventArgs e)
    {
        string alertIDs="";
        foreach(GridViewRow row in GridView1.Rows)
        {
            CheckBox chkAlertID=(CheckBox)row.FindControl("chkAlertID");
            if(chkAlertID.Checked)
            {
                try
                {
                    // The alert ID is read from the second cell, while the checkbox is looked up
                    // anywhere in the row.
                    alertIDs+=row.Cells[1].Text+",";
                }
                catch(Exception ex)
                {
                    literalError.Text=ex.Message;
                }
            }
        }
        if(alertIDs!="")
        {//execute delete job alerts
            // Removes the trailing comma, so "3,7," becomes "3,7" and splitting it yields only
            // real IDs.
            alertIDs=alertIDs.Substring(0,alertIDs.Length-1);
            RecruitVietnam beldavo=new RecruitVietnam();
            beldavo.ConnectionString=connectionString;
            foreach(string strID in alertIDs.Split(','))
            {
                // Each ID gets its own delete call, paired with the session user's ID.
                beldavo.DeleteJobAlert(Convert.ToString(Session["jsuserid"]),strID);
            }
            ShowData();
        }
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new index must be set before ShowData binds the data, otherwise the grid would
        // redraw the old page.
        this.GridView1.PageIndex=e.NewPageIndex;
        ShowData();
    }
    private void ShowData()
    {
        try
        {
            SqlServerProvider sqlpr=new SqlServerProvider(connectionString);
            sqlpr.CommandText="SPViewJobAlert";
            sqlpr.ParameterCollection=new string[]
            {
                "@UserID"			
            };
            sqlpr.ValueCollection=new string[]
            {
                Convert.ToString(Session.Contents["jsuserid"])			
            };
            sqlpr.CommandType=CommandType.StoredProcedure;
            DataTable dt=sqlpr.GetDataTable();
            GridViewHelper gHelper=new GridViewHelper();
            gHelper.FillDataTableToGridView(dt,this.GridView1,10,10,PagerButtons.NumericFirstLast);

            this.GridView1.HeaderRow.Cells[8].Visible=false;
            MakeUrlForImage();
            if(GridView1.Rows.Count>0)
                this.btnDelete.Enabled=true;
            else 
                this.btnDelete.Enabled=false;
            // Five or more alerts disable New, so this page never lets the user start a sixth
            // alert.
            if(dt.Rows.Count>=5)
                this.btnNew.Enabled=false;
            else
                this.btnNew.Enabled=true;
        }
        catch(Exception ex)
        {
            literalError.Text=ex.Message;
        }
    }

    protected void GridView1_RowUpdating(object sender, System.Web.UI.WebControls.GridViewUpdateEventArgs e)
    {
        GridViewRow row=this.GridView1.Rows[e.RowIndex];
        string alertID=row.Cells[1].Text;
        // The status text in cell 9, "True" or "False", goes to ActivateAlert, which writes the
        // opposite value.
        string status=row.Cells[9].Text;

        if(alertID!="")
        {
            if(this.ActivateAlert(alertID,status))
            {
                ShowData();
            }
        }
    }
    private void MakeUrlForImage()
    {
        ImageButton ibnActviate;
        foreach(GridViewRow row in GridView1.Rows)
        {
            string status=row.Cells[9].Text;
            ibnActviate=(ImageButton)row.Cells[8].FindControl("ibnActviate");
            // Only the text "False" changes the icon; any other status keeps the button's own
            // image.
            if(status=="False")//Not Activating
                ibnActviate.ImageUrl="/icons/lock.gif";
            // The raw status cell is hidden from view after its text has been read.
            row.Cells[9].Visible=false;
        }
    }
    private bool ActivateAlert(string alertID,string status)
    {
        bool result=false;
        try
        {
            SqlServerProvider sqlpr=new SqlServerProvider(connectionString);
            sqlpr.CommandText="Update tblJSJobAlerts";
            // The SET clause is chosen from the current status: "True" sets Activate=0 and
            // anything else sets Activate=1, so each click flips the flag. Only fixed text is
            // joined into the SQL, and the IDs go in as parameters.
            sqlpr.CommandText+=status=="True"?" set Activate=0 ":" set Activate=1";
            sqlpr.CommandText+=" where UserID=@UserID and AlertID =@AlertID";
            sqlpr.ParameterCollection=new string[]
            {
                "@UserID",
                "@AlertID"
            };
            sqlpr.ValueCollection=new string[]
            {
                Convert.ToString(Session.Contents["jsuserid"]),
                alertID
            };
            // Returns true only if at least one row changed. An exception is shown in literalError
            // and also gives false, so the grid is not reloaded.
            result=sqlpr.ExecuteNonQuery()>0;
        }
        catch(Exception ex)
        {
            this.literalError.Text=ex.Message;
        }
        return result;
    }
}
