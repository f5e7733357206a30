public partial class JobSeekers_jobresult
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.UserControl RcvTop1;
    protected System.Web.UI.UserControl JsBanner1;
    protected System.Web.UI.UserControl JsMenu1;
    protected System.Web.UI.WebControls.Image Image1;
    protected System.Web.UI.WebControls.Button btnPrint;
    protected System.Web.UI.WebControls.Button btnSaveJobSearch;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox searchKeyword;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.TextBox workLocation;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.DropDownList jobCategory;
    protected System.Web.UI.WebControls.Button btnSearch;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.Literal literalTotalText;
    protected System.Web.UI.WebControls.Literal literalTotal;
    protected System.Web.UI.WebControls.Literal literalRecords;
    protected System.Web.UI.WebControls.Literal literalPageText;
    protected System.Web.UI.WebControls.Literal literalCurrentPage;
    protected System.Web.UI.WebControls.Literal literalOfText;
    protected System.Web.UI.WebControls.Literal literalPages;
    protected System.Web.UI.WebControls.Panel panelNavigation;
    protected System.Web.UI.WebControls.Literal litError;
    protected System.Web.UI.WebControls.HiddenField jobIndustry;
    protected System.Web.UI.WebControls.HiddenField jobProvince;
    protected System.Web.UI.WebControls.HiddenField jobSort;
    protected System.Web.UI.WebControls.HiddenField showMe;
    protected System.Web.UI.WebControls.HiddenField jobFrom;
    protected System.Web.UI.WebControls.HiddenField jobPosted;
    protected System.Web.UI.UserControl RcvBottom1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
