<%@ Page Language="C#" AutoEventWireup="true" CodeFile="jobmanager.aspx.cs" Inherits="Recruiters_jobmanager" %>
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
<h2>Job Manager</h2>
State: <asp:DropDownList ID="ddlStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStatus_SelectedIndexChanged">
  <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
  <asp:ListItem Value="0">Inactive</asp:ListItem>
  <asp:ListItem Value="2">All jobs</asp:ListItem>
</asp:DropDownList>
<p><asp:Literal ID="literalPageText" runat="server" Text="Page " /><asp:Literal ID="literalCurrentPage" runat="server" Text="1" /><asp:Literal ID="literalOfText" runat="server" Text=" of " /><asp:Literal ID="literalPages" runat="server" Text="0" />
 - <asp:Literal ID="literalTotalText" runat="server" Text="Total: " /><asp:Literal ID="literalTotal" runat="server" Text="0" /><asp:Literal ID="literalRecords" runat="server" /></p>
<p><asp:Literal ID="litError" runat="server" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="GridView1_Sorting">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkJobID" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:HyperLinkField HeaderText="ID" DataTextField="JobID" DataNavigateUrlFields="JobID,RecruiterID" DataNavigateUrlFormatString="JobDetails.aspx?JobID={0}&amp;RecruiterID={1}" SortExpression="JobID" />
    <asp:BoundField HeaderText="Job title" DataField="JobTitle" SortExpression="JobTitle" />
    <asp:BoundField HeaderText="Company" DataField="CompanyName" SortExpression="CompanyName" />
    <asp:BoundField HeaderText="Location" DataField="WorkLocation" SortExpression="WorkLocation" />
    <asp:BoundField HeaderText="Posted" DataField="PostedDate" SortExpression="PostedDate" DataFormatString="{0:d}" />
    <asp:BoundField HeaderText="Closes" DataField="ClosedDate" SortExpression="ClosedDate" DataFormatString="{0:d}" />
    <asp:BoundField HeaderText="Views" DataField="ViewedNo" SortExpression="ViewedNo" />
    <asp:BoundField HeaderText="Active" DataField="Activate" SortExpression="Activate" />
  </Columns>
</asp:GridView>
<asp:Panel ID="panelNavigation" runat="server" />
<p><asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the checked jobs?');" />
<asp:Button ID="btnPrint" runat="server" Text="Print" /></p>
</td>
<td valign="top"><uc1:rcRight ID="RcRight1" runat="server" /></td>
</tr></table>
<uc1:rcBottom ID="RcBottom1" runat="server" />
</form></body>
</html>
