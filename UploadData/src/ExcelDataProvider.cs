/*
 * Reads worksheet data from an Excel workbook through OLE DB into DataTable objects. Every read
 * builds its connection string from the provider, file path and version fields, so the path, which
 * starts empty, must be set before calling. Each read method clears ErrorMessage on entry. On an
 * exception it returns null and leaves the exception message there instead of throwing. Sheet and
 * cell names pass through StripBrackets before they are placed in the bracketed query identifier.
 */
using System;
using System.Linq;

namespace UploadData
{
    internal class ExcelDataProvider
    {
        /// <summary>
        /// Holds the message of the last failed read, or an empty string after a read that
        /// succeeded.
        /// </summary>
        private string errorMessage = "";
        private string providerName = "Microsoft.Jet.OLEDB.4.0";
        private string excelPathFile = "";
        /// <summary>
        /// Goes inside the quoted Extended Properties value next to HDR=Yes, which makes the first
        /// sheet row supply the column names.
        /// </summary>
        private string excelVersion = "Excel 8.0";

        //===============Public methods================
        public ExcelDataProvider()
        {
        }
      
       //================Internal method============
        internal string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
        }

        internal string Provider
        {
            get
            {
                return providerName;
            }
            set
            {
                providerName = value;
            }
        }

        internal string ExcelPathFile
        {
            get
            {
                return excelPathFile;
            }
            set
            {
                excelPathFile = value;
            }
        }

        internal string ExcelVersion
        {
            get
            {
                return excelVersion;
            }
            set
            {
                excelVersion = value;
            }
        }

        /// <summary>
        /// Returns every used cell of the named sheet. For example, sheet Jobs becomes the query
        /// select * from [Jobs$].
        /// </summary>
        internal System.Data.DataTable GetDataFromExcel(string sheetName)
        {
            errorMessage = "";
            System.Data.DataTable dtTable = new System.Data.DataTable();
            // Convert.ToChar(34) is a double quote; it wraps the Extended Properties value so its
            // inner semicolons are not read as separate connection-string keys.
            string strConnectionString = "Provider=" + providerName + ";Data Source=" +
                excelPathFile + ";Extended Properties=" +
                Convert.ToChar(34).ToString() +
                excelVersion + ";HDR=Yes;IMEX=1" + Convert.ToChar(34).ToString();

            try
            {
                using (System.Data.OleDb.OleDbConnection objOleDbConnection = new System.Data.OleDb.OleDbConnection(strConnectionString))
                {
                    System.Data.OleDb.OleDbCommand dbCommand =
                        new System.Data.OleDb.OleDbCommand("select * from [" + StripBrackets(sheetName) + "$]", objOleDbConnection);

                    System.Data.OleDb.OleDbDataAdapter _OleDbAdapter = new System.Data.OleDb.OleDbDataAdapter(dbCommand);

                    // Fill opens the closed connection itself and closes it afterwards, so no
                    // explicit Open is needed; the using block disposes the connection either way.
                    _OleDbAdapter.Fill(dtTable);
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                // Callers must test for null and then read ErrorMessage; any rows filled before
                // the failure are discarded.
                dtTable = null;
            }

            return dtTable;
        }

        /// <summary>
        /// Reads only a rectangular range. For example, sheet Jobs with A1 and Z100 gives select *
        /// from [Jobs$A1:Z100], and the range's first row still serves as the header.
        /// </summary>
        internal System.Data.DataTable GetDataFromExcel(string sheetName, string startCell, string endCell)
        {
            errorMessage = "";
            System.Data.DataTable dtTable = new System.Data.DataTable();
            string strConnectionString = "Provider=" + providerName + ";Data Source=" +
                excelPathFile + ";Extended Properties=" +
                Convert.ToChar(34).ToString() +
                excelVersion + ";HDR=Yes;IMEX=1" + Convert.ToChar(34).ToString();

            try
            {
                using (System.Data.OleDb.OleDbConnection objOleDbConnection = new System.Data.OleDb.OleDbConnection(strConnectionString))
                {
                    System.Data.OleDb.OleDbCommand dbCommand =
                        new System.Data.OleDb.OleDbCommand("select * from [" + StripBrackets(sheetName) + "$" + StripBrackets(startCell) + ":" + StripBrackets(endCell) + "]", objOleDbConnection);

                    System.Data.OleDb.OleDbDataAdapter _OleDbAdapter = new System.Data.OleDb.OleDbDataAdapter(dbCommand);

                    _OleDbAdapter.Fill(dtTable);
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                dtTable = null;
            }

            return dtTable;
        }

        /// <summary>
        /// Lists the tables the provider reports for the workbook, one row each, with the name in
        /// the TABLE_NAME column; returns null on failure. Its connection string differs from the
        /// data reads only in IMEX=2.
        /// </summary>
        internal System.Data.DataTable GetSheetName()
        {
            errorMessage = "";
            System.Data.DataTable dtSheetName = new System.Data.DataTable();

            string connectionString = "Provider=" + providerName + ";Data Source=" +
                excelPathFile + ";Extended Properties=" +
                Convert.ToChar(34).ToString() +
                excelVersion + ";HDR=Yes;IMEX=2" + Convert.ToChar(34).ToString();

            try
            {
                using (System.Data.OleDb.OleDbConnection objOleDbConnection = new System.Data.OleDb.OleDbConnection(connectionString))
                {
                    // GetOleDbSchemaTable needs an already open connection, unlike Fill.
                    objOleDbConnection.Open();
                    dtSheetName = objOleDbConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
                }
            }
            catch (Exception ex)
            {
                dtSheetName = null;
                errorMessage = ex.Message;
            }

            return dtSheetName;
        }

        /// <summary>
        /// Removes every [ and ] so a name cannot end the bracketed identifier early; for example,
        /// Jobs] becomes Jobs. A null value is returned unchanged.
        /// </summary>
        private static string StripBrackets(string value)
        {
            if (value == null)
                return value;
            return value.Replace("[", "").Replace("]", "");
        }
    }
}
