<%@ Page Language="C#" AutoEventWireup="true" CodeFile="experiences.aspx.cs" Inherits="JobSeekers_experiences" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::Working Experiences</title></head>
<body>
<form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" />
<uc1:jsBanner ID="JsBanner1" runat="server" />
<uc1:jsMenu ID="JsMenu1" runat="server" />
<table width="100%">
<tr>
<td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td>
<td valign="top">
<h2>Working Experiences</h2>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" EmptyDataText="You have entered no working experience yet.">
<Columns>
<asp:BoundField DataField="ExperienceID" HeaderText="No." />
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkExperienceID" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:HyperLinkField DataTextField="Company" HeaderText="Company" DataNavigateUrlFields="ExperienceID" DataNavigateUrlFormatString="experience.aspx?ExperienceID={0}" />
<asp:BoundField DataField="JobPosition" HeaderText="Position" />
<asp:BoundField DataField="Address" HeaderText="Address" />
<asp:BoundField DataField="Nationality" HeaderText="Country" />
<asp:BoundField DataField="Salary" HeaderText="Salary" />
</Columns>
</asp:GridView>
<p><asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the checked experience?');" />
<asp:Button ID="btnNew" runat="server" Text="Add Experience" OnClick="btnNew_Click" />
<asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" /></p>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
