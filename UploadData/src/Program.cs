/*
 * Console job that loads spreadsheet files from a configured folder into SQL Server. For each file
 * name the folder provider returns, it reads the "JobPostings" sheet into a DataTable and uploads
 * it, reusing the same three provider objects for every file. A file is deleted only when the read
 * reported no error and the upload succeeded. Any exception stops the whole run and is written to
 * the log file and the console.
 */
using System;
using System.Data;
using System.Configuration;
using LogTrace;

namespace UploadData
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                UploadData.ExcelDataProvider excelProvider = new ExcelDataProvider();
                UploadData.UploadSqlServerData sqlServerProvider = new UploadSqlServerData();
                UploadData.FileProvider fileProvider = new FileProvider();
                // Both keys must exist in appSettings; a missing one gives null here, and the
                // exception is logged by the outer catch.
                fileProvider.FolderPath = ConfigurationManager.AppSettings["ExcelFile"].ToString();
                sqlServerProvider.ConnectionString = ConfigurationManager.AppSettings["ObvoVio"].ToString();

                string[] strFileNames = fileProvider.GetFileNames();
                for (int index = 0; index < strFileNames.Length; index++)
                {
                    string fileName = strFileNames[index];

                    excelProvider.ExcelPathFile = fileName;
                    Console.WriteLine(fileName);

                    DataTable dataTable = excelProvider.GetDataFromExcel("JobPostings");
                    // The && skips the upload when the sheet could not be read into a table.
                    bool uploaded = dataTable != null && sqlServerProvider.UploadDataIntoTable(dataTable);
                    if (uploaded)
                        Console.WriteLine("Uploading {0} records", sqlServerProvider.UploadedRecords);

                    // When the reader reports an error, the file is kept in the folder even if an
                    // upload happened.
                    if (excelProvider.ErrorMessage != "")
                        Console.WriteLine("GetDataFromExcel::" + excelProvider.ErrorMessage);
                    else if (uploaded)
                    {
                        fileProvider.DeleteFile(fileName);
                        Console.WriteLine("Completed");
                    }
                }

                // Waits for Enter before exiting. After an exception this is not reached and the
                // program exits once the error is logged.
                Console.ReadLine();
            }
            catch (Exception ex)
            {
                WriteErrorToFile(ex);
            }

        }
        private static void WriteErrorToFile(Exception ex)
        {
            // The empty catch keeps a failing logger from throwing out of Main's catch block.
            try
            {
                LogTrace.LogTraceProvider logTrace = new LogTrace.LogTraceProvider();
                logTrace.WriteErrorToLogFile(ex.Message);
                Console.WriteLine(ex.Message);
            }
            catch
            {

            }
        }
    }
}
