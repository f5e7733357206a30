// Stands in for System.Data.OleDb's Jet/Excel provider (Provider=Microsoft.Jet.OLEDB.4.0, "Excel 8.0"):
// Mono's System.Data.OleDb throws NotImplementedException. Compiled into UploadData, these types take the
// place of Mono's (CS0436) and read the .xls workbook with ExcelDataReader. Only what ExcelDataProvider calls.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using ExcelDataReader;

namespace System.Data.OleDb
{
	public sealed class OleDbConnection : IDisposable
	{
		private readonly string dataSource;
		private readonly bool header = true;
		// the workbook as Jet sees it while the connection is open: each sheet's used range, row by row
		private Dictionary<string, List<object[]>> sheets;

		/// <summary>
		/// This stub reads only Data Source and an HDR=No in Extended Properties and ignores
		/// Provider and the other keywords, whereas the real OleDbConnection throws when no
		/// Provider is given.
		/// </summary>
		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
			object value;
			dataSource = builder.TryGetValue("Data Source", out value) ? value.ToString() : "";
			if (builder.TryGetValue("Extended Properties", out value))
				foreach (string property in value.ToString().Split(';'))
					if (property.Trim().Replace(" ", "").Equals("HDR=No", StringComparison.OrdinalIgnoreCase))
						header = false;
		}

		public void Open()
		{
			if (!File.Exists(dataSource))
				throw new InvalidOperationException("Could not find file '" + dataSource + "'.");
			Dictionary<string, List<object[]>> workbook = new Dictionary<string, List<object[]>>(StringComparer.OrdinalIgnoreCase);
			try
			{
				using (FileStream stream = File.Open(dataSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(stream))
				{
					do
					{
						List<object[]> rows = new List<object[]>();
						while (reader.Read())
						{
							object[] row = new object[reader.FieldCount];
							for (int i = 0; i < row.Length; i++)
								row[i] = reader.GetValue(i);
							rows.Add(row);
						}
						workbook[reader.Name] = rows;
					} while (reader.NextResult());
				}
			}
			catch (Exception ex) when (!(ex is IOException))
			{
				throw new InvalidOperationException("External table is not in the expected format.", ex);
			}
			sheets = workbook;
		}

		/// <summary>
		/// This stub ignores the restrictions argument and lists every sheet, and it throws for any
		/// schema but Tables, whereas the real GetOleDbSchemaTable filters by restrictions and
		/// serves other schema rowsets.
		/// </summary>
		public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
		{
			if (schema != OleDbSchemaGuid.Tables)
				throw new NotSupportedException("The OleDb stand-in lists only OleDbSchemaGuid.Tables.");
			if (sheets == null)
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
			DataTable table = new DataTable("Tables");
			foreach (string column in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE", "TABLE_GUID", "DESCRIPTION" })
				table.Columns.Add(column, typeof(string));
			table.Columns.Add("TABLE_PROPID", typeof(long));
			table.Columns.Add("DATE_CREATED", typeof(DateTime));
			table.Columns.Add("DATE_MODIFIED", typeof(DateTime));
			List<string> names = new List<string>(sheets.Keys);
			names.Sort(StringComparer.OrdinalIgnoreCase);
			foreach (string name in names)
			{
				DataRow row = table.NewRow();
				row["TABLE_NAME"] = name.IndexOfAny(new[] { ' ', '-', '(', ')' }) >= 0 ? "'" + name + "$'" : name + "$";
				row["TABLE_TYPE"] = "TABLE";
				table.Rows.Add(row);
			}
			return table;
		}

		public void Dispose()
		{
			sheets = null;
		}

		internal bool IsOpen
		{
			get { return sheets != null; }
		}

		internal bool Header
		{
			get { return header; }
		}

		/// <summary>A sheet's rows as Jet finds the object "Sheet$" (case-insensitive), or Jet's error.</summary>
		internal List<object[]> Sheet(string name)
		{
			List<object[]> rows;
			if (!sheets.TryGetValue(name, out rows))
				throw new InvalidOperationException("The Microsoft Jet database engine could not find the object '" + name +
					"$'.  Make sure the object exists and that you spell its name and the path name correctly.");
			return rows;
		}
	}
}
