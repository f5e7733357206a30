-- Job search, browsing and job details (job seekers' pages search, jobresult, JobResults, JobsList,
-- category, industry, location, company, alphabet, jobdetails): the procedures they call.
-- Values reach the procedures as text (numbers too, empty text for "none"): ids are declared
-- VARCHAR and read through CAST(NULLIF(x, '') AS INT).
-- An open job is one whose Activate = 1 and whose ClosedDate is not past (as vwJobByCategory).
USE ObvoVio;

-- Open jobs with the columns that the result grids show (PostedDate, JobTitle link by JobID,
-- CompanyName, Location) and those the searches filter on.
CREATE OR REPLACE VIEW vwOpenJobs AS
SELECT J.JobID,
       J.JobTitle,
       R.CompanyName,
       CONCAT_WS(', ', NULLIF(J.WorkLocation, ''), P.ProvinceName) AS Location,
       J.PostedDate,
       J.ClosedDate,
       J.YearExperience,
       J.RecruiterID,
       R.AccountType,
       J.JobCategoryID,
       J.JobIndustryID,
       J.ProvinceID,
       J.WorkLocation,
       P.ProvinceName,
       J.JobSummary,
       J.JobSkill
FROM tblRCJobPostings J
JOIN tblRCAccounts R ON R.RecruiterID = J.RecruiterID
LEFT JOIN tblProvinces P ON P.ProvinceID = J.ProvinceID
WHERE J.Activate = 1
  AND (J.ClosedDate IS NULL OR J.ClosedDate >= CURDATE());

DELIMITER //

-- jobresult.aspx. keyWord and workLocation come as '%text%'; jobCategory, jobIndustry,
-- jobProvince: 0 = any; viewable: 0 any, 1 employers, 2 staffing firms (AccountType);
-- jobNumberOfDate: 0 any, n = posted in the last n days (1 = today). Sorted by job title,
-- as the page's sort order says.
CREATE OR REPLACE PROCEDURE SPSearchJob(IN keyWord VARCHAR(210), IN workLocation VARCHAR(210),
  IN jobCategory VARCHAR(20), IN jobIndustry VARCHAR(20), IN jobProvince VARCHAR(20),
  IN viewable VARCHAR(20), IN jobNumberOfDate VARCHAR(20))
BEGIN
  SELECT V.JobID, V.JobTitle, V.CompanyName, V.Location, V.PostedDate, V.ClosedDate, V.YearExperience
  FROM vwOpenJobs V
  WHERE (IFNULL(keyWord, '') = '' OR V.JobTitle LIKE keyWord OR V.CompanyName LIKE keyWord
         OR IFNULL(V.JobSummary, '') LIKE keyWord OR IFNULL(V.JobSkill, '') LIKE keyWord)
    AND (IFNULL(workLocation, '') = '' OR IFNULL(V.WorkLocation, '') LIKE workLocation
         OR IFNULL(V.ProvinceName, '') LIKE workLocation)
    AND IFNULL(CAST(NULLIF(jobCategory, '') AS INT), 0) IN (0, V.JobCategoryID)
    AND IFNULL(CAST(NULLIF(jobIndustry, '') AS INT), 0) IN (0, V.JobIndustryID)
    AND IFNULL(CAST(NULLIF(jobProvince, '') AS INT), 0) IN (0, V.ProvinceID)
    AND IFNULL(CAST(NULLIF(viewable, '') AS INT), 0) IN (0, V.AccountType)
    AND (IFNULL(CAST(NULLIF(jobNumberOfDate, '') AS INT), 0) = 0
         OR V.PostedDate >= CURDATE() - INTERVAL (CAST(jobNumberOfDate AS INT) - 1) DAY)
  ORDER BY V.JobTitle, V.JobID;
END //

CREATE OR REPLACE PROCEDURE SPTotalSearchJob(IN keyWord VARCHAR(210), IN workLocation VARCHAR(210),
  IN jobCategory VARCHAR(20), IN jobIndustry VARCHAR(20), IN jobProvince VARCHAR(20),
  IN viewable VARCHAR(20), IN jobNumberOfDate VARCHAR(20))
BEGIN
  SELECT COUNT(*)
  FROM vwOpenJobs V
  WHERE (IFNULL(keyWord, '') = '' OR V.JobTitle LIKE keyWord OR V.CompanyName LIKE keyWord
         OR IFNULL(V.JobSummary, '') LIKE keyWord OR IFNULL(V.JobSkill, '') LIKE keyWord)
    AND (IFNULL(workLocation, '') = '' OR IFNULL(V.WorkLocation, '') LIKE workLocation
         OR IFNULL(V.ProvinceName, '') LIKE workLocation)
    AND IFNULL(CAST(NULLIF(jobCategory, '') AS INT), 0) IN (0, V.JobCategoryID)
    AND IFNULL(CAST(NULLIF(jobIndustry, '') AS INT), 0) IN (0, V.JobIndustryID)
    AND IFNULL(CAST(NULLIF(jobProvince, '') AS INT), 0) IN (0, V.ProvinceID)
    AND IFNULL(CAST(NULLIF(viewable, '') AS INT), 0) IN (0, V.AccountType)
    AND (IFNULL(CAST(NULLIF(jobNumberOfDate, '') AS INT), 0) = 0
         OR V.PostedDate >= CURDATE() - INTERVAL (CAST(jobNumberOfDate AS INT) - 1) DAY);
