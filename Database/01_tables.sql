-- The tables of the database ObvoVio (MariaDB SQL), with their lookup rows.
-- Loaded after 00_database.sql at every start: every statement here can run again
-- (CREATE TABLE IF NOT EXISTS, INSERT IGNORE with fixed ids).
-- Column names are spelled as the C# code spells them (parameter names of the SP* calls,
-- DataRow["..."] reads, SQL text); where pages read a table with "select *" by position
-- (dr[0], dr[1], ...), the column order below is the order those pages expect.
-- Flags are TINYINT(1) (they reach the pages as bit: "True"/"False").
USE ObvoVio;

-- ---------------------------------------------------------------------------------------
-- Lookup tables
-- ---------------------------------------------------------------------------------------

-- Provinces and cities. Area: 0 = North (down to Thua Thien Hue), 1 = South (Da Nang and
-- below); SPJobByProvince(@Area) lists one half, location.aspx shows the matching map.
CREATE TABLE IF NOT EXISTS tblProvinces (
  ProvinceID   INT NOT NULL AUTO_INCREMENT,
  ProvinceName VARCHAR(100) NOT NULL,
  Area         INT NOT NULL DEFAULT 0,
  PRIMARY KEY (ProvinceID)
);

CREATE TABLE IF NOT EXISTS tblJobCategories (
  JobCategoryID   INT NOT NULL AUTO_INCREMENT,
  JobCategoryName VARCHAR(100) NOT NULL,
  PRIMARY KEY (JobCategoryID)
);

CREATE TABLE IF NOT EXISTS tblJobIndustries (
  JobIndustryID   INT NOT NULL AUTO_INCREMENT,
  JobIndustryName VARCHAR(100) NOT NULL,
  PRIMARY KEY (JobIndustryID)
);

-- Ethnic groups (personal information of a job seeker).
CREATE TABLE IF NOT EXISTS tblRaces (
  RaceID   INT NOT NULL AUTO_INCREMENT,
  RaceName VARCHAR(100) NOT NULL,
  PRIMARY KEY (RaceID)
);

-- Qualification levels: education certificate, a resume's highest qualification,
-- a job's required certificate, resume alerts.
CREATE TABLE IF NOT EXISTS tblJSCertificates (
  CertificateID   INT NOT NULL AUTO_INCREMENT,
  CertificateName VARCHAR(100) NOT NULL,
  PRIMARY KEY (CertificateID)
);

-- Working types (full-time, part-time, ...): tblRCJobPostings.WorkingTypeID,
-- tblJSResumeDetails.WorkType; SPPreviewResume shows WorkingTypeName.
CREATE TABLE IF NOT EXISTS tblWorkingTypes (
  WorkingTypeID   INT NOT NULL AUTO_INCREMENT,
  WorkingTypeName VARCHAR(100) NOT NULL,
  PRIMARY KEY (WorkingTypeID)
);

-- Experience levels: tblRCJobPostings.ExperienceLevelID, tblJSResumeDetails.ExperienceLevel.
CREATE TABLE IF NOT EXISTS tblExperienceLevels (
  ExperienceLevelID   INT NOT NULL AUTO_INCREMENT,
  ExperienceLevelName VARCHAR(100) NOT NULL,
  PRIMARY KEY (ExperienceLevelID)
);

-- ---------------------------------------------------------------------------------------
-- Site
-- ---------------------------------------------------------------------------------------

-- Hit counters: the row Name='Site' holds the site counter (global.asax reads it at start,
-- writes it at end); other rows, one per page name, are counted by WritePageHitCounterToDatabase.
CREATE TABLE IF NOT EXISTS tblHitCounter (
  Name       VARCHAR(100) NOT NULL,
  HitCounter INT NOT NULL DEFAULT 0,
  Type       INT NOT NULL DEFAULT 0,
  LastUpdate DATETIME NULL,
  PRIMARY KEY (Name)
);

-- Administrators of the Management area (SPAdminLogin @UserName returns Password, FullName).
-- Password as SecurityProvider.RCVEncPwd stores it.
CREATE TABLE IF NOT EXISTS tblAdministrators (
  AdminID     INT NOT NULL AUTO_INCREMENT,
  UserName    VARCHAR(50) NOT NULL,
  Password    VARCHAR(255) NOT NULL,
  FullName    VARCHAR(100) NOT NULL DEFAULT '',
  Email       VARCHAR(150) NULL,
  Activate    TINYINT(1) NOT NULL DEFAULT 1,
  CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (AdminID),
  UNIQUE KEY UK_tblAdministrators_UserName (UserName)
);

