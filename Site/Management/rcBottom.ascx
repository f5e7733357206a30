<%@ Control Language="C#" AutoEventWireup="true" Inherits="JobSeekers_rcBottom" %>
<div class="bottom">Copyright &copy; ObvoVio - Administration</div>