END //

-- jobresult.aspx "Save this search" (RecruitVietnam.SaveJobSearch): the search as typed.
CREATE OR REPLACE PROCEDURE SPSaveSearch(IN UserID VARCHAR(20), IN KeyWord VARCHAR(200),
  IN WorkLocation VARCHAR(100), IN JobCategory VARCHAR(20), IN JobIndustry VARCHAR(20))
BEGIN
  INSERT INTO tblJSSavedSearchs (UserID, KeyWord, WorkLocation, JobCategoryID, JobIndustryID)
  VALUES (CAST(UserID AS INT), IFNULL(KeyWord, ''), IFNULL(WorkLocation, ''),
          IFNULL(CAST(NULLIF(JobCategory, '') AS INT), 0), IFNULL(CAST(NULLIF(JobIndustry, '') AS INT), 0));
END //

-- JobResults.aspx: the open jobs of one category, industry, province or company
-- (TypeName Category, Industry, Province, Company; TypeID its id), newest first.
CREATE OR REPLACE PROCEDURE SPJobList(IN TypeID VARCHAR(20), IN TypeName VARCHAR(20))
BEGIN
  SELECT V.JobID, V.JobTitle, V.CompanyName, V.Location, V.PostedDate, V.ClosedDate, V.YearExperience
  FROM vwOpenJobs V
  WHERE CAST(NULLIF(TypeID, '') AS INT) = CASE TypeName WHEN 'Category' THEN V.JobCategoryID
                                                        WHEN 'Industry' THEN V.JobIndustryID
                                                        WHEN 'Province' THEN V.ProvinceID
                                                        WHEN 'Company' THEN V.RecruiterID END
  ORDER BY V.PostedDate DESC, V.JobID DESC;
END //

CREATE OR REPLACE PROCEDURE SPTotalJobList(IN TypeID VARCHAR(20), IN TypeName VARCHAR(20))
BEGIN
  SELECT COUNT(*)
  FROM vwOpenJobs V
  WHERE CAST(NULLIF(TypeID, '') AS INT) = CASE TypeName WHEN 'Category' THEN V.JobCategoryID
                                                        WHEN 'Industry' THEN V.JobIndustryID
                                                        WHEN 'Province' THEN V.ProvinceID
                                                        WHEN 'Company' THEN V.RecruiterID END;
END //

-- JobsList.aspx?type=Time: Value 0 = all open jobs, n = posted in the last n days (1 = today).
CREATE OR REPLACE PROCEDURE SPJobListByTime(IN Value VARCHAR(20))
BEGIN
  SELECT V.JobID, V.JobTitle, V.CompanyName, V.Location, V.PostedDate, V.ClosedDate, V.YearExperience
  FROM vwOpenJobs V
  WHERE IFNULL(CAST(NULLIF(Value, '') AS INT), 0) = 0
     OR V.PostedDate >= CURDATE() - INTERVAL (CAST(Value AS INT) - 1) DAY
  ORDER BY V.PostedDate DESC, V.JobID DESC;
END //

CREATE OR REPLACE PROCEDURE SPTotalJobListByTime(IN Value VARCHAR(20))
BEGIN
  SELECT COUNT(*)
  FROM vwOpenJobs V
  WHERE IFNULL(CAST(NULLIF(Value, '') AS INT), 0) = 0
     OR V.PostedDate >= CURDATE() - INTERVAL (CAST(Value AS INT) - 1) DAY;
END //

-- JobsList.aspx?type=Experience: Value is the lower bound of the page's ranges 0-1, 1-2, 2-5,
-- 5-10, 10-15, >15 years; a job requiring YearExperience years falls in [lower, upper).
CREATE OR REPLACE FUNCTION fnExperienceUpper(lowYears INT) RETURNS INT DETERMINISTIC
  RETURN CASE WHEN lowYears < 1 THEN 1 WHEN lowYears < 2 THEN 2 WHEN lowYears < 5 THEN 5
              WHEN lowYears < 10 THEN 10 WHEN lowYears < 15 THEN 15 ELSE 1000 END //

CREATE OR REPLACE PROCEDURE SPJobListByExperience(IN Value VARCHAR(20))
BEGIN
  DECLARE lowYears INT DEFAULT IFNULL(CAST(NULLIF(Value, '') AS INT), 0);
  SELECT V.JobID, V.JobTitle, V.CompanyName, V.Location, V.PostedDate, V.ClosedDate, V.YearExperience
  FROM vwOpenJobs V
  WHERE V.YearExperience >= lowYears AND V.YearExperience < fnExperienceUpper(lowYears)
  ORDER BY V.PostedDate DESC, V.JobID DESC;
END //

