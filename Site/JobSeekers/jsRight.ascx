<%@ Control Language="C#" AutoEventWireup="true" CodeFile="jsRight.ascx.cs" Inherits="JobSeekers_jsRight" %>
<div class="right">Latest Jobs<br />
<a href="JobsList.aspx?type=Time&amp;value=1&amp;page=search.aspx">Today</a><br />
<a href="JobsList.aspx?type=Time&amp;value=5&amp;page=search.aspx">Past 5 days</a><br />
<a href="JobsList.aspx?type=Time&amp;value=30&amp;page=search.aspx">Past 30 days</a><br />
<a href="JobsList.aspx?type=Time&amp;value=0&amp;page=search.aspx">All jobs</a><br />
Jobs by Experience<br />
<a href="JobsList.aspx?type=Experience&amp;value=0&amp;page=search.aspx">0-1 year</a><br />
<a href="JobsList.aspx?type=Experience&amp;value=1&amp;page=search.aspx">1-2 years</a><br />
<a href="JobsList.aspx?type=Experience&amp;value=2&amp;page=search.aspx">2-5 years</a><br />
<a href="JobsList.aspx?type=Experience&amp;value=5&amp;page=search.aspx">5-10 years</a><br />
<a href="JobsList.aspx?type=Experience&amp;value=10&amp;page=search.aspx">10-15 years</a><br />
<a href="JobsList.aspx?type=Experience&amp;value=15&amp;page=search.aspx">Over 15 years</a><br />
Jobs by City<br />
<a href="JobResults.aspx?ID=1&amp;type=Province&amp;value=Ho+Chi+Minh+City&amp;page=location.aspx">Ho Chi Minh City</a><br />
<a href="JobResults.aspx?ID=2&amp;type=Province&amp;value=Ha+Noi&amp;page=location.aspx">Ha Noi</a></div>
