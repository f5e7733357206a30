<%@ Page Language="C#" AutoEventWireup="true" CodeFile="coverletters.aspx.cs" Inherits="JobSeekers_coverletters" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>::My Cover Letters</title></head>
<body>
<form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" />
<uc1:jsBanner ID="JsBanner1" runat="server" />
<uc1:jsMenu ID="JsMenu1" runat="server" />
<table width="100%">
<tr>
<td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td>
<td valign="top">
<h2>My Cover Letters</h2>
<asp:Literal ID="literalError" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowUpdating="GridView1_RowUpdating" EmptyDataText="You have no cover letter yet.">
<Columns>
<asp:BoundField DataField="LetterID" HeaderText="No." />
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkCoverLetterID" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:HyperLinkField DataTextField="Subject" HeaderText="Cover letter" DataNavigateUrlFields="LetterID" DataNavigateUrlFormatString="coverletter.aspx?LetterID={0}" />
<asp:BoundField DataField="CreatedDate" HeaderText="Created" DataFormatString="{0:dd/MM/yyyy}" />
<asp:BoundField DataField="UpdatedDate" HeaderText="Updated" DataFormatString="{0:dd/MM/yyyy}" />
<asp:TemplateField HeaderText="Copy"><ItemTemplate><asp:HyperLink ID="Copy" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="View"><ItemTemplate><asp:HyperLink ID="View" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Default"><ItemTemplate><asp:ImageButton ID="DefaultLetter" runat="server" CommandName="Update" CausesValidation="False" AlternateText="Default" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<p><asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the checked cover letters?');" />
<asp:Button ID="btnNew" runat="server" Text="New Cover Letter" OnClick="btnNew_Click" /></p>
<p>You may keep at most five cover letters.</p>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr>
</table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form>
</body>
</html>
