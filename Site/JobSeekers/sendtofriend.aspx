<%@ Page Language="C#" AutoEventWireup="true" CodeFile="sendtofriend.aspx.cs" Inherits="JobSeekers_sendtofriend" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeftSearch.ascx" TagName="jsLeftSearch" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>::Send to a Friend</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeftSearch ID="RcvLeft1" runat="server" /></td><td valign="top">
<h2>Send to a Friend</h2>
<asp:Literal ID="literalError" runat="server" EnableViewState="false" />
<asp:HiddenField ID="hiddenFieldPage" runat="server" /><asp:HiddenField ID="hiddenFieldFrom" runat="server" />
<table>
<tr><td>Your name:</td><td><asp:TextBox ID="txtYourFullName" runat="server" /></td></tr>
<tr><td>Friend's name:</td><td><asp:TextBox ID="txtFullName" runat="server" /></td></tr>
<tr><td>Friend's e-mail:</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>Subject:</td><td><asp:TextBox ID="txtSubject" runat="server" /></td></tr>
<tr><td>Message:</td><td><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="5" Columns="40" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="Send" OnClick="btnSend_Click" /> <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /></td></tr>
</table>
</td><td valign="top"><uc1:jsRight ID="RcvRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
