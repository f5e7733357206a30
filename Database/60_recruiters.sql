-- The recruiters' side of RecruitVietnam (Site/ObvoVio.cs) whose pages are not in the project:
-- accounts and company, job postings and folders, applicants, sales packages and quotas, and the
-- job seekers' calls that no page makes (delete account, choose the active resume, block a company).
-- MariaDB SQL, loaded again at every start (CREATE OR REPLACE).
-- Parameters are named as ObvoVio.cs sends them. Where a parameter has the name of a column,
-- columns are always written with their table's alias (A.Email): an unqualified name is the parameter.
-- Values come as text: '' is "none" (NULL, or 0 for ids); dates as yyyy-mm-dd or MM/dd/yyyy.
USE ObvoVio;

DELIMITER //

-- A yes/no value as the pages send it ("1", "True", "on") to a flag.
CREATE OR REPLACE FUNCTION rcflag(x VARCHAR(10)) RETURNS TINYINT(1) DETERMINISTIC
  RETURN IF(TRIM(x) IN ('1', 'true', 'on', 'yes'), 1, 0) //

-- A date as text (yyyy-mm-dd, or MM/dd/yyyy as DateTime.ToString() writes it) to a DATETIME; '' is NULL.
-- Other text (or no such day: + INTERVAL 0 DAY makes 04/31 NULL) fails the call as SQL Server's conversion error does.
CREATE OR REPLACE FUNCTION rcdate(x VARCHAR(50)) RETURNS DATETIME DETERMINISTIC
BEGIN
  DECLARE d DATETIME DEFAULT IF(x LIKE '%/%', STR_TO_DATE(SUBSTRING_INDEX(TRIM(x), ' ', 1), '%m/%d/%Y'),
                                STR_TO_DATE(LEFT(TRIM(x), 10), '%Y-%m-%d')) + INTERVAL 0 DAY;
  IF d IS NULL AND TRIM(x) <> '' THEN
    SIGNAL SQLSTATE '22007' SET MESSAGE_TEXT = 'Conversion failed when converting date and/or time from character string.';
  END IF;
  RETURN d;
END //

-- ---------------------------------------------------------------------------------------------
-- Recruiter account and company
-- ---------------------------------------------------------------------------------------------

-- AddNewRCAccount (@UserID 0): ReturnValue = the new RecruiterID, or 0 when the e-mail is taken.
-- UpdateRCAccount (@UserID = RecruiterID): @Password '' keeps the password.
CREATE OR REPLACE PROCEDURE SPRCAccount(IN UserID INT, IN Email VARCHAR(150), IN Password VARCHAR(255),
  IN CompanyName VARCHAR(200), IN EnglishName VARCHAR(200), IN AccountType VARCHAR(10), IN Newsletter VARCHAR(10),
  IN ResumeAlert VARCHAR(10), IN Promotion VARCHAR(10), OUT ReturnValue INT)
BEGIN
  IF IFNULL(UserID, 0) = 0 THEN
    IF EXISTS (SELECT 1 FROM tblRCAccounts A WHERE A.Email = Email) THEN
      SET ReturnValue = 0;
    ELSE
      INSERT INTO tblRCAccounts (Email, Password, CompanyName, EnglishName, AccountType, Newsletter, ResumeAlert, Promotion)
      VALUES (Email, IFNULL(Password, ''), IFNULL(CompanyName, ''), NULLIF(EnglishName, ''),
              IFNULL(NULLIF(AccountType, ''), 1), rcflag(Newsletter), rcflag(ResumeAlert), rcflag(Promotion));
      SET ReturnValue = LAST_INSERT_ID();
    END IF;
  ELSE
    SET ReturnValue = UserID;
    UPDATE tblRCAccounts A
       SET A.Email = Email, A.Password = IF(IFNULL(Password, '') = '', A.Password, Password),
           A.CompanyName = IFNULL(CompanyName, ''), A.EnglishName = NULLIF(EnglishName, ''),
           A.AccountType = IFNULL(NULLIF(AccountType, ''), A.AccountType), A.Newsletter = rcflag(Newsletter),
           A.ResumeAlert = rcflag(ResumeAlert), A.Promotion = rcflag(Promotion)
     WHERE A.RecruiterID = UserID;
  END IF;
