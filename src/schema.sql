CREATE TABLE Customer (Id INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE AcademicYear (Id INTEGER PRIMARY KEY, Name TEXT, IsActive INTEGER, IsCurrent INTEGER, YearStart TEXT, YearEnd TEXT);
CREATE TABLE CourseMaster (Id INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE SemesterMaster (Id INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE SubjectMaster (Id INTEGER PRIMARY KEY, Code TEXT, Name TEXT);
CREATE TABLE DistributionCourse (AcademicYearId INTEGER, SemesterMasterId INTEGER, CourseMasterId INTEGER, SubjectMasterId INTEGER);
CREATE TABLE OBECO (Id INTEGER PRIMARY KEY, AcademicYearId INTEGER, SemesterMasterId INTEGER, CourseMasterId INTEGER, SubjectMasterId INTEGER,
    Type INTEGER, Name TEXT, Description TEXT, ProgramType INTEGER, CL TEXT, Q_List TEXT, Weightage REAL);
