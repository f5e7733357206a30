/*
 * User control holding six AdRotator fields, AdRotator1 through AdRotator6; its Page_Load handler
 * is empty, so this code sets none of their properties.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class JobSeekers_rcRight : System.Web.UI.UserControl
{
    protected AdRotator AdRotator1;
    protected AdRotator AdRotator2;
    protected AdRotator AdRotator3;
    protected AdRotator AdRotator4;
    protected AdRotator AdRotator5;
    protected AdRotator AdRotator6;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
