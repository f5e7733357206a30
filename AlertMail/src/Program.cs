/*
 * Console entry point that picks one mailing job from its first argument: "B" sends bulk mail from
 * templates, "J" job seeker alerts, "R" recruiter alerts and "N" the newsletter. "J" and "R" also
 * need a second argument, the schedule they pass on. Any exception is logged to the error file and
 * sets exit code 1.
 */
using System;
using LogTrace;

namespace AlertMail
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Start to send email...");

            try
            {
                // A missing argument throws and lands in the catch; an unrecognised letter matches
                // no case and still prints "Successful.".
                switch (args[0])
                {
                    case "B":
                        Console.WriteLine("to Users (Bulk Emails)");
                        string folderPath =
                            System.Configuration.ConfigurationManager.AppSettings["EmailTemplate"].ToString();
                        IBulkEmail bulkEmail = new BulkEmail(folderPath);
                        bulkEmail.SendBulkEmailToUsers();
                        break;
                    case "J":
                        Console.WriteLine("to Jobseekers");
                        IJobSeekerAlert jobseeker = new JobSeekerAlert();
                        jobseeker.SendEmailToJobSeekers(args[1]);
                        break;
                    case "R":
                        Console.WriteLine("to Recruiters");
                        IRecruiterAlert recruiter = new RecruiterAlert();
                        recruiter.SendEmailToRecruiters(args[1]);
                        break;
                    case "N":
                        Console.WriteLine("to Users (Newsletter)");
                        INewsletter newsletter = new Newsletter();
                        newsletter.SendEmailToUsers();
                        break;
                }

                Console.WriteLine("Successful.");
            }
            catch (Exception ex)
            {
                WriteErrorToFile(ex);
                Environment.ExitCode = 1;
            }

            // Waits for Enter before exiting, so the window stays open after success and after an
            // error alike.
            Console.ReadLine();
        }

        /// <summary>
        /// Logs only the outer exception's message, then echoes it; a failure while logging is
        /// swallowed so Main still ends with its exit code set.
        /// </summary>
        private static void WriteErrorToFile(Exception ex)
        {
            try
            {
                LogTraceProvider log = new LogTraceProvider();
                log.WriteErrorToLogFile(ex.Message);
                Console.WriteLine(ex.Message);
            }
            catch { }
        }
    }
}
