/*
 * Writes .xls workbooks with NPOI into the folder that UploadData reads, runs the program, and
 * checks its output, which files remain, and what reached the job postings table. Each test names
 * its files and job titles with a token of its own. Because one run reads the whole folder, each
 * test whose file is expected to stay deletes it in finally, so the next test's run does not pick
 * it up again.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace JobBoard.Tests
{
    /// <summary>UploadData run as the README says, on .xls files put in its configured ExcelFile folder.</summary>
    public class UploadDataTests
    {
        private const string Exe = "UploadData/bin/UploadData.exe";
        /// <summary>
        /// Workbooks must be written here for the program to find them.
        /// </summary>
        private static readonly string Folder = Path.Combine(ConsoleProgram.Root, "UploadData/bin/ExcelFile");
        /// <summary>
        /// The header row of 26 names; Job returns its values in the same order.
        /// </summary>
        private static readonly string[] Columns = { "RecruiterID", "JobNo", "JobTitle", "JobIndustryID", "JobCategoryID",
            "CertificateID", "RangeOfAge", "RecruitmentType", "AdvName", "ContactEmail", "ContactPerson", "ContactTel",
            "ProvinceID", "WorkLocation", "ClosedDate", "JobSummary", "JobSkills", "RequiredNumber", "WorkingTypeID",
            "ExperienceLevelID", "YearExperience", "SalaryFrom", "SalaryTo", "Currency", "ShowSalary", "SalaryNegotive" };
        private readonly string token = "Xl" + Guid.NewGuid().ToString("N").Substring(0, 8);


        /// <summary>An Excel 97-2003 workbook with one sheet: a header row, then the rows (null = a blank row).</summary>
        private static string WriteXls(string name, string sheetName, params object[][] rows)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(sheetName);
            ICellStyle date = book.CreateCellStyle();
            date.DataFormat = book.CreateDataFormat().GetFormat("yyyy-mm-dd");
            // Prepends the header row. A null row stays null and becomes an empty row below.
            object[][] all = new[] { Columns.Cast<object>().ToArray() }.Concat(rows).ToArray();
            for (int r = 0; r < all.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                // A null row gets the row but no cells, which the first test expects the program
                // to treat as the end of the data.
                for (int c = 0; all[r] != null && c < all[r].Length; c++)
                {
                    ICell cell = row.CreateCell(c);
                    // Dates get a yyyy-mm-dd cell style so the sheet stores them as dates. Numbers
                    // and booleans keep their cell types, anything else becomes text, and a null
                    // value leaves the cell absent.
                    if (all[r][c] is DateTime) { cell.SetCellValue((DateTime)all[r][c]); cell.CellStyle = date; }
                    else if (all[r][c] is double) cell.SetCellValue((double)all[r][c]);
                    else if (all[r][c] is bool) cell.SetCellValue((bool)all[r][c]);
                    else if (all[r][c] != null) cell.SetCellValue(all[r][c].ToString());
                }
            }
            string path = Path.Combine(Folder, name);
            using (FileStream file = File.Create(path))
                book.Write(file);
            return path;
        }

        private object[] Job(string recruiter, string title)
        {
            // Numbers are doubles, as a sheet stores them: RecruiterID is parsed from text, and
            // the row uses industry 13, category 11, certificate 4, province 1, 2 years'
            // experience and a salary of 500 to 900.5. The closing date lies far ahead, so the job
            // stays open.
            return new object[] { double.Parse(recruiter), "J-" + title, token + " " + title, 13.0, 11.0, 4.0, "22-35", "Direct",
                "Adv", "hr@test.example", "Ms Lan", "0909 123", 1.0, "District 1", new DateTime(2099, 12, 31), "Build web sites",
                "C#, SQL", 2.0, 1.0, 3.0, 2.0, 500.0, 900.5, "USD", true, false };
        }

        [Fact]
        public void TheJobsOfEachFileUpToABlankRowAreUploadedFoundByTheSearchAndTheFileDeleted()
        {
            // Creates a recruiter account of its own, whose RecruiterID every row carries.
            string recruiter = Data.Value("insert into tblRCAccounts (Email, CompanyName) values (@e, 'Excel Co'); select last_insert_id()", "@e", Data.UniqueEmail("xls"));
            // Three jobs, then a blank row, then a fourth job the program must not reach.
            string jobs = WriteXls("jobs-" + token + ".xls", "JobPostings",
                Job(recruiter, "Web Developer"), Job(recruiter, "Tester"), Job(recruiter, "Analyst"), null, Job(recruiter, "After Blank"));
            string more = WriteXls("more-" + token + ".xls", "JobPostings", Job(recruiter, "Designer"));

            string output = ConsoleProgram.Run(Exe, "");

            Assert.Contains("ExcelFile/" + Path.GetFileName(jobs), output);
            // Expects one line per file: 3 records from the first, whose blank row ends it, and 1
            // from the second.
            Assert.Contains("Uploading 3 records", output);
            Assert.Contains("Uploading 1 records", output);
            // Both files must be gone after a successful upload.
            Assert.False(File.Exists(jobs) || File.Exists(more), output);
            SqlServerProvider search = new SqlServerProvider();
            search.CommandType = CommandType.StoredProcedure;
            search.CommandText = "SPSearchJob";
            search.ParameterCollection = new[] { "@keyWord", "@workLocation", "@jobCategory", "@jobIndustry", "@jobProvince", "@viewable", "@jobNumberOfDate" };
            // The keyword is wrapped in % for a LIKE match and '%%' allows any location. Category,
            // industry and province match what Job writes.
            search.ValueCollection = new[] { "%" + token + "%", "%%", "11", "13", "1", "0", "0" };
            string[] found = search.GetDataTable().Rows.Cast<DataRow>().Select(r => r["JobTitle"].ToString()).OrderBy(t => t).ToArray();
            search.CloseConnection();
            // The titles are sorted before comparing, and After Blank must be missing.
            Assert.Equal(new[] { "Analyst", "Designer", "Tester", "Web Developer" }.Select(t => token + " " + t), found);
            // All 4 uploaded rows must keep the typed values: the date, the text, the fractional
            // salary, and the booleans as 1 and 0.
            Assert.Equal("4", Data.Value("select count(*) from tblRCJobPostings where RecruiterID = @r and ClosedDate = '2099-12-31' and JobSkill = 'C#, SQL'" +
                " and SalaryTo = 900.5 and ShowSalary = 1 and SalaryNegotive = 0 and CertificateID = 4 and YearExperience = 2", "@r", recruiter));
        }

        [Fact]
        public void AFileWithoutTheJobPostingsSheetReportsTheErrorAndStays()
        {
            // The only sheet is named Sheet1, not JobPostings.
            string path = WriteXls("nosheet-" + token + ".xls", "Sheet1", Job("1", "Nowhere"));
            try
            {
                string output = ConsoleProgram.Run(Exe, "");

                // The program reports, through GetDataFromExcel, that no JobPostings$ sheet was
                // found.
                Assert.Contains("GetDataFromExcel::The Microsoft Jet database engine could not find the object 'JobPostings$'", output);
                // The file is kept and none of its jobs is inserted.
                Assert.True(File.Exists(path), output);
                Assert.Equal("0", Data.Value("select count(*) from tblRCJobPostings where JobTitle like @t", "@t", token + "%"));
            }
            finally
            {
                // Removed here because the program keeps the file and would read it again in the
                // next test's run.
                File.Delete(path);
            }
        }

        [Fact]
        public void AFileWhoseJobsAreNotUploadedStays()
        {
            // RecruiterID 0, which the test expects not to be uploaded.
            string path = WriteXls("unknown-" + token + ".xls", "JobPostings", Job("0", "No Recruiter"));
            try
            {
                string output = ConsoleProgram.Run(Exe, "");

                // The file stays, and the output must not report 'Completed'.
                Assert.True(File.Exists(path), output);
                Assert.DoesNotContain("Completed", output);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
