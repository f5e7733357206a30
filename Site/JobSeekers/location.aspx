<%@ Page Language="C#" AutoEventWireup="true" CodeFile="location.aspx.cs" Inherits="JobSeekers_location" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeftSearch.ascx" TagName="jsLeftSearch" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>::Search job by Location</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeftSearch ID="RcvLeft1" runat="server" /></td><td valign="top">
<h2>Jobs by Location</h2>
<asp:RadioButton ID="RadioButton1" runat="server" GroupName="Area" Text="North" AutoPostBack="true" OnCheckedChanged="RadioButtonChange_CheckedChanged" />
<asp:RadioButton ID="RadioButton2" runat="server" GroupName="Area" Text="South" Checked="true" AutoPostBack="true" OnCheckedChanged="RadioButtonChange_CheckedChanged" />
<br /><asp:Image ID="Image1" runat="server" AlternateText="Map" />
<asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:TemplateField HeaderText="Province"><ItemTemplate><asp:HyperLink ID="lnkJobs" runat="server" Text='<%# HttpUtility.HtmlEncode(Eval("ProvinceName")) %>'
  NavigateUrl='<%# "JobResults.aspx?ID=" + Eval("ProvinceID") + "&type=Province&value=" + HttpUtility.UrlEncode(Eval("ProvinceName").ToString()) + "&page=location.aspx" %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="TotalJobs" HeaderText="Jobs" />
</Columns>
</asp:GridView>
</td><td valign="top"><uc1:jsRight ID="RcvRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
