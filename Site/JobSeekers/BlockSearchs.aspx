<%@ Page Language="C#" AutoEventWireup="true" CodeFile="BlockSearchs.aspx.cs" Inherits="JobSeekers_BlockSearchs" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::My Account</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td><td valign="top">
<h2>Blocked Companies</h2>
<p>These companies cannot find your resumes.</p>
<asp:Literal ID="literalError" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" EmptyDataText="You have blocked no company.">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkBlockSearchID" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="BlockSearchID" HeaderText="No." />
<asp:BoundField DataField="CompanyName" HeaderText="Company" />
<asp:BoundField DataField="CreatedDate" HeaderText="Blocked" DataFormatString="{0:dd/MM/yyyy}" HtmlEncode="False" />
</Columns>
</asp:GridView>
<p><asp:Button ID="btnDelete" runat="server" Text="Unblock" OnClick="btnDelete_Click" OnClientClick="return confirm('Unblock the checked companies?');" />
<asp:Button ID="btnNew" runat="server" Text="Block Companies" OnClick="btnNew_Click" /></p>
</td><td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
