<%@ Page Language="C#" AutoEventWireup="true" CodeFile="skills.aspx.cs" Inherits="JobSeekers_skills" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::Skills</title></head>
<body>
<form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" />
<uc1:jsBanner ID="JsBanner1" runat="server" />
<uc1:jsMenu ID="JsMenu1" runat="server" />
<table width="100%">
<tr>
<td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td>
<td valign="top">
<h2>Skills</h2>
<asp:Literal ID="literalError" runat="server" />
<asp:HiddenField ID="SkillID" runat="server" />
<table>
<tr><td>Typing speed</td><td><asp:TextBox ID="txtSpeed" runat="server" /></td></tr>
<tr><td>Software</td><td><asp:TextBox ID="txtSoftware" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td colspan="2"><b>Vietnamese</b></td></tr>
<tr><td>Speaking</td><td><asp:RadioButtonList ID="rblVNSpeaking" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Excellent</asp:ListItem><asp:ListItem>Good</asp:ListItem><asp:ListItem>Fair</asp:ListItem><asp:ListItem>Poor</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Reading</td><td><asp:RadioButtonList ID="rblVNReading" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Excellent</asp:ListItem><asp:ListItem>Good</asp:ListItem><asp:ListItem>Fair</asp:ListItem><asp:ListItem>Poor</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Listening</td><td><asp:RadioButtonList ID="rblVNListening" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Excellent</asp:ListItem><asp:ListItem>Good</asp:ListItem><asp:ListItem>Fair</asp:ListItem><asp:ListItem>Poor</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td colspan="2"><b>English</b></td></tr>
<tr><td>Speaking</td><td><asp:RadioButtonList ID="rblENSpeaking" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Excellent</asp:ListItem><asp:ListItem>Good</asp:ListItem><asp:ListItem>Fair</asp:ListItem><asp:ListItem>Poor</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Reading</td><td><asp:RadioButtonList ID="rblENReading" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Excellent</asp:ListItem><asp:ListItem>Good</asp:ListItem><asp:ListItem>Fair</asp:ListItem><asp:ListItem>Poor</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Listening</td><td><asp:RadioButtonList ID="rblENListening" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Excellent</asp:ListItem><asp:ListItem>Good</asp:ListItem><asp:ListItem>Fair</asp:ListItem><asp:ListItem>Poor</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Other skills</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" /></td></tr>
</table>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
