/*
 * Loads one employee record by its code from the Employees table and maps the first matching row
 * onto a new Employee object. Several date fields are first preset to 3000-01-01 and Designation
 * to an empty string, so a caller still gets these values when no row matches. The connection is
 * opened first, then the query fills a DataSet, and every column is copied with a fixed default
 * for database nulls. Null defaults depend on the field: 0 for most integers, 1 for Location,
 * false for flags, and 1900-01-01, 3000-01-01 or DateTime.MinValue for dates. The method never
 * returns null; a missing employee comes back as a mostly unfilled object.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeManagement : DatabaseGlobal
    {

        #region Get Employee Details By Employee Code


        /// <summary>
        /// Returns a new Employee on every call, found or not, so callers cannot test for null to
        /// detect a missing code. With no match, only the presets at the top are set and
        /// EmployeeCode keeps whatever default Employee gives it.
        /// </summary>
        public Employee GetEmployeeDetailsByEmployeeCode(string EmployeeCode)
        {
            // The connection is opened before the DataSet is filled, and the fill at the query
            // step relies on it.
            OpenConnection();
            DataSet dss = new DataSet();
            Employee obj = new Employee();
            // These presets only matter when no row is found; the found branch reads the same six
            // date columns again and overwrites them.
            obj.ExitInterviewDate = Convert.ToDateTime("3000-01-01");
            obj.TentativeLeavingDate = Convert.ToDateTime("3000-01-01");
            obj.DOR = Convert.ToDateTime("3000-01-01");
            obj.ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
            obj.DateOfJoiningPF = Convert.ToDateTime("3000-01-01");
            obj.DateOfExitPF = Convert.ToDateTime("3000-01-01");
            obj.Designation = "";
            // A null code becomes an empty string, and each single quote is doubled so the value
            // stays inside the SQL string literal. For example, O'Neil becomes 'O''Neil' in the
            // WHERE clause.
            string query = " " +
                "SELECT *  " +
                "FROM   Employees   " +
                "WHERE  EmployeeCode ='" + (EmployeeCode ?? "").Replace("'", "''") + "'";
            // The code below reads Tables[0], so this call must add at least one table to dss;
            // with no tables, Tables[0] throws instead of taking the not-found path.
            SmartOfficePayroll_FillDataset(query, "", dss, "");
            // Only the first row is used, so any further rows with the same code are ignored.
            // Every column named below must exist in the result, because DataRow throws
            // ArgumentException on an unknown column name.
            if (dss.Tables[0].Rows.Count > 0)
            {

                // For plain string columns, ToString on DBNull gives an empty string, so a null
                // column becomes "" without an explicit check.
                obj.BankAccountNumber = dss.Tables[0].Rows[0]["BankAccountNumber"].ToString();
                obj.EmployeeName = dss.Tables[0].Rows[0]["EmployeeName"].ToString();
                obj.EmployeeCode = dss.Tables[0].Rows[0]["EmployeeCode"].ToString();
                obj.StringCode = dss.Tables[0].Rows[0]["StringCode"].ToString();
                obj.Designation = dss.Tables[0].Rows[0]["Designation"].ToString();
                obj.EmployeeCodeInDevice = dss.Tables[0].Rows[0]["EmployeeCodeInDevice"].ToString();
                obj.EmployeeRFIDNumber = dss.Tables[0].Rows[0]["EmployeeRFIDNumber"].ToString();
                obj.EmployementType = dss.Tables[0].Rows[0]["EmployementType"].ToString();
                obj.Status = dss.Tables[0].Rows[0]["Status"].ToString();
                obj.EmployeeDevicePassword = dss.Tables[0].Rows[0]["EmployeeDevicePassword"].ToString();
                obj.EmployeeDeviceGroup = dss.Tables[0].Rows[0]["EmployeeDeviceGroup"].ToString();
                obj.FatherName = dss.Tables[0].Rows[0]["FatherName"].ToString();
                obj.MotherName = dss.Tables[0].Rows[0]["MotherName"].ToString();
                obj.ResidentialAddress = dss.Tables[0].Rows[0]["ResidentialAddress"].ToString();
                obj.PermanentAddress = dss.Tables[0].Rows[0]["PermanentAddress"].ToString();
                obj.ContactNo = dss.Tables[0].Rows[0]["ContactNo"].ToString();
                obj.Email = dss.Tables[0].Rows[0]["Email"].ToString();
                obj.PlaceOfBirth = dss.Tables[0].Rows[0]["PlaceOfBirth"].ToString();
                obj.BankAccountNumber = dss.Tables[0].Rows[0]["BankAccountNumber"].ToString();
                obj.Nomenee1 = dss.Tables[0].Rows[0]["Nomenee1"].ToString();
                obj.Nomenee2 = dss.Tables[0].Rows[0]["Nomenee2"].ToString();
                obj.Remarks = dss.Tables[0].Rows[0]["Remarks"].ToString();
                // Location is the one integer that defaults to 1 rather than 0 when the column is
                // null.
                obj.Location = dss.Tables[0].Rows[0]["Location"] == DBNull.Value ? 1 : Convert.ToInt32(dss.Tables[0].Rows[0]["Location"]);
                obj.BLOODGROUP = dss.Tables[0].Rows[0]["BLOODGROUP"].ToString();
                obj.WorkPlace = dss.Tables[0].Rows[0]["WorkPlace"].ToString();
                obj.ExtensionNo = dss.Tables[0].Rows[0]["ExtensionNo"].ToString();
                obj.LoginName = dss.Tables[0].Rows[0]["LoginName"].ToString();
                // The stored LoginPassword value is passed through CommonFunction.Decrypt before
                // it is assigned. A null column reaches Decrypt as an empty string.
                obj.LoginPassword = CommonFunction.Decrypt((dss.Tables[0].Rows[0]["LoginPassword"].ToString()));
                obj.WorkPlace = dss.Tables[0].Rows[0]["WorkPlace"].ToString();
                obj.Grade = dss.Tables[0].Rows[0]["Grade"].ToString();
                obj.Team = dss.Tables[0].Rows[0]["Team"].ToString();
                obj.LastModifiedBy = dss.Tables[0].Rows[0]["LastModifiedBy"].ToString();
                obj.ReportTo = dss.Tables[0].Rows[0]["ReportTo"].ToString();
                obj.ShiftType = dss.Tables[0].Rows[0]["ShiftType"].ToString();
                obj.OfficialPhone = dss.Tables[0].Rows[0]["OfficialPhone"].ToString();
                obj.OfficialMobile = dss.Tables[0].Rows[0]["OfficialMobile"].ToString();
                obj.PersonaleMailID = dss.Tables[0].Rows[0]["PersonaleMailID"].ToString();
                obj.UIDNo = dss.Tables[0].Rows[0]["UIDNo"].ToString();
                obj.PANNo = dss.Tables[0].Rows[0]["PANNo"].ToString();
                obj.VoterIdNo = dss.Tables[0].Rows[0]["VoterIdNo"].ToString();
                obj.BankAccountNumber = dss.Tables[0].Rows[0]["BankAccountNumber"].ToString();
                obj.ModeOfPayment = dss.Tables[0].Rows[0]["ModeOfPayment"].ToString();
                obj.ESINo = dss.Tables[0].Rows[0]["ESINo"].ToString();
                obj.ESIDispensary = dss.Tables[0].Rows[0]["ESIDispensary"].ToString();
                obj.PFNo = dss.Tables[0].Rows[0]["PFNo"].ToString();
                obj.PFNoDeptFile = dss.Tables[0].Rows[0]["PFNoDeptFile"].ToString();
                obj.WardCircle = dss.Tables[0].Rows[0]["WardCircle"].ToString();
                obj.Gender = dss.Tables[0].Rows[0]["Gender"].ToString();
                // Integer columns map null to 0. Convert.ToInt32 rounds non-integer numeric values
                // and throws if a value exceeds the Int32 range or is a string that cannot be
                // parsed.
                obj.ShiftRotationMasterId = dss.Tables[0].Rows[0]["ShiftRotationMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["ShiftRotationMasterId"]);
                obj.IsRecieveNotification = dss.Tables[0].Rows[0]["IsRecieveNotification"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["IsRecieveNotification"]);
                obj.HolidayGroup = dss.Tables[0].Rows[0]["HolidayGroup"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["HolidayGroup"]);
                obj.ShiftGroupId = dss.Tables[0].Rows[0]["ShiftGroupId"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["ShiftGroupId"]);
                obj.EmployeeId = dss.Tables[0].Rows[0]["EmployeeId"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["EmployeeId"]);
                obj.NumericCode = dss.Tables[0].Rows[0]["NumericCode"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["NumericCode"]);
                obj.CompanyId = dss.Tables[0].Rows[0]["CompanyId"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["CompanyId"]);
                obj.DepartmentId = dss.Tables[0].Rows[0]["DepartmentId"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["DepartmentId"]);
                obj.RecordStatus = dss.Tables[0].Rows[0]["RecordStatus"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["RecordStatus"]);
                obj.CategoryId = dss.Tables[0].Rows[0]["CategoryId"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["CategoryId"]);
                obj.FinancialInstitutionId = dss.Tables[0].Rows[0]["FinancialInstitutionId"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["FinancialInstitutionId"]);
                // The && short-circuits, so Convert.ToBoolean never receives DBNull, which would
                // throw InvalidCastException. A null flag reads as false.
                obj.IsRestrictPFcontri = (dss.Tables[0].Rows[0]["IsRestrictPFcontri"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["IsRestrictPFcontri"]);
                obj.IsZeroPension = (dss.Tables[0].Rows[0]["IsZeroPension"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["IsZeroPension"]);
                obj.IsZeroPT = (dss.Tables[0].Rows[0]["IsZeroPT"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["IsZeroPT"]);
                obj.IsTDSNotApplicable = (dss.Tables[0].Rows[0]["IsTDSNotApplicable"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["IsTDSNotApplicable"]);
                obj.ISPFNo = (dss.Tables[0].Rows[0]["ISPFNo"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["ISPFNo"]);
                obj.ISESINo = (dss.Tables[0].Rows[0]["ISESINo"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["ISESINo"]);
                obj.IsZeroLWF = (dss.Tables[0].Rows[0]["IsZeroLWF"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["IsZeroLWF"]);
                // DOB, DOJ, DOC, SalaryCalculateFrom and SalaryHoldFrom all use 1900-01-01 for
                // null. This is a different default from the 3000-01-01 dates and the
                // DateTime.MinValue dates further down.
                obj.DOB = dss.Tables[0].Rows[0]["DOB"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["DOB"]);
                obj.DOJ = dss.Tables[0].Rows[0]["DOJ"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["DOJ"]);
                obj.DOC = dss.Tables[0].Rows[0]["DOC"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["DOC"]);
                obj.SalaryCalculateFrom = dss.Tables[0].Rows[0]["SalaryCalculateFrom"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["SalaryCalculateFrom"]);
                obj.IsMetro = (dss.Tables[0].Rows[0]["IsMetro"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["IsMetro"]);
                obj.IsEmployerPFRestrict = (dss.Tables[0].Rows[0]["IsEmployerPFRestrict"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["IsEmployerPFRestrict"]);
                obj.IsContractEmployee = (dss.Tables[0].Rows[0]["IsContractEmployee"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["IsContractEmployee"]);
                obj.IsInternationalWorker = (dss.Tables[0].Rows[0]["IsInternationalWorker"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["IsInternationalWorker"]);
                obj.ISGratuity = (dss.Tables[0].Rows[0]["ISGratuity"] != DBNull.Value) && Convert.ToBoolean(dss.Tables[0].Rows[0]["ISGratuity"]);
                // These two text fields test for DBNull explicitly and get "" when null, the same
                // result ToString would give.
                obj.ReasonForLeaving = dss.Tables[0].Rows[0]["ReasonForLeaving"] == DBNull.Value ? "" : Convert.ToString(dss.Tables[0].Rows[0]["ReasonForLeaving"]);
                obj.ResignationCode = dss.Tables[0].Rows[0]["ResignationCode"] == DBNull.Value ? "" : Convert.ToString(dss.Tables[0].Rows[0]["ResignationCode"]);
                obj.SalaryHoldFrom = dss.Tables[0].Rows[0]["SalaryHoldFrom"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["SalaryHoldFrom"]);
                obj.SalaryStructureId = dss.Tables[0].Rows[0]["SalaryStructureId"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["SalaryStructureId"]);
                // These two lines copy values already loaded into the Old* fields. They must come
                // after SalaryCalculateFrom and SalaryStructureId are assigned, or they would copy
                // the unfilled defaults instead.
                obj.OldSalaryCalculateFrom = obj.SalaryCalculateFrom;
                obj.OldSalaryStructureId = obj.SalaryStructureId;
                // new DateTime() is DateTime.MinValue (0001-01-01). A null effective-from date for
                // the PF, pension, PT and ESI settings therefore shows up as the earliest possible
                // date, not a 1900 or 3000 value.
                obj.PFApplicabilityEffectiveFrom = dss.Tables[0].Rows[0]["PFApplicabilityEffectiveFrom"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(dss.Tables[0].Rows[0]["PFApplicabilityEffectiveFrom"]);
                obj.RestrictEmployeePFEffectiveFrom = dss.Tables[0].Rows[0]["RestrictEmployeePFEffectiveFrom"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(dss.Tables[0].Rows[0]["RestrictEmployeePFEffectiveFrom"]);
                obj.ZeroPensionApplicabilityEffectiveFrom = dss.Tables[0].Rows[0]["ZeroPensionApplicabilityEffectiveFrom"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(dss.Tables[0].Rows[0]["ZeroPensionApplicabilityEffectiveFrom"]);
                obj.ZeroPTApplicabilityFrom = dss.Tables[0].Rows[0]["ZeroPTApplicabilityFrom"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(dss.Tables[0].Rows[0]["ZeroPTApplicabilityFrom"]);
                obj.ESIApplicabilityEffectiveFrom = dss.Tables[0].Rows[0]["ESIApplicabilityEffectiveFrom"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(dss.Tables[0].Rows[0]["ESIApplicabilityEffectiveFrom"]);
                obj.RestrictEmployerPFEffectiveFrom = dss.Tables[0].Rows[0]["RestrictEmployerPFEffectiveFrom"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(dss.Tables[0].Rows[0]["RestrictEmployerPFEffectiveFrom"]);
                // Notice-period counts default to 0 when null, like the other integer columns.
                obj.NoticePeriodDays = dss.Tables[0].Rows[0]["NoticePeriodDays"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["NoticePeriodDays"]);
                obj.ShortFallInNotice = dss.Tables[0].Rows[0]["ShortFallInNotice"] == DBNull.Value ? 0 : Convert.ToInt32(dss.Tables[0].Rows[0]["ShortFallInNotice"]);
                // The exit remarks, spouse name and bank holder and IFSC fields use explicit null
                // checks that give empty strings.
                obj.ExitInterviewRemarks = dss.Tables[0].Rows[0]["ExitInterviewRemarks"] == DBNull.Value ? "" : dss.Tables[0].Rows[0]["ExitInterviewRemarks"].ToString();
                obj.ExitRemarks = dss.Tables[0].Rows[0]["ExitRemarks"] == DBNull.Value ? "" : dss.Tables[0].Rows[0]["ExitRemarks"].ToString();
                obj.SpouseName = dss.Tables[0].Rows[0]["SpouseName"] == DBNull.Value ? "" : dss.Tables[0].Rows[0]["SpouseName"].ToString();
                obj.AccountHolder = dss.Tables[0].Rows[0]["AccountHolder"] == DBNull.Value ? "" : dss.Tables[0].Rows[0]["AccountHolder"].ToString();
                obj.IFSCCode = dss.Tables[0].Rows[0]["IFSCCode"] == DBNull.Value ? "" : dss.Tables[0].Rows[0]["IFSCCode"].ToString();
                // Exit and PF-related dates map null to 3000-01-01, matching the presets at the
                // top. An unset leaving or resignation date therefore looks the same whether the
                // row was missing or the column was null.
                obj.FinalSettlementSalaryHoldFrom = dss.Tables[0].Rows[0]["FinalSettlementSalaryHoldFrom"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["FinalSettlementSalaryHoldFrom"]);
                obj.ExitInterviewDate = dss.Tables[0].Rows[0]["ExitInterviewDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["ExitInterviewDate"]);
                obj.ResignationSubmittedOn = dss.Tables[0].Rows[0]["ResignationSubmittedOn"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["ResignationSubmittedOn"]);
                obj.TentativeLeavingDate = dss.Tables[0].Rows[0]["TentativeLeavingDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["TentativeLeavingDate"]);
                obj.DateOfJoiningPF = dss.Tables[0].Rows[0]["DateOfJoiningPF"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["DateOfJoiningPF"]);
                obj.DateOfExitPF = dss.Tables[0].Rows[0]["DateOfExitPF"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["DateOfExitPF"]);
                obj.DOR = dss.Tables[0].Rows[0]["DOR"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dss.Tables[0].Rows[0]["DOR"]);
                // VoterIdNo is read a second time here with an explicit null check. For a null
                // column this yields "", the same value the earlier ToString assignment produced.
                obj.VoterIdNo = dss.Tables[0].Rows[0]["VoterIdNo"] == DBNull.Value ? "" : dss.Tables[0].Rows[0]["VoterIdNo"].ToString();
                obj.DrivingLicenseNo = dss.Tables[0].Rows[0]["DrivingLicenseNo"] == DBNull.Value ? "" : dss.Tables[0].Rows[0]["DrivingLicenseNo"].ToString();
                obj.AadharCardNo = dss.Tables[0].Rows[0]["AadharCardNo"] == DBNull.Value ? "" : dss.Tables[0].Rows[0]["AadharCardNo"].ToString();
                obj.RationCardNo = dss.Tables[0].Rows[0]["RationCardNo"] == DBNull.Value ? "" : dss.Tables[0].Rows[0]["RationCardNo"].ToString();
                obj.PassportNo = dss.Tables[0].Rows[0]["PassportNo"] == DBNull.Value ? "" : dss.Tables[0].Rows[0]["PassportNo"].ToString();
                obj.UANNo = dss.Tables[0].Rows[0]["UANNo"] == DBNull.Value ? "" : dss.Tables[0].Rows[0]["UANNo"].ToString();
                // ModeOfSalaryCalculation is the one text field with a non-empty null default: a
                // null column becomes "Monthly", while any stored value, including an empty
                // string, is kept as is.
                obj.ModeOfSalaryCalculation = dss.Tables[0].Rows[0]["ModeOfSalaryCalculation"] == DBNull.Value ? "Monthly" : dss.Tables[0].Rows[0]["ModeOfSalaryCalculation"].ToString();
            }

            // Returns the object in both cases. With no matching row, only the preset dates and
            // the empty Designation are set by this method.
            return obj;
        }

        #endregion

    }
}
