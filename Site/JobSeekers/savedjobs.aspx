<%@ Page Language="C#" AutoEventWireup="true" CodeFile="savedjobs.aspx.cs" Inherits="savedjobs" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::My Account-Saved Job</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td><td valign="top">
<h2>Saved Jobs</h2>
<asp:Literal ID="Literal1" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnPageIndexChanging="GridView1_PageIndexChanging" EmptyDataText="You have saved no job yet.">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkJobID" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="JobID" HeaderText="Job ID" />
<asp:HyperLinkField DataTextField="JobTitle" HeaderText="Job" DataNavigateUrlFields="JobID" DataNavigateUrlFormatString="jobdetails.aspx?JobID={0}&page=savedjobs.aspx" />
<asp:BoundField DataField="CompanyName" HeaderText="Company" />
<asp:BoundField DataField="Location" HeaderText="Location" />
<asp:BoundField DataField="SavedDate" HeaderText="Saved" DataFormatString="{0:dd/MM/yyyy}" HtmlEncode="False" />
<asp:BoundField DataField="ClosedDate" HeaderText="Closing" DataFormatString="{0:dd/MM/yyyy}" HtmlEncode="False" />
<asp:BoundField DataField="JobStatus" HeaderText="Job status" />
</Columns>
</asp:GridView>
<p><asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the checked jobs?');" /></p>
</td><td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
