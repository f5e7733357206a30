-- Job seekers' profile and resumes (MariaDB SQL): personal information, education, working
-- experience, skills, other information, resumes (step one and two), the resume list, copy,
-- preview. Loaded again at every start (CREATE OR REPLACE).
-- Parameters keep the names the code sends; values come as text (empty strings too).
-- Where a parameter has a column's name, the column is always written with its table alias:
-- a bare name is the parameter.
-- Inverted flags (ObvoVio.cs): SPJSPersonal @Gender, SPJSResumeDetail @SalaryNegotive and
-- @Relocate come as '0' when true; @Flag '0' means a new row (SPJSOthers, SPJSResumeDetail).
USE ObvoVio;

DELIMITER //

-- personal.aspx (RecruitVietnam.UpdatePersonal); DOB as yyyy-mm-dd, as vwJSPersonalInfo gives it.
CREATE OR REPLACE PROCEDURE SPJSPersonal(IN UserID INT, IN Address VARCHAR(255), IN Resident VARCHAR(255),
  IN Tel VARCHAR(50), IN Mobile VARCHAR(50), IN ProvinceID VARCHAR(20), IN City VARCHAR(100), IN DOB VARCHAR(30),
  IN Gender VARCHAR(5), IN MaritalStatus VARCHAR(10), IN RaceID VARCHAR(20))
BEGIN
  UPDATE tblJSAccounts A
     SET A.Address = Address, A.Resident = Resident, A.Telephone = Tel, A.Mobile = Mobile,
         A.ProvinceID = NULLIF(ProvinceID, ''), A.City = City, A.DOB = STR_TO_DATE(NULLIF(DOB, ''), '%Y-%m-%d'),
         A.Gender = (Gender = '0'), A.MaritalStatus = NULLIF(MaritalStatus, ''), A.RaceID = NULLIF(RaceID, ''),
         A.UpdatedDate = getdate()
   WHERE A.UserID = UserID;
END //

-- educations.aspx: cell 0 EducationID, then the columns its grid shows.
CREATE OR REPLACE PROCEDURE SPViewEducations(IN UserID INT)
BEGIN
  SELECT E.EducationID, E.School, E.Faculty, E.Major, C.CertificateName, E.FromMonthYear, E.ToMonthYear
    FROM tblJSEducations E
    LEFT JOIN tblJSCertificates C ON C.CertificateID = E.CertificateID
   WHERE E.UserID = UserID
   ORDER BY E.EducationID;
END //

-- education.aspx: @EducationID 0 = new.
CREATE OR REPLACE PROCEDURE SPJSEducation(IN UserID INT, IN EducationID VARCHAR(20), IN School VARCHAR(200),
  IN Country VARCHAR(100), IN Faculty VARCHAR(200), IN Major VARCHAR(200), IN Certificate VARCHAR(20),
  IN Mode VARCHAR(50), IN FromMonthYear VARCHAR(20), IN ToMonthYear VARCHAR(20), IN Description TEXT)
BEGIN
  IF IFNULL(EducationID, '0') IN ('', '0') THEN
    INSERT INTO tblJSEducations (UserID, School, Country, Faculty, CertificateID, Major, Mode, FromMonthYear, ToMonthYear, Description)
    VALUES (UserID, School, Country, Faculty, NULLIF(Certificate, ''), Major, Mode, FromMonthYear, ToMonthYear, Description);
  ELSE
    UPDATE tblJSEducations E
       SET E.School = School, E.Country = Country, E.Faculty = Faculty, E.CertificateID = NULLIF(Certificate, ''),
           E.Major = Major, E.Mode = Mode, E.FromMonthYear = FromMonthYear, E.ToMonthYear = ToMonthYear,
           E.Description = Description
     WHERE E.EducationID = EducationID AND E.UserID = UserID;
  END IF;
END //

-- experience.aspx: @ExperienceID 0 = new; @Country is the Nationality column.
CREATE OR REPLACE PROCEDURE SPJSExperience(IN UserID INT, IN ExperienceID VARCHAR(20), IN Company VARCHAR(200),
  IN Address VARCHAR(255), IN Country VARCHAR(100), IN ProvinceID VARCHAR(20), IN JobCategoryID VARCHAR(20),
  IN JobSummary TEXT, IN JobPosition VARCHAR(200), IN Salary VARCHAR(30), IN FromMonthYear VARCHAR(20),
  IN ToMonthYear VARCHAR(20), IN Description TEXT)
