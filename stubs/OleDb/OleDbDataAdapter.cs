// Stands in for System.Data.OleDb's Jet/Excel provider (see OleDbConnection.cs): fills a DataTable from
// "select * from [Sheet$]" or "select * from [Sheet$A1:B9]" as Jet does with HDR=Yes;IMEX=1 (the first row
// of the range names the columns, F1, F2... where it is empty; a column of mixed types comes as text).
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
	public sealed class OleDbDataAdapter
	{
		private static readonly Regex Select = new Regex(
			@"^\s*select\s+\*\s+from\s+\[(?<sheet>[^\]]*?)\$(?<from>[A-Z]+[0-9]+)?(:(?<to>[A-Z]+[0-9]+))?\]\s*;?\s*$",
			RegexOptions.IgnoreCase);
		private readonly OleDbCommand selectCommand;

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			this.selectCommand = selectCommand;
		}

		public int Fill(DataTable dataTable)
		{
			// Only select * from one bracketed sheet, optionally with a cell range, is accepted
			// here. The real adapter passes any Jet SQL to the provider, so a column list or a
			// WHERE clause throws NotSupportedException in this stub.
			Match query = Select.Match(selectCommand.CommandText);
			if (!query.Success)
				throw new NotSupportedException("The OleDb stand-in reads only select * from [Sheet$] or [Sheet$A1:B9]: " + selectCommand.CommandText);

			OleDbConnection connection = selectCommand.Connection;
			bool opened = !connection.IsOpen;
			if (opened)
				connection.Open();
			try
			{
				List<object[]> rows = connection.Sheet(query.Groups["sheet"].Value);
				int firstRow = 0, firstColumn = 0, lastRow = rows.Count - 1, lastColumn = -1;
				foreach (object[] row in rows)
					lastColumn = Math.Max(lastColumn, row.Length - 1);
				if (query.Groups["from"].Success)
				{
					Cell(query.Groups["from"].Value, out firstRow, out firstColumn);
					int toRow = firstRow, toColumn = firstColumn;
					if (query.Groups["to"].Success)
						Cell(query.Groups["to"].Value, out toRow, out toColumn);
					lastRow = Math.Min(lastRow, toRow);
					lastColumn = toColumn;
				}

				int width = lastColumn - firstColumn + 1;
				if (width <= 0)
					return 0;
				int dataRow = connection.Header ? firstRow + 1 : firstRow;
				string[] names = new string[width];
				Type[] types = new Type[width];
				for (int c = 0; c < width; c++)
				{
					object name = connection.Header && firstRow <= lastRow ? Value(rows[firstRow], firstColumn + c) : null;
					names[c] = name == null || name.ToString().Trim() == "" || Array.IndexOf(names, name.ToString()) >= 0
						? "F" + (c + 1) : name.ToString();
					for (int r = dataRow; r <= lastRow; r++)
					{
						object value = Value(rows[r], firstColumn + c);
						if (value != null)
							types[c] = types[c] == null || types[c] == value.GetType() ? value.GetType() : typeof(string);
					}
					if (!dataTable.Columns.Contains(names[c]))
						dataTable.Columns.Add(names[c], types[c] ?? typeof(string));
				}

				int added = 0;
				for (int r = dataRow; r <= lastRow; r++)
				{
					DataRow row = dataTable.NewRow();
					for (int c = 0; c < width; c++)
					{
						object value = Value(rows[r], firstColumn + c);
						DataColumn column = dataTable.Columns[names[c]];
						row[column] = value == null ? DBNull.Value
							: column.DataType == typeof(string) ? Convert.ToString(value) : value;
					}
					dataTable.Rows.Add(row);
					added++;
				}
				return added;
			}
			finally
			{
				if (opened)
					connection.Dispose();
			}
		}

		private static object Value(object[] row, int column)
		{
			object value = column < row.Length ? row[column] : null;
			return value is string && (string)value == "" ? null : value;
		}

		// "B9" -> row 8, column 1
		private static void Cell(string cell, out int row, out int column)
		{
			Match m = Regex.Match(cell.ToUpperInvariant(), "^([A-Z]+)([0-9]+)$");
			column = 0;
			foreach (char letter in m.Groups[1].Value)
				column = column * 26 + (letter - 'A' + 1);
			column--;
			row = int.Parse(m.Groups[2].Value) - 1;
		}
	}
}
