/*
 * Lists the signed-in job seeker's resumes from vwJSResumes in a grid, deletes the ticked ones,
 * and marks one resume as active. Session "jsresume" holds the active resume's ID. After
 * SPActivateResume changes rows, the session is set to match, and MakeUrlForImage puts a check
 * icon on that row. ShowResume rebuilds the grid after each change and allows copying and new
 * resumes only while the user has fewer than five.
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

public partial class JobSeekers_resumes : System.Web.UI.Page
{
    private string connectionString = "";
    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            connectionString=System.Web.Configuration.WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
            if(Session.Contents["jsuserid"]==null)
            {
                Response.Redirect("login.aspx");
            }
            else
            {
                // Reached only when a session user exists, so ShowResume never runs without one.
                if(!IsPostBack)
                {
                    ShowResume();
                }
            }
        }
        catch(Exception ex)
        {
            literalError.Text=ex.Message;
        }
    }

    protected void btnNew_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("resume.aspx");
    }

    protected void btnDelete_Click(object sender, System.EventArgs e)
    {
        try
        {
            DeleteResume();
            ShowResume();
        }
        catch(Exception ex)
        {
            literalError.Text=ex.Message;
        }
        
    }
    private void ShowResume()
    {
        SqlServerProvider sqlpr=new SqlServerProvider(connectionString);
        sqlpr.CommandText="select * from vwJSResumes "+
            " where UserID=@UserID";
        sqlpr.ParameterCollection=new string[]
                {
                    "@UserID"			
                };
        sqlpr.ValueCollection=new string[]
                {
                    Convert.ToString(Session.Contents["jsuserid"])			
                };				
        DataTable dt=sqlpr.GetDataTable();
        GridViewHelper gHelper=new GridViewHelper();
        gHelper.FillDataTableToGridView(dt,this.GridView1);
        // Copy links are built only when fewer than five resumes exist, the same limit that
        // disables New below.
        MakeUrlForImage(dt.Rows.Count<5);
        if(dt.Rows.Count==0)
            this.btnDelete.Enabled=false;
        if(dt.Rows.Count>=5)
            this.btnNew.Enabled=false;
        else
            this.btnNew.Enabled=true;
    }
    private void MakeUrlForImage(bool enableCopy)
    {
        foreach(GridViewRow row in GridView1.Rows)
        {
            string strResumeId=row.Cells[0].Text;
            // The title is taken from the hyperlink in cell 2 so it can be URL-encoded into the
            // copy link.
            string  strTitle=((HyperLink)row.Cells[2].Controls[0]).Text;
            HyperLink link=(HyperLink)row.Cells[6].FindControl("Copy");
            if(enableCopy)
            {
                // Example: resume 12 titled "Sales & Marketing" gives
                // copyresume.aspx?resumeid=12&title=Sales+%26+Marketing.
                link.NavigateUrl="copyresume.aspx?resumeid="+strResumeId+"&title="+HttpUtility.UrlEncode(strTitle);
                // The += appends to any text the link already has from its markup.
                link.Text+="Click here to copy resume";
            }
            else
            {
                link.Text+="You can not copy resume";
            }
            link=(HyperLink)row.Cells[7].FindControl("View");
            link.NavigateUrl="viewresume.aspx?resumeid="+strResumeId;
            link.Text+="Click here to view Resume";
            // Calls ToString on Session["jsresume"], so that key must be set whenever the grid has
            // rows. The matching row's title gets a check icon appended as HTML.
            if(row.Cells[0].Text==Session["jsresume"].ToString()) 
            {
                link=(HyperLink)row.Cells[2].Controls[0];
                link.Text+=@" <img src=""/icons/check.gif"" border=0 alt='Activate Resume'>";
            }
        }
    }
    private void DeleteResume()
    {
        string ids="";
        foreach(GridViewRow row in GridView1.Rows)
        {
            CheckBox chkResumeID=(CheckBox)row.Cells[0].FindControl("chkResumeID");
            if(chkResumeID.Checked)
            {
                ids +=row.Cells[0].Text+",";
            }
        }
        if (ids!="")
        {
            // Example: ticking 5 and 8 gives the parameters @UserID, @ID0, @ID1 and the clause
            // in(@ID0,@ID1). Each ID is bound as a parameter, and UserID keeps the delete to the
            // session user's resumes.
            string[] idList=ids.TrimEnd(',').Split(',');
            string[] parameters=new string[idList.Length+1];
            string[] values=new string[idList.Length+1];
            parameters[0]="@UserID";
            values[0]=Convert.ToString(Session.Contents["jsuserid"]);
            string inList="";
            for(int i=0;i<idList.Length;i++)
            {
                parameters[i+1]="@ID"+i;
                values[i+1]=idList[i];
                inList+=(i>0?",":"")+"@ID"+i;
            }
            SqlServerProvider sqlpr=new SqlServerProvider(connectionString);
            sqlpr.CommandText="delete  from tblJSResumes where UserID=@UserID"+
                " and resumeID in("+inList+")";
            sqlpr.ParameterCollection=parameters;
            sqlpr.ValueCollection=values;
            sqlpr.ExecuteNonQuery();
        }
    }

    protected void GridView1_RowUpdating(object sender, System.Web.UI.WebControls.GridViewUpdateEventArgs e)
    {
        try
        {
            GridViewRow row=this.GridView1.Rows[e.RowIndex];
            string resumeID=row.Cells[0].Text;
            if(resumeID!="")
            {
                // The session is updated only after the procedure reports changed rows, so the
                // check icon follows the database.
                if(this.ActivateResume(resumeID))
                {
                    Session.Contents["jsresume"]=resumeID;
                    ShowResume();
                }
            }
        }
        catch(Exception ex)
        {
            literalError.Text=ex.Message;
        }
    }
    private bool ActivateResume(string resumeID)
    {
        bool activated=false;
        try
        {
            SqlServerProvider sqlpr=new SqlServerProvider(connectionString);
            sqlpr.CommandText="SPActivateResume";
            sqlpr.CommandType=CommandType.StoredProcedure;
            sqlpr.ParameterCollection=new string[] 
            {
                "@UserID","@ResumeID"
            };
            sqlpr.ValueCollection=new string[] 
            {
                Convert.ToString(Session.Contents["jsuserid"]),resumeID
            };
            // An exception is shown in literalError and counts as not activated, which leaves the
            // session and grid unchanged.
            activated=(sqlpr.ExecuteNonQuery()>0);
        }
        catch(Exception ex)
        {
            this.literalError.Text=ex.Message;
        }
        return activated;
    }
}
