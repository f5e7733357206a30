<%@ Page Language="C#" AutoEventWireup="true" CodeFile="logout.aspx.cs" Inherits="Management_logout" %>
<%@ Register Src="rcTop.ascx" TagName="rcTop" TagPrefix="uc1" %>
<%@ Register Src="rcMenu.ascx" TagName="rcMenu" TagPrefix="uc1" %>
<%@ Register Src="rcLeft.ascx" TagName="rcLeft" TagPrefix="uc1" %>
<%@ Register Src="rcRight.ascx" TagName="rcRight" TagPrefix="uc1" %>
<%@ Register Src="rcBottom.ascx" TagName="rcBottom" TagPrefix="uc1" %>
<html>
<head runat="server"><title>::Log out</title></head>
<body><form id="form1" runat="server">
<uc1:rcTop ID="RcTop1" runat="server" /> <uc1:rcMenu ID="RcMenu1" runat="server" />
<table><tr>
<td valign="top"><uc1:rcLeft ID="RcLeft1" runat="server" /></td>
<td valign="top">
<h2>Log out</h2>
<p>You have logged out of the administration. <a href="login.aspx">Log in again</a></p>
</td>
<td valign="top"><uc1:rcRight ID="RcRight1" runat="server" /></td>
</tr></table>
<uc1:rcBottom ID="RcBottom1" runat="server" />
</form></body>
</html>
