<%@ Page Language="C#" AutoEventWireup="true" CodeFile="personal.aspx.cs" Inherits="JobSeekers_personal" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::Personal Information</title></head>
<body>
<form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" />
<uc1:jsBanner ID="JsBanner1" runat="server" />
<uc1:jsMenu ID="JsMenu1" runat="server" />
<table width="100%">
<tr>
<td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td>
<td valign="top">
<h2>Personal Information</h2>
<asp:Literal ID="literalError" runat="server" />
<table>
<tr><td>Permanent address</td><td><asp:TextBox ID="txtPermanent" runat="server" Columns="50" /></td></tr>
<tr><td>Resident address</td><td><asp:TextBox ID="txtResident" runat="server" Columns="50" /></td></tr>
<tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
<tr><td>Province</td><td><asp:DropDownList ID="ddlProvince" runat="server" /></td></tr>
<tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server"><asp:ListItem>Vietnam</asp:ListItem><asp:ListItem>Australia</asp:ListItem><asp:ListItem>Cambodia</asp:ListItem><asp:ListItem>China</asp:ListItem><asp:ListItem>France</asp:ListItem><asp:ListItem>Germany</asp:ListItem><asp:ListItem>Japan</asp:ListItem><asp:ListItem>Korea</asp:ListItem><asp:ListItem>Laos</asp:ListItem><asp:ListItem>Singapore</asp:ListItem><asp:ListItem>Thailand</asp:ListItem><asp:ListItem>United Kingdom</asp:ListItem><asp:ListItem>United States</asp:ListItem><asp:ListItem>Other</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Date of birth (yyyy-mm-dd)</td><td><asp:TextBox ID="txtDOB" runat="server" /></td></tr>
<tr><td>Gender</td><td><asp:RadioButtonList ID="rblGender" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Male</asp:ListItem><asp:ListItem Value="0">Female</asp:ListItem></asp:RadioButtonList>
<asp:RequiredFieldValidator ID="rfvGender" runat="server" ControlToValidate="rblGender" ErrorMessage="Please choose your gender" /></td></tr>
<tr><td>Marital status</td><td><asp:RadioButtonList ID="rblMaritalStatus" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Single</asp:ListItem><asp:ListItem Value="2">Married</asp:ListItem></asp:RadioButtonList>
<asp:RequiredFieldValidator ID="rfvMaritalStatus" runat="server" ControlToValidate="rblMaritalStatus" ErrorMessage="Please choose your marital status" /></td></tr>
<tr><td>Ethnic group</td><td><asp:DropDownList ID="ddlRace" runat="server" /></td></tr>
<tr><td>Telephone</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
<tr><td>Mobile</td><td><asp:TextBox ID="txtMobile" runat="server" /></td></tr>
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
