<%@ Page Language="C#" AutoEventWireup="true" CodeFile="login.aspx.cs" Inherits="Management_login" %>
<%@ Register Src="rcTop.ascx" TagName="rcTop" TagPrefix="uc1" %>
<%@ Register Src="rcMenu.ascx" TagName="rcMenu" TagPrefix="uc1" %>
<%@ Register Src="rcLeft.ascx" TagName="rcLeft" TagPrefix="uc1" %>
<%@ Register Src="rcRight.ascx" TagName="rcRight" TagPrefix="uc1" %>
<%@ Register Src="rcBottom.ascx" TagName="rcBottom" TagPrefix="uc1" %>
<html>
<head runat="server"><title>::Login</title></head>
<body><form id="form1" runat="server">
<uc1:rcTop ID="RcTop1" runat="server" /> <uc1:rcMenu ID="RcMenu1" runat="server" />
<table><tr>
<td valign="top"><uc1:rcLeft ID="RcLeft1" runat="server" /></td>
<td valign="top">
<h2>Administrator Login</h2>
<asp:Label ID="lblHeader" runat="server" /><asp:Literal ID="literalError" runat="server" />
<table>
<tr><td>User name:</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>Password:</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="CheckBoxRememberUserName" runat="server" Text="Remember my user name" /></td></tr>
<tr><td></td><td><asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" /></td></tr>
</table>
</td>
<td valign="top"><uc1:rcRight ID="RcRight1" runat="server" /></td>
</tr></table>
<uc1:rcBottom ID="RcBottom1" runat="server" />
</form></body>
</html>
