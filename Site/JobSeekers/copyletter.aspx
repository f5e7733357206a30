<%@ Page Language="C#" AutoEventWireup="true" CodeFile="copyletter.aspx.cs" Inherits="JobSeekers_copyletter" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::My Cover Letters</title></head>
<body>
<form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" />
<uc1:jsBanner ID="JsBanner1" runat="server" />
<uc1:jsMenu ID="JsMenu1" runat="server" />
<table width="100%">
<tr>
<td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td>
<td valign="top">
<h2>Copy Cover Letter</h2>
<asp:Literal ID="literalError" runat="server" />
<p>Cover letter: <asp:Literal ID="literalLetterTitle" runat="server" Mode="Encode" /></p>
<p>Subject of the copy: <asp:TextBox ID="txtTitle" runat="server" Columns="50" MaxLength="255" />
<asp:Button ID="btnNew" runat="server" Text="Copy" OnClick="btnNew_Click" /></p>
<p>You may keep at most five cover letters. <a href="coverletters.aspx">My cover letters</a></p>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
