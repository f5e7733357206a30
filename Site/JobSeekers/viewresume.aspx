<%@ Page Language="C#" AutoEventWireup="true" CodeFile="viewresume.aspx.cs" Inherits="JobSeekers_viewresume" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::My Resume</title></head>
<body>
<form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" />
<uc1:jsBanner ID="JsBanner1" runat="server" />
<uc1:jsMenu ID="JsMenu1" runat="server" />
<table width="100%">
<tr>
<td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td>
<td valign="top">
<div id="Resume">
<h2>Resume</h2>
<h3>Career objective</h3>
<p><asp:Literal ID="literalObjective" runat="server" /></p>
<h3>Desired job</h3>
<table>
<tr><td>Position</td><td><asp:Literal ID="Literal0" runat="server" /></td></tr>
<tr><td>Job category</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>Industry</td><td><asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>City</td><td><asp:Literal ID="Literal3" runat="server" /></td></tr>
<tr><td>Province</td><td><asp:Literal ID="Literal4" runat="server" /></td></tr>
<tr><td>Expected salary</td><td><asp:Literal ID="Literal5" runat="server" /></td></tr>
<tr><td>Contact e-mail</td><td><asp:Literal ID="Literal6" runat="server" /></td></tr>
<tr><td>Ready to relocate</td><td><asp:Literal ID="Literal7" runat="server" /></td></tr>
<tr><td>Working type</td><td><asp:Literal ID="Literal8" runat="server" /></td></tr>
<tr><td>Available to start</td><td><asp:Literal ID="Literal9" runat="server" /></td></tr>
<tr><td>Years of experience</td><td><asp:Literal ID="Literal24" runat="server" /></td></tr>
<tr><td>Description</td><td><asp:Literal ID="Literal10" runat="server" /></td></tr>
</table>
<h3>Personal information</h3>
<table>
<tr><td>First name</td><td><asp:Literal ID="Literal11" runat="server" /></td></tr>
<tr><td>Last name</td><td><asp:Literal ID="Literal12" runat="server" /></td></tr>
<tr><td>Date of birth</td><td><asp:Literal ID="Literal13" runat="server" /></td></tr>
<tr><td>Gender</td><td><asp:Literal ID="Literal14" runat="server" /></td></tr>
<tr><td>Marital status</td><td><asp:Literal ID="Literal15" runat="server" /></td></tr>
<tr><td>Ethnic group</td><td><asp:Literal ID="Literal16" runat="server" /></td></tr>
<tr><td>E-mail</td><td><asp:Literal ID="Literal17" runat="server" /></td></tr>
<tr><td>Permanent address</td><td><asp:Literal ID="Literal18" runat="server" /></td></tr>
<tr><td>Resident address</td><td><asp:Literal ID="Literal19" runat="server" /></td></tr>
<tr><td>Province</td><td><asp:Literal ID="Literal20" runat="server" /></td></tr>
<tr><td>City</td><td><asp:Literal ID="Literal21" runat="server" /></td></tr>
<tr><td>Telephone</td><td><asp:Literal ID="Literal22" runat="server" /></td></tr>
<tr><td>Mobile</td><td><asp:Literal ID="Literal23" runat="server" /></td></tr>
</table>
<h3>Education</h3>
<asp:Panel ID="panelEducation" runat="server" />
<h3>Working experience</h3>
<asp:Panel ID="panelExperience" runat="server" />
<h3>Skills</h3>
<table>
<tr><td>Typing speed</td><td><asp:Literal ID="Literal25" runat="server" /></td></tr>
<tr><td>Software</td><td><asp:Literal ID="Literal26" runat="server" /></td></tr>
<tr><td>Vietnamese</td><td><asp:Literal ID="Literal27" runat="server" /></td></tr>
<tr><td>English</td><td><asp:Literal ID="Literal28" runat="server" /></td></tr>
<tr><td>Other skills</td><td><asp:Literal ID="Literal29" runat="server" /></td></tr>
</table>
<h3>Other information</h3>
<table>
<tr><td>Strengths</td><td><asp:Literal ID="Literal30" runat="server" /></td></tr>
<tr><td>Weaknesses</td><td><asp:Literal ID="Literal31" runat="server" /></td></tr>
<tr><td>Hobbies</td><td><asp:Literal ID="Literal32" runat="server" /></td></tr>
<tr><td>Family</td><td><asp:Literal ID="Literal33" runat="server" /></td></tr>
<tr><td>References</td><td><asp:Literal ID="Literal34" runat="server" /></td></tr>
</table>
</div>
<p><asp:Button ID="btnPrint" runat="server" Text="Print" /> <a href="resumes.aspx">My resumes</a></p>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