END //

-- UpdateCompany: the company's contact details (@Tel -> Phone).
CREATE OR REPLACE PROCEDURE SPRCCompany(IN RecruiterID INT, IN Contact VARCHAR(150), IN Address VARCHAR(255),
  IN ProvinceID VARCHAR(10), IN City VARCHAR(100), IN OpenDate VARCHAR(50), IN Tel VARCHAR(50), IN Fax VARCHAR(50),
  IN Country VARCHAR(100))
BEGIN
  UPDATE tblRCAccounts A
     SET A.Contact = NULLIF(Contact, ''), A.Address = NULLIF(Address, ''), A.ProvinceID = NULLIF(ProvinceID, ''),
         A.City = NULLIF(City, ''), A.OpenDate = rcdate(OpenDate), A.Phone = NULLIF(Tel, ''), A.Fax = NULLIF(Fax, ''),
         A.Country = NULLIF(Country, '')
   WHERE A.RecruiterID = RecruiterID;
END //

-- ---------------------------------------------------------------------------------------------
-- Job postings and folders
-- ---------------------------------------------------------------------------------------------

-- AddNewOrUpdateJobPosting: @JobID 0 or '' posts a new job; otherwise changes that job of the recruiter.
CREATE OR REPLACE PROCEDURE SPSavePostJob(IN JobID VARCHAR(20), IN RecruiterID INT, IN JobTitle VARCHAR(200),
  IN JobNo VARCHAR(50), IN RequiredNumber VARCHAR(20), IN FolderID VARCHAR(20), IN JobSummary MEDIUMTEXT,
  IN WorkingTypeID VARCHAR(20), IN YearExperience VARCHAR(20), IN RangeOfAge VARCHAR(50), IN RecruitmentType VARCHAR(50),
  IN JobSkill MEDIUMTEXT, IN ExperienceLevelID VARCHAR(20), IN SalaryFrom VARCHAR(30), IN SalaryTo VARCHAR(30),
  IN Currency VARCHAR(10), IN ShowSalary VARCHAR(10), IN SalaryNegotive VARCHAR(10), IN ClosedDate VARCHAR(50),
  IN CompanyLogo VARCHAR(10), IN AdvName VARCHAR(200), IN JobIndustryID VARCHAR(20), IN JobCategoryID VARCHAR(20),
  IN CertificateID VARCHAR(20), IN WorkLocation VARCHAR(200), IN ProvinceID VARCHAR(20), IN TemplateID VARCHAR(20),
  IN EnableApplyOnline VARCHAR(10), IN OnlyApplyURL VARCHAR(255), IN ContactEmail VARCHAR(150),
  IN ContactPerson VARCHAR(150), IN ContactTel VARCHAR(50))