CREATE OR REPLACE PROCEDURE SPTotalJobListByExperience(IN Value VARCHAR(20))
BEGIN
  DECLARE lowYears INT DEFAULT IFNULL(CAST(NULLIF(Value, '') AS INT), 0);
  SELECT COUNT(*)
  FROM vwOpenJobs V
  WHERE V.YearExperience >= lowYears AND V.YearExperience < fnExperienceUpper(lowYears);
END //

-- location.aspx: every province of one half of the country (Area 0 north, 1 south) with its
-- open jobs.
CREATE OR REPLACE PROCEDURE SPJobByProvince(IN Area VARCHAR(20))
BEGIN
  SELECT P.ProvinceID, P.ProvinceName, COUNT(V.JobID) AS TotalJobs
  FROM tblProvinces P
  LEFT JOIN vwOpenJobs V ON V.ProvinceID = P.ProvinceID
  WHERE P.Area = IFNULL(CAST(NULLIF(Area, '') AS INT), 0)
  GROUP BY P.ProvinceID, P.ProvinceName
  ORDER BY P.ProvinceName;
END //

-- company.aspx: the companies with open jobs whose name holds Keyword (empty: all).
CREATE OR REPLACE PROCEDURE SPJobByCompany(IN Keyword VARCHAR(200))
BEGIN
  SELECT V.RecruiterID, V.CompanyName, COUNT(*) AS TotalJobs
  FROM vwOpenJobs V
  WHERE V.CompanyName LIKE CONCAT('%', IFNULL(Keyword, ''), '%')
  GROUP BY V.RecruiterID, V.CompanyName
  ORDER BY V.CompanyName, V.RecruiterID;
END //

-- alphabet.aspx: the open jobs whose title starts with a letter (Alphabet comes as 'A%';
-- empty: all jobs).
CREATE OR REPLACE PROCEDURE SPJobByAlphabet(IN Alphabet VARCHAR(20))
BEGIN
  SELECT V.JobID, V.JobTitle, V.CompanyName, V.Location, V.PostedDate, V.ClosedDate
  FROM vwOpenJobs V
  WHERE IFNULL(Alphabet, '') = '' OR V.JobTitle LIKE Alphabet
  ORDER BY V.JobTitle, V.JobID;
END //

-- jobdetails.aspx: one job that is not deleted (Activate = 1), open or closed (JobStatus says
-- which). Column 0 is the company's introduction, column 1 RecruiterID; the DetailsView shows
-- the rest by name.
CREATE OR REPLACE PROCEDURE SPViewJobDetails(IN JobID VARCHAR(20))
BEGIN
  SELECT R.Introduction, J.RecruiterID, R.CompanyName, R.Address, R.Phone,
         J.JobID, J.JobNo, J.JobTitle, C.JobCategoryName, I.JobIndustryName,
         CONCAT_WS(', ', NULLIF(J.WorkLocation, ''), P.ProvinceName) AS Location,
         W.WorkingTypeName, E.ExperienceLevelName, J.YearExperience, X.CertificateName,
         J.RangeOfAge, J.RequiredNumber, J.RecruitmentType,
         CASE WHEN J.SalaryNegotive = 1 OR J.ShowSalary = 0 OR (J.SalaryFrom IS NULL AND J.SalaryTo IS NULL)
              THEN 'Negotiable'
              ELSE CONCAT_WS(' ', CONCAT_WS(' - ', FORMAT(J.SalaryFrom, 0), FORMAT(J.SalaryTo, 0)), J.Currency)
         END AS Salary,
         J.JobSummary, J.JobSkill, J.PostedDate, J.ClosedDate,
         IF(J.ClosedDate IS NOT NULL AND J.ClosedDate < CURDATE(), 'Closed', 'Open') AS JobStatus,
         J.ViewedNo, J.ContactPerson, J.ContactEmail, J.ContactTel, J.OnlyApplyURL
  FROM tblRCJobPostings J
  JOIN tblRCAccounts R ON R.RecruiterID = J.RecruiterID
  LEFT JOIN tblJobCategories C ON C.JobCategoryID = J.JobCategoryID
  LEFT JOIN tblJobIndustries I ON I.JobIndustryID = J.JobIndustryID
  LEFT JOIN tblProvinces P ON P.ProvinceID = J.ProvinceID
  LEFT JOIN tblWorkingTypes W ON W.WorkingTypeID = J.WorkingTypeID
  LEFT JOIN tblExperienceLevels E ON E.ExperienceLevelID = J.ExperienceLevelID
  LEFT JOIN tblJSCertificates X ON X.CertificateID = J.CertificateID
  WHERE J.JobID = CAST(NULLIF(JobID, '') AS INT) AND J.Activate = 1;
END //

-- jobdetails.aspx "Save this job" (RecruitVietnam.SaveJob): saved again, it moves to the top.
CREATE OR REPLACE PROCEDURE SPSaveJob(IN UserID VARCHAR(20), IN JobID VARCHAR(20))
BEGIN
  INSERT INTO tblJSSavedJobs (UserID, JobID)
  SELECT CAST(UserID AS INT), J.JobID FROM tblRCJobPostings J WHERE J.JobID = CAST(NULLIF(JobID, '') AS INT)
  ON DUPLICATE KEY UPDATE SavedDate = NOW();
END //

DELIMITER ;
