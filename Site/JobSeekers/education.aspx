<%@ Page Language="C#" AutoEventWireup="true" CodeFile="education.aspx.cs" Inherits="JobSeekers_education" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::Education Background</title></head>
<body>
<form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" />
<uc1:jsBanner ID="JsBanner1" runat="server" />
<uc1:jsMenu ID="JsMenu1" runat="server" />
<table width="100%">
<tr>
<td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td>
<td valign="top">
<h2>Education Background</h2>
<asp:Literal ID="literalError" runat="server" />
<asp:HiddenField ID="EducationID" runat="server" />
<table>
<tr><td>School</td><td><asp:TextBox ID="txtSchool" runat="server" Columns="50" /></td></tr>
<tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server"><asp:ListItem>Vietnam</asp:ListItem><asp:ListItem>Australia</asp:ListItem><asp:ListItem>Cambodia</asp:ListItem><asp:ListItem>China</asp:ListItem><asp:ListItem>France</asp:ListItem><asp:ListItem>Germany</asp:ListItem><asp:ListItem>Japan</asp:ListItem><asp:ListItem>Korea</asp:ListItem><asp:ListItem>Laos</asp:ListItem><asp:ListItem>Singapore</asp:ListItem><asp:ListItem>Thailand</asp:ListItem><asp:ListItem>United Kingdom</asp:ListItem><asp:ListItem>United States</asp:ListItem><asp:ListItem>Other</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Faculty</td><td><asp:TextBox ID="txtFaculty" runat="server" Columns="50" /></td></tr>
<tr><td>Major</td><td><asp:TextBox ID="txtMajor" runat="server" Columns="50" /></td></tr>
<tr><td>Certificate</td><td><asp:DropDownList ID="ddlCertificate" runat="server" /></td></tr>
<tr><td>Training mode</td><td><asp:RadioButtonList ID="rblMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">Full-time</asp:ListItem><asp:ListItem>Part-time</asp:ListItem><asp:ListItem>In-service</asp:ListItem><asp:ListItem>Distance learning</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>From (mm/yyyy)</td><td><asp:TextBox ID="txtFrom" runat="server" /></td></tr>
<tr><td>To (mm/yyyy)</td><td><asp:TextBox ID="txtTo" runat="server" /></td></tr>
<tr><td>Description</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnMore" runat="server" Text="Save and Add More" OnClick="btnMore_Click" />
<asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" /></td></tr>
</table>
<p><a href="educations.aspx">My education background</a></p>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
