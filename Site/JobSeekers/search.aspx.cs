/*
 * Prepares the job search form. On first load it fills the category, industry and province
 * drop-downs from one three-query batch. On every request it registers the ShowAdvanced script,
 * which shows or hides those three rows.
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

public partial class JobSeekers_search : System.Web.UI.Page
{
    private string connectionString = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;

            // Registered on every request, postbacks included, so each rendered page carries the
            // script.
            RegisterJavaScript();
            
            if (!IsPostBack)
            {
                LoadDataForDropDownList();
            }
        }
        catch (Exception ex)
        {
            Literal1.Text = ex.Message;
        }
    }

    #region Load Search

    private void LoadDataForDropDownList()
    {
        //Load data for drop down
        Common common = new Common(connectionString);
        // The three SELECTs return tables in this order, and the lists, text fields and value
        // fields below follow the same order. So table 0 fills jobCategory, table 1 fills
        // jobIndustry and table 2 fills province.
        DataSet dtsSearching = common.GetDataSet("select * from tblJobCategories; " +
            "Select * from tblJobIndustries;" +
            "select * from tblProvinces");

        DropDownListHelper dropDownList = new DropDownListHelper();
        dropDownList.FillDataTableToDropDownList(dtsSearching,
            new DropDownList[]
                {
                    jobCategory,
                    jobIndustry,
                    province
                },
            new string[] 
                {
                    "JobCategoryName",
                    "JobIndustryName",
                    "ProvinceName"
                },
            new string[] 
                {
                    "JobCategoryID",
                    "JobIndustryID",
                    "ProvinceID"
                },
            new string[] 
                {
                    "",
                    "",
                    ""
                });
    }

    private void RegisterJavaScript()
    {
        // Toggles by button label: when it reads "[Basic]" the rows are hidden and the label
        // becomes "[More options]"; otherwise the rows are shown and the label becomes "[Basic]".
        // Returning false lets a "return ShowAdvanced(this)" handler cancel the click's default
        // action.
        string scriptAdvanced = "function ShowAdvanced(obj){var type='block'; if(obj.value=='[Basic]'){type='none';obj.value='[More options]';} else {type='block';obj.value='[Basic]';}";
        scriptAdvanced += "document.getElementById(\"trCategory\").style.display=type;";
        scriptAdvanced += "document.getElementById(\"trProvince\").style.display=type;";
        scriptAdvanced += "document.getElementById(\"trIndustry\").style.display=type;";
        scriptAdvanced += "return false;}";

        // The key "AdvancedSearch" lets ASP.NET emit the block once per page; true wraps it in
        // script tags.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "AdvancedSearch", scriptAdvanced, true);
    }

    #endregion
}