BEGIN
  IF IFNULL(ExperienceID, '0') IN ('', '0') THEN
    INSERT INTO tblJSExperiences (UserID, Company, Address, ProvinceID, Nationality, JobCategoryID, JobPosition,
                                  FromMonthYear, ToMonthYear, Salary, JobSummary, Description)
    VALUES (UserID, Company, Address, NULLIF(ProvinceID, ''), Country, NULLIF(JobCategoryID, ''), JobPosition,
            FromMonthYear, ToMonthYear, NULLIF(Salary, ''), JobSummary, Description);
  ELSE
    UPDATE tblJSExperiences X
       SET X.Company = Company, X.Address = Address, X.ProvinceID = NULLIF(ProvinceID, ''), X.Nationality = Country,
           X.JobCategoryID = NULLIF(JobCategoryID, ''), X.JobPosition = JobPosition, X.FromMonthYear = FromMonthYear,
           X.ToMonthYear = ToMonthYear, X.Salary = NULLIF(Salary, ''), X.JobSummary = JobSummary,
           X.Description = Description
     WHERE X.ExperienceID = ExperienceID AND X.UserID = UserID;
  END IF;
END //

-- skills.aspx: @SkillID 0 = new.
CREATE OR REPLACE PROCEDURE SPJSSkill(IN UserID INT, IN SkillID VARCHAR(20), IN Speed VARCHAR(100), IN Software TEXT,
  IN VNSpeaking VARCHAR(20), IN VNReading VARCHAR(20), IN VNListening VARCHAR(20), IN ENSpeaking VARCHAR(20),
  IN ENReading VARCHAR(20), IN ENListening VARCHAR(20), IN Description TEXT)
BEGIN
  IF IFNULL(SkillID, '0') IN ('', '0') THEN
    INSERT INTO tblJSSkills (UserID, Speed, Software, VNSpeaking, VNReading, VNListening, ENSpeaking, ENReading, ENListening, Description)
    VALUES (UserID, Speed, Software, VNSpeaking, VNReading, VNListening, ENSpeaking, ENReading, ENListening, Description);
  ELSE
    UPDATE tblJSSkills S
       SET S.Speed = Speed, S.Software = Software, S.VNSpeaking = VNSpeaking, S.VNReading = VNReading,
           S.VNListening = VNListening, S.ENSpeaking = ENSpeaking, S.ENReading = ENReading,
           S.ENListening = ENListening, S.Description = Description
     WHERE S.SkillID = SkillID AND S.UserID = UserID;
  END IF;
END //

-- other.aspx: @Flag '0' = new row.
CREATE OR REPLACE PROCEDURE SPJSOthers(IN Flag VARCHAR(5), IN UserID INT, IN Strength TEXT, IN Weekness TEXT,
  IN Hobbies TEXT, IN Family TEXT, IN Reference TEXT)
BEGIN
  IF Flag = '0' THEN
    INSERT INTO tblJSOthers (UserID, Strength, Weekness, Hobbies, Family, Reference)
    VALUES (UserID, Strength, Weekness, Hobbies, Family, Reference)
    ON DUPLICATE KEY UPDATE Strength = VALUES(Strength), Weekness = VALUES(Weekness), Hobbies = VALUES(Hobbies),
                            Family = VALUES(Family), Reference = VALUES(Reference);
  ELSE
    UPDATE tblJSOthers O
       SET O.Strength = Strength, O.Weekness = Weekness, O.Hobbies = Hobbies, O.Family = Family, O.Reference = Reference
     WHERE O.UserID = UserID;
  END IF;
END //

-- resume.aspx, step one: the resume's columns 0..11 in table order.
CREATE OR REPLACE PROCEDURE SPViewResume(IN UserID INT, IN ResumeID INT)
BEGIN
  SELECT R.ResumeID, R.UserID, R.ResumeTitle, R.ContactEmail, R.Objective, R.Skills, R.ExperienceYear,
         R.HighestQualification, R.CurrentCompany, R.Viewable, R.Confidental, R.TemplateResume
    FROM tblJSResumes R
   WHERE R.UserID = UserID AND R.ResumeID = ResumeID;
