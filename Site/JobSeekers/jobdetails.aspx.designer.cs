public partial class JobSeekers_jobdetails
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.UserControl RcvTop1;
    protected System.Web.UI.UserControl JsBanner1;
    protected System.Web.UI.UserControl JsMenu1;
    protected System.Web.UI.UserControl RcvLeft1;
    protected System.Web.UI.WebControls.Image Image1;
    protected System.Web.UI.WebControls.Literal literalIntro;
    protected System.Web.UI.WebControls.HyperLink hyperLinkJobs;
    protected System.Web.UI.WebControls.LinkButton lbnSendToFriend;
    protected System.Web.UI.WebControls.HyperLink hyperLinkPrint;
    protected System.Web.UI.WebControls.HyperLink hyperLinkBack;
    protected System.Web.UI.WebControls.DetailsView DetailsView1;
    protected System.Web.UI.WebControls.Button btnApply;
    protected System.Web.UI.WebControls.Button btnSave;
    protected System.Web.UI.WebControls.Literal Literal1;
    protected System.Web.UI.WebControls.TextBox txtCompany;
    protected System.Web.UI.WebControls.TextBox txtASPXPage;
    protected System.Web.UI.WebControls.TextBox txtJobID;
    protected System.Web.UI.WebControls.TextBox txtJobTitle;
    protected System.Web.UI.WebControls.Literal litError;
    protected System.Web.UI.UserControl RcvBottom1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
