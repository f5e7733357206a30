/*
 * Binds a DataTable to an ASP.NET DetailsView, and one overload also turns on paging and sets the
 * pager's button count and mode before binding.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;

using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class DetailsViewHelper
{
    public void FillDataTableToDetailsView(DataTable dataTable, DetailsView detailsView)
    {
        if (dataTable != null)
        {
            detailsView.DataSource = dataTable;
        }
        else
            detailsView.DataSource = null;
        // DataBind runs even when the table is null, so the view is still rebound, with no data
        // source.
        detailsView.DataBind();
    }
    public void FillDataTableToDetailsView(DataTable dataTable, DetailsView detailsView, int pageCount, PagerButtons pagerButtons)
    {
        // Paging is switched on even for a null table, but the pager count and mode change only
        // when a table is given.
        detailsView.AllowPaging = true;

        if (dataTable != null)
        {
            detailsView.DataSource = dataTable;
            detailsView.PagerSettings.PageButtonCount = pageCount;
            detailsView.PagerSettings.Mode = pagerButtons;
        }
        else
            detailsView.DataSource = null;

        detailsView.DataBind();

    }
}
