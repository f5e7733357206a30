<%@ Page Language="C#" AutoEventWireup="true" CodeFile="jobpurchases.aspx.cs" Inherits="Recruiters_jobpurchases" %>
<%@ Register Src="rcTop.ascx" TagName="rcTop" TagPrefix="uc1" %>
<%@ Register Src="rcMenu.ascx" TagName="rcMenu" TagPrefix="uc1" %>
<%@ Register Src="rcLeft.ascx" TagName="rcLeft" TagPrefix="uc1" %>
<%@ Register Src="rcRight.ascx" TagName="rcRight" TagPrefix="uc1" %>
<%@ Register Src="rcBottom.ascx" TagName="rcBottom" TagPrefix="uc1" %>
<html>
<head runat="server"><title>::Job Manager</title></head>
<body><form id="form1" runat="server">
<uc1:rcTop ID="RcTop1" runat="server" /> <uc1:rcMenu ID="RcMenu1" runat="server" />
<table><tr>
<td valign="top"><uc1:rcLeft ID="RcLeft1" runat="server" /></td>
<td valign="top">
<h2>Purchased Jobs</h2>
<asp:RadioButton ID="rdbAll" runat="server" GroupName="PaidStatus" Text="All" Checked="true" AutoPostBack="true" OnCheckedChanged="rdbPaid_CheckedChanged" />
<asp:RadioButton ID="rdbUnPay" runat="server" GroupName="PaidStatus" Text="Unpaid" AutoPostBack="true" OnCheckedChanged="rdbPaid_CheckedChanged" />
<asp:RadioButton ID="rdbPaid" runat="server" GroupName="PaidStatus" Text="Paid" AutoPostBack="true" OnCheckedChanged="rdbPaid_CheckedChanged" />
<p><asp:Literal ID="literalPageText" runat="server" Text="Page " /><asp:Literal ID="literalCurrentPage" runat="server" Text="1" /><asp:Literal ID="literalOfText" runat="server" Text=" of " /><asp:Literal ID="literalPages" runat="server" Text="0" />
 - <asp:Literal ID="literalTotalText" runat="server" Text="Total: " /><asp:Literal ID="literalTotal" runat="server" Text="0" /><asp:Literal ID="literalRecords" runat="server" /></p>
<p><asp:Literal ID="litError" runat="server" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="GridView1_Sorting"
  OnRowCreated="GridView1_RowCreated" OnRowDataBound="GridView1_RowDataBound">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkPackageID" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField HeaderText="Package" DataField="SalesPackageID" SortExpression="SalesPackageID" />
    <asp:BoundField HeaderText="Company" DataField="CompanyName" SortExpression="CompanyName" />
    <asp:BoundField HeaderText="Contact" DataField="ContactName" SortExpression="ContactName" />
    <asp:BoundField HeaderText="Item" DataField="ItemName" SortExpression="ItemName" />
    <asp:BoundField HeaderText="Quantity" DataField="Quantity" SortExpression="Quantity" />
    <asp:BoundField HeaderText="Amount" DataField="Amount" SortExpression="Amount" />
    <asp:BoundField HeaderText="Total" DataField="TotalAmount" SortExpression="TotalAmount" />
    <asp:BoundField HeaderText="Ordered" DataField="OrderDate" SortExpression="OrderDate" DataFormatString="{0:d}" />
    <asp:TemplateField HeaderText="Status"><ItemTemplate>
      <asp:DropDownList ID="ddlStatus" runat="server"><asp:ListItem Value="0">Unpaid</asp:ListItem><asp:ListItem Value="1">Paid</asp:ListItem></asp:DropDownList>
    </ItemTemplate></asp:TemplateField>
    <asp:BoundField HeaderText="Payment" DataField="PaymentBy" SortExpression="PaymentBy" />
    <asp:BoundField DataField="PaidStatus" />
    <asp:BoundField HeaderText="Paid" DataField="PaidDate" SortExpression="PaidDate" DataFormatString="{0:d}" />
    <asp:BoundField DataField="RecruiterID" />
  </Columns>
</asp:GridView>
<asp:Panel ID="panelNavigation" runat="server" />
<p><asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the checked packages?');" />
<asp:Button ID="btnUpdate" runat="server" Text="Update status" OnClick="btnUpdate_Click" />
<asp:HyperLink ID="hyperLinkPrint" runat="server" NavigateUrl="#" Text="Print" /></p>
</td>
<td valign="top"><uc1:rcRight ID="RcRight1" runat="server" /></td>
</tr></table>
<uc1:rcBottom ID="RcBottom1" runat="server" />
</form></body>
</html>
