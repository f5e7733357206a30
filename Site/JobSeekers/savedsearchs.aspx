<%@ Page Language="C#" AutoEventWireup="true" CodeFile="savedsearchs.aspx.cs" Inherits="JobSeekers_savedsearchs" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::My Account-Saved Search</title><style>.hidden{display:none}</style></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td><td valign="top">
<h2>Saved Searches</h2>
<asp:Literal ID="Literal1" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowUpdating="GridView1_RowUpdating" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSearchID" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="SearchID" HeaderText="No." />
<asp:BoundField DataField="KeyWord" HeaderText="Keyword" />
<asp:BoundField DataField="WorkLocation" HeaderText="Location" />
<asp:BoundField DataField="JobCategoryID" />
<asp:BoundField DataField="JobCategoryName" HeaderText="Category" />
<asp:BoundField DataField="JobIndustryID" />
<asp:BoundField DataField="JobIndustryName" HeaderText="Industry" />
<asp:BoundField DataField="ProvinceID" HeaderStyle-CssClass="hidden" ItemStyle-CssClass="hidden" />
<asp:ButtonField CommandName="Update" Text="Search again" />
</Columns>
</asp:GridView>
<p><asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the checked searches?');" /></p>
</td><td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
