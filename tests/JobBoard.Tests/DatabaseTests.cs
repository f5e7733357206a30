/*
 * Exercises the data layer directly, through SqlServerProvider, Common and DropDownListHelper, and
 * then the site's hit counter, with Data used for setup and checks. SqlServerProvider is
 * configured by setting properties (command text and type, parallel parameter name and value
 * arrays, a return value parameter) before it runs. One instance is then reused with new settings
 * and closed at the end. The hit counter test restarts the web application by touching Web.config
 * and polls the counter row until the application's end handler has written it.
 */
using System;
using System.Data;
using System.Threading;
using Xunit;

namespace JobBoard.Tests
{
    /// <summary>What every page rests on: SqlServerProvider, Common and the site's hit counter, over the SQL Server stand-in.</summary>
    public class DatabaseTests
    {
        const string ConnectionString = "server=(local);database=ObvoVio;Integrated Security=SSPI;";

        /// <summary>
        /// Inserts a bare account with an empty password and returns its new id from the same
        /// batch.
        /// </summary>
        static string NewAccount(string email)
        {
            return Data.Value("insert into tblJSAccounts(Email, Password, FirstName, LastName) values(@Email, '', 'Data', 'Test'); select last_insert_id()", "@Email", email);
        }

        [Fact]
        public void NUnitTestPrintsTheRowCountOfJobSeekerAccounts()
        {
            // Adds an account first, so the count read next is at least one.
            NewAccount(Data.UniqueEmail("count"));
            long count = Convert.ToInt64(Data.Scalar("select count(*) from tblJSAccounts"));

            // The console program must print the same count that was read just before it ran.
            Assert.Contains("Rows: " + count, ConsoleProgram.Run("NUnitTest/bin/NUnitTest.exe", ""));
        }

        [Fact]
        public void StoredProcedureResultSetsReturnValueAndRowCountsReachTheProvider()
        {
            string email = Data.UniqueEmail("provider");
            SqlServerProvider provider = new SqlServerProvider(ConnectionString);
            provider.CommandText = "SPJSAccount";
            provider.CommandType = CommandType.StoredProcedure;
            // Names and values are matched by position and passed as strings.
            provider.ParameterCollection = new[] { "@UserID", "@Email", "@Password", "@FirstName", "@LastName", "@Newsletter", "@JobAlert", "@CompanyInfo" };
            provider.ValueCollection = new[] { "0", email, "x", "Data", "Test", "0", "0", "0" };
            // Naming a return value parameter lets the provider expose ReturnValue after the call;
            // here it must equal the UserID of the account just created.
            provider.ReturnValueParameter = "@ReturnValue";
            provider.ExecuteNonQuery();
            string userID = Data.Value("select UserID from tblJSAccounts where Email=@Email", "@Email", email);
            Assert.Equal(userID, provider.ReturnValue.ToString());

            Data.Scalar("insert into tblJSCoverLetters(UserID, Subject, Body) values(@UserID, 'Letter A', 'a'); insert into tblJSResumes(UserID, ResumeTitle) values(@UserID, 'Resume A')", "@UserID", userID);
            // One procedure returns two result sets, letters first and resumes second, and
            // GetDataSet keeps them as two tables in that order.
            DataSet both = new Common(ConnectionString).GetDataSet("SPResumeAndLetter", "@UserID", userID);
            Assert.Equal(2, both.Tables.Count);
            Assert.Equal("Letter A", both.Tables[0].Rows[0]["Subject"]);
            Assert.Equal("Resume A", both.Tables[1].Rows[0]["ResumeTitle"]);

            // two statements in one batch, the second without a ";" as T-SQL allows: the rows of both are counted
            provider.CommandType = CommandType.Text;
            provider.ReturnValueParameter = "";
            provider.CommandText = "update tblJSAccounts set LastName='One' where UserID=@UserID update tblJSCoverLetters set Body='b' where UserID=@UserID; delete from tblJSAccounts where UserID=-1";
            provider.ParameterCollection = new[] { "@UserID" };
            provider.ValueCollection = new[] { userID };
            // The first update matches the one account, the second matches its one letter and the
            // delete matches none, so 1 + 1 + 0 = 2 rows.
            Assert.Equal(2, provider.ExecuteNonQuery());
            provider.CloseConnection();
        }

