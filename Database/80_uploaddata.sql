-- Procedure of the console program UploadData (UploadData/): one row of an Excel file's sheet
-- "JobPostings" becomes one job posting. The values come as the text of the cells (numbers as
-- "7" or "1000.5", date cells as the program's DateTime text, flags as 1/0, True/False or Yes/No).
USE ObvoVio;

DELIMITER //

-- Inserts the job of a known recruiter (a row of an unknown RecruiterID is left out: 0 rows).
-- The INSERT stays the last statement: UploadData adds up ExecuteNonQuery() as the rows uploaded.
CREATE OR REPLACE PROCEDURE SPInsertFromExcel(
  IN RecruiterID VARCHAR(50), IN JobNo VARCHAR(50), IN JobTitle VARCHAR(200),
  IN JobIndustryID VARCHAR(50), IN JobCategoryID VARCHAR(50), IN CertificateID VARCHAR(50),
  IN RangeOfAge VARCHAR(50), IN RecruitmentType VARCHAR(50), IN AdvName VARCHAR(200),
  IN ContactEmail VARCHAR(150), IN ContactPerson VARCHAR(150), IN ContactTel VARCHAR(50),
  IN ProvinceID VARCHAR(50), IN WorkLocation VARCHAR(200), IN ClosedDate VARCHAR(50),
  IN JobSummary MEDIUMTEXT, IN JobSkills MEDIUMTEXT, IN RequiredNumber VARCHAR(50),
  IN WorkingTypeID VARCHAR(50), IN ExperienceLevelID VARCHAR(50), IN YearExperience VARCHAR(50),
  IN SalaryFrom VARCHAR(50), IN SalaryTo VARCHAR(50), IN Currency VARCHAR(10),
  IN ShowSalary VARCHAR(10), IN SalaryNegotive VARCHAR(10))
BEGIN
  DECLARE closed VARCHAR(50) DEFAULT NULLIF(TRIM(ClosedDate), '');

  INSERT INTO tblRCJobPostings (RecruiterID, JobNo, JobTitle, JobIndustryID, JobCategoryID, CertificateID,
                                RangeOfAge, RecruitmentType, AdvName, ContactEmail, ContactPerson, ContactTel,
                                ProvinceID, WorkLocation, ClosedDate, JobSummary, JobSkill, RequiredNumber,
                                WorkingTypeID, ExperienceLevelID, YearExperience, SalaryFrom, SalaryTo,
                                Currency, ShowSalary, SalaryNegotive)
  SELECT A.RecruiterID,
         NULLIF(TRIM(JobNo), ''),
         IFNULL(TRIM(JobTitle), ''),
         CAST(NULLIF(TRIM(JobIndustryID), '') AS DECIMAL(18,2)),
         CAST(NULLIF(TRIM(JobCategoryID), '') AS DECIMAL(18,2)),
         CAST(NULLIF(TRIM(CertificateID), '') AS DECIMAL(18,2)),
         NULLIF(TRIM(RangeOfAge), ''),
         NULLIF(TRIM(RecruitmentType), ''),
         NULLIF(TRIM(AdvName), ''),
         NULLIF(TRIM(ContactEmail), ''),
         NULLIF(TRIM(ContactPerson), ''),
         NULLIF(TRIM(ContactTel), ''),
         CAST(NULLIF(TRIM(ProvinceID), '') AS DECIMAL(18,2)),
         NULLIF(TRIM(WorkLocation), ''),
         COALESCE(STR_TO_DATE(closed, '%m/%d/%Y %h:%i:%s %p'), STR_TO_DATE(closed, '%Y-%m-%d %H:%i:%s'),
                  STR_TO_DATE(closed, '%m/%d/%Y %H:%i:%s'), STR_TO_DATE(closed, '%d.%m.%Y')),
         NULLIF(JobSummary, ''),
         NULLIF(JobSkills, ''),
         CAST(NULLIF(TRIM(RequiredNumber), '') AS DECIMAL(18,2)),
         CAST(NULLIF(TRIM(WorkingTypeID), '') AS DECIMAL(18,2)),
         CAST(NULLIF(TRIM(ExperienceLevelID), '') AS DECIMAL(18,2)),
         IFNULL(CAST(NULLIF(TRIM(YearExperience), '') AS DECIMAL(18,2)), 0),
         CAST(NULLIF(TRIM(SalaryFrom), '') AS DECIMAL(18,2)),
         CAST(NULLIF(TRIM(SalaryTo), '') AS DECIMAL(18,2)),
         NULLIF(TRIM(Currency), ''),
         IF(NULLIF(TRIM(ShowSalary), '') IS NULL, 1, UPPER(TRIM(ShowSalary)) IN ('1', 'TRUE', 'YES', 'Y')),
         UPPER(TRIM(IFNULL(SalaryNegotive, ''))) IN ('1', 'TRUE', 'YES', 'Y')
  FROM tblRCAccounts A
  WHERE A.RecruiterID = CAST(NULLIF(TRIM(RecruiterID), '') AS DECIMAL(18,2));
END //

DELIMITER ;
