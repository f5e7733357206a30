/*
 * Shows a job seeker one of their resumes as read-only text, with a button that opens a print
 * window. On the first request it runs the stored procedure SPPreviewResume with the session user
 * id and the resume id from the query string. It reads six result tables in a fixed order: resume,
 * personal, education, experience, skill, other. Each single-row section fills named Literal
 * controls with HTML-encoded values. Education and experience each build a header Table, append
 * one row per record, and add the finished table to their panel.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class JobSeekers_viewresume : System.Web.UI.Page
{
    /// <summary>
    /// Set at the start of every Page_Load; ShowResume reads it to open the provider.
    /// </summary>
    string connectionString = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;
        // Runs on every request, postbacks included, because a registered client script block is
        // written out only for the request that registers it.
        RegisterJavaScript();
        if (Session.Contents["jsuserid"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        // Null when the query string has no resumeid; the value is passed to the procedure
        // unchanged.
        string resumeID = Request.QueryString.Get("resumeid");
        // Data is loaded only on the first request, not on postbacks.
        if (!IsPostBack)
        {
            ShowResume(resumeID);
        }

    }
    private void RegisterJavaScript()
    {
        Common common = new Common();
        // The key openWindowResume means a second registration with the same type and key is
        // ignored. The onclick calls that function, and "return false" stops the button from
        // posting back.
        ClientScript.RegisterClientScriptBlock(GetType(), "openWindowResume", common.CreateScriptForPrint("Resume"));
        btnPrint.Attributes.Add("onclick", "openWindowResume('Resume',400,700);return false;");
    }
    private void ShowResume(string resumeID)
    {
        SqlServerProvider sqlServerProvider = new SqlServerProvider(connectionString);
        sqlServerProvider.CommandText = "SPPreviewResume";
        sqlServerProvider.CommandType = CommandType.StoredProcedure;
        // Parameter names and values are paired by position, so @UserID gets the session user id
        // and @ResumeID gets the query string value.
        sqlServerProvider.ParameterCollection = new string[] { "@UserID", "@ResumeID" };
        sqlServerProvider.ValueCollection = new string[] { Convert.ToString(Session.Contents["jsuserid"]), resumeID };
        DataSet dataSet = sqlServerProvider.GetDataSet();

        // The procedure must return at least six tables in this order. A table with no rows leaves
        // its section empty, and single-record sections read only the first row.
        DataTable dataTable = dataSet.Tables[0];
        if (dataTable.Rows.Count > 0)
        {
            // Calls the DataRow overload; the string overload is the one running here.
            ShowResume(dataTable.Rows[0]);
        }
        dataTable = dataSet.Tables[1];
        if (dataTable.Rows.Count > 0)
        {
            ShowPersonal(dataTable.Rows[0]);
        }
        dataTable = dataSet.Tables[2];
        if (dataTable.Rows.Count > 0)
        {
            // The header table is built first and passed in, so data rows are appended below it.
            ShowEducation(dataTable, ShowEducationHeader());
        }
        dataTable = dataSet.Tables[3];
        if (dataTable.Rows.Count > 0)
        {
            ShowExperience(dataTable, ShowExperienceHeader());
        }
        dataTable = dataSet.Tables[4];
        if (dataTable.Rows.Count > 0)
        {
            ShowSkill(dataTable.Rows[0]);
        }
        dataTable = dataSet.Tables[5];
        if (dataTable.Rows.Count > 0)
        {
            ShowOther(dataTable.Rows[0]);
        }
    }
    private void ShowOther(DataRow dataRow)
    {
        Literal30.Text=Server.HtmlEncode(dataRow["Strength"].ToString());
        Literal31.Text=Server.HtmlEncode(dataRow["Weekness"].ToString());
        Literal32.Text=Server.HtmlEncode(dataRow["Hobbies"].ToString());
        Literal33.Text=Server.HtmlEncode(dataRow["Family"].ToString());
        Literal34.Text=Server.HtmlEncode(dataRow["Reference"].ToString());
        
    }
    private void ShowSkill(DataRow dataRow)
    {
        Literal25.Text = Server.HtmlEncode(dataRow["Speed"].ToString());
        Literal26.Text = Server.HtmlEncode(dataRow["Software"].ToString());
        // The labels and <br> tags are literal markup, while each rating value is HTML-encoded on
        // its own.
        Literal27.Text = "Speaking: " + Server.HtmlEncode(Convert.ToString(dataRow["VNSpeaking"])) + "<br>" + "Reading: " + Server.HtmlEncode(Convert.ToString(dataRow["VNReading"])) + "<br>" + "Listening: " + Server.HtmlEncode(Convert.ToString(dataRow["VNListening"]));
        Literal28.Text = "Speaking: " + Server.HtmlEncode(Convert.ToString(dataRow["ENSpeaking"])) + "<br>" + "Reading: " + Server.HtmlEncode(Convert.ToString(dataRow["ENReading"])) + "<br>" + "Listening: " + Server.HtmlEncode(Convert.ToString(dataRow["ENListening"]));
        Literal29.Text = Server.HtmlEncode(dataRow["Description"].ToString());
    }
    private void ShowPersonal(DataRow dataRow)
    {
        Literal11.Text = Server.HtmlEncode(dataRow["FirstName"].ToString());
        Literal12.Text = Server.HtmlEncode(dataRow["LastName"].ToString());
        Literal13.Text = Server.HtmlEncode(dataRow["DOB"].ToString());
        Literal14.Text = Server.HtmlEncode(dataRow["Gender"].ToString());
        Literal15.Text = Server.HtmlEncode(dataRow["MaritalStatus"].ToString());
        Literal16.Text = Server.HtmlEncode(dataRow["RaceName"].ToString());
        Literal17.Text = Server.HtmlEncode(dataRow["Email"].ToString());
        Literal18.Text = Server.HtmlEncode(dataRow["Address"].ToString());
        Literal19.Text = Server.HtmlEncode(dataRow["Resident"].ToString());
        Literal20.Text = Server.HtmlEncode(dataRow["ProvinceName"].ToString());
        Literal21.Text = Server.HtmlEncode(dataRow["City"].ToString());
        Literal22.Text = Server.HtmlEncode(dataRow["Telephone"].ToString());
        Literal23.Text = Server.HtmlEncode(dataRow["Mobile"].ToString());

    }
    /// <summary>
    /// Fills the resume summary literals from the first row of table 0.
    /// </summary>
    private void ShowResume(DataRow dataRow)
    {
        literalObjective.Text = Server.HtmlEncode(dataRow["Objective"].ToString());
        Literal0.Text = Server.HtmlEncode(dataRow["JobPosition"].ToString());
        Literal1.Text = Server.HtmlEncode(dataRow["JobCategoryName"].ToString());
        Literal2.Text = Server.HtmlEncode(dataRow["JobIndustryName"].ToString());
        Literal3.Text = Server.HtmlEncode(dataRow["City"].ToString());
        Literal4.Text = Server.HtmlEncode(dataRow["ProvinceName"].ToString());
        Literal5.Text = Server.HtmlEncode(dataRow["SalaryFrom"].ToString());
        Literal6.Text = Server.HtmlEncode(dataRow["ContactEmail"].ToString());
        Literal7.Text = Server.HtmlEncode(dataRow["ReadyRelocate"].ToString());
        Literal8.Text = Server.HtmlEncode(dataRow["WorkingTypeName"].ToString());
        Literal9.Text = Server.HtmlEncode(dataRow["ResumeAvailable"].ToString());
        Literal10.Text = Server.HtmlEncode(dataRow["Description"].ToString());
        Literal24.Text = Server.HtmlEncode(dataRow["ExperienceYear"].ToString());
    }
    /// <summary>
    /// Builds a grid with nine header cells. ShowExperience writes cells by column position, so
    /// these labels must match the order of table 3's leading columns.
    /// </summary>
    private Table ShowExperienceHeader()
    {
        Table table = new Table();
        table.BackColor = System.Drawing.Color.Black;
        table.BorderStyle = BorderStyle.None;
        table.BorderWidth = 0;
        table.CellPadding = 1;
        table.CellSpacing = 1;
        table.BorderColor = System.Drawing.Color.Black;
        table.Width = Unit.Percentage(100);
        table.GridLines = GridLines.Both;

        TableRow tableRow = new TableRow();
        tableRow.BackColor = System.Drawing.Color.White;
        TableCell tableCell;

        tableCell = new TableCell();
        tableCell.Text = "Company";
        tableRow.Cells.Add(tableCell);

        tableCell = new TableCell();
        tableCell.Text = "Address";
        tableRow.Cells.Add(tableCell);

        tableCell = new TableCell();
        tableCell.Text = "Nationality";
        tableRow.Cells.Add(tableCell);

        tableCell = new TableCell();
        tableCell.Text = "Province Name";
        tableRow.Cells.Add(tableCell);

        tableCell = new TableCell();
        tableCell.Text = "JobCategoryName";
        tableRow.Cells.Add(tableCell);

        tableCell = new TableCell();
        tableCell.Text = "JobPosition";
        tableRow.Cells.Add(tableCell);

        tableCell = new TableCell();
        tableCell.Text = "Salary";
        tableRow.Cells.Add(tableCell);
        tableCell = new TableCell();
        tableCell.Text = "Start";
        tableRow.Cells.Add(tableCell);

        tableCell = new TableCell();
        tableCell.Text = "End";
        tableRow.Cells.Add(tableCell);

        table.Rows.Add(tableRow);
        return table;
    }
    private void ShowExperience(DataTable dataTable, Table table)
    {
        TableRow tableRow;
        TableCell tableCell;
        foreach (DataRow dataRow in dataTable.Rows)
        {
            int i = 0;
            string JobSummary="";
            string JobDescription="";
            tableRow = new TableRow();
            tableRow.BackColor = System.Drawing.Color.White;
            // Every column except the last two becomes a cell, in order. The second-to-last column
            // is kept as the job summary and the last as the job description. For an 11-column
            // row, indexes 0–8 fill the nine header columns, 9 is the summary, and 10 is the
            // description, after which the loop breaks.
            foreach (object value in dataRow.ItemArray)
            {
                // A DBNull value gives an empty string from ToString, so a null summary or
                // description counts as absent below.
                if (i >= dataRow.ItemArray.Length - 2)
                {
                    if (i == dataRow.ItemArray.Length - 2)
                    {
                        JobSummary = value.ToString();
                    }
                    if (i == dataRow.ItemArray.Length - 1)
                    {
                        JobDescription = value.ToString();
                        break;
                    }
                }
                else
                {
                    tableCell = new TableCell();
                    tableCell.Text = Server.HtmlEncode(value.ToString());
                    tableRow.Cells.Add(tableCell);
                }
                i++;
            }
            table.Rows.Add(tableRow);
            // A detail row is added only when at least one of the two texts is non-empty. Its
            // single cell spans all nine columns.
            if (JobSummary != "" || JobDescription!="")
            {
                tableRow = new TableRow();
                tableRow.BackColor = System.Drawing.Color.White;
                tableCell = new TableCell();
                tableCell.ColumnSpan = 9;
                if (JobSummary != "")
                {
                    tableCell.Text = "Job Summary: "+Server.HtmlEncode(JobSummary);
                }
                if (JobDescription != "")
                {
                    // If the summary is empty, the cell text starts with "<br>Job Description: "
                    // because Text was empty before this append.
                    tableCell.Text = tableCell.Text + "<br>Job Description: " + Server.HtmlEncode(JobDescription);
                }
                tableRow.Cells.Add(tableCell);
                table.Rows.Add(tableRow);
            }
        }
        panelExperience.Controls.Add(table);
    }
    /// <summary>
    /// Builds the education grid with nine header cells. ShowEducation writes every column of table
    /// 2 as a cell, so cells line up only when the table has these nine columns in this order.
    /// </summary>
    private Table ShowEducationHeader()
    {
        Table table = new Table();
        table.BackColor = System.Drawing.Color.Black;
        table.BorderStyle = BorderStyle.None;
        table.BorderWidth = 0;
        table.CellPadding = 1;
        table.CellSpacing = 1;
        table.BorderColor = System.Drawing.Color.Black;
        table.Width = Unit.Percentage(100);
        table.GridLines = GridLines.Both;

        TableRow tableRow = new TableRow();
        tableRow.BackColor = System.Drawing.Color.White;
        TableCell tableCell;

        tableCell = new TableCell();
        tableCell.Text = "School";
        tableRow.Cells.Add(tableCell);
        tableCell = new TableCell();
        tableCell.Text = "Faculty";
        tableRow.Cells.Add(tableCell);
        tableCell = new TableCell();
        tableCell.Text = "Major";
        tableRow.Cells.Add(tableCell);

        tableCell = new TableCell();
        tableCell.Text = "Country";
        tableRow.Cells.Add(tableCell);
        tableCell = new TableCell();
        tableCell.Text = "Certificate";
        tableRow.Cells.Add(tableCell);

        tableCell = new TableCell();
        tableCell.Text = "Traning Mode";
        tableRow.Cells.Add(tableCell);
        tableCell = new TableCell();
        tableCell.Text = "Start";
        tableRow.Cells.Add(tableCell);
        tableCell = new TableCell();
        tableCell.Text = "Finish";
        tableRow.Cells.Add(tableCell);

        tableCell = new TableCell();
        tableCell.Text = "Description";
        tableRow.Cells.Add(tableCell);

        table.Rows.Add(tableRow);

        return table;
    }
    private void ShowEducation(DataTable dataTable, Table table)
    {
        TableRow tableRow;
        TableCell tableCell;
        foreach (DataRow dataRow in dataTable.Rows)
        {
            tableRow = new TableRow();
            tableRow.BackColor = System.Drawing.Color.White;

            // Unlike experience, no columns are split off here; each value becomes one encoded
            // cell.
            foreach (object value in dataRow.ItemArray)
            {
                tableCell = new TableCell();
                tableCell.Text = Server.HtmlEncode(value.ToString());
                tableRow.Cells.Add(tableCell);
            }
            table.Rows.Add(tableRow);
        }
        panelEducation.Controls.Add(table);
    }

}
