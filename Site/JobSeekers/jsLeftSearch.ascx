<%@ Control Language="C#" AutoEventWireup="true" CodeFile="jsLeftSearch.ascx.cs" Inherits="JobSeekers_jsLeftSearch" %>
<div class="left">
<a href="search.aspx">Search for Jobs</a><br /><a href="category.aspx">Jobs by Category</a><br /><a href="industry.aspx">Jobs by Industry</a><br />
<a href="location.aspx">Jobs by Location</a><br /><a href="company.aspx">Jobs by Company</a><br /><a href="alphabet.aspx">Jobs by Alphabet</a>
</div>
