<%@ Page Language="C#" AutoEventWireup="true" CodeFile="jobalerts.aspx.cs" Inherits="JobSeekers_jobalerts" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::My Job Alerts</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td><td valign="top">
<h2>Job Alerts</h2>
<asp:Literal ID="literalError" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowUpdating="GridView1_RowUpdating" OnPageIndexChanging="GridView1_PageIndexChanging" ShowHeaderWhenEmpty="True">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkAlertID" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AlertID" HeaderText="No." />
<asp:HyperLinkField DataTextField="KeyWord" HeaderText="Keyword" DataNavigateUrlFields="AlertID" DataNavigateUrlFormatString="jobalert.aspx?JobAlertID={0}" />
<asp:BoundField DataField="CityName" HeaderText="City" />
<asp:BoundField DataField="JobCategoryName" HeaderText="Category" />
<asp:BoundField DataField="JobIndustryName" HeaderText="Industry" />
<asp:BoundField DataField="Email" HeaderText="E-mail" />
<asp:BoundField DataField="Schedule" HeaderText="Schedule" />
<asp:TemplateField><ItemTemplate><asp:ImageButton ID="ibnActviate" runat="server" CommandName="Update" AlternateText='<%# Convert.ToBoolean(Eval("Activate")) ? "On" : "Off" %>' ToolTip="Switch on or off" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Activate" HeaderText="On/Off" />
</Columns>
</asp:GridView>
<p><asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the checked alerts?');" />
<asp:Button ID="btnNew" runat="server" Text="New Alert" OnClick="btnNew_Click" /></p>
</td><td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
