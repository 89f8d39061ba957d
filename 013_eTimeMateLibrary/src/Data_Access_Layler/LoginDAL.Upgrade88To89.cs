/*
 * Upgrades the database schema from Smart Office Suite 8.8 to 8.9 when the version passed in names
 * 8.8, then records 8.9 both in MasterSettings and in the MasterDetail the caller passed by ref.
 * The statements are chosen by DatabaseGlobal.DatabaseType. MS Access and SQL Server each get
 * column additions, plus workflow, approver, zero-pay-day reason and surcharge tables with seed
 * rows. Oracle gets a shorter list with upper-case names and NUMBER or VARCHAR2 types. Statements
 * either go one by one through eTime_ExecuteNonQueryWithTryCatch, or are grouped under
 * eTime_ExecuteNonQuery in try blocks with empty catches, where the first exception skips the rest
 * of its group; that grouping is what ties seed inserts to a successful CREATE.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.DirectoryServices;
using System.Linq;

using System.Management;
using System.Net.Mail;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Takes the MasterDetail by ref because it rewrites Version after the schema pass, so the
        /// caller's object reports 8.9 on return. When Version lacks the 8.8 marker nothing runs
        /// and an empty string comes back, so a second call after the version has moved on changes
        /// nothing.
        /// </summary>
        private string OfficueSuite88to89(ref MasterDetail objMasterDetail)
        {
            string query = string.Empty;
            // Uses Contains rather than equality, so any Version text holding the 8.8 name
            // qualifies, e.g. exactly "Smart Office Suite 8.8". Once the version update at the end
            // has run, the value reads 8.9 and this test fails for it.
            if (objMasterDetail.Version.Contains("Smart Office Suite 8.8"))
            {

                // The first two branch tests compare DatabaseType with exact, case-sensitive text;
                // only the Oracle test lowers the case first. A type matching none of the three
                // falls through to the version update with no schema change.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {

                    query = "alter table PRoll_SalaryHeads Add IsAcceptDeclaration bit,IsShowInNetEarningOnly bit";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table PRoll_EmployeeArrearAmount Add PayrollMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table PRoll_EmployeeActualPresentDays Add TotalPaidLeaveTaken float,TotalLateByMins int,TotalEarlyByMins int";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table PRoll_EmployeeActualPresentDays Add TotalNonPayDays float";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    // Created with an AUTOINCREMENT primary key. SalaryHeadId is added to this
                    // table near the end of this branch, so that ALTER has to stay after this
                    // CREATE.
                    query = "create table Proll_LateEarlyDeductionEarning(LateEarlyDeductionEarningId AUTOINCREMENT Not Null Primary key,EmployeeId int,  AttendanceDate DateTime,LateByMins int,EarlyByMins int,FormulaExpression Text(240),EvalutedValue float)";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table MasterSettings Add APIKey Text";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table MasterSettings Add WEBURL Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table MasterSettings Add OptionalHolidayType Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    // Groups the four workflow and approver tables under eTime_ExecuteNonQuery:
                    // the first CREATE that throws, for example because its table already exists,
                    // skips every later statement in the block, and the empty catch discards the
                    // error.
                    try
                    {
                        // EmployeeIds is Text(240) here; the SQL Server branch gives its
                        // counterpart varchar(500) and a WorkFlowName column.
                        query = "  create table EntriesWorkFlow(EntriesWorkFlowId AUTOINCREMENT Not Null Primary key, DepartmentId int,CompanyId int,Location Text(50),EntityType Text(50),EmployeeIds Text(240) )";
                        eTime_ExecuteNonQuery(query);

                        query = "create table EmployeeLeaveApprovers(EmployeeLeaveApproverId AUTOINCREMENT Not Null Primary key, EmployeeId int,LeaveTypeId int,FromDate DateTime,ToDate DateTime,IsApproved int,ManagerId int,LastModifiedDate DateTime,Remarks Text(240))";
                        eTime_ExecuteNonQuery(query);
                        query = "create table EmployeeODApprovers(EmployeeODApproverId AUTOINCREMENT Not Null Primary key, EmployeeId int,FromDate DateTime,ToDate DateTime,BeginTime Text(50),EndTime Text(50),IsApproved int,ManagerId int,LastModifiedDate DateTime,Remarks Text(240))";
                        eTime_ExecuteNonQuery(query);

                        query = "create table EmpAttRegularizeApprovers(EmployeeAttRegularizeId AUTOINCREMENT Not Null Primary key, EmployeeId int,LogDateTime DateTime,Direction Text(50),IsApproved int,ManagerId int,LastModifiedDate DateTime,Remarks Text(240))";
                        eTime_ExecuteNonQuery(query);

                        query = "alter table MasterSettings Add APIKey Varchar(50)";
                        eTime_ExecuteNonQueryWithTryCatch(query);
                    }
                    catch (Exception)
                    {

                    }

                    // The reason-code table and its seed rows share one try block, so the rows are
                    // inserted only right after a CREATE that did not throw. If the CREATE throws
                    // on a database that already has the table, all thirteen inserts are skipped
                    // and no duplicate codes are added.
                    try
                    {
                        query = "  create table Proll_ZeroPayDaysESIReasonCodes(Reason Text(200),ReasonCode int)";
                        eTime_ExecuteNonQuery(query);


                        // Seeds codes 0 to 12, one row per reason text. ReasonCode has no key or
                        // unique constraint, so codes stay unique only because these inserts run
                        // once.
                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Without Reason',0)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('On Leave',1)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Left Service',2)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Retired',3)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Out of Coverage',4)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Expired',5)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Non Implemented area',6)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Compliance by Immediate Employer',7)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Suspension of work',8)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Strike/Lockout',9)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Retrenchment',10)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('No Work',11)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Doesnt Belong To This Employer',12)";
                        eTime_ExecuteNonQuery(query);




                        // Comes after the seed inserts in the same block, so a failing insert also
                        // leaves this per-employee, per-PayrollMonth table uncreated.
                        query = "  create table Proll_EmployeesZeroPayDaysESIReason(EmployeesZeroPayDaysESIReasonId AUTOINCREMENT Not Null Primary key, EmployeeId int,PayrollMonth DateTime,ReasonCode int )";
                        eTime_ExecuteNonQuery(query);
                    }
                    catch (Exception)
                    {

                    }

                    // The leavetypes ALTER runs first in this block; if it throws, for example
                    // because ClubLeaveTypesId already exists, the SurchargeRates table and its
                    // rows are skipped as well.
                    try
                    {
                        query = "  alter table leavetypes Add ClubLeaveTypesId Text(50)";
                        eTime_ExecuteNonQuery(query);


                        query = "  create table SurchargeRates(SurchargeRateId AUTOINCREMENT Not Null Primary key,  EffectiveFrom DateTime,MinAmount float,MaxAmount float,SurchargeRate float)";
                        eTime_ExecuteNonQuery(query);

                        // Two bands that meet at 10000000: the first row has MinAmount 5000000,
                        // MaxAmount 10000000 and SurchargeRate 10; the second starts at that same
                        // 10000000, runs to 100000000 and has rate 15. These rows do not decide
                        // which band owns the shared bound.
                        query = "Insert into SurchargeRates (EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) values('2017-04-01',5000000,10000000,10)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into SurchargeRates (EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) values('2017-04-01',10000000,100000000,15)";
                        eTime_ExecuteNonQuery(query);
                    }
                    catch (Exception)
                    {

                    }

                    // Backfills a default payslip template only when the first row read has no
                    // PayslipName.
                    try
                    {
                        // TOP 1 with no ORDER BY checks whichever row the engine returns first; a
                        // null, empty or whitespace-only result passes the IsNullOrWhiteSpace
                        // test.
                        query = "select top 1 PayslipName from  PRoll_MasterCompany";
                        if (string.IsNullOrWhiteSpace(eTime_ExecuteScalarStr(query)))
                        {
                            // The UPDATE has no WHERE clause, so every PRoll_MasterCompany row
                            // gets payslip1.rdlc, including rows that already name another
                            // template.
                            query = "Update PRoll_MasterCompany set PayslipName='payslip1.rdlc'";
                            eTime_ExecuteNonQuery(query);

                        }
                    }
                    catch (Exception)
                    {

                    }



                    // Six statements in one block with the ShiftRoster ALTER first: if it throws,
                    // the company flag, the report columns, Categories.ShiftId and IsOpenComponent
                    // are all skipped in this call.
                    try
                    {
                        query = "alter table ShiftRoster Add ShiftIntervalDays int,ShiftInterval2ShiftId int,ShiftInterval1ShiftId int,ShiftInterval4ShiftId int,ShiftInterval3ShiftId int,ShiftInterval5ShiftId int,IntervalType Text(50)";
                        eTime_ExecuteNonQuery(query);

                        query = "alter table PRoll_MasterCompany Add IsShiftAllowanceApprovalRequired int";
                        eTime_ExecuteNonQuery(query);

                        // Must follow the ALTER above; it sets the new flag to 0 on every company
                        // row, so readers see 0 rather than null. If that ALTER throws because the
                        // column exists, this reset is skipped and stored values are kept.
                        query = "Update PRoll_MasterCompany set IsShiftAllowanceApprovalRequired =0";
                        eTime_ExecuteNonQuery(query);

                        query = "alter table ExcelAttendanceLogs_Report Add FileExtention Text(50),FieldSeprator Text(50)";
                        eTime_ExecuteNonQuery(query);

                        query = "alter table Categories Add ShiftId int";
                        eTime_ExecuteNonQuery(query);

                        query = "alter table PRoll_SalaryStructureHeads Add IsOpenComponent int";
                        eTime_ExecuteNonQuery(query);
                    }
                    catch (Exception)
                    {

                    }
                    // Adds SalaryHeadId to the table created earlier in this branch, so it has to
                    // stay after that CREATE.
                    query = "alter table Proll_LateEarlyDeductionEarning Add SalaryHeadId int";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table DataCollectorService Add DataCollectionDaysInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table Proll_SalaryHeads add IsAllowNegativeValue int";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table ParallelAttExportDetails Add EmpNameMappedField Text(50),DepartmentMappedField Text(50),EmpLocationMappedField Text(50),PunchRecordsMappedField Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(query);



                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {

                    // SQL Server adds ClubLeaveTypesId in its own call, outside the surcharge
                    // block, so here its outcome does not decide whether SurchargeRates is
                    // created.
                    query = "  alter table leavetypes Add ClubLeaveTypesId varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(query);


                    query = "alter table PRoll_SalaryHeads Add IsShowInNetEarningOnly bit";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table PRoll_EmployeeArrearAmount Add PayrollMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    // Decimal(10,2) keeps two decimal places and up to eight digits before the
                    // point, so a value such as 12.345 is stored as 12.35.
                    query = "alter table PRoll_EmployeeActualPresentDays Add TotalPaidLeaveTaken Decimal(10,2),TotalLateByMins int,TotalEarlyByMins int";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table PRoll_EmployeeActualPresentDays Add TotalNonPayDays Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    // IDENTITY(1,1) numbers rows from 1 upward in steps of 1; FormulaExpression is
                    // varchar(2000) here against Text(240) in Access.
                    query = "create table dbo.Proll_LateEarlyDeductionEarning(LateEarlyDeductionEarningId int IDENTITY(1,1), EmployeeId int, AttendanceDate DateTime,LateByMins int,EarlyByMins int,FormulaExpression varchar(2000),EvalutedValue Decimal(10,2))";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table MasterSettings Add WEBURL varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table MasterSettings Add OptionalHolidayType varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(query);



                    // Same pattern as Access: a CREATE that throws skips the thirteen seed inserts
                    // and the detail table created after them.
                    try
                    {
                        query = "  create table dbo.Proll_ZeroPayDaysESIReasonCodes(Reason varchar(200),ReasonCode int)";
                        eTime_ExecuteNonQuery(query);


                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Without Reason',0)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('On Leave',1)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Left Service',2)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Retired',3)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Out of Coverage',4)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Expired',5)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Non Implemented area',6)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Compliance by Immediate Employer',7)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Suspension of work',8)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Strike/Lockout',9)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Retrenchment',10)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('No Work',11)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into Proll_ZeroPayDaysESIReasonCodes(Reason,ReasonCode) values('Doesnt Belong To This Employer',12)";
                        eTime_ExecuteNonQuery(query);




                        query = "  create table dbo.Proll_EmployeesZeroPayDaysESIReason(EmployeesZeroPayDaysESIReasonId int IDENTITY(1,1), EmployeeId int,PayrollMonth DateTime,ReasonCode int )";
                        eTime_ExecuteNonQuery(query);
                    }
                    catch (Exception)
                    {

                    }

                    // Alters the four workflow tables in place to add WorkFlowName and widen
                    // columns, keeping any rows already in them. Each statement runs on its own,
                    // so a failure does not skip the others.
                    try
                    {
                        query = "alter table EntriesWorkFlow Add WorkFlowName varchar(50)";
                        eTime_ExecuteNonQueryWithTryCatch(query);
                        query = "alter table EntriesWorkFlow alter column Location varchar(3000)";
                        eTime_ExecuteNonQueryWithTryCatch(query);
                        query = "alter table EntriesWorkFlow alter column EmployeeIds varchar(500)";
                        eTime_ExecuteNonQueryWithTryCatch(query);
                        query = "alter table EmployeeLeaveApprovers alter column Remarks varchar(2000)";
                        eTime_ExecuteNonQueryWithTryCatch(query);
                        query = "alter table EmployeeODApprovers alter column Remarks varchar(2000)";
                        eTime_ExecuteNonQueryWithTryCatch(query);
                        query = "alter table EmpAttRegularizeApprovers alter column Remarks varchar(2000)";
                        eTime_ExecuteNonQueryWithTryCatch(query);
                    }
                    catch (Exception)
                    {
                    }
                    // Kept in its own block so creation is attempted for databases that lack these
                    // tables. If a table already exists, its create throws and the later creates in
                    // this block are skipped.
                    try
                    {
                        // On a database without these tables the ALTERs above have nothing to act
                        // on, and these CREATEs already carry WorkFlowName and the widened
                        // Location, EmployeeIds and Remarks sizes, so both paths end with the same
                        // columns.
                        query = "create table dbo.EntriesWorkFlow(EntriesWorkFlowId int IDENTITY(1,1),WorkFlowName varchar(50), DepartmentId int,CompanyId int,Location varchar(3000),EntityType varchar(50),EmployeeIds varchar(500) )";
                        eTime_ExecuteNonQuery(query);

                        query = "create table dbo.EmployeeLeaveApprovers(EmployeeLeaveApproverId int IDENTITY(1,1), EmployeeId int,LeaveTypeId int,FromDate DateTime,ToDate DateTime,IsApproved int,ManagerId int,LastModifiedDate DateTime,Remarks varchar(2000))";
                        eTime_ExecuteNonQuery(query);

                        query = "create table dbo.EmployeeODApprovers(EmployeeODApproverId int IDENTITY(1,1), EmployeeId int,FromDate DateTime,ToDate DateTime,BeginTime varchar(50),EndTime varchar(50),IsApproved int,ManagerId int,LastModifiedDate DateTime,Remarks varchar(2000))";
                        eTime_ExecuteNonQuery(query);

                        query = "create table dbo.EmpAttRegularizeApprovers(EmployeeAttRegularizeId int IDENTITY(1,1), EmployeeId int,LogDateTime DateTime,Direction varchar(50),IsApproved int,ManagerId int,LastModifiedDate DateTime,Remarks varchar(2000))";
                        eTime_ExecuteNonQuery(query);
                    }
                    catch (Exception)
                    {

                    }


                    try
                    {
                        // Decimal(12,2) allows ten digits before the point, enough for the
                        // nine-digit 100000000 bound seeded below.
                        query = "  create table dbo.SurchargeRates(SurchargeRateId int IDENTITY(1,1),  EffectiveFrom DateTime,MinAmount Decimal(12,2),MaxAmount Decimal(12,2),SurchargeRate Decimal(12,2))";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into SurchargeRates (EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) values('2017-04-01',5000000,10000000,10)";
                        eTime_ExecuteNonQuery(query);

                        query = "Insert into SurchargeRates (EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) values('2017-04-01',10000000,100000000,15)";
                        eTime_ExecuteNonQuery(query);
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        // Same backfill as in the Access branch: one empty PayslipName on the
                        // first row read sets the template on all rows.
                        query = "select top 1 PayslipName from  PRoll_MasterCompany";
                        if (string.IsNullOrWhiteSpace(eTime_ExecuteScalarStr(query)))
                        {
                            query = "Update PRoll_MasterCompany set PayslipName='payslip1.rdlc'";
                            eTime_ExecuteNonQuery(query);

                        }
                    }
                    catch (Exception)
                    {

                    }



                    // Here IsOpenComponent goes through eTime_ExecuteNonQueryWithTryCatch; the
                    // five statements before it still stop at the first exception in the block.
                    try
                    {
                        query = "alter table ShiftRoster Add ShiftIntervalDays int,ShiftInterval2ShiftId int,ShiftInterval1ShiftId int,ShiftInterval4ShiftId int,ShiftInterval3ShiftId int,ShiftInterval5ShiftId int,IntervalType varchar(50)";
                        eTime_ExecuteNonQuery(query);

                        query = "alter table PRoll_MasterCompany Add IsShiftAllowanceApprovalRequired int";
                        eTime_ExecuteNonQuery(query);

                        query = "Update PRoll_MasterCompany set IsShiftAllowanceApprovalRequired =0";
                        eTime_ExecuteNonQuery(query);

                        query = "alter table ExcelAttendanceLogs_Report Add FileExtention varchar(50),FieldSeprator varchar(50)";
                        eTime_ExecuteNonQuery(query);

                        query = "alter table Categories Add ShiftId int";
                        eTime_ExecuteNonQuery(query);

                        query = "alter table PRoll_SalaryStructureHeads Add IsOpenComponent int";
                        eTime_ExecuteNonQueryWithTryCatch(query);
                    }
                    catch (Exception)
                    {

                    }
                    // Kept after the CREATE of Proll_LateEarlyDeductionEarning above, which must
                    // exist before SalaryHeadId can be added.
                    query = "alter table Proll_LateEarlyDeductionEarning Add SalaryHeadId int";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table DataCollectorService Add DataCollectionDaysInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table Proll_SalaryHeads add IsAllowNegativeValue int";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table ParallelAttExportDetails Add EmpNameMappedField varchar(50),DepartmentMappedField varchar(50),EmpLocationMappedField varchar(50),PunchRecordsMappedField varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(query);







                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                    // Oracle wraps added columns in parentheses and uses NUMBER(10,0) for
                    // integers. This ALTER sits alone in its try block, so its failure cannot skip
                    // the ShiftRoster and workflow statements that follow.
                    try
                    {
                        query = "alter table CATEGORIES ADD (SHIFTID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(query);
                    }
                    catch (Exception)
                    {

                    }
                    // Order inside this block matters: if the SHIFTROSTER or
                    // EXCELATTENDANCELOGS_REPORT ALTER throws, ENTRIESWORKFLOW and its trigger are
                    // not created either.
                    try
                    {
                        query = "alter table SHIFTROSTER ADD (SHIFTINTERVALDAYS NUMBER(10,0),SHIFTINTERVAL2SHIFTID NUMBER(10,0),SHIFTINTERVAL1SHIFTID NUMBER(10,0),SHIFTINTERVAL4SHIFTID NUMBER(10,0),SHIFTINTERVAL3SHIFTID NUMBER(10,0),SHIFTINTERVAL5SHIFTID NUMBER(10,0),INTERVALTYPE VARCHAR2(50))";
                        eTime_ExecuteNonQuery(query);

                        query = "alter table EXCELATTENDANCELOGS_REPORT ADD (FILEEXTENTION VARCHAR2(50),FIELDSEPRATOR VARCHAR2(50))";
                        eTime_ExecuteNonQuery(query);

                        query = "  alter table LEAVETYPES ADD (CLUBLEAVETYPESID VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTryCatch(query);

                        // The table has no identity column; ENTRIESWORKFLOWID is filled by the
                        // trigger created next, which is reached only if this CREATE did not
                        // throw.
                        query = "create table ENTRIESWORKFLOW(ENTRIESWORKFLOWID NUMBER(10,0), DEPARTMENTID NUMBER(10,0),COMPANYID NUMBER(10,0),LOCATION VARCHAR2(3000),ENTITYTYPE VARCHAR2(50),EMPLOYEEIDS VARCHAR2(500) )";
                        eTime_ExecuteNonQuery(query);
                        // Before each insert that leaves ENTRIESWORKFLOWID null, the trigger takes
                        // MAX of the column plus one, with NVL turning an empty table into 0. The
                        // first row therefore gets 1, and a table whose largest id is 7 gives the
                        // next row 8. An insert that supplies its own id bypasses it. CREATE OR
                        // REPLACE lets the statement rerun without a duplicate-object error.
                        query = @"CREATE OR REPLACE TRIGGER  ""TGR_ENTRIESWORKFLOW""  BEFORE insert on ""ENTRIESWORKFLOW"" for each row  WHEN (new.ENTRIESWORKFLOWID IS NULL) begin SELECT (SELECT NVL(MAX(ENTRIESWORKFLOWID),0)+1  FROM ENTRIESWORKFLOW) INTO :new.ENTRIESWORKFLOWID FROM   dual; end;";
                        eTime_ExecuteNonQuery(query);

                    }
                    catch (Exception)
                    {

                    }
                    // The Oracle branch's remaining column additions, each in its own call, with
                    // upper-case table and column names and VARCHAR2 for text.
                    query = "alter table DATACOLLECTORSERVICE ADD (DATACOLLECTIONDAYSINTERVAL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table PARALLELATTEXPORTDETAILS ADD (EMPNAMEMAPPEDFIELD VARCHAR2(50),DEPARTMENTMAPPEDFIELD VARCHAR2(50),EMPLOCATIONMAPPEDFIELD VARCHAR2(50),PUNCHRECORDSMAPPEDFIELD VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table MASTERSETTINGS ADD (WEBURL VARCHAR2(240))";
                    eTime_ExecuteNonQueryWithTryCatch(query);

                    query = "alter table MASTERSETTINGS ADD (OPTIONALHOLIDAYTYPE VARCHAR2(240))";
                    eTime_ExecuteNonQueryWithTryCatch(query);
                }





                // Runs after whichever branch ran, including when DatabaseType matched none, and
                // sits outside any try block, so an exception here leaves the method before the
                // in-memory Version changes. Because the catches above are empty, the stored
                // version moves to 8.9 even when some upgrade statements were skipped.
                query = "Update MasterSettings set Version='Smart Office Suite 8.9'";
                eTime_ExecuteNonQuery(query);

                // Keeps the caller's object in step with the stored row, so its Version no longer
                // holds the 8.8 marker and the check at the top stops matching.
                objMasterDetail.Version = "Smart Office Suite 8.9";
            }

            // Returns an empty string on every path, whether or not an upgrade ran, so the result
            // carries no status.
            return "";
        }
    }
}
