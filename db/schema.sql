-- Database of the element details page (MariaDB in place of SQL Server). Run as root; it
-- drops and makes the database anew, with a few seed rows, since no page here creates
-- specifications, test categories or test types.
DROP DATABASE IF EXISTS labmaster;
CREATE DATABASE labmaster CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'labmaster'@'127.0.0.1' IDENTIFIED BY 'labmaster';
CREATE USER IF NOT EXISTS 'labmaster'@'localhost' IDENTIFIED BY 'labmaster';
GRANT ALL PRIVILEGES ON labmaster.* TO 'labmaster'@'127.0.0.1';
GRANT ALL PRIVILEGES ON labmaster.* TO 'labmaster'@'localhost';
USE labmaster;

CREATE TABLE tbSpecification (
    SpecID INT AUTO_INCREMENT PRIMARY KEY,
    SpecNm VARCHAR(150) NOT NULL,
    SpecDescription VARCHAR(250)
);
CREATE TABLE tbTestCategory (
    TestCatId INT AUTO_INCREMENT PRIMARY KEY,
    TestCatNm VARCHAR(150) NOT NULL,
    TestCatDescription VARCHAR(250),
    Quantity INT
);
CREATE TABLE tbTestTypeMaster (
    TestTypeId INT AUTO_INCREMENT PRIMARY KEY,
    TestCatID INT NOT NULL,
    TestTypeNm VARCHAR(150) NOT NULL,
    TestTypeDescription VARCHAR(250),
    Observation INT
);
-- One row a grade code of a specification and test type.
CREATE TABLE tbGradeMaster (
    GradeID INT AUTO_INCREMENT PRIMARY KEY,
    SpecID INT NOT NULL,
    TestTypeID INT NOT NULL,
    GradeCode VARCHAR(50) NOT NULL,
    GradeDescription VARCHAR(250)
);
CREATE TABLE tbTestParaMaster (
    ParaID INT AUTO_INCREMENT PRIMARY KEY,
    ParaNm VARCHAR(150) NOT NULL,
    ParaNomenclature VARCHAR(150),
    ParaDescription VARCHAR(250),
    TestTypeID INT NOT NULL,
    Unit INT,
    ParaDataType VARCHAR(50),
    SetAsDefault TINYINT(1)
);
-- Min, max and default of a parameter for one grade.
CREATE TABLE tbElementDetails (
    ElementID INT AUTO_INCREMENT PRIMARY KEY,
    ParaID INT NOT NULL,
    GradeID INT NOT NULL,
    MinValue DECIMAL(18,2),
    `MaxValue` DECIMAL(18,2),
    SetDefault TINYINT(1)
);
CREATE TABLE tbAuditData (
    AuditID INT AUTO_INCREMENT PRIMARY KEY,
    UserId INT,
    ActionDate VARCHAR(20),
    ActionCategory INT,
    RecordId INT,
    Operation VARCHAR(150),
    ActionComment INT,
    Remark VARCHAR(250)
);

INSERT INTO tbSpecification (SpecNm, SpecDescription) VALUES
    ('ASTM A36', 'Carbon structural steel'),
    ('ASTM A106', 'Seamless carbon steel pipe'),
    ('IS 2062', 'Hot rolled structural steel');
INSERT INTO tbTestCategory (TestCatNm, TestCatDescription, Quantity) VALUES
    ('Chemical', 'Chemical analysis', 1),
    ('Mechanical', 'Mechanical testing', 1);
INSERT INTO tbTestTypeMaster (TestCatID, TestTypeNm, TestTypeDescription, Observation) VALUES
    (1, 'Spectro Analysis', 'Spectrometer', 0),
    (1, 'Carbon Sulphur', 'Combustion analysis', 0),
    (2, 'Tensile', 'Tensile test', 1),
    (2, 'Impact', 'Charpy impact', 1);
