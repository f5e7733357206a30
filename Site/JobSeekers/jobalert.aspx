<%@ Page Language="C#" AutoEventWireup="true" CodeFile="jobalert.aspx.cs" Inherits="JobSeekers_jobalert" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::My Account-Job Alert</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td><td valign="top">
<h2>Job Alert</h2>
<asp:Literal ID="literalError" runat="server" />
<asp:HiddenField ID="AlertID" runat="server" />
<table>
<tr><td>Keyword:</td><td><asp:TextBox ID="txtKeyword" runat="server" /></td></tr>
<tr><td>City:</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
<tr><td>Category:</td><td><asp:DropDownList ID="ddlJobCategory" runat="server" /></td></tr>
<tr><td>Industry:</td><td><asp:DropDownList ID="ddlJobIndustry" runat="server" /></td></tr>
<tr><td>Send to:</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>Schedule:</td><td><asp:DropDownList ID="ddlSchedule" runat="server">
<asp:ListItem Value="Daily">Daily</asp:ListItem><asp:ListItem Value="Weekly">Weekly</asp:ListItem><asp:ListItem Value="Monthly">Monthly</asp:ListItem>
</asp:DropDownList></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /> <a href="jobalerts.aspx">Back</a></td></tr>
</table>
</td><td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
