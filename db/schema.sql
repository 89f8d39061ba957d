-- Base schema of the database (SQL Server dialect), applied once to an empty database.
--
-- It holds the tables that the code reads and writes but never creates itself, with the columns
-- the code names, at the version the code's own upgrade chain starts from ("Smart Office Suite
-- 7.0": LoginDAL.OfficueSuite70to71 ... OfficueSuite2081to2082, run at the first successful login
-- while MasterSettings.Version differs from "Smart Office Suite 20.81"). The tables and columns
-- that those steps create or add are left out here so that the steps run as written; a column an
-- early step already uses before a later step adds it is kept only where that later ADD runs
-- through a TryCatch executor or alone in its own try block.
-- Monthly tables (DeviceLogs_M_YYYY, AttendanceLogs_M_YYYY) are created by the code on demand.
--
-- Rows: the single MasterSettings row (no licence key, no activation, no trial or billing dates),
-- the SMSSettings row, and the fixed ids the code relies on: shifts 1-5 (WO, FS, NS, H, GS),
-- devices 1-5 (leave, special off, absent, system entry, ME), leave types 1-5 (RHO, COFF, CL,
-- PL, SL), company/department/category 1 (defaults), the system salary heads and the menu
-- permission rows that no upgrade step inserts. No user: the upgrade chain only runs after a
-- successful login, so tests create their own SystemUsers row.

CREATE TABLE ATS_Applicant (
    ApplicantId int IDENTITY(1,1) NOT NULL,
    ApplicantFirstName varchar(255) NULL,
    ApplicantLastName varchar(255) NULL
);

CREATE TABLE ATS_ApplicantLastJobType (
    ApplicantLastJobTypeId int IDENTITY(1,1) NOT NULL,
    JobTypeName varchar(255) NULL
);

CREATE TABLE ATS_InterviewType (
    InterviewTypeId int IDENTITY(1,1) NOT NULL,
    InterviewName varchar(255) NULL
);

CREATE TABLE ATS_Requisition (
    RequisitionID int IDENTITY(1,1) NOT NULL,
    RequisitionName varchar(255) NULL
);

CREATE TABLE ATS_StateAndCity (
    State varchar(200) NULL
);

-- AttendanceLogs carries the columns that the attendance views (vw_AttCalculation_AttendanceLogs)
-- read from the base table as from its monthly copies (as AttendanceLogDAL.CreateSQLServerTable
-- makes them), EarlyByAdjustment to SpecialOffType included: no upgrade step adds those.
CREATE TABLE AttendanceLogs (
    AttendanceLogId int IDENTITY(1,1) NOT NULL,
    Absent float NULL,
    AbsentToday varchar(255) NULL,
    AttendanceDate datetime NULL,
    AttendanceStatusCodeId int NULL,
    ComplinFreeOverTime int NULL,
    CompOff float NULL,
    DetailedStatus varchar(500) NULL,
    DetailedStatusCode varchar(500) NULL,
    Duration float NULL,
    EarlyBy int NULL,
    EmployeeId int NULL,
    Holiday int NULL,
    InDeviceId int NULL,
    InTime nvarchar(255) NULL,
    IsOnCompOff int NULL,
    IsOnLeave int NULL,
    LateBy int NULL,
    LeaveStatus float NULL,
    LeaveTypeId int NULL,
    MissedInPunch int NULL,
    MissedOutPunch int NULL,
    OTProductionIncentive int NULL,
    OutTime nvarchar(255) NULL,
    OverTime int NULL,
    Present float NULL,
    ShiftId int NULL,
    Status varchar(255) NULL,
    StatusCode nvarchar(255) NULL,
    WeeklyOff int NULL,
    EarlyByAdjustment int NULL,
    IsOnRestrictedHoliday int NULL,
    IsonSpecialOff int NULL,
    IsPartialDay int NULL,
    LateByAdjustment int NULL,
    LateComEarlygoingAdjustment int NULL,
    LeaveDuration float NULL,
    LeaveRemarks nvarchar(4000) NULL,
    LeaveType nvarchar(50) NULL,
    OutDeviceId int NULL,
    OverTimeE int NULL,
    P1Duration int NULL,
    P1InTime varchar(50) NULL,
    P1OutTime varchar(50) NULL,
    P1Status nvarchar(255) NULL,
    P2Duration int NULL,
    P2InTime varchar(50) NULL,
    P2OutTime varchar(50) NULL,
    P2Status nvarchar(255) NULL,
    P3Status nvarchar(255) NULL,
    PunchDevicesName nvarchar(max) NULL,
    PunchDirections nvarchar(max) NULL,
    Remarks nvarchar(4000) NULL,
    ReportPunchRecords varchar(4000) NULL,
    SMSFlag int NULL,
    SpecialOffRemark nvarchar(4000) NULL,
    SpecialOffType nvarchar(255) NULL
);

CREATE TABLE AuditLogDetails (
    Entity nvarchar(max) NULL,
    EntityValues nvarchar(max) NULL,
    EventDate datetime NULL,
    ModifiedBy nvarchar(max) NULL,
    ModifiedFromSystemIP nvarchar(max) NULL,
    OperationName nvarchar(max) NULL
);

CREATE TABLE BiometricVerifyMode (
    VerifyModeText varchar(1000) NULL,
    VerifyModeValue varchar(255) NULL
);

CREATE TABLE Branch (
    BranchId int IDENTITY(1,1) NOT NULL,
    BranchCode nvarchar(50) NULL,
    BranchName nvarchar(50) NULL,
    BranchAddress nvarchar(500) NULL,
    BranchDescription nvarchar(200) NULL,
    ZoneId int NULL
);

CREATE TABLE Candidates (
    CandidateId int IDENTITY(1,1) NOT NULL,
    Address nvarchar(500) NULL,
    CandidateName varchar(255) NULL,
    CandidateStatus varchar(255) NULL,
    City varchar(200) NULL,
    Comment varchar(255) NULL,
    Country varchar(200) NULL,
    DateOfApplication datetime NULL,
    Email varchar(100) NULL,
    Keywords varchar(255) NULL,
    MaritialStatus varchar(255) NULL,
    MobileNumber varchar(255) NULL,
    State varchar(200) NULL,
    VacancyId int NULL,
    ZipCode varchar(200) NULL
);

CREATE TABLE Canteen_Item (
    Description varchar(255) NULL,
    EmployeeContribution float NULL,
    EmployeerContribution float NULL,
    StatusCode nvarchar(255) NULL,
    StatusId int NULL,
    StatusName varchar(255) NULL
);

CREATE TABLE CanteenLocation (
    canteenlocationid int IDENTITY(1,1) NOT NULL
);

-- Categories carries the category rules that the attendance calculation reads (CalculateAttendance.CalculateEmployeeAttendance.cs),
-- AbsentLeaveDuduction1 to ShortLeaveDuration included: no upgrade step adds those.
CREATE TABLE Categories (
    CategoryId int IDENTITY(1,1) NOT NULL,
    AbsentType varchar(255) NULL,
    CAbsentDisLessThanMins int NULL,
    CAbsentDisLessThanMins_P int NULL,
    CategoryName varchar(255) NULL,
    CategorySName varchar(255) NULL,
    CHalfForLessDMins int NULL,
    CHalfForLessDMins_P int NULL,
    ConsiderWP_HPInOT int NULL,
    DeductContiEarlyLeaveType1 float NULL,
    DeductContiEarlyLeaveType2 float NULL,
    DeductContiEarlyLeaveType3 float NULL,
    DeductContiLateLeaveType1 float NULL,
    DeductContiLateLeaveType2 float NULL,
    DeductContiLateLeaveType3 float NULL,
    DeductEarlyByLeaveType1 float NULL,
    DeductEarlyByLeaveType2 float NULL,
    DeductEarlyByLeaveType3 float NULL,
    DeductLateByLeaveType1 float NULL,
    DeductLateByLeaveType2 float NULL,
    DeductLateByLeaveType3 float NULL,
    FlexiShiftId int NULL,
    ForSinglePunch varchar(255) NULL,
    GracetimeForEarlyGoing int NULL,
    GraceTimeForLateComing int NULL,
    IsAdjustLateComWithEarly int NULL,
    IsBothMarkWOAndHAbsent int NULL,
    IsCAbsentDisLessThan int NULL,
    IsCAbsentDisLessThan_P int NULL,
    IsCHalfForLessD int NULL,
    IsCHalfForLessD_P int NULL,
    IsClockInClockOutAutoApproved int NULL,
    IsConsiderEarlyComingPunch int NULL,
    IsConsiderFirstAndLastPunch int NULL,
    IsConsiderLateGoingPunch int NULL,
    IsDeduct_Le_Ab_EarlByMins int NULL,
    IsDeduct_Le_Ab_LateByMins int NULL,
    IsDeductBreakHourFromD int NULL,
    IsDeductCon_Le_Ab_EarlyByDays int NULL,
    IsDeductCon_Le_Ab_LateByDays int NULL,
    IsDeductContiEarlyLeave int NULL,
    IsDeductContiLateLeave int NULL,
    IsDeductEarlyByLeave int NULL,
    IsDeductLateByLeave int NULL,
    IsDefaultCategory int NULL,
    IsMark int NULL,
    IsMarkConEarly int NULL,
    IsMarkHalfDay_EarlyGoing int NULL,
    IsMarkHalfDay_LateBy int NULL,
    IsMaxOT int NULL,
    IsNeglectLastInPunch int NULL,
    IsPrefixMarkWOAndHAbsent int NULL,
    IsShow_WOP_HOPInPayDays int NULL,
    IsSuffixMarkWOAndHAbsent int NULL,
    IsWeeklyOff1 int NULL,
    IsWeeklyOff2 int NULL,
    LateDay int NULL,
    LateEarlyRecurringType varchar(50) NULL,
    MarkHalfDay_EarlyGoing int NULL,
    MarkHalfDay_LateByMins int NULL,
    MaxOT int NULL,
    MinOT int NULL,
    OTFormula varchar(255) NULL,
    RecordStatus int NULL,
    WeeklyOff1Day varchar(255) NULL,
    WeeklyOff2Day varchar(255) NULL,
    WeeklyOff2days varchar(50) NULL,
    AbsentLeaveDuduction1 int NULL,
    AbsentLeaveDuduction2 int NULL,
    AbsentLeaveDuduction3 int NULL,
    AbsentLeaveDuductionFor varchar(255) NULL,
    AbsentLeaveDuductionType varchar(255) NULL,
    AbsentTypeConEarly varchar(255) NULL,
    AdjustLateComWithEarlyDays int NULL,
    CalThreeFourLessDurationMins int NULL,
    CalculateHalfCompOffMins int NULL,
    CalculateNoCompOffMins int NULL,
    ConEarlyDay int NULL,
    DeductContiEarlyLeaveDay varchar(255) NULL,
    DeductContiEarlyLeaveEarlyFor int NULL,
    DeductContiLateLeaveDay varchar(255) NULL,
    DeductContiLateLeaveLateFor int NULL,
    DeductEarlyByLeaveDay varchar(255) NULL,
    DeductEarlyByLeaveEarlyFor int NULL,
    DeductLateByLeaveDay varchar(255) NULL,
    DeductLateByLeaveLateFor int NULL,
    IsCalThreeFourForLessDuration int NULL,
    IsCalculateHalfCompOff int NULL,
    IsCalculateNoCompOff int NULL,
    IsContiLateByWithEarlyBy int NULL,
    IsMarkLateEarlyOnWo int NULL,
    IsOTApprovalRequired int NULL,
    IsPerformSameConsecutiveEarly int NULL,
    IsPerformSameConsecutiveEarlyInMins int NULL,
    IsPerformSameConsecutiveLate int NULL,
    IsPerformSameConsecutiveLateInMins int NULL,
    MaxComplianceFreeOT int NULL,
    OnOutDoorDutyPunchCountForPresent int NULL,
    ShortLeaveDuration int NULL
);

CREATE TABLE ClientIssues (
    ClientIssueId int IDENTITY(1,1) NOT NULL,
    ActivationCode varchar(255) NULL,
    AssigneeContactNo varchar(255) NULL,
    AssigneName varchar(255) NULL,
    AttachedFile varchar(255) NULL,
    Description varchar(255) NULL,
    OpenTime varchar(50) NULL,
    ReportIssue varchar(255) NULL,
    Status varchar(255) NULL
);

CREATE TABLE Companies (
    CompanyId int IDENTITY(1,1) NOT NULL,
    CompanyAddress varchar(200) NULL,
    CompanyeMail varchar(255) NULL,
    CompanyFName varchar(255) NULL,
    CompanyIsVisible int NULL,
    CompanySName varchar(255) NULL,
    CompanyWebsite varchar(255) NULL,
    IsDefaultCompany int NULL,
    RecordStatus int NULL
);

CREATE TABLE Customers (
    CustomerId int IDENTITY(1,1) NOT NULL,
    CustomerName varchar(100) NULL,
    Description varchar(255) NULL
);

CREATE TABLE CustomizeFormatSettings (
    BreakInText varchar(50) NULL,
    BreakOutText varchar(50) NULL,
    CreateFileLastDownload float NULL,
    DataField1 varchar(50) NULL,
    DataField1Format varchar(50) NULL,
    DataField1Header varchar(50) NULL,
    DataField1PrefixText varchar(50) NULL,
    DataField2 varchar(50) NULL,
    DataField2Format varchar(50) NULL,
    DataField2Header varchar(50) NULL,
    DataField2PrefixText varchar(50) NULL,
    DataField3 varchar(50) NULL,
    DataField3Format varchar(50) NULL,
    DataField3Header varchar(50) NULL,
    DataField3PrefixText varchar(50) NULL,
    DataField4 varchar(50) NULL,
    DataField4Format varchar(50) NULL,
    DataField4Header varchar(50) NULL,
    DataField4PrefixText varchar(50) NULL,
    DataField5 varchar(50) NULL,
    DataField5Format varchar(50) NULL,
    DataField5Header varchar(50) NULL,
    DataField5PrefixText varchar(50) NULL,
    DataField6 varchar(50) NULL,
    DataField6Format varchar(50) NULL,
    DataField6Header varchar(50) NULL,
    DataField6PrefixText varchar(50) NULL,
    DataField7 varchar(50) NULL,
    DataField7Format varchar(50) NULL,
    DataField7Header varchar(50) NULL,
    DataField7PrefixText varchar(50) NULL,
    DataField8 varchar(50) NULL,
    DataField8Format varchar(50) NULL,
    DataField8Header varchar(50) NULL,
    DataField8PrefixText varchar(50) NULL,
    DataField9 varchar(50) NULL,
    DataField9Format varchar(50) NULL,
    DataField9Header varchar(50) NULL,
    DataField9PrefixText varchar(50) NULL,
    FieldSeparator varchar(50) NULL,
    FileExtension varchar(50) NULL,
    FileNameFormat varchar(50) NULL,
    InText varchar(50) NULL,
    IsPrefix int NULL,
    LastLogDownloadDate datetime NULL,
    OutText varchar(50) NULL,
    PrefixText varchar(50) NULL,
    ShowHeader float NULL
);

CREATE TABLE CustomizeReport (
    Field1 varchar(255) NULL,
    Field10 varchar(255) NULL,
    Field11 varchar(255) NULL,
    Field12 varchar(255) NULL,
    Field13 varchar(255) NULL,
    Field14 varchar(255) NULL,
    Field15 varchar(255) NULL,
    Field16 varchar(255) NULL,
    Field17 varchar(255) NULL,
    Field18 varchar(255) NULL,
    Field19 varchar(255) NULL,
    Field2 varchar(255) NULL,
    Field20 varchar(255) NULL,
    Field21 varchar(255) NULL,
    Field22 varchar(255) NULL,
    Field23 varchar(255) NULL,
    Field24 varchar(255) NULL,
    Field25 varchar(255) NULL,
    Field26 varchar(255) NULL,
    Field27 varchar(255) NULL,
    Field28 varchar(255) NULL,
    Field29 varchar(255) NULL,
    Field3 varchar(255) NULL,
    Field30 varchar(255) NULL,
    Field31 varchar(255) NULL,
    Field4 varchar(255) NULL,
    Field5 varchar(255) NULL,
    Field6 varchar(255) NULL,
    Field7 varchar(255) NULL,
    Field8 varchar(255) NULL,
    Field9 varchar(255) NULL,
    Group1 varchar(255) NULL,
    Group2 varchar(255) NULL
);

CREATE TABLE CustomizeStatusCode (
    CustomStatusCode varchar(255) NULL,
    MainStatusCode varchar(255) NULL
);

CREATE TABLE Dealers (
    DealerCode varchar(255) NULL,
    State varchar(200) NULL
);

CREATE TABLE Departments (
    DepartmentId int IDENTITY(1,1) NOT NULL,
    DepartmentFName varchar(255) NULL,
    DepartmentPayAccountNumber varchar(255) NULL,
    DepartmentSName varchar(255) NULL,
    DepartmentTemarks varchar(255) NULL,
    Description varchar(255) NULL,
    EPFAccountNumber varchar(255) NULL,
    EPSAccountNumber varchar(255) NULL,
    IsDefaultDepartment int NULL,
    PFAminChargeAccountNumber varchar(255) NULL,
    RecordStatus int NULL
);

CREATE TABLE DepartmentShifts (
    DepartmentShiftId int IDENTITY(1,1) NOT NULL,
    DepartmentId int NULL,
    LastModifiedDate datetime NULL,
    ShiftDate datetime NULL,
    ShiftId int NULL,
    ShiftType varchar(255) NULL
);

CREATE TABLE DeviceCommands (
    DeviceCommandId int IDENTITY(1,1) NOT NULL,
    CmdStr varchar(255) NULL,
    CommandFrom varchar(255) NULL,
    CreationDate datetime NULL,
    Date datetime NULL,
    DeviceCommand nvarchar(max) NULL,
    ExecutionDate datetime NULL,
    ROWNUM varchar(255) NULL,
    SerialNumber varchar(255) NULL,
    Status varchar(255) NULL,
    Time varchar(255) NULL,
    Title varchar(255) NULL
);

