<%@ Control Language="C#" AutoEventWireup="true" Inherits="JobSeekers_rcMenu" %>
<asp:Panel ID="panelMenu" runat="server" CssClass="menu" />
