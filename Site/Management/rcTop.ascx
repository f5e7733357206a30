<%@ Control Language="C#" AutoEventWireup="true" Inherits="JobSeekers_rcTop" %>
<div class="top"><asp:Label ID="lblAccount" runat="server" /> | <a href="myaccount.aspx">My Account</a> | <asp:HyperLink ID="hypLogout" runat="server" NavigateUrl="logout.aspx" Text="Log out" /></div>
