-- Procedures of the job seekers' account pages: register (SPJSAccount, SPJSActivateAccount),
-- login (SPLogin), change and forgot password (SPChangePassword, SPForgotPassword) and
-- my account (SPResetResume). @Type 0 = job seeker account (tblJSAccounts), the only type
-- the pages send; @Type 1 = recruiter account (tblRCAccounts) in SPLogin, SPChangePassword and
-- SPForgotPassword, as RecruitVietnam's callers send it. Passwords arrive and are stored encrypted
-- by SecurityProvider.RCVEncPwd.
-- Parameters share names with columns: columns are always named through a table alias.
USE ObvoVio;

DELIMITER //

-- New account (@UserID 0: @ReturnValue = the new UserID; an e-mail already taken fails on
-- UK_tblJSAccounts_Email, which the stand-in reports as SQL Server error 2627) or update of
-- an account (@Password empty = keep the password; @ReturnValue = @UserID).
CREATE OR REPLACE PROCEDURE SPJSAccount(IN UserID VARCHAR(20), IN Email VARCHAR(150), IN Password VARCHAR(255),
                                        IN FirstName VARCHAR(100), IN LastName VARCHAR(100), IN Newsletter VARCHAR(5),
                                        IN JobAlert VARCHAR(5), IN CompanyInfo VARCHAR(5), OUT ReturnValue INT)
BEGIN
  IF IFNULL(NULLIF(UserID, ''), '0') = '0' THEN
    INSERT INTO tblJSAccounts (Email, Password, FirstName, LastName, Newsletter, JobAlert, CompanyInfo)
    VALUES (Email, Password, IFNULL(FirstName, ''), IFNULL(LastName, ''), Newsletter = '1', JobAlert = '1', CompanyInfo = '1');
    SET ReturnValue = LAST_INSERT_ID();
  ELSE
    SET ReturnValue = UserID;
    UPDATE tblJSAccounts A
    SET A.Email = IFNULL(NULLIF(Email, ''), A.Email),
        A.Password = IFNULL(NULLIF(Password, ''), A.Password),
        A.FirstName = IFNULL(FirstName, ''), A.LastName = IFNULL(LastName, ''),
        A.Newsletter = Newsletter = '1', A.JobAlert = JobAlert = '1', A.CompanyInfo = CompanyInfo = '1'
    WHERE A.UserID = UserID;
  END IF;
END //

-- Activate ('1') or deactivate ('0') an account.
CREATE OR REPLACE PROCEDURE SPJSActivateAccount(IN UserID VARCHAR(20), IN Activate VARCHAR(5))
BEGIN
  UPDATE tblJSAccounts A SET A.Activate = Activate = '1' WHERE A.UserID = UserID;
END //

-- The account of an e-mail: encrypted password, UserID, full name, active resume and default
-- cover letter; a recruiter's: encrypted password, RecruiterID, CompanyName (no row: no such e-mail).
CREATE OR REPLACE PROCEDURE SPLogin(IN Type VARCHAR(5), IN Email VARCHAR(150))
BEGIN
  IF Type = '1' THEN
    SELECT R.Password, R.RecruiterID, R.CompanyName FROM tblRCAccounts R WHERE R.Email = Email;
  ELSE
    SELECT A.Password, A.UserID, CONCAT(A.FirstName, ' ', A.LastName) AS FullName, A.ResumeID, A.CoverLetterID
    FROM tblJSAccounts A
    WHERE A.Email = Email AND IFNULL(NULLIF(Type, ''), '0') = '0';
  END IF;
END //

-- @ReturnValue 1 when the e-mail and old password match and the new password is stored, else 0.
CREATE OR REPLACE PROCEDURE SPChangePassword(IN Type VARCHAR(5), IN Email VARCHAR(150), IN OldPassword VARCHAR(255),
                                             IN NewPassword VARCHAR(255), OUT ReturnValue INT)
BEGIN
  SET ReturnValue = 0;
  IF IFNULL(NULLIF(Type, ''), '0') = '0' AND IFNULL(NewPassword, '') <> ''
     AND EXISTS (SELECT 1 FROM tblJSAccounts A WHERE A.Email = Email AND A.Password = OldPassword) THEN
    SET ReturnValue = 1;
    UPDATE tblJSAccounts A SET A.Password = NewPassword WHERE A.Email = Email AND A.Password = OldPassword;
  ELSEIF Type = '1' AND IFNULL(NewPassword, '') <> ''
     AND EXISTS (SELECT 1 FROM tblRCAccounts R WHERE R.Email = Email AND R.Password = OldPassword) THEN
    SET ReturnValue = 1;
    UPDATE tblRCAccounts R SET R.Password = NewPassword WHERE R.Email = Email AND R.Password = OldPassword;
  END IF;
END //

-- The encrypted password of the account with this e-mail, full name ("First Last") and date of
-- birth (yyyy-mm-dd, as personal.aspx shows it); an account with no date of birth on file
-- matches an empty date. A recruiter's: e-mail and Contact as the full name (no date of birth).
-- No row when nothing matches.
CREATE OR REPLACE PROCEDURE SPForgotPassword(IN Type VARCHAR(5), IN Email VARCHAR(150), IN FullName VARCHAR(210),
                                             IN DateOfBirth VARCHAR(30))
BEGIN
  SELECT A.Password
  FROM tblJSAccounts A
  WHERE A.Email = Email AND IFNULL(NULLIF(Type, ''), '0') = '0'
    AND CONCAT(A.FirstName, ' ', A.LastName) = TRIM(FullName)
    AND (A.DOB IS NULL AND IFNULL(TRIM(DateOfBirth), '') = ''
         OR DATE(A.DOB) = STR_TO_DATE(TRIM(DateOfBirth), '%Y-%m-%d'))
  UNION ALL
  SELECT R.Password FROM tblRCAccounts R WHERE R.Email = Email AND Type = '1' AND R.Contact = TRIM(FullName);
END //

-- Sets the statistics of the user's active resume (viewed, saved, contacted) back to 0,
-- keeping its updated date.
CREATE OR REPLACE PROCEDURE SPResetResume(IN UserID VARCHAR(20), IN ResumeID VARCHAR(20))
BEGIN
  UPDATE tblJSResumes R
  SET R.ViewedNo = 0, R.SavedNo = 0, R.ContactedNo = 0, R.UpdatedDate = R.UpdatedDate
  WHERE R.UserID = UserID AND R.ResumeID = ResumeID;
END //

DELIMITER ;
