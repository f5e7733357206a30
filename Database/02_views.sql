-- The views of the database ObvoVio (MariaDB SQL), over the tables of 01_tables.sql.
-- CREATE OR REPLACE: loaded again at every start.
USE ObvoVio;

-- tobit(x): a computed yes/no as TINYINT(1), so that it reaches the pages as bit
-- ("True"/"False") like a flag column; a bare expression (a IS NULL, IF(...)) would come
-- back as an int ("1"/"0"). Also for the stored procedures' computed flags.
DELIMITER //
CREATE OR REPLACE FUNCTION tobit(x INT) RETURNS TINYINT(1) DETERMINISTIC RETURN IF(x IS NULL OR x = 0, 0, 1) //
DELIMITER ;

-- A job seeker's resumes (resumes.aspx grid: ResumeID, ResumeTitle link, ...;
-- Common.CheckResume counts them by UserID).
CREATE OR REPLACE VIEW vwJSResumes AS
SELECT R.ResumeID,
       R.UserID,
       R.ResumeTitle,
       D.JobPosition,
       C.JobCategoryName,
       I.JobIndustryName,
       P.ProvinceName,
       R.Viewable,
       CASE R.Viewable WHEN 0 THEN 'Employers and Staffing Firms'
                       WHEN 1 THEN 'Employers'
                       WHEN 2 THEN 'Staffing Firms' END AS ViewableName,
       R.Confidental,
       R.Activate,
       R.TemplateResume,
       R.ViewedNo,
       R.CreatedDate,
       R.UpdatedDate
FROM tblJSResumes R
LEFT JOIN tblJSResumeDetails D ON D.ResumeID = R.ResumeID
LEFT JOIN tblJobCategories C ON C.JobCategoryID = D.JobCategoryID
LEFT JOIN tblJobIndustries I ON I.JobIndustryID = D.JobIndustryID
LEFT JOIN tblProvinces P ON P.ProvinceID = D.ProvinceID;

-- A job seeker's resumes with the settings that resumesearch.aspx (Viewable) and
-- resumetemplate.aspx (TemplateResume) change in their grids.
CREATE OR REPLACE VIEW vwResumes AS
SELECT R.ResumeID,
       R.UserID,
       R.ResumeTitle,
       R.Viewable,
       R.TemplateResume,
       CASE R.Viewable WHEN 0 THEN 'Employers and Staffing Firms'
                       WHEN 1 THEN 'Employers'
                       WHEN 2 THEN 'Staffing Firms' END AS ViewableName,
       R.Confidental,
       R.Activate,
       R.CreatedDate,
       R.UpdatedDate
FROM tblJSResumes R;

-- The active resume on myaccount.aspx, read by position:
-- 0 UserID, 1 ResumeID, 2 ResumeTitle, 3 RequiredField (True when the resume's details,
-- tblJSResumeDetails, are still missing), 4 Viewable (0/1/2), 5..9 the statistics.
CREATE OR REPLACE VIEW vwActivateResume AS
SELECT R.UserID,
       R.ResumeID,
       R.ResumeTitle,
       tobit(D.ResumeID IS NULL) AS RequiredField,
       R.Viewable,
       R.CreatedDate,
       R.UpdatedDate,
       R.ViewedNo,
       R.SavedNo,
       R.ContactedNo
FROM tblJSResumes R
LEFT JOIN tblJSResumeDetails D ON D.ResumeID = R.ResumeID;

-- Personal information, one row for every job seeker account (personal.aspx reads it by
-- position: 1 Address, which is empty until SPJSPersonal has saved it, 2 Resident, 3 City,
-- 4 DOB, 5 Gender, 6 MaritalStatus, 7 Country, 8 ProvinceID, 9 RaceID, 10 Telephone,
-- 11 Mobile). DOB comes as text yyyy-mm-dd, fit for the page's text box and for
-- MariaDB to read back as a date.
CREATE OR REPLACE VIEW vwJSPersonalInfo AS
SELECT A.UserID,
       A.Address,
       A.Resident,
       A.City,
       DATE_FORMAT(A.DOB, '%Y-%m-%d') AS DOB,
       A.Gender,
       A.MaritalStatus,
       A.Country,
       A.ProvinceID,
       A.RaceID,
       A.Telephone,
       A.Mobile,
       A.FirstName,
       A.LastName,
       A.Email,
       P.ProvinceName,
       R.RaceName
FROM tblJSAccounts A
LEFT JOIN tblProvinces P ON P.ProvinceID = A.ProvinceID
LEFT JOIN tblRaces R ON R.RaceID = A.RaceID;

-- Open jobs (Activate = 1, ClosedDate not past) by category, every category listed
-- (category.aspx).
CREATE OR REPLACE VIEW vwJobByCategory AS
SELECT C.JobCategoryID,
       C.JobCategoryName,
       COUNT(J.JobID) AS TotalJobs
FROM tblJobCategories C
LEFT JOIN tblRCJobPostings J ON J.JobCategoryID = C.JobCategoryID
                            AND J.Activate = 1
                            AND (J.ClosedDate IS NULL OR J.ClosedDate >= CURDATE())
GROUP BY C.JobCategoryID, C.JobCategoryName
ORDER BY C.JobCategoryName;

-- Open jobs by industry, every industry listed (industry.aspx).
CREATE OR REPLACE VIEW vwJobByIndustry AS
SELECT I.JobIndustryID,
       I.JobIndustryName,
       COUNT(J.JobID) AS TotalJobs
FROM tblJobIndustries I
LEFT JOIN tblRCJobPostings J ON J.JobIndustryID = I.JobIndustryID
                            AND J.Activate = 1
                            AND (J.ClosedDate IS NULL OR J.ClosedDate >= CURDATE())
GROUP BY I.JobIndustryID, I.JobIndustryName
ORDER BY I.JobIndustryName;
