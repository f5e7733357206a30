<%@ Control Language="C#" AutoEventWireup="true" Inherits="JobSeekers_rcRight" %>
<div class="right">
<asp:AdRotator ID="AdRotator1" runat="server" /><asp:AdRotator ID="AdRotator2" runat="server" /><asp:AdRotator ID="AdRotator3" runat="server" />
<asp:AdRotator ID="AdRotator4" runat="server" /><asp:AdRotator ID="AdRotator5" runat="server" /><asp:AdRotator ID="AdRotator6" runat="server" />
</div>
