-- Job seekers' applications, saved jobs and searches, job alerts, blocked companies and the
-- recruiters who contacted them (applyjob, jobapplied, savedjobs, savedsearchs, jobalerts, jobalert,
-- blocksearch, BlockSearchs, recruiters). Loaded again at every start (CREATE OR REPLACE).
-- Values come as text (empty strings too); where a parameter has a column's name, the column is
-- always written with its table alias: a bare name is the parameter.
-- The grids read cells by position: the first cell of each is the check box, so a procedure's
-- column n is cell n + 1. A job's status is 'Deleted' (no such job, or Activate = 0), 'Expiry'
-- (ClosedDate past) or 'Open'; Common.CheckJobExisting takes the link off the first two.
USE ObvoVio;

DELIMITER //

-- applyjob.aspx: the user's letters (LetterID, Subject: the page puts a "None" row 0 before them,
-- value in column 0, text in column 1), then the user's resumes (ResumeID, ResumeTitle).
CREATE OR REPLACE PROCEDURE SPResumeAndLetter(IN UserID INT)
BEGIN
  SELECT L.LetterID, L.Subject FROM tblJSCoverLetters L WHERE L.UserID = UserID ORDER BY L.LetterID;
  SELECT R.ResumeID, R.ResumeTitle FROM tblJSResumes R WHERE R.UserID = UserID ORDER BY R.ResumeID;
END //

-- RecruitVietnam.ApplyJob: one application of a resume (with a letter, 0 = none) to an open job; the page
-- shows the message of a refusal.
CREATE OR REPLACE PROCEDURE SPApplyJob(IN JobID VARCHAR(20), IN ResumeID VARCHAR(20), IN CoverLetterID VARCHAR(20))
BEGIN
  IF NOT EXISTS (SELECT 1 FROM tblRCJobPostings J WHERE J.JobID = CAST(NULLIF(JobID, '') AS INT) AND J.Activate = 1
                 AND (J.ClosedDate IS NULL OR J.ClosedDate >= CURDATE())) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'This job is closed.';
  END IF;
  IF NOT EXISTS (SELECT 1 FROM tblJSResumes R WHERE R.ResumeID = CAST(NULLIF(ResumeID, '') AS INT)) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Choose a resume to apply with.';
  END IF;
  IF EXISTS (SELECT 1 FROM tblJSAppliedJobs P WHERE P.JobID = CAST(JobID AS INT) AND P.ResumeID = CAST(NULLIF(ResumeID, '') AS INT)) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'You have already applied for this job with this resume.';
  END IF;
  INSERT INTO tblJSAppliedJobs (JobID, ResumeID, CoverLetterID)
  SELECT CAST(JobID AS INT), R.ResumeID, IFNULL(CAST(NULLIF(CoverLetterID, '') AS INT), 0)
    FROM tblJSResumes R WHERE R.ResumeID = CAST(NULLIF(ResumeID, '') AS INT);
END //

