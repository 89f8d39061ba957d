/*
 * Updates and validates employee records and answers small lookup queries against employee,
 * payroll-formula and master tables, building every SQL statement as a concatenated string. The
 * three helpers at the top shape values before they are spliced into SQL: one doubles quotes
 * inside text, one forces an integer, and one rewrites a date as year-month-day. In
 * UpdateEmployee, the record is trimmed first, then validateEmployee runs the duplicate checks and
 * the per-identifier validators, each gated by a master setting, then the prior row is read, and
 * finally the UPDATE and an audit entry are written. SegregateEmployeePF rewrites the PFNoDeptFile
 * column, and GetMaxPFNo reads that column right after calling it. Settings and grid readers are
 * built from the shared _tenantDbContext and objSessionSystemUser.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;
using System.Data.OleDb;
using MoreLinq;
using System.Xml.Serialization;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Web.Security;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Produces the text placed between single quotes in concatenated SQL.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            // Each quote is doubled, so O'Neil becomes O''Neil and the value stays inside its
            // literal; a null value becomes an empty string through Convert.ToString.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Forces an id that arrives as a string or object into a number before it is appended
        /// unquoted to a WHERE clause.
        /// </summary>
        private static long ToSqlInteger(object value)
        {
            // "42" gives 42, while "4a" or an empty string throws FormatException, so a
            // non-numeric id stops the query before it is built; a null object gives 0.
            return Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Normalises a caller's date text into the year-month-day form placed between # delimiters
        /// in the payroll queries.
        /// </summary>
        private static string ToSqlDate(string value)
        {
            // Parsing uses the invariant culture, so slash forms are read month first; any time
            // part is dropped, and text that cannot be parsed throws FormatException.
            return DateTime.Parse(value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Saves every editable column of one employee row, keyed by EmployeeId, and always returns
        /// an empty string; every failure surfaces as an exception. The method opens the connection
        /// itself and closes it only after the update and the audit entry have been written.
        /// </summary>
        public string  UpdateEmployee(Employee objEmployee)
        {
            // The connection opened here is released by CloseConnection at the end of this method.
            OpenConnection();
            // Identifiers and phone numbers are trimmed before validation, so the length checks
            // count only real characters; a ten-character value padded with spaces would otherwise
            // fail them.
            if(objEmployee.PANNo !=null)
            objEmployee.PANNo = objEmployee.PANNo.Trim();
            if (objEmployee.PFNo != null)
                objEmployee.PFNo = objEmployee.PFNo.Trim();
             if (objEmployee.ESINo != null)
                objEmployee.ESINo = objEmployee.ESINo.Trim();
            if (objEmployee.AadharCardNo != null)
                objEmployee.AadharCardNo = objEmployee.AadharCardNo.Trim();
            if (objEmployee.UANNo != null)
                objEmployee.UANNo = objEmployee.UANNo.Trim();
            if (objEmployee.UIDNo != null)
                objEmployee.UIDNo = objEmployee.UIDNo.Trim();
            if (objEmployee.OfficialMobile != null)
                objEmployee.OfficialMobile = objEmployee.OfficialMobile.Trim();
            if (objEmployee.OfficialPhone != null)
                objEmployee.OfficialPhone = objEmployee.OfficialPhone.Trim();
            if (objEmployee.ContactNo != null)
                objEmployee.ContactNo = objEmployee.ContactNo.Trim();
            // A missing last working day is replaced by the far-future sentinel. Without it,
            // Convert.ToDateTime(null) in the UPDATE would write DateTime.MinValue.
            if (objEmployee.LWD == null)
                objEmployee.LWD = Convert.ToDateTime("3000-01-01");

            // Any duplicate, blank or wrong-length value throws here, before anything is read or
            // written.
            validateEmployee(objEmployee);
               // The stored row is captured before the UPDATE so the audit entry can hold both the
               // old and the new values.
               Employee objEmployeeOldData = GetEmployeeDetails(objEmployee.EmployeeId);
            // Text fields pass through EscapeSqlLiteral, ids and flags are appended as they are,
            // and dates are formatted as yyyy-MM-dd. Booleans in quoted positions become the words
            // True or False, while the unquoted flags near the end are appended bare. IsConfirm is
            // converted to Int16, so it is written as 1 or 0. ExitInterviewDate and
            // ResignationSubmittedOn are read through .Value, so they must be set. The four
            // Convert.ToDateTime fields fall back to DateTime.MinValue when they are null.
            string strSQL = "UPDATE Employees SET    EmployeeName ='" + EscapeSqlLiteral(objEmployee.EmployeeName) + "', IsZeroLWF = '"+ objEmployee.IsZeroLWF +"' ,  EmployeeCode ='" + EscapeSqlLiteral(objEmployee.EmployeeCode) + "', StringCode ='" + EscapeSqlLiteral(objEmployee.StringCode) + "', NumericCode ='" + objEmployee.NumericCode + "', Gender ='" + EscapeSqlLiteral(objEmployee.Gender) + "',CompanyId ='" + objEmployee.CompanyId + "', DepartmentId ='" + objEmployee.DepartmentId + "', Designation ='" + EscapeSqlLiteral(objEmployee.Designation) + "', CategoryId ='" + objEmployee.CategoryId + "', MultiShiftGroupId ='" + objEmployee.MultiShiftGroupId + "', DOJ ='" + objEmployee.DOJ.ToString("yyyy-MM-dd") + "', DOR ='" + objEmployee.DOR.ToString("yyyy-MM-dd") + "', DOC ='" + objEmployee.DOC.ToString("yyyy-MM-dd") + "', EmployeeCodeInDevice ='" + EscapeSqlLiteral(objEmployee.EmployeeCodeInDevice) + "',EmployeeRFIDNumber ='" + EscapeSqlLiteral(objEmployee.EmployeeRFIDNumber) + "', EmployementType ='" + EscapeSqlLiteral(objEmployee.EmployementType) + "', Status ='" + EscapeSqlLiteral(objEmployee.Status) + "', EmployeeDevicePassword ='" + EscapeSqlLiteral(objEmployee.EmployeeDevicePassword) + "', EmployeeDeviceGroup ='" + EscapeSqlLiteral(objEmployee.EmployeeDeviceGroup) + "', FatherName ='" + EscapeSqlLiteral(objEmployee.FatherName) + "', MotherName ='" + EscapeSqlLiteral(objEmployee.MotherName) + "', ResidentialAddress ='" + EscapeSqlLiteral(objEmployee.ResidentialAddress) + "', PermanentAddress ='" + EscapeSqlLiteral(objEmployee.PermanentAddress) + "', ContactNo ='" + EscapeSqlLiteral(objEmployee.ContactNo) + "', Email ='" + EscapeSqlLiteral(objEmployee.Email) + "', DOB ='" + objEmployee.DOB.ToString("yyyy-MM-dd") + "', PlaceOfBirth ='" + EscapeSqlLiteral(objEmployee.PlaceOfBirth) + "', Nomenee1 ='" + EscapeSqlLiteral(objEmployee.Nomenee1) + "', Nomenee2 ='" + EscapeSqlLiteral(objEmployee.Nomenee2) + "', Remarks ='" + EscapeSqlLiteral(objEmployee.Remarks) + "', RecordStatus ='" + objEmployee.RecordStatus + "', Location ='" + objEmployee.Location + "', BLOODGROUP ='" + EscapeSqlLiteral(objEmployee.BLOODGROUP) + "', WorkPlace ='" + EscapeSqlLiteral(objEmployee.WorkPlace) + "', ExtensionNo ='" + EscapeSqlLiteral(objEmployee.ExtensionNo) + "', LoginName ='" + EscapeSqlLiteral(objEmployee.LoginName) + "', LoginPassword ='" + EscapeSqlLiteral(objEmployee.LoginPassword) + "', Grade ='" + EscapeSqlLiteral(objEmployee.Grade) + "', Team ='" + EscapeSqlLiteral(objEmployee.Team) + "', IsRecieveNotification ='" + objEmployee.IsRecieveNotification + "', HolidayGroup ='" + objEmployee.HolidayGroup + "', ShiftGroupId ='" + objEmployee.ShiftGroupId + "', LastModifiedBy ='" + EscapeSqlLiteral(objEmployee.LastModifiedBy) + "', ShiftRotationMasterId ='" + objEmployee.ShiftRotationMasterId + "', ReportTo ='" + EscapeSqlLiteral(objEmployee.ReportTo) + "', ShiftType ='" + EscapeSqlLiteral(objEmployee.ShiftType) + "', OfficialPhone ='" + EscapeSqlLiteral(objEmployee.OfficialPhone) + "', OfficialMobile ='" + EscapeSqlLiteral(objEmployee.OfficialMobile) + "', PersonaleMailID ='" + EscapeSqlLiteral(objEmployee.PersonaleMailID) + "', UIDNo ='" + EscapeSqlLiteral(objEmployee.UIDNo) + "', PANNo ='" + EscapeSqlLiteral(objEmployee.PANNo) + "', VoterIdNo ='" + EscapeSqlLiteral(objEmployee.VoterIdNo) + "', BankAccountNumber ='" + EscapeSqlLiteral(objEmployee.BankAccountNumber) + "', ModeOfPayment ='" + EscapeSqlLiteral(objEmployee.ModeOfPayment) + "', SalaryCalculateFrom ='" + objEmployee.SalaryCalculateFrom.ToString("yyyy-MM-dd") + "', ISESINo ='" + objEmployee.ISESINo + "', ESINo ='" + EscapeSqlLiteral(objEmployee.ESINo) + "', ESIDispensary ='" + EscapeSqlLiteral(objEmployee.ESIDispensary) + "', ISPFNo ='" + objEmployee.ISPFNo + "', PFNo ='" + EscapeSqlLiteral(objEmployee.PFNo) + "', PFNoDeptFile ='" + EscapeSqlLiteral(objEmployee.PFNoDeptFile) + "', IsRestrictPFcontri ='" + objEmployee.IsRestrictPFcontri + "', IsZeroPension ='" + objEmployee.IsZeroPension + "', IsZeroPT ='" + objEmployee.IsZeroPT + "', IsTDSNotApplicable ='" + objEmployee.IsTDSNotApplicable + "', WardCircle ='" + EscapeSqlLiteral(objEmployee.WardCircle) + "', SalaryStructureId ='" + objEmployee.SalaryStructureId + "',IsMetro='" + objEmployee.IsMetro + "',IsInternationalWorker='" + objEmployee.IsInternationalWorker + "',IsEmployerPFRestrict='" + objEmployee.IsEmployerPFRestrict + "',IsContractEmployee='" + objEmployee.IsContractEmployee + "',ISGratuity='" + objEmployee.ISGratuity + "',ResignationCode='" + EscapeSqlLiteral(objEmployee.ResignationCode) + "',ReasonForLeaving='" + EscapeSqlLiteral(objEmployee.ReasonForLeaving) + "',FinalSettlementSalaryHoldFrom='" + objEmployee.FinalSettlementSalaryHoldFrom.ToString("yyyy-MM-dd") + "',NoticePeriodDays='" + objEmployee.NoticePeriodDays + "',ShortFallInNotice='" + objEmployee.ShortFallInNotice + "',ExitInterviewRemarks='" + EscapeSqlLiteral(objEmployee.ExitInterviewRemarks) + "',ExitRemarks='" + EscapeSqlLiteral(objEmployee.ExitRemarks) + "',SpouseName='" + EscapeSqlLiteral(objEmployee.SpouseName) + "',ExitInterviewDate='" + objEmployee.ExitInterviewDate.Value.ToString("yyyy-MM-dd") + "',ResignationSubmittedOn='" + objEmployee.ResignationSubmittedOn.Value.ToString("yyyy-MM-dd") + "',TentativeLeavingDate='" + Convert.ToDateTime(objEmployee.TentativeLeavingDate).ToString("yyyy-MM-dd") + "',DateOfJoiningPF='" + Convert.ToDateTime(objEmployee.DateOfJoiningPF).ToString("yyyy-MM-dd") + "',LWD='"+ Convert.ToDateTime(objEmployee.LWD).ToString("yyyy-MM-dd") + "',DateOfExitPF='"+ Convert.ToDateTime(objEmployee.DateOfExitPF).ToString("yyyy-MM-dd") + "',FinancialInstitutionId='" + objEmployee.FinancialInstitutionId + "',DrivingLicenseNo='" + EscapeSqlLiteral(objEmployee.DrivingLicenseNo) + "',AadharCardNo='" + EscapeSqlLiteral(objEmployee.AadharCardNo) + "',RationCardNo='" + EscapeSqlLiteral(objEmployee.RationCardNo) + "',PassportNo='" + EscapeSqlLiteral(objEmployee.PassportNo) + "',ModeOfSalaryCalculation='" + EscapeSqlLiteral(objEmployee.ModeOfSalaryCalculation) + "',UANNo='" + EscapeSqlLiteral(objEmployee.UANNo) + "' ,  AccountHolder = '" + EscapeSqlLiteral(objEmployee.AccountHolder) + "' ,IFSCCode = '" + EscapeSqlLiteral(objEmployee.IFSCCode) + "',IsExcludePayroll='" + objEmployee.IsExcludePayroll + "',IsOldEmployee='" + objEmployee.IsOldEmployee + "',IsOverridePFSetting='" + objEmployee.IsOverridePFSetting + "',BasicRateDaily='" + objEmployee.BasicRateDaily + "',DailyWage1='" + objEmployee.DailyWage1 + "',DailyWage2='" + objEmployee.DailyWage2 + "',DailyWage3='" + objEmployee.DailyWage3 + "',DailyWage4='" + objEmployee.DailyWage4 + "',DailyWage5='" + objEmployee.DailyWage5 + "',DailyWage6='" + objEmployee.DailyWage6 + "',NameAsPerAadhar='" + EscapeSqlLiteral(objEmployee.NameAsPerAadhar) + "',IsDoNotGeneratePayslip=" + objEmployee.IsDoNotGeneratePayslip + ",IsIncludeInForm24Q=" + objEmployee.IsIncludeInForm24Q + ",ApplicableFinancialYearSetting=" + objEmployee.ApplicableFinancialYearSetting + ",ExpensePolicyId=" + objEmployee.ExpensePolicyId + ",AdvancePolicyId=" + objEmployee.AdvancePolicyId + ",IsConfirm=" + Convert.ToInt16(objEmployee.IsConfirm)+ "   WHERE  EmployeeId =" + objEmployee.EmployeeId;

            SmartOfficePayroll_ExecuteNonQuery(strSQL);
            // The audit call receives the new object, the old object, the name, the code and the
            // exact SQL text. EmployeeName and EmployeeCode must be non-null here, because
            // ToString is called on them.
            objAuditLogManagement.AddAuditLogEntry(objEmployee, objEmployeeOldData, objEmployee.EmployeeName.ToString(), objEmployee.EmployeeCode.ToString(), strSQL);

            CloseConnection();
            return "";
        }



        /// <summary>
        /// Does nothing unless the master setting IsValidatePANNo is on. When it is on, a blank
        /// PAN, a length other than 10, or a PAN held by another active employee each throws, and
        /// the message names an employee code.
        /// </summary>
        public void ValidatePANNO(string PANNo, string EmployeeId, string EmployeeCode)
        {
            SettingManagement _objSetting = new SettingManagement(_tenantDbContext, objSessionSystemUser);
            bool IsValidatePANNo = _objSetting.GetSettingsScalerBoolTryCatch("mastersettings", "IsValidatePANNo");
            if (IsValidatePANNo)

            {
                // With validation enabled a blank PAN is rejected in the else branch below; other
                // identifier validators, such as the UAN one, let blanks pass.
                if (!string.IsNullOrWhiteSpace(PANNo))
                {
                    if (PANNo.Length != 10)
                        throw new Exception("PANNo should be 10 digit for EmployeeCode - "+ EmployeeCode);
                    // The row being edited is excluded through EmployeeId<>, so saving an employee
                    // with an unchanged PAN does not match itself. Only rows with RecordStatus=1
                    // are compared. EmployeeId must parse as an integer, or ToSqlInteger throws.
                    string strPANNo = "SELECT EmployeeCode from Employees where PANNo='" + EscapeSqlLiteral(PANNo) + "' and EmployeeId<>" + ToSqlInteger(EmployeeId) + " and RecordStatus=1";
                    string getstrPANNocount = SmartOfficePayroll_ExecuteScalarString(strPANNo);

                    // The scalar is the EmployeeCode of the first matching row. An empty result,
                    // or a code that reads "0", counts as no duplicate.
                    if (!string.IsNullOrWhiteSpace(getstrPANNocount) && getstrPANNocount != "0")
                    {
                        throw new Exception("PANNo is already exists for EmployeeCode - "+ getstrPANNocount);
                    }
                }
                else
                    throw new Exception("PANNo cannot be blank for EmployeeCode - "+ EmployeeCode);

            }

        }

        /// <summary>
        /// Does nothing unless IsValidateUANNo is on. When it is on, a non-blank UAN must be 12
        /// characters and unused by other active employees, while a blank UAN is accepted without
        /// any check.
        /// </summary>
        public void ValidateUANNo(string UANNo, string EmployeeId, string EmployeeCode)
        {
            SettingManagement _objSetting = new SettingManagement(_tenantDbContext, objSessionSystemUser);
            bool IsValidateUANNo = _objSetting.GetSettingsScalerBoolTryCatch("mastersettings", "IsValidateUANNo");
            if (IsValidateUANNo)
            {
                if (!string.IsNullOrWhiteSpace(UANNo))
                {
                    if (UANNo.Length != 12)
                        throw new Exception("UANNo should be 12 digit for EmployeeCode - " + EmployeeCode);
                    // Same self-excluding, active-only duplicate lookup as the PAN check,
                    // returning the other holder's EmployeeCode.
                    string strUANNo = "SELECT EmployeeCode from Employees where UANNo='" + EscapeSqlLiteral(UANNo) + "' and EmployeeId<>" + ToSqlInteger(EmployeeId)+ " and RecordStatus=1";
                    string getstrUANNocount = SmartOfficePayroll_ExecuteScalarString(strUANNo);

                    // A returned code is placed in the message, so the user sees which employee
                    // already holds the number.
                    if (!string.IsNullOrWhiteSpace(getstrUANNocount) && getstrUANNocount != "0")
                    {
                        throw new Exception("UANNo is already exists for EmployeeCode - " + getstrUANNocount);
                    }
                }
            }

        }

        /// <summary>
        /// Does nothing unless IsValidateUIDNo is on. When it is on, the UID may not be blank, must
        /// be 12 characters, and must not belong to another active employee.
        /// </summary>
        public void ValidateUIDNo(string UIDNo, string EmployeeId, string EmployeeCode)
        {
            SettingManagement _objSetting = new SettingManagement(_tenantDbContext, objSessionSystemUser);
            bool IsValidateUIDNo = _objSetting.GetSettingsScalerBoolTryCatch("mastersettings", "IsValidateUIDNo");
            if (IsValidateUIDNo)
            {
                if (!string.IsNullOrWhiteSpace(UIDNo))
                {
                    if (UIDNo.Length != 12)
                        throw new Exception("UIDNo should be 12 digit for EmployeeCode - " + EmployeeCode);
                    // The current employee is excluded by id, and only rows with RecordStatus=1
                    // are searched.
                    string strUIDNo = "SELECT EmployeeCode from Employees where UIDNo='" + EscapeSqlLiteral(UIDNo) + "' and EmployeeId<>" + ToSqlInteger(EmployeeId) + " and RecordStatus=1";
                    string getstrUIDNocount = SmartOfficePayroll_ExecuteScalarString(strUIDNo);

                    if (!string.IsNullOrWhiteSpace(getstrUIDNocount) && getstrUIDNocount != "0")
                    {
                        throw new Exception("UIDNo is already exists for EmployeeCode - " + getstrUIDNocount);
                    }
                }
                else
                    throw new Exception("UIDNo cannot be blank for EmployeeCode - " + EmployeeCode);

            }

        }

        /// <summary>
        /// Does nothing unless the IsValidatePFNO setting is on. Only uniqueness is checked here:
        /// there is no length rule, and a blank PF number is accepted.
        /// </summary>
        public void ValidatePFNo(string PFNo, string EmployeeId, string EmployeeCode)
        {
            SettingManagement _objSetting = new SettingManagement(_tenantDbContext, objSessionSystemUser);
            bool IsValidatePFNo = _objSetting.GetSettingsScalerBoolTryCatch("mastersettings", "IsValidatePFNO");
            if (IsValidatePFNo)
            {
                if (!string.IsNullOrWhiteSpace(PFNo))
                {
                    // Looks for another active employee with the same PF number, excluding this
                    // one by id.
                    string strPFNo = "SELECT EmployeeCode from Employees where PFNo='" + EscapeSqlLiteral(PFNo) + "' and EmployeeId<>" + ToSqlInteger(EmployeeId) + " and RecordStatus=1";
                    string getstrPFNocount = SmartOfficePayroll_ExecuteScalarString(strPFNo);

                    if (!string.IsNullOrWhiteSpace(getstrPFNocount) && getstrPFNocount != "0")
                    {
                        throw new Exception("PFNo is already exists for EmployeeCode - " + getstrPFNocount);
                    }
                }
            }
        }

        /// <summary>
        /// Gated by the setting key read on the next lines. A non-blank ESI number must be exactly
        /// 10 characters and unused by other active employees, while a blank one is accepted.
        /// </summary>
        public void ValidateESINo(string ESINo, string EmployeeId, string EmployeeCode)
        {
            SettingManagement _objSetting = new SettingManagement(_tenantDbContext, objSessionSystemUser);
            bool IsValidatePFNo = _objSetting.GetSettingsScalerBoolTryCatch("mastersettings", "IsValidatePFNO");
            if (IsValidatePFNo)
            {
                if (!string.IsNullOrWhiteSpace(ESINo))
                {
                    if (ESINo.Length != 10)
                        throw new Exception("ESINo should be 10 digit for EmployeeCode - " + EmployeeCode);
                    // Self-excluding, active-only duplicate lookup, as in the other validators.
                    string strESINo = "SELECT EmployeeCode from Employees where ESINo='" + EscapeSqlLiteral(ESINo) + "' and EmployeeId<>" + ToSqlInteger(EmployeeId) + " and RecordStatus=1";
                    string getstrESINocount = SmartOfficePayroll_ExecuteScalarString(strESINo);

                    if (!string.IsNullOrWhiteSpace(getstrESINocount) && getstrESINocount != "0")
                    {
                        throw new Exception("ESINo is already exists for EmployeeCode - " + getstrESINocount);
                    }
                }
            }
        }

        /// <summary>
        /// Runs every save-time check in a fixed order and throws at the first failure, so only one
        /// message reaches the user. The order is employee code, device code, the five
        /// setting-gated identifier validators, the unconditional length checks, and the salary
        /// start date.
        /// </summary>
        public void validateEmployee(Employee objEmployee)
        {

            string strSQL = "";

            int rows = 0;
            if (!string.IsNullOrWhiteSpace(objEmployee.EmployeeCode))
            {
                // EmployeeId is appended without ToSqlInteger because it comes from the typed
                // Employee object. A new record compares against its own id the same way.
                strSQL = "SELECT Count(*) from Employees where EmployeeCode='" + EscapeSqlLiteral(objEmployee.EmployeeCode) + "' and EmployeeId<>" + objEmployee.EmployeeId+ " and RecordStatus=1";

                // The count is narrowed to Int16; any count above zero means another active
                // employee already uses the code.
                rows = Convert.ToInt16(SmartOfficePayroll_ExecuteScalarInt(strSQL));
                if (rows > 0)
                {
                    throw new Exception("EmployeeCode is already exists");
                }
            }

            // The device code is only checked for duplicates when it is filled in, so several
            // employees may leave it blank.
            if (!string.IsNullOrWhiteSpace(objEmployee.EmployeeCodeInDevice))
            {
                strSQL = "SELECT Count(*) from Employees where EmployeeCodeInDevice='" + EscapeSqlLiteral(objEmployee.EmployeeCodeInDevice) + "' and EmployeeId<>" + objEmployee.EmployeeId + " and RecordStatus=1";

                rows = Convert.ToInt16(SmartOfficePayroll_ExecuteScalarInt(strSQL));
                if (rows > 0)
                {
                    throw new Exception("EmployeeCodeInDevice is already exists");

                }
            }


            // The five validators take the id as a string, which ToSqlInteger parses back inside
            // each of them.
            ValidatePFNo(objEmployee.PFNo, Convert.ToString(objEmployee.EmployeeId), objEmployee.EmployeeCode);
            ValidateESINo(objEmployee.ESINo, Convert.ToString(objEmployee.EmployeeId), objEmployee.EmployeeCode);
            ValidateUANNo(objEmployee.UANNo, Convert.ToString(objEmployee.EmployeeId), objEmployee.EmployeeCode);
            ValidatePANNO(objEmployee.PANNo, Convert.ToString(objEmployee.EmployeeId), objEmployee.EmployeeCode);
            ValidateUIDNo(objEmployee.UIDNo, Convert.ToString(objEmployee.EmployeeId), objEmployee.EmployeeCode);
            // The length checks from here on run whatever the master settings say. A non-blank PAN
            // must still be 10 characters, contact number 10, UAN and UID 12, and ESI 10, even
            // when the gated validators above were switched off.
            if (!string.IsNullOrWhiteSpace(objEmployee.PANNo))
            {
                if (objEmployee.PANNo.Length != 10)

                    throw new Exception("please Enter Valid PAN No.");
            }
            if (!string.IsNullOrWhiteSpace(objEmployee.ContactNo))
            {
                if (objEmployee.ContactNo.Length != 10)
                    throw new Exception("please Enter Valid Mobile No.");
            }
            if (!string.IsNullOrWhiteSpace(objEmployee.UANNo))
            {
                if (objEmployee.UANNo.Length != 12)
                    throw new Exception("please Enter Valid UANNumber.");
            }
            if (!string.IsNullOrWhiteSpace(objEmployee.UIDNo))
            {
                if (objEmployee.UIDNo.Length != 12)
                    throw new Exception("please Enter Valid AadharNumber.");
            }

            if (!string.IsNullOrWhiteSpace(objEmployee.ESINo))
            {
                if (objEmployee.ESINo.Length != 10)
                    throw new Exception("please Enter Valid ESINo.");
            }
            // A SalaryCalculateFrom equal to the 1900 sentinel counts as not entered. It is
            // rejected unless the employee is excluded from payroll.
            if (objEmployee.SalaryCalculateFrom == Convert.ToDateTime("1900-01-01"))
            {
                if (!objEmployee.IsExcludePayroll)
                    throw new Exception("please Enter Valid SalaryCalculateFrom");
            }
           

        }



        /// <summary>
        /// Returns one more than the highest numeric PFNoDeptFile across all employee rows, with
        /// inactive rows included. For stored values 12 and 40 it returns 41, and when no value
        /// passes CommonFunction.IsValidNumeric it returns 1.
        /// </summary>
        public int GetMaxPFNo()
        {
            // Refreshes PFNoDeptFile from each active employee's PFNo first, so the maximum is
            // computed from freshly derived values.
            SegregateEmployeePF();
            string strSQL = "Select PFNoDeptFile from Employees";
            DataTable objDT = new DataTable();
            SmartOfficePayroll_FillDataTable(strSQL, "", objDT, "");

            List<int> MaxPFNo = new List<int>();

            foreach (DataRow objEmployeeRow in objDT.Rows)
            {
                // Non-numeric entries are skipped instead of failing the Convert.ToInt32 that
                // follows.
                if (CommonFunction.IsValidNumeric(objEmployeeRow["PFNoDeptFile"].ToString()))
                    MaxPFNo.Add(Convert.ToInt32(objEmployeeRow["PFNoDeptFile"]));

            }
            int PFNo = 0;
            if (MaxPFNo.Count() > 0)
                PFNo = MaxPFNo.Max();

            PFNo = PFNo + 1;
            return PFNo;



        }

        /// <summary>
        /// Returns the BasicRateDaily stored on the employee row; the id must parse as an integer.
        /// </summary>
        public decimal GetEmployeeBasicSalary(string EmployeeId)
        {
            string strsql = "Select BasicRateDaily from Employees where EmployeeId=" + ToSqlInteger(EmployeeId);
            return SmartOfficePayroll_ExecuteScalarDecimal(strsql);
        }

        /// <summary>
        /// Finds a formula whose expression mentions a PF or ESI component and reports whether the
        /// given salary structure calculates that formula during payroll processing. The patterns
        /// are tried in order, EmployerPF, EmployeePF, EmployerESIC and then ESI, and the search
        /// stops at the first pattern that yields a non-zero FormulaId. Only that one formula is
        /// then tested against the structure, so later patterns are not consulted even when the
        /// structure lacks the first match.
        /// </summary>
        public bool IsEmployerPFESIExistsInCalculateWhilePayrollProcess(string SalaryStructureId)
        {
            int intFormumlaId = 0;

            string strsql = "select FormulaId from PRoll_Formula where Expression like '%Component{EmployerPF}%'";
            intFormumlaId = SmartOfficePayroll_ExecuteScalarInt(strsql);
            if (intFormumlaId == 0)
            {
                strsql = "select FormulaId from PRoll_Formula where Expression like '%Component{EmployeePF}%'";
                intFormumlaId = SmartOfficePayroll_ExecuteScalarInt(strsql);

                if (intFormumlaId == 0)
                {
                    strsql = "select FormulaId from PRoll_Formula where Expression like '%Component{EmployerESIC}%'";
                    intFormumlaId = SmartOfficePayroll_ExecuteScalarInt(strsql);

                    if (intFormumlaId == 0)
                    {
                        strsql = "select FormulaId from PRoll_Formula where Expression like '%Component{ESI}%'";
                        intFormumlaId = SmartOfficePayroll_ExecuteScalarInt(strsql);
                    }
                }
            }

            // A FormulaId of zero means no pattern matched, so there is nothing to check in the
            // structure.
            if (intFormumlaId == 0)
                return false;
            else
            {
                // IsCalOnPayrollProcess=1 limits the match to heads flagged to calculate during
                // the payroll run; the result is true when a row comes back.
                strsql = "Select 1 from PRoll_SalaryStructureHeads where SalaryStructureId=" + ToSqlInteger(SalaryStructureId) + " and FormulaId=" + intFormumlaId + " and IsCalOnPayrollProcess=1";

                return SmartOfficePayroll_ExecuteScalarBool(strsql);
            }

        }

        /// <summary>
        /// Same check as the PF/ESI one, but with the single {PTGross} pattern. Only the FormulaId
        /// returned by the scalar is tested against the structure.
        /// </summary>
        public bool IsPTGrossInCalculateWhilePayrollProcess(string SalaryStructureId)
        {
            int intFormumlaId = 0;

            string strsql = "select FormulaId from PRoll_Formula where Expression like '%{PTGross}%'";
            intFormumlaId = SmartOfficePayroll_ExecuteScalarInt(strsql);


            if (intFormumlaId == 0)
                return false;
            else
            {
                strsql = "Select 1 from PRoll_SalaryStructureHeads where SalaryStructureId=" + ToSqlInteger(SalaryStructureId) + " and FormulaId=" + intFormumlaId + " and IsCalOnPayrollProcess=1";

                return SmartOfficePayroll_ExecuteScalarBool(strsql);
            }



        }

        /// <summary>
        /// Unlike the two methods above, every formula mentioning {Arrear} is examined, and the
        /// method returns true as soon as one of them is a process-time head of the given
        /// structure. No matching formula, or no flagged head, gives false.
        /// </summary>
        public bool IsArrearExistsInCalculateWhilePayrollProcess(string SalaryStructureId)
        {
            string strsql = "select FormulaId from PRoll_Formula where Expression like '%{Arrear}%'";
            DataTable dtformula= SmartOfficePayroll_ReturnDataTable(strsql);

            foreach (DataRow dr in dtformula.Rows)
            {
                // FormulaId is taken from the row's text and appended unquoted.
                strsql = "Select 1 from PRoll_SalaryStructureHeads where SalaryStructureId=" + ToSqlInteger(SalaryStructureId) + " and FormulaId=" + dr["FormulaId"].ToString() + " and IsCalOnPayrollProcess=1";
                bool IsCalOnPayrollProcess = SmartOfficePayroll_ExecuteScalarBool(strsql);
                if (IsCalOnPayrollProcess)
                    return true;
            }


            return false;

        }

        /// <summary>
        /// The flag selects the column: old employees read OldEmployeeBasisRate, and new ones read
        /// NewEmployeeBasicRate from the department's rate row.
        /// </summary>
        public decimal GetEmployeeBasicSalaryByDepartment(string DepartmentId, bool IsOldEmployee)
        {
            string strsql = "";
            if (IsOldEmployee)
                strsql = "Select OldEmployeeBasisRate from DepartmentWiseBasicRate where DepartmentId=" + ToSqlInteger(DepartmentId);
            else
                strsql = "Select NewEmployeeBasicRate from DepartmentWiseBasicRate where DepartmentId=" + ToSqlInteger(DepartmentId);

            return SmartOfficePayroll_ExecuteScalarDecimal(strsql);
        }

        /// <summary>
        /// Each lookup below parses its string id with ToSqlInteger, so a non-numeric id throws
        /// before the query runs.
        /// </summary>
        public string GetEmployeeCodeById(string EmployeeId)
        {
            string strsql = "Select EmployeeCode from Employees where EmployeeId=" + ToSqlInteger(EmployeeId);
            return SmartOfficePayroll_ExecuteScalarString(strsql);
        }

        public string GetEmployeeCodeWithNameById(string EmployeeId)
        {
            // Code and name come back as one string joined by '$'.
            string strsql = "Select EmployeeCode+'$'+EmployeeName from Employees where EmployeeId=" + ToSqlInteger(EmployeeId);
            return SmartOfficePayroll_ExecuteScalarString(strsql);
        }

        public string GetDepartmentIdById(string EmployeeId)
        {
            string strsql = "Select DepartmentId from Employees where EmployeeId=" + ToSqlInteger(EmployeeId);
            return SmartOfficePayroll_ExecuteScalarString(strsql);
        }

        /// <summary>
        /// Returns the employee's theoretical fixed deduction and fixed earning rows for one
        /// payroll month in a single table with identical columns. The month is matched exactly
        /// against SalaryMonthYear through #...# date literals, the form Access SQL uses.
        /// </summary>
        public DataTable GetTheoriticalEarning(string EmployeeId, string PayrollMonth)
        {

            string strsql = "select EmployeeId,SalaryMonthYear,SalaryHeadAmount,SalaryHeadName,proll_salaryheads.SalaryHeadId from PRoll_EmployeeTheoriticalFixedDeductionRates inner join proll_salaryheads on PRoll_EmployeeTheoriticalFixedDeductionRates.salaryheadid=proll_salaryheads.salaryheadid where EmployeeId=" + ToSqlInteger(EmployeeId) + " and SalaryMonthYear=#" + ToSqlDate(PayrollMonth) + "#";
            DataTable dt1 = SmartOfficePayroll_FillDataTable(strsql);

            strsql = "select EmployeeId,SalaryMonthYear,SalaryHeadAmount,SalaryHeadName,proll_salaryheads.SalaryHeadId from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join proll_salaryheads on PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.salaryheadid=proll_salaryheads.salaryheadid where EmployeeId=" + ToSqlInteger(EmployeeId) + " and SalaryMonthYear=#" + ToSqlDate(PayrollMonth) + "#";
            DataTable dt2 = SmartOfficePayroll_FillDataTable(strsql);

            // The deduction rows are merged into the earnings table, which is the one returned.
            dt2.Merge(dt1);
            return dt2;



        }

        /// <summary>
        /// Returns theoretical earning rows for the month, joined with the salary-structure head
        /// settings of the given structure through SalaryHeadId. Each row carries its PF, ESIC, PT
        /// and voluntary-PF dependency flags, percentages, calculation type and formula. Heads
        /// absent from the structure drop out of the inner join.
        /// </summary>
        public DataTable GetTheoriticalEarningBySalaryStructure(string EmployeeId, string PayrollMonth,int SalaryStructureId)
        {
            string strsql = @"SELECT PRoll_SalaryStructureHeads.SalaryHeadId,SalaryHeadName, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId, PRoll_SalaryHeads.SalaryHeadName as SalaryHeadName, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadAmount, PRoll_SalaryStructureHeads.PFPercentage, PRoll_SalaryStructureHeads.IsPFDependOn, PRoll_SalaryStructureHeads.IsESICDependOn,PRoll_SalaryStructureHeads.IsVolPFDependOn, PRoll_SalaryStructureHeads.ESICPercentage, PRoll_SalaryStructureHeads.IsPTDependOn, PRoll_SalaryStructureHeads.CalcType, PRoll_SalaryStructureHeads.FormulaId, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryMonthYear,TDSExemptionReferenceId FROM PRoll_SalaryHeads INNER JOIN (PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails INNER JOIN PRoll_SalaryStructureHeads ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId) ON PRoll_SalaryHeads.SalaryHeadId = PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId " +
                " where EmployeeId = " + ToSqlInteger(EmployeeId) + " and SalaryMonthYear =  #" + ToSqlDate(PayrollMonth) + "#" +
                " and SalaryStructureId=" + SalaryStructureId.ToString();
            return SmartOfficePayroll_FillDataTable(strsql);
        }
        /// <summary>
        /// The lookups below each return a single name or code column, found by the parsed integer
        /// id.
        /// </summary>
        public string GetDesignationById(string DesignationId)
        {
            string strsql = "Select DesignationCode from Designations where DesignationId=" + ToSqlInteger(DesignationId);
            return SmartOfficePayroll_ExecuteScalarString(strsql);
        }

        public string GetLocationById(string Location)
        {
            string strsql = "Select LocationName from Locations where LocationId=" + ToSqlInteger(Location);
            return SmartOfficePayroll_ExecuteScalarString(strsql);
        }

        public string GetEmploymentTypeById(string EmploymentTypeId)
        {
            string strsql = "Select EmploymentTypeName from EmploymentType where EmploymentTypeId=" + ToSqlInteger(EmploymentTypeId);
            return SmartOfficePayroll_ExecuteScalarString(strsql);
        }

        public string GetGradeById(string GradeId)
        {
            string strsql = "Select GradeName from Grade where GradeId=" + ToSqlInteger(GradeId);
            return SmartOfficePayroll_ExecuteScalarString(strsql);
        }

        public string GetTeamById(string TeamId)
        {
            string strsql = "Select TeamName from Team where TeamId=" + ToSqlInteger(TeamId);
            return SmartOfficePayroll_ExecuteScalarString(strsql);
        }



        /// <summary>
        /// Reads the IsOldEmployee flag that also selects the department basic-rate column above.
        /// </summary>
        public Boolean IsOldEmployee(string EmployeeId)
        {
            string strsql = "Select IsOldEmployee from Employees where EmployeeId=" + ToSqlInteger(EmployeeId);
            return SmartOfficePayroll_ExecuteScalarBool(strsql);
        }

        /// <summary>
        /// For each active employee, stores the last segment of PFNo in PFNoDeptFile, which
        /// GetMaxPFNo then reads. Rows are read through DataGridDAL and written back one at a time.
        /// </summary>
        public void SegregateEmployeePF()
        {
            string strSQL = "Select EmployeeId,PFNo from Employees where RecordStatus=1";

            eTimeMate_Library.Data_Access_Layler.DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            DataTable objDT = new DataTable();
            objDataGridDAL.getDataGridRecordsWithSQL(strSQL, ref objDT);

            // Each row has its own try/catch that discards errors, so one failing row leaves its
            // PFNoDeptFile unchanged and the loop moves on.
            foreach (DataRow objEmployeeRow in objDT.Rows)
            {
                try
                {
                    string strPFNo = objEmployeeRow["PFNo"].ToString();
                    string EmployeeId = objEmployeeRow["EmployeeId"].ToString();
                    string pfNoDeptFile = "";
                    if (!string.IsNullOrWhiteSpace(strPFNo))
                    {
                        // The separators are tried in a fixed order: backslash, then slash, then
                        // hyphen. The first one present decides the split. For example, AB\CD/123
                        // splits on the backslash to give CD/123, AB-CD-00123 gives 00123, and a
                        // number with no separator is kept whole.
                        string[] ptmp = strPFNo.Split('\\');
                        string[] ptmp1 = strPFNo.Split('-');
                        string[] ptmp2 = strPFNo.Split('/');
                        if (ptmp.Length > 1)
                            pfNoDeptFile = ptmp[ptmp.Length - 1];
                        else if (ptmp2.Length > 1)
                            pfNoDeptFile = ptmp2[ptmp2.Length - 1];
                        else if (ptmp1.Length > 1)
                            pfNoDeptFile = ptmp1[ptmp1.Length - 1];
                        else
                            pfNoDeptFile = strPFNo;
                    }

                    // A blank PF number, or one ending in a separator so its last segment is
                    // empty, is stored as "0".
                    if (string.IsNullOrWhiteSpace(pfNoDeptFile))
                        pfNoDeptFile = "0";

                    // EmployeeId is appended from the row's text without ToSqlInteger.
                    string strsql = "Update Employees set  PFNoDeptFile='" + EscapeSqlLiteral(pfNoDeptFile) + "' where EmployeeId=" + EmployeeId;
                    SmartOfficePayroll_ExecuteNonQuery(strsql);
                }
                catch (Exception)
                {

                }

            }
        }



        /// <summary>
        /// Same '$'-joined code and name as GetEmployeeCodeWithNameById, but it accepts any id
        /// object and passes AccountName on to the scalar executor.
        /// </summary>
        public string GetEmployeeCodeEmployeeName(object EmployeeId, string AccountName = "")
        {
            string strSQL ="Select EmployeeCode+'$'+EmployeeName From Employees where EmployeeId="+ ToSqlInteger(EmployeeId).ToString();
            return SmartOfficePayroll_ExecuteScalarString(strSQL,AccountName);
        }


        /// <summary>
        /// Returns a new Employee with only name, code, designation name, department short name and
        /// salary structure name filled in. Because departments and designations are inner-joined,
        /// an employee lacking either gets back an Employee with default values. A missing salary
        /// structure gives an empty name through isnull.
        /// </summary>
        public Employee GetEmployeeDetailsByEmployeeId(object EmployeeId, string AccountName = "")
        {
            OpenConnection();
            DataSet ds = new DataSet();
            Employee objEmployee = new Employee();
           

            // The id is forced to an integer before being formatted into the query.
            string strEmpCode = string.Format(" SELECT e.EmployeeCode, e.EmployeeName, d.DesignationsName AS Designation, dep.DepartmentSName AS Department,isnull(SalaryStructureName,'') as SalaryStructureName FROM Employees e INNER JOIN Departments dep ON e.DepartmentId = dep.DepartmentId INNER JOIN Designations d ON e.Designation = d.DesignationId left join PRoll_SalaryStructure on e.SalaryStructureId=PRoll_SalaryStructure.SalaryStructureId WHERE e.EmployeeId ={0} ", ToSqlInteger(EmployeeId));
            SmartOfficePayroll_FillDataset(strEmpCode, "", ds, AccountName);
            // Only the first row is read; when there are no rows the fields keep their defaults.
            if (ds.Tables[0].Rows.Count > 0)
            {
                objEmployee.EmployeeName = ds.Tables[0].Rows[0]["EmployeeName"].ToString();
                objEmployee.EmployeeCode= ds.Tables[0].Rows[0]["EmployeeCode"].ToString();
                objEmployee.Designation= ds.Tables[0].Rows[0]["Designation"].ToString();
                objEmployee.DepartmentSName = ds.Tables[0].Rows[0]["Department"].ToString();
                objEmployee.SalaryStructureName = ds.Tables[0].Rows[0]["SalaryStructureName"].ToString();
            }
            return objEmployee;


        }

        /// <summary>
        /// Returns the email and employee code joined by '-' as one string. The id is typed int, so
        /// it is appended directly.
        /// </summary>
        public string GetEmployeeEmailWithEmployeeCodeByEmployeeId(int EmployeeId, string AccountName = "")
        {
            string strSQL = " SELECT EMail+'-'+EmployeeCode   FROM   Employees    WHERE  EmployeeId =" + EmployeeId.ToString();
            return SmartOfficePayroll_ExecuteScalarString(strSQL, AccountName);
        }

    }
}
