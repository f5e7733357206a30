<%@ Page Language="C#" AutoEventWireup="true" CodeFile="login.aspx.cs" Inherits="JobSeekers_login" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeftHelp.ascx" TagName="jsLeftHelp" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<html>
<head runat="server"><title>::Login</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr>
<td valign="top"><uc1:jsLeftHelp ID="JsLeftHelp1" runat="server" /></td>
<td valign="top">
<h2>Job Seeker Login</h2>
<p><asp:Label ID="lblHeader" runat="server" /><asp:Literal ID="literalError" runat="server" /></p>
<table>
<tr><td>E-mail:</td><td><asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Enter your e-mail." /></td></tr>
<tr><td>Password:</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="rfvPassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter your password." /></td></tr>
<tr id="Restrict" runat="server"><td><asp:Image ID="imageRestrict" runat="server" AlternateText="word" /></td>
<td>Type the word of the picture: <asp:TextBox ID="txtRestrict" runat="server" />
<asp:RequiredFieldValidator ID="rfvRestrict" runat="server" ControlToValidate="txtRestrict" EnableClientScript="false" ErrorMessage="Type the word of the picture." />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtRestrict" Operator="Equal" Type="String" EnableClientScript="false" ErrorMessage="The word does not match the picture." /></td></tr>
<tr><td></td><td><asp:CheckBox ID="CheckBoxRememberEmail" runat="server" Text="Remember my e-mail" /></td></tr>
<tr><td></td><td><asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" /></td></tr>
</table>
<p><a href="forgotpassword.aspx">Forgot your password?</a> <a href="register.aspx">New job seeker? Register</a></p>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form></body>
</html>
