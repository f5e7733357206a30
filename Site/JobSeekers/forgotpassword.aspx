<%@ Page Language="C#" AutoEventWireup="true" CodeFile="forgotpassword.aspx.cs" Inherits="JobSeekers_forgotpassword" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeftHelp.ascx" TagName="jsLeftHelp" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<html>
<head runat="server"><title>::Forgot Password</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr>
<td valign="top"><uc1:jsLeftHelp ID="JsLeftHelp1" runat="server" /></td>
<td valign="top">
<h2>Forgot Password</h2>
<p>Enter the e-mail, name and date of birth of your account: your password will be sent to that e-mail.</p>
<p><asp:Literal ID="literalError" runat="server" /></p>
<table>
<tr><td>E-mail:</td><td><asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Enter your e-mail." /></td></tr>
<tr><td>First name:</td><td><asp:TextBox ID="txtFirstName" runat="server" /></td></tr>
<tr><td>Last name:</td><td><asp:TextBox ID="txtLastName" runat="server" /></td></tr>
<tr><td>Date of birth:</td><td><asp:TextBox ID="txtDOB" runat="server" /> (yyyy-mm-dd; leave empty if your account has none)</td></tr>
<tr><td></td><td><asp:Button ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" /></td></tr>
</table>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form></body>
</html>
