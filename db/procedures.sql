-- Stored procedures of the element details page. Each takes every parameter the page passes,
-- named as the page names it without '@'; @flag picks the job. Columns are qualified, since a
-- parameter hides a column of the same name.
USE labmaster;
DELIMITER //

CREATE PROCEDURE sp_tbTestCategory(IN flag INT, IN TestCatId INT, IN TestCatNm VARCHAR(150),
    IN TestCatDescription VARCHAR(250), IN Quantity INT,
    OUT ResultId VARCHAR(150), OUT OutParaID VARCHAR(150), OUT OutParaTable VARCHAR(150))
BEGIN
    -- 2: every category
    IF flag = 2 THEN
        SELECT c.TestCatId, c.TestCatNm FROM tbTestCategory c ORDER BY c.TestCatNm;
    END IF;
END //

CREATE PROCEDURE sp_tbTestTypeMaster(IN flag INT, IN TestTypeId INT, IN TestCatID INT,
    IN TestTypeNm VARCHAR(150), IN TestTypeDescription VARCHAR(250), IN Observation INT,
    OUT ResultId VARCHAR(150), OUT OutParaID VARCHAR(150), OUT OutParaTable VARCHAR(150))
BEGIN
    -- 1: new test type of a category ('1', its id and the operation; '2' when the name exists)
    IF flag = 1 THEN
        IF EXISTS (SELECT 1 FROM tbTestTypeMaster t WHERE t.TestCatID = TestCatID AND t.TestTypeNm = TestTypeNm) THEN
            SET ResultId = '2';
        ELSE
            INSERT INTO tbTestTypeMaster (TestCatID, TestTypeNm, TestTypeDescription, Observation)
                VALUES (TestCatID, TestTypeNm, TestTypeDescription, Observation);
            SET ResultId = '1', OutParaID = LAST_INSERT_ID(), OutParaTable = 'Insert into tbTestTypeMaster';
        END IF;
    -- 2: every test type
    ELSEIF flag = 2 THEN
        SELECT t.TestTypeId, t.TestTypeNm FROM tbTestTypeMaster t ORDER BY t.TestTypeNm;
    -- 12: test types of a category
    ELSEIF flag = 12 THEN
        SELECT t.TestTypeId, t.TestTypeNm FROM tbTestTypeMaster t WHERE t.TestCatID = TestCatID ORDER BY t.TestTypeNm;
    END IF;
END //

-- SpecID is text: the page passes hdnSpecid's value, "" when nothing was picked, which then
-- matches no grade (SQL Server took it as 0).
CREATE PROCEDURE sp_tbSpecification(IN flag INT, IN SpecID VARCHAR(20), IN SpecNm VARCHAR(150),
    IN SpecDescription VARCHAR(250),
    OUT ResultId VARCHAR(150), OUT OutParaID VARCHAR(150), OUT OutParaTable VARCHAR(150))
BEGIN
    -- 3: grade codes of a specification
    IF flag = 3 THEN
        SELECT DISTINCT g.GradeCode FROM tbGradeMaster g WHERE g.SpecID = SpecID ORDER BY g.GradeCode;
    -- 7: specifications whose name starts with SpecNm
    ELSEIF flag = 7 THEN
        SELECT s.SpecID, s.SpecNm FROM tbSpecification s WHERE s.SpecNm LIKE CONCAT(SpecNm, '%') ORDER BY s.SpecNm;
    -- 8: id of a specification name
    ELSEIF flag = 8 THEN
        SELECT s.SpecID FROM tbSpecification s WHERE s.SpecNm = SpecNm LIMIT 1;
    END IF;
END //

CREATE PROCEDURE sp_tbGradeMaster(IN flag INT, IN GradeID INT, IN SpecID INT, IN TestTypeID INT,
    IN GradeCode VARCHAR(50), IN GradeDescription VARCHAR(250),
    OUT ResultId VARCHAR(150), OUT OutParaID VARCHAR(150), OUT OutParaTable VARCHAR(150))
