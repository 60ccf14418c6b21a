CREATE TABLE IF NOT EXISTS language (LangID INT PRIMARY KEY, CultureString VARCHAR(20) NOT NULL);
CREATE TABLE IF NOT EXISTS productlevel (ProductLevelID INT PRIMARY KEY, ProductLevelName VARCHAR(100) NOT NULL);
CREATE TABLE IF NOT EXISTS staffrolepermission (StaffRoleID INT, PermissionItemID INT, ProductLevelID INT, PRIMARY KEY (StaffRoleID, PermissionItemID, ProductLevelID));
REPLACE INTO language VALUES (1, 'en-US');
REPLACE INTO productlevel VALUES (1, 'Shop'), (2, 'Main Store'), (3, 'Back Store');
REPLACE INTO staffrolepermission VALUES (1, 57, 2), (1, 57, 3);
