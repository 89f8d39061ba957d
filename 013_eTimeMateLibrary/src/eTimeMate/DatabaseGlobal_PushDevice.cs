/*
 * Provides a shared OleDb data-access base for MS Access, SQL Server and Oracle, plus a catalogue
 * of SQL query strings that callers run through it. Creating an instance reads
 * DatabaseSettings.txt from the application base directory, builds a provider-specific connection
 * string and opens one connection, held in objOleDbConnection. It also sets the static
 * DatabaseType, which steers all later SQL rewriting. Each eTime_ execute and fill method reopens
 * that connection when it is closed or broken, passes the text through FilterCommand to adapt
 * Access-style date and boolean syntax to the target engine, and then runs it. The insert and
 * update builders turn a Hashtable of column names and values into SQL, either as literal text or
 * with positional ? parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Web;
using System.Web.UI.HtmlControls;

namespace eTimeMate
{
    /// <summary>
    /// Abstract, so the connection handling and SQL builders below reach callers only through a
    /// derived class; its protected builders are meant to be called from there.
    /// </summary>
    public abstract class DatabaseGlobal_PushDevice
    {

        #region Insert_More_Details_With_Different_Date_Formats_Code
        //Insert Field Log Details With Different DeviceDate Formats
        public const string SQLDataAbseTypecode1 = "158";
        public const string SQLDataAbseTypecode2 = "975";
        public const string MSAccessDataAbseTypecode1 = "269";
        public const string MSAccessDataAbseTypecode2 = "864";
        public const string OracleDataAbseTypecode1 = "178";
        public const string OracleDataAbseTypecode2 = "876";
        #endregion



        #region PushDevice Queries

        /// <summary>
        /// The vw_ strings are base SELECTs handed to the eTime_ methods as cmdText. When one
        /// already contains a where clause, eTime_FillDataTable appends a caller filter with " and
        /// ". For example, vw_Companies plus the filter CompanyId=3 becomes "... where
        /// RecordStatus=1 and CompanyId=3".
        /// </summary>
        public const string vw_SystemUsers = "Select * from systemUsers where RecordStatus=1";
        public const string vw_Permissions = "Select * from Permissions";

        public const string vw_Companies = "Select * from Companies where RecordStatus=1";
        public const string vw_Categories = "select * from Categories where RecordStatus=1";
        public const string vw_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments where RecordStatus=1";

        /// <summary>
        /// The joins are nested in parentheses, one join per level, which is the form MS Access
        /// requires for several inner joins in one FROM clause. SQL Server also accepts it. An
        /// employee whose category, company or department row is missing drops out of the result.
        /// </summary>
        public const string vw_Employees = "SELECT EmployeeId, EmployeeName, EmployeeCode, Designation, EmployeeCodeInDevice, EmployementType, Status,Location,Grade,Team,Gender,DOJ,DOC, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";

        /// <summary>
        /// Same join chain as vw_Employees, with the extra personal and contact columns used for
        /// reporting. ContactNo, Email and Location each appear twice in the select list.
        /// </summary>
        public const string vw_Employees_Report = "SELECT EmployeeId, EmployeeName, EmployeeCode, Designation,ContactNo,Email, EmployeeCodeInDevice, EmployementType, Status,Location,Grade,Team,Gender,DOJ,DOC,DOR, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nomenee1,Nomenee2,Location,BloodGroup,WorkPlace,ExtensionNo FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";


        /// <summary>
        /// Only devices with DeviceId above 5 are listed, while the log queries below keep DeviceId
        /// above 4.
        /// </summary>
        public const string vw_Devices = "SELECT DeviceId, DeviceSName, DeviceDirection,SerialNumber, IpAddress, LastLogDownloadDate, ConnectionType,DeviceLocation,DeviceVendor FROM Devices where DeviceId>5";

        /// <summary>
        /// Log rows are tied to people through DeviceLogs.UserId = Employees.EmployeeCodeInDevice.
        /// Because this is an inner join restricted to RecordStatus=1, a log whose UserId matches
        /// no active employee's device code does not appear.
        /// </summary>
        public const string vw_DeviceLogs = "SELECT DeviceLogId, DownloadDate, LogDate, AttDirection, WorkCode, Devices.DeviceId, DeviceSName, Employees.EmployeeId, EmployeeName, EmployeeCode, EmployeeCodeInDevice, EmployementType,Designation, Status, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName FROM (DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) INNER JOIN (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice where Devices.DeviceId>4 and Employees.RecordStatus=1";
        /// <summary>
        /// Commands are linked to devices by SerialNumber rather than by id. A command whose serial
        /// number matches no device row is left out.
        /// </summary>
        public const string vw_DeviceCommands = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceSName FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber";


        /// <summary>
        /// Same join as vw_DeviceCommands, but it also returns DeviceId and SerialNumber so a
        /// caller can filter on them.
        /// </summary>
        public const string vw_DeviceCommand = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceId, Devices.SerialNumber, DeviceSName FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber";

        /// <summary>
        /// Returns only the columns needed for an export of punches. It uses the same join chain as
        /// vw_DeviceLogs but has no RecordStatus condition, so logs of inactive employees are
        /// included.
        /// </summary>
        public const string vw_ExportDeviceLogs = "SELECT   EmployeeCodeInDevice,LogDate, AttDirection, WorkCode,  DeviceSName  FROM (DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) INNER JOIN (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice where Devices.DeviceId>4";

        public const string vw_EmployeeFamilyMembers = "Select * from EmployeeFamilyMember";

        /// <summary>
        /// Each timing row is joined to its Canteen_Item on StatusId, which adds the item code and
        /// name.
        /// </summary>
        public const string vw_CanteenTimings = "SELECT CanteemTimingId, CanteenTimings.StatusId, CanteenTimingName, CanteenTimingShortName, BeginTime, EndTime, Canteen_Item.StatusCode, Canteen_Item.StatusName FROM CanteenTimings INNER JOIN Canteen_Item ON CanteenTimings.StatusId = Canteen_Item.StatusId";



        public const string vw_EmployeesBios = "SELECT   EmployeeCodeInDevice,EmployeeName, Privilege,BioPassword,CardNumber,BioId,Bio,BioVersion FROM EmployeesBio";
        /// <summary>
        /// Returns both the name stored with the biometric record (EmployeesBio.EmployeeName) and
        /// the name in Employees (aliased NameInDB). A caller can then compare the two side by
        /// side.
        /// </summary>
        public const string vw_UserInDevice = "SELECT EmployeesBio.EmployeeCodeInDevice, EmployeesBio.EmployeeName, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, Employees.EmployeeName as NameInDB FROM EmployeesBio INNER JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice";

    public const string vw_EmployeesPushDeviceBios = "SELECT EmployeesBio.EmployeeCodeInDevice, EmployeesBio.EmployeeName as EmployeeDeviceName, Privilege, BioPassword, CardNumber, EmployeesBio.DeviceId, Devices.DeviceSName,SerialNumber, UsersFP.BioVersion, FID, FingerPrint, Employees.EmployeeName FROM UsersFP, (EmployeesBio INNER JOIN Devices ON EmployeesBio.DeviceId = Devices.DeviceId) INNER JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice where Employees.RecordStatus=1";

        public const string vw_CanteenItem = "SELECT StatusId, Canteen_Item.StatusCode, StatusName, EmployeeContribution, EmployeerContribution, Description FROM Canteen_Item";
        /// <summary>
        /// Excludes shifts with ShiftId up to 4 as well as inactive ones;
        /// vw_AttCalculation_ShiftDetails uses the same condition.
        /// </summary>
        public const string vw_Shift = "SELECT * FROM Shifts where ShiftId>4 and RecordStatus=1";

        public const string vw_ShiftRoster = "SELECT * FROM ShiftRoster";


        public const string vw_LeaveType = "SELECT * FROM LeaveTypes where RecordStatus=1";


        /// <summary>
        /// The left outer join keeps holidays that match no company. For those rows CompanySName
        /// and Companies.CompanyId come back null.
        /// </summary>
        public const string vw_Holidays = "SELECT HolidayId, HolidayName,HolidayType, CompanySName, HolidayDate, Description, Companies.CompanyId FROM Holidays  Left Outer  JOIN Companies ON Holidays.CompanyId = Companies.CompanyId where Holidays.RecordStatus=1";

        /// <summary>
        /// Joins each department-shift row to both its department and its shift. The result carries
        /// the department's short name beside the shift code and times.
        /// </summary>
        public const string vw_DepartmentShift = "SELECT DepartmentShiftId, DepartmentShifts.DepartmentId, DepartmentSName, ShiftDate, ShiftCode,BeginTime,EndTime,Break1,Break2,LastModifiedDate FROM (DepartmentShifts INNER JOIN Departments ON DepartmentShifts.DepartmentId = Departments.DepartmentId)  INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";

        /// <summary>
        /// Only shift assignments of active employees are returned, joined through to category,
        /// company, department and shift.
        /// </summary>
        public const string vw_EmployeeShift = "SELECT EmployeeShiftId, Shifts.ShiftId, ShiftCode, Shiftdate, EmployeeName, EmployeeCode, Employees.EmployeeId,Designation,Status,EmployementType,Location, Categories.CategoryId, CategorySName, Companies.CompanyId,CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeShift INNER JOIN Employees ON EmployeeShift.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId)) INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId where  Employees.RecordStatus=1";

        public const string vw_EmployeeLeaveEntry = "SELECT EmployeeLeaveEntryId, LeaveTypes.LeaveTypeId, LeaveTypeName, LeaveTypeCode, LeaveStatus,  LeaveDuration,LeaveDate,IsApproved,ApprovedBy, Employees.EmployeeId, EmployeeName,EmployeeCodeInDevice, EmployeeCode, Designation, EmployementType, Status,Location,CompanyFName,EmployeeLeaveEntries.Remarks, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeLeaveEntries INNER JOIN Employees ON EmployeeLeaveEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN LeaveTypes ON EmployeeLeaveEntries.LeaveTypeId = LeaveTypes.LeaveTypeId where  Employees.RecordStatus=1";

        public const string vw_SpecialEntry = "SELECT EmployeeSpecialEntryId, Duration, SpecialEntryDate, BeginTime, EndTime, IsApproved, ApprovedBy, Employees.EmployeeId, EmployeeName, EmployeeCode, Designation, EmployementType,EmployeeCodeInDevice, Status, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName,Location,CompanyFName,EmployeeSpecialEntries.Remarks, Departments.DepartmentId, DepartmentSName FROM (((EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId) where  Employees.RecordStatus=1";

        #endregion





        #region AttCalculation Queries
        /// <summary>
        /// The AttCalculation strings feed the attendance calculation. They bring in the full
        /// setting columns (OT, grace, weekly off, half-day rules) that the screen-oriented views
        /// above leave out.
        /// </summary>
        public const string vw_AttCalculation_Companies = "Select * from Companies where RecordStatus=1";
        public const string vw_AttCalculation_Categories = "select * from Categories where RecordStatus=1";
         public const string vw_AttCalculation_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments  where RecordStatus=1";

        /// <summary>
        /// Category-level attendance rules such as OTFormula, grace times and weekly offs arrive
        /// here on each employee row through the Categories join. IsDeductBreakHourFromD is
        /// selected twice.
        /// </summary>
        public const string vw_AttCalculation_EmployeeDetails = "SELECT Employees.EmployeeId, EmployeeName, EmployeeCode, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Status, EmployeeDevicePassword,Categories.CategoryId,ShiftRotationMasterId, CategoryName, CategorySName, OTFormula, MinOT, IsMaxOT, MaxOT, IsConsiderFirstAndLastPunch, GraceTimeForLateComing, GracetimeForEarlyGoing, IsNeglectLastInPunch, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days, IsConsiderEarlyComingPunch, IsConsiderLateGoingPunch, IsDeductBreakHourFromD, IsCHalfForLessD, CHalfForLessDMins, IsCAbsentDisLessThan, CAbsentDisLessThanMins, IsDeductBreakHourFromD, CHalfForLessDMins_P, IsCAbsentDisLessThan_P, CAbsentDisLessThanMins_P, IsPrefixMarkWOAndHAbsent, IsSuffixMarkWOAndHAbsent, IsMark, AbsentType, LateDay, IsMarkHalfDay_LateBy, MarkHalfDay_LateByMins, IsMarkHalfDay_EarlyGoing, MarkHalfDay_EarlyGoing, Companies.CompanyId, CompanyFName, CompanySName, Departments.DepartmentId, DepartmentFName, DepartmentSName  FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        /// <summary>
        /// Has no where clause, so a filter given to eTime_FillDataTable is joined with " where ".
        /// </summary>
        public const string vw_AttCalculation_DepartmentShiftDetails = "SELECT DepartmentId, ShiftDate, Shifts.ShiftId, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration,RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime FROM DepartmentShifts INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";

        /// <summary>
        /// Returns the shift details for each roster entry in ShiftRosterShifts, keyed by
        /// ShiftRotationMasterId and ShiftDate.
        /// </summary>
        public const string vw_AttCalculation_ShiftRotationMasterShiftDetails = "SELECT ShiftRotationMasterId,Break2EndTime, ShiftRosterShiftId, ShiftDate, ShiftRosterShifts.ShiftId, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, ShiftDuration, Break1Duration, Break2Duration, ShiftType, RecordStatus, PunchBeginDuration, PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime, IsPunchBeginDuration, IsPunchEndDuration FROM ShiftRosterShifts INNER JOIN Shifts ON ShiftRosterShifts.ShiftId = Shifts.ShiftId";

        public const string vw_AttCalculation_EmployeeLeaveEntry = "SELECT * from EmployeeLeaveEntries ";

        /// <summary>
        /// Logs are matched to employees by device code and return EmployeeId rather than UserId. A
        /// log with no matching employee or device is dropped by the inner joins.
        /// </summary>
        public const string vw_AttCalculation_DeviceLogsDetails = "SELECT EmployeeId, LogDate, DeviceLogs.DeviceId, Duration,  DeviceLogs.Remarks, AttDirection, StatusCode, WorkCode, DeviceSName FROM (DeviceLogs INNER JOIN Employees ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice) INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId";

        public const string vw_AttCalculation_DeviceDetails = "SELECT DeviceId, DeviceFName, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, DeviceType, DeviceLocation FROM Devices";

        public const string vw_AttCalculation_HolidayDetails = "SELECT HolidayId, HolidayName,HolidayType, CompanyId, HolidayDate FROM Holidays where RecordStatus=1";

        public const string vw_AttCalculation_LeaveTypeDetails = "SELECT LeaveTypes.LeaveTypeId, LeaveTypes.LeaveTypeName, LeaveTypes.LeaveTypeCode FROM LeaveTypes where RecordStatus=1";

        /// <summary>
        /// Returns the global settings row (or rows) from MasterSettings, with no filter.
        /// </summary>
        public const string vw_AttCalculation_MasterSettingsDetails = "SELECT IsAlphaNumericEmployeeCode, IsFixedShift, ShiftBeginTime, ShiftEndTime, IsDeviceCodeSame,AttendanceYearStartOn, PunchBeginDuration, MinDiffBetweenTwoPunch, IsAutoShift FROM MasterSettings";

        public const string vw_AttCalculation_ShiftDetails = "Select * from Shifts where  ShiftId>4 and  RecordStatus=1";

        public const string vw_AttCalculation_EmployeeLeaveEntriesDetails = "select * from  EmployeeLeaveEntries";

        public const string vw_AttCalculation_EmployeeShift = "SELECT EmployeeId, Shiftdate,  Shifts.ShiftId, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration, RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime FROM EmployeeShift INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId";

        public const string vw_AttCalculation_EmployeeSpecialEntries = "SELECT * FROM EmployeeSpecialEntries";
         /// <summary>
         /// Devices is joined twice, the second time under the alias Devices_1, so that the
         /// in-device and out-device names each get their own column. Since every join is inner, an
         /// attendance row whose InDeviceId, OutDeviceId or ShiftId has no match is left out.
         /// Several employee columns, for example Designation, Location, Grade and Team, are
         /// selected twice.
         /// </summary>
         public const string vw_AttCalculation_AttendanceLogs = "SELECT AttendanceLogId, AttendanceDate,Employees.EmployeeId,EmployeeName, EmployeeCode,Designation,EmployementType,Location,Grade,Team,CategorySName, InTime, OutTime,IsPartialDay, Duration, LateBy, EarlyBy,Email, IsOnLeave,LeaveTypeId, LeaveType, LeaveDuration, LeaveRemarks,LeaveStatus, IsonSpecialOff, SpecialOffType, SpecialOffRemark, WeeklyOff, Holiday, PunchRecords,ReportPunchRecords, PunchDirections,PunchDevicesName,Present, Absent, AttendanceLogs.Status as AttStatus, StatusCode,DetailedStatusCode,DetailedStatus, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch, AttendanceLogs.Remarks as AttRemarks, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName, Devices.DeviceId as InDeviceId, Devices.DeviceSName as InDeviceName, Devices_1.DeviceId as OutDeviceId, Devices_1.DeviceSName as OutDeviceName, Shifts.ShiftId, ShiftCode,BeginTime,EndTime,PartialDayBeginTime,PartialDayEndTime, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Employees.Status, DOB, Employees.RecordStatus, Location, Grade, Team FROM ((((((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON AttendanceLogs.InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON AttendanceLogs.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON AttendanceLogs.ShiftId = Shifts.ShiftId";
        #endregion


        #region Lookup Information Queries
        /// <summary>
        /// Each LI_ query aliases its columns to Id and Name, so any of them can be bound to a
        /// lookup list in the same way.
        /// </summary>
        public const string LI_Company = "SELECT CompanyId as Id, CompanySName as Name FROM Companies";
        /// <summary>
        /// Same as LI_Company, with CompanyIsVisible added as a third column.
        /// </summary>
        public const string LI_Company_SystemUser = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies";
        public const string LI_Permission = "SELECT PermissionId as Id, Permission as Name FROM Permissions order by Permission";
        public const string LI_Department = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 order by DepartmentSName";
        /// <summary>
        /// The SQL Server form uses CONVERT style 106 to append the holiday date to the name in
        /// brackets. LI_RestrcitedHoliday_MSAccess gives the same list using Access's Format
        /// function; the caller chooses between them by engine.
        /// </summary>
        public const string LI_RestrcitedHoliday_SQLServer = "Select HolidayId as Id, HolidayName+'('+CONVERT(VARCHAR(11),HolidayDate,106)+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  order by HolidayName";
        public const string LI_RestrcitedHoliday_MSAccess = "Select HolidayId as Id, HolidayName+'('+Format(HolidayDate,'dd-MMM-yyyy')+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  order by HolidayName";

        public const string LI_Category = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 order by CategorySName";
        public const string LI_ShiftGroup = "Select ShiftGroupId as Id, ShiftGroupSName as Name From ShiftGroups order by ShiftGroupSName";
        /// <summary>
        /// There is no separate designation table, so each distinct text value serves as both Id
        /// and Name. LI_Location, LI_Grade, LI_Team and LI_EmploymentType work the same way.
        /// </summary>
        public const string LI_Designation = "SELECT distinct Employees.Designation as Id,  Employees.Designation as Name FROM Employees order by Designation";
        public const string LI_Location = "SELECT distinct Employees.Location as Id,  Employees.Location as Name FROM Employees order by Location";
        public const string LI_Grade = "SELECT distinct Employees.Grade as Id,  Employees.Grade as Name FROM Employees order by Grade";
        public const string LI_Team = "SELECT distinct Employees.Team as Id,  Employees.Team as Name FROM Employees order by Team";
        public const string LI_EmploymentType = "SELECT distinct Employees.EmployementType as Id,  Employees.EmployementType as Name FROM Employees order by EmployementType";
        public const string LI_DeviceLocation = "SELECT distinct DeviceLocation as Id,  DeviceLocation as Name FROM Devices order by DeviceLocation";
        /// <summary>
        /// Keeps devices above id 4, the same cut used by the device log views.
        /// </summary>
        public const string LI_Device = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where DeviceId>4 order by DeviceSName";
        public const string LI_CanteenItem = "SELECT StatusId as Id, StatusName as Name FROM Canteen_Item order by StatusName";
         /// <summary>
         /// Keeps shifts with id above 4. For example, ids 1 through 4 are left out and 5 onward
         /// are listed.
         /// </summary>
         public const string LI_Shift = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 order by ShiftCode";
         /// <summary>
         /// Unlike LI_Shift, only ids 2, 3 and 4 are excluded, so ShiftId 1 appears in this list
         /// together with ids 5 and up.
         /// </summary>
         public const string LI_ShiftWithWeeklyOff = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1 order by ShiftCode";
         /// <summary>
         /// Lists leave types with id above 2, while LI_ExtendedLeaveType only excludes id 2 and so
         /// also includes id 1.
         /// </summary>
         public const string LI_LeaveType = "Select LeaveTypeId as Id, LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId>2 order by LeaveTypeCode";
         /// <summary>
         /// The name is built as LeaveTypeName, a dash, then LeaveTypeCode, and the list is sorted
         /// by code.
         /// </summary>
         public const string LI_ExtendedLeaveType = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId not in(2)  order by LeaveTypeCode";

        /// <summary>
        /// The name shows EmployeeCode and EmployeeName joined by a colon; LI_Employee builds the
        /// same list with a dash.
        /// </summary>
        public const string LI_Employees = "Select EmployeeId as Id, EmployeeCode+':'+EmployeeName as Name From Employees where RecordStatus=1 order by EmployeeName";
         public const string LI_ShiftRoster = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster order by ShiftRotationMasterName";
         public const string LI_Employee = "Select EmployeeId as Id, EmployeeCode+'-'+EmployeeName as Name From Employees where RecordStatus=1 order by EmployeeName";

       
        #endregion

        /// <summary>
        /// The single connection shared by every command in this class. It is opened by ConnctToDB
        /// and reopened by the eTime_ methods and the parametrized builders when its state is
        /// Closed or Broken.
        /// </summary>
        public OleDbConnection objOleDbConnection;
        public static string strLogedInUserCompanyIds = "";
        /// <summary>
        /// Static, so the value from the most recent ConnctToDB call applies to all instances.
        /// FilterCommand and the builders compare it with "MS Access" and "SQL Server"; any other
        /// value takes the Oracle path when connecting.
        /// </summary>
        public static string DatabaseType;
        /// <summary>
        /// A new instance's connection field starts as null, so the check passes and the
        /// constructor reads the settings file and opens a connection. A missing or short settings
        /// file makes construction throw.
        /// </summary>
        public DatabaseGlobal_PushDevice()
        {
             if (objOleDbConnection == null)
            {
                ConnctToDB();
            }
        }

       

        /// <summary>
        /// Rebuilds the connection from the settings file on every call and assigns a freshly
        /// opened OleDbConnection to objOleDbConnection. OpenConnection and the reconnect checks in
        /// the execute methods all go through here, so settings-file changes take effect on the
        /// next reconnect.
        /// </summary>
        public void ConnctToDB()
        {

            string Connectionsttring = string.Empty;
         
            string inDatabaseSettingsFileName = AppDomain.CurrentDomain.BaseDirectory + @"DatabaseSettings.txt";


           

            // The file is read by position, one value per line: type, Access path, server,
            // database, authentication type, user, password, Oracle service name, password flag
            // and Access password. Fewer than ten lines makes the indexing below throw
            // IndexOutOfRangeException.
            string[] lines1 = File.ReadAllLines(inDatabaseSettingsFileName);
            DatabaseType = lines1[0];
            string dbpath = lines1[1];
            string ServerLocation = lines1[2];
            string dbname = lines1[3];
            string authtype = lines1[4];
            string userid = lines1[5];
            string pwd = lines1[6];

            string ORCLServiceName = lines1[7];
            string IsDatabasePasswordAvailable = lines1[8];
            string DatabasePassword = lines1[9];

            // An empty second line falls back to an .mdb file in the application base directory.
            // This only matters on the MS Access path.
            if (dbpath == "")
            {
                dbpath = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";
            }

            if (DatabaseType == "MS Access")
            {
                // Convert.ToBoolean accepts "True" or "False" in any letter case. Other text on
                // the flag line throws FormatException before any connection is attempted.
                if (!Convert.ToBoolean(IsDatabasePasswordAvailable))
                {
                    Connectionsttring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath;
                }
                else
                {

                    Connectionsttring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + ";Jet OLEDB:Database Password=" + DatabasePassword;
                }
                
            }
            else if (DatabaseType == "SQL Server")
            {
                // Only these two exact authentication strings are matched. Any other value leaves
                // Connectionsttring empty, so the connection is built with no provider.
                switch (authtype)
                {
                    case "Windows Authentication":
                        Connectionsttring = "Provider=SQLOLEDB;Data Source=" + ServerLocation + ";Initial Catalog=" + dbname + ";Integrated Security=SSPI;";
                        break;
                    case "SQL Server Authentication":
                        Connectionsttring = "Provider=SQLOLEDB;Data Source=" + ServerLocation + ";Initial Catalog=" + dbname + ";User ID=" + userid + ";Password=" + pwd + ";";
                        break;
                }
            }
            else
            {
                // ServerLocation must be "host:port". For example, "orahost:1521" gives host
                // "orahost" and port "1521". A value without a colon makes the [1] index throw.
                string stOracleHostName = ServerLocation.Split(':')[0].ToString();
                string stOraclePortName = ServerLocation.Split(':')[1].ToString();

                // Builds an inline TNS descriptor from the host, port and service name, so no
                // external alias lookup is needed.
                Connectionsttring = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + stOracleHostName + ")(PORT = " + stOraclePortName + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + ORCLServiceName + "))); User Id =" + userid + "; Password = " + pwd + ";";
            }
            objOleDbConnection = new OleDbConnection(Connectionsttring);
            // Opening here means a bad setting surfaces as an exception from the constructor or
            // from whichever execute method triggered the reconnect.
            objOleDbConnection.Open();
        }





        /// <summary>
        /// Does not reuse the existing connection object; it reads the settings file again and
        /// replaces the field with a new, open connection.
        /// </summary>
        public void OpenConnection()
        {
            ConnctToDB();
        }

        /// <summary>
        /// Closing leaves objOleDbConnection non-null with state Closed. The next eTime_ call sees
        /// that state and reconnects through ConnctToDB.
        /// </summary>
        public void CloseConnection()
        {
            objOleDbConnection.Close();
        }


        /// <summary>
        /// The caller owns the returned reader and must close it. The reader is tied to the shared
        /// connection, which other commands on this instance also use.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReader(string cmdText)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // FilterCommand runs after the reconnect because it reads DatabaseType, which
            // ConnctToDB sets.
            cmdText = FilterCommand(cmdText);
            OleDbDataReader oleDbDataReader;

            OleDbCommand oleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            oleDbCommand.Dispose();
            return oleDbDataReader;

        }

        /// <summary>
        /// Runs text with no transaction and discards the affected-row count.
        /// </summary>
        public void eTime_ExecuteNonQuery(string cmdText)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query returns no rows.
        /// </summary>
        public object eTime_ExecuteScalar(string cmdText)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            object objObject;
            OleDbCommand oleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            objObject = oleDbCommand.ExecuteScalar();
            return objObject;
        }

        /// <summary>
        /// The filter is always joined with " where ", so cmdText must not already contain a where
        /// clause of its own. For a view such as vw_Companies, eTime_FillDataTable joins with " and
        /// " instead. An empty FilterExpression leaves cmdText unchanged.
        /// </summary>
        public void eTime_FillDataset(string cmdText, string FilterExpression, DataSet objDataSet)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            if (FilterExpression != "")
            {
                cmdText = cmdText + " where " + FilterExpression;
            }
            cmdText = FilterCommand(cmdText);
            OleDbCommand oleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            OleDbDataAdapter adp = new OleDbDataAdapter(oleDbCommand);
            // Fill adds a new table to the DataSet and opens or uses the connection as needed.
            adp.Fill(objDataSet);

        }

        /// <summary>
        /// The transaction must belong to objOleDbConnection. If the connection was closed or
        /// broken and ConnctToDB replaces it, the passed transaction no longer belongs to the new
        /// connection.
        /// </summary>
        public void eTime_ExecuteNonQueryWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            cmd.ExecuteNonQuery();
            cmd.Dispose();

        }
        /// <summary>
        /// Like eTime_ExecuteScalar, but the command is enlisted in the given transaction, which
        /// must have been begun on the current objOleDbConnection.
        /// </summary>
        public object eTime_ExecuteScalarWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            object obj;
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            obj = cmd.ExecuteScalar();
            return obj;
        }

        /// <summary>
        /// The caller owns the returned reader and must close it before committing or rolling back
        /// the transaction.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReaderWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            OleDbDataReader objOleDbDataReader;
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            objOleDbDataReader = cmd.ExecuteReader();
            return objOleDbDataReader;
        }


        /// <summary>
        /// Chooses how to attach the filter. The first test is case-insensitive, so "WHERE" or
        /// "Where" anywhere in the text, including inside a name, counts as an existing clause and
        /// the filter goes after " and ". Only when no form of "where" appears does the second
        /// branch add " where ".
        /// </summary>
        public void eTime_FillDataTable(string cmdText, string FilterExpression, DataTable objDataTable)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // Example: "select * from Categories where RecordStatus=1" with the filter
            // "CategoryId=2" becomes "... where RecordStatus=1 and CategoryId=2". A filter
            // containing OR is not put in brackets, so its precedence mixes with the existing
            // condition.
            if (FilterExpression != "" && cmdText.IndexOf("where", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                cmdText = cmdText + " and " + FilterExpression;
            }
            else if (FilterExpression != "" && !cmdText.Contains("where"))
            {
                cmdText = cmdText + " where " + FilterExpression;
            }
            cmdText = FilterCommand(cmdText);
            OleDbCommand oleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            OleDbDataAdapter adp = new OleDbDataAdapter(oleDbCommand);
            adp.Fill(objDataTable);

        }

        /// <summary>
        /// Same filter logic as eTime_FillDataTable, then a row limit. A MaxRecords of 0 means no
        /// limit.
        /// </summary>
        public void eTime_FillDataTableWithMaxRecords(string cmdText, string FilterExpression, DataTable objDataTable,int MaxRecords)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            if (FilterExpression != "" && cmdText.IndexOf("where", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                cmdText = cmdText + " and " + FilterExpression;
            }
            else if (FilterExpression != "" && !cmdText.Contains("where"))
            {
                cmdText = cmdText + " where " + FilterExpression;
            }
            // FilterCommand runs before the limit is added, so the TOP or ROWNUM wrapper is
            // inserted into text that has already been adapted to the engine.
            cmdText = FilterCommand(cmdText);

            if (MaxRecords !=0)
            {
                if (DatabaseType == "MS Access" || DatabaseType == "SQL Server")
                {
                    // Finds the first "select" in any letter case; the limit applies to the
                    // outermost query only when that query comes first in the text.
                    int selectIndex = cmdText.IndexOf("select", StringComparison.OrdinalIgnoreCase);
                    if (selectIndex >= 0)
                    {
                        // Inserts after the six letters of "select". For example, "SELECT * FROM
                        // Shifts" with MaxRecords 50 becomes "SELECT top 50 * FROM Shifts".
                        cmdText = cmdText.Insert(selectIndex + 6, " top " + MaxRecords.ToString());
                    }
                }
                else
                {
                    // Oracle has no TOP, so the whole query is wrapped and filtered on ROWNUM.
                    // With 50, the result is "SELECT * FROM (<query>) WHERE ROWNUM <= 50".
                    cmdText = "SELECT * FROM (" + cmdText + ") WHERE ROWNUM <= " + MaxRecords.ToString();
                }
            }
            OleDbCommand oleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            OleDbDataAdapter adp = new OleDbDataAdapter(oleDbCommand);

          

            if (MaxRecords != 0)
            {
                adp.Fill(objDataTable);
            }
            else
            {
                adp.Fill(objDataTable);
            }

        }


        #region Generate Insert Update Scripts

        /// <summary>
        /// Columns whose values get Access date handling in the builders. Matching uses the exact
        /// key text: "Shiftdate" matches only with a lower-case d, and "ShiftDate" would not match.
        /// </summary>
        string[] strDateTimeFields = { "LogDate", "HolidayDate", "DOJ", "DOR", "DOC", "DOB", "LastModifiedDate", "Shiftdate", "LeaveDate", "SpecialEntryDate" };

        /// <summary>
        /// Builds the column list and value list in the same pass over the Hashtable. Each key's
        /// value therefore stays in the same position as its column, even though Hashtable
        /// enumeration order is unspecified. An empty Hashtable leaves no comma to remove, so
        /// Remove(-1) throws. A null value throws on ToString.
        /// </summary>
        protected string generateInsertCommand(string TableName, Hashtable objHashtable)
        {
            string cmdText = string.Empty;
            string insertColumns = string.Empty;
            string insertValues = string.Empty;
            insertColumns = "Insert into " + TableName + "(";
            foreach (DictionaryEntry dicEnt in objHashtable)
            {
                insertColumns = insertColumns + dicEnt.Key.ToString() + ",";
                bool booDateTimeField = false;
                if (Array.IndexOf(strDateTimeFields, dicEnt.Key.ToString()) >= 0)
                {
                    booDateTimeField = true;
                }
                // On MS Access, date columns become #value# literals, with any # inside the value
                // removed first. Every other case is quoted with single quotes, and embedded
                // quotes are doubled so that O'Neil becomes 'O''Neil'.
                if (DatabaseType == "MS Access" && booDateTimeField == true)
                {
                    insertValues = insertValues + "#" + dicEnt.Value.ToString().Replace("#", "") + "#,";
                }
                else
                {
                    insertValues = insertValues + "'" + dicEnt.Value.ToString().Replace("'", "''") + "',";
                }
            }
            // Removes the final trailing comma from each list before closing the brackets, giving
            // "Insert into T(A,B) Values('1','2')".
            insertColumns = insertColumns.Remove(insertColumns.LastIndexOf(",")) + ") Values(";
            insertValues = insertValues.Remove(insertValues.LastIndexOf(",")) + ")";
            cmdText = insertColumns + insertValues;
            return cmdText;
        }

        /// <summary>
        /// Adapts SQL written in Access syntax to the target engine. Every engine except Access
        /// gets # date delimiters turned into quotes. SQL Server additionally gets true/false
        /// literals turned into 1/0.
        /// </summary>
        public string FilterCommand(string strSQL)
        {

            if (DatabaseType != "MS Access")
            {
                strSQL = ReplaceDateDelimiters(strSQL);
            }
            if (DatabaseType == "SQL Server")
            {
                // These are plain text replacements of the exact patterns shown. For example,
                // "=true" and "=True" are rewritten, but "= true" with a space or "=TRUE" are not,
                // and matches inside quoted text are rewritten too.
                strSQL = strSQL.Replace("=true", "=1");
                strSQL = strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace("in(true,false)", "in(1,0)");
                strSQL = strSQL.Replace("in(true)", "in(1)");
                strSQL = strSQL.Replace("in(false)", "in(0)");
                strSQL = strSQL.Replace("=True", "=1");
                strSQL = strSQL.Replace("=False", "=0");
            }
            return strSQL;
        }

        /// <summary>
        /// Replaces each # that is outside a single-quoted literal with a single quote, and leaves
        /// # inside literals alone. For example, "d=#x# and n='a#b'" becomes "d='x' and n='a#b'". A
        /// doubled '' inside a literal flips the flag twice, so the scan stays in step.
        /// </summary>
        private static string ReplaceDateDelimiters(string strSQL)
        {
            StringBuilder sb = new StringBuilder(strSQL.Length);
            bool inLiteral = false;
            foreach (char c in strSQL)
            {
                if (c == '\'')
                {
                    inLiteral = !inLiteral;
                }
                sb.Append(c == '#' && !inLiteral ? '\'' : c);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Builds "Update T Set A='1',B='2'" with the same quoting and Access date rules as
        /// generateInsertCommand, then adds the filter after " Where ". An empty FilterExpression
        /// produces no where clause, so the statement applies to every row. An empty Hashtable
        /// makes the comma removal throw.
        /// </summary>
        protected string generateUpdateCommand(string TableName, Hashtable objHashtable, string FilterExpression)
        {
            string update = string.Empty;
            foreach (DictionaryEntry dicEnt in objHashtable)
            {
                bool booDateTimeField = false;
                if (Array.IndexOf(strDateTimeFields, dicEnt.Key.ToString()) >= 0)
                {
                    booDateTimeField = true;
                }
                if (DatabaseType == "MS Access" && booDateTimeField == true)
                {
                    update = update + dicEnt.Key.ToString() + "=#" + dicEnt.Value.ToString().Replace("#", "") + "#,";
                }
                else
                {
                    update = update + dicEnt.Key.ToString() + "='" + dicEnt.Value.ToString().Replace("'", "''") + "',";
                }
            }
            update = "Update " + TableName + " Set " + update;
            update = update.Remove(update.LastIndexOf(","));
            if (FilterExpression != "")
            {
                update = update + " Where " + FilterExpression;
            }
            return update;
        }

        /// <summary>
        /// OleDb parameters are positional: the provider fills the ? markers in order and ignores
        /// the "@" names. The text loop and the parameter loop both enumerate the same unmodified
        /// Hashtable, so values line up with their columns. FilterCommand is not applied, and each
        /// value is passed as its string form.
        /// </summary>
        protected void ExecuteInsertParametrizeCommand(string TableName, Hashtable objHashtable)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            string cmdText = string.Empty;
            string insertColumns = string.Empty;
            string insertValues = string.Empty;
            insertColumns = "Insert into " + TableName + "(";
            foreach (DictionaryEntry dicEnt in objHashtable)
            {
                insertColumns = insertColumns + dicEnt.Key.ToString() + ",";
                insertValues = insertValues + "?,";
            }
            insertColumns = insertColumns.Remove(insertColumns.LastIndexOf(",")) + ") Values(";
            insertValues = insertValues.Remove(insertValues.LastIndexOf(",")) + ")";
            cmdText = insertColumns + insertValues;
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            foreach (DictionaryEntry dicEnt in objHashtable)
            {
                bool booDateTimeField = false;
                if (Array.IndexOf(strDateTimeFields, dicEnt.Key.ToString()) >= 0)
                {
                    booDateTimeField = true;
                }
                // For Access date columns any # characters are stripped from the value, so that
                // text prepared for a #literal# is still usable as a parameter value.
                if (DatabaseType == "MS Access" && booDateTimeField == true)
                {
                    cmd.Parameters.AddWithValue("@" + dicEnt.Key.ToString(), dicEnt.Value.ToString().Replace("#", ""));
                }
                else
                {
                    cmd.Parameters.AddWithValue("@" + dicEnt.Key.ToString(), dicEnt.Value.ToString());
                }
            }
            cmd.ExecuteNonQuery();

        }

        /// <summary>
        /// Builds "Update T Set A=?,B=? Where K1=? and K2=?" and then binds the set values followed
        /// by the filter values. This matches the order of the ? markers in the text.
        /// </summary>
        protected void ExecuteUpdateParametrizeCommand(string TableName, Hashtable objHashtable, Hashtable objFilterHashtable)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            string cmdText = string.Empty;
            foreach (DictionaryEntry dicEnt in objHashtable)
            {
                cmdText = cmdText + dicEnt.Key.ToString() + "=?,";
            }
            cmdText = "Update " + TableName + " Set " + cmdText;
            cmdText = cmdText.Remove(cmdText.LastIndexOf(","));
            // strWhere is " Where " for the first filter key only and is emptied afterwards, so
            // later keys join with " and ". The last trailing "and " is then cut, which leaves one
            // trailing space. The filter table is expected to have at least one entry.
            string strWhere = " Where ";
            foreach (DictionaryEntry dicEnt in objFilterHashtable)
            {
                cmdText = cmdText + strWhere + dicEnt.Key.ToString() + "=? and ";
                strWhere = string.Empty;
            }
            cmdText = cmdText.Remove(cmdText.LastIndexOf("and"));
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            foreach (DictionaryEntry dicEnt in objHashtable)
            {
                bool booDateTimeField = false;
                if (Array.IndexOf(strDateTimeFields, dicEnt.Key.ToString()) >= 0)
                {
                    booDateTimeField = true;
                }
                if (DatabaseType == "MS Access" && booDateTimeField == true)
                {
                    cmd.Parameters.AddWithValue("@" + dicEnt.Key.ToString(), dicEnt.Value.ToString().Replace("#", ""));
                }
                else
                {
                    cmd.Parameters.AddWithValue("@" + dicEnt.Key.ToString(), dicEnt.Value.ToString());
                }
            }
            // The filter values are added after every set value, because their markers come after
            // the Set list in the command text.
            foreach (DictionaryEntry dicEnt in objFilterHashtable)
            {
                bool booDateTimeField = false;
                if (Array.IndexOf(strDateTimeFields, dicEnt.Key.ToString()) >= 0)
                {
                    booDateTimeField = true;
                }
                if (DatabaseType == "MS Access" && booDateTimeField == true)
                {
                    cmd.Parameters.AddWithValue("@" + dicEnt.Key.ToString(), dicEnt.Value.ToString().Replace("#", ""));
                }
                else
                {
                    cmd.Parameters.AddWithValue("@" + dicEnt.Key.ToString(), dicEnt.Value.ToString());
                }
            }
            cmd.ExecuteNonQuery();
        }

        #endregion

    }
}
