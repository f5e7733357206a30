<%@ Page Language="C#" AutoEventWireup="true" CodeFile="JobResults.aspx.cs" Inherits="JobSeekers_JobResults" %>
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
<h2><asp:Literal ID="litType" runat="server" Mode="Encode" />: <asp:Literal ID="litValue" runat="server" Mode="Encode" /></h2>
<asp:Literal ID="litID" runat="server" Visible="false" /><asp:Literal ID="litUrl" runat="server" Visible="false" />
<p><asp:Literal ID="literalTotalText" runat="server" Visible="false" Text="Total: " /><asp:Literal ID="literalTotal" runat="server" Visible="false" Text="0" /><asp:Literal ID="literalRecords" runat="server" Visible="false" /><asp:Literal ID="literalPageText" runat="server" Visible="false" Text=" | Page " /><asp:Literal ID="literalCurrentPage" runat="server" Visible="false" Text="1" /><asp:Literal ID="literalOfText" runat="server" Visible="false" Text=" of " /><asp:Literal ID="literalPages" runat="server" Visible="false" Text="0" /></p>
<asp:Literal ID="litError" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowSorting="True" OnSorting="GridView1_Sorting">
<Columns>
<asp:BoundField DataField="PostedDate" HeaderText="Posted" SortExpression="PostedDate" DataFormatString="{0:dd/MM/yyyy}" HtmlEncode="False" />
<asp:HyperLinkField DataTextField="JobTitle" DataNavigateUrlFields="JobID" DataNavigateUrlFormatString="jobdetails.aspx?JobID={0}" HeaderText="Job Title" SortExpression="JobTitle" />
<asp:BoundField DataField="CompanyName" HeaderText="Company" SortExpression="CompanyName" />
<asp:BoundField DataField="Location" HeaderText="Location" SortExpression="Location" />
<asp:BoundField DataField="YearExperience" HeaderText="Years of experience" SortExpression="YearExperience" />
</Columns>
</asp:GridView>
<asp:Panel ID="panelNavigation" runat="server" />
<p><input type="button" id="btnBack" runat="server" value="Back" /> <input type="button" id="btnPrint" runat="server" value="Print" /></p>
</td><td valign="top"><uc1:jsRight ID="RcvRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
