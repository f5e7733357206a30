/*
 * Sends the rows of a DataTable to a SQL Server stored procedure one row at a time through
 * SqlServerProvider. Rows are processed from the top until the first row with an empty
 * RecruiterID, which marks the end of the data. The affected-row count reported for each insert is
 * summed into UploadedRecords. The boolean result tells whether that sum equals the number of rows
 * attempted. The connection is closed in a finally block, and exceptions still reach the caller.
 */
using System.Data;

namespace UploadData
{
    internal class UploadSqlServerData
    {
        /// <summary>
        /// Reset to 0 at the start of each upload, so it reflects only the most recent call.
        /// </summary>
        private int uploadedRecords = 0;
        /// <summary>
        /// When left empty, the provider keeps the connection string it starts with.
        /// </summary>
        private string connectionString = "";

        //=============public methods=============
        public UploadSqlServerData()
        {
        }
       

        //==============internal methods================
        internal int UploadedRecords
        {
            get
            {
                return uploadedRecords;
            }
        }

        internal string ConnectionString
        {
            get
            {
                return connectionString;
            }
            set
            {
                connectionString = value;
            }
        }

        /// <summary>
        /// Every row up to the stopping point must have all 26 named columns; a missing column
        /// makes the row indexer throw, which ends the loop.
        /// </summary>
        internal bool UploadDataIntoTable(System.Data.DataTable dataTable)
        {
            uploadedRecords = 0;
            int noRecords = dataTable.Rows.Count;
            // An empty table skips the database entirely and returns true, since 0 equals 0.
            if(noRecords > 0)
            {
                SqlServerProvider sqlProvider = new SqlServerProvider();
                if (connectionString != "")
                    sqlProvider.ConnectionString = connectionString;

                try
                {
                    for(int index = 0; index < noRecords; index ++)
                    {
                        // DBNull.ToString() is also empty, so a blank cell stops the loop too.
                        // Setting noRecords to index makes only the rows above it count; for
                        // example, a blank RecruiterID at index 4 of 10 rows gives noRecords 4.
                        if (dataTable.Rows[index]["RecruiterID"].ToString() == "")
                        {
                            noRecords = index;
                            break;
                        }
                        else
                        {
                            //============Send data into the database==========
                            sqlProvider.CommandText = "SPInsertFromExcel";
                            sqlProvider.CommandType = System.Data.CommandType.StoredProcedure;
                            // Parameter names and the values below are listed in the same order,
                            // one per column, so keep both arrays aligned when adding a field.
                            // Every value is passed in its string form.
                            sqlProvider.ParameterCollection =
                                new string[] { "@RecruiterID", "@JobNo", "@JobTitle",
                            "@JobIndustryID",
                            "@JobCategoryID",
                            "@CertificateID","@RangeOfAge","@RecruitmentType","@AdvName",
                            "@ContactEmail","@ContactPerson","@ContactTel","@ProvinceID",
                            "@WorkLocation","@ClosedDate","@JobSummary","@JobSkills","@RequiredNumber",
                            "@WorkingTypeID","@ExperienceLevelID","@YearExperience","@SalaryFrom",
                            "@SalaryTo","@Currency","@ShowSalary","@SalaryNegotive"};
                                    
                                sqlProvider.ValueCollection = new string[]{dataTable.Rows[index]["RecruiterID"].ToString(),
                            dataTable.Rows[index]["JobNo"].ToString(),dataTable.Rows[index]["JobTitle"].ToString(),
                            dataTable.Rows[index]["JobIndustryID"].ToString(),dataTable.Rows[index]["JobCategoryID"].ToString(),
                            dataTable.Rows[index]["CertificateID"].ToString(),dataTable.Rows[index]["RangeOfAge"].ToString(),
                            dataTable.Rows[index]["RecruitmentType"].ToString(),
                            dataTable.Rows[index]["AdvName"].ToString(),dataTable.Rows[index]["ContactEmail"].ToString(),
                            dataTable.Rows[index]["ContactPerson"].ToString(),dataTable.Rows[index]["ContactTel"].ToString(),
                            dataTable.Rows[index]["ProvinceID"].ToString(),dataTable.Rows[index]["WorkLocation"].ToString(),
                            dataTable.Rows[index]["ClosedDate"].ToString(),dataTable.Rows[index]["JobSummary"].ToString(),
                            dataTable.Rows[index]["JobSkills"].ToString(),dataTable.Rows[index]["RequiredNumber"].ToString(),
                            dataTable.Rows[index]["WorkingTypeID"].ToString(),dataTable.Rows[index]["ExperienceLevelID"].ToString(),
                            dataTable.Rows[index]["YearExperience"].ToString(),dataTable.Rows[index]["SalaryFrom"].ToString(),
                            dataTable.Rows[index]["SalaryTo"].ToString(),
                            dataTable.Rows[index]["Currency"].ToString(),dataTable.Rows[index]["ShowSalary"].ToString(),
                            dataTable.Rows[index]["SalaryNegotive"].ToString()};

                            // Adds the affected-row count returned for this row; a procedure that
                            // reports anything other than 1 per row makes the final comparison
                            // false.
                            uploadedRecords += sqlProvider.ExecuteNonQuery();

                        }
                    }
                }
                finally
                {
                    sqlProvider.CloseConnection();
                }
            }
            // With 4 rows attempted and each insert reporting 1, this returns true; a zero from
            // any insert makes it false.
            return uploadedRecords == noRecords;
        }
    }
}
