using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// This is a common class which will be use by other classes for executing query on DB which is independent of database.
/// </summary>
public class Common
{
    private string connectionString;
    /// <summary>
    /// Common: Default constructor for Common class
    /// </summary>
    public Common()
    { 

    }
    /// <summary>
    /// Common: Overloaded constructor of the Common class. It will take sqlconnection string as parameter.
    /// </summary>
    /// <param name="sqlConnectionString">Connection string of sql server</param>
    public Common(string sqlConnectionString)
    {
        connectionString = sqlConnectionString;
    }
    /// <summary>
    /// RandomWord: Method to generate random word. It will generate a hexadecimal word from the seed.
    /// </summary>
    /// <param name="seed">It is the seed which will use for generating the word</param>
    /// <returns>This method will return the string which will contain a random word</returns>
    public string RandomWord(int seed)
    {
        System.Random random = new System.Random(seed);

        int randomNumber = random.Next();
        return Convert.ToString(randomNumber, 16);
    }
    /// <summary>
    /// CheckResume: This method will check whether a resume exist for a user or not.
    /// </summary>
    /// <param name="userID">ID of the User of which resume you want to check</param>
    /// <returns>This method will return the number of resumes of the user. It shows whether the user has a resume or not. </returns>
    public int CheckResume(string userID)
    {
        SqlServerProvider sqlPrv = new SqlServerProvider(connectionString);
        sqlPrv.CommandText = "select  count(*) from vwJSResumes where UserID=@UserID";
        sqlPrv.ParameterCollection = new string[] { "@UserID" };
        sqlPrv.ValueCollection = new string[] { userID };
        return Convert.ToInt32(sqlPrv.ExecuteScalar());
    }
    /// <summary>
    /// This method will use for executing the stored procedure. If stored procedure has any parameter that would be passed. 
    /// If SP has more than one parameter it is not possible.
    /// </summary>
    /// <param name="selectQuery">Pass name of the stored procedure which you want to execute</param>
    /// <param name="parameterName">Pass the parameter of the SP</param>
    /// <param name="valueOfParameter">Pass the value of the parameter</param>
    /// <returns>It will return the result that SP has returned.</returns>
    public DataSet GetDataSet(string selectQuery, string parameterName, string valueOfParameter)
    {
        SqlServerProvider sqlPrv = new SqlServerProvider();
        sqlPrv.ConnectionString = connectionString;
        sqlPrv.CommandText =selectQuery;
        sqlPrv.ParameterCollection=new string[]{parameterName};
        sqlPrv.ValueCollection =new string[]{valueOfParameter};
        sqlPrv.CommandType = CommandType.StoredProcedure;
        return sqlPrv.GetDataSet();
    }
    /// <summary>
    /// GetDataTable: This method will take the name of stored procedure as a string parameter. This parameter will be passed with the given value.
    /// </summary>
    /// <param name="selectQuery">Pass the name of the Stored Procedure</param>
    /// <param name="parameterName">Name of the parameter which should be passed in the SP</param>
    /// <param name="valueOfParameter">Pass the value of the parameter</param>
    /// <returns>It will return the result that SP has returned.</returns>
    public DataTable GetDataTable(string selectQuery, string parameterName, string valueOfParameter)
    {
        SqlServerProvider sqlPrv = new SqlServerProvider();
        sqlPrv.ConnectionString = connectionString;
        sqlPrv.CommandText = selectQuery;
        sqlPrv.ParameterCollection = new string[] { parameterName };
        sqlPrv.ValueCollection = new string[] { valueOfParameter };
        sqlPrv.CommandType = CommandType.StoredProcedure;
        return sqlPrv.GetDataTable();
    }

    public DataTable GetDataTable(string selectQuery)
    {
        SqlServerProvider sqlPrv = new SqlServerProvider();
        sqlPrv.ConnectionString = connectionString;
        sqlPrv.CommandText = selectQuery;
        return sqlPrv.GetDataTable();
    }