BEGIN
  IF IFNULL(NULLIF(JobID, ''), '0') = '0' THEN
    INSERT INTO tblRCJobPostings (RecruiterID, JobTitle, JobNo, RequiredNumber, FolderID, JobSummary, WorkingTypeID,
      YearExperience, RangeOfAge, RecruitmentType, JobSkill, ExperienceLevelID, SalaryFrom, SalaryTo, Currency, ShowSalary,
      SalaryNegotive, ClosedDate, CompanyLogo, AdvName, JobIndustryID, JobCategoryID, CertificateID, WorkLocation,
      ProvinceID, TemplateID, EnableApplyOnline, OnlyApplyURL, ContactEmail, ContactPerson, ContactTel)
    VALUES (RecruiterID, IFNULL(JobTitle, ''), NULLIF(JobNo, ''), NULLIF(RequiredNumber, ''), IFNULL(NULLIF(FolderID, ''), 0),
      JobSummary, NULLIF(WorkingTypeID, ''), IFNULL(NULLIF(YearExperience, ''), 0), NULLIF(RangeOfAge, ''),
      NULLIF(RecruitmentType, ''), JobSkill, NULLIF(ExperienceLevelID, ''), NULLIF(SalaryFrom, ''), NULLIF(SalaryTo, ''),
      NULLIF(Currency, ''), rcflag(ShowSalary), rcflag(SalaryNegotive), rcdate(ClosedDate), rcflag(CompanyLogo),
      NULLIF(AdvName, ''), NULLIF(JobIndustryID, ''), NULLIF(JobCategoryID, ''), NULLIF(CertificateID, ''),
      NULLIF(WorkLocation, ''), NULLIF(ProvinceID, ''), IFNULL(NULLIF(TemplateID, ''), 0), rcflag(EnableApplyOnline),
      NULLIF(OnlyApplyURL, ''), NULLIF(ContactEmail, ''), NULLIF(ContactPerson, ''), NULLIF(ContactTel, ''));
  ELSE
    UPDATE tblRCJobPostings J
       SET J.JobTitle = IFNULL(JobTitle, ''), J.JobNo = NULLIF(JobNo, ''), J.RequiredNumber = NULLIF(RequiredNumber, ''),
           J.FolderID = IFNULL(NULLIF(FolderID, ''), 0), J.JobSummary = JobSummary, J.WorkingTypeID = NULLIF(WorkingTypeID, ''),
           J.YearExperience = IFNULL(NULLIF(YearExperience, ''), 0), J.RangeOfAge = NULLIF(RangeOfAge, ''),
           J.RecruitmentType = NULLIF(RecruitmentType, ''), J.JobSkill = JobSkill,
           J.ExperienceLevelID = NULLIF(ExperienceLevelID, ''), J.SalaryFrom = NULLIF(SalaryFrom, ''),
           J.SalaryTo = NULLIF(SalaryTo, ''), J.Currency = NULLIF(Currency, ''), J.ShowSalary = rcflag(ShowSalary),
           J.SalaryNegotive = rcflag(SalaryNegotive), J.ClosedDate = rcdate(ClosedDate), J.CompanyLogo = rcflag(CompanyLogo),
           J.AdvName = NULLIF(AdvName, ''), J.JobIndustryID = NULLIF(JobIndustryID, ''),
           J.JobCategoryID = NULLIF(JobCategoryID, ''), J.CertificateID = NULLIF(CertificateID, ''),
           J.WorkLocation = NULLIF(WorkLocation, ''), J.ProvinceID = NULLIF(ProvinceID, ''),
           J.TemplateID = IFNULL(NULLIF(TemplateID, ''), 0), J.EnableApplyOnline = rcflag(EnableApplyOnline),
           J.OnlyApplyURL = NULLIF(OnlyApplyURL, ''), J.ContactEmail = NULLIF(ContactEmail, ''),
           J.ContactPerson = NULLIF(ContactPerson, ''), J.ContactTel = NULLIF(ContactTel, '')
     WHERE J.JobID = JobID AND J.RecruiterID = RecruiterID;
  END IF;
END //

-- SaveFolder: a new folder for the recruiter's job postings.
CREATE OR REPLACE PROCEDURE SPSaveFolder(IN RecruiterID INT, IN FolderName VARCHAR(200), IN FolderDescription TEXT,
  IN FolderManager VARCHAR(150))
BEGIN
  INSERT INTO tblRCFolders (RecruiterID, FolderName, FolderDescription, FolderManager)
  VALUES (RecruiterID, IFNULL(FolderName, ''), NULLIF(FolderDescription, ''), NULLIF(FolderManager, ''));
END //

-- ---------------------------------------------------------------------------------------------
-- Applicants
-- ---------------------------------------------------------------------------------------------

