/*
 * Wraps a recruitment site's database work behind one class: job-seeker accounts, profiles,
 * resumes, saved jobs, searches and alerts; recruiter accounts, companies, folders, job postings
 * and view quotas; logins and password changes; and site and page hit counters. A caller sets
 * ConnectionString first. Each database method then opens its own SqlServerProvider on it, names a
 * stored procedure or SQL text, and passes parameter names and values as two string arrays built
 * in the same order. Exceptions are caught inside the methods: the message goes into ErrorMessage
 * and the method returns a failure value, so callers must check the return or ErrorMessage. The
 * only state kept between calls is the connection string and the last error.
 */
using System;
using System.Data;

public class RecruitVietnam
{
	/// <summary>
	/// Must be set through ConnectionString before any database method runs; each of those methods
	/// builds a fresh SqlServerProvider from it, so changing it affects only later calls.
	/// </summary>
	private string connectionString = "";
	/// <summary>
	/// Holds the message of the last caught exception. Most methods reset it to "" on entry, so it
	/// is empty after a call unless that call failed. SendJobToFriend and the three hit-counter
	/// methods do not reset it, so after they succeed it still holds any earlier message.
	/// </summary>
	private string errorMessage = "";
	/// <summary>
	/// Assigned only in AddNewJSAccount, when that method catches a SqlException. Nothing resets
	/// it, so it keeps its value through later calls, including ones that succeed.
	/// </summary>
	private int errorCode = 0;

	public RecruitVietnam()
	{
	}
	public string ConnectionString
	{
		get
		{
			return connectionString;
		}
		set
		{
			connectionString = value;
		}
	}
	public string ErrorMessage
	{
		get
		{
			return errorMessage;
		}
		set
		{
			errorMessage = value;
		}
	}


	public int ErrorCode
	{
		get 
		{
			return errorCode;
		}
	}