END //

-- resume.aspx: @ResumeID 0 = new; @ReturnValue = the resume's id.
CREATE OR REPLACE PROCEDURE SPJSResume(IN ResumeID VARCHAR(20), IN UserID INT, IN ResumeTitle VARCHAR(200),
  IN ContactEmail VARCHAR(150), IN Objective TEXT, IN Skills TEXT, IN ExperienceYear VARCHAR(10),
  IN CurrentCompany VARCHAR(200), IN Viewable VARCHAR(10), IN TemplateResume VARCHAR(10), IN Confidental VARCHAR(5),
  IN HighestQualification VARCHAR(20), OUT ReturnValue INT)
BEGIN
  IF IFNULL(ResumeID, '0') IN ('', '0') THEN
    INSERT INTO tblJSResumes (UserID, ResumeTitle, ContactEmail, Objective, Skills, ExperienceYear, HighestQualification,
                              CurrentCompany, Viewable, Confidental, TemplateResume)
    VALUES (UserID, ResumeTitle, ContactEmail, Objective, Skills, NULLIF(ExperienceYear, ''), NULLIF(HighestQualification, ''),
            CurrentCompany, IFNULL(NULLIF(Viewable, ''), 0), Confidental = '1', IFNULL(NULLIF(TemplateResume, ''), 1));
    SET ReturnValue = LAST_INSERT_ID();
  ELSE
    UPDATE tblJSResumes R
       SET R.ResumeTitle = ResumeTitle, R.ContactEmail = ContactEmail, R.Objective = Objective, R.Skills = Skills,
           R.ExperienceYear = NULLIF(ExperienceYear, ''), R.HighestQualification = NULLIF(HighestQualification, ''),
           R.CurrentCompany = CurrentCompany, R.Viewable = IFNULL(NULLIF(Viewable, ''), 0),
           R.Confidental = (Confidental = '1'), R.TemplateResume = IFNULL(NULLIF(TemplateResume, ''), 1)
     WHERE R.ResumeID = ResumeID AND R.UserID = UserID;
    SET ReturnValue = ResumeID;
  END IF;
END //

-- resumedetails.aspx, step two: ResumeTitle by name, the details' columns 1..14 in table order.
-- No row while the resume has no details (the page then saves a new one).
CREATE OR REPLACE PROCEDURE SPViewResumeDetails(IN UserID INT, IN ResumeID INT)
BEGIN
  SELECT D.ResumeID, D.JobPosition, D.JobCategoryID, D.JobIndustryID, D.ProvinceID, D.City, D.SalaryFrom, D.SalaryTo,
         D.Currency, D.SalaryNegotive, D.Relocate, D.WorkType, D.ExperienceLevel, D.Available, D.Description,
         R.ResumeTitle
    FROM tblJSResumeDetails D
    JOIN tblJSResumes R ON R.ResumeID = D.ResumeID
   WHERE R.UserID = UserID AND D.ResumeID = ResumeID;
END //

-- resumedetails.aspx: @Flag '0' = new row; @SalaryNegotive, @Relocate '0' = true.
CREATE OR REPLACE PROCEDURE SPJSResumeDetail(IN Flag VARCHAR(5), IN ResumeID INT, IN JobPosition VARCHAR(200),
  IN JobCategoryID VARCHAR(20), IN JobIndustryID VARCHAR(20), IN ProvinceID VARCHAR(20), IN City VARCHAR(100),
  IN SalaryFrom VARCHAR(30), IN SalaryTo VARCHAR(30), IN Currency VARCHAR(10), IN SalaryNegotive VARCHAR(5),
  IN Relocate VARCHAR(5), IN WorkType VARCHAR(10), IN ExperienceLevel VARCHAR(10), IN Available VARCHAR(10),
  IN Description TEXT)
