<%@ Page Language="C#" AutoEventWireup="true" CodeFile="myaccount.aspx.cs" Inherits="Management_myaccount" %>
<%@ Register Src="rcTop.ascx" TagName="rcTop" TagPrefix="uc1" %>
<%@ Register Src="rcMenu.ascx" TagName="rcMenu" TagPrefix="uc1" %>
<%@ Register Src="rcLeft.ascx" TagName="rcLeft" TagPrefix="uc1" %>
<%@ Register Src="rcRight.ascx" TagName="rcRight" TagPrefix="uc1" %>
<%@ Register Src="rcBottom.ascx" TagName="rcBottom" TagPrefix="uc1" %>
<html>
<head runat="server"><title>::My Account</title></head>
<body><form id="form1" runat="server">
<uc1:rcTop ID="RcTop1" runat="server" /> <uc1:rcMenu ID="RcMenu1" runat="server" />
<table><tr>
<td valign="top"><uc1:rcLeft ID="RcLeft1" runat="server" /></td>
<td valign="top">
<h2><asp:Label ID="lblAccount" runat="server" /></h2>
<p>Choose a page on the left to manage the accounts, resumes, jobs and purchased jobs.</p>
</td>
<td valign="top"><uc1:rcRight ID="RcRight1" runat="server" /></td>
</tr></table>
<uc1:rcBottom ID="RcBottom1" runat="server" />
</form></body>
</html>
