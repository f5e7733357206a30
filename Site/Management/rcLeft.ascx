<%@ Control Language="C#" AutoEventWireup="true" Inherits="JobSeekers_rcLeft" %>
<div class="left">
<asp:TreeView ID="TreeView1" runat="server" ShowExpandCollapse="false" SkipLinkText="">
  <Nodes>
    <asp:TreeNode Text="My Account" NavigateUrl="myaccount.aspx" />
    <asp:TreeNode Text="JobSeeker Accounts" NavigateUrl="JobSeekerAccounts.aspx" />
    <asp:TreeNode Text="Recruiter Accounts" NavigateUrl="RecruiterAccounts.aspx" />
    <asp:TreeNode Text="Resume Manager" NavigateUrl="resumemanager.aspx" />
    <asp:TreeNode Text="Job Manager" NavigateUrl="jobmanager.aspx" />
    <asp:TreeNode Text="Purchased Jobs" NavigateUrl="jobpurchases.aspx" />
  </Nodes>
</asp:TreeView>
</div>
