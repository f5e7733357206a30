<%@ Control Language="C#" AutoEventWireup="true" CodeFile="jsLeftHelp.ascx.cs" Inherits="JobSeekers_jsLeftHelp" %>
<div class="left"><a href="HelpDesk.aspx">Getting Started</a><br /><a href="register.aspx">New Registration</a><br /><a href="forgotpassword.aspx">Forgot Password</a></div>
