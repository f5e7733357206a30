/*
 * Sends one fixed newsletter message to every non-empty address that a stored procedure returns.
 * SendEmailToUsers reads the rows and builds the content through CreateContentForNewsletter for
 * each recipient. It hands the content to SendMailToUser, which sends only when the address passes
 * the provider's check. Errors are wrapped in ApplicationException, and the connection is closed
 * in finally.
 */
using System;
using System.Data;

namespace AlertMail
{
    interface INewsletter
    {
        void SendEmailToUsers();
    }

    public class Newsletter : INewsletter
    {

        public Newsletter()
        {
        }

        public void SendEmailToUsers()
        {
            SqlServerProvider dbProvider = null;
            try
            {
                dbProvider = new SqlServerProvider();
                dbProvider.CommandText = "SPGetEmailsForNewsletter";
                dbProvider.CommandType = CommandType.StoredProcedure;
                DataTable dt = dbProvider.GetDataTable();

                string email = "";
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        email = dt.Rows[i]["Email"].ToString();

                        // The content takes no parameters, so every recipient gets the same text;
                        // the send result is ignored, so nothing records who received it.
                        if (email != "")
                            SendMailToUser(email, "Newsletter", CreateContentForNewsletter());

                    }
                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException("Newsletter::SendEmails", ex);
            }
            finally
            {
                if (dbProvider != null)
                    dbProvider.CloseConnection();
            }
        }

        private void SendMailToUser(string emailTo, string subject, string contentToSend)
        {
            MailProvider mail = new MailProvider();
            // Addresses that fail the check are dropped without notice.
            if (mail.IsEmail(emailTo))
                mail.SendMail(emailTo, subject, contentToSend);
        }

        private string CreateContentForNewsletter()
        {
            string href = @"<a href=""http://www.obvovio.example/JobSeekers/jobdetails.aspx?";

            // The greeting carries no name; the anchor is closed by appending the quote and link
            // text after the href prefix, leaving its query string empty.
            string content = "Dear \n";
            content += "ObvoVio would like to announce new service open in Jan 1 2008 \n" + href + @""">ObvoVio</a>";

            return content;
        }

    }
}