-- Mails waiting to be sent by AlertMail "B" (SPGetBulkEmails); sent rows are deleted.
-- EmailType: 0 forgot password, 1 new job seeker, 2 new recruiter, 3 send to friend.
CREATE TABLE IF NOT EXISTS tblEmails (
  EmailID     INT NOT NULL AUTO_INCREMENT,
  ToAddress   VARCHAR(150) NOT NULL,
  Subject     VARCHAR(255) NOT NULL DEFAULT '',
  EmailType   INT NOT NULL DEFAULT 0,
  FullName    VARCHAR(200) NULL,
  Password    VARCHAR(255) NULL,
  CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (EmailID)
);

-- ---------------------------------------------------------------------------------------
-- Job seekers
-- ---------------------------------------------------------------------------------------

-- Job seeker accounts, with their personal information (SPJSPersonal updates it;
-- vwJSPersonalInfo reads it). ResumeID = the active resume, CoverLetterID = the default
-- cover letter (SPLogin returns them as the session's jsresume / jscoverletter; 0 = none).
-- UserID must stay the first column (Management/JobSeekerAccount reads it from row 0).
CREATE TABLE IF NOT EXISTS tblJSAccounts (
  UserID        INT NOT NULL AUTO_INCREMENT,
  Email         VARCHAR(150) NOT NULL,
  Password      VARCHAR(255) NOT NULL DEFAULT '',
  FirstName     VARCHAR(100) NOT NULL DEFAULT '',
  LastName      VARCHAR(100) NOT NULL DEFAULT '',
  Newsletter    TINYINT(1) NOT NULL DEFAULT 0,
  JobAlert      TINYINT(1) NOT NULL DEFAULT 0,
  CompanyInfo   TINYINT(1) NOT NULL DEFAULT 0,
  Activate      TINYINT(1) NOT NULL DEFAULT 1,
  ResumeID      INT NOT NULL DEFAULT 0,
  CoverLetterID INT NOT NULL DEFAULT 0,
  -- personal information
  Address       VARCHAR(255) NULL,            -- permanent address (@Address)
  Resident      VARCHAR(255) NULL,            -- resident address
  City          VARCHAR(100) NULL,
  DOB           DATETIME NULL,
  Gender        TINYINT(1) NULL,
  MaritalStatus INT NULL,
  Country       VARCHAR(100) NULL DEFAULT 'Vietnam',
  ProvinceID    INT NULL,
  RaceID        INT NULL,
  Telephone     VARCHAR(50) NULL,             -- SPJSPersonal @Tel
  Mobile        VARCHAR(50) NULL,
  CreatedDate   DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UpdatedDate   DATETIME NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  LastLogin     DATETIME NULL,
  PRIMARY KEY (UserID),
  UNIQUE KEY UK_tblJSAccounts_Email (Email)
);

-- Resumes (at most 5 a user, the pages check). Column order: resume.aspx reads
-- SPViewResume's row by position 0..11 as below.
-- Viewable: 0 employers and staffing firms, 1 employers, 2 staffing firms.
-- ViewedNo/SavedNo/ContactedNo: statistics shown on myaccount.aspx (vwActivateResume),
-- set back to 0 by SPResetResume.
CREATE TABLE IF NOT EXISTS tblJSResumes (
  ResumeID             INT NOT NULL AUTO_INCREMENT,
  UserID               INT NOT NULL,
  ResumeTitle          VARCHAR(200) NOT NULL DEFAULT '',
  ContactEmail         VARCHAR(150) NULL,
  Objective            TEXT NULL,
  Skills               TEXT NULL,
  ExperienceYear       INT NULL,
  HighestQualification INT NULL,              -- tblJSCertificates.CertificateID
  CurrentCompany       VARCHAR(200) NULL,
  Viewable             INT NOT NULL DEFAULT 0,
  Confidental          TINYINT(1) NOT NULL DEFAULT 0,   -- spelled as SPJSResume's @Confidental
  TemplateResume       INT NOT NULL DEFAULT 1,
  Activate             TINYINT(1) NOT NULL DEFAULT 1,
  ViewedNo             INT NOT NULL DEFAULT 0,
  SavedNo              INT NOT NULL DEFAULT 0,
  ContactedNo          INT NOT NULL DEFAULT 0,
  CreatedDate          DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UpdatedDate          DATETIME NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (ResumeID),
  KEY IX_tblJSResumes_UserID (UserID)
);

-- Desired job of a resume (one row a resume, SPJSResumeDetail). Column order:
-- resumedetails.aspx reads SPViewResumeDetails by position 1..14 as below.
-- Available: when the job seeker can start, 1 = within 1 month .. 7 = after 6 months.
CREATE TABLE IF NOT EXISTS tblJSResumeDetails (
  ResumeID        INT NOT NULL,
  JobPosition     VARCHAR(200) NULL,
  JobCategoryID   INT NULL,
  JobIndustryID   INT NULL,
  ProvinceID      INT NULL,
  City            VARCHAR(100) NULL,
  SalaryFrom      DECIMAL(18,2) NULL,
  SalaryTo        DECIMAL(18,2) NULL,
  Currency        VARCHAR(10) NULL,
  SalaryNegotive  TINYINT(1) NOT NULL DEFAULT 0,
  Relocate        TINYINT(1) NOT NULL DEFAULT 0,
  WorkType        INT NULL,                  -- tblWorkingTypes.WorkingTypeID
  ExperienceLevel INT NULL,                  -- tblExperienceLevels.ExperienceLevelID
  Available       INT NULL,
  Description     TEXT NULL,
  CreatedDate     DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UpdatedDate     DATETIME NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (ResumeID)
);

-- Education (education.aspx reads "select *" by position 0..10 as below).
CREATE TABLE IF NOT EXISTS tblJSEducations (
  EducationID   INT NOT NULL AUTO_INCREMENT,
  UserID        INT NOT NULL,
  School        VARCHAR(200) NULL,
  Country       VARCHAR(100) NULL,
  Faculty       VARCHAR(200) NULL,
  CertificateID INT NULL,                    -- SPJSEducation @Certificate
  Major         VARCHAR(200) NULL,
  Mode          VARCHAR(50) NULL,            -- training mode (full-time, in-service, ...)
  FromMonthYear VARCHAR(20) NULL,
  ToMonthYear   VARCHAR(20) NULL,
  Description   TEXT NULL,
  PRIMARY KEY (EducationID),
  KEY IX_tblJSEducations_UserID (UserID)
);

-- Working experience (experience.aspx reads "select *" by position 0..12 as below,
-- Nationality by name; SPJSExperience's @Country goes to Nationality).
CREATE TABLE IF NOT EXISTS tblJSExperiences (
  ExperienceID  INT NOT NULL AUTO_INCREMENT,
  UserID        INT NOT NULL,
  Company       VARCHAR(200) NULL,
  Address       VARCHAR(255) NULL,
  ProvinceID    INT NULL,
  Nationality   VARCHAR(100) NULL,
  JobCategoryID INT NULL,
  JobPosition   VARCHAR(200) NULL,
  FromMonthYear VARCHAR(20) NULL,
  ToMonthYear   VARCHAR(20) NULL,
  Salary        DECIMAL(18,2) NULL,
  JobSummary    TEXT NULL,
  Description   TEXT NULL,
  PRIMARY KEY (ExperienceID),
  KEY IX_tblJSExperiences_UserID (UserID)
);

-- Skills, one row a user (skills.aspx reads "select *" by position 0..10 as below).
CREATE TABLE IF NOT EXISTS tblJSSkills (
  SkillID     INT NOT NULL AUTO_INCREMENT,
  UserID      INT NOT NULL,
  Speed       VARCHAR(100) NULL,             -- typing speed
  Software    TEXT NULL,
  VNSpeaking  VARCHAR(20) NULL,
  VNReading   VARCHAR(20) NULL,
  VNListening VARCHAR(20) NULL,
  ENSpeaking  VARCHAR(20) NULL,
  ENReading   VARCHAR(20) NULL,
  ENListening VARCHAR(20) NULL,
  Description TEXT NULL,
  PRIMARY KEY (SkillID),
  KEY IX_tblJSSkills_UserID (UserID)
);

-- Other information, one row a user (other.aspx reads "select *" by position 1..5).
CREATE TABLE IF NOT EXISTS tblJSOthers (
  UserID    INT NOT NULL,
  Strength  TEXT NULL,
  Weekness  TEXT NULL,
  Hobbies   TEXT NULL,
  Family    TEXT NULL,
  Reference TEXT NULL,
  PRIMARY KEY (UserID)
);

-- Cover letters (coverletter.aspx reads "select *" by position: 0 LetterID, 2 Subject, 3 Body).
CREATE TABLE IF NOT EXISTS tblJSCoverLetters (
  LetterID    INT NOT NULL AUTO_INCREMENT,
  UserID      INT NOT NULL,
  Subject     VARCHAR(255) NOT NULL DEFAULT '',
  Body        MEDIUMTEXT NULL,
  CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UpdatedDate DATETIME NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (LetterID),
  KEY IX_tblJSCoverLetters_UserID (UserID)
);

-- Job alerts of job seekers, mailed by AlertMail "J" (jobalert.aspx reads "select *" by
-- position 0..7 as below). SPSaveJobAlert: @JobCategory -> JobCategoryID,
-- @JobIndustry -> JobIndustryID. Schedule: the value AlertMail gets as its 2nd argument.
CREATE TABLE IF NOT EXISTS tblJSJobAlerts (
  AlertID       INT NOT NULL AUTO_INCREMENT,
  UserID        INT NOT NULL,
  KeyWord       VARCHAR(200) NULL,
  CityName      VARCHAR(100) NULL,
  JobCategoryID INT NOT NULL DEFAULT 0,      -- 0 = any
  JobIndustryID INT NOT NULL DEFAULT 0,      -- 0 = any
  Email         VARCHAR(150) NULL,
  Schedule      VARCHAR(20) NULL,
  Activate      TINYINT(1) NOT NULL DEFAULT 1,
  CreatedDate   DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  LastSent      DATETIME NULL,
  PRIMARY KEY (AlertID),
  KEY IX_tblJSJobAlerts_UserID (UserID)
);

-- Saved job searches (SPSaveSearch / SPViewSavedSearch / SPDeleteSavedSearch).
-- @WorkLocation is the city text; @JobCategory -> JobCategoryID, @JobIndustry -> JobIndustryID.
CREATE TABLE IF NOT EXISTS tblJSSavedSearchs (
  SearchID      INT NOT NULL AUTO_INCREMENT,
  UserID        INT NOT NULL,
  KeyWord       VARCHAR(200) NULL,
  WorkLocation  VARCHAR(100) NULL,
  JobCategoryID INT NOT NULL DEFAULT 0,
  JobIndustryID INT NOT NULL DEFAULT 0,
  ProvinceID    INT NOT NULL DEFAULT 0,      -- jobresult.aspx re-runs a saved search with a province (0 = any)
  SavedDate     DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (SearchID),
  KEY IX_tblJSSavedSearchs_UserID (UserID)
);

-- Jobs saved by job seekers (SPSaveJob / SPViewSavedJob / SPDeleteSavedJob).
CREATE TABLE IF NOT EXISTS tblJSSavedJobs (
  UserID    INT NOT NULL,
  JobID     INT NOT NULL,
  SavedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (UserID, JobID)
);

-- Companies a job seeker hides his resumes from (blocksearch.aspx inserts (UserID, RecruiterID)).
CREATE TABLE IF NOT EXISTS tblJSBlockSearchs (
  BlockSearchID INT NOT NULL AUTO_INCREMENT,
  UserID        INT NOT NULL,
  RecruiterID   INT NOT NULL,
  CreatedDate   DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (BlockSearchID),
  KEY IX_tblJSBlockSearchs_UserID (UserID)
);

-- Applications (SPApplyJob). Status is the text the pages compare:
-- 'New', 'Waiting', 'Reject', ... (SPChangeAppliedResume @Status sets it).
CREATE TABLE IF NOT EXISTS tblJSAppliedJobs (
  JobID         INT NOT NULL,
  ResumeID      INT NOT NULL,
  CoverLetterID INT NOT NULL DEFAULT 0,
  Status        VARCHAR(20) NOT NULL DEFAULT 'New',
  AppliedDate   DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UpdatedDate   DATETIME NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (JobID, ResumeID),
  KEY IX_tblJSAppliedJobs_ResumeID (ResumeID)
);

-- ---------------------------------------------------------------------------------------
-- Recruiters
-- ---------------------------------------------------------------------------------------

-- Recruiter (company) accounts. RecruiterID must stay the first column
-- (Management/RecruiterAccount reads it from row 0). Management/JobDetails joins it with
-- tblRCJobPostings and names CompanyName, Address, Phone and JobID unqualified: those four
-- must stay in one of the two tables only.
-- AccountType: 1 employer, 2 staffing firm. SPRCCompany: @Contact -> Contact, @Tel -> Phone.
-- Introduction: the company text shown above a job (SPViewJobDetails column 0).
-- TotalJobs / TotalViews: job postings and resume views left to use
-- (SPPurchaseJobs adds, SPJobViewBalance takes one, SPViewQuota reads).
CREATE TABLE IF NOT EXISTS tblRCAccounts (
  RecruiterID  INT NOT NULL AUTO_INCREMENT,
  Email        VARCHAR(150) NOT NULL,
  Password     VARCHAR(255) NOT NULL DEFAULT '',
  CompanyName  VARCHAR(200) NOT NULL DEFAULT '',
  EnglishName  VARCHAR(200) NULL,
  AccountType  INT NOT NULL DEFAULT 1,
  Contact      VARCHAR(150) NULL,
  Address      VARCHAR(255) NULL,
  ProvinceID   INT NULL,
  City         VARCHAR(100) NULL,
  Country      VARCHAR(100) NULL,
  Phone        VARCHAR(50) NULL,
  Fax          VARCHAR(50) NULL,
  OpenDate     DATETIME NULL,
  Introduction TEXT NULL,
  Logo         TINYINT(1) NOT NULL DEFAULT 0,
  Newsletter   TINYINT(1) NOT NULL DEFAULT 0,
  ResumeAlert  TINYINT(1) NOT NULL DEFAULT 0,
  Promotion    TINYINT(1) NOT NULL DEFAULT 0,
  TotalJobs    INT NOT NULL DEFAULT 0,
  TotalViews   INT NOT NULL DEFAULT 0,
  Activate     TINYINT(1) NOT NULL DEFAULT 1,
  CreatedDate  DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UpdatedDate  DATETIME NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  LastLogin    DATETIME NULL,
  PRIMARY KEY (RecruiterID),
  UNIQUE KEY UK_tblRCAccounts_Email (Email)
);

-- Job postings (SPSavePostJob, SPInsertFromExcel). ViewedNo is raised by IncreaseJobView.
-- A job is open while Activate = 1 and ClosedDate is not past.
-- SPInsertFromExcel's @JobSkills goes to JobSkill.
CREATE TABLE IF NOT EXISTS tblRCJobPostings (
  JobID             INT NOT NULL AUTO_INCREMENT,
  RecruiterID       INT NOT NULL,
  JobTitle          VARCHAR(200) NOT NULL DEFAULT '',
  JobNo             VARCHAR(50) NULL,
  RequiredNumber    INT NULL,
  FolderID          INT NOT NULL DEFAULT 0,
  JobSummary        MEDIUMTEXT NULL,
  WorkingTypeID     INT NULL,
  YearExperience    INT NOT NULL DEFAULT 0,
  RangeOfAge        VARCHAR(50) NULL,
  RecruitmentType   VARCHAR(50) NULL,
  JobSkill          MEDIUMTEXT NULL,
  ExperienceLevelID INT NULL,
  SalaryFrom        DECIMAL(18,2) NULL,
  SalaryTo          DECIMAL(18,2) NULL,
  Currency          VARCHAR(10) NULL,
  ShowSalary        TINYINT(1) NOT NULL DEFAULT 1,
  SalaryNegotive    TINYINT(1) NOT NULL DEFAULT 0,
  ClosedDate        DATETIME NULL,
  CompanyLogo       TINYINT(1) NOT NULL DEFAULT 0,   -- show the company's logo
  AdvName           VARCHAR(200) NULL,
  JobIndustryID     INT NULL,
  JobCategoryID     INT NULL,
  CertificateID     INT NULL,
  WorkLocation      VARCHAR(200) NULL,
  ProvinceID        INT NULL,
  TemplateID        INT NOT NULL DEFAULT 0,
  EnableApplyOnline TINYINT(1) NOT NULL DEFAULT 1,
  OnlyApplyURL      VARCHAR(255) NULL,
  ContactEmail      VARCHAR(150) NULL,
  ContactPerson     VARCHAR(150) NULL,
  ContactTel        VARCHAR(50) NULL,
  ViewedNo          INT NOT NULL DEFAULT 0,
  Activate          TINYINT(1) NOT NULL DEFAULT 1,
  PostedDate        DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UpdatedDate       DATETIME NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (JobID),
  KEY IX_tblRCJobPostings_RecruiterID (RecruiterID),
  KEY IX_tblRCJobPostings_JobCategoryID (JobCategoryID),
  KEY IX_tblRCJobPostings_JobIndustryID (JobIndustryID)
);

-- Folders that group a recruiter's job postings (SPSaveFolder).
CREATE TABLE IF NOT EXISTS tblRCFolders (
  FolderID          INT NOT NULL AUTO_INCREMENT,
  RecruiterID       INT NOT NULL,
  FolderName        VARCHAR(200) NOT NULL DEFAULT '',
  FolderDescription TEXT NULL,
  FolderManager     VARCHAR(150) NULL,
  CreatedDate       DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (FolderID),
  KEY IX_tblRCFolders_RecruiterID (RecruiterID)
);

-- Resumes kept by recruiters (SPSaveResumes).
CREATE TABLE IF NOT EXISTS tblRCSavedResumes (
  RecruiterID INT NOT NULL,
  ResumeID    INT NOT NULL,
  JobPosition VARCHAR(200) NULL,
  SavedDate   DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (RecruiterID, ResumeID)
);

-- Resume searches saved by recruiters (SPSaveResumeSearch; columns as its parameters).
CREATE TABLE IF NOT EXISTS tblRCResumeSearchs (
  SearchID      INT NOT NULL AUTO_INCREMENT,
  RecruiterID   INT NOT NULL,
  Keyword       VARCHAR(200) NULL,
  Qualification INT NOT NULL DEFAULT 0,      -- tblJSCertificates.CertificateID, 0 = any
  Category      INT NOT NULL DEFAULT 0,      -- JobCategoryID
  Industry      INT NOT NULL DEFAULT 0,      -- JobIndustryID
  Province      INT NOT NULL DEFAULT 0,      -- ProvinceID
  WorkingLevel  INT NOT NULL DEFAULT 0,      -- ExperienceLevelID
  WorkingType   INT NOT NULL DEFAULT 0,      -- WorkingTypeID
  Gender        INT NOT NULL DEFAULT -1,     -- -1 = any
  Available     INT NOT NULL DEFAULT 0,
  MinAge        INT NOT NULL DEFAULT 0,
  MaxAge        INT NOT NULL DEFAULT 0,
  SavedDate     DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (SearchID),
  KEY IX_tblRCResumeSearchs_RecruiterID (RecruiterID)
);

-- Resume alerts of recruiters, mailed by AlertMail "R".
CREATE TABLE IF NOT EXISTS tblResumeAlerts (
  AlertID       INT NOT NULL AUTO_INCREMENT,
  RecruiterID   INT NOT NULL,
  KeyWord       VARCHAR(200) NULL,
  CityName      VARCHAR(100) NULL,
  JobCategoryID INT NOT NULL DEFAULT 0,
  JobIndustryID INT NOT NULL DEFAULT 0,
  CertificateID INT NOT NULL DEFAULT 0,
  Email         VARCHAR(150) NULL,
  Schedule      VARCHAR(20) NULL,
  Activate      TINYINT(1) NOT NULL DEFAULT 1,
  CreatedDate   DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  LastSent      DATETIME NULL,
  PRIMARY KEY (AlertID),
  KEY IX_tblResumeAlerts_RecruiterID (RecruiterID)
);

-- Recruiters' messages to job seekers about a job (SPSaveContactByRecruiters; the job
-- seeker sees them in recruiters.aspx and may delete those whose Status is 'Done').
CREATE TABLE IF NOT EXISTS tblContactByRecruiters (
  ContactID   INT NOT NULL AUTO_INCREMENT,
  RecruiterID INT NOT NULL,
  JobID       INT NOT NULL DEFAULT 0,
  ResumeID    INT NOT NULL,
  Name        VARCHAR(200) NULL,
  Subject     VARCHAR(255) NULL,
  Body        MEDIUMTEXT NULL,
  Status      VARCHAR(20) NOT NULL DEFAULT 'New',
  ContactDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (ContactID),
  KEY IX_tblContactByRecruiters_ResumeID (ResumeID),
  KEY IX_tblContactByRecruiters_JobID (JobID)
);

-- Recruiters' reply letter templates (SPSaveResponseLetter; @ResponseID 0 = new).
CREATE TABLE IF NOT EXISTS tblRCResponseLetters (
  ResponseID        INT NOT NULL AUTO_INCREMENT,
  RecruiterID       INT NOT NULL,
  ResponseSubject   VARCHAR(255) NULL,
  ResponseBody      MEDIUMTEXT NULL,
  ResponseSignature TEXT NULL,
  CreatedDate       DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UpdatedDate       DATETIME NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (ResponseID),
  KEY IX_tblRCResponseLetters_RecruiterID (RecruiterID)
);

-- Orders of job postings / resume views (SPSaveSalesPackage returns the new SalesPackageID).
-- PaidStatus: 0 not paid, 1 paid (jobpurchases.aspx compares its text with "1", so it is
-- an INT, not a flag); the administrator sets it with PaidDate.
CREATE TABLE IF NOT EXISTS tblSalesPackage (
  SalesPackageID  INT NOT NULL AUTO_INCREMENT,
  RecruiterID     INT NOT NULL,
  ContactName     VARCHAR(150) NULL,
  PaymentBy       VARCHAR(50) NULL,
  PaymentCurrency VARCHAR(10) NULL,
  TotalAmount     DECIMAL(18,2) NOT NULL DEFAULT 0,
  OrderDate       DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PaidStatus      INT NOT NULL DEFAULT 0,
  PaidDate        DATETIME NULL,
  PRIMARY KEY (SalesPackageID),
  KEY IX_tblSalesPackage_RecruiterID (RecruiterID)
);

-- Lines of an order (jobpurchases.aspx shows one grid row per line, the order's own
-- columns only on its first line). ItemType: 0 job postings, 1 resume views.
CREATE TABLE IF NOT EXISTS tblSalesPackageDetails (
  DetailID       INT NOT NULL AUTO_INCREMENT,
  SalesPackageID INT NOT NULL,
  ItemType       INT NOT NULL DEFAULT 0,
  ItemName       VARCHAR(100) NULL,
  Quantity       INT NOT NULL DEFAULT 0,
  UnitPrice      DECIMAL(18,2) NOT NULL DEFAULT 0,
  Amount         DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (DetailID),
  KEY IX_tblSalesPackageDetails_SalesPackageID (SalesPackageID)
);

-- ---------------------------------------------------------------------------------------
-- Lookup rows
-- ---------------------------------------------------------------------------------------

INSERT IGNORE INTO tblProvinces (ProvinceID, ProvinceName, Area) VALUES
  (1, 'Ho Chi Minh City', 1),
  (2, 'Ha Noi', 0),
  (3, 'Da Nang', 1),
  (4, 'Hai Phong', 0),
  (5, 'Can Tho', 1),
  (6, 'An Giang', 1),
  (7, 'Ba Ria - Vung Tau', 1),
  (8, 'Bac Giang', 0),
  (9, 'Bac Kan', 0),
  (10, 'Bac Lieu', 1),
  (11, 'Bac Ninh', 0),
  (12, 'Ben Tre', 1),
  (13, 'Binh Dinh', 1),
  (14, 'Binh Duong', 1),
  (15, 'Binh Phuoc', 1),
  (16, 'Binh Thuan', 1),
  (17, 'Ca Mau', 1),
  (18, 'Cao Bang', 0),
  (19, 'Dak Lak', 1),
  (20, 'Dak Nong', 1),
  (21, 'Dien Bien', 0),
  (22, 'Dong Nai', 1),
  (23, 'Dong Thap', 1),
  (24, 'Gia Lai', 1),
  (25, 'Ha Giang', 0),
  (26, 'Ha Nam', 0),
  (27, 'Ha Tinh', 0),
  (28, 'Hai Duong', 0),
  (29, 'Hau Giang', 1),
  (30, 'Hoa Binh', 0),
  (31, 'Hung Yen', 0),
  (32, 'Khanh Hoa', 1),
  (33, 'Kien Giang', 1),
  (34, 'Kon Tum', 1),
  (35, 'Lai Chau', 0),
  (36, 'Lam Dong', 1),
  (37, 'Lang Son', 0),
  (38, 'Lao Cai', 0),
  (39, 'Long An', 1),
  (40, 'Nam Dinh', 0),
  (41, 'Nghe An', 0),
  (42, 'Ninh Binh', 0),
  (43, 'Ninh Thuan', 1),
  (44, 'Phu Tho', 0),
  (45, 'Phu Yen', 1),
  (46, 'Quang Binh', 0),
  (47, 'Quang Nam', 1),
  (48, 'Quang Ngai', 1),
  (49, 'Quang Ninh', 0),
  (50, 'Quang Tri', 0),
  (51, 'Soc Trang', 1),
  (52, 'Son La', 0),
  (53, 'Tay Ninh', 1),
  (54, 'Thai Binh', 0),
  (55, 'Thai Nguyen', 0),
  (56, 'Thanh Hoa', 0),
  (57, 'Thua Thien Hue', 0),
  (58, 'Tien Giang', 1),
  (59, 'Tra Vinh', 1),
  (60, 'Tuyen Quang', 0),
  (61, 'Vinh Long', 1),
  (62, 'Vinh Phuc', 0),
  (63, 'Yen Bai', 0);

INSERT IGNORE INTO tblJobCategories (JobCategoryID, JobCategoryName) VALUES
  (1, 'Accounting / Auditing'),
  (2, 'Administration / Clerical'),
  (3, 'Banking / Finance'),
  (4, 'Customer Service'),
  (5, 'Design / Creative Arts'),
  (6, 'Education / Training'),
  (7, 'Engineering'),
  (8, 'Health Care / Medical'),
  (9, 'Hospitality / Tourism'),
  (10, 'Human Resources'),
  (11, 'IT - Software'),
  (12, 'IT - Hardware / Networking'),
  (13, 'Legal'),
  (14, 'Logistics / Supply Chain'),
  (15, 'Management / Executive'),
  (16, 'Manufacturing / Production'),
  (17, 'Marketing / Public Relations'),
  (18, 'Purchasing / Import - Export'),
  (19, 'Sales / Business Development'),
  (20, 'Translation / Interpretation'),
  (21, 'Other');

INSERT IGNORE INTO tblJobIndustries (JobIndustryID, JobIndustryName) VALUES
  (1, 'Agriculture / Forestry / Fishery'),
  (2, 'Automotive'),
  (3, 'Banking / Financial Services'),
  (4, 'Construction / Real Estate'),
  (5, 'Consumer Goods / FMCG'),
  (6, 'Education'),
  (7, 'Electronics / Electrical'),
  (8, 'Energy / Oil and Gas'),
  (9, 'Garment / Textile / Footwear'),
  (10, 'Government / Non-profit'),
  (11, 'Healthcare / Pharmaceuticals'),
  (12, 'Hotel / Restaurant / Tourism'),
  (13, 'Information Technology'),
  (14, 'Insurance'),
  (15, 'Logistics / Transportation'),
  (16, 'Manufacturing'),
  (17, 'Media / Advertising'),
  (18, 'Retail / Wholesale'),
  (19, 'Telecommunications'),
  (20, 'Trading / Import - Export'),
  (21, 'Other');

INSERT IGNORE INTO tblRaces (RaceID, RaceName) VALUES
  (1, 'Kinh'),
  (2, 'Tay'),
  (3, 'Thai'),
  (4, 'Muong'),
  (5, 'Khmer'),
  (6, 'Hoa'),
  (7, 'Nung'),
  (8, 'Hmong'),
  (9, 'Dao'),
  (10, 'Gia Rai'),
  (11, 'E De'),
  (12, 'Ba Na'),
  (13, 'Cham'),
  (14, 'San Chay'),
  (15, 'Co Ho'),
  (16, 'Other');

INSERT IGNORE INTO tblJSCertificates (CertificateID, CertificateName) VALUES
  (1, 'High School'),
  (2, 'Vocational Certificate'),
  (3, 'College Diploma'),
  (4, 'Bachelor'),
  (5, 'Master'),
  (6, 'Doctorate'),
  (7, 'Other');

INSERT IGNORE INTO tblWorkingTypes (WorkingTypeID, WorkingTypeName) VALUES
  (1, 'Full-time'),
  (2, 'Part-time'),
  (3, 'Contract'),
  (4, 'Temporary'),
  (5, 'Internship'),
  (6, 'Freelance');

INSERT IGNORE INTO tblExperienceLevels (ExperienceLevelID, ExperienceLevelName) VALUES
  (1, 'Student / Internship'),
  (2, 'Entry Level / New Graduate'),
  (3, 'Experienced (non-manager)'),
  (4, 'Team Leader / Supervisor'),
  (5, 'Manager'),
  (6, 'Director and above');

INSERT IGNORE INTO tblHitCounter (Name, HitCounter, Type, LastUpdate) VALUES
  ('Site', 0, 0, NULL);

-- Administrator "admin", password "Admin@123" as SecurityProvider.RCVEncPwd stores it.
INSERT IGNORE INTO tblAdministrators (AdminID, UserName, Password, FullName) VALUES
  (1, 'admin', 'VMdmpyq7bX4oyO44Uhzmgw==', 'Administrator');
