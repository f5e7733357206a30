<%@ Control Language="C#" AutoEventWireup="true" CodeFile="jsLeft.ascx.cs" Inherits="JobSeekers_jsLeft" %>
<div class="left">
<a href="myaccount.aspx">My Account</a><br /><a href="resumes.aspx">My Resumes</a><br /><a href="coverletters.aspx">My Cover Letters</a><br />
<a href="jobapplied.aspx">Applied Jobs</a><br /><a href="savedjobs.aspx">Saved Jobs</a><br /><a href="savedsearchs.aspx">Saved Searches</a><br />
<a href="jobalerts.aspx">Job Alerts</a><br /><a href="BlockSearchs.aspx">Blocked Companies</a><br /><a href="recruiters.aspx">Recruiters' Contacts</a>
</div>
