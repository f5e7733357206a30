-- Procedures of the administration pages (Site/Management/).
-- The list procedures take @Total: 1 returns the number of rows as a single value, 0 the rows
-- (the pages page through them with SqlDataAdapter.Fill(start, max)). Values arrive as strings;
-- a state of 2 (or empty) means any. Parameters that share a column's name are told apart by
-- qualifying the columns.
USE ObvoVio;

DELIMITER //

-- Management/login (RecruitVietnam.AdminLogin): the encrypted password and the full name.
CREATE OR REPLACE PROCEDURE SPAdminLogin(IN UserName VARCHAR(50))
BEGIN
  SELECT A.Password, A.FullName
  FROM tblAdministrators A
  WHERE A.UserName = UserName AND A.Activate = 1;
END //

-- JobSeekerAccounts.aspx: @Activate 1 active, 0 inactive, 2 all; @Keyword '%text%' or empty,
-- matched against the e-mail and the name.
CREATE OR REPLACE PROCEDURE SPAllJobSeekerAccounts(IN Activate VARCHAR(10), IN Keyword VARCHAR(210),
                                                   IN Total VARCHAR(10))
BEGIN
  DECLARE state INT DEFAULT IFNULL(NULLIF(Activate, ''), 2);
  DECLARE word VARCHAR(210) DEFAULT IFNULL(NULLIF(Keyword, ''), '%');
  IF Total = '1' THEN
    SELECT COUNT(*) FROM tblJSAccounts A
    WHERE (state = 2 OR A.Activate = state)
      AND (A.Email LIKE word OR CONCAT(A.FirstName, ' ', A.LastName) LIKE word);
  ELSE
    SELECT A.UserID, A.Email, A.FirstName, A.LastName, A.Activate, A.CreatedDate, A.LastLogin
    FROM tblJSAccounts A
    WHERE (state = 2 OR A.Activate = state)
      AND (A.Email LIKE word OR CONCAT(A.FirstName, ' ', A.LastName) LIKE word)
    ORDER BY A.UserID DESC;
  END IF;
END //

-- RecruiterAccounts.aspx: as above, the keyword matched against the e-mail, company names and contact.
CREATE OR REPLACE PROCEDURE SPAllRecruiterAccounts(IN Activate VARCHAR(10), IN Keyword VARCHAR(210),
                                                   IN Total VARCHAR(10))
BEGIN
  DECLARE state INT DEFAULT IFNULL(NULLIF(Activate, ''), 2);
  DECLARE word VARCHAR(210) DEFAULT IFNULL(NULLIF(Keyword, ''), '%');
  IF Total = '1' THEN
    SELECT COUNT(*) FROM tblRCAccounts A
    WHERE (state = 2 OR A.Activate = state)
      AND (A.Email LIKE word OR A.CompanyName LIKE word OR IFNULL(A.EnglishName, '') LIKE word
           OR IFNULL(A.Contact, '') LIKE word);
  ELSE
    SELECT A.RecruiterID, A.CompanyName, A.Email, A.Contact, A.Phone, A.Activate, A.CreatedDate
    FROM tblRCAccounts A
    WHERE (state = 2 OR A.Activate = state)
      AND (A.Email LIKE word OR A.CompanyName LIKE word OR IFNULL(A.EnglishName, '') LIKE word
           OR IFNULL(A.Contact, '') LIKE word)
    ORDER BY A.RecruiterID DESC;
  END IF;
END //

-- resumemanager.aspx: resumes with their details; @ProvinceID, @CategoryID and @Availability
-- 0 (or empty) = any. Available (column 5 of the grid) is the number of months, 1..7.
CREATE OR REPLACE PROCEDURE SPViewAllResumes(IN ProvinceID VARCHAR(10), IN CategoryID VARCHAR(10),
                                             IN Availability VARCHAR(10), IN Total VARCHAR(10))
