-- The database ObvoVio (MariaDB SQL, reached through the SQL Server stand-in of stubs/SqlServer).
CREATE DATABASE IF NOT EXISTS ObvoVio CHARACTER SET utf8mb4;
USE ObvoVio;

DELIMITER //
CREATE OR REPLACE FUNCTION getdate() RETURNS DATETIME NOT DETERMINISTIC RETURN NOW() //
DELIMITER ;
