using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;

using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
/// <summary>
/// Binds tables or views to GridView controls, with overloads that also turn on built-in paging,
/// and cuts one page out of a sorted view.
/// </summary>
public class GridViewHelper
{
	/// <summary>The rows of a page of the whole sorted view: at most maxRecord from startRecord on.</summary>
	public static DataView PageOf(DataView sortedView, int startRecord, int maxRecord)
	{
		// Clone copies only the schema, so the page starts empty and gets rows imported in the
		// view's sorted order; startRecord 20 and maxRecord 10 on a 25-row view yield rows 20 to
		// 24.
		DataTable page = sortedView.Table.Clone();
		for (int i = startRecord; i < sortedView.Count && i < startRecord + maxRecord; i++)
			page.ImportRow(sortedView[i].Row);
		// The new view has no sort of its own; its row order is the copy order.
		return new DataView(page);
	}

	public void FillDataTableToGridView(DataTable dataTable, GridView gridView)
	{
		if(dataTable != null)
		{
			gridView.DataSource = dataTable;
		}
		else
			gridView.DataSource = null;
		gridView.DataBind();
	}

    public void FillDataViewToGridView(DataView dataView, GridView gridView)
    {
        if (dataView != null)
        {
            gridView.DataSource = dataView;
        }
        else
            gridView.DataSource = null;
        gridView.DataBind();
    }
	public void FillDataTableToGridView(DataTable dataTable, GridView gridView, int pageSize, int pageCount, PagerButtons pagerButtons)
	{
		// Paging is turned on even for a null table, but page size, button count and pager mode
		// are applied only when there is data, so a null table leaves the grid's previous
		// settings.
		gridView.AllowPaging = true;
        if (dataTable != null)
        {
            gridView.DataSource = dataTable;
            gridView.PageSize = pageSize;
            gridView.PagerSettings.PageButtonCount = pageCount;
            gridView.PagerSettings.Mode = pagerButtons;
        }
        else
            gridView.DataSource = null;

		gridView.DataBind();
        
	}

    public void FillDataViewToGridView(DataView dataView, GridView gridView, int pageSize, int pageCount, PagerButtons pagerButtons)
    {
        gridView.AllowPaging = true;
        if (dataView != null)
        {
            gridView.DataSource = dataView;
            gridView.PageSize = pageSize;
            gridView.PagerSettings.PageButtonCount = pageCount;
            gridView.PagerSettings.Mode = pagerButtons;
        }
        else
            gridView.DataSource = null;

        gridView.DataBind();

    }
}