BEGIN
  DECLARE province INT DEFAULT IFNULL(NULLIF(ProvinceID, ''), 0);
  DECLARE category INT DEFAULT IFNULL(NULLIF(CategoryID, ''), 0);
  DECLARE available INT DEFAULT IFNULL(NULLIF(Availability, ''), 0);
  IF Total = '1' THEN
    SELECT COUNT(*)
    FROM tblJSResumes R JOIN tblJSResumeDetails D ON D.ResumeID = R.ResumeID
    WHERE (province = 0 OR D.ProvinceID = province)
      AND (category = 0 OR D.JobCategoryID = category)
      AND (available = 0 OR D.Available = available);
  ELSE
    SELECT R.ResumeID, R.ResumeTitle, CONCAT(A.FirstName, ' ', A.LastName) AS FullName, D.JobPosition,
           D.Available, P.ProvinceName, C.JobCategoryName, R.UpdatedDate
    FROM tblJSResumes R
    JOIN tblJSResumeDetails D ON D.ResumeID = R.ResumeID
    LEFT JOIN tblJSAccounts A ON A.UserID = R.UserID
    LEFT JOIN tblProvinces P ON P.ProvinceID = D.ProvinceID
    LEFT JOIN tblJobCategories C ON C.JobCategoryID = D.JobCategoryID
    WHERE (province = 0 OR D.ProvinceID = province)
      AND (category = 0 OR D.JobCategoryID = category)
      AND (available = 0 OR D.Available = available)
    ORDER BY R.ResumeID DESC;
  END IF;
END //

-- jobmanager.aspx: job postings by state (@Activate 1 active, 0 inactive, 2 all).
CREATE OR REPLACE PROCEDURE SPAllJobs(IN Activate VARCHAR(10), IN Total VARCHAR(10))
BEGIN
  DECLARE state INT DEFAULT IFNULL(NULLIF(Activate, ''), 2);
  IF Total = '1' THEN
    SELECT COUNT(*) FROM tblRCJobPostings J
    WHERE state = 2 OR J.Activate = state;
  ELSE
    SELECT J.JobID, J.RecruiterID, J.JobTitle, A.CompanyName, J.WorkLocation, J.PostedDate, J.ClosedDate,
           J.ViewedNo, J.Activate
    FROM tblRCJobPostings J
    LEFT JOIN tblRCAccounts A ON A.RecruiterID = J.RecruiterID
    WHERE state = 2 OR J.Activate = state
    ORDER BY J.JobID DESC;
  END IF;
END //

-- jobpurchases.aspx: sales packages (@PaidStatus 0 unpaid, 1 paid, 2 all), one row for each
-- order line, the lines of a package together (the page blanks a package's columns after its
-- first line and hides PaidStatus and RecruiterID).
CREATE OR REPLACE PROCEDURE SPAllJobsPurchases(IN PaidStatus VARCHAR(10), IN Total VARCHAR(10))
BEGIN
  DECLARE state INT DEFAULT IFNULL(NULLIF(PaidStatus, ''), 2);
  IF Total = '1' THEN
    SELECT COUNT(*)
    FROM tblSalesPackage S LEFT JOIN tblSalesPackageDetails L ON L.SalesPackageID = S.SalesPackageID
    WHERE state = 2 OR S.PaidStatus = state;
  ELSE
    SELECT S.SalesPackageID, A.CompanyName, S.ContactName, L.ItemName, L.Quantity, L.Amount,
           S.TotalAmount, S.OrderDate, S.PaymentBy, S.PaidStatus, S.PaidDate, S.RecruiterID
    FROM tblSalesPackage S
    LEFT JOIN tblSalesPackageDetails L ON L.SalesPackageID = S.SalesPackageID
    LEFT JOIN tblRCAccounts A ON A.RecruiterID = S.RecruiterID
    WHERE state = 2 OR S.PaidStatus = state
    ORDER BY S.SalesPackageID DESC, L.DetailID;
  END IF;
END //

DELIMITER ;
