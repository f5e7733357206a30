<%@ Page Language="C#" AutoEventWireup="true" CodeFile="applyjob.aspx.cs" Inherits="JobSeekers_applyjob" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::Apply Job</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td><td valign="top">
<h2>Apply for a Job</h2>
<asp:Literal ID="literalError" runat="server" />
<table id="tableView" runat="server">
<tr><td>Job:</td><td><asp:Literal ID="literalJobTitle" runat="server" /></td></tr>
<tr><td>Cover letter:</td><td><asp:RadioButtonList ID="rdoCoverLetter" runat="server" /></td></tr>
<tr><td>Resume:</td><td><asp:RadioButtonList ID="rdoResume" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnApply" runat="server" Text="Apply" OnClick="btnApply_Click" /></td></tr>
</table>
<div style="display:none"><asp:TextBox ID="txtJobID" runat="server" /><asp:TextBox ID="txtCompany" runat="server" /><asp:TextBox ID="txtASPXPage" runat="server" /></div>
</td><td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
