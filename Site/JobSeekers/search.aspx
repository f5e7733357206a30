<%@ Page Language="C#" AutoEventWireup="true" CodeFile="search.aspx.cs" Inherits="JobSeekers_search" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeftSearch.ascx" TagName="jsLeftSearch" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>::Search for Jobs</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeftSearch ID="RcvLeft1" runat="server" /></td><td valign="top">
<h2>Search for Jobs</h2>
<asp:Literal ID="Literal1" runat="server" EnableViewState="false" />
<table>
<tr><td>Keyword:</td><td><asp:TextBox ID="searchKeyword" runat="server" /></td></tr>
<tr><td>Location:</td><td><asp:TextBox ID="workLocation" runat="server" /></td></tr>
<tr id="trCategory" style="display:none"><td>Category:</td><td><asp:DropDownList ID="jobCategory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All categories</asp:ListItem></asp:DropDownList></td></tr>
<tr id="trIndustry" style="display:none"><td>Industry:</td><td><asp:DropDownList ID="jobIndustry" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All industries</asp:ListItem></asp:DropDownList></td></tr>
<tr id="trProvince" style="display:none"><td>Province:</td><td><asp:DropDownList ID="province" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All provinces</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Jobs from:</td><td><asp:DropDownList ID="jobFrom" runat="server">
  <asp:ListItem Value="0">Employers and staffing firms</asp:ListItem>
  <asp:ListItem Value="1">Employers</asp:ListItem>
  <asp:ListItem Value="2">Staffing firms</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Posted:</td><td><asp:DropDownList ID="jobPosted" runat="server">
  <asp:ListItem Value="0">Any time</asp:ListItem>
  <asp:ListItem Value="1">Today</asp:ListItem>
  <asp:ListItem Value="5">In the past 5 days</asp:ListItem>
  <asp:ListItem Value="10">In the past 10 days</asp:ListItem>
  <asp:ListItem Value="30">In the past 30 days</asp:ListItem>
  <asp:ListItem Value="60">In the past 60 days</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Show:</td><td><asp:DropDownList ID="showMe" runat="server">
  <asp:ListItem Value="15">15 jobs a page</asp:ListItem>
  <asp:ListItem Value="30">30 jobs a page</asp:ListItem>
  <asp:ListItem Value="50">50 jobs a page</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Sort by:</td><td><asp:DropDownList ID="jobSort" runat="server">
  <asp:ListItem Value="JobTitle">Job title</asp:ListItem></asp:DropDownList></td></tr>
<tr><td></td><td><asp:Button ID="btnSearch" runat="server" Text="Search" PostBackUrl="~/JobSeekers/jobresult.aspx" />
  <input type="button" value="[More options]" onclick="return ShowAdvanced(this);" /></td></tr>
</table>
</td><td valign="top"><uc1:jsRight ID="RcvRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
