-- Schema of the user defined report menus, their user rights, and the departments and users
-- that the rights are given to.

CREATE SEQUENCE "UserReportMasterListSeq";
CREATE TABLE "UserReportMasterList" (
    "UserReportMasterListId" numeric(18,0) PRIMARY KEY DEFAULT nextval('"UserReportMasterListSeq"'),
    "ParentUserReportMasterListId" numeric(18,0) NOT NULL DEFAULT 0,
    "MenuCaption" varchar(100) NOT NULL,
    "UserReportFileName" varchar(260) NOT NULL DEFAULT '',
    "IsReport" boolean NOT NULL DEFAULT false,
    "DetailDescription" varchar(500) NOT NULL DEFAULT '',
    "MenuIndex" smallint NOT NULL DEFAULT 1,
    "UserMasterId" numeric(18,0) NOT NULL DEFAULT 0
);

CREATE SEQUENCE "DepartmentMasterSeq";
CREATE TABLE "DepartmentMaster" (
    "DepartmentMasterId" numeric(18,0) PRIMARY KEY DEFAULT nextval('"DepartmentMasterSeq"'),
    "DepartmentName" varchar(100) NOT NULL
);

CREATE SEQUENCE "UserMasterSeq";
CREATE TABLE "UserMaster" (
    "UserMasterId" numeric(18,0) PRIMARY KEY DEFAULT nextval('"UserMasterSeq"'),
    "UserName" varchar(100) NOT NULL,
    "DepartmentMasterId" numeric(18,0) NOT NULL REFERENCES "DepartmentMaster"
);

CREATE SEQUENCE "UserReportListRightsSeq";
CREATE TABLE "UserReportListRights" (
    "UserReportListId" numeric(18,0) PRIMARY KEY DEFAULT nextval('"UserReportListRightsSeq"'),
    "UserMasterId" numeric(18,0) NOT NULL REFERENCES "UserMaster",
    "UserReportMasterListId" numeric(18,0) NOT NULL REFERENCES "UserReportMasterList"
);

-- The system menu that the dialogs lock, and the first department and user.
INSERT INTO "UserReportMasterList" ("MenuCaption", "MenuIndex") VALUES ('ACTION', 1);
INSERT INTO "DepartmentMaster" ("DepartmentName") VALUES ('Administration');
INSERT INTO "UserMaster" ("UserName", "DepartmentMasterId") VALUES ('Administrator', 1);
