<%@ Page Language="C#" AutoEventWireup="true" CodeFile="other.aspx.cs" Inherits="JobSeekers_other" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::Others Information</title></head>
<body>
<form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" />
<uc1:jsBanner ID="JsBanner1" runat="server" />
<uc1:jsMenu ID="JsMenu1" runat="server" />
<table width="100%">
<tr>
<td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td>
<td valign="top">
<h2>Other Information</h2>
<asp:Literal ID="literalError" runat="server" />
<table>
<tr><td>Strengths</td><td><asp:TextBox ID="txtStrength" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>Weaknesses</td><td><asp:TextBox ID="txtWeekness" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>Hobbies</td><td><asp:TextBox ID="txtHobbies" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>Family</td><td><asp:TextBox ID="txtFamily" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>References</td><td><asp:TextBox ID="txtReference" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="btnComplete" runat="server" Text="Save" OnClick="btnComplete_Click" /></td></tr>
</table>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
