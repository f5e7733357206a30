<%@ Page Language="C#" AutoEventWireup="true" CodeFile="resumetemplate.aspx.cs" Inherits="JobSeekers_resumetemplate" %>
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
<h2>Resume Templates</h2>
<asp:Literal ID="literalError" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" ShowHeaderWhenEmpty="True" EmptyDataText="You have no resume yet.">
<Columns>
<asp:BoundField DataField="ResumeID" HeaderText="No." />
<asp:HyperLinkField DataTextField="ResumeTitle" HeaderText="Resume" DataNavigateUrlFields="ResumeID" DataNavigateUrlFormatString="viewresume.aspx?resumeid={0}" />
<asp:TemplateField HeaderText="Template"><ItemTemplate><asp:DropDownList ID="ddlTemplate" runat="server">
<asp:ListItem Value="1">Template 1</asp:ListItem><asp:ListItem Value="2">Template 2</asp:ListItem><asp:ListItem Value="3">Template 3</asp:ListItem></asp:DropDownList></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="TemplateResume" />
</Columns>
</asp:GridView>
<p><asp:Button ID="btnNew" runat="server" Text="Save" OnClick="btnNew_Click" /> <a href="resumes.aspx">My resumes</a></p>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
