/*
 * Adds or edits one work-experience entry of the signed-in job seeker. On first load it fills the
 * department and province lists from two queries run in one batch. If an ExperienceID is in the
 * query string, it then loads the matching row of the session user into the form and switches to
 * update mode. Saving goes through RecruitVietnam.AddNewOrUpdateExperience. The hidden
 * ExperienceID field decides whether a save adds ("0") or updates, and it also decides where the
 * user goes afterwards.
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

public partial class JobSeekers_experience : System.Web.UI.Page
{
    private string connectionString = "";


    protected void Page_Load(object sender, System.EventArgs e)
    {
        connectionString=System.Web.Configuration.WebConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString;
        if(Session.Contents["jsuserid"]==null)
        {
            Response.Redirect("login.aspx");
            return;
        }	
        string id=Request.QueryString.Get("ExperienceID");
        if (!IsPostBack)
        {
            Common common=new Common(connectionString);
            // The two SELECTs return two tables, listed in the same order as the two drop-downs
            // and the text and value column arrays below. The first table fills ddlDepartment and
            // the second fills ddlProvince.
            DataSet ds=common.GetDataSet("Select * from tblJobCategories;"+
                "Select * from tblProvinces");
            DropDownListHelper ddlHelper=new DropDownListHelper();
            ddlHelper.FillDataTableToDropDownList(ds,new DropDownList[]{this.ddlDepartment,
                                                                                                          this.ddlProvince},
                                                                                new string[]{"JobCategoryName","ProvinceName"},
                                                                                new string[]{"JobCategoryID","ProvinceID"},
                                                                                new string[]{"",""});
		
            // The lists must be filled before EditExperience, because setting SelectedValue on a
            // drop-down requires the matching item to be present.
            EditExperience(id);
        }
    }

    private void EditExperience(string experienceID)	
    {
        // A missing or empty ExperienceID leaves the form blank and in add mode.
        if(experienceID!="" && experienceID!=null)
        {
            SqlServerProvider sqlpr=new SqlServerProvider(connectionString);
            sqlpr.CommandText="select * from tblJSExperiences where UserID=@UserID and "+
                "ExperienceID= @ExperienceID ";
            sqlpr.ParameterCollection=new string[]
            {
                "@UserID",
                "@ExperienceID"
            };
            sqlpr.ValueCollection=new string[]
            {
                Session["jsuserid"].ToString(),
                experienceID
            };
            DataRow dr=sqlpr.GetDataRow();
            if(dr!=null)
            {
                this.ExperienceID.Value=dr[0].ToString();
                this.txtCompany.Text=dr[2].ToString();
                this.txtAddress.Text=dr[3].ToString();
                this.ddlProvince.SelectedValue=dr[4].ToString();
                // Only Nationality is read by column name; the other fields are read by position,
                // so they depend on the column order of tblJSExperiences.
                this.ddlCountry.SelectedValue=dr["Nationality"].ToString();
                this.ddlDepartment.SelectedValue=dr[6].ToString();
                this.txtPosition.Text=dr[7].ToString();
                this.txtFrom.Text=dr[8].ToString();
                this.txtTo.Text=dr[9].ToString();
                this.txtSalary.Text=dr[10].ToString();
                this.txtSummary.Text=dr[11].ToString();
                this.txtDescription.Text=dr[12].ToString();
                this.btnSave.Text="Update";
                // In update mode the button reads Update and the add-another button is hidden, so
                // that button only appears for new entries.
                this.btnMore.Visible=false;
            }
        }
    }  
    protected void btnNext_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("skills.aspx");
    }
    private bool Save(string id)
    {
        RecruitVietnam beldavo=new RecruitVietnam();
        beldavo.ConnectionString=connectionString;
        // Both save handlers go through this method. A false result shows the provider's
        // ErrorMessage and keeps the user on the form instead of redirecting.
        bool saved=beldavo.AddNewOrUpdateExperience(id,Convert.ToString(Session.Contents["jsuserid"]),txtCompany.Text,txtAddress.Text,ddlProvince.SelectedValue,
            ddlCountry.SelectedValue,ddlDepartment.SelectedValue,txtSummary.Text,
            txtPosition.Text,txtSalary.Text,txtFrom.Text,txtTo.Text,txtDescription.Text);
        if(! saved)
        {
            this.literalError.Text="Error: "+beldavo.ErrorMessage;
        }
        return saved;
    }
    protected void btnMore_Click(object sender, System.EventArgs e)
    {
        // Always saves as a new entry, then reloads this page empty so another entry can be added.
        if(Save("0"))
            Response.Redirect("experience.aspx");
    }

    protected void btnSave_Click(object sender, System.EventArgs e)
    {
        string id="0";
        if(this.ExperienceID.Value!="")
            id=this.ExperienceID.Value;
        if(! Save(id))
            return;
        // A new entry returns to this page for another entry, and an edited entry returns to the
        // experiences list.
        if(this.ExperienceID.Value=="")
            Response.Redirect("experience.aspx");
        else 	
            Response.Redirect("experiences.aspx");
    }
}