BEGIN
  IF Flag = '0' THEN
    INSERT INTO tblJSResumeDetails (ResumeID, JobPosition, JobCategoryID, JobIndustryID, ProvinceID, City, SalaryFrom,
                                    SalaryTo, Currency, SalaryNegotive, Relocate, WorkType, ExperienceLevel, Available, Description)
    VALUES (ResumeID, JobPosition, NULLIF(JobCategoryID, ''), NULLIF(JobIndustryID, ''), NULLIF(ProvinceID, ''), City,
            NULLIF(SalaryFrom, ''), NULLIF(SalaryTo, ''), Currency, SalaryNegotive = '0', Relocate = '0',
            NULLIF(WorkType, ''), NULLIF(ExperienceLevel, ''), NULLIF(Available, ''), Description)
    ON DUPLICATE KEY UPDATE JobPosition = VALUES(JobPosition), JobCategoryID = VALUES(JobCategoryID),
        JobIndustryID = VALUES(JobIndustryID), ProvinceID = VALUES(ProvinceID), City = VALUES(City),
        SalaryFrom = VALUES(SalaryFrom), SalaryTo = VALUES(SalaryTo), Currency = VALUES(Currency),
        SalaryNegotive = VALUES(SalaryNegotive), Relocate = VALUES(Relocate), WorkType = VALUES(WorkType),
        ExperienceLevel = VALUES(ExperienceLevel), Available = VALUES(Available), Description = VALUES(Description);
  ELSE
    UPDATE tblJSResumeDetails D
       SET D.JobPosition = JobPosition, D.JobCategoryID = NULLIF(JobCategoryID, ''), D.JobIndustryID = NULLIF(JobIndustryID, ''),
           D.ProvinceID = NULLIF(ProvinceID, ''), D.City = City, D.SalaryFrom = NULLIF(SalaryFrom, ''),
           D.SalaryTo = NULLIF(SalaryTo, ''), D.Currency = Currency, D.SalaryNegotive = (SalaryNegotive = '0'),
           D.Relocate = (Relocate = '0'), D.WorkType = NULLIF(WorkType, ''), D.ExperienceLevel = NULLIF(ExperienceLevel, ''),
           D.Available = NULLIF(Available, ''), D.Description = Description
     WHERE D.ResumeID = ResumeID;
  END IF;
END //

-- resumes.aspx: makes the resume the account's active one (tblJSAccounts.ResumeID).
CREATE OR REPLACE PROCEDURE SPActivateResume(IN UserID INT, IN ResumeID INT)
BEGIN
  UPDATE tblJSAccounts A
     SET A.ResumeID = ResumeID
   WHERE A.UserID = UserID
     AND EXISTS (SELECT 1 FROM tblJSResumes R WHERE R.ResumeID = ResumeID AND R.UserID = UserID);
END //

-- RecruitVietnam.ActivateResume: switches one resume of the user on ('1') or off ('0').
CREATE OR REPLACE PROCEDURE SPJSActivateResume(IN UserID INT, IN ResumeID INT, IN Activate VARCHAR(5))
BEGIN
  UPDATE tblJSResumes R
     SET R.Activate = (Activate IN ('1', 'True'))
   WHERE R.ResumeID = ResumeID AND R.UserID = UserID;
END //

-- copyresume.aspx: a copy of the resume and its details under a new title. The copy gets its
-- owner last, so that the statement the CALL reports is the one that makes it the user's.
CREATE OR REPLACE PROCEDURE SPCopyResume(IN UserID INT, IN ResumeID INT, IN Title VARCHAR(200))
BEGIN
  DECLARE NewID INT DEFAULT 0;
  INSERT INTO tblJSResumes (UserID, ResumeTitle, ContactEmail, Objective, Skills, ExperienceYear, HighestQualification,
                            CurrentCompany, Viewable, Confidental, TemplateResume, Activate)
  SELECT 0, Title, R.ContactEmail, R.Objective, R.Skills, R.ExperienceYear, R.HighestQualification,
         R.CurrentCompany, R.Viewable, R.Confidental, R.TemplateResume, R.Activate
    FROM tblJSResumes R
   WHERE R.ResumeID = ResumeID AND R.UserID = UserID;
  IF ROW_COUNT() > 0 THEN
    SET NewID = LAST_INSERT_ID();
    INSERT INTO tblJSResumeDetails (ResumeID, JobPosition, JobCategoryID, JobIndustryID, ProvinceID, City, SalaryFrom,
                                    SalaryTo, Currency, SalaryNegotive, Relocate, WorkType, ExperienceLevel, Available, Description)
    SELECT NewID, D.JobPosition, D.JobCategoryID, D.JobIndustryID, D.ProvinceID, D.City, D.SalaryFrom,
           D.SalaryTo, D.Currency, D.SalaryNegotive, D.Relocate, D.WorkType, D.ExperienceLevel, D.Available, D.Description
      FROM tblJSResumeDetails D
     WHERE D.ResumeID = ResumeID;
    UPDATE tblJSResumes R SET R.UserID = UserID WHERE R.ResumeID = NewID;
  END IF;
