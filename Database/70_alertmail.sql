-- Procedures of the console program AlertMail (AlertMail/): bulk mail (B), job alerts (J),
-- resume alerts (R) and the newsletter (N). The alerts themselves are read by AlertMail's own SQL
-- from tblJSJobAlerts / tblResumeAlerts (Activate = 1 and the schedule it is run with).
USE ObvoVio;

DELIMITER //

-- B: the queued mails; BulkEmail fills the template of EmailType (0 forgot password, 1 new job
-- seeker, 2 new recruiter, 3 send to friend) and deletes the rows it has sent.
CREATE OR REPLACE PROCEDURE SPGetBulkEmails()
BEGIN
  SELECT EmailID, ToAddress, Subject, EmailType, FullName, Password
  FROM tblEmails
  ORDER BY EmailID;
END //

-- J: the open jobs (Activate = 1, ClosedDate not past, of a recruiter account) that match one job alert.
-- @Keyword and @WorkLocation come as '%text%'; @Category / @Industry 0 (or empty) = any.
CREATE OR REPLACE PROCEDURE SPGetJobAlerts(IN Keyword VARCHAR(210), IN WorkLocation VARCHAR(210),
                                           IN Category VARCHAR(20), IN Industry VARCHAR(20))
BEGIN
  SELECT J.JobID, J.RecruiterID, J.JobTitle, J.WorkLocation, C.JobCategoryName
  FROM tblRCJobPostings J
  JOIN tblRCAccounts A ON A.RecruiterID = J.RecruiterID
  LEFT JOIN tblJobCategories C ON C.JobCategoryID = J.JobCategoryID
  LEFT JOIN tblProvinces P ON P.ProvinceID = J.ProvinceID
  WHERE J.Activate = 1
    AND (J.ClosedDate IS NULL OR J.ClosedDate >= CURDATE())
    AND (J.JobTitle LIKE IFNULL(Keyword, '%') OR J.JobSkill LIKE Keyword OR J.JobSummary LIKE Keyword)
    AND (IFNULL(J.WorkLocation, '') LIKE IFNULL(WorkLocation, '%') OR P.ProvinceName LIKE WorkLocation)
    AND (IFNULL(NULLIF(Category, ''), '0') = '0' OR J.JobCategoryID = Category)
    AND (IFNULL(NULLIF(Industry, ''), '0') = '0' OR J.JobIndustryID = Industry)
  ORDER BY J.PostedDate DESC, J.JobID DESC;
END //

-- R: the active resumes of active job seekers that match one resume alert (keyword in the title,
-- desired position, skills or objective; place in the desired city or province; category,
-- industry and highest qualification, 0 = any).
CREATE OR REPLACE PROCEDURE SPGetResumeAlerts(IN KeyWord VARCHAR(210), IN WorkLocation VARCHAR(210),
                                              IN Category VARCHAR(20), IN Industry VARCHAR(20),
                                              IN Certificate VARCHAR(20))
BEGIN
  SELECT R.ResumeID, CONCAT(A.FirstName, ' ', A.LastName) AS FullName, D.JobPosition, C.JobCategoryName
  FROM tblJSResumes R
  JOIN tblJSAccounts A ON A.UserID = R.UserID
  JOIN tblJSResumeDetails D ON D.ResumeID = R.ResumeID
  LEFT JOIN tblJobCategories C ON C.JobCategoryID = D.JobCategoryID
  LEFT JOIN tblProvinces P ON P.ProvinceID = D.ProvinceID
  WHERE R.Activate = 1 AND A.Activate = 1
    AND (R.ResumeTitle LIKE IFNULL(KeyWord, '%') OR D.JobPosition LIKE KeyWord
         OR R.Skills LIKE KeyWord OR R.Objective LIKE KeyWord)
    AND (IFNULL(D.City, '') LIKE IFNULL(WorkLocation, '%') OR P.ProvinceName LIKE WorkLocation)
    AND (IFNULL(NULLIF(Category, ''), '0') = '0' OR D.JobCategoryID = Category)
    AND (IFNULL(NULLIF(Industry, ''), '0') = '0' OR D.JobIndustryID = Industry)
    AND (IFNULL(NULLIF(Certificate, ''), '0') = '0' OR R.HighestQualification = Certificate)
  ORDER BY R.UpdatedDate DESC, R.ResumeID DESC;
END //

-- N: the addresses of the active job seekers and recruiters who asked for the newsletter.
CREATE OR REPLACE PROCEDURE SPGetEmailsForNewsletter()
BEGIN
  SELECT Email FROM tblJSAccounts WHERE Newsletter = 1 AND Activate = 1
  UNION
  SELECT Email FROM tblRCAccounts WHERE Newsletter = 1 AND Activate = 1;
END //

DELIMITER ;
