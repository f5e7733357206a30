<%@ Page Language="C#" AutoEventWireup="true" CodeFile="copyresume.aspx.cs" Inherits="JobSeekers_copyresume" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::My Resumes</title></head>
<body>
<form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" />
<uc1:jsBanner ID="JsBanner1" runat="server" />
<uc1:jsMenu ID="JsMenu1" runat="server" />
<table width="100%">
<tr>
<td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td>
<td valign="top">
<h2>Copy Resume</h2>
<asp:Literal ID="literalError" runat="server" />
<p>Resume: <asp:Literal ID="literalResumeTitle" runat="server" /></p>
<p>Title of the copy: <asp:TextBox ID="txtTitle" runat="server" Columns="50" />
<asp:Button ID="btnCopy" runat="server" Text="Copy" OnClick="btnCopy_Click" /></p>
<p>You may keep at most five resumes. <a href="resumes.aspx">My resumes</a></p>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