-- ChangeStatusOfResume: the status of an application to one of the recruiter's jobs
-- ('New', 'Waiting', 'Reject', 'Done'; the job seeker sees it on jobapplied.aspx).
CREATE OR REPLACE PROCEDURE SPChangeAppliedResume(IN RecruiterID INT, IN ResumeID INT, IN JobID INT, IN Status VARCHAR(20))
BEGIN
  UPDATE tblJSAppliedJobs P JOIN tblRCJobPostings J ON J.JobID = P.JobID
     SET P.Status = Status
   WHERE P.JobID = JobID AND P.ResumeID = ResumeID AND J.RecruiterID = RecruiterID;
END //

-- DeleteAppliedResume: removes an application to one of the recruiter's jobs.
CREATE OR REPLACE PROCEDURE SPDeleteAppliedResume(IN RecruiterID INT, IN ResumeID INT, IN JobID INT)
BEGIN
  DELETE P FROM tblJSAppliedJobs P JOIN tblRCJobPostings J ON J.JobID = P.JobID
   WHERE P.JobID = JobID AND P.ResumeID = ResumeID AND J.RecruiterID = RecruiterID;
END //

-- SaveResumes: the recruiter keeps a resume (again: the position is changed); the resume's
-- SavedNo (myaccount.aspx statistics) counts the recruiters that keep it.
CREATE OR REPLACE PROCEDURE SPSaveResumes(IN RecruiterID INT, IN ResumeID INT, IN JobPosition VARCHAR(200))
BEGIN
  IF NOT EXISTS (SELECT 1 FROM tblRCSavedResumes S WHERE S.RecruiterID = RecruiterID AND S.ResumeID = ResumeID) THEN
    UPDATE tblJSResumes R SET R.SavedNo = R.SavedNo + 1 WHERE R.ResumeID = ResumeID;
  END IF;
  INSERT INTO tblRCSavedResumes (RecruiterID, ResumeID, JobPosition)
  SELECT RecruiterID, R.ResumeID, NULLIF(JobPosition, '') FROM tblJSResumes R WHERE R.ResumeID = ResumeID
  ON DUPLICATE KEY UPDATE JobPosition = VALUES(JobPosition), SavedDate = NOW();
END //

-- SaveContactCandidate: a recruiter's message to the owner of a resume about a job (@JobID '' or 0: none);
-- the job seeker reads it on recruiters.aspx; the resume's ContactedNo counts it.
CREATE OR REPLACE PROCEDURE SPSaveContactByRecruiters(IN RecruiterID INT, IN JobID VARCHAR(20), IN ResumeID INT,
  IN Name VARCHAR(200), IN Subject VARCHAR(255), IN Body MEDIUMTEXT)
BEGIN
  UPDATE tblJSResumes R SET R.ContactedNo = R.ContactedNo + 1 WHERE R.ResumeID = ResumeID;
  INSERT INTO tblContactByRecruiters (RecruiterID, JobID, ResumeID, Name, Subject, Body)
  SELECT RecruiterID, IFNULL(NULLIF(JobID, ''), 0), R.ResumeID, NULLIF(Name, ''), NULLIF(Subject, ''), Body
    FROM tblJSResumes R WHERE R.ResumeID = ResumeID;
END //

-- SaveResponse: a reply letter of the recruiter; @ResponseID 0 or '' writes a new one.
CREATE OR REPLACE PROCEDURE SPSaveResponseLetter(IN RecruiterID INT, IN ResponseID VARCHAR(20),
  IN ResponseSubject VARCHAR(255), IN ResponseBody MEDIUMTEXT, IN ResponseSignature TEXT)