	//JS
	public bool DeleteJSAccount(string userID)
	{
		// Returns true whenever SPDeleteJSAccount runs without throwing, however many rows it
		// touched. False means the call failed and ErrorMessage says why.
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPDeleteJSAccount";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] {"@UserID"};
			provider.ValueCollection = new String[] { userID };
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}
	public bool ActivateJSAccount(string userID,string activate)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSActivateAccount";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] {"@UserID","@Activate"};
			provider.ValueCollection = new String[] { userID,activate };
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}
	public int AddNewJSAccount(string email,string password,string firstName,string lastName,string newsletter,string jobAlert,string companyInfo)
	{
		errorMessage = "";
		int userID = -1;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			SecurityProvider securityProvider = new SecurityProvider();
			provider.CommandText = "SPJSAccount";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] {"@UserID","@Email","@Password","@FirstName",
															"@LastName","@Newsletter",
															"@JobAlert","@CompanyInfo"};

			// "0" fills @UserID because no ID exists yet. The password is passed through
			// SecurityProvider.RCVEncPwd before it goes into the value array, so the procedure
			// receives the encoded form that LoginAuthentication later compares against.
			provider.ValueCollection = new String[] { "0",email,securityProvider.RCVEncPwd(password),firstName,
														lastName,newsletter,jobAlert,companyInfo};
			// The ID comes back through this return-value parameter, not through rows affected, so
			// ExecuteNonQuery's own result is ignored here.
			provider.ReturnValueParameter = "@ReturnValue";
			provider.ExecuteNonQuery();
            provider.CloseConnection();
			userID = provider.ReturnValue;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
			// For a SqlException the SQL Server error number is stored in errorCode. A caller can
			// then react to a specific database error number instead of parsing the message text.
			if (ex is System.Data.SqlClient.SqlException) errorCode = ((System.Data.SqlClient.SqlException)ex).Number;
		}

		return userID;
	}
	public bool UpdateJSAccount(string userID,string email,string firstName,string lastName,string newsletter,string jobAlert,string companyInfo)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSAccount";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] {"@UserID","@Email","@Password","@FirstName",
															"@LastName","@Newsletter",
															"@JobAlert","@CompanyInfo"};
			provider.ValueCollection = new String[] { userID,email,"",firstName,
														lastName,newsletter,jobAlert,companyInfo};
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}
	/// <summary>
	/// The short and bool arguments become strings because ValueCollection holds only strings.
	/// Unlike the account methods, success here needs ExecuteNonQuery to report at least one
	/// affected row, so a call that matches nothing returns false with an empty ErrorMessage.
	/// </summary>
	public bool UpdatePersonal(string userID,string permanent,string resident,string tel,string mobile,short provinceID,string city,
								string dob,bool gender,short maritalStatus,short raceID)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSPersonal";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] {"@UserID","@Address","@Resident","@Tel","@Mobile",
															"@ProvinceID","@City","@DOB","@Gender","@MaritalStatus","@RaceID"};
			// Gender true is sent as "0" and false as "1". The numeric IDs use ToString, so for
			// example provinceID 12 is sent as "12".
			provider.ValueCollection = new String[] { userID,permanent,resident,tel,mobile,
															provinceID.ToString(),city,dob,gender?"0":"1",maritalStatus.ToString(),raceID.ToString()};

			success = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();

		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}


	/// <summary>
	/// Sends education details for a user together with an education ID to SPJSEducation. In both
	/// arrays major comes before certificate, the reverse of the argument order. The names and
	/// values are kept aligned with each other, so any reordering must change both arrays together.
	/// </summary>
	public bool AddNewOrUpdateEducation(string educationID,string userID,string school,string country,string faculty,string certificate,string major,
												string mode,string from,string to,string description)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSEducation";
			provider.CommandType = CommandType.StoredProcedure; 
			provider.ParameterCollection = new String[] {"@UserID","@EducationID","@School","@Country","@Faculty",
															"@Major","@Certificate","@Mode","@FromMonthYear","@ToMonthYear","@Description"};
			provider.ValueCollection = new String[] { userID,educationID,school,country,faculty,
															major,certificate,mode,from,to,description};
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}
	public bool AddNewOrUpdateExperience(string experienceID,string userID,string company,string address,string province,
										string country,string category,string summary,string position,string salary,
											string from,string to,string description)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSExperience";
			provider.CommandType = CommandType.StoredProcedure; 
			provider.ParameterCollection = new String[] {"@UserID","@ExperienceID","@Company","@Address","@Country","@ProvinceID","@JobCategoryID","@JobSummary"
															,"@JobPosition","@Salary","@FromMonthYear","@ToMonthYear","@Description"};
			provider.ValueCollection = new String[] { userID,experienceID,company,address,country,province,category,summary,position,salary,
														from,to,description};
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}
	/// <summary>
	/// Forwards eleven string values to SPJSSkill in argument order, with userID moved to the front
	/// and skillID second. Success means only that no exception occurred.
	/// </summary>
	public bool AddNewOrUpdateSkill(string skillID,string userID,string speed,string software,string vnspeaking,
										string vnreading, string vnlistening, string enspeaking,string enreading, 
											string enlistening,string description)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSSkill";
			provider.CommandType = CommandType.StoredProcedure; 
			provider.ParameterCollection = new String[] {"@UserID","@SkillID","@Speed","@Software","@VNSpeaking","@VNReading","@VNListening"
															,"@ENSpeaking","@ENReading","@ENListening","@Description"};
			provider.ValueCollection = new String[] { userID,skillID,speed,software,vnspeaking,
														vnreading,vnlistening,enspeaking,enreading,enlistening,description};
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}
	public bool AddNewOrUpdateOthers(bool isNew,string userID,string strength,string weekness,string hobbies,string family,
										string reference)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSOthers";
			provider.CommandType = CommandType.StoredProcedure; 
			provider.ParameterCollection = new String[] {"@Flag","@UserID","@Strength","@Weekness","@Hobbies","@Family","@Reference"};
			provider.ValueCollection = new String[] { isNew?"0":"1",userID,strength,weekness,hobbies,
														family,reference};
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}
	/// <summary>
	/// Succeeds only when SPJSCoverLetter reports at least one affected row, so zero rows gives
	/// false even though ErrorMessage stays empty.
	/// </summary>
	public bool AddNewOrUpdateCoverLetter(string letterID,string userID,string subject,string body)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSCoverLetter";
			provider.CommandType = CommandType.StoredProcedure; 
			provider.ParameterCollection = new String[] {"@UserID","@LetterID","@Subject","@Body"};
			provider.ValueCollection = new String[] { userID,letterID,subject,body };
			success = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}

	/// <summary>
	/// The methods from here through SaveBlockSearch share one pattern: two to five string values
	/// go to a stored procedure, and the result is true only when ExecuteNonQuery returns more than
	/// zero. A false result with an empty ErrorMessage therefore means the procedure ran but
	/// reported no affected rows, not that it failed.
	/// </summary>
	public bool DeleteSavedSearch(string userID,string searchID)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPDeleteSavedSearch";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@UserID","@SearchID"};
			provider.ValueCollection = new string[] {userID,searchID};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}

	/// <summary>
	/// Stores keyword, location, category and industry criteria under the given user through
	/// SPSaveSearch.
	/// </summary>
	public bool SaveJobSearch(string userID,string keyWord,string workLocation,string jobCategory,string jobIndustry)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPSaveSearch";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@UserID","@KeyWord","@WorkLocation","@JobCategory","@JobIndustry"};
			provider.ValueCollection = new string[] {userID,keyWord,workLocation,jobCategory,jobIndustry};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}
	/// <summary>
	/// Passes both user and alert IDs, so the procedure receives the owner alongside the alert to
	/// delete.
	/// </summary>
	public bool DeleteJobAlert(string userID,string alertID)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPDeleteJobAlert";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@UserID","@AlertID"};
			provider.ValueCollection = new string[] {userID,alertID};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}

	public bool SaveAlert(string alertID,string userID,string keyWord,string cityName,string jobCategory,string jobIndustry,
							string receiveEmail,string Schedule)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPSaveJobAlert";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@AlertID","@UserID","@KeyWord","@CityName","@JobCategory","@JobIndustry","@Email","@Schedule"};
			provider.ValueCollection = new string[] {alertID,userID,keyWord,cityName,jobCategory,jobIndustry,receiveEmail,Schedule};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}
	public bool DeleteAppliedJob(string deleteQuery)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = deleteQuery;
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}
	/// <summary>
	/// Only the job, resume and cover-letter IDs are sent; no user ID takes part in this call.
	/// </summary>
	public bool ApplyJob(string jobID,string resumeID,string coverLetterID)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPApplyJob";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@JobID","@ResumeID","@CoverLetterID"};
			provider.ValueCollection = new string[] {jobID,resumeID,coverLetterID};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}
	/// <summary>
	/// Same two-parameter shape as SaveJob; true only when a row was affected.
	/// </summary>
	public bool DeleteSavedJob(string userID,string jobID)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPDeleteSavedJob";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@UserID","@JobID"};
			provider.ValueCollection = new string[] {userID,jobID};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}

	public bool SaveJob(string userID,string jobID)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPSaveJob";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@UserID","@JobID"};
			provider.ValueCollection = new string[] {userID,jobID};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}
	/// <summary>
	/// Removes a block entry identified by user and block-search ID through SPDeleteBlockSearch.
	/// </summary>
	public bool DeleteBlockSearch(string userID,string blockSearchID)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPDeleteBlockSearch";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@UserID","@BlockSearchID"};
			provider.ValueCollection = new string[] {userID,blockSearchID};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}

	/// <summary>
	/// Records a recruiter ID against the user through SPSaveBlockSearch; true only when a row was
	/// affected.
	/// </summary>
	public bool SaveBlockSearch(string userID,string recruiterID)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPSaveBlockSearch";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@UserID","@RecruiterID"};
			provider.ValueCollection = new string[] {userID,recruiterID};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}
	/// <summary>
	/// Builds an HTML mail body and sends it through MailProvider.SendMail; the result is whatever
	/// SendMail returns, or false if building or sending throws. Unlike the database methods, it
	/// does not clear ErrorMessage on entry, and on failure it sets the message through the
	/// property.
	/// </summary>
	public bool SendJobToFriend(
									string emailTo,
									string receiverName,
									string senderName,
									string subject,
									string bodyContent,
									string jobID,
									string jobName,
									string jobCompany)	
	{
		bool result = false;
		try
		{
			// receiverName, senderName and bodyContent go through HttpUtility.HtmlEncode, so
			// characters such as < and & in them appear as text in the HTML body.
			string body = "Hi, " + System.Web.HttpUtility.HtmlEncode(receiverName) + "<br><br>[";
			body += System.Web.HttpUtility.HtmlEncode(senderName) + "] has been sent email to intro [<a href=\"http://www.obvovio.example/JobSeekers/jobdetails.aspx?JobID=" + jobID + "&page=jobresult.aspx\">" + jobName + "</a>] job at ObvoVio.example of [" + jobCompany + "]to you.";
			body += System.Web.HttpUtility.HtmlEncode(bodyContent);
			body += "<br>Thanks for using our services.<br>ObvoVio Marketing Team.";
			MailProvider mailProvider = new MailProvider();
			result = mailProvider.SendMail(emailTo,subject,body);
		}
		catch(System.Exception err)
		{
			ErrorMessage = err.Message;
		}
		return result;
	}