        [Fact]
        public void PagingAndEmptyReadsKeepTheirShape()
        {
            SqlServerProvider provider = new SqlServerProvider();
            provider.CommandText = "select ProvinceID, ProvinceName from tblProvinces order by ProvinceID";
            // Skips 5 rows and takes 3; in ProvinceID order, the test expects the first row
            // returned to have ProvinceID 6.
            DataTable page = provider.GetDataTable(5, 3);
            Assert.Equal(3, page.Rows.Count);
            Assert.Equal(6, Convert.ToInt32(page.Rows[0]["ProvinceID"]));

            provider.CommandText = "select Email, FirstName from tblJSAccounts where UserID=-1";
            // A query with no rows still gives an array sized by its column count, here two null
            // entries, and GetDataRow gives null.
            string[] none = provider.GetStrings();
            Assert.Equal(new string[2], none);
            Assert.Null(provider.GetDataRow());
            provider.CloseConnection();
        }

        [Fact]
        public void DropDownPlaceholderGoesIntoTheNamedColumns()
        {
            DataTable provinces = new Common(ConnectionString).GetDataTable("select ProvinceID, ProvinceName from tblProvinces");
            System.Web.UI.WebControls.DropDownList list = new System.Web.UI.WebControls.DropDownList();
            // The placeholder text and value are written into the named text and value columns and
            // become item 0 of the list.
            new DropDownListHelper().FillDataTableToDropDownList(provinces, list, "-- All --", "0", "ProvinceName", "ProvinceID", "");
            Assert.Equal(new[] { "-- All --", "0" }, new[] { list.Items[0].Text, list.Items[0].Value });
        }

        [Fact]
        public void HitCounterIsReadAtStartCountsSessionsAndIsWrittenAtEnd()
        {
            // Makes sure the site is running so that the restart below ends a live application.
            new Browser().Get("/JobSeekers/HelpDesk.aspx");
            RestartSite();
            // The counter is set to 700 after the restart, so only the sessions below add to it.
            Data.Scalar("update tblHitCounter set HitCounter=700, LastUpdate=NULL where Name='Site'");
            new Browser().Get("/JobSeekers/HelpDesk.aspx");
            // This session makes two requests but must count once, so two sessions give 700 + 2 =
            // 702.
            Browser second = new Browser();
            second.Get("/JobSeekers/HelpDesk.aspx");
            second.Get("/JobSeekers/login.aspx");
            RestartSite();
            Assert.Equal(702, Convert.ToInt32(Data.Scalar("select HitCounter from tblHitCounter where Name='Site'")));
        }

        /// <summary>Ends the site's application as a change of Web.config does, and waits for Application_End's write.</summary>
        static void RestartSite()
        {
            // LastUpdate is cleared so the loop can tell when Application_End has written the row
            // again.
            Data.Scalar("update tblHitCounter set LastUpdate=NULL where Name='Site'");
            // Changing Web.config's write time makes ASP.NET end and restart the application.
            System.IO.File.SetLastWriteTime(System.IO.Path.Combine(ConsoleProgram.Root, "Site/Web.config"), DateTime.Now);
            // Polls at most 60 times, 500 ms apart (about 30 seconds), and stops as soon as
            // LastUpdate is no longer NULL; it does not fail on timeout.
            for (int i = 0; i < 60 && Data.Scalar("select LastUpdate from tblHitCounter where Name='Site'") is DBNull; i++)
                Thread.Sleep(500);
        }
    }
}
