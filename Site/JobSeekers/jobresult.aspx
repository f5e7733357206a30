<%@ Page Language="C#" AutoEventWireup="true" Inherits="JobSeekers_jobresult" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeftSearch.ascx" TagName="jsLeftSearch" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>::Job Result</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeftSearch ID="RcvLeft1" runat="server" /></td><td valign="top">
<h2>Job Result</h2>
<asp:Label ID="Label1" runat="server" Text="Keyword:" /> <asp:TextBox ID="searchKeyword" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Location:" /> <asp:TextBox ID="workLocation" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Category:" />
<asp:DropDownList ID="jobCategory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All categories</asp:ListItem></asp:DropDownList>
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<input type="button" value="New Search" onclick="NewSearch();" />
<asp:HiddenField ID="jobIndustry" runat="server" Value="0" />
<asp:HiddenField ID="jobProvince" runat="server" Value="0" />
<asp:HiddenField ID="jobFrom" runat="server" Value="0" />
<asp:HiddenField ID="showMe" runat="server" Value="15" />
<asp:HiddenField ID="jobPosted" runat="server" Value="0" />
<asp:HiddenField ID="jobSort" runat="server" Value="JobTitle" />
<p><asp:Literal ID="literalTotalText" runat="server" Visible="false" Text="Total: " /><asp:Literal ID="literalTotal" runat="server" Visible="false" Text="0" /><asp:Literal ID="literalRecords" runat="server" Visible="false" /><asp:Literal ID="literalPageText" runat="server" Visible="false" Text=" | Page " /><asp:Literal ID="literalCurrentPage" runat="server" Visible="false" Text="1" /><asp:Literal ID="literalOfText" runat="server" Visible="false" Text=" of " /><asp:Literal ID="literalPages" runat="server" Visible="false" Text="0" /></p>
<asp:Literal ID="litError" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowSorting="True" OnSorting="GridView1_Sorting">
<Columns>
<asp:BoundField DataField="PostedDate" HeaderText="Posted" SortExpression="PostedDate" DataFormatString="{0:dd/MM/yyyy}" HtmlEncode="False" />
<asp:HyperLinkField DataTextField="JobTitle" DataNavigateUrlFields="JobID" DataNavigateUrlFormatString="jobdetails.aspx?JobID={0}&page=jobresult.aspx" HeaderText="Job Title" SortExpression="JobTitle" />
<asp:BoundField DataField="CompanyName" HeaderText="Company" SortExpression="CompanyName" />
<asp:BoundField DataField="Location" HeaderText="Location" SortExpression="Location" />
</Columns>
</asp:GridView>
<asp:Panel ID="panelNavigation" runat="server" />
<p><asp:Button ID="btnSaveJobSearch" runat="server" Text="Save this search" OnClick="btnSaveJobSearch_Click" />
<asp:Button ID="btnPrint" runat="server" Text="Print" /></p>
</td><td valign="top"><uc1:jsRight ID="RcvRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
