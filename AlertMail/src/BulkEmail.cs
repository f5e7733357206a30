/*
 * Sends queued emails that a stored procedure returns, filling a text template for each row, then
 * deletes the rows whose mail went out. SendBulkEmailToUsers walks the rows and calls
 * CreateContentForBulkEmail. That method picks a template by the row's type from the folder given
 * to the constructor and fills in placeholders. SendMailToUser then checks the address before
 * sending. IDs of sent rows are collected with matching parameter names, and a single delete runs
 * in the finally block before the connection is closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace AlertMail
{
    interface IBulkEmail
    {
        void SendBulkEmailToUsers();
    }

    public class BulkEmail : IBulkEmail
    {
        /// <summary>
        /// Joined to template file names by plain concatenation, so it needs a trailing path
        /// separator, e.g. "Templates\" + "NewJobSeeker.txt".
        /// </summary>
        private string emailTemplateFolder = "";

        public BulkEmail(string folderPath)
        {
            this.emailTemplateFolder = folderPath;
        }

        public void SendBulkEmailToUsers()
        {
            // Kept in step with emailIDValues: the parameter name at index n belongs to the sent
            // email ID at index n.
            List<string> emailIDParameters = new List<string>();
            List<string> emailIDValues = new List<string>();
            SqlServerProvider dbProvider = null;
            try
            {
                dbProvider = new SqlServerProvider();
                dbProvider.CommandText = "SPGetBulkEmails";
                dbProvider.CommandType = CommandType.StoredProcedure;

                DataTable dt = dbProvider.GetDataTable();
                string toAddress = "";
                string subject = "";
                int mailType = 0;
                string fullName = "";
                string password = "";
                string contentToSend = "";

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        toAddress = dt.Rows[i]["ToAddress"].ToString();
                        subject = dt.Rows[i]["Subject"].ToString();
                        mailType = Convert.ToInt32(dt.Rows[i]["EmailType"]);
                        fullName = dt.Rows[i]["FullName"].ToString();
                        password = dt.Rows[i]["Password"].ToString();
                        
                        // Rows with an empty address are neither sent nor recorded, so the delete
                        // leaves them in the table.
                        if (toAddress != "")
                        {
                            contentToSend = CreateContentForBulkEmail(toAddress, fullName, password, mailType);
                            // Only sends that report success are recorded, so rows that fail the
                            // address check or the send stay queued.
                            if (SendMailToUser(toAddress, subject, contentToSend))
                            {
                                // The name takes the count before the value is added, so the first
                                // sent row gets "@EmailID0" and the second "@EmailID1", keeping
                                // names and values aligned.
                                emailIDParameters.Add("@EmailID" + emailIDValues.Count);
                                emailIDValues.Add(dt.Rows[i]["EmailID"].ToString());
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("BulkEmail::SendEmails", ex);
            }
            finally
            {
                // Running in finally means IDs gathered before an exception are still deleted;
                // with none gathered, no delete runs.
                if (emailIDValues.Count > 0)
                {
                    dbProvider.ParameterCollection = emailIDParameters.ToArray();
                    dbProvider.ValueCollection = emailIDValues.ToArray();
                    // The same provider ran the stored procedure, so the command type is switched
                    // back to text for the delete.
                    dbProvider.CommandType = CommandType.Text;
                    // The IN list holds only parameter names, e.g. three sent rows give "in
                    // (@EmailID0,@EmailID1,@EmailID2)"; the IDs themselves go in as values.
                    dbProvider.CommandText = "delete from tblEmails where EmailID in (" + string.Join(",", emailIDParameters.ToArray()) + ")";
                    dbProvider.ExecuteNonQuery();
                }

                if (dbProvider != null)
                    dbProvider.CloseConnection();
            }
        }

        private bool SendMailToUser(string emailTo, string subject, string contentToSend)
        {
            bool isSent = false;
            MailProvider mail = new MailProvider();
            // A failed address check returns false without sending, which keeps the row out of the
            // delete.
            if (mail.IsEmail(emailTo))
                isSent = mail.SendMail(emailTo, subject, contentToSend);

            return isSent;
        }

        private string CreateContentForBulkEmail(string toAddress, string fullName, string password, int mailType)
        {
            string templatePath = "";
            // Types 0 to 3 select a template; any other value leaves templatePath empty, so only
            // the folder path is opened.
            switch (mailType)
            {
                case 0://ForgotPassword.txt
                    templatePath = @"ForgotPassword.txt";
                    break;
                case 1://NewJobSeeker.txt
                    templatePath = @"NewJobSeeker.txt";
                    break;
                case 2://NewRecruiter.txt
                    templatePath = @"NewRecruiter.txt";
                    break;
                case 3://SendToFriend.txt
                    templatePath = @"SendToFriend.txt";
                    break;
            }

            string content = "";

            StreamReader sr = new StreamReader(emailTemplateFolder + templatePath);

            // Disposal sits in finally so the file handle is released even if reading throws.
            try
            {
                content = sr.ReadToEnd();
            }
            finally
            {
                if (sr != null)
                {
                    sr.Dispose();
                }
            }

            // Each placeholder is replaced only for a non-empty value, so an empty value leaves
            // the literal marker, such as "[FullName]", in the text.
            if (toAddress != "")
                content = content.Replace("[Email]", toAddress);

            if (fullName != "")
                content = content.Replace("[FullName]", fullName);

            if (password != "")
                content = content.Replace("[Password]", password);

            return content;
        }

    }
}
