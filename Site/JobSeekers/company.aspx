<%@ Page Language="C#" AutoEventWireup="true" CodeFile="company.aspx.cs" Inherits="JobSeekers_company" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeftSearch.ascx" TagName="jsLeftSearch" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>::Search job by Company</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeftSearch ID="RcvLeft1" runat="server" /></td><td valign="top">
<h2>Jobs by Company</h2>
Company: <asp:TextBox ID="txtKeyword" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<br /><asp:Literal ID="literalError" runat="server" EnableViewState="false" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField HeaderText="Company"><ItemTemplate><asp:HyperLink ID="lnkJobs" runat="server" Text='<%# HttpUtility.HtmlEncode(Eval("CompanyName")) %>'
  NavigateUrl='<%# "JobResults.aspx?ID=" + Eval("RecruiterID") + "&type=Company&value=" + HttpUtility.UrlEncode(Eval("CompanyName").ToString()) + "&page=company.aspx" %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="TotalJobs" HeaderText="Jobs" />
</Columns>
</asp:GridView>
</td><td valign="top"><uc1:jsRight ID="RcvRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
