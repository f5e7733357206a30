// Stands in for System.Data.OleDb's Jet/Excel provider (see OleDbConnection.cs): the command text and its connection.
namespace System.Data.OleDb
{
	public sealed class OleDbCommand
	{
		private readonly string commandText;
		private readonly OleDbConnection connection;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			commandText = cmdText;
			this.connection = connection;
		}

		internal string CommandText
		{
			get { return commandText; }
		}

		internal OleDbConnection Connection
		{
			get { return connection; }
		}
	}
}
