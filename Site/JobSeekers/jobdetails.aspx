<%@ Page Language="C#" AutoEventWireup="true" Inherits="JobSeekers_jobdetails" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeftSearch.ascx" TagName="jsLeftSearch" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>::Job Details</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeftSearch ID="RcvLeft1" runat="server" /></td><td valign="top">
<h2>Job Details</h2>
<asp:Literal ID="litError" runat="server" />
<p><asp:Literal ID="literalIntro" runat="server" /></p>
<p><asp:HyperLink ID="hyperLinkJobs" runat="server" Text="More jobs of this company" /> |
<asp:LinkButton ID="lbnSendToFriend" runat="server" Text="Send to a friend" /> |
<asp:HyperLink ID="hyperLinkPrint" runat="server" Text="Print" /> |
<asp:HyperLink ID="hyperLinkBack" runat="server" Text="Back" NavigateUrl="javascript:history.back();" /></p>
<asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False">
<Fields>
<asp:BoundField DataField="CompanyName" HeaderText="Company" />
<asp:BoundField DataField="JobID" HeaderText="Job ID" />
<asp:BoundField DataField="JobNo" HeaderText="Job No." />
<asp:BoundField DataField="JobTitle" HeaderText="Job Title" />
<asp:BoundField DataField="JobCategoryName" HeaderText="Category" />
<asp:BoundField DataField="JobIndustryName" HeaderText="Industry" />
<asp:BoundField DataField="Location" HeaderText="Location" />
<asp:BoundField DataField="WorkingTypeName" HeaderText="Working Type" />
<asp:BoundField DataField="ExperienceLevelName" HeaderText="Experience Level" />
<asp:BoundField DataField="YearExperience" HeaderText="Years of Experience" />
<asp:BoundField DataField="CertificateName" HeaderText="Qualification" />
<asp:BoundField DataField="RangeOfAge" HeaderText="Age" />
<asp:BoundField DataField="RequiredNumber" HeaderText="Number Required" />
<asp:BoundField DataField="RecruitmentType" HeaderText="Recruitment Type" />
<asp:BoundField DataField="Salary" HeaderText="Salary" />
<asp:TemplateField HeaderText="Job Description" />
<asp:BoundField DataField="JobSummary" ShowHeader="False" />
<asp:TemplateField HeaderText="Skills and Qualifications" />
<asp:BoundField DataField="JobSkill" ShowHeader="False" />
<asp:BoundField DataField="PostedDate" HeaderText="Posted Date" DataFormatString="{0:dd/MM/yyyy}" HtmlEncode="False" />
<asp:BoundField DataField="ClosedDate" HeaderText="Closed Date" DataFormatString="{0:dd/MM/yyyy}" HtmlEncode="False" />
<asp:BoundField DataField="JobStatus" HeaderText="Status" />
<asp:BoundField DataField="ViewedNo" HeaderText="Viewed" />
<asp:BoundField DataField="ContactPerson" HeaderText="Contact Person" />
<asp:BoundField DataField="ContactEmail" HeaderText="Contact E-mail" />
<asp:BoundField DataField="ContactTel" HeaderText="Contact Tel." />
<asp:BoundField DataField="Address" HeaderText="Company Address" />
<asp:BoundField DataField="OnlyApplyURL" HeaderText="Apply at" />
</Fields>
</asp:DetailsView>
<p><asp:Button ID="btnApply" runat="server" Text="Apply" PostBackUrl="~/JobSeekers/applyjob.aspx" />
<asp:Button ID="btnSave" runat="server" Text="Save this job" OnClick="btnSave_Click" />
<asp:Literal ID="Literal1" runat="server" /></p>
<div style="display:none"><asp:TextBox ID="txtJobID" runat="server" /><asp:TextBox ID="txtCompany" runat="server" /><asp:TextBox ID="txtJobTitle" runat="server" /><asp:TextBox ID="txtASPXPage" runat="server" /></div>
</td><td valign="top"><uc1:jsRight ID="RcvRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
