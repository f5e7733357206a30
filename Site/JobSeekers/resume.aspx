<%@ Page Language="C#" AutoEventWireup="true" CodeFile="resume.aspx.cs" Inherits="JobSeekers_resume" %>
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
<h2>My Resume - Step 1</h2>
<asp:Literal ID="literalError" runat="server" />
<asp:HiddenField ID="ResumeID" runat="server" />
<table>
<tr><td>Resume title</td><td><asp:TextBox ID="txtJob" runat="server" Columns="50" />
<asp:RequiredFieldValidator ID="rfvJob" runat="server" ControlToValidate="txtJob" ErrorMessage="Please enter the resume title" /></td></tr>
<tr><td>Contact e-mail</td><td><asp:TextBox ID="txtContactEmail" runat="server" Columns="50" /></td></tr>
<tr><td>Career objective</td><td><asp:TextBox ID="txtObjective" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
<tr><td>Skills</td><td><asp:TextBox ID="txtSkills" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
<tr><td>Years of experience</td><td><asp:DropDownList ID="ddlExperienceYear" runat="server">
<asp:ListItem Value="0">Less than 1 year</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem>
<asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem>
<asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem Value="10">10 or more</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Highest qualification</td><td><asp:DropDownList ID="ddlQualification" runat="server" /></td></tr>
<tr><td>Current company</td><td><asp:TextBox ID="txtCurrentCompany" runat="server" Columns="50" /></td></tr>
<tr><td>Who can find this resume</td><td><asp:DropDownList ID="ddlViewable" runat="server">
<asp:ListItem Value="0">Employers and staffing firms</asp:ListItem><asp:ListItem Value="1">Employers only</asp:ListItem><asp:ListItem Value="2">Staffing firms only</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Template</td><td><asp:DropDownList ID="ddlTemplate" runat="server">
<asp:ListItem Value="1">Template 1</asp:ListItem><asp:ListItem Value="2">Template 2</asp:ListItem><asp:ListItem Value="3">Template 3</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Contact details</td><td><asp:RadioButton ID="rdbNotConfidential" runat="server" GroupName="Confidential" Text="Show my contact details" Checked="True" /><br />
<asp:RadioButton ID="rdbConfidential" runat="server" GroupName="Confidential" Text="Confidential: hide my contact details" /></td></tr>
<tr><td></td><td><asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" /></td></tr>
</table>
<p>You may keep at most five resumes.</p>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
