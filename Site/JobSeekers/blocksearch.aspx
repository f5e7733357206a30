<%@ Page Language="C#" AutoEventWireup="true" CodeFile="blocksearch.aspx.cs" Inherits="JobSeekers_blocksearch" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::My Account</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td><td valign="top">
<h2>Block Companies from Finding My Resumes</h2>
<p><% for (char c = 'A'; c <= 'Z'; c++) { %><a href="blocksearch.aspx?Alphabet=<%= c %>"><%= c %></a> <% } %><a href="blocksearch.aspx">All</a></p>
<asp:Literal ID="literalError" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnPageIndexChanging="GridView1_PageIndexChanging" EmptyDataText="No company found.">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkID" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="RecruiterID" HeaderText="No." />
<asp:BoundField DataField="CompanyName" HeaderText="Company" />
<asp:BoundField DataField="AccountTypeName" HeaderText="Kind" />
</Columns>
</asp:GridView>
<p><asp:Button ID="btnBlock" runat="server" Text="Block" OnClick="btnBlock_Click" /> <a href="BlockSearchs.aspx">Blocked companies</a></p>
</td><td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
