<%@ Control Language="C#" ClassName="JobSeekers_HelpDesk_GettingStarted" %>
<h3>Getting Started</h3>
<ol>
<li><a href="register.aspx">Register</a> with your e-mail and a password: you are signed in at once.</li>
<li>Fill in your personal information, education, experience and skills, then write a resume. Choose which resume is active and who may find it.</li>
<li>Write cover letters and make one the default.</li>
<li><a href="search.aspx">Search for jobs</a> by keyword, category, industry, location, company or first letter; save jobs and searches and set up job alerts.</li>
<li>Apply for a job with a resume and a cover letter, and follow your applications on <a href="myaccount.aspx">My Account</a>.</li>
</ol>
<p>Forgot your password? <a href="forgotpassword.aspx">Ask for it</a> with your e-mail, name and date of birth.</p>
