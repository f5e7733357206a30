/*
 * For each active resume alert on the given schedule, searches resumes with the alert's criteria
 * and mails the recruiter an HTML table of the matches. SendEmailToRecruiters reads the alerts
 * with a parameterized query and calls GetResumes for each one, which opens its own provider for a
 * stored procedure. CreateContentForRecruiter builds content only when matches exist, and
 * SendMailToRecruiter sends it using the alert's keyword as the subject. Errors are wrapped in
 * ApplicationException, and the main connection is closed in finally.
 */
using System;
using System.Data;
using System.Net;

namespace AlertMail
{
    interface IRecruiterAlert
    {
        void SendEmailToRecruiters(string schedule);
    }

    public class RecruiterAlert : IRecruiterAlert
    {

        public RecruiterAlert()
        {
        }

        public void SendEmailToRecruiters(string schedule)
        {
            SqlServerProvider dbProvider = null;
            try
            {
                dbProvider = new SqlServerProvider();
                // The schedule is bound as a parameter rather than spliced into the query text.
                dbProvider.ParameterCollection = new string[] { "@Schedule" };
                dbProvider.ValueCollection = new string[] { schedule };
                dbProvider.CommandText = "select * from tblResumeAlerts where Activate=1 and Schedule=@Schedule";
                DataTable dt = dbProvider.GetDataTable();


                string keyword = "";
                string location = "";
                // These defaults are overwritten by each row before use.
                string category = "0";
                string industry = "0";
                string certificate = "0";
                string toAddress = "";
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        keyword = dt.Rows[i]["KeyWord"].ToString();
                        location = dt.Rows[i]["CityName"].ToString();
                        category = dt.Rows[i]["JobCategoryID"].ToString();
                        industry = dt.Rows[i]["JobIndustryID"].ToString();
                        certificate = dt.Rows[i]["CertificateID"].ToString();
                        toAddress = dt.Rows[i]["Email"].ToString();

                        DataTable resumes = GetResumes(keyword, location, category, industry, certificate);

                        string contentSend = "";
                        // A null or empty search result leaves contentSend empty, so that alert
                        // sends no email.
                        if (resumes != null && resumes.Rows.Count > 0)
                            contentSend = CreateContentForRecruiter(resumes);

                        if (contentSend != "")
                            SendMailToRecruiter(toAddress, keyword, contentSend);
                    }
                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException("Recruiter::SendEmails", ex);
            }
            finally
            {
                if (dbProvider != null)
                    dbProvider.CloseConnection();
            }
        }

        private void SendMailToRecruiter(string emailTo, string subject, string contentToSend)
        {
            MailProvider mail = new MailProvider();
            // Unlike the other senders, no address check is made before sending.
            mail.SendMail(emailTo, subject, contentToSend);
        }

        private string CreateContentForRecruiter(DataTable dataTable)
        {
            string href = @"<a href=""http://www.obvovio.example/recruiters/ResumeDetails.aspx?";

            string content = "Dear Recruiter\n";
            content += "ObvoVio send alert resumes for you to reference. \n";


            try
            {
                content += "<table border=0 width=100%>";
                // Each resume becomes one table row with three cells: a linked name, the job
                // position and the category name.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    content += "<tr><td>";
                    // Every database value is HTML-encoded before insertion; the ResumeID goes
                    // into the link's query string, e.g. ID 42 gives "ResumeID=42".
                    content += href + "ResumeID=" + WebUtility.HtmlEncode(dataTable.Rows[i]["ResumeID"].ToString()) + @" "">" + WebUtility.HtmlEncode(dataTable.Rows[i]["FullName"].ToString()) + "</a></td><td>" + WebUtility.HtmlEncode(dataTable.Rows[i]["JobPosition"].ToString()) + "</td><td>" + WebUtility.HtmlEncode(dataTable.Rows[i]["JobCategoryName"].ToString()) + "</td></tr>";

                }
                content += "</table>";
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Recruiter::CreateContentForRecruiter", ex);
            }

            return content;
        }

        private DataTable GetResumes(string keyWord, string location, string category, string industry, string certificate)
        {

            DataTable dataTable = null;
            try
            {
                // Each search uses its own provider, so the alert loop's connection stays open for
                // the outer table.
                SqlServerProvider dbProvider =new SqlServerProvider();
                dbProvider.ParameterCollection = new string[] { "@KeyWord", "@WorkLocation", "@Category", "@Industry", "@Certificate" };
                // Keyword and location are wrapped in % wildcards, e.g. "java" becomes "%java%"
                // and an empty keyword becomes "%%"; the three IDs pass unchanged.
                dbProvider.ValueCollection = new string[] { "%" + keyWord + "%", "%" + location + "%", category, industry, certificate };

                dbProvider.CommandType = CommandType.StoredProcedure;
                dbProvider.CommandText = "SPGetResumeAlerts";

                dataTable = dbProvider.GetDataTable();
                dbProvider.CloseConnection();

            }
            catch (Exception ex)
            {

                throw new ApplicationException("Recruiter::SendEmails", ex);
            }

            return dataTable;
        }

    }
}
