<%@ Page Language="C#" AutoEventWireup="true" CodeFile="changepassword.aspx.cs" Inherits="JobSeekers_changepassword" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<html>
<head runat="server"><title>::Change Password</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr>
<td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td>
<td valign="top">
<h2>Change Password</h2>
<p><asp:Literal ID="literalError" runat="server" /></p>
<table>
<tr><td>Old password:</td><td><asp:TextBox ID="txtOldPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="rfvOldPassword" runat="server" ControlToValidate="txtOldPassword" ErrorMessage="Enter your password." /></td></tr>
<tr><td>New password:</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="rfvPassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter the new password." /></td></tr>
<tr><td>Retype new password:</td><td><asp:TextBox ID="txtRetype" runat="server" TextMode="Password" />
<asp:CompareValidator ID="cvRetype" runat="server" ControlToValidate="txtRetype" ControlToCompare="txtPassword" ErrorMessage="The passwords differ." /></td></tr>
<tr><td></td><td><asp:Button ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" /></td></tr>
</table>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form></body>
</html>
