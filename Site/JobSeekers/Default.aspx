<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="JobSeekers_Default" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeftSearch.ascx" TagName="jsLeftSearch" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>::RecruitVietnam</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeftSearch ID="RcvLeft1" runat="server" /></td><td valign="top">
<h2>Search for Jobs</h2>
Keyword: <asp:TextBox ID="searchKeyword" runat="server" />
Location: <asp:TextBox ID="workLocation" runat="server" />
<asp:DropDownList ID="jobCategory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All categories</asp:ListItem></asp:DropDownList>
<asp:Button ID="btnSearch" runat="server" Text="Search" PostBackUrl="~/JobSeekers/jobresult.aspx" />
</td><td valign="top"><uc1:jsRight ID="RcvRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
