-- The table of the settings stored in the database (entity Setting), which the Init_v2 schema lacks.
CREATE TABLE dbo.Settings (
    Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_dbo_Settings PRIMARY KEY,
    Name nvarchar(max) NULL,
    Value nvarchar(max) NULL
);
