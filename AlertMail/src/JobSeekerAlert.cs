/*
 * Emails each active job alert for a given schedule a list of matching jobs. SendEmailToJobSeekers
 * reads the alert rows and calls GetJobs with each row's search fields. Any jobs found become an
 * HTML table through CreateContentForJobSeeker, which SendMailToJobSeeker then sends with the
 * alert keyword as the subject. Each database step builds its own SqlServerProvider, and every
 * failure in these methods is rethrown as an ApplicationException tagged with the method's name.
 */
using System;
using System.Data;
using System.Net;

namespace AlertMail
{
    interface IJobSeekerAlert
    {
        void SendEmailToJobSeekers(string schedule);
    }

    public class JobSeekerAlert : IJobSeekerAlert
    {

        public JobSeekerAlert()
        {
        }

        public void SendEmailToJobSeekers(string schedule)
        {
            // Declared outside the try so the finally block can close the connection whether the
            // query, a job lookup or a send fails.
            SqlServerProvider dbProvider = null;
            try
            {
                dbProvider = new SqlServerProvider();
                dbProvider.ParameterCollection = new string[] { "@Schedule" };
                dbProvider.ValueCollection = new string[] { schedule };
                dbProvider.CommandText = "select * from tblJSJobAlerts where Activate=1 and Schedule=@Schedule";
                DataTable dt = dbProvider.GetDataTable();


                string keyword = "";
                string location = "";
                string category = "0";
                string industry = "0";
                string toAddress = "";
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        keyword = dt.Rows[i]["KeyWord"].ToString();
                        location = dt.Rows[i]["CityName"].ToString();
                        category = dt.Rows[i]["JobCategoryID"].ToString();
                        industry = dt.Rows[i]["JobIndustryID"].ToString();
                        toAddress = dt.Rows[i]["Email"].ToString();

                        // Runs a separate stored-procedure query for each alert, so an alert table
                        // with N rows costs N extra round trips.
                        DataTable jobs = GetJobs(keyword, location, category, industry);

                        string contentSend = "";
                        if (jobs != null && jobs.Rows.Count > 0)
                            contentSend = CreateContentForJobSeeker(jobs);

                        // An alert whose search finds no jobs gets no mail, because contentSend
                        // then stays empty.
                        if (contentSend != "")
                            SendMailToJobSeeker(toAddress, keyword, contentSend);
                    }
                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException("JobSeeker::SendEmails", ex);
            }
            finally
            {
                if (dbProvider != null)
                    dbProvider.CloseConnection();
            }
        }

        /// <summary>
        /// MailProvider.SendMail reports failure by returning false instead of throwing, and that
        /// result is dropped here, so one bad address does not stop the loop over the remaining
        /// alerts.
        /// </summary>
        private void SendMailToJobSeeker(string emailTo, string subject, string contentToSend)
        {
            MailProvider mail = new MailProvider();
            mail.SendMail(emailTo, subject, contentToSend);
        }

        private string CreateContentForJobSeeker(DataTable dataTable)
        {
            string href = @"<a href=""http://www.obvovio.example/JobSeekers/jobdetails.aspx?";

            string content = "Dear JobSeeker\n";
            content += "ObvoVio send alert jobs for you to reference. \n";


            try
            {
                content += "<table border=0 width=100%>";
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    content += "<tr><td>";
                    // Every value from the row is HTML-encoded before it goes into the link or a
                    // cell; JobID and RecruiterID form the query string of the job details link.
                    content += href + "JobID=" + WebUtility.HtmlEncode(dataTable.Rows[i]["JobID"].ToString()) + "&RecruiterID=" + WebUtility.HtmlEncode(dataTable.Rows[i]["RecruiterID"].ToString()) + @" "">" + WebUtility.HtmlEncode(dataTable.Rows[i]["JobTitle"].ToString()) + "</a></td><td>" + WebUtility.HtmlEncode(dataTable.Rows[i]["WorkLocation"].ToString()) + "</td><td>" + WebUtility.HtmlEncode(dataTable.Rows[i]["JobCategoryName"].ToString()) + "</td></tr>";

                }
                content += "</table>";
            }
            catch (Exception ex)
            {
                throw new ApplicationException("JobSeeker::CreateContentForJobSeeker", ex);
            }

            return content;
        }

        private DataTable GetJobs(string keyWord, string location, string category, string industry)
        {

            DataTable dataTable = null;
            try
            {
                SqlServerProvider dbProvider = new SqlServerProvider();
                dbProvider.ParameterCollection = new string[] { "@Keyword", "@WorkLocation", "@Category", "@Industry" };
                // Keyword and location are wrapped in % for pattern matching, so "java" becomes
                // "%java%" and an empty keyword becomes "%%"; category and industry pass through
                // as given, "0" included.
                dbProvider.ValueCollection = new string[] { "%" + keyWord + "%", "%" + location + "%", category, industry };

                dbProvider.CommandType = CommandType.StoredProcedure;
                dbProvider.CommandText = "SPGetJobAlerts";

                dataTable = dbProvider.GetDataTable();
                dbProvider.CloseConnection();

            }
            catch (Exception ex)
            {

                throw new ApplicationException("JobSeeker::GetJobs", ex);
            }

            return dataTable;
        }

    }
}
