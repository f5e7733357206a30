/*
 * Binds data tables, data set tables or string arrays to web drop-down lists, optionally with a
 * leading prompt item and a preselected value. An empty selectedValue string means select nothing;
 * any other value must match a bound item's value.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;

using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public class DropDownListHelper
{
	public void FillDataTableToDropDownList(DataTable dataTable, DropDownList dropDownList, string displayMember, string valueMember, string selectedValue)
	{
		if (dataTable != null)
		{
			dropDownList.DataSource = dataTable;
			dropDownList.DataTextField = displayMember;
			dropDownList.DataValueField = valueMember;
		}
		else
			dropDownList.DataSource = null;

		dropDownList.DataBind();
		if (selectedValue != "")
			dropDownList.SelectedValue = selectedValue;

	}
	


	public void FillDataTableToDropDownList(DataSet dataSet, DropDownList[] dropDownList, string[] displayMember, string[] valueMember, string[] selectedValue)
	{
		if (dataSet != null)
		{
			// The string arrays and dropDownList are read in parallel by index, with
			// displayMember's length setting the count, so table i binds to list i and every array
			// and the set need that many entries.
			for (int i = 0; i < displayMember.Length; i++)
			{
				
					dropDownList[i].DataSource = dataSet.Tables[i];
					dropDownList[i].DataTextField = displayMember[i];
					dropDownList[i].DataValueField = valueMember[i];
				
			}
		}
		else
		{
			for (int i = 0; i < displayMember.Length; i++)
			{
				dropDownList[i].DataSource = null;
			}
		}
		for (int i = 0; i < displayMember.Length; i++)
		{
			dropDownList[i].DataBind();
			if (selectedValue[i] != "")
				dropDownList[i].SelectedValue = selectedValue[i];

		}

	}

	

	public void FillDataTableToDropDownList(DataTable dataTable, DropDownList dropDownList, string firstDisplayMember, string firstValueMember, string displayMember, string valueMember, string selectedValue)
	{
		if (dataTable != null)
		{
			// Add first list item message
			if (firstDisplayMember != "")
			{
				// The prompt row is inserted at position 0 of the caller's own table, which keeps
				// it after this call; for example "-- Select --" with value "0" becomes the first
				// row and first list item.
				DataRow dr = dataTable.NewRow();
				dr[displayMember] = firstDisplayMember;
				dr[valueMember] = firstValueMember;

				dataTable.Rows.InsertAt(dr, 0);
			}
            
			dropDownList.DataTextField = displayMember;
			dropDownList.DataValueField = valueMember;

			dropDownList.DataSource = dataTable;

			dropDownList.DataBind();

			if (selectedValue != "")
				dropDownList.SelectedValue = selectedValue;
		}
		else
		{
			// With no table the list only gains the prompt item, appended to any items it already
			// has, and selectedValue is ignored.
			dropDownList.Items.Add(new ListItem(firstDisplayMember, firstValueMember));
		}
	}



	private void FillStringToDropDownList(string[] valueCollection, DropDownList dropDownList, string firstDisplayMember, string firstValueMember)
	{
		if (firstDisplayMember != "")
		{
			dropDownList.Items.Add(new ListItem(firstDisplayMember, firstValueMember));
		}
		for (int i = 0; i < valueCollection.Length; i++)
		{
			// The Add(string) overload uses each string as both text and value.
			dropDownList.Items.Add(valueCollection[i]);
		}
	}
}
