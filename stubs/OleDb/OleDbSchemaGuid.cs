// Stands in for System.Data.OleDb's Jet/Excel provider (see OleDbConnection.cs): the schema rowset of the tables (sheets).
namespace System.Data.OleDb
{
	public sealed class OleDbSchemaGuid
	{
		public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
	}
}
