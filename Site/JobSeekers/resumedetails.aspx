<%@ Page Language="C#" AutoEventWireup="true" CodeFile="resumedetails.aspx.cs" Inherits="JobSeekers_resumedetails" %>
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
<h2>My Resume - Step 2: <asp:Literal ID="literalTitle" runat="server" /></h2>
<asp:Literal ID="literalError" runat="server" />
<asp:HiddenField ID="ResumeID" runat="server" />
<table>
<tr><td>Desired position</td><td><asp:TextBox ID="txtPosition" runat="server" Columns="50" /></td></tr>
<tr><td>Job category</td><td><asp:DropDownList ID="ddlCategory" runat="server" /></td></tr>
<tr><td>Industry</td><td><asp:DropDownList ID="ddlIndustry" runat="server" /></td></tr>
<tr><td>Province</td><td><asp:DropDownList ID="ddlProvince" runat="server" /></td></tr>
<tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
<tr><td>Expected salary</td><td>from <asp:TextBox ID="txtStartSalary" runat="server" Columns="10" /> to <asp:TextBox ID="txtEndSalary" runat="server" Columns="10" />
<asp:DropDownList ID="ddlCurrency" runat="server"><asp:ListItem>USD</asp:ListItem><asp:ListItem>VND</asp:ListItem></asp:DropDownList>
<asp:CheckBox ID="chkNegotive" runat="server" Text="Negotiable" /></td></tr>
<tr><td>Relocation</td><td><asp:CheckBox ID="chkRalocate" runat="server" Text="Ready to relocate" /></td></tr>
<tr><td>Working type</td><td><asp:RadioButtonList ID="rblType" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="1" Selected="True">Full-time</asp:ListItem><asp:ListItem Value="2">Part-time</asp:ListItem><asp:ListItem Value="3">Contract</asp:ListItem>
<asp:ListItem Value="4">Temporary</asp:ListItem><asp:ListItem Value="5">Internship</asp:ListItem><asp:ListItem Value="6">Freelance</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Experience level</td><td><asp:RadioButtonList ID="rblLevel" runat="server">
<asp:ListItem Value="1">Student / Internship</asp:ListItem><asp:ListItem Value="2">Entry Level / New Graduate</asp:ListItem><asp:ListItem Value="3">Experienced (non-manager)</asp:ListItem>
<asp:ListItem Value="4">Team Leader / Supervisor</asp:ListItem><asp:ListItem Value="5">Manager</asp:ListItem><asp:ListItem Value="6">Director and above</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Available to start</td><td><asp:DropDownList ID="ddlStatus" runat="server">
<asp:ListItem Value="1">Within 1 month</asp:ListItem><asp:ListItem Value="2">1-2 months</asp:ListItem><asp:ListItem Value="3">2-3 months</asp:ListItem>
<asp:ListItem Value="4">3-4 months</asp:ListItem><asp:ListItem Value="5">4-5 months</asp:ListItem><asp:ListItem Value="6">5-6 months</asp:ListItem>
<asp:ListItem Value="7">After 6 months</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Description</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="btnNext" runat="server" Text="Save" OnClick="btnNext_Click" /></td></tr>
</table>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