    public DataSet GetDataSet(string selectQuery)
    {
         SqlServerProvider sqlPrv = new SqlServerProvider();
        sqlPrv.ConnectionString = connectionString;
        sqlPrv.CommandText = selectQuery;
        return sqlPrv.GetDataSet();
    }
    /// <summary>
    /// Whether the address is a relative address inside the site: not empty, no scheme, no other host, no backslash, space or control character.
    /// </summary>
    public static bool IsSiteAddress(string address)
    {
        return System.Text.RegularExpressions.Regex.IsMatch(address, @"^(?!//)[^:\\\x00-\x20]+$");
    }
    /// <summary>
    /// This method will generate the script which will print the contain of the div.
    /// </summary>
    /// <param name="zoneName">Id of the div</param>
    /// <returns>This method will return the scripts which will contain the open window</returns>
    public string CreateScriptForPrint(string zoneName)
    {
        
        string strForPrint = "<SCRIPT language='javascript'>\n";
        strForPrint = strForPrint+ " function openWindow" + zoneName + "(obj,h,w)\n";
        strForPrint += "{\n";
        strForPrint += " var newWindow;";
        //Calculate the position of the popup at absolute center 
        strForPrint += " if(screen.width){\n";
        strForPrint += " var winl = (screen.width-w)/2;\n";
        strForPrint += " var wint = (screen.height-h)/2;\n";
        strForPrint += " }else{winl = 0;wint =0;}\n";
        strForPrint += " if (winl < 0) winl = 0;\n";
        strForPrint += " if (wint < 0) wint = 0;\n";
        //Properties of the popup window
        strForPrint += " var props = 'top='+wint+',left='+winl+',scrollBars=yes,resizable=yes,toolbar=no,menubar=no,location=no,directories=no,width='+w+',height='+h;\n";
        //Name of the popup window which will open
        strForPrint += " newWindow = window.open('', 'Add_from_Src_to_Dest', props);\n";
        strForPrint += " newWindow.document.writeln('<html>')\n";
        strForPrint += " newWindow.document.writeln('<head>')\n";
        strForPrint += " newWindow.document.writeln('<Title>Print')\n";
        strForPrint += " newWindow.document.writeln('</Title>')\n";
        //Attach the Style Sheet with the generated page.
        strForPrint += " newWindow.document.writeln('<link href=\"/css/style.css\" rel=\"stylesheet\"/>')\n";
        strForPrint += " newWindow.document.writeln('<link href=\"/css/newstyle.css\" rel=\"stylesheet\"/>')\n";
        strForPrint += " newWindow.document.writeln('</head>')\n";
        strForPrint += " newWindow.document.writeln('<body topmargin=\"0\" leftmargin=\"0\" marginheight=\"0\" marginwidth=\"0\">');\n";
        strForPrint += " newWindow.document.writeln('<form method=\"\" name =\"frm\">')\n";
        strForPrint += " newWindow.document.writeln('<table onclick=\"javascript:return false;\" border=0 width=100%><tr><td>');\n";
        strForPrint += " var strText = document.getElementById(obj).innerHTML;\n";
        strForPrint += " newWindow.document.writeln(strText);\n";
        strForPrint += " newWindow.document.writeln('</td></tr></table>');\n";
        //Generate the print button on the newly generated page.
        strForPrint += " var strButton = \"<div align=right><input type=\\\"button\\\" name='btnPrint' id='btnPrint' class='Button' value='Print'  Onclick=\\\"document.getElementById('btnPrint').style.display='none';window.print();document.getElementById('btnPrint').style.display='block';\\\"></div>\";\n";
        strForPrint += " newWindow.document.writeln(strButton);\n";
        strForPrint += " newWindow.document.writeln('</form>');\n";
        strForPrint += " newWindow.document.writeln('</body>');\n";
        strForPrint += " newWindow.document.writeln('</html>')\n";
        strForPrint += " newWindow.document.close();\n";
        strForPrint += "}\n";

        strForPrint += " String.prototype.replaceAll = function(strTarget,strSubString)\n";
        strForPrint += " {\n";
        strForPrint += " var strReplaceAll = this;\n";
        strForPrint += " var intIndexOfMatch = strReplaceAll.indexOf( strTarget );\n";
        strForPrint += " while (intIndexOfMatch != -1){\n";
        strForPrint += "  strReplaceAll = strReplaceAll.replace(strTarget, strSubString )\n";
        strForPrint += "  intIndexOfMatch = strReplaceAll.indexOf( strTarget );}\n";
        strForPrint += " return( strReplaceAll );\n";
        strForPrint += " }\n";
        strForPrint += " \n";
        //End of Function
        strForPrint += "</SCRIPT>\n";
        return strForPrint;
    }

    public void CheckJobExisting(GridView gridView, int hyperLinkFieldIndex, int checkFieldIndex)
    {
        foreach (GridViewRow GR in gridView.Rows)
        {
            HyperLink hl = (HyperLink)GR.Cells[hyperLinkFieldIndex].Controls[0];
            if (GR.Cells[checkFieldIndex].Text == "Expiry" ||GR.Cells[checkFieldIndex].Text == "Deleted")
            {
                hl.NavigateUrl = "";
            }
        }
    }

    
}
