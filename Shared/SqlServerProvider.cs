/*
 * Runs SQL text or stored procedures over one SqlConnection that each constructor opens, and hands
 * back results as a DataSet, DataTable, DataRow, object array, string array or ArrayList. The
 * caller sets CommandText, CommandType, the parallel ParameterCollection and ValueCollection
 * arrays and, if wanted, ReturnValueParameter, then calls one result method. Each result method
 * builds a fresh SqlCommand on the shared connection. The connection stays open across calls until
 * CloseConnection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

public class SqlServerProvider
{
	/// <summary>
	/// Read by OpenConnection; every constructor sets it before opening.
	/// </summary>
	private string connectionString = "";
	private string commandText = "";
	private CommandType commandType = CommandType.Text;
	/// <summary>
	/// Parameter names paired by index with valueCollection: name i gets value i, so the value
	/// array needs at least as many entries as this one.
	/// </summary>
	private string[] parameterCollection = null;
	/// <summary>
	/// Empty string means no return-value parameter is added to commands.
	/// </summary>
	private string returnValueParameter = "";
	/// <summary>
	/// Written only by ExecuteNonQuery and ExecuteScalar, after the command runs.
	/// </summary>
	private int returnValue = 0;
	private string errorMessage = "";
	private int errorCode = 0;
	private string[] valueCollection;
	/// <summary>
	/// One connection shared by every command this object builds.
	/// </summary>
	private SqlConnection sqlConnection;
	/// <summary>
	/// Replaced by a new command on each result method call.
	/// </summary>
	private SqlCommand sqlCommand;
  
	//Constructor
	public SqlServerProvider() 
  {
		// Local server with Windows integrated authentication.
		connectionString = "server=(local);database=ObvoVio;Integrated Security=SSPI;";
    OpenConnection();
	}
  
  public SqlServerProvider(string conString)
  {
    connectionString=conString;
    OpenConnection();
  }
  
  public SqlServerProvider(string serverName, string databaseName)
  {
    // For example ("srv","db") yields "server=srv;database=db;Integrated Security=SSPI;".
    connectionString="server=" + serverName + ";database=" +  databaseName +  ";Integrated Security=SSPI;";
    OpenConnection();
  }
  
  public SqlServerProvider(string serverName, string databaseName, string userName, string passWord)
  {
    // SQL Server authentication, with the credentials placed in the connection string.
    connectionString="server=" + serverName + ";database=" + databaseName + ";User ID=" + userName + ";Password=" + passWord + ";";
    OpenConnection();
  }
	
	//Méthodes
  private void OpenConnection()
  {
    // Builds and opens a connection only when none exists or it is closed; an open one is reused.
    if(sqlConnection==null||sqlConnection.State==ConnectionState.Closed)
    {
      sqlConnection = new SqlConnection();
      sqlConnection.ConnectionString = connectionString;
      sqlConnection.Open();
    }
  }
  
  public void CloseConnection()
  {
    // Close only when not already closed; the connection is disposed either way.
    if(sqlConnection.State != ConnectionState.Closed)
    {
      sqlConnection.Close();
    }
    sqlConnection.Dispose();
  }
  
  private void AddParameters()
  {
    // The loop runs over the names array, and each name indexes into valueCollection.
    for(int i=0; i < parameterCollection.Length; i++)
    {
			sqlCommand.Parameters.AddWithValue(parameterCollection[i],valueCollection[i]);
    }
  }
	
  private void InitParameters()
  {
    sqlCommand = new SqlCommand();
    sqlCommand.CommandText=commandText;
    sqlCommand.Connection=sqlConnection;
    sqlCommand.CommandType=commandType;
    
    // Skipped when the names array is null or empty, so a command can run with no parameters.
    if(ParameterCollection!=null&&ParameterCollection.Length>0)	AddParameters();
    
    // A ReturnValue-direction parameter receives the stored procedure's return code, which is read
    // back after execution.
    if(returnValueParameter!="")
    {
			SqlParameter parReturnValue=new SqlParameter();
				parReturnValue.ParameterName=returnValueParameter;
				parReturnValue.Direction=ParameterDirection.ReturnValue;
      sqlCommand.Parameters.Add(parReturnValue);
    }
  }
  
  public DataSet GetDataSet()
  {
    InitParameters();
    DataSet dtsReturn = new DataSet();
    SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCommand);
		
			// Fill runs the command on the already open connection and loads every result set as a
			// table.
			sqlAdapter.Fill(dtsReturn);
			sqlCommand.Dispose();
			sqlAdapter.Dispose();
      return dtsReturn;
  }
  	
  public DataTable GetDataTable()
  {
    InitParameters();
    DataTable dtbReturn = new DataTable();
    SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCommand);
		
			sqlAdapter.Fill(dtbReturn);
			sqlCommand.Dispose();
			sqlAdapter.Dispose();
		
  		return dtbReturn;
	}
	
	public DataTable GetDataTable(int startRecord, int maxRecord)
	{
		InitParameters();
    DataTable dtbReturn = new DataTable();
    SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCommand);
		
		// startRecord is zero-based and maxRecord is a count, so (20,10) loads rows 20 to 29 of
		// the result.
		sqlAdapter.Fill(startRecord,maxRecord,new DataTable[] {dtbReturn});
		
  		return dtbReturn;
	}
	
  public DataRow GetDataRow()
  {
    InitParameters();
    DataRow drReturn=null;
    DataTable dtbReturn = new DataTable();
    SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCommand);
		
			sqlAdapter.Fill(dtbReturn);
			
			// Only the first row is kept, and null is returned when the result has no rows.
			if(dtbReturn.Rows.Count>0)		drReturn=dtbReturn.Rows[0];

      sqlCommand.Dispose();
			sqlAdapter.Dispose();

			return drReturn;
  }
  
  public int ExecuteNonQuery()
  {
    InitParameters();
    int intReturn = sqlCommand.ExecuteNonQuery();
    
    // The return code is read only after the command has run, then converted to int.
    if(returnValueParameter!="") returnValue=Convert.ToInt32(sqlCommand.Parameters[returnValueParameter].Value);
		
    sqlCommand.Dispose();
    return intReturn;
  }
  
  public object ExecuteScalar()
  {
    InitParameters();
    // Yields the first column of the first row.
    object objReturn = sqlCommand.ExecuteScalar();
    
    if(returnValueParameter!="") returnValue=Convert.ToInt32(sqlCommand.Parameters[returnValueParameter].Value);
		
    sqlCommand.Dispose();
		
    return objReturn;
  }

	public object[] GetItemArray()
	{
		object[] objReturn=null;
		DataTable dtbReturn = new DataTable();
		
		// The command is built here instead of through InitParameters, so no return-value
		// parameter is added. Parameters are added whenever the names array is not null.
		sqlCommand = new SqlCommand();
    sqlCommand.CommandText=commandText;
    sqlCommand.Connection=sqlConnection;
    sqlCommand.CommandType=commandType;
		
		if(ParameterCollection!=null)	AddParameters();
		
    SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCommand);
		
			sqlAdapter.Fill(dtbReturn);
			if(dtbReturn.Rows.Count>0)		objReturn=dtbReturn.Rows[0].ItemArray;
			
			sqlCommand.Dispose();
			sqlAdapter.Dispose();
			
			return objReturn;
	}
	
	public object[] GetObject()
	{
		object[] objReturn=null;
		
		sqlCommand = new SqlCommand();
    sqlCommand.CommandText=commandText;
    sqlCommand.Connection=sqlConnection;
    sqlCommand.CommandType=commandType;
		
		if(ParameterCollection!=null)	AddParameters();
		
		// The reader holds the connection until it is closed below, which frees it for the next
		// command.
		SqlDataReader sqlReader=sqlCommand.ExecuteReader();
		
		// Only the first row is read, and null is returned when there is none.
		if(sqlReader.Read())
		{
			objReturn=new object[sqlReader.FieldCount];
			sqlReader.GetValues(objReturn);
		}
    
		sqlReader.Close();
		sqlReader.Dispose();
		sqlCommand.Dispose();
		
		return objReturn;
	}
	
	public string[] GetStrings()
	{
		string[] objReturn=null;
		
		sqlCommand = new SqlCommand();
    sqlCommand.CommandText=commandText;
    sqlCommand.Connection=sqlConnection;
    sqlCommand.CommandType=commandType;
    
    if(ParameterCollection!=null)	AddParameters();
    
    SqlDataReader sqlReader=sqlCommand.ExecuteReader();
    
    // The array is sized before reading, so with no row it comes back with all entries null rather
    // than as null.
    objReturn=new string[sqlReader.FieldCount];
    
    if(sqlReader.Read())
    {
			for(int i=0;i<sqlReader.FieldCount;i++)
			{
				// Convert.ToString turns a DBNull field into an empty string.
				objReturn[i]=Convert.ToString(sqlReader[i]);
			}
		}
		
		sqlReader.Close();
		sqlReader.Dispose();
		sqlCommand.Dispose();

		return objReturn;
	}
  
  public ArrayList GetArrayList()
  {
  	ArrayList arlReturn=new ArrayList();
  	string[] objItem=null;
  	
  	sqlCommand = new SqlCommand();
    sqlCommand.CommandText=commandText;
    sqlCommand.Connection=sqlConnection;
    sqlCommand.CommandType=commandType;
    
    if(ParameterCollection!=null)	AddParameters();
    
    SqlDataReader sqlReader=sqlCommand.ExecuteReader();
    
    int fieldCount=sqlReader.FieldCount;
    while(sqlReader.Read())
    {
    	// A new string array is made for each row, so entries in the list never share storage.
    	objItem=new string[fieldCount];
    	for(int i=0;i<fieldCount;i++)
      {
      	objItem[i]=Convert.ToString(sqlReader[i]);
      }
      arlReturn.Add(objItem);
    }
    
    sqlReader.Close();
		sqlReader.Dispose();
		sqlCommand.Dispose();
  	
  	return arlReturn;
  }
	
	//Properties
  public string ConnectionString
  {
		get{return connectionString;}
    set{connectionString=value;}
  }
  
  public string CommandText
  {
    get{return commandText;}
    set{commandText = value;}
  }
  
  public CommandType CommandType
  {
    get{return commandType;}
    set{commandType = value;}
  }
  
  public string[] ParameterCollection
  {
    get{return parameterCollection;}
    set{parameterCollection = value;}
  }
  
  public string[] ValueCollection
  {
    get{return valueCollection;}
    set{valueCollection = value;}
  }
  
  public string ReturnValueParameter
  {
    get{return returnValueParameter;}
    set{returnValueParameter=value;}
  }
  
  /// <summary>
  /// Holds the value from the latest ExecuteNonQuery or ExecuteScalar that had ReturnValueParameter
  /// set.
  /// </summary>
  public int ReturnValue
  {
		get{return returnValue;}
  }
  
  public string ErrorMessage
  {
		get{return errorMessage;}
  }
  
	public int ErrorCode
	{
		get{return errorCode;}
  }
}
