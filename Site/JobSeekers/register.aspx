<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Register.aspx.cs" Inherits="JobSeekers_register" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeftHelp.ascx" TagName="jsLeftHelp" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<html>
<head runat="server"><title>::New Registration</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr>
<td valign="top"><uc1:jsLeftHelp ID="JsLeftHelp1" runat="server" /></td>
<td valign="top">
<h2><asp:Label ID="lblHeader" runat="server" /></h2>
<asp:Literal ID="literalMessage" runat="server" Text="<p>Register for free to post your resume, save jobs and searches and receive job alerts.</p>" />
<p><asp:Literal ID="literalError" runat="server" /></p>
<table>
<tr><td>E-mail:</td><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="150" />
<asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Enter your e-mail." />
<asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[^@\s]+" ErrorMessage="Enter a valid e-mail." /></td></tr>
<tr id="trPassword" runat="server"><td>Password:</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="rfvPassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter a password." /></td></tr>
<tr id="trRetype" runat="server"><td>Retype password:</td><td><asp:TextBox ID="txtRetype" runat="server" TextMode="Password" />
<asp:CompareValidator ID="cvRetype" runat="server" ControlToValidate="txtRetype" ControlToCompare="txtPassword" ErrorMessage="The passwords differ." /></td></tr>
<tr><td>First name:</td><td><asp:TextBox ID="txtFirstName" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="rfvFirstName" runat="server" ControlToValidate="txtFirstName" ErrorMessage="Enter your first name." /></td></tr>
<tr><td>Last name:</td><td><asp:TextBox ID="txtLastName" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="rfvLastName" runat="server" ControlToValidate="txtLastName" ErrorMessage="Enter your last name." /></td></tr>
<tr><td></td><td><asp:CheckBox ID="chkNewLetter" runat="server" Text="Send me the newsletter" /><br />
<asp:CheckBox ID="chkJobAlert" runat="server" Text="Send me job alerts" /><br />
<asp:CheckBox ID="chkCompanyInfo" runat="server" Text="Send me news from companies" /></td></tr>
<tr id="trTermofService" runat="server"><td colspan="2">Terms of service: the account is yours alone; keep your password secret and your details true.
Employers see the resumes you make searchable.</td></tr>
<tr id="trAgree" runat="server"><td></td><td><asp:CheckBox ID="chkAgree" runat="server" Text="I agree to the terms of service" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
<asp:Button ID="btnNotAgree" runat="server" Text="I Don't Agree" CausesValidation="false" OnClientClick="location.href='login.aspx'; return false;" />
<asp:Button ID="btnActivate" runat="server" Visible="false" CausesValidation="false" OnClick="btnActivate_Click" /></td></tr>
</table>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form></body>
</html>
