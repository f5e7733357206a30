/*
 * Shows SPJobByProvince results for one of two regions next to a matching map. Region 1, with the
 * south map, loads on first view, and the radio button switches between region 0, the north, and
 * region 1; the region is passed as @Area and the table returned fills GridView2.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class JobSeekers_location : System.Web.UI.Page
{
    string connectionString = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        if (!IsPostBack)
        {
            ShowData(1);
        }
    }
    protected void RadioButtonChange_CheckedChanged(object sender, EventArgs e)
    {
        // RadioButton1 checked selects area 0; otherwise area 1.
        if (RadioButton1.Checked) ShowData(0);
        else ShowData(1);
    }
    private void ShowData(int area)
    {
        if (area == 1) Image1.ImageUrl = "~/SpecialImages/VietnamSouth.gif";
        else Image1.ImageUrl = "~/SpecialImages/VietnamNorth.gif";
        Common common1 = new Common(connectionString);
        DataTable dt = common1.GetDataTable("SPJobByProvince", "@Area", area.ToString());
        GridViewHelper gridViewHelper1 = new GridViewHelper();
        gridViewHelper1.FillDataTableToGridView(dt, GridView2);
    }
}