BEGIN
  IF IFNULL(NULLIF(ResponseID, ''), '0') = '0' THEN
    INSERT INTO tblRCResponseLetters (RecruiterID, ResponseSubject, ResponseBody, ResponseSignature)
    VALUES (RecruiterID, ResponseSubject, ResponseBody, ResponseSignature);
  ELSE
    UPDATE tblRCResponseLetters L
       SET L.ResponseSubject = ResponseSubject, L.ResponseBody = ResponseBody, L.ResponseSignature = ResponseSignature
     WHERE L.ResponseID = ResponseID AND L.RecruiterID = RecruiterID;
  END IF;
END //

-- SaveResumeSearch: a recruiter's resume search, kept to run again ('' = any).
CREATE OR REPLACE PROCEDURE SPSaveResumeSearch(IN RecruiterID INT, IN Keyword VARCHAR(200), IN Qualification VARCHAR(20),
  IN Category VARCHAR(20), IN Industry VARCHAR(20), IN Province VARCHAR(20), IN WorkingLevel VARCHAR(20),
  IN WorkingType VARCHAR(20), IN Gender VARCHAR(20), IN Available VARCHAR(20), IN MinAge VARCHAR(20), IN MaxAge VARCHAR(20))
BEGIN
  INSERT INTO tblRCResumeSearchs (RecruiterID, Keyword, Qualification, Category, Industry, Province, WorkingLevel,
    WorkingType, Gender, Available, MinAge, MaxAge)
  VALUES (RecruiterID, NULLIF(Keyword, ''), IFNULL(NULLIF(Qualification, ''), 0), IFNULL(NULLIF(Category, ''), 0),
    IFNULL(NULLIF(Industry, ''), 0), IFNULL(NULLIF(Province, ''), 0), IFNULL(NULLIF(WorkingLevel, ''), 0),
    IFNULL(NULLIF(WorkingType, ''), 0), IFNULL(NULLIF(Gender, ''), -1), IFNULL(NULLIF(Available, ''), 0),
    IFNULL(NULLIF(MinAge, ''), 0), IFNULL(NULLIF(MaxAge, ''), 0));
END //

-- ---------------------------------------------------------------------------------------------
-- Sales packages and quotas (TotalJobs / TotalViews on tblRCAccounts: job postings and resume views left)
-- ---------------------------------------------------------------------------------------------

-- SaveSalesPackage: a new order of the recruiter, unpaid; ReturnValue = SalesPackageID, 0 for no such recruiter.
CREATE OR REPLACE PROCEDURE SPSaveSalesPackage(IN RecruiterID INT, IN ContactName VARCHAR(150), IN PaymentBy VARCHAR(50),
  IN PaymentCurrency VARCHAR(10), OUT ReturnValue INT)
BEGIN
  INSERT INTO tblSalesPackage (RecruiterID, ContactName, PaymentBy, PaymentCurrency)
  SELECT A.RecruiterID, NULLIF(ContactName, ''), NULLIF(PaymentBy, ''), NULLIF(PaymentCurrency, '')
    FROM tblRCAccounts A WHERE A.RecruiterID = RecruiterID;
  SET ReturnValue = IF(ROW_COUNT() > 0, LAST_INSERT_ID(), 0);
END //

-- UpdateJobViewBalance(recruiter, jobs, views): adds bought job postings and resume views.
CREATE OR REPLACE PROCEDURE SPPurchaseJobs(IN RecruiterID INT, IN TotalJobs VARCHAR(20), IN TotalViews VARCHAR(20))
BEGIN
  UPDATE tblRCAccounts A
     SET A.TotalJobs = A.TotalJobs + IFNULL(NULLIF(TotalJobs, ''), 0),
         A.TotalViews = A.TotalViews + IFNULL(NULLIF(TotalViews, ''), 0)
   WHERE A.RecruiterID = RecruiterID;
END //