END //

-- viewresume.aspx: six result sets: the resume, the person, educations (the columns the page
-- shows, in its order), experiences (JobSummary and Description last), skills, other information.
CREATE OR REPLACE PROCEDURE SPPreviewResume(IN UserID INT, IN ResumeID INT)
BEGIN
  SELECT R.Objective, D.JobPosition, C.JobCategoryName, I.JobIndustryName, D.City, P.ProvinceName,
         NULLIF(CONCAT_WS(' ', NULLIF(CONCAT_WS(' - ', D.SalaryFrom, D.SalaryTo), ''),
                          IF(D.SalaryFrom IS NULL AND D.SalaryTo IS NULL, NULL, D.Currency),
                          IF(D.SalaryNegotive, '(negotiable)', NULL)), '') AS SalaryFrom,
         R.ContactEmail, IF(D.Relocate, 'Yes', 'No') AS ReadyRelocate, W.WorkingTypeName,
         CASE WHEN D.Available = 1 THEN 'Within 1 month' WHEN D.Available = 7 THEN 'After 6 months'
              WHEN D.Available BETWEEN 2 AND 6 THEN CONCAT(D.Available - 1, '-', D.Available, ' months') END AS ResumeAvailable,
         D.Description, R.ExperienceYear
    FROM tblJSResumes R
    LEFT JOIN tblJSResumeDetails D ON D.ResumeID = R.ResumeID
    LEFT JOIN tblJobCategories C ON C.JobCategoryID = D.JobCategoryID
    LEFT JOIN tblJobIndustries I ON I.JobIndustryID = D.JobIndustryID
    LEFT JOIN tblProvinces P ON P.ProvinceID = D.ProvinceID
    LEFT JOIN tblWorkingTypes W ON W.WorkingTypeID = D.WorkType
   WHERE R.UserID = UserID AND R.ResumeID = ResumeID;

  SELECT V.FirstName, V.LastName, V.DOB, CASE V.Gender WHEN 1 THEN 'Male' WHEN 0 THEN 'Female' END AS Gender,
         CASE V.MaritalStatus WHEN 1 THEN 'Single' WHEN 2 THEN 'Married' END AS MaritalStatus, V.RaceName, V.Email,
         V.Address, V.Resident, V.ProvinceName, V.City, V.Telephone, V.Mobile
    FROM vwJSPersonalInfo V
   WHERE V.UserID = UserID;

  SELECT E.School, E.Faculty, E.Major, E.Country, C.CertificateName, E.Mode, E.FromMonthYear, E.ToMonthYear, E.Description
    FROM tblJSEducations E
    LEFT JOIN tblJSCertificates C ON C.CertificateID = E.CertificateID
   WHERE E.UserID = UserID
   ORDER BY E.EducationID;

  SELECT X.Company, X.Address, X.Nationality, P.ProvinceName, C.JobCategoryName, X.JobPosition, X.Salary,
         X.FromMonthYear, X.ToMonthYear, X.JobSummary, X.Description
    FROM tblJSExperiences X
    LEFT JOIN tblProvinces P ON P.ProvinceID = X.ProvinceID
    LEFT JOIN tblJobCategories C ON C.JobCategoryID = X.JobCategoryID
   WHERE X.UserID = UserID
   ORDER BY X.ExperienceID;

  SELECT S.Speed, S.Software, S.VNSpeaking, S.VNReading, S.VNListening, S.ENSpeaking, S.ENReading, S.ENListening,
         S.Description
    FROM tblJSSkills S
   WHERE S.UserID = UserID;

  SELECT O.Strength, O.Weekness, O.Hobbies, O.Family, O.Reference
    FROM tblJSOthers O
   WHERE O.UserID = UserID;
END //

DELIMITER ;
