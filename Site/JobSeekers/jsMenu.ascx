<%@ Control Language="C#" AutoEventWireup="true" CodeFile="jsMenu.ascx.cs" Inherits="JobSeekers_jsMenu" %>
<asp:Panel ID="panelMenu" runat="server" CssClass="menu" />
