<%@ Page Language="C#" AutoEventWireup="true" CodeFile="resumemanager.aspx.cs" Inherits="Management_resumemanager" %>
<%@ Register Src="rcTop.ascx" TagName="rcTop" TagPrefix="uc1" %>
<%@ Register Src="rcMenu.ascx" TagName="rcMenu" TagPrefix="uc1" %>
<%@ Register Src="rcLeft.ascx" TagName="rcLeft" TagPrefix="uc1" %>
<%@ Register Src="rcRight.ascx" TagName="rcRight" TagPrefix="uc1" %>
<%@ Register Src="rcBottom.ascx" TagName="rcBottom" TagPrefix="uc1" %>
<html>
<head runat="server"><title>::Resume Manager</title></head>
<body><form id="form1" runat="server">
<uc1:rcTop ID="RcTop1" runat="server" /> <uc1:rcMenu ID="RcMenu1" runat="server" />
<table><tr>
<td valign="top"><uc1:rcLeft ID="RcLeft1" runat="server" /></td>
<td valign="top">
<h2>Resume Manager</h2>
Province: <asp:DropDownList ID="ddlProvince" runat="server" AutoPostBack="true" AppendDataBoundItems="true" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged">
  <asp:ListItem Value="0">All provinces</asp:ListItem>
</asp:DropDownList>
Category: <asp:DropDownList ID="ddlCategory" runat="server" AutoPostBack="true" AppendDataBoundItems="true" OnSelectedIndexChanged="ddlCategory_SelectedIndexChanged">
  <asp:ListItem Value="0">All categories</asp:ListItem>
</asp:DropDownList>
Availability: <asp:DropDownList ID="ddlAvailability" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAvailability_SelectedIndexChanged">
  <asp:ListItem Value="0">Any time</asp:ListItem>
  <asp:ListItem Value="1">Within 1 month</asp:ListItem>
  <asp:ListItem Value="2">1-2 months</asp:ListItem>
  <asp:ListItem Value="3">2-3 months</asp:ListItem>
  <asp:ListItem Value="4">3-4 months</asp:ListItem>
  <asp:ListItem Value="5">4-5 months</asp:ListItem>
  <asp:ListItem Value="6">5-6 months</asp:ListItem>
  <asp:ListItem Value="7">After 6 months</asp:ListItem>
</asp:DropDownList>
<p><asp:Literal ID="literalPageText" runat="server" Text="Page " /><asp:Literal ID="literalCurrentPage" runat="server" Text="1" /><asp:Literal ID="literalOfText" runat="server" Text=" of " /><asp:Literal ID="literalPages" runat="server" Text="0" />
 - <asp:Literal ID="literalTotalText" runat="server" Text="Total: " /><asp:Literal ID="literalTotal" runat="server" Text="0" /><asp:Literal ID="literalRecords" runat="server" /></p>
<p><asp:Literal ID="litError" runat="server" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="GridView1_Sorting">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkID" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:HyperLinkField HeaderText="ID" DataTextField="ResumeID" DataNavigateUrlFields="ResumeID" DataNavigateUrlFormatString="ResumeDetails.aspx?ResumeID={0}" SortExpression="ResumeID" />
    <asp:BoundField HeaderText="Title" DataField="ResumeTitle" SortExpression="ResumeTitle" />
    <asp:BoundField HeaderText="Job seeker" DataField="FullName" SortExpression="FullName" />
    <asp:BoundField HeaderText="Position" DataField="JobPosition" SortExpression="JobPosition" />
    <asp:BoundField HeaderText="Available" DataField="Available" SortExpression="Available" />
    <asp:BoundField HeaderText="Province" DataField="ProvinceName" SortExpression="ProvinceName" />
    <asp:BoundField HeaderText="Category" DataField="JobCategoryName" SortExpression="JobCategoryName" />
    <asp:BoundField HeaderText="Updated" DataField="UpdatedDate" SortExpression="UpdatedDate" DataFormatString="{0:d}" />
  </Columns>
</asp:GridView>
<asp:Panel ID="panelNavigation" runat="server" />
<p><asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the checked resumes?');" />
<asp:Button ID="btnPrint" runat="server" Text="Print" /></p>
</td>
<td valign="top"><uc1:rcRight ID="RcRight1" runat="server" /></td>
</tr></table>
<uc1:rcBottom ID="RcBottom1" runat="server" />
</form></body>
</html>
