<%@ Control Language="C#" AutoEventWireup="true" CodeFile="jsBanner.ascx.cs" Inherits="JobSeekers_jsBanner" %>
<div class="banner"><h1>ObvoVio Jobs</h1></div>
