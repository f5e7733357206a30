/*
 * Binds a DataTable to a RadioButtonList and can preselect an item by value. The first overload
 * binds the table as it is. The second can insert a fixed first choice into the table before
 * binding, and when there is no table it adds just that choice. In both overloads an empty
 * selectedValue leaves the selection as the binding set it.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;

using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
/// <summary>
/// Summary description for RadioButtonListHelper
/// </summary>
public class RadioButtonListHelper
{
	public void FillDataTableToRadioButtonList(DataTable dataTable, RadioButtonList radioButtonList, string displayMember, string valueMember, string selectedValue)
	{
		// A null table binds nothing, which clears the list's items.
		if (dataTable != null)
		{
			
				radioButtonList.DataSource = dataTable;
				radioButtonList.DataTextField = displayMember;
				radioButtonList.DataValueField = valueMember;
        }
		else
			radioButtonList.DataSource = null;
		
		radioButtonList.DataBind();
		
		// Setting SelectedValue to a value that none of the bound items has throws
		// ArgumentOutOfRangeException.
		if (selectedValue != "")
			radioButtonList.SelectedValue = selectedValue;
		
	}

    public void FillDataTableToRadioButtonList(DataTable dataTable, RadioButtonList radioButtonList, string firstDisplayMember, string firstValueMember, string displayMember, string valueMember, string selectedValue)
    {
        if (dataTable != null)
        {
            // Add first list item message
            if (firstDisplayMember != "")
            {
                // The row is inserted into the caller's own table at index 0, so the table keeps
                // it afterwards and a second call adds it again.
                DataRow dr = dataTable.NewRow();
                dr[valueMember] = firstValueMember;
                dr[displayMember] = firstDisplayMember;

                dataTable.Rows.InsertAt(dr, 0);
            }

            radioButtonList.DataTextField = displayMember;
            radioButtonList.DataValueField = valueMember;

            radioButtonList.DataSource = dataTable;

            radioButtonList.DataBind();

           

            if (selectedValue != "")
                radioButtonList.SelectedValue = selectedValue;
        }
        else
        {
            // With no table there is no DataBind, so this item is appended to any existing items,
            // even when firstDisplayMember is empty.
            radioButtonList.Items.Add(new ListItem(firstDisplayMember, firstValueMember));
        }
    }
}
