/*
 * On the first request only, loads every job category and binds it to the category drop-down by
 * name and ID, with nothing preselected.
 */
using System;
using System.Data;

public partial class JobSeekers_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Common common = new Common(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString);
            DataTable dtbl = common.GetDataTable("select * from tblJobCategories");
            new DropDownListHelper().FillDataTableToDropDownList(dtbl, jobCategory, "JobCategoryName", "JobCategoryID", "");
        }
    }
}