BEGIN
    -- 1: new grade of a specification and test type ('1', its id and the operation; '2' when it exists)
    IF flag = 1 THEN
        IF EXISTS (SELECT 1 FROM tbGradeMaster g WHERE g.SpecID = SpecID AND g.TestTypeID = TestTypeID AND g.GradeCode = GradeCode) THEN
            SET ResultId = '2';
        ELSE
            INSERT INTO tbGradeMaster (SpecID, TestTypeID, GradeCode, GradeDescription)
                VALUES (SpecID, TestTypeID, GradeCode, GradeDescription);
            SET ResultId = '1', OutParaID = LAST_INSERT_ID(), OutParaTable = 'Insert into tbGradeMaster';
        END IF;
    -- 9: categories and test types linked to a specification and grade code
    ELSEIF flag = 9 THEN
        SELECT c.TestCatId, c.TestCatNm, t.TestTypeId, t.TestTypeNm
            FROM tbGradeMaster g
            JOIN tbTestTypeMaster t ON t.TestTypeId = g.TestTypeID
            JOIN tbTestCategory c ON c.TestCatId = t.TestCatID
            WHERE g.SpecID = SpecID AND g.GradeCode = GradeCode ORDER BY c.TestCatNm, t.TestTypeNm;
    -- 10: parameters of a test type, with the grade's min, max and default (empty where it has none)
    ELSEIF flag = 10 THEN
        SELECT p.ParaID, p.ParaNm, e.MinValue, e.`MaxValue`, e.SetDefault
            FROM tbTestParaMaster p LEFT JOIN tbElementDetails e ON e.ParaID = p.ParaID AND e.GradeID = GradeID
            WHERE p.TestTypeID = TestTypeID ORDER BY p.ParaID;
    -- 11: grade id of a specification, test type and grade code
    ELSEIF flag = 11 THEN
        SELECT g.GradeID FROM tbGradeMaster g
            WHERE g.SpecID = SpecID AND g.TestTypeID = TestTypeID AND g.GradeCode = GradeCode LIMIT 1;
    -- 13: test types linked to a specification and grade code
    ELSEIF flag = 13 THEN
        SELECT DISTINCT t.TestTypeId, t.TestTypeNm
            FROM tbGradeMaster g JOIN tbTestTypeMaster t ON t.TestTypeId = g.TestTypeID
            WHERE g.SpecID = SpecID AND g.GradeCode = GradeCode ORDER BY t.TestTypeNm;
    END IF;
END //

CREATE PROCEDURE sp_tbTestParaMaster(IN flag INT, IN ParaID INT, IN ParaNm VARCHAR(150),
    IN ParaNomenclature VARCHAR(150), IN ParaDescription VARCHAR(250), IN TestTypeID INT, IN Unit INT,
    IN ParaDataType VARCHAR(50), IN SetAsDefault INT,
    OUT ResultId VARCHAR(150), OUT OutParaID VARCHAR(150), OUT OutParaTable VARCHAR(150))
BEGIN
    -- 1: new parameter of a test type ('1' and its id; '2' when the test type has the name)
    IF flag = 1 THEN
        IF EXISTS (SELECT 1 FROM tbTestParaMaster p WHERE p.TestTypeID = TestTypeID AND p.ParaNm = ParaNm) THEN
            SET ResultId = '2';
        ELSE
            INSERT INTO tbTestParaMaster (ParaNm, ParaNomenclature, ParaDescription, TestTypeID, Unit, ParaDataType, SetAsDefault)
                VALUES (ParaNm, ParaNomenclature, ParaDescription, TestTypeID, Unit, ParaDataType, SetAsDefault);
            SET ResultId = '1', OutParaID = LAST_INSERT_ID(), OutParaTable = 'Insert into tbTestParaMaster';
        END IF;
    -- 4: remove a parameter ('0'), unless element details of another grade use it as well ('1')
    ELSEIF flag = 4 THEN
        IF (SELECT COUNT(*) FROM tbElementDetails e WHERE e.ParaID = ParaID) > 1 THEN
            SET ResultId = '1';
        ELSE
            DELETE FROM tbTestParaMaster WHERE tbTestParaMaster.ParaID = ParaID;
            SET ResultId = '0';
        END IF;
    END IF;
END //

CREATE PROCEDURE sp_tbElementDetails(IN flag INT, IN ParaID INT, IN GradeID INT,
    IN MinValue DECIMAL(18,2), IN `MaxValue` DECIMAL(18,2), IN SetDefault INT,
    OUT ResultId VARCHAR(150), OUT OutParaID VARCHAR(150), OUT OutParaTable VARCHAR(150))
BEGIN
    -- 1: min, max and default of a parameter for a grade, inserted or rewritten
    IF flag = 1 THEN
        IF EXISTS (SELECT 1 FROM tbElementDetails e WHERE e.ParaID = ParaID AND e.GradeID = GradeID) THEN
            UPDATE tbElementDetails e SET e.MinValue = MinValue, e.`MaxValue` = `MaxValue`, e.SetDefault = SetDefault
                WHERE e.ParaID = ParaID AND e.GradeID = GradeID;
        ELSE
            INSERT INTO tbElementDetails (ParaID, GradeID, MinValue, `MaxValue`, SetDefault)
                VALUES (ParaID, GradeID, MinValue, `MaxValue`, SetDefault);
        END IF;
        SET ResultId = '1';
    -- 2: remove it
    ELSEIF flag = 2 THEN
        DELETE FROM tbElementDetails WHERE tbElementDetails.ParaID = ParaID AND tbElementDetails.GradeID = GradeID;
        SET ResultId = '1';
    END IF;
END //

DELIMITER ;
