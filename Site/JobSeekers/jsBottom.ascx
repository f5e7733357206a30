<%@ Control Language="C#" AutoEventWireup="true" CodeFile="jsBottom.ascx.cs" Inherits="JobSeekers_jsBottom" %>
<div class="bottom">Copyright &copy; ObvoVio</div>