-- jobapplied.aspx (@ResumeID 0: all the user's resumes): cells 1 JobID, 2 ResumeID, 3 JobTitle link,
-- 4 CompanyName, 5 YearExperience (0 shown empty), 6 AppliedDate, 7 Status, 8 job status, 9 ResumeTitle.
CREATE OR REPLACE PROCEDURE SPViewAppliedJob(IN UserID INT, IN ResumeID VARCHAR(20))
BEGIN
  SELECT P.JobID, P.ResumeID, J.JobTitle, A.CompanyName, J.YearExperience, P.AppliedDate, P.Status,
         CASE WHEN J.JobID IS NULL OR J.Activate = 0 THEN 'Deleted'
              WHEN J.ClosedDate < CURDATE() THEN 'Expiry' ELSE 'Open' END AS JobStatus,
         R.ResumeTitle
    FROM tblJSAppliedJobs P
    JOIN tblJSResumes R ON R.ResumeID = P.ResumeID
    LEFT JOIN tblRCJobPostings J ON J.JobID = P.JobID
    LEFT JOIN tblRCAccounts A ON A.RecruiterID = J.RecruiterID
   WHERE R.UserID = UserID AND IFNULL(NULLIF(ResumeID, ''), '0') IN ('0', P.ResumeID)
   ORDER BY P.AppliedDate DESC, P.JobID DESC;
END //

-- savedjobs.aspx: cells 1 JobID, 2 JobTitle link, 3 CompanyName, 4 Location, 5 SavedDate,
-- 6 ClosedDate, 7 job status.
CREATE OR REPLACE PROCEDURE SPViewSavedJob(IN UserID INT)
BEGIN
  SELECT S.JobID, J.JobTitle, A.CompanyName, CONCAT_WS(', ', NULLIF(J.WorkLocation, ''), P.ProvinceName) AS Location,
         S.SavedDate, J.ClosedDate,
         CASE WHEN J.JobID IS NULL OR J.Activate = 0 THEN 'Deleted'
              WHEN J.ClosedDate < CURDATE() THEN 'Expiry' ELSE 'Open' END AS JobStatus
    FROM tblJSSavedJobs S
    LEFT JOIN tblRCJobPostings J ON J.JobID = S.JobID
    LEFT JOIN tblRCAccounts A ON A.RecruiterID = J.RecruiterID
    LEFT JOIN tblProvinces P ON P.ProvinceID = J.ProvinceID
   WHERE S.UserID = UserID
   ORDER BY S.SavedDate DESC, S.JobID DESC;
END //

-- savedjobs.aspx (RecruitVietnam.DeleteSavedJob)
CREATE OR REPLACE PROCEDURE SPDeleteSavedJob(IN UserID INT, IN JobID VARCHAR(20))
BEGIN
  DELETE S FROM tblJSSavedJobs S WHERE S.UserID = UserID AND S.JobID = CAST(NULLIF(JobID, '') AS INT);
END //

-- savedsearchs.aspx: cells 1 SearchID, 2 KeyWord, 3 WorkLocation, 4 category id, 5 its name,
-- 6 industry id, 7 its name, 8 province id (jobresult.aspx runs the search again from cells 2, 3, 4, 6, 8).
CREATE OR REPLACE PROCEDURE SPViewSavedSearch(IN UserID INT)
BEGIN
  SELECT S.SearchID, S.KeyWord, S.WorkLocation, S.JobCategoryID, IFNULL(C.JobCategoryName, 'Any') AS JobCategoryName,
         S.JobIndustryID, IFNULL(I.JobIndustryName, 'Any') AS JobIndustryName, S.ProvinceID, S.SavedDate
    FROM tblJSSavedSearchs S
    LEFT JOIN tblJobCategories C ON C.JobCategoryID = S.JobCategoryID
    LEFT JOIN tblJobIndustries I ON I.JobIndustryID = S.JobIndustryID
   WHERE S.UserID = UserID
   ORDER BY S.SearchID;
END //

-- savedsearchs.aspx (RecruitVietnam.DeleteSavedSearch)
CREATE OR REPLACE PROCEDURE SPDeleteSavedSearch(IN UserID INT, IN SearchID VARCHAR(20))
BEGIN
  DELETE S FROM tblJSSavedSearchs S WHERE S.UserID = UserID AND S.SearchID = CAST(NULLIF(SearchID, '') AS INT);
END //

-- jobalerts.aspx: cells 1 AlertID, 2 KeyWord (link to jobalert.aspx), 3 CityName, 4 category,
-- 5 industry, 6 Email, 7 Schedule, 8 the on/off button, 9 Activate (True/False).
CREATE OR REPLACE PROCEDURE SPViewJobAlert(IN UserID INT)
BEGIN
  SELECT J.AlertID, IFNULL(NULLIF(J.KeyWord, ''), '(any)') AS KeyWord, J.CityName,
         IFNULL(C.JobCategoryName, 'Any') AS JobCategoryName, IFNULL(I.JobIndustryName, 'Any') AS JobIndustryName,
         J.Email, J.Schedule, J.Activate
    FROM tblJSJobAlerts J
    LEFT JOIN tblJobCategories C ON C.JobCategoryID = J.JobCategoryID
    LEFT JOIN tblJobIndustries I ON I.JobIndustryID = J.JobIndustryID
   WHERE J.UserID = UserID
   ORDER BY J.AlertID;
END //

-- jobalerts.aspx (RecruitVietnam.DeleteJobAlert)
CREATE OR REPLACE PROCEDURE SPDeleteJobAlert(IN UserID INT, IN AlertID VARCHAR(20))
BEGIN
  DELETE J FROM tblJSJobAlerts J WHERE J.UserID = UserID AND J.AlertID = CAST(NULLIF(AlertID, '') AS INT);
END //

-- jobalert.aspx (RecruitVietnam.SaveAlert): @AlertID 0 = new alert (switched on). Category and
-- industry '' = any (0). @Schedule is what AlertMail is run with (Daily, Weekly, Monthly).
CREATE OR REPLACE PROCEDURE SPSaveJobAlert(IN AlertID VARCHAR(20), IN UserID INT, IN KeyWord VARCHAR(200),
  IN CityName VARCHAR(100), IN JobCategory VARCHAR(20), IN JobIndustry VARCHAR(20), IN Email VARCHAR(150),
  IN Schedule VARCHAR(20))
BEGIN
  IF IFNULL(NULLIF(AlertID, ''), '0') = '0' THEN
    INSERT INTO tblJSJobAlerts (UserID, KeyWord, CityName, JobCategoryID, JobIndustryID, Email, Schedule)
    VALUES (UserID, KeyWord, CityName, IFNULL(CAST(NULLIF(JobCategory, '') AS INT), 0),
            IFNULL(CAST(NULLIF(JobIndustry, '') AS INT), 0), Email, Schedule);
  ELSE
    UPDATE tblJSJobAlerts J
       SET J.KeyWord = KeyWord, J.CityName = CityName, J.JobCategoryID = IFNULL(CAST(NULLIF(JobCategory, '') AS INT), 0),
           J.JobIndustryID = IFNULL(CAST(NULLIF(JobIndustry, '') AS INT), 0), J.Email = Email, J.Schedule = Schedule
     WHERE J.AlertID = CAST(AlertID AS INT) AND J.UserID = UserID;
  END IF;
END //

-- blocksearch.aspx: the companies whose name starts with a letter (@Alphabet comes as 'A%';
-- empty: all): cells 1 RecruiterID, 2 CompanyName, 3 the kind of company.
CREATE OR REPLACE PROCEDURE SPCompanyByAlphabet(IN Alphabet VARCHAR(20))
BEGIN
  SELECT A.RecruiterID, A.CompanyName, IF(A.AccountType = 2, 'Staffing firm', 'Employer') AS AccountTypeName
    FROM tblRCAccounts A
   WHERE A.Activate = 1 AND (IFNULL(Alphabet, '') = '' OR A.CompanyName LIKE Alphabet)
   ORDER BY A.CompanyName, A.RecruiterID;
END //

-- BlockSearchs.aspx: cells 1 BlockSearchID, 2 CompanyName, 3 CreatedDate.
CREATE OR REPLACE PROCEDURE SPViewBlockSearch(IN UserID INT)
BEGIN
  SELECT B.BlockSearchID, A.CompanyName, B.CreatedDate
    FROM tblJSBlockSearchs B
    JOIN tblRCAccounts A ON A.RecruiterID = B.RecruiterID
   WHERE B.UserID = UserID
   ORDER BY B.BlockSearchID;
END //

-- BlockSearchs.aspx (RecruitVietnam.DeleteBlockSearch)
CREATE OR REPLACE PROCEDURE SPDeleteBlockSearch(IN UserID INT, IN BlockSearchID VARCHAR(20))
BEGIN
  DELETE B FROM tblJSBlockSearchs B WHERE B.UserID = UserID AND B.BlockSearchID = CAST(NULLIF(BlockSearchID, '') AS INT);
END //

-- recruiters.aspx (@ResumeID 0: all the user's resumes): cells 1 JobID (0: about no job), 2 ResumeID,
-- 3 JobTitle link, 4 CompanyName, 5 YearExperience (0 shown empty), 6 Status, 7 ContactDate,
-- 8 job status (empty for no job), 9 Name, 10 Subject, 11 Body.
CREATE OR REPLACE PROCEDURE SPViewContacts(IN UserID INT, IN ResumeID VARCHAR(20))
BEGIN
  SELECT C.JobID, C.ResumeID, J.JobTitle, A.CompanyName, J.YearExperience, C.Status, C.ContactDate,
         CASE WHEN C.JobID = 0 THEN ''
              WHEN J.JobID IS NULL OR J.Activate = 0 THEN 'Deleted'
              WHEN J.ClosedDate < CURDATE() THEN 'Expiry' ELSE 'Open' END AS JobStatus,
         C.Name, C.Subject, C.Body
    FROM tblContactByRecruiters C
    JOIN tblJSResumes R ON R.ResumeID = C.ResumeID
    LEFT JOIN tblRCAccounts A ON A.RecruiterID = C.RecruiterID
    LEFT JOIN tblRCJobPostings J ON J.JobID = C.JobID
   WHERE R.UserID = UserID AND IFNULL(NULLIF(ResumeID, ''), '0') IN ('0', C.ResumeID)
   ORDER BY C.ContactDate DESC, C.ContactID DESC;
END //

DELIMITER ;
