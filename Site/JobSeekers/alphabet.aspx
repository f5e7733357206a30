<%@ Page Language="C#" AutoEventWireup="true" CodeFile="alphabet.aspx.cs" Inherits="JobSeekers_alphabet" %>
<%@ Register Src="jsTop.ascx" TagName="jsTop" TagPrefix="uc1" %>
<%@ Register Src="jsBanner.ascx" TagName="jsBanner" TagPrefix="uc1" %>
<%@ Register Src="jsMenu.ascx" TagName="jsMenu" TagPrefix="uc1" %>
<%@ Register Src="jsLeftSearch.ascx" TagName="jsLeftSearch" TagPrefix="uc1" %>
<%@ Register Src="jsRight.ascx" TagName="jsRight" TagPrefix="uc1" %>
<%@ Register Src="jsBottom.ascx" TagName="jsBottom" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>::Search job by Alphabet</title></head>
<body><form id="form1" runat="server">
<uc1:jsTop ID="RcvTop1" runat="server" /> <uc1:jsBanner ID="JsBanner1" runat="server" /> <uc1:jsMenu ID="JsMenu1" runat="server" />
<table><tr><td valign="top"><uc1:jsLeftSearch ID="RcvLeft1" runat="server" /></td><td valign="top">
<h2>Jobs by Alphabet</h2>
<p><a href="alphabet.aspx?Alphabet=A">A</a> <a href="alphabet.aspx?Alphabet=B">B</a> <a href="alphabet.aspx?Alphabet=C">C</a> <a href="alphabet.aspx?Alphabet=D">D</a> <a href="alphabet.aspx?Alphabet=E">E</a> <a href="alphabet.aspx?Alphabet=F">F</a> <a href="alphabet.aspx?Alphabet=G">G</a> <a href="alphabet.aspx?Alphabet=H">H</a> <a href="alphabet.aspx?Alphabet=I">I</a> <a href="alphabet.aspx?Alphabet=J">J</a> <a href="alphabet.aspx?Alphabet=K">K</a> <a href="alphabet.aspx?Alphabet=L">L</a> <a href="alphabet.aspx?Alphabet=M">M</a> <a href="alphabet.aspx?Alphabet=N">N</a> <a href="alphabet.aspx?Alphabet=O">O</a> <a href="alphabet.aspx?Alphabet=P">P</a> <a href="alphabet.aspx?Alphabet=Q">Q</a> <a href="alphabet.aspx?Alphabet=R">R</a> <a href="alphabet.aspx?Alphabet=S">S</a> <a href="alphabet.aspx?Alphabet=T">T</a> <a href="alphabet.aspx?Alphabet=U">U</a> <a href="alphabet.aspx?Alphabet=V">V</a> <a href="alphabet.aspx?Alphabet=W">W</a> <a href="alphabet.aspx?Alphabet=X">X</a> <a href="alphabet.aspx?Alphabet=Y">Y</a> <a href="alphabet.aspx?Alphabet=Z">Z</a> <a href="alphabet.aspx">All</a></p>
<asp:Literal ID="Literal1" runat="server" EnableViewState="false" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:HyperLinkField DataTextField="JobTitle" DataNavigateUrlFields="JobID" DataNavigateUrlFormatString="jobdetails.aspx?JobID={0}&page=alphabet.aspx" HeaderText="Job Title" />
<asp:BoundField DataField="CompanyName" HeaderText="Company" />
<asp:BoundField DataField="Location" HeaderText="Location" />
<asp:BoundField DataField="PostedDate" HeaderText="Posted" DataFormatString="{0:dd/MM/yyyy}" HtmlEncode="False" />
</Columns>
</asp:GridView>
</td><td valign="top"><uc1:jsRight ID="RcvRight1" runat="server" /></td></tr></table>
<uc1:jsBottom ID="RcvBottom1" runat="server" /></form></body>
</html>
