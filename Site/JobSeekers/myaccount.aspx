<%@ Page Language="C#" AutoEventWireup="true" CodeFile="myaccount.aspx.cs" Inherits="JobSeekers_myaccount" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeft.ascx" TagName="jsLeft" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<html>
<head runat="server"><title>::My Account</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr>
<td valign="top"><uc1:jsLeft ID="JsLeft1" runat="server" /></td>
<td valign="top">
<h2><asp:Label ID="lblAccount" runat="server" /></h2>
<h3>Active resume</h3>
<table>
<tr><td>Title:</td><td><asp:HyperLink ID="hyperLinkTitle" runat="server" />
<asp:HyperLink ID="hylView" runat="server" Text="View" /> <asp:HyperLink ID="hylEdit" runat="server" Text="Edit" /></td></tr>
<tr><td></td><td><asp:Label ID="imgRequiredField" runat="server" Visible="false" Text="!" />
<asp:HyperLink ID="hylRequiredField" runat="server" Visible="false" Text="Required fields are missing: complete the resume" /></td></tr>
<tr><td>Viewable by:</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>Created:</td><td><asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>Updated:</td><td><asp:Literal ID="Literal3" runat="server" /></td></tr>
<tr><td>Viewed:</td><td><asp:Literal ID="Literal4" runat="server" /></td></tr>
<tr><td>Saved:</td><td><asp:Literal ID="Literal5" runat="server" /></td></tr>
<tr><td>Contacted:</td><td><asp:Literal ID="Literal6" runat="server" /></td></tr>
<tr><td></td><td><asp:LinkButton ID="lbtResetStatistics" runat="server" Text="Reset statistics" OnClick="lbtResetStatistics_Click" /></td></tr>
</table>
<p><asp:HyperLink ID="hyperLinkJobApplied" runat="server" Text="Jobs applied with this resume" /> |
<asp:HyperLink ID="hyperLinkContacted" runat="server" Text="Recruiters who contacted you" /> |
<a href="resumes.aspx">Resume Manager</a></p>
</td>
<td valign="top"><uc1:jsRight ID="JsRight1" runat="server" /></td>
</tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" />
</form></body>
</html>
