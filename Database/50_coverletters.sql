-- Job seekers' cover letters (MariaDB SQL): the list, the default letter, writing and editing,
-- copying. Loaded again at every start (CREATE OR REPLACE).
-- Parameters keep the names the code sends; values come as text (empty strings too). Where a
-- parameter has a column's name, the column is always written with its table alias: a bare name
-- is the parameter. The default letter is tblJSAccounts.CoverLetterID (0 = none).
-- A user keeps at most five letters (coverletters.aspx and copyletter.aspx disable their buttons at five).
USE ObvoVio;

DELIMITER //

-- coverletters.aspx: cell 0 LetterID, cell 2 the subject (the link to coverletter.aspx), then the dates.
CREATE OR REPLACE PROCEDURE SPViewCoverLetter(IN UserID INT)
BEGIN
  SELECT L.LetterID, L.Subject, L.CreatedDate, L.UpdatedDate
    FROM tblJSCoverLetters L
   WHERE L.UserID = UserID
   ORDER BY L.LetterID;
END //

-- coverletters.aspx: makes one of the user's letters the default one.
CREATE OR REPLACE PROCEDURE SPDefaultCoverLetter(IN UserID INT, IN CoverLetterID INT)
BEGIN
  UPDATE tblJSAccounts A
     SET A.CoverLetterID = CoverLetterID
   WHERE A.UserID = UserID
     AND EXISTS (SELECT 1 FROM tblJSCoverLetters L WHERE L.LetterID = CoverLetterID AND L.UserID = UserID);
END //

-- coverletter.aspx (RecruitVietnam.AddNewOrUpdateCoverLetter): @LetterID 0 = new letter.
CREATE OR REPLACE PROCEDURE SPJSCoverLetter(IN UserID INT, IN LetterID VARCHAR(20), IN Subject VARCHAR(255), IN Body MEDIUMTEXT)
BEGIN
  IF IFNULL(LetterID, '0') IN ('', '0') THEN
    INSERT INTO tblJSCoverLetters (UserID, Subject, Body)
    VALUES (UserID, IFNULL(Subject, ''), Body);
  ELSE
    UPDATE tblJSCoverLetters L
       SET L.Subject = IFNULL(Subject, ''), L.Body = Body
     WHERE L.LetterID = LetterID AND L.UserID = UserID;
  END IF;
END //

-- copyletter.aspx: a copy of one of the user's letters under a new subject (@Title; empty keeps
-- the subject), made only while the user has fewer than five letters.
CREATE OR REPLACE PROCEDURE SPCopyLetter(IN UserID INT, IN LetterID INT, IN Title VARCHAR(255))
BEGIN
  INSERT INTO tblJSCoverLetters (UserID, Subject, Body)
  SELECT UserID, IFNULL(NULLIF(Title, ''), L.Subject), L.Body
    FROM tblJSCoverLetters L
   WHERE L.LetterID = LetterID AND L.UserID = UserID
     AND (SELECT COUNT(*) FROM tblJSCoverLetters C WHERE C.UserID = UserID) < 5;
END //

DELIMITER ;
