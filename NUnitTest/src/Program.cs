/*
 * Manual console check of SqlServerProvider: it queries tblJSAccounts on a local SQL Server with
 * Windows authentication, prints the row count and waits for Enter. It uses no test framework and
 * asserts nothing; a failure surfaces as an unhandled exception.
 */
using System;
using System.Data;

namespace NUnitTest
{
    internal class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Begin SqlServerProvider");
            NUnitTestForSqlServerProvider test = new NUnitTestForSqlServerProvider();
            test.DoTestForGetDataTable();
            Console.WriteLine("End SqlServerProvider");
            Console.ReadLine();
        }
    }

    internal class NUnitTestForSqlServerProvider
    {
        internal void DoTestForGetDataTable()
        {
            Console.WriteLine("Methond: GetDataTable");
            SqlServerProvider provider = new SqlServerProvider();
            provider.ConnectionString = "server=(local);database=ObvoVio;Integrated Security=SSPI;";
            provider.CommandText = "select * from tblJSAccounts";
            DataTable dt = provider.GetDataTable();
            provider.CloseConnection();
            Console.WriteLine("Rows: {0}", dt.Rows.Count);
        }
    }
}