CREATE TABLE DeviceLog (
    LogDateTime datetime NULL,
    PersonId int NULL
);

-- The punch columns that the device-log views (vw_DeviceLogs) and the services read from the base
-- table as from its monthly copies (DeviceDAL's DeviceLogsColumns); UserId is the device code, text
-- there too. The columns the upgrade steps add are left to them. Duration: the attendance view
-- vw_AttCalculation_DeviceLogsDetails selects it.
CREATE TABLE DeviceLogs (
    DeviceLogId int IDENTITY(1,1) NOT NULL,
    AttDirection varchar(10) NULL,
    DeviceId int NULL,
    IsApproved int NULL,
    LogDate datetime NULL,
    UserId nvarchar(50) NULL,
    DownloadDate datetime NULL,
    Direction nvarchar(255) NULL,
    StatusCode nvarchar(255) NULL,
    WorkCode nvarchar(255) NULL,
    VerificationMode nvarchar(255) NULL,
    SMSFlag int NULL,
    Remarks nvarchar(2000) NULL,
    Duration float NULL
);

CREATE TABLE DeviceOfflineLogs (
    CurrentOnline varchar(255) NULL,
    OfflineMins float NULL,
    PreviousOnline varchar(255) NULL,
    SerialNumber varchar(255) NULL
);

-- No AttDirection, Direction, LogDate or UserId here: the punch queries join Devices to the punch
-- tables and name those punch columns without a table.
CREATE TABLE Devices (
    DeviceId int IDENTITY(1,1) NOT NULL,
    BaudRate varchar(50) NULL,
    CloudAccountName varchar(255) NULL,
    CommKey varchar(255) NULL,
    CompanyId int NULL,
    ComPort varchar(255) NULL,
    ConnectionType varchar(255) NULL,
    DeviceAccessTZ int NULL,
    DeviceDirection varchar(255) NULL,
    DeviceFName varchar(255) NULL,
    DeviceInfo varchar(255) NULL,
    DeviceLocation varchar(255) NULL,
    DeviceSName varchar(255) NULL,
    DeviceType varchar(255) NULL,
    DeviceVendor varchar(255) NULL,
    DownLoadType varchar(255) NULL,
    GroupId int NULL,
    IpAddress varchar(400) NULL,
    IsAIDevice int NULL,
    IsDeviceOffline int NULL,
    IsMEDevice int NULL,
    IsNonUsableDevice int NULL,
    IsRealTime int NULL,
    LastLogDownloadDate datetime NULL,
    LastPing datetime NULL,
    MasterDeviceId int NULL CONSTRAINT DF_Devices_MasterDeviceId DEFAULT (0),
    OpStamp varchar(255) NULL,
    SerialNumber varchar(255) NULL,
    TimeOut varchar(50) NULL,
    Timezone varchar(255) NULL,
    TransactionStamp varchar(255) NULL,
    TransFlag varchar(255) NULL,
    TransInterval int NULL,
    TransTimes varchar(255) NULL
);

CREATE TABLE DeviceSettings (
    CheckedDeviceIds varchar(255) NULL,
    DownloadInterval int NULL,
    IsAutoClearLogs int NULL,
    IsAutoDownLoading int NULL,
    IsDownLoadingFromBegining int NULL,
    IsParallelDatabaseDownload int NULL
);

CREATE TABLE DeviceUserChangePrivilege (
    DeviceId int NULL,
    LastModifiedBy varchar(255) NULL,
    ModifiedDate datetime NULL,
    NewPrivilege varchar(255) NULL,
    PreviousPrivilege varchar(255) NULL,
    UserId int NULL
);

CREATE TABLE DeviceUserTimeZone (
    FriDeviceTimeGroupId int NULL,
    MonDeviceTimeGroupId int NULL,
    SatDeviceTimeGroupId int NULL,
    SunDeviceTimeGroupId int NULL,
    ThuDeviceTimeGroupId int NULL,
    TueDeviceTimeGroupId int NULL,
    WedDeviceTimeGroupId int NULL
);

CREATE TABLE DomainDetails (
    Creation varchar(255) NULL,
    DealerCode varchar(255) NULL,
    DomainName varchar(255) NULL,
    IsUseRLS int NULL,
    LastLogin varchar(50) NULL,
    MainDBName varchar(255) NULL,
    MainDBServerName varchar(255) NULL,
    OfficialEmail varchar(200) NULL,
    State varchar(200) NULL,
    TenantId int NULL
);

CREATE TABLE EmpAutoLeaveAllotHistory (
    EmpAutoLeaveAllotHistoryId int IDENTITY(1,1) NOT NULL,
    AutoAllotedOn datetime NULL,
    EmployeeId int NULL,
    LeaveAutoAllotYear varchar(255) NULL,
    LeaveTypeId int NULL
);

CREATE TABLE EmployeeCompOffBroker (
    EmployeeCompOffBrokerId int IDENTITY(1,1) NOT NULL,
    CompOffDate datetime NULL,
    EmployeeId int NULL
);

CREATE TABLE EmployeeCompOffRequest (
    EmployeeCompOffRequestId int IDENTITY(1,1) NOT NULL,
    ApprovedBy varchar(255) NULL,
    EmployeeId int NULL,
    IsApproved int NULL,
    LastModifiedBy varchar(255) NULL,
    LeaveDuration float NULL,
    LeaveTypeId int NULL,
    Reason varchar(255) NULL,
    Remarks varchar(255) NULL,
    WOP_HPDate datetime NULL
);

CREATE TABLE EmployeeDocuments (
    EmployeeDocumentId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    DocumentTitle varchar(255) NULL,
    DocumentName varchar(255) NULL,
    Extension varchar(20) NULL,
    LastModifiedBy varchar(100) NULL,
    UploadedDate datetime NULL
);

CREATE TABLE EmployeeEducationDetails (
    EmployeeEducationDetailsId int IDENTITY(1,1) NOT NULL,
    College varchar(255) NULL,
    Degree varchar(200) NULL,
    District varchar(255) NULL,
    DocumentName varchar(255) NULL,
    EmployeeId int NULL,
    FromDate datetime NULL,
    Grade varchar(255) NULL,
    Institute nvarchar(255) NULL,
    Location varchar(100) NULL,
    QualificationAreaId int NULL,
    QualificationId int NULL,
    Remarks varchar(255) NULL,
    Specialization varchar(255) NULL,
    State varchar(200) NULL,
    Subject varchar(255) NULL,
    ToDate datetime NULL
);

CREATE TABLE EmployeeFamilyMember (
    EmployeeFamilyMemberId int IDENTITY(1,1) NOT NULL,
    Address nvarchar(500) NULL,
    BloodGroup varchar(200) NULL,
    DateOfBirth datetime NULL,
    EmployeeId int NULL,
    Gender varchar(100) NULL,
    IsCoveredUnderMediclaim int NULL,
    IsDependent int NULL,
    IsNominated int NULL,
    MedicalHistory varchar(255) NULL,
    Name varchar(200) NULL,
    Nationality varchar(255) NULL,
    Profession varchar(255) NULL,
    Relationship varchar(255) NULL,
    Remarks varchar(255) NULL
);

CREATE TABLE EmployeeGeoTrack (
    CloudAccountName varchar(255) NULL,
    CustomerName varchar(100) NULL,
    EmployeeId int NULL,
    Lattitude varchar(255) NULL,
    Longitude varchar(255) NULL,
    UpdateTimeStamp datetime NULL
);

CREATE TABLE EmployeeHistory (
    EmployeeHistoryId int IDENTITY(1,1) NOT NULL,
    EmployeeDetails nvarchar(max) NULL,
    EmployeeId int NULL,
    UpdatedOn datetime NULL
);

CREATE TABLE EmployeeLeaveCreditHistory (
    EmployeeLeaveCreditHistoryId int IDENTITY(1,1) NOT NULL,
    Credited float NULL,
    CreditedCycle datetime NULL,
    CreditedDate datetime NULL,
    EmployeeId int NULL,
    LeaveAllotYear int NULL,
    LeaveTypeId int NULL
);

CREATE TABLE EmployeeLeaveEntries (
    EmployeeLeaveEntryId int IDENTITY(1,1) NOT NULL,
    ApplicableSession varchar(50) NULL,
    AppliedDate datetime NULL,
    ApprovedBy varchar(255) NULL,
    ApprovedDeclinedDate datetime NULL,
    EmployeeId int NULL,
    IsApproved int NULL,
    IsAutoDeduct int NULL,
    LastModifiedBy varchar(255) NULL,
    LastModifiedDate datetime NULL,
    LeaveApplicationStatus nvarchar(max) NULL,
    LeaveDate datetime NULL,
    LeaveDuration float NULL,
    LeaveStatus float NULL,
    LeaveSubCategory varchar(100) NULL,
    LeaveTypeId int NULL,
    ManagerRemarks varchar(100) NULL,
    Reason varchar(255) NULL,
    Remarks varchar(255) NULL,
    ToDate datetime NULL
);

CREATE TABLE EmployeeNoPunchSMSDetails (
    EmployeeId int NULL,
    LogDate datetime NULL,
    SMSFlag int NULL
);

CREATE TABLE EmployeePassport (
    EmployeePassportId int IDENTITY(1,1) NOT NULL,
    Address1 varchar(255) NULL,
    Address2 varchar(255) NULL,
    Address3 varchar(255) NULL,
    Country varchar(200) NULL,
    CurrentlyWith varchar(255) NULL,
    EmployeeId int NULL,
    GivenName varchar(255) NULL,
    IssueCity int NULL,
    IssueDate datetime NULL,
    IssuePlace int NULL,
    MiddleName varchar(255) NULL,
    Name varchar(200) NULL,
    PassportCopy varchar(255) NULL,
    PassportNo varchar(50) NULL,
    PassportType varchar(255) NULL,
    SurName varchar(255) NULL,
    ValidTill datetime NULL
);

CREATE TABLE EmployeePreviousEmployment (
    EmployeePreviousEmploymentId int IDENTITY(1,1) NOT NULL,
    CompanyAddress varchar(200) NULL,
    CompanyName varchar(255) NULL,
    Designation varchar(255) NULL,
    EmployeeId int NULL,
    EmploymentDocumentName varchar(255) NULL,
    FromDate datetime NULL,
    LeavingReason nvarchar(max) NULL,
    NatureOfDuties varchar(255) NULL,
    PFMemberId int NULL,
    ReleventExperience decimal(18,2) NULL,
    ToDate datetime NULL
);

-- No UserId here: the reporting-manager queries join EmployeeReportingManagers to Employees and
-- name its UserId without a table.
CREATE TABLE Employees (
    EmployeeId int IDENTITY(1,1) NOT NULL,
    BloodGroup varchar(200) NULL,
    CategoryId int NULL,
    CompanyId int NULL,
    ContactNo varchar(255) NULL,
    Deleted varchar(255) NULL,
    DepartmentId int NULL,
    Designation varchar(255) NULL,
    DeviceId int NULL,
    DOB datetime NULL,
    DOC datetime NULL,
    DOJ datetime NULL,
    DOR datetime NULL,
    EffectiveFrom datetime NULL,
    Email varchar(100) NULL,
    EmailID varchar(200) NULL,
    EmployeeCode varchar(255) NULL,
    EmployeeCodeInDevice varchar(50) NULL,
    EmployeeDeviceGroup varchar(255) NULL,
    EmployeeDevicePassword varchar(255) NULL,
    EmployeeInitial nvarchar(max) NULL,
    EmployeeName varchar(255) NULL,
    EmployeeRFIDNumber varchar(255) NULL,
    EmployementType varchar(255) NULL,
    ExtensionNo varchar(255) NULL,
    FatherName varchar(255) NULL,
    Gender varchar(100) NULL,
    Grade varchar(255) NULL,
    GroupId int NULL,
    HolidayGroup int NULL,
    IsActive int NULL,
    IsEnablePayRoll int NULL,
    IsGPSMobilePunch int NULL,
    IsInternationalWorker int NULL,
    IsRecieveNotification int NULL,
    IsSendApproveDeclineSMS int NULL,
    LastModifiedBy varchar(255) NULL,
    Location varchar(255) NULL,
    LocationGroupId int NULL,
    LoginName varchar(100) NULL,
    LoginPassword varchar(255) NULL,
    MotherName varchar(255) NULL,
    MultiShiftGroupId int NULL,
    Nomenee1 varchar(255) NULL,
    Nomenee1Per varchar(255) NULL,
    Nomenee2 varchar(255) NULL,
    Nomenee2Per varchar(255) NULL,
    NumericCode bigint NULL,
    OfficialMobile varchar(255) NULL,
    OfficialPhone varchar(255) NULL,
    PANNo varchar(50) NULL,
    PermanentAddress varchar(1000) NULL CONSTRAINT DF_Employees_PermanentAddress DEFAULT (''),
    PersonaleMailID varchar(255) NULL,
    PlaceOfBirth varchar(255) NULL,
    RecordStatus int NULL,
    Remarks varchar(255) NULL,
    ReportTo varchar(255) NULL,
    ResidentialAddress varchar(200) NULL CONSTRAINT DF_Employees_ResidentialAddress DEFAULT (''),
    ShiftGroupId int NULL,
    ShiftRotationMasterId int NULL,
    ShiftType varchar(255) NULL,
    StartDate datetime NULL,
    Status varchar(255) NULL,
    StringCode varchar(255) NULL,
    Team varchar(255) NULL,
    UIDNo varchar(50) NULL,
    VoterIdNo varchar(50) NULL,
    WorkPlace varchar(255) NULL
);

CREATE TABLE EmployeesAudit (
    BloodGroup varchar(200) NULL,
    CategoryId int NULL,
    CompanyId int NULL,
    DepartmentId int NULL,
    Designation varchar(255) NULL,
    DOB datetime NULL,
    DOC datetime NULL,
    DOJ datetime NULL,
    DOR datetime NULL,
    EffectiveFrom datetime NULL,
    Email varchar(100) NULL,
    EmployeeCode varchar(255) NULL,
    EmployeeCodeInDevice varchar(50) NULL,
    EmployeeDevicePassword varchar(255) NULL,
    EmployeeId int NULL,
    EmployeeName varchar(255) NULL,
    EmployementType varchar(255) NULL,
    FatherName varchar(255) NULL,
    Gender varchar(100) NULL,
    Grade varchar(255) NULL,
    HolidayGroup int NULL,
    IsRecieveNotification int NULL,
    LoginName varchar(100) NULL,
    LoginPassword varchar(255) NULL,
    MotherName varchar(255) NULL,
    Nomenee1 varchar(255) NULL,
    Nomenee2 varchar(255) NULL,
    NumericCode bigint NULL,
    PermanentAddress varchar(1000) NULL,
    RecordStatus int NULL,
    ReportTo varchar(255) NULL,
    ResidentialAddress varchar(200) NULL,
    ShiftGroupId int NULL,
    ShiftPatternAssignedOn datetime NULL,
    ShiftRotationMasterId int NULL,
    ShiftType varchar(255) NULL,
    Status varchar(255) NULL,
    StringCode varchar(255) NULL,
    Team varchar(255) NULL,
    ContactNo varchar(255) NULL,
    ExtensionNo varchar(255) NULL,
    IsIgnoreIMEIValidation int NULL,
    LastModifiedBy varchar(255) NULL,
    Location varchar(255) NULL,
    LocationGroupId int NULL,
    MultiShiftGroupId int NULL,
    OfficialMobile varchar(255) NULL,
    OfficialPhone varchar(255) NULL,
    PANNo varchar(50) NULL,
    PersonaleMailID varchar(255) NULL,
    PlaceOfBirth varchar(255) NULL,
    UIDNo varchar(50) NULL,
    VoterIdNo varchar(50) NULL,
    IsSendApproveDeclineSMS int NULL,
    ReportingManagerId int NULL
);

CREATE TABLE EmployeesBio (
    EmployeeBioId int NULL,
    Bio nvarchar(max) NULL,
    BioId int NULL,
    BioPassword varchar(255) NULL,
    BioVersion varchar(255) NULL,
    CardNumber varchar(255) NULL,
    DeviceId int NULL,
    EmployeeCodeInDevice varchar(50) NULL,
    EmployeeName varchar(255) NULL,
    Privilege int NULL,
    RFIDIssuedNoOfTimes varchar(255) NULL
);

CREATE TABLE EmployeesGrossCTC (
    CTC float NULL,
    DerivableTotal decimal(18,2) NULL,
    EffectiveFrom datetime NULL,
    EmployeeCTCId int NULL,
    EmployeeId int NULL,
    ESIEmpeeTheoriticalAmount decimal(18,2) NULL,
    ESIEmperTheoriticalAmount decimal(18,2) NULL,
    GrossSalary float NULL,
    LastModifiedBy varchar(255) NULL,
    LastModifiedDate datetime NULL,
    PfEmpeeTheoriticalamount decimal(18,2) NULL,
    PfEmperTheoriticalamount decimal(18,2) NULL,
    PTTheoriticalAmount decimal(18,2) NULL
);

CREATE TABLE EmployeeShift (
    EmployeeShiftId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    LastModifiedBy varchar(255) NULL,
    ShiftDate datetime NULL,
    ShiftId int NULL,
    ShiftType varchar(255) NULL,
    ToDate datetime NULL
);

CREATE TABLE EmployeesLeavesBalance (
    EmployeeId int NULL,
    IsLeaveCarryForwarded int NULL,
    LeaveBalance float NULL,
    LeaveLapse float NULL,
    LeaveTypeId int NULL,
    LeaveYear int NULL
);

CREATE TABLE EmployeeSpecialEntries (
    EmployeeSpecialEntryId int IDENTITY(1,1) NOT NULL,
    ApplicableSession varchar(50) NULL,
    ApprovedBy varchar(255) NULL,
    BeginTime varchar(255) NULL,
    Duration float NULL,
    EmployeeId int NULL,
    EndTime varchar(255) NULL,
    IsApproved int NULL,
    LastModifiedBy varchar(255) NULL,
    LastModifiedDate datetime NULL,
    ManagerRemarks varchar(100) NULL,
    ODApplicationStatus nvarchar(max) NULL,
    OutDoorType varchar(100) NULL,
    Remarks varchar(255) NULL,
    SpecialEntryDate datetime NULL,
    ToDate datetime NULL
);

CREATE TABLE EmployeeTraining (
    EmployeeTrainingId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    Status varchar(255) NULL,
    TrainingId int NULL
);

CREATE TABLE EmployeesTimeSheet (
    EmployeesTimeSheetId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    EndDate datetime NULL,
    StartDate datetime NULL
);

CREATE TABLE EmployeeVisa (
    EmployeeVisaId int IDENTITY(1,1) NOT NULL,
    Country varchar(200) NULL,
    EmployeeId int NULL,
    IssueDate datetime NULL,
    Name varchar(200) NULL,
    ValidTill datetime NULL,
    VisaCopy varchar(255) NULL,
    VisaNumber varchar(255) NULL,
    VisaType varchar(255) NULL
);

CREATE TABLE EmployeeWatchGeoLocation_bck (
    APIAccountName nvarchar(200) NULL,
    CaptureTimeStamp datetime NULL,
    EmployeeId int NULL,
    Lattitude varchar(255) NULL,
    Longitude varchar(255) NULL
);

CREATE TABLE EmploymentStatus (
    Status nvarchar(max) NULL
);

CREATE TABLE eTimeTrack (
    AccountName varchar(255) NULL
);

CREATE TABLE ExcelAttendanceLogs_Report (
    Field1 varchar(255) NULL,
    Field10 varchar(255) NULL,
    Field11 varchar(255) NULL,
    Field12 varchar(255) NULL,
    Field13 varchar(255) NULL,
    Field14 varchar(255) NULL,
    Field15 varchar(255) NULL,
    Field16 varchar(255) NULL,
    Field17 varchar(255) NULL,
    Field18 varchar(255) NULL,
    Field19 varchar(255) NULL,
    Field2 varchar(255) NULL,
    Field20 varchar(255) NULL,
    Field21 varchar(255) NULL,
    Field22 varchar(255) NULL,
    Field23 varchar(255) NULL,
    Field24 varchar(255) NULL,
    Field25 varchar(255) NULL,
    Field26 varchar(255) NULL,
    Field27 varchar(255) NULL,
    Field28 varchar(255) NULL,
    Field29 varchar(255) NULL,
    Field3 varchar(255) NULL,
    Field30 varchar(255) NULL,
    Field31 varchar(255) NULL,
    Field32 varchar(255) NULL,
    Field33 varchar(255) NULL,
    Field4 varchar(255) NULL,
    Field5 varchar(255) NULL,
    Field6 varchar(255) NULL,
    Field7 varchar(255) NULL,
    Field8 varchar(255) NULL,
    Field9 varchar(255) NULL,
    FileExtension varchar(255) NULL,
    FileNameFormat varchar(255) NULL,
    IsPrefixText int NULL,
    PrefixText varchar(255) NULL
);

CREATE TABLE ExcelDeviceLogs_Report (
    Field1 varchar(255) NULL,
    Field10 varchar(255) NULL,
    Field11 varchar(255) NULL,
    Field12 varchar(255) NULL,
    Field2 varchar(255) NULL,
    Field3 varchar(255) NULL,
    Field4 varchar(255) NULL,
    Field5 varchar(255) NULL,
    Field6 varchar(255) NULL,
    Field7 varchar(255) NULL,
    Field8 varchar(255) NULL,
    Field9 varchar(255) NULL,
    FieldSeprator varchar(255) NULL,
    FileExtension varchar(255) NULL,
    FileNameFormat varchar(255) NULL,
    IsPrefixText int NULL,
    PrefixText varchar(255) NULL
);

CREATE TABLE ExcludeSMSDays (
    ExcludeDays float NULL,
    IsAbsent int NULL,
    IsAllInOut int NULL,
    IsFirstIn int NULL,
    IsLastOut int NULL,
    IsNoPunch int NULL,
    IsPresent int NULL
);

CREATE TABLE faq (
    Head varchar(255) NULL
);

CREATE TABLE GeoDistance (
    Company varchar(200) NULL,
    Department varchar(255) NULL,
    Distance decimal(18,2) NULL,
    EmployeeCode varchar(255) NULL,
    EmployeeName varchar(255) NULL,
    InCordinate varchar(255) NULL,
    InLocation varchar(255) NULL,
    InPunch varchar(255) NULL,
    OutCordinate varchar(255) NULL,
    OutLocation varchar(255) NULL,
    OutPunch varchar(255) NULL
);

CREATE TABLE Holidays (
    HolidayId int IDENTITY(1,1) NOT NULL,
    CompanyId int NULL,
    Description varchar(255) NULL,
    HolidayDate datetime NULL,
    HolidayGroupCode varchar(255) NULL,
    HolidayGroupId int NULL,
    HolidayName varchar(255) NULL,
    HolidayType varchar(255) NULL,
    RecordStatus int NULL
);

CREATE TABLE HRMS_Model (
    Remarks varchar(255) NULL,
    SectionId int NULL,
    SectionName varchar(255) NULL
);

CREATE TABLE HRMS_Payslip (
    EmployeeId int NULL,
    IsExpenseClaimPayslip int NULL,
    IsFinalSettlementPayslip int NULL,
    IsReimbrusmentPayslip int NULL,
    IsSalaryPayslip int NULL,
    LastModifiedBy varchar(255) NULL,
    LastModifiedOn datetime NULL,
    PayrollMonth datetime NULL,
    PayslipName varchar(255) NULL
);

CREATE TABLE JobTitles (
    JobTitleId int IDENTITY(1,1) NOT NULL,
    Description varchar(255) NULL,
    JobTitleName varchar(255) NULL
);

CREATE TABLE LeaveAllotmentByCategoryId (
    AllotAfterDaysEmployment float NULL,
    CategoryId int NULL,
    EmploymentCompleted float NULL,
    IncreaseLeaveBy float NULL,
    IsLeaveEncashment bit NULL,
    IsLossOfPay bit NULL,
    LeaveEncashmentMinBalance float NULL,
    LeaveTypeId int NULL,
    YearlyLimit float NULL
);

CREATE TABLE LeaveTypeHistory (
    LeaveTypeHistoryId int IDENTITY(1,1) NOT NULL,
    LeaveTypeDetails nvarchar(max) NULL,
    LeaveTypeId int NULL,
    UpdatedOn datetime NULL
);

CREATE TABLE LeaveTypes (
    LeaveTypeId int IDENTITY(1,1) NOT NULL,
    AllotAfterDaysEmployment int NULL,
    AllotmentType nvarchar(max) NULL,
    AllotOnMonthDay nvarchar(max) NULL,
    AvailAfterDaysEmployment int NULL,
    AvailFrom nvarchar(max) NULL,
    CarryForwardLimit int NULL,
    Description varchar(255) NULL,
    EmploymentCompleted int NULL,
    Gender varchar(100) NULL,
    IncreaseLeaveBy float NULL,
    IsAllowNegativeBalance int NULL,
    IsCLLeave int NULL,
    IsCoffLeave int NULL,
    IsEarnedLeave int NULL,
    IsEncashmentonExcessBalance int NULL,
    IsLeaveEncashment int NULL,
    IsLossOfPay int NULL,
    IsPLLeave int NULL,
    IsRHOLeave int NULL,
    IsShortLeave int NULL,
    IsSLLeave int NULL,
    LastLeaveCreditedOn datetime NULL,
    LeaveEncashmentMinBalance float NULL,
    LeaveSubCategories varchar(255) NULL,
    LeaveTypeCode varchar(255) NULL,
    LeaveTypeEffFrom datetime NULL,
    LeaveTypeName varchar(255) NULL,
    RecordStatus int NULL,
    YearlyLimit float NULL
);

CREATE TABLE LocationGroups (
    LocationGroupId int IDENTITY(1,1) NOT NULL,
    Description varchar(200) NULL,
    LocationGroupCode varchar(50) NULL,
    LocationGroupName varchar(50) NULL,
    LocationIds varchar(50) NULL
);

-- Created by an early upgrade step (LoginDAL.Upgrade72To81.cs, in the try block that creates Designations first)
-- with the first three columns; kept here because the Location master (009 Location.aspx,
-- EmployeeDAL.AddLocation) reads and writes LocationFullAddress, which no step adds. eMail,
-- LocationLattitude, LocationLongitude, Radius, IsActive and the rest are left to the steps.
CREATE TABLE Locations (
    LocationId int IDENTITY(1,1) NOT NULL,
    LocationName varchar(50) NULL,
    LocationCode varchar(50) NULL,
    LocationFullAddress varchar(500) NULL
);

CREATE TABLE MailDetails (
    Email varchar(100) NULL,
    EnableSSL int NULL,
    Port varchar(255) NULL,
    SMTPHost varchar(200) NULL,
    SMTPPassword varchar(255) NULL,
    SMTPUserName varchar(255) NULL
);

CREATE TABLE MasterDocument (
    MasterDocumentId int IDENTITY(1,1) NOT NULL,
    DocumentType varchar(255) NULL,
    MasterDocumentName varchar(255) NULL,
    Remarks varchar(255) NULL,
    UploadFileName varchar(255) NULL
);

CREATE TABLE MasterSettings (
    AdvanceHoursLeave int NULL,
    AllowedAttRegInMonth int NULL,
    APIAuthorizationHeaderKey varchar(255) NULL,
    APIAuthorizationHeaderName varchar(255) NULL,
    AttendanceLockOn int NULL,
    AttendanceYearStartOn varchar(50) NULL,
    AutoBackuppath varchar(1000) NULL,
    BackupDays int NULL,
    BillingAmount decimal(18,2) NULL,
    BillingEmployeeCount int NULL,
    BillingEndDate datetime NULL,
    BillingPeriod varchar(255) NULL,
    BillingStartDate datetime NULL,
    BodyCustomText1Key varchar(1000) NULL,
    BodyCustomText1Value varchar(1000) NULL,
    BodyCustomText2Key varchar(1000) NULL,
    BodyCustomText2Value varchar(1000) NULL,
    CloudAccountExpiredOn datetime NULL,
    DailyCustomizeReport1Name varchar(50) NULL,
    DailyCustomizeReport2Name varchar(50) NULL,
    DailyCustomizeReport3Name varchar(50) NULL,
    DefaultGroupByReports varchar(50) NULL,
    DeviceStatusOnMailInterval int NULL,
    EmployeeDocumentRepository varchar(1000) NULL,
    EmployeePhotoRepository varchar(1000) NULL,
    EmployeePhotoRepositoryESS varchar(1000) NULL,
    GPAttReg int NULL,
    IsAllowUpdateDeviceLogs int NULL,
    IsAlphaNumericEmployeeCode int NULL,
    IsAutoBackUp int NULL,
    IsAutoDeviceAdd int NULL,
    IsAutoShift int NULL,
    IsBackgroundLeaveRunning int NULL,
    IsCheckCateroryWiseDevice int NULL,
    IsCheckTransferPromotion int NULL,
    IsDeviceCodeSame int NULL,
    IsEndUserBilling int NULL,
    IsFixedShift int NULL,
    IsLockAttendance int NULL,
    IsNotCreateDefaultEmployee int NULL,
    IsSaveAttendancePhoto int NULL,
    IsSendDeviceStatusOnMail int NULL,
    IsShowDailyCustomReport1 int NULL,
    IsShowDailyCustomReport2 int NULL,
    IsShowDailyCustomReport3 int NULL,
    IsShowMonthlyCustomReport1 int NULL,
    IsShowMonthlyCustomReport2 int NULL,
    IsShowMonthlyCustomReport3 int NULL,
    IsShowRestoreLogRecords int NULL,
    IsSingleAttTable int NULL,
    IsSubscribeForHRMS int NULL,
    IsSubscribeForPayroll int NULL,
    IsSubscribeForSalesForce int NULL,
    IsSyncBWDeviceGrpBy int NULL,
    ISubscribeForCloudMailService int NULL,
    ISubscribeForVisitorManagement int NULL,
    IsUpdateUseVerifyType int NULL,
    IsUsePushDataCollectorService int NULL,
    IsValidateEmpcodeByLocation int NULL,
    IsvisitsAutoApproval int NULL,
    IsWorkerProcess int NULL,
    LastBackUpDate datetime NULL,
    LiecenceKey varchar(1000) NULL,
    MemoAbsentSubject varchar(255) NULL,
    MemoAbsentText varchar(1000) NULL,
    MemoHalfDayForLateEarlySubject varchar(255) NULL,
    MemoHalfDayForLateEarlyText varchar(1000) NULL,
    MemoLateEarlySubject varchar(255) NULL,
    MemoLateEarlyText varchar(1000) NULL,
    MemoMissedPunchSubject varchar(255) NULL,
    MemoMissedPunchText varchar(1000) NULL,
    MemoSignature varchar(1000) NULL,
    MinDiffBetweenTwoPunch int NULL,
    MonthlyBasicReportName varchar(255) NULL,
    MonthlyCustomizeReport1Name varchar(50) NULL,
    MonthlyCustomizeReport2Name varchar(50) NULL,
    MonthlyCustomizeReport3Name varchar(50) NULL,
    ODAppliedBeforeDays int NULL,
    PunchBeginDuration int NULL,
    QuarterDayLeaveDuration int NULL,
    RestrictedHolidayLimit int NULL,
    ShiftBeginTime varchar(50) NULL,
    ShiftEndTime varchar(50) NULL,
    TrackingDuration int NULL,
    Version varchar(100) NULL
);

CREATE TABLE MessageLogs (
    MessageLogId int IDENTITY(1,1) NOT NULL,
    DownloadDate datetime NULL,
    EmployeeCode varchar(255) NULL,
    IsSuccess int NULL,
    LogDate datetime NULL,
    MessageText varchar(1000) NULL,
    SMSLogMobileNumber varchar(255) NULL,
    Status varchar(255) NULL
);

CREATE TABLE MonthlyPF_PT_ESI_ITChallanDetails (
    MonthlyPF_PT_ESI_ITChallanId int IDENTITY(1,1) NOT NULL,
    ESIAmountDeposited decimal(18,2) NULL,
    ESIChallanNo varchar(255) NULL,
    ESIDepositedChequeNumber varchar(255) NULL,
    ESIDepositedDate datetime NULL,
    ITAmountDeposited decimal(18,2) NULL,
    ITChallanNo varchar(255) NULL,
    ITDepositedChequeNumber varchar(255) NULL,
    ITDepositedDate datetime NULL,
    PayrollMonth datetime NULL,
    PFAmountDeposited decimal(18,2) NULL,
    PFChallanNo varchar(255) NULL,
    PFDepositedChequeNumber varchar(255) NULL,
    PFDepositedDate datetime NULL
);

CREATE TABLE MultiShiftAttendanceLogs (
    AttendanceDate datetime NULL,
    EmployeeId int NULL,
    MultiShift1PunchRecords varchar(255) NULL,
    MultiShift2PunchRecords varchar(255) NULL,
    MultiShift3PunchRecords varchar(255) NULL,
    MultiShift4PunchRecords varchar(255) NULL,
    MultiShift5PunchRecords varchar(255) NULL,
    MultiShift6PunchRecords varchar(255) NULL,
    MultiShift7PunchRecords varchar(255) NULL,
    MultiShift8PunchRecords varchar(255) NULL,
    MultiShift9PunchRecords varchar(255) NULL,
    PunchDevicesName nvarchar(max) NULL,
    PunchDirections nvarchar(max) NULL,
    PunchRecords nvarchar(max) NULL,
    ReportPunchRecords varchar(4000) NULL,
    -- below: the columns that 013's multi-shift views (vw_MultiShiftAttendanceLogs1..9) and the
    -- multi-shift report pages read; CalculateAttendance_MultiShift writes them
    MultiShiftAttendanceLogsId int IDENTITY(1,1) NOT NULL,
    MultiShiftId1 int NULL,
    MultiShiftId1InTime varchar(50) NULL,
    MultiShiftId1InDeviceId int NULL,
    MultiShiftId1OutTime varchar(50) NULL,
    MultiShiftId1OutDeviceId int NULL,
    MultiShiftId1Duration int NULL,
    MultiShiftId1LateBy int NULL,
    MultiShiftId1EarlyBy int NULL,
    MultiShift1Remarks varchar(255) NULL,
    MultiShift1StatusCode varchar(50) NULL,
    MultiShift1DetailedStatusCode varchar(50) NULL,
    MultiShift1Status varchar(255) NULL,
    MultiShift1DetailedStatus varchar(255) NULL,
    MultiShiftId2 int NULL,
    MultiShiftId2InTime varchar(50) NULL,
    MultiShiftId2InDeviceId int NULL,
    MultiShiftId2OutTime varchar(50) NULL,
    MultiShiftId2OutDeviceId int NULL,
    MultiShiftId2Duration int NULL,
    MultiShiftId2LateBy int NULL,
    MultiShiftId2EarlyBy int NULL,
    MultiShift2Remarks varchar(255) NULL,
    MultiShift2StatusCode varchar(50) NULL,
    MultiShift2DetailedStatusCode varchar(50) NULL,
    MultiShift2Status varchar(255) NULL,
    MultiShift2DetailedStatus varchar(255) NULL,
    MultiShiftId3 int NULL,
    MultiShiftId3InTime varchar(50) NULL,
    MultiShiftId3InDeviceId int NULL,
    MultiShiftId3OutTime varchar(50) NULL,
    MultiShiftId3OutDeviceId int NULL,
    MultiShiftId3Duration int NULL,
    MultiShiftId3LateBy int NULL,
    MultiShiftId3EarlyBy int NULL,
    MultiShift3Remarks varchar(255) NULL,
    MultiShift3StatusCode varchar(50) NULL,
    MultiShift3DetailedStatusCode varchar(50) NULL,
    MultiShift3Status varchar(255) NULL,
    MultiShift3DetailedStatus varchar(255) NULL,
    MultiShiftId4 int NULL,
    MultiShiftId4InTime varchar(50) NULL,
    MultiShiftId4InDeviceId int NULL,
    MultiShiftId4OutTime varchar(50) NULL,
    MultiShiftId4OutDeviceId int NULL,
    MultiShiftId4Duration int NULL,
    MultiShiftId4LateBy int NULL,
    MultiShiftId4EarlyBy int NULL,
    MultiShift4Remarks varchar(255) NULL,
    MultiShift4StatusCode varchar(50) NULL,
    MultiShift4DetailedStatusCode varchar(50) NULL,
    MultiShift4Status varchar(255) NULL,
    MultiShift4DetailedStatus varchar(255) NULL,
    MultiShiftId5 int NULL,
    MultiShiftId5InTime varchar(50) NULL,
    MultiShiftId5InDeviceId int NULL,
    MultiShiftId5OutTime varchar(50) NULL,
    MultiShiftId5OutDeviceId int NULL,
    MultiShiftId5Duration int NULL,
    MultiShiftId5LateBy int NULL,
    MultiShiftId5EarlyBy int NULL,
    MultiShift5Remarks varchar(255) NULL,
    MultiShift5StatusCode varchar(50) NULL,
    MultiShift5DetailedStatusCode varchar(50) NULL,
    MultiShift5Status varchar(255) NULL,
    MultiShift5DetailedStatus varchar(255) NULL,
    MultiShiftId6 int NULL,
    MultiShiftId6InTime varchar(50) NULL,
    MultiShiftId6InDeviceId int NULL,
    MultiShiftId6OutTime varchar(50) NULL,
    MultiShiftId6OutDeviceId int NULL,
    MultiShiftId6Duration int NULL,
    MultiShiftId6LateBy int NULL,
    MultiShiftId6EarlyBy int NULL,
    MultiShift6Remarks varchar(255) NULL,
    MultiShift6StatusCode varchar(50) NULL,
    MultiShift6DetailedStatusCode varchar(50) NULL,
    MultiShift6Status varchar(255) NULL,
    MultiShift6DetailedStatus varchar(255) NULL,
    MultiShiftId7 int NULL,
    MultiShiftId7InTime varchar(50) NULL,
    MultiShiftId7InDeviceId int NULL,
    MultiShiftId7OutTime varchar(50) NULL,
    MultiShiftId7OutDeviceId int NULL,
    MultiShiftId7Duration int NULL,
    MultiShiftId7LateBy int NULL,
    MultiShiftId7EarlyBy int NULL,
    MultiShift7Remarks varchar(255) NULL,
    MultiShift7StatusCode varchar(50) NULL,
    MultiShift7DetailedStatusCode varchar(50) NULL,
    MultiShift7Status varchar(255) NULL,
    MultiShift7DetailedStatus varchar(255) NULL,
    MultiShiftId8 int NULL,
    MultiShiftId8InTime varchar(50) NULL,
    MultiShiftId8InDeviceId int NULL,
    MultiShiftId8OutTime varchar(50) NULL,
    MultiShiftId8OutDeviceId int NULL,
    MultiShiftId8Duration int NULL,
    MultiShiftId8LateBy int NULL,
    MultiShiftId8EarlyBy int NULL,
    MultiShift8Remarks varchar(255) NULL,
    MultiShift8StatusCode varchar(50) NULL,
    MultiShift8DetailedStatusCode varchar(50) NULL,
    MultiShift8Status varchar(255) NULL,
    MultiShift8DetailedStatus varchar(255) NULL,
    MultiShiftId9 int NULL,
    MultiShiftId9InTime varchar(50) NULL,
    MultiShiftId9InDeviceId int NULL,
    MultiShiftId9OutTime varchar(50) NULL,
    MultiShiftId9OutDeviceId int NULL,
    MultiShiftId9Duration int NULL,
    MultiShiftId9LateBy int NULL,
    MultiShiftId9EarlyBy int NULL,
    MultiShift9Remarks varchar(255) NULL,
    MultiShift9StatusCode varchar(50) NULL,
    MultiShift9DetailedStatusCode varchar(50) NULL,
    MultiShift9Status varchar(255) NULL,
    MultiShift9DetailedStatus varchar(255) NULL,
    IsOnLeave int NULL,
    LeaveTypeId int NULL,
    LeaveType varchar(50) NULL,
    LeaveDuration float NULL,
    LeaveStatus int NULL,
    LeaveRemarks varchar(255) NULL,
    IsonSpecialOff int NULL,
    SpecialOffType varchar(50) NULL,
    SpecialOffRemark varchar(255) NULL,
    SpecialOffDuration float NULL,
    WeeklyOff int NULL,
    Holiday int NULL,
    IsOnRestrictedHoliday int NULL,
    IsOnCompOff int NULL
);

CREATE TABLE MultiShiftDepartmentShift (
    MultiShiftDepartmentShiftId int IDENTITY(1,1) NOT NULL,
    DepartmentId int NULL,
    Shiftdate datetime NULL,
    MultiShiftId1 int NULL,
    MultiShiftId2 int NULL,
    MultiShiftId3 int NULL,
    MultiShiftId4 int NULL,
    MultiShiftId5 int NULL,
    MultiShiftId6 int NULL,
    MultiShiftId7 int NULL,
    MultiShiftId8 int NULL,
    MultiShiftId9 int NULL
);

CREATE TABLE MultiShiftEmployeeShift (
    MultiShiftEmployeeShiftId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    Shiftdate datetime NULL,
    ToDate datetime NULL,
    LastModifiedBy varchar(255) NULL,
    MultiShiftId1 int NULL,
    MultiShiftId2 int NULL,
    MultiShiftId3 int NULL,
    MultiShiftId4 int NULL,
    MultiShiftId5 int NULL,
    MultiShiftId6 int NULL,
    MultiShiftId7 int NULL,
    MultiShiftId8 int NULL,
    MultiShiftId9 int NULL
);

CREATE TABLE MultiShifts (
    MultiShiftId int IDENTITY(1,1) NOT NULL,
    IsNonUsableMultiShift int NULL,
    MultiShiftBeginTime varchar(50) NULL,
    MultiShiftCode varchar(255) NULL,
    MultiShiftEndTime varchar(50) NULL,
    MultiShiftName varchar(255) NULL,
    RecordStatus int NULL
);

CREATE TABLE Onboarding_keyresult (
    KeyResult varchar(255) NULL,
    KeyResultName varchar(255) NULL,
    TargetToAchieved int NULL,
    UnitId int NULL
);

CREATE TABLE Onboarding_objective (
    ObjectiveDescription varchar(1000) NULL,
    ObjectiveName varchar(255) NULL
);

CREATE TABLE Onboarding_Unit (
    UnitId int IDENTITY(1,1) NOT NULL,
    UnitName varchar(255) NULL
);

CREATE TABLE ParallelDatabaseExportDetails (
    Authentication varchar(255) NULL,
    DatabaseName varchar(255) NULL,
    DatabasePassword varchar(255) NULL,
    DatabaseServer varchar(255) NULL,
    DatabaseType varchar(255) NULL,
    DeviceIdMappedField varchar(255) NULL,
    DeviceIdPrefixLength int NULL,
    DeviceIdPrefixText varchar(1000) NULL,
    DeviceNameMappedField varchar(255) NULL,
    DownloadDateFormat varchar(255) NULL,
    DownloadDateMappedField varchar(255) NULL,
    EmpCodeFieldName varchar(255) NULL,
    EmpCodePrefixLength varchar(255) NULL,
    EmpCodePrefixText varchar(1000) NULL,
    EmployeeCodeLength varchar(255) NULL,
    EmployeeCodeMappedField varchar(255) NULL,
    EmployeeCodePrefixText varchar(255) NULL,
    FilePath varchar(255) NULL,
    IsEmpCodePrefixText int NULL,
    IsEmpCodeUnique int NULL,
    IsEmpDeviceCodeUnique int NULL,
    IsEmployeeCodePrefix int NULL,
    IsLogDateTimeUnique int NULL,
    IsLogDateUnique int NULL,
    IsLogTimeUnique int NULL,
    IsParallelDatabaseExport int NULL,
    IsRFIDUnique int NULL,
    IsUseParameterWithAdd int NULL,
    LogDateFormat varchar(255) NULL,
    LogDateMappedField varchar(255) NULL,
    LogDateTimeFormat varchar(255) NULL,
    LogDateTimeMappedField nvarchar(255) NULL,
    LogTimeFormat varchar(255) NULL,
    PortNumber varchar(255) NULL,
    PunchDirectionInName nvarchar(255) NULL,
    PunchDirectionMappedField nvarchar(255) NULL,
    PunchDirectionOutName nvarchar(255) NULL,
    ReservedField1MappedField varchar(255) NULL,
    ReservedField1MappedFieldValue varchar(255) NULL,
    ReservedField2MappedField varchar(255) NULL,
    ReservedField2MappedFieldValue varchar(255) NULL,
    ReservedField3MappedField varchar(255) NULL,
    ReservedField3MappedFieldValue varchar(255) NULL,
    RFIDIssueNoMappedField varchar(255) NULL,
    RFIDMappedField varchar(255) NULL,
    RFIDNoWithIssueNoMappedField varchar(255) NULL,
    ServiceName varchar(255) NULL,
    TableNameMappedField varchar(255) NULL,
    UserName varchar(255) NULL,
    WorkCodeMappedField varchar(255) NULL
);

CREATE TABLE PaymentLogs (
    PaymentLogId int NULL,
    razorpay_order_id int NULL
);

CREATE TABLE Permissions (
    PermissionId int NULL,
    ParentId int NULL,
    Permission varchar(255) NULL
);

CREATE TABLE ProjectActivity (
    ProjectActivityId int IDENTITY(1,1) NOT NULL,
    ActivityName varchar(255) NULL,
    ProjectId int NULL
);

CREATE TABLE Projects (
    ProjectId int IDENTITY(1,1) NOT NULL,
    CustomerId int NULL,
    Description varchar(255) NULL,
    ProjectAdminId int NULL,
    ProjectName varchar(50) NULL
);

CREATE TABLE PRoll_ActualEmployeeAdditionalDeduction (
    ActualEmployeeAdditionalDeductionId int IDENTITY(1,1) NOT NULL,
    AdditionalDeductionId int NULL,
    Amount decimal(18,2) NULL,
    EmployeeId int NULL,
    SalaryMonthYear datetime NULL
);

CREATE TABLE PRoll_ActualEmployeeAdditionalEarning (
    ActualEmployeeAdditionalEarningId int IDENTITY(1,1) NOT NULL,
    AdditionalEarningId int NULL,
    Amount decimal(18,2) NULL,
    EmployeeId int NULL,
    SalaryMonthYear datetime NULL
);

CREATE TABLE PRoll_ActualEmployeeAdvancePaymentDetails (
    AdvanceId int NULL,
    AmountRecovered float NULL,
    EmployeeId int NULL,
    LastModifiedDate datetime NULL,
    RecoverMontYear datetime NULL
);

CREATE TABLE PRoll_ActualEmployeeIncentive (
    Amount decimal(18,2) NULL,
    EmployeeId int NULL,
    IncentiveId int NULL,
    SalaryMonthYear datetime NULL
);

CREATE TABLE PRoll_ActualEmployeeLoanPaymentDetails (
    ActualEmployeeLoanPaymentId int IDENTITY(1,1) NOT NULL,
    AmountRecovered float NULL,
    EmployeeId int NULL,
    LastModifiedDate datetime NULL,
    LoanAmountToRecover decimal(18,2) NULL,
    LoanId int NULL,
    LoanRecoverMontYear datetime NULL,
    RecoverMontYear datetime NULL
);

CREATE TABLE PRoll_ActualEmployeePF_ESI_PT_Deductions (
    AccNo21Amount float NULL,
    AccNo22Amount float NULL,
    AccNo2Amount float NULL,
    ArrearESIGrossAmount float NULL,
    ArrearPFGrossAmount float NULL,
    EducationCessAmount float NULL,
    EmployeeESIAmount decimal(18,2) NULL,
    EmployeeId int NULL,
    EmployerAcc1PFGrossAmount float NULL,
    EmployerESIAmount decimal(18,2) NULL,
    EmployerPFGross float NULL,
    ESIGrossAmount float NULL,
    GratuityDeducted decimal(18,2) NULL,
    GratuityGross float NULL,
    LWFEmployeeContri decimal(18,2) NULL,
    LWFEmployerContri decimal(18,2) NULL,
    OneTimeTax float NULL,
    OneTimeTaxableAmount float NULL,
    PF_EmployeePFAmount decimal(18,2) NULL,
    PF_EmployeeVolPFAmount decimal(18,2) NULL,
    PFEmployeerPensionFundAmount float NULL,
    PFEmployeerPFAmount float NULL,
    PFGrossAmount float NULL,
    PT varchar(255) NULL,
    PTAmount decimal(18,2) NULL,
    PTGrossAmount float NULL,
    PTGrossHalfYearly float NULL,
    RebateAmount decimal(18,2) NULL,
    RoundLength varchar(255) NULL,
    SalaryMonthYear datetime NULL,
    SupplementaryEmployeeESIAmount float NULL,
    SupplementaryEmployeePFAmount float NULL,
    SupplementaryEmployerESIAmount float NULL,
    SupplementaryEmployerPensionFundPFAmount float NULL,
    SupplementaryEmployerPFAmount float NULL,
    SupplementaryVOLPF varchar(255) NULL,
    TaxableAmount decimal(18,2) NULL,
    TotalTaxDeducted decimal(18,2) NULL,
    VolPFGrossAmount float NULL,
    VolPFPercentage float NULL
);

CREATE TABLE PRoll_AdditionalDeductions (
    AdditionalDeductionId int IDENTITY(1,1) NOT NULL,
    AdditionalDeductionName varchar(255) NULL,
    Description varchar(255) NULL
);

CREATE TABLE PRoll_AdditionalEarning (
    AdditionalEarningId int IDENTITY(1,1) NOT NULL,
    AdditionalEarningName varchar(255) NULL,
    Description varchar(255) NULL,
    ESICPercentage float NULL,
    IsESICDependOn int NULL,
    IsOneTimeTaxable int NULL,
    IsPFDependOn int NULL,
    IsPTDependOn int NULL,
    IsTaxable int NULL,
    IsVolPFDependOn int NULL,
    PFPercentage float NULL
);

CREATE TABLE PRoll_Advance (
    AdvanceId int IDENTITY(1,1) NOT NULL,
    AdvanceCode varchar(255) NULL,
    AdvanceName varchar(255) NULL,
    Description varchar(255) NULL
);

CREATE TABLE PRoll_Arrear (
    ArrearId int IDENTITY(1,1) NOT NULL,
    ArrearName varchar(255) NULL,
    Description varchar(255) NULL,
    ESICPercentage float NULL,
    IsESICDependOn int NULL,
    IsOneTimeTaxable int NULL,
    IsPFDependOn int NULL,
    IsPTDependOn int NULL,
    IsTaxable int NULL,
    IsVolPFDependOn int NULL,
    PFPercentage float NULL,
    SalaryHeadIds nvarchar(500) NULL
);

CREATE TABLE PRoll_BankTransferDetails (
    IsVoidTransfer int NULL,
    PayrollMonth datetime NULL
);

CREATE TABLE PRoll_Bonus (
    BonusId int IDENTITY(1,1) NOT NULL,
    BonusName varchar(255) NULL,
    CalculateFromDate datetime NULL,
    CalculateToDate datetime NULL,
    Description varchar(255) NULL,
    FormulaId int NULL,
    IsConsiderMinWorkEmployee int NULL,
    IsPTApplicableOnBonus int NULL,
    IsTaxable int NULL,
    MaxBonus float NULL,
    MinWorkingDay float NULL,
    PayMonthYear datetime NULL,
    SalaryHeadIds nvarchar(500) NULL
);

CREATE TABLE PRoll_CompanyESIGroup (
    CompanyId int NULL,
    ESIGroupId int NULL
);

CREATE TABLE PRoll_CompanyPFGroup (
    CompanyId int NULL,
    PFGroupId int NULL
);

CREATE TABLE PRoll_CompanyPolicyRead (
    CompanyPolicyId int NULL,
    EmployeeId int NULL,
    ReadOn datetime NULL
);

CREATE TABLE PRoll_CompanyPTGroup (
    CompanyId int NULL,
    PTGroupId int NULL
);

CREATE TABLE Proll_dependencies (
    dependenciesId int IDENTITY(1,1) NOT NULL,
    AnnualSalary int NULL,
    DOB datetime NULL,
    Name varchar(200) NULL,
    RelationName varchar(200) NULL
);

CREATE TABLE PRoll_EmployeeActualDeductionSalaryHeads (
    ActualDeductionAmount float NULL,
    EmployeeId int NULL,
    SalaryHeadAmount decimal(18,2) NULL,
    SalaryHeadId int NULL,
    SalaryMonthYear datetime NULL
);

CREATE TABLE PRoll_EmployeeActualEarningSalaryHeads (
    ActualEarningAmount float NULL,
    EmployeeId int NULL,
    RoundLength varchar(255) NULL,
    SalaryHeadAmount decimal(18,2) NULL,
    SalaryHeadId int NULL,
    SalaryMonthYear datetime NULL
);

CREATE TABLE PRoll_EmployeeActualPresentDays (
    AbsentDays decimal(18,2) NULL,
    ActualSalaryCalendarDays float NULL,
    CLCount decimal(18,2) NULL,
    EmployeeId int NULL,
    Holiday int NULL,
    IsOverrideValue int NULL,
    LeaveStatus float NULL,
    OtherLeaveCount decimal(18,2) NULL,
    PLCount decimal(18,2) NULL,
    PresentDays decimal(18,2) NULL,
    SalaryCalendarDays decimal(18,2) NULL,
    SalaryMonthYear datetime NULL,
    SalaryPayDays float NULL,
    SLCount decimal(18,2) NULL,
    WeeklyOff int NULL
);

CREATE TABLE PRoll_EmployeeAdditionalDeductions (
    EmployeeAdditionalDeductionId int IDENTITY(1,1) NOT NULL,
    AdditionalDeductionId int NULL,
    Amount decimal(18,2) NULL,
    EmployeeId int NULL,
    IsIncludeInFFS int NULL,
    IsTaxable int NULL,
    PayMonth datetime NULL
);

CREATE TABLE PRoll_EmployeeAdditionalEarnings (
    EmployeeAdditionalEarningId int IDENTITY(1,1) NOT NULL,
    AdditionalEarningId int NULL,
    Amount decimal(18,2) NULL,
    EmployeeId int NULL,
    PayMonth datetime NULL
);

CREATE TABLE PRoll_EmployeeAdvance (
    EmployeeAdvanceId int IDENTITY(1,1) NOT NULL,
    AdvanceId int NULL,
    EmployeeId int NULL,
    IsNoToRecover int NULL,
    IssueDate datetime NULL,
    LumpSum decimal(10,2) NULL,
    NoOfInstallement int NULL,
    PrincipalAmount decimal(10,2) NULL,
    RateOfInterest decimal(18,2) NULL,
    RecoverFrom datetime NULL,
    Remarks varchar(255) NULL
);

CREATE TABLE PRoll_EmployeeAdvancePaymentDetails (
    EmployeeAdvancePaymentDetailId int IDENTITY(1,1) NOT NULL,
    AdvanceId int NULL,
    AmountToRecover decimal(18,2) NULL,
    EmployeeAdvanceId int NULL,
    EmployeeId int NULL,
    ExistingAdjustedMonth datetime NULL,
    IsAdjustInAllFutureMonth int NULL,
    IsAdjustInExistingMonth int NULL,
    IsAdjustInNewMonth int NULL,
    IsRecovered int NULL,
    LastModifiedBy varchar(255) NULL,
    LastModifiedDate datetime NULL,
    RecoverMontYear datetime NULL,
    Remarks varchar(255) NULL
);

CREATE TABLE PRoll_EmployeeArrear (
    EmployeeArrearId int IDENTITY(1,1) NOT NULL,
    ArrearFromDate datetime NULL,
    ArrearId int NULL,
    ArrearRefMonth datetime NULL,
    ArrearToDate datetime NULL,
    EmployeeId int NULL,
    LastModifiedDate datetime NULL,
    PayrollMonth datetime NULL,
    TotalArrearAmount decimal(18,2) NULL
);

CREATE TABLE PRoll_EmployeeArrearAmount (
    ArrearAmount float NULL,
    ArrearRefMonth datetime NULL,
    EmployeeId int NULL,
    SalaryHeadId int NULL
);

CREATE TABLE PRoll_EmployeeAssetItem (
    EmployeeAssetItemId int IDENTITY(1,1) NOT NULL,
    AssetItemId int NULL,
    EmployeeId int NULL,
    IssueDate datetime NULL,
    IssueRemarks int NULL,
    ReturnDate datetime NULL,
    ReturnRemarks varchar(1000) NULL
);

CREATE TABLE PRoll_EmployeeBonus (
    EmployeeBonusId int IDENTITY(1,1) NOT NULL,
    BonusId int NULL,
    EmployeeId int NULL,
    Remarks varchar(255) NULL,
    TotalBonusAmount decimal(18,2) NULL
);

CREATE TABLE PRoll_EmployeeESIApplicability (
    EmployeeId int NULL
);

CREATE TABLE PRoll_EmployeeExpenseClaim (
    EmployeeExpenseClaimId int IDENTITY(1,1) NOT NULL,
    Amount decimal(18,2) NULL,
    ApprovedBy varchar(255) NULL,
    ApprovedOn datetime NULL,
    EmployeeId int NULL,
    EmployeeRemarks varchar(255) NULL,
    ExpenseCategoryId int NULL,
    ExpenseSubCategoryId int NULL,
    FileName varchar(255) NULL,
    InvoiceDate datetime NULL,
    InvoiceNumber varchar(255) NULL,
    IsApproved int NULL,
    ManagerRemarks varchar(255) NULL,
    PayrollMonth datetime NULL
);

CREATE TABLE PRoll_EmployeeFBPDeclaration (
    AnnualDeclared decimal(18,2) NULL,
    EffectiveFrom datetime NULL,
    EmployeeId int NULL,
    FinalcialYear varchar(255) NULL,
    LatsUpdatedOn datetime NULL,
    ProofSubmittedAmount decimal(18,2) NULL,
    Remarks varchar(255) NULL,
    SalaryHeadId int NULL
);

CREATE TABLE PRoll_EmployeeFBPMonthWise (
    EmployeeFBPMonthWiseId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    FBPAmount decimal(18,2) NULL,
    LTABlockId int NULL,
    SalaryHeadId int NULL,
    SalaryMonthYear datetime NULL
);

CREATE TABLE PRoll_EmployeeFinalSettlementDetails (
    EmployeeFinalSettlementDetailsId int IDENTITY(1,1) NOT NULL,
    AdditionalDeduction1Amount decimal(18,2) NULL,
    AdditionalDeduction1Id int NULL,
    AdditionalDeduction1Name varchar(255) NULL,
    AdditionalDeduction2Amount decimal(18,2) NULL,
    AdditionalDeduction2Id int NULL,
    AdditionalDeduction2Name varchar(255) NULL,
    AdditionalDeduction3Amount decimal(18,2) NULL,
    AdditionalDeduction3Id int NULL,
    AdditionalDeduction3Name varchar(255) NULL,
    DateOfLeaving datetime NULL,
    EmployeeId int NULL,
    EncachLeaveTypeId1 int NULL,
    EncachLeaveTypeId2 int NULL,
    EncachLeaveTypeId3 int NULL,
    EncachLeaveTypeId4 int NULL,
    EncachLeaveTypeId5 int NULL,
    EncachLeaveTypeId6 int NULL,
    EncachLeaveTypeName1 varchar(255) NULL,
    EncachLeaveTypeName2 varchar(255) NULL,
    EncachLeaveTypeName3 varchar(255) NULL,
    EncachLeaveTypeName4 varchar(255) NULL,
    EncachLeaveTypeName5 varchar(255) NULL,
    EncachLeaveTypeName6 varchar(255) NULL,
    ExpenseClaimAmount decimal(18,2) NULL,
    GratuityAmount decimal(18,2) NULL,
    LeaveType1EncashLeaved varchar(255) NULL,
    LeaveType2EncashLeaved varchar(255) NULL,
    LeaveType3EncashLeaved varchar(255) NULL,
    LeaveType4EncashLeaved varchar(255) NULL,
    LeaveType5EncashLeaved varchar(255) NULL,
    LeaveType6EncashLeaved varchar(255) NULL,
    NoOfYears int NULL,
    NoticePeriodDaysServed decimal(18,2) NULL,
    PaymentMode varchar(255) NULL,
    PayrollMonth1 datetime NULL,
    PayrollMonth1Amount decimal(18,2) NULL,
    PayrollMonth1DaysWorked decimal(18,2) NULL,
    PayrollMonth2 datetime NULL,
    PayrollMonth2Amount decimal(18,2) NULL,
    PayrollMonth2DaysWorked decimal(18,2) NULL,
    PayrollMonth3 datetime NULL,
    PayrollMonth3Amount decimal(18,2) NULL,
    PayrollMonth3DaysWorked decimal(18,2) NULL,
    PendingAdvance1Amount decimal(18,2) NULL,
    PendingAdvance1Id int NULL,
    PendingAdvance2Amount decimal(18,2) NULL,
    PendingAdvance2Id int NULL,
    PendingAdvance3Amount decimal(18,2) NULL,
    PendingAdvance3Id int NULL,
    PendingAdvanceName1 varchar(255) NULL,
    PendingAdvanceName2 varchar(255) NULL,
    PendingAdvanceName3 varchar(255) NULL,
    PendingLoan1Amount decimal(18,2) NULL,
    PendingLoan1Id int NULL,
    PendingLoan2Amount decimal(18,2) NULL,
    PendingLoan2Id int NULL,
    PendingLoan3Amount decimal(18,2) NULL,
    PendingLoan3Id int NULL,
    PendingLoanName1 varchar(255) NULL,
    PendingLoanName2 varchar(255) NULL,
    PendingLoanName3 varchar(255) NULL,
    ResginationSubmittedOn datetime NULL,
    SettlementDoneOn datetime NULL,
    ShortFallNotice decimal(18,2) NULL,
    TotalNoticePeriodDays decimal(18,2) NULL
);

CREATE TABLE PRoll_EmployeeGratuityDisbrusment (
    EmployeeId int NULL,
    ExemptedAmount decimal(12,2) NULL,
    GratuityAmount decimal(18,2) NULL,
    PaymentMode varchar(255) NULL,
    PayMonth datetime NULL
);

CREATE TABLE PRoll_EmployeeHRATaxComputation (
    ActualHRAReceived decimal(12,2) NULL,
    Basic40Per decimal(12,2) NULL,
    EmployeeId int NULL,
    FinancialYear int NULL,
    HRAExemption varchar(255) NULL,
    ReantPaid int NULL,
    RentPaidLess10Basic decimal(12,2) NULL
);

CREATE TABLE PRoll_EmployeeIncentives (
    employeeincentiveid int IDENTITY(1,1) NOT NULL,
    Amount decimal(18,2) NULL,
    EmployeeId int NULL,
    IncentiveId int NULL,
    PayFromMonth datetime NULL,
    PayToMonth datetime NULL
);

CREATE TABLE PRoll_EmployeeIncrement (
    EmployeeIncrementId int IDENTITY(1,1) NOT NULL,
    EffectiveFrom datetime NULL,
    EmployeeId int NULL,
    IncrementByAmount decimal(18,2) NULL,
    IncrementByPercentage decimal(18,2) NULL,
    SalaryHeadId int NULL
);

CREATE TABLE PRoll_EmployeeITSummary (
    EmployeeITSummaryId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    FinancialYear int NULL,
    TotalPayableTax float NULL,
    TotalTaxableIncome float NULL,
    TotalTaxDeductedAsof float NULL
);

CREATE TABLE PRoll_EmployeeKYCDocumentDetails (
    EmployeePFKYCDetailsId int IDENTITY(1,1) NOT NULL,
    DocumentNumber varchar(255) NULL,
    DocumentTypeId int NULL,
    EmployeeId int NULL
);

CREATE TABLE PRoll_EmployeeLeaveEncashment (
    EmployeeLeaveEncashmentId int IDENTITY(1,1) NOT NULL,
    ChequeDDDate datetime NULL,
    ChequeDDNo varchar(255) NULL,
    DateOfPayment datetime NULL,
    EmployeeId int NULL,
    EncashmentAmount decimal(18,2) NULL,
    ExemptedAmount decimal(12,2) NULL,
    FormulaId int NULL,
    LeaveTypeId int NULL,
    MaxAmount decimal(18,2) NULL,
    MaxLeaveToEncash decimal(18,2) NULL,
    NoOfEncashLeave decimal(18,2) NULL,
    PaymentMode varchar(255) NULL,
    PayMonth datetime NULL,
    TaxableAmount decimal(18,2) NULL
);

CREATE TABLE PRoll_EmployeeLoan (
    EmployeeLoanId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    FinancialInstitutionId int NULL,
    InterestAmount decimal(18,2) NULL,
    InterestRate decimal(18,2) NULL,
    IsRecoverable int NULL,
    LoanAccountNo varchar(255) NULL,
    LoanAmount decimal(18,2) NULL,
    LoanId int NULL,
    LoanIssueDate datetime NULL,
    LumpSumAmount decimal(18,2) NULL,
    NoOfInstallement int NULL,
    RecoverFrom datetime NULL,
    Remarks varchar(255) NULL
);

CREATE TABLE PRoll_EmployeeLoanPaymentDetails (
    EmployeeLoanPaymentDetailId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    EmployeeLoanId int NULL,
    ExistingAdjustedMonth datetime NULL,
    IsAdjustInAllFutureMonth int NULL,
    IsAdjustInExistingMonth int NULL,
    IsAdjustInNewMonth int NULL,
    IsRecovered int NULL,
    LastModifiedDate datetime NULL,
    LoanAmountToRecover decimal(18,2) NULL,
    LoanId int NULL,
    LoanRecoverMontYear datetime NULL,
    Remarks varchar(255) NULL
);

CREATE TABLE PRoll_EmployeeLTAAdjustment (
    LTAAdjustmentId int IDENTITY(1,1) NOT NULL,
    BalanceAmount decimal(18,2) NULL,
    CarryOverAmount decimal(18,2) NULL,
    EmployeeId int NULL,
    FBPAllotedAmount float NULL,
    FromFinancialYear int NULL,
    PayrollMonth datetime NULL,
    ToFinancialYear int NULL
);

CREATE TABLE PRoll_EmployeeNetEarnings (
    EmployeeNetEarningId int IDENTITY(1,1) NOT NULL,
    ChequeNumber varchar(255) NULL,
    EmployeeId int NULL,
    GrossTotal decimal(18,2) NULL,
    IsPaidByBankTransfer int NULL,
    IsPaidByCash int NULL,
    IsPaidByCheque int NULL,
    IsPayOut int NULL,
    LastModifiedDate datetime NULL,
    NetEarning decimal(18,2) NULL,
    PayrollMonth datetime NULL,
    TotalDeduction decimal(18,2) NULL
);

CREATE TABLE PRoll_EmployeeOTAndLOPReversalDetails (
    EmployeeId int NULL,
    LOPReversal1Days decimal(18,2) NULL,
    LOPReversal2Days decimal(18,2) NULL,
    LOPReversalRefer1Month varchar(255) NULL,
    LOPReversalRefer2Month varchar(255) NULL,
    PayMonth datetime NULL
);

CREATE TABLE PRoll_EmployeeOtherIncome (
    OtherIncomeId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    FinancialYear int NULL,
    IncomeFromHouseProperty decimal(18,2) NULL,
    InterestOnHousingLoan decimal(18,2) NULL,
    OtherIncome1 decimal(18,2) NULL,
    OtherIncome2 decimal(18,2) NULL
);

CREATE TABLE PRoll_EmployeeOverridePayDays (
    EmployeeId int NULL,
    PayDays float NULL,
    SalaryMonthYear datetime NULL
);

CREATE TABLE PRoll_EmployeesVolPF (
    EffectiveFrom datetime NULL,
    EffectiveTo datetime NULL,
    EmployeeId int NULL,
    EmployeeVolPFId int NULL,
    IsPFVolPercent int NULL,
    PFVolAmount decimal(18,2) NULL,
    PFVolPercent float NULL,
    RecordStatus int NULL
);

CREATE TABLE PRoll_EmployeeTaxComputation (
    BalancePayableRawTax float NULL,
    CalculatedRawTax float NULL,
    EmployeeId int NULL,
    GrossSalaryAandC float NULL,
    IncomeAfterExemptionDLessEPlusF float NULL,
    IncomeAfterGLessH float NULL,
    OtherIncomeTotal float NULL,
    RebateAmount decimal(18,2) NULL,
    TaxableIncome float NULL,
    TaxPaidTillDateEducationCessPreEmployment float NULL,
    TaxPaidTillDateRawTax float NULL,
    TaxPaidTillDateRawTaxPreviousEmployment float NULL,
    TaxPaidTillDateSurCharge decimal(18,2) NULL,
    TaxPaidTillDateSurChargePreEmployment float NULL,
    TaxToBePaid int NULL,
    TaxToBePaidEduCess float NULL,
    TaxToBePaidRawTax float NULL,
    TaxToBePaidSurcharge float NULL,
    TotalEmploymentTaxDeductedAsOf float NULL,
    TotalPTDeduction float NULL
);

CREATE TABLE PRoll_EmployeeTDSExemption (
    EmployeeTDSExemptionId int IDENTITY(1,1) NOT NULL,
    ActualAmount decimal(12,2) NULL,
    DeclaredAmount decimal(12,2) NULL,
    EmployeeId int NULL,
    FinancialYear int NULL,
    IsProofSubmitted bit NULL,
    LanlordAddress nvarchar(500) NULL,
    LanlordName nvarchar(50) NULL,
    LanlordPANNumber nvarchar(50) NULL,
    TDSExemptionId int NULL
);

CREATE TABLE Proll_EmployeeMonthlyRentPaid (
    EmployeeMonthlyRentPaidId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NOT NULL,
    RentPaidMonth datetime NOT NULL,
    RentPaidAmount decimal(12,2) NOT NULL,
    DeclaredAmount decimal(12,2) NOT NULL,
    IsMetro bit NOT NULL,
    LanlordName nvarchar(100) NULL,
    LanlordPANNumber nvarchar(50) NULL,
    LanlordAddress nvarchar(240) NULL,
    LandLord1PANNo varchar(75) NULL,
    LandLord1Name varchar(75) NULL,
    LandLord2PANNo varchar(75) NULL,
    LandLord2Name varchar(75) NULL,
    LandLord3PANNo varchar(75) NULL,
    LandLord3Name varchar(75) NULL
);

CREATE TABLE Proll_EmployeeShiftAllowance (
    EmployeeShiftAllowanceId int IDENTITY(1,1) NOT NULL,
    AttendanceDate datetime NULL,
    EmployeeId int NULL,
    ShiftId int NULL,
    Present float NULL,
    Remarks varchar(200) NULL,
    ManagerRemarks varchar(200) NULL,
    AppliedDate datetime NULL,
    IsApproved int NULL,
    ApprovedDate datetime NULL,
    ApprovedBy varchar(50) NULL
);

CREATE TABLE EmployeeOTApproved (
    EmployeeOTApprovedId int IDENTITY(1,1) NOT NULL,
    AttendanceDate datetime NULL,
    EmployeeId int NULL,
    OverTime int NULL,
    ActualOverTime int NULL,
    AppliedDate datetime NULL,
    Remarks varchar(200) NULL,
    ManagerRemarks varchar(500) NULL,
    IsApproved int NULL,
    ApprovedDate datetime NULL,
    ApprovedBy varchar(50) NULL
);

CREATE TABLE Proll_EmployeeYearlyRentPaid (
    EmployeeId int NOT NULL,
    FinancialYear int NOT NULL,
    RentPaidAmount decimal(12,2) NULL,
    DeclaredAmount decimal(12,2) NULL
);

CREATE TABLE Proll_ITDeclarationIsRelesedLock (
    EmployeeId int NULL,
    FinancialYear int NULL,
    IsRelesedLock int NULL
);

CREATE TABLE PRoll_EmployeeTheoriticalFixedDeductionRates (
    EmployeeFixedDeductionRateId int NULL,
    EmployeeId int NULL,
    SalaryHeadAmount float NULL,
    SalaryHeadId int NULL,
    SalaryMonthYear datetime NULL
);

CREATE TABLE PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails (
    EmployeeFixedEarningSalaryRateDetailsId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    IsEarning int NULL,
    SalaryHeadAmount float NULL,
    SalaryHeadId int NULL,
    SalaryMonthYear datetime NULL
);

CREATE TABLE PRoll_EmployeeVariablePay (
    EmployeeVariablePayId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    IsPaid int NULL,
    VariableHeadId int NULL
);

CREATE TABLE PRoll_ESIGroup (
    ESIGroupId int IDENTITY(1,1) NOT NULL,
    ESIGroupName varchar(255) NULL,
    ESILocalOffice varchar(255) NULL,
    ESINumber varchar(255) NULL,
    ESIOfficeAddress varchar(1000) NULL,
    IsIndividuallyCalculateEmployeerESI int NULL,
    LimitESIGross int NULL
);

CREATE TABLE PRoll_ExpenseCategory (
    ExpenseCategoryId int IDENTITY(1,1) NOT NULL,
    ExpenseName varchar(255) NULL,
    Remarks varchar(255) NULL
);

CREATE TABLE PRoll_ExpenseSubCategory (
    ExpenseSubCategoryId int IDENTITY(1,1) NOT NULL,
    ClaimMaxMonthAmount float NULL,
    ClaimMaxYearAmount float NULL,
    ExpenseCategoryId int NULL,
    ExpenseSubCategory varchar(255) NULL,
    ExpenseType varchar(255) NULL,
    IsActive int NULL,
    IsFirstReviewerCanOverrideAmount int NULL,
    IsFirstReviewerCanReject int NULL,
    IsPaidInSalary bit NULL,
    IsSecondReviewerCanOverrideAmount int NULL,
    IsSecondReviewerCanReject int NULL,
    IsShowInPayslip int NULL,
    IsSingleLevelApproval int NULL,
    IsThirdReviewerCanOverrideAmount int NULL,
    IsThirdReviewerCanReject int NULL,
    IsThreeLevelApproval int NULL,
    IsTwoLevelApproval int NULL,
    PerClaimMaxAmount float NULL,
    Remarks varchar(255) NULL
);

CREATE TABLE PRoll_ExpenseSubCategoryApplicability (
    ExpenseSubCategoryApplicableId int IDENTITY(1,1) NOT NULL,
    CategoryId int NULL,
    CompanyId int NULL,
    DepartmentId int NULL,
    DesignationId int NULL,
    ExpenseSubCategoryId int NULL,
    LocationId int NULL,
    SalaryStructureId int NULL
);

CREATE TABLE PRoll_FBPEmployeeProfSubmissionDetails (
    AttchedFileName varchar(255) NULL,
    EmployeeId int NULL,
    FBPEmployeeProfSubmissionId int IDENTITY(1,1) NOT NULL,
    InvoiceDate datetime NULL,
    InvoiceNumber varchar(255) NULL,
    IsApproved int NULL,
    LastModifiedBy varchar(255) NULL,
    LastModifiedDate datetime NULL,
    PaidInMonth datetime NULL,
    Remarks varchar(255) NULL,
    SalaryHeadId int NULL,
    SubmittedProffAmount decimal(18,2) NULL
);

CREATE TABLE PRoll_FinancialInstitution (
    FinancialInstitutionId int IDENTITY(1,1) NOT NULL,
    Branch varchar(200) NULL,
    ContactNumber varchar(255) NULL,
    Email varchar(100) NULL,
    FinancialInstitutionAddress varchar(1000) NULL,
    FinancialInstitutionName varchar(255) NULL,
    IFSCCode varchar(255) NULL,
    PinCode varchar(100) NULL
);

CREATE TABLE PRoll_Formula (
    FormulaId int IDENTITY(1,1) NOT NULL,
    Component varchar(255) NULL,
    Expression varchar(255) NULL,
    FormulaName varchar(255) NULL
);

CREATE TABLE PRoll_Incentive (
    IncentiveId int IDENTITY(1,1) NOT NULL,
    ESICPercentage float NULL,
    IsESICDependOn int NULL
);

CREATE TABLE PRoll_ITSlab (
    ITSlabId int IDENTITY(1,1) NOT NULL,
    Amount_Maxium decimal(12,2) NULL,
    Amount_Minium decimal(12,2) NULL,
    DeductionPercentage decimal(8,4) NULL,
    EffectiveFromFinancialYear int NULL,
    Gender varchar(7) NULL,
    MaxAge int NULL,
    MinAge int NULL
);

CREATE TABLE PRoll_LaborWelfareDetails (
    LaborWelfareId int NULL,
    ContributionPeroid1 datetime NULL,
    ContributionPeroid2 datetime NULL,
    ContributionPeroid3 datetime NULL,
    Description varchar(255) NULL,
    EffectiveFrom datetime NULL,
    EmployeeContribution float NULL,
    EmployerContribution float NULL,
    LaborWelfareName varchar(255) NULL,
    StateId int NULL
);

CREATE TABLE PRoll_Loan (
    LoanId int IDENTITY(1,1) NOT NULL,
    Description varchar(255) NULL,
    LoanName varchar(255) NULL
);

CREATE TABLE PRoll_LTABlockYears (
    LTABlockId int IDENTITY(1,1) NOT NULL,
    BlockFromYear varchar(255) NULL,
    BlockToYear varchar(255) NULL
);

CREATE TABLE PRoll_MasterCompany (
    MasterCompanyId int IDENTITY(1,1) NOT NULL,
    AccumulatedBonusFormulaId int NULL,
    AccumulatedGratuityFormulaId int NULL,
    DBFFilecode varchar(255) NULL,
    DSCPIN varchar(255) NULL,
    Email varchar(100) NULL,
    ESILocalOffice varchar(255) NULL,
    Exten varchar(255) NULL,
    FinalSettlementRunOn int NULL,
    Form16RDLCName varchar(255) NULL,
    FVULatestVersion varchar(255) NULL,
    IndividuallyCaluculateESI int NULL,
    IsBonusApplicable int NULL,
    IsESIApplicable int NULL,
    ISGratuity bit NULL,
    IsITRApplicable int NULL,
    IsMultipleGroup int NULL,
    IsPFApplicable int NULL,
    IsPFVol int NULL,
    IsPTApplicable int NULL,
    IsShowHindi int NULL,
    IsSUPSalary int NULL,
    IsTDSApplicable bit NULL,
    LimitESIGross int NULL,
    MasterCompanyAddress varchar(1000) NULL,
    MasterCompanyCode varchar(255) NULL,
    MasterCompanyESINo varchar(255) NULL,
    MasterCompanyGroupCode varchar(255) NULL,
    MasterCompanyName varchar(255) NULL,
    MasterCompanyPFNo varchar(255) NULL,
    MasterCompanyPhoneNo varchar(255) NULL,
    MasterCompanyType varchar(255) NULL,
    MultipleGroup int NULL,
    ResponsiblePerosnName varchar(255) NULL,
    TANStatus varchar(255) NULL
);

CREATE TABLE PRoll_ModeOfPayment (
    ModeOfPayment varchar(255) NULL
);

-- Created by an early upgrade step (LoginDAL.Upgrade72To81.cs, in its own try block) with the first seven columns;
-- kept here because the payroll code reads and writes IsPublishPayslip, which no step adds.
-- DailyHours, CompanyIds and SalaryPaidOn are left to the steps that add them.
CREATE TABLE PRoll_Month (
    PayrollMonthId int IDENTITY(1,1),
    PayrollMonth datetime NOT NULL,
    PayrollBeginDate datetime NOT NULL,
    PayrollEndDate datetime NOT NULL,
    SalaryCalendayDays decimal(5,2) NOT NULL,
    IsAttendanceLocked bit NOT NULL,
    LastPayrollProcessOn datetime NULL,
    IsPublishPayslip bit NULL
);

CREATE TABLE PRoll_PF_ESICRates (
    PF_ESICRateId int IDENTITY(1,1) NOT NULL,
    AccNo21MinCharges float NULL,
    AccNo21Percentage float NULL,
    AccNo22MinCharges float NULL,
    AccNo22Percentage float NULL,
    AccNo2MinCharges float NULL,
    AccNo2Percentage float NULL,
    EffectiveFrom datetime NULL,
    ESIC_CutOff float NULL,
    ESIC_EmployeePercentage float NULL,
    ESIC_EmployeerPercentage float NULL,
    Gratuity_CutOff varchar(255) NULL,
    GratuityDisbursementFormulaId int NULL,
    GratuityMinServiceCompleted int NULL,
    GratuityPercentage float NULL,
    IsApplySpecialCutOff int NULL,
    IsRestrictEmployeerShare int NULL,
    IsRestrictEmployeeShare int NULL,
    LeaveEncashmentFormulaId int NULL,
    PF_EmployeeCutOff float NULL,
    PF_EmployeePercentage float NULL,
    PF_Employeer_PensionfundPercentage float NULL,
    PF_Employeer_RemainingPercentage float NULL,
    SpecialCutOff float NULL
);

CREATE TABLE PRoll_PFGroup (
    PFGroupId int IDENTITY(1,1) NOT NULL,
    PFDBFFilecode varchar(255) NULL,
    PFDepartmentAddress varchar(1000) NULL,
    PFExtension varchar(255) NULL,
    PFGroupName varchar(255) NULL,
    PFNumber varchar(255) NULL
);

CREATE TABLE PRoll_PFGroupRates (
    PFGroupRateId int IDENTITY(1,1) NOT NULL,
    AccNumber21Percentage float NULL,
    AccNumber22Percentage float NULL,
    AccNumber2Percentage float NULL,
    EffectiveFrom datetime NULL,
    PFGroupId int NULL
);

CREATE TABLE PRoll_PFZeroPensionSetting (
    PFZeroPensionSettingId int IDENTITY(1,1) NOT NULL,
    EffectiveFrom datetime NULL,
    ShowZeroPensionEmp int NULL,
    ZeroPensionAge int NULL
);

CREATE TABLE PRoll_PreviousEmploymentIncomes (
    PreviousEmploymentIncomeId int IDENTITY(1,1) NOT NULL,
    EducationCess decimal(10,2) NULL,
    EmployeeId int NULL,
    FinancialYear int NULL,
    IncomeAfterExemption decimal(18,2) NULL,
    ProfessionalTax int NULL,
    ProvidentFund decimal(18,2) NULL,
    RawTax decimal(18,2) NULL,
    Surcharge decimal(10,2) NULL
);

CREATE TABLE PRoll_PTChallanCompanyDetails (
    CompanyId int NULL,
    PTAmountDeposited decimal(18,2) NULL,
    PTChallanCompanyId int NULL,
    PTChallanNo varchar(255) NULL,
    PTDepositedDate datetime NULL,
    PTMonth datetime NULL
);

CREATE TABLE PRoll_PTGroup (
    PTGroupId int IDENTITY(1,1) NOT NULL,
    Address nvarchar(500) NULL,
    CertificateNo varchar(255) NULL,
    LockEditing int NULL,
    PTGroupName varchar(255) NULL,
    PTOCircleNo varchar(255) NULL,
    ReturnPeriod varchar(255) NULL,
    StateId int NULL
);

CREATE TABLE PRoll_PTGroupRate (
    PTGroupRateId int IDENTITY(1,1) NOT NULL,
    Description varchar(255) NULL,
    EffectiveFrom datetime NULL,
    MaxiumSlab float NULL,
    MiniumSlab float NULL,
    PTGroupId int NULL,
    PTRate float NULL
);

CREATE TABLE PRoll_ReasonForLeaving (
    ResignationCode char(2) NULL,
    ResignationReason nvarchar(max) NULL
);

CREATE TABLE Proll_Salary (
    EmployeeId int NULL,
    Month float NULL
);

CREATE TABLE PRoll_SalaryHeads (
    SalaryHeadId int IDENTITY(1,1) NOT NULL,
    ApplicableDesignation varchar(255) NULL,
    IsCalcField int NULL,
    IsEarning int NULL,
    IsFBP int NULL,
    IsPayInReimbrusmentPayslip int NULL,
    IsPayInSalaryPayslip int NULL,
    IsPayRemainingAmountTaxableAtEnd int NULL,
    IsProfSubmissionRequired int NULL,
    IsShownInPayslip int NULL,
    IsStatuory int NULL,
    IsVariable int NULL,
    SalaryHeadName varchar(255) NULL,
    SalaryHeadPrintName varchar(255) NULL,
    SalaryHeadType nvarchar(max) NULL
);

CREATE TABLE PRoll_SalaryStructure (
    SalaryStructureId int IDENTITY(1,1) NOT NULL,
    IsActualDaysPerMonth int NULL,
    IsEditableDaysInMonth int NULL,
    IsFixed30DaysInMonth int NULL,
    IsMidOfMonth int NULL,
    IsOnlyWorkingDays int NULL,
    SalaryCalendarDays decimal(18,2) NULL,
    SalaryStructureName varchar(255) NULL,
    Remarks varchar(255) NULL,
    IsSalaryRateDefinedOnGross int NULL
);

CREATE TABLE PRoll_SalaryStructureHeads (
    SalaryStructureHeadsId int IDENTITY(1,1) NOT NULL,
    CalcBasis varchar(255) NULL,
    CalcType varchar(255) NULL,
    ESICPercentage float NULL,
    FormulaId int NULL,
    GratuityPercentage float NULL,
    IsArrearsApplicable int NULL,
    IsCarryForwardValueNextMonth int NULL,
    IsConsiderFutureTaxProjection int NULL,
    IsESICDependOn int NULL,
    IsFullyExempted int NULL,
    IsGratuityDependOn int NULL,
    IsOnetimeTax int NULL,
    IsPFDependOn int NULL,
    IsPTDependOn int NULL,
    IsVolPFDependOn int NULL,
    LumpSum decimal(10,2) NULL,
    NonTaxableUpperLimit decimal(18,2) NULL,
    NonTaxableUpperLimitYearly int NULL,
    PFPercentage float NULL,
    Remarks varchar(255) NULL,
    SalaryHeadId int NULL,
    SalaryStructureId int NULL,
    TDSExemptionReferenceId int NULL,
    ValidFrom datetime NULL,
    ValidTo datetime NULL
);

CREATE TABLE Proll_SearchOption (
    Description varchar(200) NULL,
    Name varchar(200) NULL,
    Url varchar(200) NULL
);

CREATE TABLE PRoll_States (
    StateId int IDENTITY(1,1) NOT NULL,
    StateName varchar(255) NULL
);

CREATE TABLE PRoll_StopEmployeeSalary (
    StopEmployeeSalaryId int IDENTITY(1,1) NOT NULL,
    EmployeeId int NULL,
    LastModifiedBy varchar(255) NULL,
    LastModifiedDate datetime NULL,
    PayrollMonth datetime NULL
);

CREATE TABLE PRoll_TaxRebate (
    EducationCessPercentage decimal(18,2) NULL,
    FinancialYear int NULL,
    RebateAmount decimal(18,2) NULL,
    RebateMaxTaxableAmount decimal(18,2) NULL,
    RebateMinTaxableAmount decimal(18,2) NULL,
    SurchargePercentage decimal(18,2) NULL
);

CREATE TABLE PRoll_TDSExemption (
    TDSExemptionId int IDENTITY(1,1) NOT NULL,
    DeductionPercentage decimal(12,2) NULL,
    Description nvarchar(3000) NULL,
    EffectiveFinancialYear int NULL,
    ExemptionCategory varchar(200) NULL,
    ExemptionName varchar(200) NULL,
    MaxExemptionLimit decimal(15,2) NULL,
    MaxExemptionOfGross decimal(12,2) NULL
);

CREATE TABLE PRoll_TDSRef (
    TDSRefId int IDENTITY(1,1) NOT NULL,
    IsDisplayInForm16Gross int NULL,
    IsDisplayInFormSec10Exemption int NULL,
    IsTaxable int NULL,
    TDSRef varchar(255) NULL
);

CREATE TABLE PRoll_TDSStanderedDeduction (
    DeductionAmount decimal(18,2) NULL,
    EffectiveFinancialYear int NULL
);

CREATE TABLE PRoll_VariableHeadSettings (
    VariableHeadId int IDENTITY(1,1) NOT NULL,
    CalculateFromMonth datetime NULL,
    CalculateToMonth datetime NULL,
    IsConsiderMinWorkingDaysEmployee int NULL,
    MaxAmount decimal(18,2) NULL,
    MinWorkingDays int NULL,
    PayMonth datetime NULL,
    SalaryHeadId int NULL,
    SalaryStructureId int NULL
);

CREATE TABLE QualificationArea (
    QualificationAreaId int IDENTITY(1,1) NOT NULL,
    College varchar(255) NULL,
    District varchar(255) NULL,
    Location varchar(100) NULL,
    State varchar(200) NULL
);

CREATE TABLE Qualifications (
    QualificationId int IDENTITY(1,1) NOT NULL,
    Degree varchar(200) NULL,
    Specialization varchar(255) NULL,
    Subject varchar(255) NULL
);

CREATE TABLE SalesForceOutage (
    CloudAccountName varchar(255) NULL,
    EmployeeId int NULL,
    EventName varchar(255) NULL,
    EventValue varchar(255) NULL,
    UpdatedOn datetime NULL
);

CREATE TABLE SendAttendanceLogsMail (
    Field1 varchar(255) NULL,
    Field10 varchar(255) NULL,
    Field11 varchar(255) NULL,
    Field12 varchar(255) NULL,
    Field13 varchar(255) NULL,
    Field14 varchar(255) NULL,
    Field15 varchar(255) NULL,
    Field16 varchar(255) NULL,
    Field17 varchar(255) NULL,
    Field18 varchar(255) NULL,
    Field19 varchar(255) NULL,
    Field2 varchar(255) NULL,
    Field20 varchar(255) NULL,
    Field21 varchar(255) NULL,
    Field22 varchar(255) NULL,
    Field23 varchar(255) NULL,
    Field24 varchar(255) NULL,
    Field25 varchar(255) NULL,
    Field26 varchar(255) NULL,
    Field27 varchar(255) NULL,
    Field28 varchar(255) NULL,
    Field29 varchar(255) NULL,
    Field3 varchar(255) NULL,
    Field30 varchar(255) NULL,
    Field31 varchar(255) NULL,
    Field32 varchar(255) NULL,
    Field33 varchar(255) NULL,
    Field34 varchar(255) NULL,
    Field35 varchar(255) NULL,
    Field36 varchar(255) NULL,
    Field37 varchar(255) NULL,
    Field38 varchar(255) NULL,
    Field39 varchar(255) NULL,
    Field4 varchar(255) NULL,
    Field40 varchar(255) NULL,
    Field41 varchar(255) NULL,
    Field5 varchar(255) NULL,
    Field6 varchar(255) NULL,
    Field7 varchar(255) NULL,
    Field8 varchar(255) NULL,
    Field9 varchar(255) NULL
);

CREATE TABLE SendMailESSRecords_bck (
    BodyContent varchar(255) NULL,
    FileNameWithFullPath varchar(255) NULL,
    FromMailId varchar(200) NULL,
    InsertedOn datetime NULL,
    IsMailSent int NULL,
    MailResponse varchar(800) NULL,
    SendMailESSRecordsId int NULL,
    Subject varchar(255) NULL,
    toMailId varchar(255) NULL
);

CREATE TABLE ShiftGroups (
    ShiftGroupId int IDENTITY(1,1) NOT NULL,
    Description varchar(1000) NULL,
    ShiftGroupName varchar(50) NULL,
    ShiftGroupSName varchar(255) NULL,
    ShiftIds varchar(200) NULL
);

CREATE TABLE ShiftRoster (
    BeginDay datetime NULL,
    EndDay datetime NULL,
    FridayShiftId int NULL,
    MondayShiftId int NULL,
    SaturdayShiftId int NULL,
    ShiftId1 int NULL,
    ShiftId10 int NULL,
    ShiftId11 int NULL,
    ShiftId12 int NULL,
    ShiftId13 int NULL,
    ShiftId14 int NULL,
    ShiftId15 int NULL,
    ShiftId16 int NULL,
    ShiftId17 int NULL,
    ShiftId18 int NULL,
    ShiftId19 int NULL,
    ShiftId2 int NULL,
    ShiftId20 int NULL,
    ShiftId21 int NULL,
    ShiftId22 int NULL,
    ShiftId23 int NULL,
    ShiftId24 int NULL,
    ShiftId25 int NULL,
    ShiftId26 int NULL,
    ShiftId27 int NULL,
    ShiftId28 int NULL,
    ShiftId29 int NULL,
    ShiftId3 int NULL,
    ShiftId30 int NULL,
    ShiftId31 int NULL,
    ShiftId4 int NULL,
    ShiftId5 int NULL,
    ShiftId6 int NULL,
    ShiftId7 int NULL,
    ShiftId8 int NULL,
    ShiftId9 int NULL,
    ShiftRotationMasterId int IDENTITY(1,1) NOT NULL,
    ShiftRotationMasterName varchar(255) NULL,
    SHIFTROTATIONTYPE varchar(255) NULL,
    SundayShiftId int NULL,
    ThursdayShiftId int NULL,
    TuesdayShiftId int NULL,
    WednesdayShiftId int NULL,
    WeeklyOff1 int NULL,
    WeeklyOff1Day varchar(255) NULL,
    WeeklyOff2 int NULL,
    WeeklyOff2Day varchar(255) NULL,
    WeeklyOff2Occurrence varchar(255) NULL
);

CREATE TABLE ShiftRosterShifts (
    ShiftRosterShiftId int IDENTITY(1,1) NOT NULL,
    ShiftDate datetime NULL,
    ShiftId int NULL,
    ShiftRotationMasterId int NULL
);

CREATE TABLE Shifts (
    ShiftId int IDENTITY(1,1) NOT NULL,
    BeginTime varchar(255) NULL,
    Break1 int NULL,
    Break1BeginTime varchar(50) NULL,
    Break1Duration int NULL,
    Break1EndTime varchar(50) NULL,
    Break2 int NULL,
    Break2BeginTime varchar(50) NULL,
    Break2Duration int NULL,
    Break2EndTime varchar(50) NULL,
    EndTime varchar(255) NULL,
    FlexiShiftBreakDuration float NULL,
    FlexiShiftDuration float NULL,
    FlexiShiftNextDayEndTime varchar(50) NULL,
    GraceTime varchar(50) NULL,
    HalfDay2Days varchar(50) NULL,
    IsFlexiShiftEndNextDay int NULL,
    IsGeneralShift int NULL,
    IsGraceTimeApplicable int NULL,
    IsNonUsableShift int NULL,
    IsPartialDay2Applicable int NULL,
    IsPartialDayApplicable int NULL,
    IsPunchBeginDuration int NULL,
    IsPunchEndDuration int NULL,
    PartialDay varchar(255) NULL,
    PartialDay2 varchar(50) NULL,
    PartialDayBeginTime varchar(50) NULL,
    PartialDayEndTime varchar(50) NULL,
    PunchBeginDuration int NULL,
    PunchEndDuration int NULL,
    RecordStatus int NULL,
    ShiftCode varchar(255) NULL,
    ShiftDuration int NULL,
    ShiftName varchar(255) NULL,
    ShiftType varchar(255) NULL
);

CREATE TABLE SMSSettings (
    AbsentText varchar(1000) NULL,
    AllInOutText varchar(1000) NULL,
    AppStatus int NULL,
    FirstInText varchar(1000) NULL,
    IsSMSRequired int NULL,
    LastOutText varchar(1000) NULL,
    NoPunchesText varchar(1000) NULL,
    PresentText varchar(1000) NULL,
    SenderId int NULL,
    SMSPassword varchar(255) NULL,
    SMSURL varchar(255) NULL,
    SuccessStatusValue varchar(255) NULL,
    UserName varchar(255) NULL
);

CREATE TABLE StateRSM (
    Email varchar(100) NULL,
    IsRSMActive int NULL,
    State varchar(200) NULL
);

CREATE TABLE SupportLogs (
    SupportLogId int IDENTITY(1,1) NOT NULL,
    AccountName varchar(255) NULL,
    AttachedFilename varchar(255) NULL,
    ContactNumber varchar(255) NULL,
    DOG varchar(255) NULL,
    EmailAddress varchar(1000) NULL,
    IsIssueResolved int NULL,
    IssueContent int NULL,
    IssueMailContent int NULL,
    Subject varchar(255) NULL
);

CREATE TABLE SystemUsers (
    UserId int IDENTITY(1,1) NOT NULL,
    AccessI float NULL,
    EmployeeId int NULL,
    IsAdmin int NULL,
    IsComplnFreeLogin int NULL,
    IsManager int NULL,
    LastLogin varchar(50) NULL,
    LoginName varchar(100) NULL,
    LoginPassword varchar(255) NULL,
    RecordStatus int NULL,
    RoleId int NULL,
    RoleName varchar(255) NULL,
    TwoFactorEnabled int NULL,
    TwoFactorSecretKey varchar(255) NULL
);

CREATE TABLE TimeSheetHours (
    TimeSheetHoursId int IDENTITY(1,1) NOT NULL,
    EmployeesTimeSheetId int NULL,
    FridayHour float NULL,
    MondayHour float NULL,
    ProjectActivityId int NULL,
    ProjectId int NULL,
    SaturdayHour float NULL,
    SundayHour float NULL,
    ThursdayHour float NULL,
    TuesdayHour float NULL,
    WednesdayHour float NULL
);

CREATE TABLE Training (
    TrainingId int IDENTITY(1,1) NOT NULL,
    CompanyId int NULL,
    CoordinatorId int NULL,
    CourseName nvarchar(255) NULL,
    DateSchedule datetime NULL,
    Description varchar(255) NULL,
    Location varchar(100) NULL,
    Status varchar(255) NULL,
    TrainingTime datetime NULL
);

CREATE TABLE UserCompanies (
    CompanyId int NULL,
    UserId int NULL
);

CREATE TABLE UserLocations (
    LocationId int NULL,
    UserId int NULL
);

CREATE TABLE UserPermissions (
    PermissionId int NULL,
    UserId int NULL
);

CREATE TABLE Users (
    UserId int IDENTITY(1,1) NOT NULL,
    UserCode varchar(255) NULL
);

CREATE TABLE UsersFP (
    FID int NULL,
    BioVersion varchar(255) NULL,
    EmployeeCodeInDevice varchar(50) NULL,
    FingerPrint nvarchar(max) NULL,
    FingerPrint13 varchar(4000) NULL,
    FingerPrint14 varchar(4000) NULL,
    FingerPrint15 varchar(4000) NULL,
    FingerPrint16 varchar(4000) NULL,
    FingerPrint17 varchar(4000) NULL,
    FingerPrint18 varchar(4000) NULL,
    FingerPrint19 varchar(4000) NULL,
    FingerPrint20 varchar(4000) NULL,
    FingerPrint21 varchar(4000) NULL,
    MajorVer varchar(50) NULL,
    MinorVer varchar(50) NULL
);

CREATE TABLE Vacancies (
    VacancyId int IDENTITY(1,1) NOT NULL,
    Description varchar(255) NULL,
    HiringManagerId int NULL,
    IsActive int NULL,
    JobTitleId int NULL,
    NumberOfPosition int NULL,
    VacancyName varchar(255) NULL
);

CREATE TABLE VisibleInvisibleOpESS (
    VisibleInvisibleOpESSId int IDENTITY(1,1) NOT NULL,
    IsVisible int NULL,
    ModuleName varchar(255) NULL,
    ScreenName varchar(255) NULL
);

CREATE TABLE VSeriesDeviceFirmware (
    DeviceFirmwareVersion varchar(255) NULL,
    DeviceSerialNumber int NULL
);

CREATE TABLE WebSMSSettings (
    AbsentCurrentStatus varchar(255) NULL,
    AbsentScheduleTime varchar(50) NULL,
    AbsenttLastRun datetime NULL,
    AllInOutLastRun datetime NULL,
    AllInOutStatus varchar(255) NULL,
    IsAbsent int NULL,
    IsAllInOut int NULL,
    IsPresent int NULL,
    PresentCurrentStatus varchar(255) NULL,
    PresentLastRun datetime NULL,
    PresentScheduleTime varchar(50) NULL
);

CREATE TABLE WeeklyMails_bck (
    BCCMailIds varchar(3900) NULL,
    BodyContent varchar(255) NULL,
    CMailIds varchar(400) NULL,
    FileNameWithFullPath varchar(255) NULL,
    FromMailId varchar(200) NULL,
    InsertedOn datetime NULL,
    IsMailSent int NULL,
    MailResponse varchar(800) NULL,
    Subject varchar(255) NULL,
    toMailId varchar(255) NULL,
    WeeklyMailsId int NULL
);

CREATE TABLE WhiteListDevices (
    DeviceSerialNumber int NULL
);

-- MasterSettings: one row. The upgrade chain starts from this version. Licence and trial columns stay NULL.
-- PunchBeginDuration: the minutes before a shift's begin whose punches count, for a shift without its own.
INSERT INTO MasterSettings (Version, IsDeviceCodeSame, IsFixedShift, IsAutoShift, IsAutoBackUp, AttendanceYearStartOn, IsWorkerProcess, PunchBeginDuration) VALUES ('Smart Office Suite 7.0', 0, 0, 0, 0, '01-Jan', 1, 60);
-- Roles: role 1 is the Super Admin role, which RolesDAL neither modifies nor deletes and no step
-- inserts. The table is made here as the upgrade step makes it (that step's create is then skipped).
CREATE TABLE Roles (RoleId int IDENTITY(1,1) NOT NULL, RoleName varchar(50) NULL, Remarks varchar(500) NULL);
SET IDENTITY_INSERT Roles ON;
INSERT INTO Roles (RoleId, RoleName, Remarks) VALUES (1, 'Super Admin', '');
SET IDENTITY_INSERT Roles OFF;
-- DeviceGroups: made here as the upgrade step makes it, with IsDefaultDeviceGroup, which the group
-- delete reads and no step adds; group 1 is the default group, as the steps name it.
CREATE TABLE DeviceGroups (DeviceGroupId int IDENTITY(1,1) NOT NULL, DeviceGroupName varchar(50) NULL, Description varchar(250) NULL, IsDefaultDeviceGroup int NULL);
SET IDENTITY_INSERT DeviceGroups ON;
INSERT INTO DeviceGroups (DeviceGroupId, DeviceGroupName, Description, IsDefaultDeviceGroup) VALUES (1, 'DefaultGroup', 'DefaultGroup', 1);
SET IDENTITY_INSERT DeviceGroups OFF;
-- SMSSettings: one row; AppStatus 1 would mark the application as blocked.
INSERT INTO SMSSettings (AppStatus, IsSMSRequired) VALUES (0, 0);
-- Shifts 1-4 are the special shifts the attendance code uses by id and code (1 WO weekly off,
-- 2 FS fixed shift, 3 NS no shift, 4 H holiday); 5 is the general shift (GS), which cannot be deleted.
-- The settings are those AddEditshiftDetails saves for a shift without breaks, grace or partial day
-- (the calculation, the shift form and the monthly reports convert them without a null check).
SET IDENTITY_INSERT Shifts ON;
INSERT INTO Shifts (ShiftId, ShiftCode, ShiftName, BeginTime, EndTime, ShiftDuration, Break1, Break2, Break1BeginTime, Break1EndTime, Break2BeginTime, Break2EndTime, IsNonUsableShift, IsGeneralShift, RecordStatus, Break1Duration, Break2Duration, ShiftType, PunchBeginDuration, PunchEndDuration, IsPunchBeginDuration, IsPunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime, FlexiShiftDuration, FlexiShiftBreakDuration, IsFlexiShiftEndNextDay, FlexiShiftNextDayEndTime, IsPartialDay2Applicable, PartialDay2, HalfDay2Days) VALUES (1, 'WO', 'Weekly Off', '00:00', '00:00', 0, 0, 0, '00:00', '00:00', '00:00', '00:00', 1, 0, 1, 0, 0, 'Shift', 0, 0, 0, 0, 0, '0', 0, 'Sunday', '00:00', '00:00', 0, 0, 0, '00:00', 0, 'Sunday', '');
INSERT INTO Shifts (ShiftId, ShiftCode, ShiftName, BeginTime, EndTime, ShiftDuration, Break1, Break2, Break1BeginTime, Break1EndTime, Break2BeginTime, Break2EndTime, IsNonUsableShift, IsGeneralShift, RecordStatus, Break1Duration, Break2Duration, ShiftType, PunchBeginDuration, PunchEndDuration, IsPunchBeginDuration, IsPunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime, FlexiShiftDuration, FlexiShiftBreakDuration, IsFlexiShiftEndNextDay, FlexiShiftNextDayEndTime, IsPartialDay2Applicable, PartialDay2, HalfDay2Days) VALUES (2, 'FS', 'Fixed Shift', '00:00', '00:00', 0, 0, 0, '00:00', '00:00', '00:00', '00:00', 1, 0, 1, 0, 0, 'Shift', 0, 0, 0, 0, 0, '0', 0, 'Sunday', '00:00', '00:00', 0, 0, 0, '00:00', 0, 'Sunday', '');
INSERT INTO Shifts (ShiftId, ShiftCode, ShiftName, BeginTime, EndTime, ShiftDuration, Break1, Break2, Break1BeginTime, Break1EndTime, Break2BeginTime, Break2EndTime, IsNonUsableShift, IsGeneralShift, RecordStatus, Break1Duration, Break2Duration, ShiftType, PunchBeginDuration, PunchEndDuration, IsPunchBeginDuration, IsPunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime, FlexiShiftDuration, FlexiShiftBreakDuration, IsFlexiShiftEndNextDay, FlexiShiftNextDayEndTime, IsPartialDay2Applicable, PartialDay2, HalfDay2Days) VALUES (3, 'NS', 'No Shift', '00:00', '00:00', 0, 0, 0, '00:00', '00:00', '00:00', '00:00', 1, 0, 1, 0, 0, 'Shift', 0, 0, 0, 0, 0, '0', 0, 'Sunday', '00:00', '00:00', 0, 0, 0, '00:00', 0, 'Sunday', '');
INSERT INTO Shifts (ShiftId, ShiftCode, ShiftName, BeginTime, EndTime, ShiftDuration, Break1, Break2, Break1BeginTime, Break1EndTime, Break2BeginTime, Break2EndTime, IsNonUsableShift, IsGeneralShift, RecordStatus, Break1Duration, Break2Duration, ShiftType, PunchBeginDuration, PunchEndDuration, IsPunchBeginDuration, IsPunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime, FlexiShiftDuration, FlexiShiftBreakDuration, IsFlexiShiftEndNextDay, FlexiShiftNextDayEndTime, IsPartialDay2Applicable, PartialDay2, HalfDay2Days) VALUES (4, 'H', 'Holiday', '00:00', '00:00', 0, 0, 0, '00:00', '00:00', '00:00', '00:00', 1, 0, 1, 0, 0, 'Shift', 0, 0, 0, 0, 0, '0', 0, 'Sunday', '00:00', '00:00', 0, 0, 0, '00:00', 0, 'Sunday', '');
INSERT INTO Shifts (ShiftId, ShiftCode, ShiftName, BeginTime, EndTime, ShiftDuration, Break1, Break2, Break1BeginTime, Break1EndTime, Break2BeginTime, Break2EndTime, IsNonUsableShift, IsGeneralShift, RecordStatus, Break1Duration, Break2Duration, ShiftType, PunchBeginDuration, PunchEndDuration, IsPunchBeginDuration, IsPunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime, FlexiShiftDuration, FlexiShiftBreakDuration, IsFlexiShiftEndNextDay, FlexiShiftNextDayEndTime, IsPartialDay2Applicable, PartialDay2, HalfDay2Days) VALUES (5, 'GS', 'General Shift', '09:00', '18:00', 540, 0, 0, '00:00', '00:00', '00:00', '00:00', 0, 1, 1, 0, 0, 'Shift', 0, 0, 0, 0, 0, '0', 0, 'Sunday', '00:00', '00:00', 0, 0, 0, '00:00', 0, 'Sunday', '');
SET IDENTITY_INSERT Shifts OFF;
-- Devices 1-5 are the virtual devices the attendance code uses by id and name (1 leave, 2 special
-- off, 3 absent, 4 system entry, 5 ME device); real devices start at 6.
SET IDENTITY_INSERT Devices ON;
INSERT INTO Devices (DeviceId, DeviceSName, DeviceFName, IsNonUsableDevice, IsMEDevice) VALUES (1, 'Leave Device', 'Leave Device', 1, 0);
INSERT INTO Devices (DeviceId, DeviceSName, DeviceFName, IsNonUsableDevice, IsMEDevice) VALUES (2, 'Special Off Device', 'Special Off Device', 1, 0);
INSERT INTO Devices (DeviceId, DeviceSName, DeviceFName, IsNonUsableDevice, IsMEDevice) VALUES (3, 'Absent Device', 'Absent Device', 1, 0);
INSERT INTO Devices (DeviceId, DeviceSName, DeviceFName, IsNonUsableDevice, IsMEDevice) VALUES (4, 'SE', 'SE', 1, 0);
INSERT INTO Devices (DeviceId, DeviceSName, DeviceFName, IsNonUsableDevice, IsMEDevice) VALUES (5, 'ME Device', 'ME Device', 0, 1);
SET IDENTITY_INSERT Devices OFF;
-- Leave types 1-5: restricted holiday, comp off, casual, privilege and sick leave (flags used by id).
-- IsRHOLeave is empty but on type 1, as the upgrade step that adds the flags leaves it (the ESS and
-- leave balance lists take `IsRHOLeave is null`); LastLeaveCreditedOn 3000-01-01 is the date that the
-- leave credit reads for an empty one (not yet credited).
SET IDENTITY_INSERT LeaveTypes ON;
INSERT INTO LeaveTypes (LeaveTypeId, LeaveTypeCode, LeaveTypeName, IsRHOLeave, IsCoffLeave, IsCLLeave, IsPLLeave, IsSLLeave, RecordStatus, Gender, CarryForwardLimit, IsAllowNegativeBalance, IsLossOfPay, LastLeaveCreditedOn) VALUES (1, 'RHO', 'Restricted Holiday', 1, 0, 0, 0, 0, 1, 'All', 0, 0, 0, '3000-01-01');
INSERT INTO LeaveTypes (LeaveTypeId, LeaveTypeCode, LeaveTypeName, IsRHOLeave, IsCoffLeave, IsCLLeave, IsPLLeave, IsSLLeave, RecordStatus, Gender, CarryForwardLimit, IsAllowNegativeBalance, IsLossOfPay, LastLeaveCreditedOn) VALUES (2, 'COFF', 'Comp Off', NULL, 1, 0, 0, 0, 1, 'All', 0, 0, 0, '3000-01-01');
INSERT INTO LeaveTypes (LeaveTypeId, LeaveTypeCode, LeaveTypeName, IsRHOLeave, IsCoffLeave, IsCLLeave, IsPLLeave, IsSLLeave, RecordStatus, Gender, CarryForwardLimit, IsAllowNegativeBalance, IsLossOfPay, LastLeaveCreditedOn) VALUES (3, 'CL', 'Casual Leave', NULL, 0, 1, 0, 0, 1, 'All', 0, 0, 0, '3000-01-01');
INSERT INTO LeaveTypes (LeaveTypeId, LeaveTypeCode, LeaveTypeName, IsRHOLeave, IsCoffLeave, IsCLLeave, IsPLLeave, IsSLLeave, RecordStatus, Gender, CarryForwardLimit, IsAllowNegativeBalance, IsLossOfPay, LastLeaveCreditedOn) VALUES (4, 'PL', 'Privilege Leave', NULL, 0, 0, 1, 0, 1, 'All', 0, 0, 0, '3000-01-01');
INSERT INTO LeaveTypes (LeaveTypeId, LeaveTypeCode, LeaveTypeName, IsRHOLeave, IsCoffLeave, IsCLLeave, IsPLLeave, IsSLLeave, RecordStatus, Gender, CarryForwardLimit, IsAllowNegativeBalance, IsLossOfPay, LastLeaveCreditedOn) VALUES (5, 'SL', 'Sick Leave', NULL, 0, 0, 0, 1, 1, 'All', 0, 0, 0, '3000-01-01');
SET IDENTITY_INSERT LeaveTypes OFF;
-- Default company, department and category (id 1).
SET IDENTITY_INSERT Companies ON;
INSERT INTO Companies (CompanyId, CompanySName, CompanyFName, CompanyAddress, CompanyeMail, CompanyWebsite, CompanyIsVisible, IsDefaultCompany, RecordStatus) VALUES (1, 'Default', 'Default', '', '', '', 1, 1, 1);
SET IDENTITY_INSERT Companies OFF;
SET IDENTITY_INSERT Departments ON;
INSERT INTO Departments (DepartmentId, DepartmentSName, DepartmentFName, Description, IsDefaultDepartment, RecordStatus) VALUES (1, 'Default', 'Default', '', 1, 1);
SET IDENTITY_INSERT Departments OFF;
-- The 'None' location, which the code looks up by code (DeviceDAL.GetNoneLocationId, the employee APIs).
SET IDENTITY_INSERT Locations ON;
INSERT INTO Locations (LocationId, LocationCode, LocationName) VALUES (1, 'None', 'None');
SET IDENTITY_INSERT Locations OFF;
-- The device operation log types 0-32, made here as LoginDAL.Upgrade81To84.cs makes them: its 8.1 block creates the
-- table empty, and the 8.2 block seeds these rows only when its own create succeeds. With the table
-- made here both creates fail; the 8.1 block's ClutureTimeZoneId is then added (empty) by a later step.
CREATE TABLE DeviceOperationLogTypes (OperationLogTypeId int IDENTITY(1,1) NOT NULL, OperationLogTypeCode int NULL, OperationLogTypeName nvarchar(255) NULL);
INSERT INTO DeviceOperationLogTypes (OperationLogTypeCode, OperationLogTypeName) VALUES
(0, 'Power On'), (1, 'Power Off'), (2, 'The Authentication is Failed'), (3, 'Alarm'),
(4, 'Enter into the Main Menu'), (5, 'Change The Setting'), (6, 'Enroll a FingerPrint'),
(7, 'Enroll a Password'), (8, 'Enroll a HID Card'), (9, 'Delete a User'),
(10, 'Delete a FingerPrint'), (11, 'Delete a Password'), (12, 'Delete a RFID Card'),
(13, 'Clear the Data'), (14, 'Create a MF Card'), (15, 'Enroll a MF Card'),
(16, 'Register  a MF Card'), (17, 'Delete The Registration of MF Card'),
(18, 'Clear the MF Cards Content'), (19, 'Move The Enroll Data into Card'),
(20, 'Coyp The Data in The Card to The Machine'), (21, 'Set The Time'), (22, 'Factory Setting'),
(23, 'Delete The In And Out Record'), (24, 'Clear The Administrator Privilege'),
(25, 'Modify The Setting of Access Control Group'),
(26, 'Modify The Setting Of User Access Control'),
(27, 'Modify The Time Field Of Access Control'),
(28, 'Modify The Setting Of Unclock Combination'), (29, 'Unclock'), (30, 'Enroll a User'),
(31, 'Change The Finger Prints Attribute'), (32, 'Duress Alarm');
-- The category values are the ones EmployeeDAL uses for a category created during an import.
SET IDENTITY_INSERT Categories ON;
INSERT INTO Categories (CategoryId, CategoryName, CategorySName, OTFormula, MinOT, IsMaxOT, MaxOT, IsConsiderFirstAndLastPunch, GraceTimeForLateComing, GracetimeForEarlyGoing, IsNeglectLastInPunch, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days, IsConsiderEarlyComingPunch, IsConsiderLateGoingPunch, IsDeductBreakHourFromD, IsCHalfForLessD, CHalfForLessDMins, IsCAbsentDisLessThan, CAbsentDisLessThanMins, IsCHalfForLessD_P, CHalfForLessDMins_P, IsCAbsentDisLessThan_P, CAbsentDisLessThanMins_P, IsPrefixMarkWOAndHAbsent, IsSuffixMarkWOAndHAbsent, IsBothMarkWOAndHAbsent, IsMark, AbsentType, LateDay, IsMarkHalfDay_LateBy, MarkHalfDay_LateByMins, IsMarkHalfDay_EarlyGoing, MarkHalfDay_EarlyGoing, RecordStatus, ForSinglePunch, ConsiderWP_HPInOT, IsDefaultCategory) VALUES (1, 'Default', 'Default', 'Total Duration - Shift Hours', 10, 0, 20, 0, 10, 20, 0, 0, 'Saturday', 0, 'Sunday', '1,2,3,4,5,', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'Half Day', 3, 0, 0, 0, 0, 1, 'In punch + 1 mins', 0, 1);
SET IDENTITY_INSERT Categories OFF;
-- System salary heads, used by id throughout payroll (types as the code names them).
SET IDENTITY_INSERT PRoll_SalaryHeads ON;
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (1, 'Basic', 'Basic', 'Basic', 1);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (2, 'OT', 'OT', 'OT', 1);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (4, 'EmployeePF', 'EmployeePF', 'EmployeePF', 0);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (5, 'PT', 'PT', 'PT', 0);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (6, 'ESI', 'ESI', 'ESI', 0);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (7, 'Vol PF', 'Vol PF', 'Vol PF', 0);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (8, 'TDS', 'TDS', 'TDS', 0);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (9, 'EmployerPF', 'EmployerPF', 'EmployerPF', 0);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (10, 'EmployerESIC', 'EmployerESIC', 'EmployerESIC', 0);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (12, 'LOPReversal1', 'LOPReversal1', 'LOPReversal1', 1);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (13, 'LOPReversal2', 'LOPReversal2', 'LOPReversal2', 1);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (14, 'Leave Encashment', 'Leave Encashment', 'Leave Encashment', 1);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (15, 'Arrear', 'Arrear', 'Arrear', 1);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (16, 'EmployeeLWF', 'EmployeeLWF', 'EmployeeLWF', 0);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (17, 'EmployerLWF', 'EmployerLWF', 'EmployerLWF', 0);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (18, 'PLI', 'PLI', 'PLI', 1);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (19, 'Bonus', 'Bonus', 'Bonus', 1);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (20, 'LateBy Deduction', 'LateBy Deduction', 'LateBy Deduction', 0);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (21, 'EarlyBy Deduction', 'EarlyBy Deduction', 'EarlyBy Deduction', 0);
INSERT INTO PRoll_SalaryHeads (SalaryHeadId, SalaryHeadName, SalaryHeadPrintName, SalaryHeadType, IsEarning) VALUES (22, 'Full Present Bonus', 'Full Present Bonus', 'Full Present Bonus', 1);
SET IDENTITY_INSERT PRoll_SalaryHeads OFF;
-- Permission rows that gate the main menu (Main.aspx) and that no upgrade step inserts.
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (2, 'SystemUsers', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (6, 'MasterSettings', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (7, 'MailSettings', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (9, 'Company', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (14, 'Department', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (19, 'Category', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (24, 'Shift', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (34, 'PublicHolidays', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (39, 'EmployeeDetails', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (44, 'LeaveType', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (49, 'DepartmentsShift', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (54, 'EmployeesShift', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (59, 'EmployeesLeaveEntries', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (64, 'EmployeesOutDoorEntry', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (73, 'EmployeeAttendanceRegister', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (74, 'EmployeeLeaveSummary', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (75, 'EmployeeAttendanceLogs', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (77, 'ImportEmployeeDetails', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (78, 'ExportEmployeeDetails', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (82, 'RecalculateAttendance', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (86, 'ShiftRoster', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (90, 'MultiShift', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (92, 'EmployeesCompOffEntry', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (97, 'EmployeesRestrictedHolidayEntry', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (101, 'MessageSettings', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (102, 'SMSLogs', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (300, 'EmployeeAnnuallyLeaveAccrual', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (301, 'ImportEmployeeLeaveEntries', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (302, 'ImportEmployeeOutDoorEntries', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (303, 'EmployeeLeaveCreditHistory', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (304, 'EmployeeAnnuallyLeaveAccrual', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (305, 'AssignEmployeeCompOffAccrual', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (306, 'EmployeeShiftRegister', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (307, 'OverrideEmployeeLeaveBalance', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (308, 'EmployeesRestrictedHolidayEntry', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (310, 'ImportEmployeeShift', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (311, 'ImportEmployeeShiftMonthWise', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (312, 'ImportEmployeeManualEntries', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (313, 'ImportEmployeeManager', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (314, 'ExportEmployeeManager', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (315, 'FetchControllerLogsPage', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (316, 'EmployeesDeviceLogsWithAttPhoto', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (317, 'BiometricsDeviceCommands', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (318, 'DeviceOperationLogs', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (319, 'ImportEmployeePendingApproval', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (320, 'ImportEmployeeLoginDetails', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (321, 'ExportEmployeeLoginDetails', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (323, 'EmployeeLeaveManualEntry', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (324, 'PunchMonitor', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (325, 'DownloadAttLogsByEmployeeCode', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (327, 'PreserveEmployeeAttendance', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (328, 'ImportBlockUnblockUser', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (329, 'ImportDeviceLogs', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (332, 'ShiftGroup', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (337, 'Location', 0);
INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES (350, 'AttendanceRegularize', 0);
-- The export formats' one settings row each (the pages read it unchecked; fresh start has none
-- otherwise). ExcelAttendanceLogs_Report: Field1-33 as selected$column$header over the attendance
-- view's columns (vw_AttCalculation_AttendanceLogs), the ten that 020's scheduled attendance export
-- writes selected; the upgrade steps add and fill Field34 on. ExcelDeviceLogs_Report: Field1-10 as
-- selected$column$header$format$prefix over the punch view's columns (vw_DeviceLogs) and the line
-- number SerialNumber, the five of 020's plain punch export selected; blank formats as the code's defaults.
INSERT INTO ExcelAttendanceLogs_Report (Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9, Field10, Field11, Field12, Field13, Field14, Field15, Field16, Field17, Field18, Field19, Field20, Field21, Field22, Field23, Field24, Field25, Field26, Field27, Field28, Field29, Field30, Field31, Field32, Field33) VALUES ('true$EmployeeCode$EmployeeCode', 'true$AttendanceDate$AttendanceDate', 'true$ShiftCode$ShiftCode', 'true$InTime$InTime', 'true$OutTime$OutTime', 'true$LateBy$LateBy', 'true$EarlyBy$EarlyBy', 'true$Duration$Duration', 'true$OverTime$OverTime', 'true$StatusCode$StatusCode', 'false$EmployeeName$EmployeeName', 'false$CompanySName$CompanySName', 'false$DepartmentSName$DepartmentSName', 'false$CategorySName$CategorySName', 'false$Designation$Designation', 'false$EmployementType$EmployementType', 'false$Grade$Grade', 'false$Location$Location', 'false$Team$Team', 'false$ShiftName$ShiftName', 'false$BeginTime$BeginTime', 'false$EndTime$EndTime', 'false$ReportPunchRecords$ReportPunchRecords', 'false$Present$Present', 'false$Absent$Absent', 'false$AttStatus$AttStatus', 'false$LeaveType$LeaveType', 'false$WeeklyOff$WeeklyOff', 'false$Holiday$Holiday', 'false$MissedInPunch$MissedInPunch', 'false$MissedOutPunch$MissedOutPunch', 'false$Gender$Gender', 'false$AttRemarks$AttRemarks');
INSERT INTO ExcelDeviceLogs_Report (Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9, Field10) VALUES ('true$EmployeeCodeInDevice$EmployeeCodeInDevice$$', 'true$LogDate$LogDate$$', 'true$AttDirection$AttDirection$$', 'true$WorkCode$WorkCode$$', 'true$DeviceSName$DeviceSName$$', 'false$SerialNumber$SerialNumber$$', 'false$EmployeeCode$EmployeeCode$$', 'false$EmployeeName$EmployeeName$$', 'false$DownloadDate$DownloadDate$$', 'false$DepartmentSName$DepartmentSName$$');
