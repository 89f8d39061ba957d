/*
 * Loads one employee master row into an Employee object, and reads or writes that employee's tax
 * regime choice for a financial year in Proll_EmployeeTaxRegime. GetEmployeeDetails builds a query
 * from the id and fills a DataSet through SmartOfficePayroll_FillDataset. It then copies the first
 * row into the object column by column, replacing database nulls with fixed fallback values that
 * differ by field group. IsOptedForNewRegime and UpdateTaxRegime both first check whether a row
 * exists for the EmployeeId and FinancialYear pair. The reader returns true when no row exists,
 * while the writer uses that check to choose between UPDATE and INSERT.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Data;
using System.Linq;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeManagement : DatabaseGlobal
    {
        #region Employee Master
        #region SelectDetails
        /// <summary>
        /// Returns an Employee built from the Employees row whose EmployeeId matches. AccountName
        /// is passed unchanged to SmartOfficePayroll_FillDataset, and its empty default is
        /// forwarded as is. If no row matches, the object still comes back, holding only the preset
        /// values below. Every call creates a new Employee, so callers never share an instance
        /// through this method.
        /// </summary>
        public Employee GetEmployeeDetails(int EmployeeId, string AccountName = "")
        {
            OpenConnection();
            DataSet ds = new DataSet();
            Employee objEmp = new Employee();
            // These six dates are set to 3000-01-01 and Designation to an empty string before the
            // query runs, so the object holds them when the lookup finds no row. When a row
            // exists, the mapping below overwrites each of them, and the six dates fall back to
            // the same 3000-01-01 value when their columns are null.
            objEmp.ExitInterviewDate = Convert.ToDateTime("3000-01-01");
            objEmp.TentativeLeavingDate = Convert.ToDateTime("3000-01-01");
            objEmp.DOR = Convert.ToDateTime("3000-01-01");
            objEmp.ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
            objEmp.DateOfJoiningPF = Convert.ToDateTime("3000-01-01");
            objEmp.DateOfExitPF = Convert.ToDateTime("3000-01-01");
            objEmp.Designation = "";

            // The integer id is formatted straight into the text. For example, 42 gives "...WHERE
            // EmployeeId =42", and the query returns every column of the table.
            string strQry1 = " SELECT *   FROM   Employees    WHERE  EmployeeId =" + EmployeeId.ToString();
            SmartOfficePayroll_FillDataset(strQry1, "", ds, AccountName);

            // Only the first row of the first table is read, so any further rows are ignored. On
            // an empty result the block is skipped, EmployeeId is not assigned here, and the
            // caller receives the preset object.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Plain ToString on a column turns DBNull into an empty string, so these string
                // fields need no explicit null check. Each name must exist in the result, because
                // the DataRow indexer throws ArgumentException for an unknown column.
                objEmp.BankAccountNumber = ds.Tables[0].Rows[0]["BankAccountNumber"].ToString();
                objEmp.EmployeeName = ds.Tables[0].Rows[0]["EmployeeName"].ToString();
                objEmp.EmployeeCode = ds.Tables[0].Rows[0]["EmployeeCode"].ToString();
                objEmp.StringCode = ds.Tables[0].Rows[0]["StringCode"].ToString();
                objEmp.Designation = ds.Tables[0].Rows[0]["Designation"].ToString();
                objEmp.EmployeeCodeInDevice = ds.Tables[0].Rows[0]["EmployeeCodeInDevice"].ToString();
                objEmp.EmployeeRFIDNumber = ds.Tables[0].Rows[0]["EmployeeRFIDNumber"].ToString();
                objEmp.EmployementType = ds.Tables[0].Rows[0]["EmployementType"].ToString();
                objEmp.Status = ds.Tables[0].Rows[0]["Status"].ToString();
                objEmp.EmployeeDevicePassword = ds.Tables[0].Rows[0]["EmployeeDevicePassword"].ToString();
                objEmp.EmployeeDeviceGroup = ds.Tables[0].Rows[0]["EmployeeDeviceGroup"].ToString();
                objEmp.FatherName = ds.Tables[0].Rows[0]["FatherName"].ToString();
                objEmp.MotherName = ds.Tables[0].Rows[0]["MotherName"].ToString();
                objEmp.ResidentialAddress = ds.Tables[0].Rows[0]["ResidentialAddress"].ToString();
                objEmp.PermanentAddress = ds.Tables[0].Rows[0]["PermanentAddress"].ToString();
                objEmp.ContactNo = ds.Tables[0].Rows[0]["ContactNo"].ToString();
                objEmp.Email = ds.Tables[0].Rows[0]["Email"].ToString();
                objEmp.PlaceOfBirth = ds.Tables[0].Rows[0]["PlaceOfBirth"].ToString();
                objEmp.BankAccountNumber = ds.Tables[0].Rows[0]["BankAccountNumber"].ToString();
                objEmp.Nomenee1 = ds.Tables[0].Rows[0]["Nomenee1"].ToString();
                objEmp.Nomenee2 = ds.Tables[0].Rows[0]["Nomenee2"].ToString();
                objEmp.Remarks = ds.Tables[0].Rows[0]["Remarks"].ToString();
                // Nullable dates in this group fall back to 1900-01-01. The effective-from dates
                // further down use default(DateTime), and the exit and PF dates use 3000-01-01, so
                // code that checks for "no value" must test against the fallback for that group.
                objEmp.SettlementDate = ds.Tables[0].Rows[0]["SettlementDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["SettlementDate"]);
                objEmp.LWD = ds.Tables[0].Rows[0]["LWD"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["LWD"]);
                // Location is the only integer here whose null fallback is 1; the other integer
                // ids below fall back to 0.
                objEmp.Location = ds.Tables[0].Rows[0]["Location"] == DBNull.Value ? 1 : Convert.ToInt32(ds.Tables[0].Rows[0]["Location"]);
                objEmp.BLOODGROUP = ds.Tables[0].Rows[0]["BLOODGROUP"].ToString();
                objEmp.WorkPlace = ds.Tables[0].Rows[0]["WorkPlace"].ToString();
                objEmp.ExtensionNo = ds.Tables[0].Rows[0]["ExtensionNo"].ToString();
                objEmp.LoginName = ds.Tables[0].Rows[0]["LoginName"].ToString();
                // The stored LoginPassword text goes through CommonFunction.Decrypt before it is
                // put on the object. A null column reaches Decrypt as an empty string, because
                // ToString is applied first.
                objEmp.LoginPassword = CommonFunction.Decrypt(ds.Tables[0].Rows[0]["LoginPassword"].ToString());
                objEmp.WorkPlace = ds.Tables[0].Rows[0]["WorkPlace"].ToString();
                objEmp.Grade = ds.Tables[0].Rows[0]["Grade"].ToString();
                objEmp.Team = ds.Tables[0].Rows[0]["Team"].ToString();
                objEmp.LastModifiedBy = ds.Tables[0].Rows[0]["LastModifiedBy"].ToString();
                objEmp.ReportTo = ds.Tables[0].Rows[0]["ReportTo"].ToString();
                objEmp.ShiftType = ds.Tables[0].Rows[0]["ShiftType"].ToString();
                objEmp.OfficialPhone = ds.Tables[0].Rows[0]["OfficialPhone"].ToString();
                objEmp.OfficialMobile = ds.Tables[0].Rows[0]["OfficialMobile"].ToString();
                objEmp.PersonaleMailID = ds.Tables[0].Rows[0]["PersonaleMailID"].ToString();
                objEmp.UIDNo = ds.Tables[0].Rows[0]["UIDNo"].ToString();
                objEmp.PANNo = ds.Tables[0].Rows[0]["PANNo"].ToString();
                objEmp.VoterIdNo = ds.Tables[0].Rows[0]["VoterIdNo"].ToString();
                objEmp.BankAccountNumber = ds.Tables[0].Rows[0]["BankAccountNumber"].ToString();
                objEmp.ModeOfPayment = ds.Tables[0].Rows[0]["ModeOfPayment"].ToString();
                objEmp.ESINo = ds.Tables[0].Rows[0]["ESINo"].ToString();
                objEmp.ESIDispensary = ds.Tables[0].Rows[0]["ESIDispensary"].ToString();
                objEmp.PFNo = ds.Tables[0].Rows[0]["PFNo"].ToString();
                objEmp.PFNoDeptFile = ds.Tables[0].Rows[0]["PFNoDeptFile"].ToString();
                objEmp.WardCircle = ds.Tables[0].Rows[0]["WardCircle"].ToString();
                objEmp.Gender = ds.Tables[0].Rows[0]["Gender"].ToString();
                // Integer columns map null to 0. Convert.ToInt32 throws OverflowException if a
                // stored value is outside the int range.
                objEmp.ShiftRotationMasterId = ds.Tables[0].Rows[0]["ShiftRotationMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["ShiftRotationMasterId"]);
                objEmp.IsRecieveNotification = ds.Tables[0].Rows[0]["IsRecieveNotification"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["IsRecieveNotification"]);
                objEmp.HolidayGroup = ds.Tables[0].Rows[0]["HolidayGroup"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["HolidayGroup"]);
                objEmp.ShiftGroupId = ds.Tables[0].Rows[0]["ShiftGroupId"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["ShiftGroupId"]);
                objEmp.EmployeeId = ds.Tables[0].Rows[0]["EmployeeId"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeId"]);
                // NumericCode is read as Int64, unlike the other numeric codes, so values above
                // int range are accepted here.
                objEmp.NumericCode = ds.Tables[0].Rows[0]["NumericCode"] == DBNull.Value ? 0 : Convert.ToInt64(ds.Tables[0].Rows[0]["NumericCode"]);
                objEmp.CompanyId = ds.Tables[0].Rows[0]["CompanyId"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["CompanyId"]);
                objEmp.DepartmentId = ds.Tables[0].Rows[0]["DepartmentId"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["DepartmentId"]);
                objEmp.RecordStatus = ds.Tables[0].Rows[0]["RecordStatus"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["RecordStatus"]);
                objEmp.CategoryId = ds.Tables[0].Rows[0]["CategoryId"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["CategoryId"]);
                objEmp.FinancialInstitutionId = ds.Tables[0].Rows[0]["FinancialInstitutionId"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["FinancialInstitutionId"]);
                // Boolean flags use a short-circuit &&. A null column gives false without reaching
                // Convert.ToBoolean, and any other value is converted, so a non-boolean string
                // would throw FormatException.
                objEmp.IsRestrictPFcontri = ds.Tables[0].Rows[0]["IsRestrictPFcontri"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsRestrictPFcontri"]);
                objEmp.IsZeroPension = ds.Tables[0].Rows[0]["IsZeroPension"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsZeroPension"]);
                objEmp.IsZeroPT = ds.Tables[0].Rows[0]["IsZeroPT"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsZeroPT"]);
                // This flag is converted to Int16 first and then to bool, so any nonzero number
                // becomes true. For example, 1 or 2 gives true and 0 gives false. A value outside
                // the Int16 range throws OverflowException.
                objEmp.IsTDSNotApplicable = ds.Tables[0].Rows[0]["IsTDSNotApplicable"] != DBNull.Value && Convert.ToBoolean(Convert.ToInt16(ds.Tables[0].Rows[0]["IsTDSNotApplicable"]));
                objEmp.ISPFNo = ds.Tables[0].Rows[0]["ISPFNo"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["ISPFNo"]);
                objEmp.ISESINo = ds.Tables[0].Rows[0]["ISESINo"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["ISESINo"]);
                objEmp.IsZeroLWF = ds.Tables[0].Rows[0]["IsZeroLWF"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsZeroLWF"]);
                objEmp.IsConfirm = ds.Tables[0].Rows[0]["IsConfirm"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsConfirm"]);
                // DOB, DOJ, DOC and SalaryCalculateFrom follow the 1900-01-01 null fallback.
                objEmp.DOB = ds.Tables[0].Rows[0]["DOB"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["DOB"]);
                objEmp.DOJ = ds.Tables[0].Rows[0]["DOJ"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["DOJ"]);
                objEmp.DOC = ds.Tables[0].Rows[0]["DOC"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["DOC"]);
                objEmp.SalaryCalculateFrom = ds.Tables[0].Rows[0]["SalaryCalculateFrom"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["SalaryCalculateFrom"]);
                objEmp.IsMetro = ds.Tables[0].Rows[0]["IsMetro"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsMetro"]);
                objEmp.IsEmployerPFRestrict = ds.Tables[0].Rows[0]["IsEmployerPFRestrict"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsEmployerPFRestrict"]);
                objEmp.IsInternationalWorker = ds.Tables[0].Rows[0]["IsInternationalWorker"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsInternationalWorker"]);
                objEmp.IsContractEmployee = ds.Tables[0].Rows[0]["IsContractEmployee"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsContractEmployee"]);
                objEmp.IsExcludePayroll = ds.Tables[0].Rows[0]["IsExcludePayroll"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsExcludePayroll"]);
                objEmp.ISGratuity = ds.Tables[0].Rows[0]["ISGratuity"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["ISGratuity"]);
                objEmp.ReasonForLeaving = ds.Tables[0].Rows[0]["ReasonForLeaving"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ReasonForLeaving"]);
                objEmp.ResignationCode = ds.Tables[0].Rows[0]["ResignationCode"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ResignationCode"]);
                objEmp.SalaryHoldFrom = ds.Tables[0].Rows[0]["SalaryHoldFrom"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["SalaryHoldFrom"]);
                objEmp.SalaryStructureId = ds.Tables[0].Rows[0]["SalaryStructureId"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["SalaryStructureId"]);
                // Both values are copied right after they are read, and DateTime and int are value
                // types. Later edits to SalaryCalculateFrom or SalaryStructureId therefore leave
                // the Old properties holding the values as loaded from the row.
                objEmp.OldSalaryCalculateFrom = objEmp.SalaryCalculateFrom;
                objEmp.OldSalaryStructureId = objEmp.SalaryStructureId;
                // A null effective-from date becomes default(DateTime), which is 0001-01-01,
                // rather than the 1900 or 3000 fallbacks used elsewhere.
                objEmp.PFApplicabilityEffectiveFrom = ds.Tables[0].Rows[0]["PFApplicabilityEffectiveFrom"] != DBNull.Value ? Convert.ToDateTime(ds.Tables[0].Rows[0]["PFApplicabilityEffectiveFrom"]) : default(DateTime);
                objEmp.RestrictEmployeePFEffectiveFrom = ds.Tables[0].Rows[0]["RestrictEmployeePFEffectiveFrom"] != DBNull.Value ? Convert.ToDateTime(ds.Tables[0].Rows[0]["RestrictEmployeePFEffectiveFrom"]) : default(DateTime);
                objEmp.ZeroPensionApplicabilityEffectiveFrom = ds.Tables[0].Rows[0]["ZeroPensionApplicabilityEffectiveFrom"] != DBNull.Value ? Convert.ToDateTime(ds.Tables[0].Rows[0]["ZeroPensionApplicabilityEffectiveFrom"]) : default(DateTime);
                objEmp.ZeroPTApplicabilityFrom = ds.Tables[0].Rows[0]["ZeroPTApplicabilityFrom"] != DBNull.Value ? Convert.ToDateTime(ds.Tables[0].Rows[0]["ZeroPTApplicabilityFrom"]) : default(DateTime);
                objEmp.ESIApplicabilityEffectiveFrom = ds.Tables[0].Rows[0]["ESIApplicabilityEffectiveFrom"] != DBNull.Value ? Convert.ToDateTime(ds.Tables[0].Rows[0]["ESIApplicabilityEffectiveFrom"]) : default(DateTime);
                objEmp.RestrictEmployerPFEffectiveFrom = ds.Tables[0].Rows[0]["RestrictEmployerPFEffectiveFrom"] != DBNull.Value ? Convert.ToDateTime(ds.Tables[0].Rows[0]["RestrictEmployerPFEffectiveFrom"]) : default(DateTime);
                // Null notice values become 0, so a missing value cannot be told apart from a
                // stored zero.
                objEmp.NoticePeriodDays = ds.Tables[0].Rows[0]["NoticePeriodDays"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["NoticePeriodDays"]);
                objEmp.ShortFallInNotice = ds.Tables[0].Rows[0]["ShortFallInNotice"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["ShortFallInNotice"]);
                objEmp.ExitInterviewRemarks = ds.Tables[0].Rows[0]["ExitInterviewRemarks"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["ExitInterviewRemarks"].ToString();
                objEmp.ExitRemarks = ds.Tables[0].Rows[0]["ExitRemarks"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["ExitRemarks"].ToString();
                objEmp.SpouseName = ds.Tables[0].Rows[0]["SpouseName"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["SpouseName"].ToString();
                objEmp.AccountHolder = ds.Tables[0].Rows[0]["AccountHolder"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["AccountHolder"].ToString();
                objEmp.IFSCCode = ds.Tables[0].Rows[0]["IFSCCode"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["IFSCCode"].ToString();
                // These exit and PF dates fall back to 3000-01-01 when null. This matches the
                // presets made before the query, so the object has the same value whether the row
                // was missing or the column was null.
                objEmp.FinalSettlementSalaryHoldFrom = ds.Tables[0].Rows[0]["FinalSettlementSalaryHoldFrom"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["FinalSettlementSalaryHoldFrom"]);
                objEmp.ExitInterviewDate = ds.Tables[0].Rows[0]["ExitInterviewDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["ExitInterviewDate"]);
                objEmp.ResignationSubmittedOn = ds.Tables[0].Rows[0]["ResignationSubmittedOn"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["ResignationSubmittedOn"]);
                objEmp.TentativeLeavingDate = ds.Tables[0].Rows[0]["TentativeLeavingDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["TentativeLeavingDate"]);
                objEmp.DateOfJoiningPF = ds.Tables[0].Rows[0]["DateOfJoiningPF"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["DateOfJoiningPF"]);
                objEmp.DateOfExitPF = ds.Tables[0].Rows[0]["DateOfExitPF"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["DateOfExitPF"]);
                objEmp.DOR = ds.Tables[0].Rows[0]["DOR"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["DOR"]);
                objEmp.VoterIdNo = ds.Tables[0].Rows[0]["VoterIdNo"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["VoterIdNo"].ToString();
                objEmp.DrivingLicenseNo = ds.Tables[0].Rows[0]["DrivingLicenseNo"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["DrivingLicenseNo"].ToString();
                objEmp.AadharCardNo = ds.Tables[0].Rows[0]["AadharCardNo"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["AadharCardNo"].ToString();
                objEmp.RationCardNo = ds.Tables[0].Rows[0]["RationCardNo"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["RationCardNo"].ToString();
                objEmp.PassportNo = ds.Tables[0].Rows[0]["PassportNo"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["PassportNo"].ToString();
                objEmp.UANNo = ds.Tables[0].Rows[0]["UANNo"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["UANNo"].ToString();
                // A null ModeOfSalaryCalculation becomes the text "Monthly" instead of an empty
                // string.
                objEmp.ModeOfSalaryCalculation = ds.Tables[0].Rows[0]["ModeOfSalaryCalculation"] == DBNull.Value ? "Monthly" : ds.Tables[0].Rows[0]["ModeOfSalaryCalculation"].ToString();
                objEmp.IsOldEmployee = ds.Tables[0].Rows[0]["IsOldEmployee"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsOldEmployee"]);
                // BasicRateDaily is read as decimal, while the six DailyWage columns below are
                // read as double, with null giving 0 in each case.
                objEmp.BasicRateDaily = ds.Tables[0].Rows[0]["BasicRateDaily"] == DBNull.Value ? 0 : Convert.ToDecimal(ds.Tables[0].Rows[0]["BasicRateDaily"]);
                objEmp.IsOverridePFSetting = ds.Tables[0].Rows[0]["IsOverridePFSetting"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsOverridePFSetting"]);
                objEmp.PanStatus = ds.Tables[0].Rows[0]["PanStatus"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["PanStatus"].ToString();
                objEmp.DailyWage1 = ds.Tables[0].Rows[0]["DailyWage1"] == DBNull.Value ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["DailyWage1"]);
                objEmp.DailyWage2 = ds.Tables[0].Rows[0]["DailyWage2"] == DBNull.Value ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["DailyWage2"]);
                objEmp.DailyWage3 = ds.Tables[0].Rows[0]["DailyWage3"] == DBNull.Value ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["DailyWage3"]);
                objEmp.DailyWage4 = ds.Tables[0].Rows[0]["DailyWage4"] == DBNull.Value ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["DailyWage4"]);
                objEmp.DailyWage5 = ds.Tables[0].Rows[0]["DailyWage5"] == DBNull.Value ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["DailyWage5"]);
                objEmp.DailyWage6 = ds.Tables[0].Rows[0]["DailyWage6"] == DBNull.Value ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["DailyWage6"]);
                objEmp.NameAsPerAadhar = ds.Tables[0].Rows[0]["NameAsPerAadhar"] != DBNull.Value ? Convert.ToString(ds.Tables[0].Rows[0]["NameAsPerAadhar"]) : "";
                // The value is converted to Int16 before assignment, so a stored number outside
                // -32768..32767 throws OverflowException.
                objEmp.ApplicableFinancialYearSetting = ds.Tables[0].Rows[0]["ApplicableFinancialYearSetting"] != DBNull.Value ? Convert.ToInt16(ds.Tables[0].Rows[0]["ApplicableFinancialYearSetting"]) : 0;
                objEmp.ExpensePolicyId = ds.Tables[0].Rows[0]["ExpensePolicyId"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["ExpensePolicyId"]);
                objEmp.ExitPolicyId = ds.Tables[0].Rows[0]["ExitPolicyId"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["ExitPolicyId"]);
                objEmp.IsDoNotGeneratePayslip = ds.Tables[0].Rows[0]["IsDoNotGeneratePayslip"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsDoNotGeneratePayslip"]);
                objEmp.IsIncludeInForm24Q = ds.Tables[0].Rows[0]["IsIncludeInForm24Q"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsIncludeInForm24Q"]);
                objEmp.AdvancePolicyId = ds.Tables[0].Rows[0]["AdvancePolicyId"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["AdvancePolicyId"]);
            }
            // The object is returned whether or not a row was found, so callers cannot rely on
            // null to detect a missing employee.
            return objEmp;
        }

        #endregion

        /// <summary>
        /// Tells whether the employee's tax regime flag for the year is set. A first query checks
        /// whether a row exists for the EmployeeId and FinancialYear pair, and a second reads
        /// IsNewTaxRegime only when one does. With no stored row the answer is true.
        /// </summary>
        public bool IsOptedForNewRegime(int EmployeeId,int FinancialYear)
        {
            string strQuery = "select 1 from  Proll_EmployeeTaxRegime  WHERE EmployeeId = " + EmployeeId.ToString()+" and FinancialYear="+FinancialYear.ToString();
            // The result of this existence query decides which branch runs;
            // SmartOfficePayroll_ExecuteScalarBool turns the scalar into a bool.
            bool isApplicable = SmartOfficePayroll_ExecuteScalarBool(strQuery,"");
            if(isApplicable)
            {
                // This reads the same key pair again, this time selecting the flag column. The
                // stored value is returned through the same bool helper, so a stored 0 gives
                // false.
                strQuery = "select IsNewTaxRegime from Proll_EmployeeTaxRegime where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString();
                return SmartOfficePayroll_ExecuteScalarBool(strQuery, "");
            }
            else
            {
                // An employee with no stored choice for the year is reported as on the new regime.
                return true;
            } 
        }
        /// <summary>
        /// Saves the regime flag for one employee and financial year. It checks for an existing row
        /// with the same key pair, then issues an UPDATE if one exists and an INSERT if not.
        /// Repeated calls for the same pair therefore change the one row instead of adding more.
        /// IsNewTaxRegime is written as the given integer, for example 1 or 0, without range
        /// checking.
        /// </summary>
        public void UpdateTaxRegime(int EmployeeId,int IsNewTaxRegime,int FinancialYear)
        {
            string strQuery = "select 1 from  Proll_EmployeeTaxRegime  WHERE EmployeeId = " + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString();
            bool isApplicable = SmartOfficePayroll_ExecuteScalarBool(strQuery, "");
            if(isApplicable)
            {
                // Only IsNewTaxRegime changes; the WHERE clause uses the same EmployeeId and
                // FinancialYear as the existence check.
                strQuery = "Update  Proll_EmployeeTaxRegime set IsNewTaxRegime="+IsNewTaxRegime.ToString() +" WHERE EmployeeId = " + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString();
            }
            else
            {
                // The new row gets exactly three columns. For example, employee 7, flag 1, year
                // 2024 produces Values(7,1,2024).
                strQuery = "Insert into  Proll_EmployeeTaxRegime(EmployeeId,IsNewTaxRegime,FinancialYear) Values("
                   + EmployeeId.ToString()+"," + IsNewTaxRegime.ToString()+"," + FinancialYear.ToString()+")";
            }
            // Whichever statement the branch built is executed here, so both paths end in a single
            // non-query call.
            SmartOfficePayroll_ExecuteNonQuery(strQuery,"");
        }
        #endregion
    }
}