/// <summary>
/// Overwrites the counter in the row named 'Site' with the given value and stamps LastUpdate with
/// the server's getdate(). Because the write is absolute, the caller must pass the complete running
/// total. The method returns nothing, so a failure shows only in ErrorMessage.
/// </summary>
public void WriteHitCounterToDatabase(long hitCounter)
{
	try
	{
		SqlServerProvider provider = new SqlServerProvider(connectionString); 
		provider.CommandText = "Update tblHitCounter set HitCounter=@HitCounter,LastUpdate=getdate()  where Name='Site'" ;
		provider.ParameterCollection = new string[] {"@HitCounter"};
		provider.ValueCollection = new string[] {hitCounter.ToString()};
		provider.ExecuteNonQuery();
		provider.CloseConnection();
	}
	catch(System.Exception err)
	{
		errorMessage = err.Message; 
	}
}

/// <summary>
/// Reads the stored counter for the row named 'Site'.
/// </summary>
public int ReadHitCounterFromDatabase()
{
	int hitCounter = 0;
	try
	{
		SqlServerProvider provider = new SqlServerProvider(connectionString);
		provider.CommandText = "select HitCounter from   tblHitCounter  where Name='Site'"; 
		// Convert.ToInt32 turns a null scalar into 0. A value that cannot be converted to an int
		// throws and is handled by the catch below.
		hitCounter = Convert.ToInt32(provider.ExecuteScalar());
		provider.CloseConnection();
	}
	catch(System.Exception err)
	{
		// On any failure the result is 1000, not 0, so only ErrorMessage shows whether a read
		// actually failed.
		hitCounter = 1000;
		errorMessage = err.Message; 
	}
	return hitCounter;
}

