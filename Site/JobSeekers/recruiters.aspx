<%@ Page Language="C#" AutoEventWireup="true" CodeFile="recruiters.aspx.cs" Inherits="JobSeekers_recruiters" %>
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
<h2>Recruiters Who Contacted You</h2>
<asp:Literal ID="Literal1" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnPageIndexChanging="GridView1_PageIndexChanging" EmptyDataText="No recruiter has contacted you yet.">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkJobID" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="JobID" HeaderText="Job ID" />
<asp:BoundField DataField="ResumeID" HeaderText="Resume ID" />
<asp:HyperLinkField DataTextField="JobTitle" HeaderText="Job" DataNavigateUrlFields="JobID" DataNavigateUrlFormatString="jobdetails.aspx?JobID={0}&page=recruiters.aspx" />
<asp:BoundField DataField="CompanyName" HeaderText="Company" />
<asp:BoundField DataField="YearExperience" HeaderText="Years of experience" />
<asp:BoundField DataField="Status" HeaderText="Status" />
<asp:BoundField DataField="ContactDate" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" HtmlEncode="False" />
<asp:BoundField DataField="JobStatus" HeaderText="Job status" />
<asp:BoundField DataField="Name" HeaderText="From" />
<asp:BoundField DataField="Subject" HeaderText="Subject" />
<asp:BoundField DataField="Body" HeaderText="Message" />
</Columns>
</asp:GridView>
<p><asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click1" OnClientClick="return confirm('Delete the checked contacts?');" /></p>
</td><td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