-- UpdateJobViewBalance(recruiter, type): uses one job posting (@Type 0) or one resume view (@Type 1),
-- as tblSalesPackageDetails.ItemType names them; nothing when none is left.
CREATE OR REPLACE PROCEDURE SPJobViewBalance(IN RecruiterID INT, IN Type VARCHAR(10))
BEGIN
  IF Type = '0' THEN
    UPDATE tblRCAccounts A SET A.TotalJobs = A.TotalJobs - 1 WHERE A.RecruiterID = RecruiterID AND A.TotalJobs > 0;
  ELSEIF Type = '1' THEN
    UPDATE tblRCAccounts A SET A.TotalViews = A.TotalViews - 1 WHERE A.RecruiterID = RecruiterID AND A.TotalViews > 0;
  END IF;
END //

-- GetViewQuota: the resume views the recruiter has left.
CREATE OR REPLACE PROCEDURE SPViewQuota(IN RecruiterID INT)
BEGIN
  SELECT A.TotalViews FROM tblRCAccounts A WHERE A.RecruiterID = RecruiterID;
END //

-- ---------------------------------------------------------------------------------------------
-- Job seekers' calls that no page makes
-- ---------------------------------------------------------------------------------------------

-- DeleteJSAccount: the account and everything of it.
CREATE OR REPLACE PROCEDURE SPDeleteJSAccount(IN UserID INT)
BEGIN
  DELETE D FROM tblJSResumeDetails D JOIN tblJSResumes R ON R.ResumeID = D.ResumeID WHERE R.UserID = UserID;
  DELETE P FROM tblJSAppliedJobs P JOIN tblJSResumes R ON R.ResumeID = P.ResumeID WHERE R.UserID = UserID;
  DELETE C FROM tblContactByRecruiters C JOIN tblJSResumes R ON R.ResumeID = C.ResumeID WHERE R.UserID = UserID;
  DELETE S FROM tblRCSavedResumes S JOIN tblJSResumes R ON R.ResumeID = S.ResumeID WHERE R.UserID = UserID;
  DELETE R FROM tblJSResumes R WHERE R.UserID = UserID;
  DELETE T FROM tblJSEducations T WHERE T.UserID = UserID;
  DELETE T FROM tblJSExperiences T WHERE T.UserID = UserID;
  DELETE T FROM tblJSSkills T WHERE T.UserID = UserID;
  DELETE T FROM tblJSOthers T WHERE T.UserID = UserID;
  DELETE T FROM tblJSCoverLetters T WHERE T.UserID = UserID;
  DELETE T FROM tblJSJobAlerts T WHERE T.UserID = UserID;
  DELETE T FROM tblJSSavedSearchs T WHERE T.UserID = UserID;
  DELETE T FROM tblJSSavedJobs T WHERE T.UserID = UserID;
  DELETE T FROM tblJSBlockSearchs T WHERE T.UserID = UserID;
  DELETE A FROM tblJSAccounts A WHERE A.UserID = UserID;
END //

-- ChooseActivateResume: one of the user's resumes becomes the active one (tblJSAccounts.ResumeID,
-- which SPLogin returns and myaccount.aspx shows).
CREATE OR REPLACE PROCEDURE SPJSChooseResume(IN UserID INT, IN ResumeID INT)
BEGIN
  UPDATE tblJSAccounts A JOIN tblJSResumes R ON R.UserID = A.UserID AND R.ResumeID = ResumeID
     SET A.ResumeID = R.ResumeID
   WHERE A.UserID = UserID;
END //

-- SaveBlockSearch: hides the user's resumes from a company (listed on BlockSearchs.aspx); once a company.
CREATE OR REPLACE PROCEDURE SPSaveBlockSearch(IN UserID INT, IN RecruiterID INT)
BEGIN
  INSERT INTO tblJSBlockSearchs (UserID, RecruiterID)
  SELECT UserID, A.RecruiterID FROM tblRCAccounts A
   WHERE A.RecruiterID = RecruiterID
     AND NOT EXISTS (SELECT 1 FROM tblJSBlockSearchs B WHERE B.UserID = UserID AND B.RecruiterID = RecruiterID);
END //

DELIMITER ;
