<%@ Control Language="C#" AutoEventWireup="true" CodeFile="jsTop.ascx.cs" Inherits="JobSeekers_jsTop" %>
<div class="top"><asp:Label ID="lblAccount" runat="server" /> | <a href="myaccount.aspx">My Account</a> | <a href="search.aspx">Search for Jobs</a> | <a href="HelpDesk.aspx">Help Desk</a></div>
