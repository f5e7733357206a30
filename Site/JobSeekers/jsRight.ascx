<%@ Control Language="C#" AutoEventWireup="true" CodeFile="jsRight.ascx.cs" Inherits="JobSeekers_jsRight" %>
<div class="right"><a href="JobsList.aspx">Latest Jobs</a><br /><a href="JobResults.aspx">All Jobs</a></div>
