<%@ Page Language="C#" AutoEventWireup="true" CodeFile="resumes.aspx.cs" Inherits="JobSeekers_resumes" %>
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
<h2>My Resumes</h2>
<asp:Literal ID="literalError" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowUpdating="GridView1_RowUpdating" EmptyDataText="You have no resume yet.">
<Columns>
<asp:BoundField DataField="ResumeID" HeaderText="No." />
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkResumeID" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:HyperLinkField DataTextField="ResumeTitle" HeaderText="Resume" DataNavigateUrlFields="ResumeID" DataNavigateUrlFormatString="resume.aspx?ResumeID={0}" />
<asp:BoundField DataField="JobPosition" HeaderText="Desired position" />
<asp:BoundField DataField="ViewableName" HeaderText="Searchable by" />
<asp:ButtonField CommandName="Update" Text="Activate" HeaderText="Active resume" />
<asp:TemplateField HeaderText="Copy"><ItemTemplate><asp:HyperLink ID="Copy" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="View"><ItemTemplate><asp:HyperLink ID="View" runat="server" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<p><asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the checked resumes?');" />
<asp:Button ID="btnNew" runat="server" Text="New Resume" OnClick="btnNew_Click" /></p>
<p><a href="personal.aspx">Personal information</a> | <a href="educations.aspx">Education</a> | <a href="experiences.aspx">Working experience</a> |
<a href="skills.aspx">Skills</a> | <a href="other.aspx">Other information</a> | <a href="resumetemplate.aspx">Resume templates</a> |
<a href="resumesearch.aspx">Who can find my resumes</a></p>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