public void WritePageHitCounterToDatabase(string pageHitCounter,string jobSeekerModule)
{
	try
	{
		SqlServerProvider provider = new SqlServerProvider(connectionString);
		// The increment happens inside the UPDATE, so the code never reads the count and writes it
		// back, and two requests each add their own one.
		provider.CommandText = "Update tblHitCounter set HitCounter = HitCounter + 1,Type = @Type, LastUpdate=getdate()  where Name=@PageHitCounter";
		provider.ParameterCollection = new string[] {"@PageHitCounter","@Type"};
		provider.ValueCollection = new string[] {pageHitCounter,"0"};
		provider.ExecuteNonQuery();
		provider.CloseConnection();
	}
	catch(Exception ex)
	{
		errorMessage = ex.Message;	
	}
}

	//End of JS

	//RC
	public bool SaveFolder(string recruiterID,string folderName,string folderDescription,string folderManager)
	{
		// Creates a folder for a recruiter from its name, description and manager through
		// SPSaveFolder; true only when a row was affected.
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPSaveFolder";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@RecruiterID","@FolderName","@FolderDescription","@FolderManager"};
			provider.ValueCollection = new string[] {recruiterID,folderName,folderDescription,folderManager};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}
	/// <summary>
	/// In both arrays ResumeID comes before JobID, the reverse of the argument order. Success needs
	/// at least one affected row.
	/// </summary>
	public bool DeleteAppliedResume(string recruiterID,string jobID,string resumeID)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPDeleteAppliedResume";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@RecruiterID","@ResumeID","@JobID"};
			provider.ValueCollection = new string[] {recruiterID,resumeID,jobID};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}

	/// <summary>
	/// A plain-text UPDATE that only sets the Logo column to 1 for the recruiter; no image data
	/// passes through this method. Returns true when the recruiter's row was updated.
	/// </summary>
	public bool UploadLogo(string recruiterID)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "Update tblRCAccounts Set Logo = 1 where RecruiterID = @RecruiterID";
			provider.ParameterCollection  = new String[] {"@RecruiterID"};
			provider.ValueCollection = new string[] {recruiterID};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}

	/// <summary>
	/// The status string is forwarded unchanged to SPChangeAppliedResume, together with the
	/// recruiter, resume and job IDs.
	/// </summary>
	public bool ChangeStatusOfResume(string recruiterID,string jobID,string resumeID,string status)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPChangeAppliedResume";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@RecruiterID","@ResumeID","@JobID","@Status"};
			provider.ValueCollection = new string[] {recruiterID,resumeID,jobID,status};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}


	// Recruiter
	public int AddNewRCAccount(string email,string password,string companyName,string englishName,string accountType,
										string newsletter,string promotion,string resumeAlert)
	{
		// Works like AddNewJSAccount for recruiters: "0" for @UserID, the password encoded with
		// RCVEncPwd, and the new ID read from @ReturnValue, or -1 on failure. Unlike
		// AddNewJSAccount, it does not set errorCode.
		errorMessage = "";
		int recruiterID = -1;
		try 
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			SecurityProvider securityProvider = new SecurityProvider();
			provider.CommandText = "SPRCAccount";
			provider.CommandType = CommandType.StoredProcedure;
			// @ResumeAlert comes before @Promotion, the reverse of the argument order; the value
			// array below follows the same swapped order.
			provider.ParameterCollection = new String[] {"@UserID","@Email",
															"@Password","@CompanyName",
															"@EnglishName","@AccountType",
															"@Newsletter","@ResumeAlert",
															"@Promotion"};

			provider.ValueCollection = new String[] { "0",email,securityProvider.RCVEncPwd(password),companyName,
														englishName,accountType,newsletter,resumeAlert,promotion};
			provider.ReturnValueParameter="@ReturnValue";
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			recruiterID=provider.ReturnValue;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}
		return recruiterID;
	}
	public bool UpdateRCAccount(string userID,string email,string companyName,string englishName,string accountType,
									string newsletter,string promotion,string resumeAlert)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPRCAccount";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] {"@UserID","@Email",
															"@Password","@CompanyName",
															"@EnglishName","@AccountType",
															"@Newsletter","@ResumeAlert",
															"@Promotion"};
			provider.ValueCollection = new String[] { userID,email,"",companyName,
														englishName,accountType,newsletter,resumeAlert,promotion};
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}
	/// <summary>
	/// The arrays put province, city and opendate before tel, fax and country, unlike the method
	/// signature. Any change must keep the names array and the values array in the same order.
	/// </summary>
	public bool UpdateCompany(string userID,string contact,string address,string city,string tel,string fax,string country,string province,string opendate)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPRCCompany";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] {"@RecruiterID","@Contact","@Address","@ProvinceID","@City","@OpenDate","@Tel","@Fax","@Country"};
			provider.ValueCollection = new String[] { userID,contact,address,province,city,opendate,tel,fax,country};
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}
	public bool ExecuteSQL(string executeQuery)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = executeQuery;
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}
	/// <summary>
	/// Stores a resume against a recruiter with a job position label; true only when SPSaveResumes
	/// reports an affected row.
	/// </summary>
	public bool SaveResumes(string recruiterID,string resumeID,string jobPosition)
	{
		bool result = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPSaveResumes";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@RecruiterID","@ResumeID","@JobPosition"};
			provider.ValueCollection = new string[] {recruiterID,resumeID,jobPosition};
			result = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return result;
	}
	// My Resume
	public int AddNewOrUpdateResume(string resumeID,string userID,string resumeTitle,string contactEmail,string objective,string skills,
										string experienceYear,string highestQualification,string currentCompany,string viewable,string template,bool confidential)
	{
		// Returns the resume ID reported through @ReturnValue, or -1 if the call throws.
		// confidential is sent as "1" for true and "0" for false. @HighestQualification is last in
		// both arrays, not in its argument position.
		errorMessage = "";
		int savedResumeID = -1;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSResume";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection  = new String[] {"@ResumeID","@UserID","@ResumeTitle","@ContactEmail","@Objective","@Skills",
															"@ExperienceYear","@CurrentCompany","@Viewable","@TemplateResume","@Confidental","@HighestQualification"};
			provider.ValueCollection = new string[] { resumeID,userID,resumeTitle,contactEmail,objective,skills,experienceYear,
														currentCompany,viewable,template,confidential? "1" : "0",highestQualification};
			provider.ReturnValueParameter = "@ReturnValue";
			provider.ExecuteNonQuery();
			savedResumeID = provider.ReturnValue;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return savedResumeID;
	}

	public bool AddNewOrUpdateResume(
										bool isNew
										,string resumeID
										,string jobPosition
										,string jobCategoryID
										,string jobIndustryID
										,string provinceID
										,string city
										,string salaryFrom
										,string salaryTo
										,string currency
										,bool salaryNegotive
										,bool relocate
										,string workType
										,string experienceLevel
										,string available
										,string description)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSResumeDetail";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] {"@Flag","@ResumeID","@JobPosition","@JobCategoryID","@JobIndustryID","@ProvinceID","@City","@SalaryFrom",
															"@SalaryTo","@Currency","@SalaryNegotive","@Relocate","@WorkType","@ExperienceLevel",
															"@Available","@Description"};
			provider.ValueCollection = new String[] { isNew? "0" : "1",resumeID,jobPosition,jobCategoryID,jobIndustryID,provinceID,city,salaryFrom,
															salaryTo,currency,salaryNegotive?"0":"1",relocate?"0":"1",workType,experienceLevel,
															available,description};
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}
	/// <summary>
	/// Sends user and resume IDs to SPJSChooseResume; true whenever the call does not throw.
	/// </summary>
	public bool ChooseActivateResume(string resumeID,string userID)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSChooseResume";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] {"@UserID","@ResumeID" };
			provider.ValueCollection = new String[] { userID, resumeID };
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}
	public bool ActivateResume(string resumeID,string userID,string activate)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJSActivateResume";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] {"@UserID","@ResumeID","@Activate" };
			provider.ValueCollection = new String[] { userID, resumeID, activate };
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}

		return success;
	}

	//------------------------------------LOGIN-------------------------------
	public string[] LoginAuthentication(string email, string password, string type)
	{
		// Looks up the account by type and email, then checks the password in this code rather
		// than in the procedure. The returned array's first element is a status code: "OK" when
		// the password matches, "P" when it does not. When no usable row comes back, the result is
		// the one-element array {"U"}. Callers should also check ErrorMessage, since a thrown
		// exception skips these codes.
		errorMessage = "";
		string[] data = null;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPLogin";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] { "@Type", "@Email" };
			provider.ValueCollection = new String[] { type, email };
			// The first element is taken as the stored encoded password; any further elements come
			// back to the caller unchanged.
			data = provider.GetStrings();
			provider.CloseConnection();
			
			if (data != null && data[0] != null)
			{
				SecurityProvider securityProvider = new SecurityProvider();
				// The typed password is encoded with the same RCVEncPwd used when accounts are
				// created, and the two strings are compared with ordinal equality.
				if (data[0] == securityProvider.RCVEncPwd(password))
				{
					data[0] = "OK";
				}
				else data[0] = "P"; 
				 
			}
			else { data = new string[] { "U" }; }

		}
		catch (Exception ex)
		{
			errorMessage = ex.Message;
		}
		return data;
	}
	public bool ChangePassword(string email, string OldPassword, string newPassword, string type)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SecurityProvider securityProvider = new SecurityProvider();

			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPChangePassword";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] { "@Type", "@Email", "@OldPassword", "@NewPassword" };
			provider.ValueCollection = new String[] { type, email, securityProvider.RCVEncPwd(OldPassword),
														securityProvider.RCVEncPwd(newPassword)
													};
			provider.ReturnValueParameter = "@ReturnValue";
			provider.ExecuteNonQuery();
			success = provider.ReturnValue == 1;
			provider.CloseConnection();
		}
		catch (Exception ex)
		{
			errorMessage = ex.Message;
		}
		return success;
	}
	/// <summary>
	/// Convert.ToString turns a null or DBNull scalar into "", so the result is "" both when the
	/// procedure returns nothing and when the call throws; ErrorMessage tells the two apart.
	/// </summary>
	public string GetPassword(string email, string fullName, string dateOfBirth, string type)
	{
		errorMessage = "";
		string password = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPForgotPassword";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] { "@Type", "@Email", "@FullName", "@DateOfBirth" };
			provider.ValueCollection = new String[] { type, email, fullName, dateOfBirth };
			password = Convert.ToString(provider.ExecuteScalar());
			provider.CloseConnection();
		}
		catch (Exception ex)
		{
			errorMessage = ex.Message;
		}

		return password;
	}
	/// <summary>
	/// Same checks and status codes as LoginAuthentication, keyed by user name with no type. One
	/// case differs: if GetStrings returns an array whose first element is null, that array is kept
	/// and only its first element becomes "U". A null array is replaced by a new one-element array
	/// holding "U".
	/// </summary>
	public string[] AdminLogin(string userName, string password)
	{
		errorMessage = "";
		string[] data = null;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPAdminLogin";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] { "@UserName" };
			provider.ValueCollection = new String[] { userName };
			data = provider.GetStrings();
			provider.CloseConnection();
			if (data != null && data[0] != null)
			{
				SecurityProvider securityProvider = new SecurityProvider();
				if (data[0] == securityProvider.RCVEncPwd(password))
				{
					data[0] = "OK";
				}
				else data[0] = "P";
                
			}
			else { data = data ?? new string[1]; data[0] = "U"; }

		}
		catch (Exception ex)
		{
			errorMessage = ex.Message;
		}
		return data;
	}
	public string[] WindowsLoginAuthentication()
	{
		errorMessage = "";
		SqlServerProvider provider = null;
		string[] data = new string[1];
		try
		{
			provider = new SqlServerProvider(connectionString);
			data[0] = "OK";
		}

		catch (Exception ex)
		{
			data[0] = "U";
			errorMessage = ex.Message;
		}
		return data;
	}
	//JOB POSTING

	public bool AddNewOrUpdateJobPosting(
											string jobID,
											string recruiterID,
											string jobNo,
											string closeDate,
											string jobTitle,
											string summary,
											string categoryID,
											string industryID,
											string certificateID,
											string experienceLevel,
											string yearExperience,
											string workType,
											string contactEmail,
											string contactName,
											string contactTel,
											string jobQuantity,
											string rangeOfAge,
											string recruitmentType,
											bool showLogo,
											string minSalary,
											string maxSalary,
											string currency,
											bool negotiveSalary,
											bool showSalary,
											string provinceID,
											string workLocation,
											string jobSkill,
											string adv,
											bool applyOnline,
											string applyOnlineURL,
											string folderID,
											string templateID
										)
	{
		// Saves a job posting through SPSavePostJob and returns true when no exception occurs. The
		// names array and the values array follow a different order from the method signature but
		// match each other position by position, so any edit must change both.
		bool success = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPSavePostJob";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[]
			{
				"@JobID"
				,"RecruiterID"
				,"@JobTitle"
				,"@JobNo"
				,"@RequiredNumber"
				,"@FolderID"
				,"@JobSummary"
				,"@WorkingTypeID"
				,"@YearExperience"
				,"@RangeOfAge"
				,"@RecruitmentType"
				,"@JobSkill"
				,"@ExperienceLevelID"
				,"@SalaryFrom"
				,"@SalaryTo"
				,"@Currency"
				,"@ShowSalary"
				,"@SalaryNegotive"
				,"@ClosedDate"
				,"@CompanyLogo"
				,"@AdvName"
				,"@JobIndustryID"
				,"@JobCategoryID"
				,"@CertificateID"
				,"@WorkLocation"
				,"@ProvinceID"
				,"@TemplateID"
				,"@EnableApplyOnline"
				,"@OnlyApplyURL"
				,"@ContactEmail"
				,"@ContactPerson"
				,"@ContactTel"
			};
			// Argument-to-parameter pairings that the names hide: jobQuantity goes to
			// @RequiredNumber, workType to @WorkingTypeID, showLogo to @CompanyLogo, adv to
			// @AdvName, applyOnline to @EnableApplyOnline and contactName to @ContactPerson. The
			// four booleans are sent as "1" for true and "0" for false.
			provider.ValueCollection = new String[]
			{
				jobID
				,recruiterID
				,jobTitle
				,jobNo
				,jobQuantity
				,folderID
				,summary
				,workType
				,yearExperience
				,rangeOfAge
				,recruitmentType
				,jobSkill
				,experienceLevel
				,minSalary
				,maxSalary
				,currency
				,showSalary?"1":"0"
				,negotiveSalary?"1":"0"
				,closeDate
				,showLogo?"1":"0"
				,adv
				,industryID
				,categoryID
				,certificateID
				,workLocation
				,provinceID
				,templateID
				,applyOnline?"1":"0"
				,applyOnlineURL
				,contactEmail
				,contactName
				,contactTel
			};
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			success = true;
		}
		catch (Exception ex)
		{
			errorMessage = ex.Message;
		}
		
		return success;
	}
	/// <summary>
	/// Adds one to ViewedNo inside a single UPDATE, so concurrent views are not lost to a
	/// read-then-write. The method returns nothing; failures show only in ErrorMessage.
	/// </summary>
	public void IncreaseJobView(string jobID)
	{
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "Update tblRCJobPostings set ViewedNo = ViewedNo+1 where JobID=@JobID";
			provider.CommandType = CommandType.Text;
			provider.ParameterCollection = new String[] { "@JobID" };
			provider.ValueCollection = new String[] { jobID };
			provider.ExecuteNonQuery();
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;	
		}
	}
	public int SaveSalesPackage(string recruiterID,string contactName,string paymentBy,string paymentCurrency)
	{
		errorMessage = "";
		int salesPackageID = -1;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);			
			provider.CommandText = "SPSaveSalesPackage";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[]{"@RecruiterID","@ContactName","@PaymentBy","@PaymentCurrency"};
			provider.ValueCollection = new String[]{recruiterID,contactName,paymentBy,paymentCurrency};
			provider.ReturnValueParameter="@ReturnValue";
			provider.ExecuteNonQuery();
			provider.CloseConnection();
			salesPackageID = provider.ReturnValue;
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;			
		}	
		return salesPackageID;
	}
	/// <summary>
	/// Sends purchased job and view totals as strings to SPPurchaseJobs; true only when at least
	/// one row was affected.
	/// </summary>
	public bool UpdateJobViewBalance(string recruiterID,string jobs,string views)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPPurchaseJobs";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[]{"@RecruiterID","@TotalJobs","@TotalViews"};
			provider.ValueCollection = new String[]{recruiterID,jobs,views};
			success = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}		
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}
		return success;
	}


	/// <summary>
	/// This overload calls a different procedure, SPJobViewBalance, and passes a type string
	/// instead of totals. The same rows-affected rule decides the result.
	/// </summary>
	public bool UpdateJobViewBalance(string recruiterID, string type)
	{
		errorMessage = "";
		bool success = false;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPJobViewBalance";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] { "@RecruiterID", "@Type" };
			provider.ValueCollection = new String[] { recruiterID, type };
			success = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch (Exception ex)
		{
			errorMessage = ex.Message;
		}
		return success;
	}

	/// <summary>
	/// Returns 0 both when the procedure yields a null scalar and when the call throws, so a real
	/// quota of 0 is told apart from a failure only by ErrorMessage.
	/// </summary>
	public int GetViewQuota(string recruiterID)
	{
		errorMessage = "";
		int quota = 0;
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPViewQuota";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] { "@RecruiterID" };
			provider.ValueCollection = new String[] { recruiterID };
			quota = Convert.ToInt32(provider.ExecuteScalar());
			provider.CloseConnection();
		}
		catch (Exception ex)
		{
			errorMessage = ex.Message;
		}
		return quota;
	}


	//RESUME SEARCH

	public bool SaveResumeSearch(string recruiter,string keyword,string qualification
		,string category
		,string industry
		,string province
		,string workingLevel
		,string workingType
		,string gender
		,string available
		,string minAge
		,string maxAge)
	{
		// Forwards twelve search criteria to SPSaveResumeSearch in argument order; true only when
		// a row was affected.
		bool success = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPSaveResumeSearch";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[]
				{
					"@RecruiterID"
					,"@Keyword"
					,"@Qualification"
					,"@Category"
					,"@Industry"
					,"@Province"
					,"@WorkingLevel"
					,"@WorkingType"
					,"@Gender"
					,"@Available"
					,"@MinAge"
					,"@MaxAge"
				};
			provider.ValueCollection = new String[]
				{
					recruiter
					,keyword
					,qualification
					,category
					,industry
					,province
					,workingLevel
					,workingType
					,gender
					,available
					,minAge
					,maxAge
				};
			success = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}
		return success;
	}
	public bool SaveContactCandidate(string recruiter,string jobid,string resumeid,string name,string subject,string body)
	{
		// Records a recruiter's message to a candidate, tied to a job and resume, through
		// SPSaveContactByRecruiters; true only when a row was affected.
		bool success = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPSaveContactByRecruiters";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[]
				{
					"@RecruiterID"
					,"@JobID"
					,"@ResumeID"
					,"@Name"
					,"@Subject"
					,"@Body"
				};
			provider.ValueCollection = new String[]
				{
					recruiter
					,jobid
					,resumeid
					,name
					,subject
					,body
				};
			success = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}
		return success;
	}

	public bool SaveResponse(string recruiter,string responseID,string subject,string body,string signature)
	{
		// subject, body and signature go to the @Response-prefixed parameters of
		// SPSaveResponseLetter; true only when a row was affected.
		bool success = false;
		errorMessage = "";
		try
		{
			SqlServerProvider provider = new SqlServerProvider(connectionString);
			provider.CommandText = "SPSaveResponseLetter";
			provider.CommandType = CommandType.StoredProcedure;
			provider.ParameterCollection = new String[] {"@RecruiterID","@ResponseID","@ResponseSubject","@ResponseBody","@ResponseSignature"};
			provider.ValueCollection = new String[] {recruiter,responseID,subject,body,signature};
			success = provider.ExecuteNonQuery() > 0;
			provider.CloseConnection();
		}
		catch(Exception ex)
		{
			errorMessage = ex.Message;
		}
		return success;
	}
}
