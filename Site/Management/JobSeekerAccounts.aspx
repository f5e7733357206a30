<%@ Page Language="C#" AutoEventWireup="true" CodeFile="JobSeekerAccounts.aspx.cs" Inherits="Management_JobSeekerAccounts" %>
<%@ Register Src="rcTop.ascx" TagName="rcTop" TagPrefix="uc1" %>
<%@ Register Src="rcMenu.ascx" TagName="rcMenu" TagPrefix="uc1" %>
<%@ Register Src="rcLeft.ascx" TagName="rcLeft" TagPrefix="uc1" %>
<%@ Register Src="rcRight.ascx" TagName="rcRight" TagPrefix="uc1" %>
<%@ Register Src="rcBottom.ascx" TagName="rcBottom" TagPrefix="uc1" %>
<html>
<head runat="server"><title>::JobSeeker Accounts</title></head>
<body><form id="form1" runat="server">
<uc1:rcTop ID="RcTop1" runat="server" /> <uc1:rcMenu ID="RcMenu1" runat="server" />
<table><tr>
<td valign="top"><uc1:rcLeft ID="RcLeft1" runat="server" /></td>
<td valign="top">
<h2>JobSeeker Accounts</h2>
Keyword: <asp:TextBox ID="txtKeyword" runat="server" />
<asp:DropDownList ID="ddlActivate" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlActivate_SelectedIndexChanged">
  <asp:ListItem Value="2" Selected="True">All accounts</asp:ListItem>
  <asp:ListItem Value="1">Active</asp:ListItem>
  <asp:ListItem Value="0">Inactive</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<p><asp:Literal ID="literalPageText" runat="server" Text="Page " /><asp:Literal ID="literalCurrentPage" runat="server" Text="1" /><asp:Literal ID="literalOfText" runat="server" Text=" of " /><asp:Literal ID="literalPages" runat="server" Text="0" />
 - <asp:Literal ID="literalTotalText" runat="server" Text="Total: " /><asp:Literal ID="literalTotal" runat="server" Text="0" /><asp:Literal ID="literalRecords" runat="server" /></p>
<p><asp:Literal ID="litError" runat="server" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="GridView1_Sorting">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkID" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:HyperLinkField HeaderText="ID" DataTextField="UserID" DataNavigateUrlFields="UserID" DataNavigateUrlFormatString="JobSeekerAccount.aspx?UserID={0}" SortExpression="UserID" />
    <asp:HyperLinkField HeaderText="E-mail" DataTextField="Email" DataNavigateUrlFields="UserID" DataNavigateUrlFormatString="JobSeekerAccount.aspx?UserID={0}" SortExpression="Email" />
    <asp:BoundField HeaderText="First name" DataField="FirstName" SortExpression="FirstName" />
    <asp:BoundField HeaderText="Last name" DataField="LastName" SortExpression="LastName" />
    <asp:BoundField HeaderText="Active" DataField="Activate" SortExpression="Activate" />
    <asp:BoundField HeaderText="Created" DataField="CreatedDate" SortExpression="CreatedDate" DataFormatString="{0:d}" />
    <asp:BoundField HeaderText="Last login" DataField="LastLogin" SortExpression="LastLogin" DataFormatString="{0:d}" />
  </Columns>
</asp:GridView>
<asp:Panel ID="panelNavigation" runat="server" />
<p><asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the checked accounts?');" />
<asp:Button ID="btnActivate" runat="server" Text="Activate" Enabled="false" OnClick="btnActivate_Click" />
<asp:Button ID="btnPrint" runat="server" Text="Print" /></p>
</td>
<td valign="top"><uc1:rcRight ID="RcRight1" runat="server" /></td>
</tr></table>
<uc1:rcBottom ID="RcBottom1" runat="server" />
</form></body>
</html>
