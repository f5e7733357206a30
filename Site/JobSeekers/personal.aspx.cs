/*
 * Edits the signed-in job seeker's personal details. On first load it fills the province and race
 * lists, then reads the user's row from vwJSPersonalInfo. An empty second column means no details
 * have been saved yet, so the button reads Save; otherwise it reads Update and the form is filled.
 * On click the form is sent to RecruitVietnam.UpdatePersonal, and the button's text chooses the
 * next page. Errors in either handler are shown in literalError.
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

public partial class JobSeekers_personal : System.Web.UI.Page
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
                return;
            }

            if (!IsPostBack)
            {
                // The lists are filled first because EditPersonalInfo sets SelectedValue on them,
                // which requires each item to exist.
                LoadDataForDropDownList();
                EditPersonalInfo();			
            }
        }
        catch(Exception ex)
        {
            this.literalError.Text=ex.Message;
        }
    }
    private void LoadDataForDropDownList()
    {
        DropDownListHelper helper=new DropDownListHelper();
        DropDownList[] ddl=new DropDownList[]{ddlProvince,ddlRace};
        string strSQL="Select * from tblProvinces;"+
            "Select * from tblRaces";
        Common common=new Common(connectionString);
        DataSet ds=common.GetDataSet(strSQL);
        // The two tables come back in the order of the SELECTs, which matches ddlProvince then
        // ddlRace and the name and ID columns given in the same order.
        helper.FillDataTableToDropDownList(ds,ddl,new string[]{"ProvinceName","RaceName"},new string[]{"ProvinceID","RaceID"},new string[]{"",""});
		
    }
    private void EditPersonalInfo()
    {
        SqlServerProvider sqlpr=new SqlServerProvider();
        sqlpr.ConnectionString=connectionString;
        sqlpr.CommandText="select * from vwJSPersonalInfo where UserID=@UserID";
        sqlpr.ParameterCollection=new string[]{"@UserID"};
        sqlpr.ValueCollection=new string[]{Session["jsuserid"].ToString()};
        DataRow dr=sqlpr.GetDataRow();
        // An empty column 1 marks a user who has no saved personal details yet.
        if(dr[1].ToString()=="")
        {//create new
            this.btnNext.Text="Save";
        }
        else
        {//update
            this.btnNext.Text="Update";
            this.txtPermanent.Text=dr[1].ToString();
            this.txtResident.Text=dr[2].ToString();
            this.txtCity.Text=dr[3].ToString();
            this.txtDOB.Text=dr[4].ToString();
            // Gender is stored as a bit: the text "True" selects item "1" and anything else
            // selects "0".
            this.rblGender.SelectedValue=dr[5].ToString()=="True"?"1":"0";
            this.rblMaritalStatus.SelectedValue=dr[6].ToString();
            this.ddlCountry.SelectedValue=dr[7].ToString();
            this.ddlProvince.SelectedValue=dr[8].ToString();
            this.ddlRace.SelectedValue=dr[9].ToString();
            this.txtTel.Text=dr[10].ToString();
            this.txtMobile.Text=dr[11].ToString();
        }

    }

    protected void btnNext_Click(object sender, System.EventArgs e)
    {
        try
        {
            RecruitVietnam beldavo=new RecruitVietnam();
            beldavo.ConnectionString=connectionString;
            bool gender=false;
            // This is the reverse mapping: any selected value other than "0" is saved as true.
            if(this.rblGender.SelectedItem.Value!="0")gender=true;
            // Province, marital status and race go through Convert.ToInt16, so an empty or
            // non-numeric value throws and is caught below.
            if(!beldavo.UpdatePersonal(Convert.ToString(Session.Contents["jsuserid"]),this.txtPermanent.Text,this.txtResident.Text,
                this.txtTel.Text,this.txtMobile.Text,Convert.ToInt16(ddlProvince.SelectedValue),
                this.txtCity.Text,this.txtDOB.Text,gender,Convert.ToInt16(this.rblMaritalStatus.SelectedItem.Value),Convert.ToInt16(ddlRace.SelectedValue)))
            {
                this.literalError.Text="Error: "+beldavo.ErrorMessage;
            }
            else//update personal
            {
                // After an update the user goes to the education list; after a first save the user
                // goes to the form for a new education entry.
                if(btnNext.Text=="Update")
                    Response.Redirect("educations.aspx");
                else//save as new educations
                    Response.Redirect("education.aspx");
            }
        }
        catch(Exception ex)
        {
            this.literalError.Text=ex.Message;
        }
    }
}
