/*
 * Turns payroll query results into PF challan output: a monthly challan, a supplementary arrear
 * challan, and a supplementary PF report table. Each method walks the employee table and looks up
 * that employee's salary row (and attendance, for the monthly challan) by EmployeeId. It fills one
 * typed Payroll row per employee and skips employees with no salary data. The two challan methods
 * check UAN and names with ContainsSpecialChars and return a single "Error-" text at the first
 * failure. Otherwise they emit one line per row, joined with "#~#" or, for CSV, with commas. The
 * monthly CSV also ends with a totals line built from PF_ESICRate percentages and minimum charges.
 */
using ClosedXML.Excel;
using log4net;
using MoreLinq;
using NCalc;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Device.Location;
using System.Linq;
using System.Web;
using Table = System.Data.DataTable;
using eTimeMate_Library.ClassObj;
using System.Net.Mail;
using System.Text;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class ReportControllerManagement : DatabaseGlobal
    {
        /// <summary>
        /// Builds the monthly challan text. objDataSet must hold employees, salary, attendance and
        /// PF group tables in that order. drp_PFGroup must parse as a short integer, where "0"
        /// means no group filter. The returned builder holds either one "Error-" message or the
        /// data lines, plus a header and a totals block when IsCSVFile is true.
        /// </summary>
        public StringBuilder PFChallanReport_Click(DataSet objDataSet, string drp_PFGroup,string drpSalaryMonth, Boolean IsCSVFile)
        {
            // Parses the month string and rewrites it as yyyy-MM-dd. Later steps parse
            // drpSalaryMonth again, so an unparsable input throws here before any output is built.
            drpSalaryMonth = Convert.ToDateTime(drpSalaryMonth).ToString("yyyy-MM-dd");
            StringBuilder sbSQL = new StringBuilder();

            // An empty DataSet returns this message at once. When tables do exist, all four
            // indexes below are read without further checks.
            if(objDataSet.Tables.Count==0)
            {
                sbSQL.AppendLine("Error-No Employee Exists");
                return sbSQL;
            }

            Table dtEmployeeDetails= objDataSet.Tables[0];

            Table dtEmployeeSalaryDetails = objDataSet.Tables[1];

            Table dtEmployeeAttendanceDetails = objDataSet.Tables[2];

            Table dtPFGroup = objDataSet.Tables[3];

            // strErrorMessage is declared outside the loop, so text added for one employee is
            // still there when the check on the next pass runs. Any text in it at that check ends
            // the whole method.
            string strErrorMessage = "";
            DateTime dtSalaryMonth = Convert.ToDateTime(drpSalaryMonth);
            Payroll.PFChallanReportDataTable pfChallanReportDataTable = new Payroll.PFChallanReportDataTable();


            foreach (DataRow drEmployee in dtEmployeeDetails.Rows)
            {

                // With a non-zero group, an employee is kept only if dtPFGroup has a row with both
                // its CompanyId and that PFGroupId. For example, group 3 drops every employee
                // whose company has no PFGroupId=3 row.
                if(Convert.ToInt16(drp_PFGroup)!=0)
                {
                    int companyId = Convert.ToInt16(drEmployee["CompanyId"]);
                    int pfGroupId=Convert.ToInt16(drp_PFGroup);
                    DataRow drSelectedPFGruop = dtPFGroup.Select("CompanyId=" + companyId.ToString() + " and PFGroupId=" + pfGroupId.ToString()).FirstOrDefault();
                    if (drSelectedPFGruop == null)
                        continue;
                }

                Payroll.PFChallanReportRow pc = pfChallanReportDataTable.NewPFChallanReportRow();
                // The member id is the last segment of PFNo. The separator is a backslash if one
                // is present, else a slash, else a hyphen. For example, "AB/CDE/123/000/0042"
                // gives "0042", and a PFNo with no separator is used whole.
                string PFUNo = drEmployee["PFNo"].ToString();
                string[] numbers;
                if (PFUNo.Contains(@"\"))
                    numbers = PFUNo.Split(new[] { '\\' });
                else if (PFUNo.Contains(@"/"))
                    numbers = PFUNo.Split(new[] { '/' });
                else
                    numbers = PFUNo.Split(new[] { '-' });

                string uanNo = drEmployee["UANNo"].ToString();

                string employeeCode = drEmployee["EmployeeCode"].ToString();
                pc.MemberID = numbers[numbers.Length - 1];
                pc.UANNo = uanNo;
                pc.MemberName = drEmployee["EmployeeName"].ToString();
                // A DBNull IsInternationalWorker counts as false. This flag later decides whether
                // the EPS wage is capped along with the EDLI wage.
                bool IsIntworker = false;
                if (drEmployee["IsInternationalWorker"] != DBNull.Value)
                    IsIntworker = Convert.ToBoolean(drEmployee["IsInternationalWorker"]);
                bool IsSpecialcharExist = false;

                // A blank UAN is reported before a special character in the member name, so only
                // one of the two messages is added per employee.
                IsSpecialcharExist = ContainsSpecialChars(pc.MemberName);
                if (uanNo.Trim() == "")
                    strErrorMessage = strErrorMessage + "UAN Number is not available for EmployeeCode-" + employeeCode + "." + Environment.NewLine;
                else if (IsSpecialcharExist)
                    strErrorMessage = strErrorMessage + "Name should not contains Special Character for EmployeeCode-" + employeeCode + "." + Environment.NewLine;
                // Returns the error text alone, without the header or any rows built so far.
                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                {
                    sbSQL.AppendLine("Error-" + strErrorMessage);
                    return sbSQL;
                }
                string EmployeeId = drEmployee["EmployeeId"].ToString();
                DateTime dtDOB = Convert.ToDateTime(drEmployee["DOB"]);
                DateTime dtDateOfJoining = Convert.ToDateTime(drEmployee["DOJ"]);
                // A missing relieving date becomes a far-future date in year 3000. It then never
                // matches the salary month, so the resignation block below is skipped.
                DateTime dtDateOfRelieving = drEmployee["DOR"] == DBNull.Value ? new DateTime(3000, 1, 1) : Convert.ToDateTime(drEmployee["DOR"]);
                string strStatus = drEmployee["Status"].ToString();

                // The joining fields are filled only for employees still working whose DOJ falls
                // in the same month and year as the salary month. Other employees leave these
                // columns unset.
                if (strStatus == "Working" && dtDateOfJoining.Month == dtSalaryMonth.Month && dtDateOfJoining.Year == dtSalaryMonth.Year)
                {
                    pc.DateOfJoiningEPF = drEmployee["DateOfJoiningPF"] == DBNull.Value ? "" : Convert.ToDateTime(drEmployee["DateOfJoiningPF"]).ToShortDateString();
                    // Any Gender value other than "Male" is treated as "F". That choice decides
                    // whether FatherName or HusbandName is used and whether the relation is "F" or
                    // "S".
                    pc.Gender = Convert.ToString(drEmployee["Gender"]) == "Male" ? "M" : "F";
                    pc.FatherHusbandName = pc.Gender == "M" ? Convert.ToString(drEmployee["FatherName"]) : Convert.ToString(drEmployee["HusbandName"]);
                    pc.RelationWithMember = pc.Gender == "M" ? "F" : "S";

                    pc.DOB = Convert.ToDateTime(drEmployee["DOB"]).ToString("dd/MM/yyyy");

                    IsSpecialcharExist = false;

                    IsSpecialcharExist = ContainsSpecialChars(pc.FatherHusbandName);

                    // A missing PF joining date, or one that parses to DateTime.MinValue, falls
                    // back to DOJ. The value is written with ToShortDateString and parsed back
                    // with Convert.ToDateTime, so both steps use the current culture.
                    if (pc.DateOfJoiningEPF == "")
                        pc.DateOfJoiningEPF = dtDateOfJoining.ToShortDateString();
                    else if (Convert.ToDateTime(pc.DateOfJoiningEPF) == DateTime.MinValue)
                        pc.DateOfJoiningEPF = dtDateOfJoining.ToShortDateString();

                    // The EPS joining date always copies the EPF joining date. Because of this,
                    // the EPS check below can only fail when the EPF check has already failed, and
                    // the else-if stops it from running in that case.
                    pc.DateOfJoiningEPS = pc.DateOfJoiningEPF;

                    // These messages go into strErrorMessage but are only acted on at the check at
                    // the top of a later loop pass.
                    if (IsSpecialcharExist)
                        strErrorMessage = strErrorMessage + "Father/Husband Name should not contains Special Character for EmployeeCode-" + employeeCode + "." + Environment.NewLine;
                    else if (Convert.ToDateTime(pc.DateOfJoiningEPF) > Convert.ToDateTime(drpSalaryMonth).AddMonths(1))
                        strErrorMessage = strErrorMessage + "DateOfJoiningEPF should not be greater than ECR Month for EmployeeCode-" + employeeCode + "." + Environment.NewLine;
                    else if (Convert.ToDateTime(pc.DateOfJoiningEPS) > Convert.ToDateTime(drpSalaryMonth).AddMonths(1))
                        strErrorMessage = strErrorMessage + "DateOfJoiningEPS should not be greater than ECR Month for EmployeeCode-" + employeeCode + "." + Environment.NewLine;
                }
                // The exit fields are filled only for resigned employees whose relieving date
                // falls in the salary month and year.
                if (strStatus == "Resigned" && dtDateOfRelieving.Month == dtSalaryMonth.Month && dtDateOfRelieving.Year == dtSalaryMonth.Year)
                {
                    pc.DateOfExitingEPF = drEmployee["DateOfExitPF"] == DBNull.Value ? "" : Convert.ToDateTime(drEmployee["DateOfExitPF"]).ToString("dd/MM/yyyy");
                    pc.DateOfExitingEPS = drEmployee["DateOfExitPF"] == DBNull.Value ? "" : Convert.ToDateTime(drEmployee["DateOfExitPF"]).ToString("dd/MM/yyyy");
                    // Keeps only the first character of the trimmed-or-untrimmed reason, so
                    // "Cessation" becomes "C". A DBNull or whitespace-only reason becomes "".
                    pc.ReasonForLeaving = drEmployee["ReasonForLeaving"] == DBNull.Value ? "" : Convert.ToString(drEmployee["ReasonForLeaving"]).Trim() == "" ? "" : Convert.ToString(drEmployee["ReasonForLeaving"]).Substring(0, 1);

                    // If the stored exit date string fails to parse, the exception is swallowed
                    // and DateOfExitingEPF keeps the value set above. Note that DateOfExitingEPS
                    // is never given the relieving-date fallback.
                    try
                    {
                        if (pc.DateOfExitingEPF == "")
                            pc.DateOfExitingEPF = dtDateOfRelieving.ToString("dd/MM/yyyy");
                        else if (Convert.ToDateTime(pc.DateOfExitingEPF) == DateTime.MinValue)
                            pc.DateOfExitingEPF = dtDateOfRelieving.ToString("dd/MM/yyyy");

                    }
                    catch (Exception ex)
                    { }

                }
                // An employee with no salary row gets no output line at all. The row created above
                // is dropped without being added.
                DataRow drEmployeeDetails = dtEmployeeSalaryDetails.Select("EmployeeId=" + drEmployee["EmployeeId"])?.FirstOrDefault();
                if (drEmployeeDetails == null)
                    continue;

                // Every DBNull amount below reads as 0. Non-null values go through
                // Convert.ToInt32, which rounds fractional amounts to the nearest integer.
                pc.EPFWage = drEmployeeDetails["PFGrossAmount"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["PFGrossAmount"]);
                pc.EPSWage = pc.EDLIWage = drEmployeeDetails["EmployerPFGross"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["EmployerPFGross"]);
                // Caps the employer PF gross at 15000. For example, 18000 gives EPS=EDLI=15000 for
                // a regular worker. For an international worker only EDLI is capped, so EPS stays
                // 18000.
                if (pc.EPSWage > 15000 && (!IsIntworker))
                    pc.EPSWage = pc.EDLIWage = 15000;
                else if (pc.EPSWage > 15000 & (IsIntworker))
                    pc.EDLIWage = 15000;

                pc.EPFContriRemitt = drEmployeeDetails["PF_EmployeePFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["PF_EmployeePFAmount"]);
              

                pc.EPSContriRemitt = drEmployeeDetails["PFEmployeerPensionFundAmount"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["PFEmployeerPensionFundAmount"]);

                // When no pension-fund contribution was remitted, the EPS wage is zeroed, even if
                // the cap above set it.
                if (pc.EPSContriRemitt == 0)
                    pc.EPSWage = 0;

                pc.VolPFContri = drEmployeeDetails["PF_EmployeeVolPFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["PF_EmployeeVolPFAmount"]);

                pc.GrossSalaryChallan = drEmployeeDetails["GrossSalaryChallan"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["GrossSalaryChallan"]);
                pc.EPF_EPS_DiffContri = drEmployeeDetails["EPF_EPS_DiffContri"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["EPF_EPS_DiffContri"]);

                pc.EmprPFContri = drEmployeeDetails["EmprPFContri"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["EmprPFContri"]);

                pc.AccNo21Amount = drEmployeeDetails["AccNo21Amount"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["AccNo21Amount"]);
                

               int EmployerEPSContriDue = pc.EPFContriRemitt - pc.EPSContriRemitt;

                pc.EmployerEPFContriDue = drEmployeeDetails["PFEmployeerPFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["PFEmployeerPFAmount"]);
                pc.EmployerEPFContriRemitt = drEmployeeDetails["PFEmployeerPFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["PFEmployeerPFAmount"]);

                // If there is no attendance row, NCPDays is zero. Otherwise absent days are
                // rounded up, so 2.5 becomes 3.
                DataRow drEmployeeAttendanceDetails = dtEmployeeAttendanceDetails.Select("EmployeeId=" + EmployeeId).FirstOrDefault();

                if (drEmployeeAttendanceDetails != null)
                    pc.NCPDays = Math.Ceiling(Convert.ToDecimal(drEmployeeAttendanceDetails["AbsentDays"]));
                else
                    pc.NCPDays = decimal.Zero;
                pc.RefundOfAdvance =drEmployeeDetails["RefundOfAdvance"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["RefundOfAdvance"]);

                pc.ArrearEPFWage = drEmployeeDetails["ArrearEPFWage"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["ArrearEPFWage"]);
                pc.ArrearEPFEEShare = drEmployeeDetails["ArrearEPFEEShare"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["ArrearEPFEEShare"]);
                pc.ArrearEPFERShare = drEmployeeDetails["ArrearEPFERShare"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["ArrearEPFERShare"]);
                pc.ArrearEPSShare = drEmployeeDetails["ArrearEPSShare"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["ArrearEPSShare"]);

                pfChallanReportDataTable.AddPFChallanReportRow(pc);
            }


            // The header is written only in CSV mode. Its eleven columns match the eleven values
            // joined per row below.
            string sbHeader = "UAN,Member Name,Gross Wages,EPF Wages,EPS WAGES,EDLI WAGES,EPF CONTRI REMITTED,EPS CONTRI REMITTED,EPF EPS DIFF REMITTED,NCP DAYS,REFUND OF ADVANCES";
            if(IsCSVFile)
            sbSQL.AppendLine(sbHeader);

            foreach (DataRow drData in pfChallanReportDataTable.Rows)
            {
                // The EPF-remitted column adds the voluntary PF to the employee PF, so 1800 + 200
                // gives 2000. The difference column adds EmprPFContri to EPF_EPS_DiffContri.
                string strInsertSQL = drData["UANNo"].ToString() + "#~#" + drData["MemberName"].ToString() + "#~#" +
                    drData["GrossSalaryChallan"].ToString() + "#~#" + drData["EPFWage"].ToString() + "#~#" +
                    drData["EPSWage"].ToString() + "#~#" + drData["EDLIWage"].ToString() + "#~#" +
                    (Convert.ToInt64(drData["EPFContriRemitt"]) + Convert.ToInt64(drData["VolPFContri"])).ToString() + "#~#" +
                    Convert.ToInt64(drData["EPSContriRemitt"]).ToString() + "#~#" +
                    (Convert.ToDecimal(drData["EmprPFContri"]) + Convert.ToDecimal(drData["EPF_EPS_DiffContri"])).ToString() + "#~#" +
                    drData["NCPDays"].ToString() + "#~#" + drData["RefundOfAdvance"].ToString();


                // Without CSV mode the "#~#" separators stay in the line, so a caller can split on
                // them.
                if (IsCSVFile)
                    strInsertSQL=strInsertSQL.Replace("#~#",",");

                sbSQL.AppendLine(strInsertSQL);
            }

            // The rates are the ones effective for the salary month. They are looked up in both
            // modes, but they are only used in the CSV totals block.
            PFESIRateManagement pFESIRateManagement = new PFESIRateManagement(this._tenantDbContext,this.objSessionSystemUser);
             PF_ESICRate pF_ESICRate = pFESIRateManagement.GePFESIRateDetailsByEffectiveFrom(Convert.ToDateTime(drpSalaryMonth).ToString("yyyy-MM-dd"));

             float   AccNo2Percentage = pF_ESICRate.AccNo2Percentage;
             float   AccNo21Percentage = pF_ESICRate.AccNo21Percentage;
             float   AccNo22Percentage = pF_ESICRate.AccNo22Percentage;
             float   AccNo2MinCharges = pF_ESICRate.AccNo2MinCharges;
             float   AccNo22MinCharges = pF_ESICRate.AccNo22MinCharges;
             float   AccNo21MinCharges = pF_ESICRate.AccNo21MinCharges;

                    // The totals block is CSV-only. It sums over every row that was added to the
                    // challan table, meaning employees that passed the group filter and have a
                    // salary row.
                    if (IsCSVFile)
                {
                    decimal TotalPFGross = 0;
                    decimal TotalEPSGross = 0;
                    decimal TotalEmployeeerPF = 0;
                    decimal TotalEmployeeerPensionFund = 0;
                    decimal TotalChargesPensionFund = 0;
                    decimal TotalChargesEDLI = 0;
                    decimal TotalVPF = 0;

                    decimal TotalAmount = 0;


                    foreach (DataRow dr in pfChallanReportDataTable.Rows)
                    {
                        TotalEPSGross += dr["EPSWage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["EPSWage"]);

                        TotalPFGross += dr["EPFWage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["EPFWage"]);

                        // Despite its name, TotalChargesEDLI first accumulates EmprPFContri plus
                        // EPF_EPS_DiffContri, which is the same pair as the row's difference
                        // column.
                        TotalChargesEDLI += dr["EmprPFContri"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["EmprPFContri"]);
                        TotalChargesEDLI += dr["EPF_EPS_DiffContri"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["EPF_EPS_DiffContri"]);
                        TotalVPF += dr["VolPFContri"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["VolPFContri"]);
                        TotalEmployeeerPF += dr["EPFContriRemitt"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["EPFContriRemitt"]);
                        TotalEmployeeerPensionFund += Convert.ToInt64(dr["EPSContriRemitt"]);
                        TotalChargesPensionFund += (Convert.ToInt64(dr["AccNo21Amount"]));
                    }
                    // The order matters here. TotalAmount takes the loop sums of the employer
                    // difference, voluntary PF and employee EPF before the next two lines
                    // overwrite TotalEmployeeerPF and TotalChargesEDLI with rate-based charges.
                    TotalAmount = TotalChargesEDLI + TotalVPF + TotalEmployeeerPF;
                    // Each percentage is divided by 100 as a float and only then converted to
                    // decimal. For example, an EPF gross of 100000 at 0.5 gives 500, and account
                    // 22 uses the EPS gross instead.
                    TotalEmployeeerPF = TotalPFGross * Convert.ToDecimal(AccNo2Percentage / 100);
                    TotalChargesEDLI = TotalEPSGross * Convert.ToDecimal(AccNo22Percentage / 100);
                    // Account 21 is raised to its minimum like accounts 2 and 22. The
                    // AccNo21Amount values summed in the loop are replaced here by the rate-based
                    // figure.
                    TotalChargesPensionFund = TotalEPSGross * Convert.ToDecimal(AccNo21Percentage / 100);
                    if (TotalChargesPensionFund < Convert.ToDecimal(AccNo21MinCharges))
                        TotalChargesPensionFund = Convert.ToDecimal(AccNo21MinCharges);
                   // Accounts 2 and 22 are raised to their minimum charges the same way. A charge
                   // of 300 against a minimum of 500 is written as 500.
                   if (TotalEmployeeerPF < Convert.ToDecimal(AccNo2MinCharges))
                        TotalEmployeeerPF = Convert.ToDecimal(AccNo2MinCharges);
                    if (TotalChargesEDLI < Convert.ToDecimal(AccNo22MinCharges))
                        TotalChargesEDLI = Convert.ToDecimal(AccNo22MinCharges);

                    // Five empty lines separate the member rows from the totals line.
                    sbSQL.AppendLine("");
                    sbSQL.AppendLine("");
                    sbSQL.AppendLine("");
                    sbSQL.AppendLine("");
                    sbSQL.AppendLine("");

                    // A single line of label,value pairs. Account10Amount is the summed
                    // pension-fund contributions, and the other three amounts come from the rate
                    // steps above.
                    sbSQL.AppendLine("TotalPFGross," + TotalPFGross.ToString() + ",Account1Amount," + TotalAmount.ToString() + ",Account10Amount," + TotalEmployeeerPensionFund.ToString() + ",Account2Amount," + TotalEmployeeerPF.ToString() + ",Account21Amount," + TotalChargesPensionFund.ToString() + ",Account22Amount," + TotalChargesEDLI.ToString());

                }
            return sbSQL;
        }

        public static void writeLogFile(String strMessage)
        {
        }

        /// <summary>
        /// Builds the supplementary arrear challan. objDataSet holds employees, arrear salary rows
        /// and PF groups, in that order. It uses the same group filter, member id, UAN and name
        /// checks, and the same early "Error-" return as the monthly challan. Unlike the monthly
        /// method, it does not check for an empty DataSet and has no totals block.
        /// </summary>
        public StringBuilder PFSupplementryChallanReport_Click(DataSet objDataSet,string drp_PFGroup,string drpSalaryMonth, bool IsCSVFile)
        {
            drpSalaryMonth = Convert.ToDateTime(drpSalaryMonth).ToString("yyyy-MM-dd");

            Table dtEmployeeDetails = objDataSet.Tables[0];

            Table dtEmployeeSalaryDetails = objDataSet.Tables[1];

            Table dtPFGroup = objDataSet.Tables[2];

            StringBuilder sbSQL = new StringBuilder();
            string strErrorMessage = "";
            DateTime dtSalaryMonth = Convert.ToDateTime(drpSalaryMonth);
            Payroll.PFChallanReportDataTable pfChallanReportDataTable = new Payroll.PFChallanReportDataTable();


            foreach (DataRow drEmployee in dtEmployeeDetails.Rows)
            {
                if (Convert.ToInt16(drp_PFGroup) != 0)
                {
                    int companyId = Convert.ToInt16(drEmployee["CompanyId"]);
                    int pfGroupId = Convert.ToInt16(drp_PFGroup);
                    DataRow drSelectedPFGruop = dtPFGroup.Select("CompanyId=" + companyId.ToString() + " and PFGroupId=" + pfGroupId.ToString()).FirstOrDefault();
                    if (drSelectedPFGruop == null)
                        continue;
                }

                Payroll.PFChallanReportRow pc = pfChallanReportDataTable.NewPFChallanReportRow();
                string PFUNo = drEmployee["PFNo"].ToString();
                string[] numbers;
                if (PFUNo.Contains(@"\"))
                    numbers = PFUNo.Split(new[] { '\\' });
                else if (PFUNo.Contains(@"/"))
                    numbers = PFUNo.Split(new[] { '/' });
                else
                    numbers = PFUNo.Split(new[] { '-' });

                string uanNo = drEmployee["UANNo"].ToString();
              

                
                string employeeCode = drEmployee["EmployeeCode"].ToString();
                pc.MemberID = numbers[numbers.Length - 1];
                pc.UANNo = uanNo;
                pc.MemberName = drEmployee["EmployeeName"].ToString();


                bool IsSpecialcharExist = false;

                IsSpecialcharExist = ContainsSpecialChars(pc.MemberName);
                if (uanNo.Trim() == "")
                    strErrorMessage = strErrorMessage + "UAN Number is not available for EmployeeCode-" + employeeCode + "." + Environment.NewLine;
                else if (IsSpecialcharExist)
                    strErrorMessage = strErrorMessage + "Name should not contains Special Character for EmployeeCode-" + employeeCode + "." + Environment.NewLine;
                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                {
                    sbSQL.AppendLine("Error-" + strErrorMessage);
                    return sbSQL;
                }
                string EmployeeId = drEmployee["EmployeeId"].ToString();
                DateTime dtDOB = Convert.ToDateTime(drEmployee["DOB"]);
                DateTime dtDateOfJoining = Convert.ToDateTime(drEmployee["DOJ"]);
                DateTime dtDateOfRelieving = drEmployee["DOR"] == DBNull.Value ? new DateTime(3000, 1, 1) : Convert.ToDateTime(drEmployee["DOR"]);
                string strStatus = drEmployee["Status"].ToString();

                if (strStatus == "Working" && dtDateOfJoining.Month == dtSalaryMonth.Month && dtDateOfJoining.Year == dtSalaryMonth.Year)
                {
                    pc.DateOfJoiningEPF = drEmployee["DateOfJoiningPF"] == DBNull.Value ? "" : Convert.ToDateTime(drEmployee["DateOfJoiningPF"]).ToShortDateString();
                    pc.Gender = Convert.ToString(drEmployee["Gender"]) == "Male" ? "M" : "F";
                    pc.FatherHusbandName = pc.Gender == "M" ? Convert.ToString(drEmployee["FatherName"]) : Convert.ToString(drEmployee["HusbandName"]);
                    pc.RelationWithMember = pc.Gender == "M" ? "F" : "S";

                    pc.DOB = Convert.ToDateTime(drEmployee["DOB"]).ToString("dd/MM/yyyy");

                    IsSpecialcharExist = false;

                    IsSpecialcharExist = ContainsSpecialChars(pc.FatherHusbandName);

                    if (pc.DateOfJoiningEPF == "")
                        pc.DateOfJoiningEPF = dtDateOfJoining.ToShortDateString();
                    else if (Convert.ToDateTime(pc.DateOfJoiningEPF) == DateTime.MinValue)
                        pc.DateOfJoiningEPF = dtDateOfJoining.ToShortDateString();

                    pc.DateOfJoiningEPS = pc.DateOfJoiningEPF;

                    if (IsSpecialcharExist)
                        strErrorMessage = strErrorMessage + "Father/Husband Name should not contains Special Character for EmployeeCode-" + employeeCode + "." + Environment.NewLine;
                    else if (Convert.ToDateTime(pc.DateOfJoiningEPF) > Convert.ToDateTime(drpSalaryMonth).AddMonths(1))
                        strErrorMessage = strErrorMessage + "DateOfJoiningEPF should not be greater than ECR Month for EmployeeCode-" + employeeCode + "." + Environment.NewLine;
                    else if (Convert.ToDateTime(pc.DateOfJoiningEPS) > Convert.ToDateTime(drpSalaryMonth).AddMonths(1))
                        strErrorMessage = strErrorMessage + "DateOfJoiningEPS should not be greater than ECR Month for EmployeeCode-" + employeeCode + "." + Environment.NewLine;
                }
              

                // One employee can have several arrear rows. An employee with none is skipped and
                // gets no output line.
                DataRow[] drEmployeeSalaryDetails = dtEmployeeSalaryDetails.Select("EmployeeId=" + drEmployee["EmployeeId"]);

                if (drEmployeeSalaryDetails == null || drEmployeeSalaryDetails.Length == 0)
                    continue;

                // Copies the employee's rows into their own table so they can be queried by month
                // without touching the full salary table.
                DataTable dataTableDistinct = drEmployeeSalaryDetails.CopyToDataTable();

                DataView dataView = new DataView(dataTableDistinct);
                // Passing true with one column gives the distinct ArrearEarnedMonth values, one
                // row per month.
                DataTable dt = dataView.ToTable(true, "ArrearEarnedMonth");

             decimal decPFGrossAmountSum = decimal.Zero;
             decimal decEmployerPFGrossAmountSum = decimal.Zero;
             decimal decEmployeePFAmountSum = decimal.Zero;
             decimal decEmployerPFAmountSum = decimal.Zero;
             decimal decEmployerPensionFundAmountSum = decimal.Zero;

                // For each distinct month only the first matching row is added to the sums.
                // Several rows that share one month therefore count once.
                foreach (DataRow drData in dt.Rows)
                {
                  string strArrearEarnedMonth=  Convert.ToDateTime(drData["ArrearEarnedMonth"]).ToString("yyyy-MM-dd");
                    // The month filter compares the column against a yyyy-MM-dd literal built from
                    // the same column's value.
                    DataRow dr4 = dataTableDistinct.Select("ArrearEarnedMonth='"+ strArrearEarnedMonth + "'").FirstOrDefault();
                    if (dr4 != null)
                    { 
                    decimal decPFGrossAmount = dr4["EmployeePFGrossAmount"] == DBNull.Value ? 0 : Convert.ToInt32(dr4["EmployeePFGrossAmount"]);
                    decimal decEmployerPFGrossAmount = dr4["EmployerPFGrossAmount"] == DBNull.Value ? 0 : Convert.ToInt32(dr4["EmployerPFGrossAmount"]);
                    decimal decEmployeePFAmount = dr4["EmployeePFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(dr4["EmployeePFAmount"]);
                    decimal decEmployerPFAmount = dr4["EmployerPFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(dr4["EmployerPFAmount"]);
                    decimal decEmployerPensionFundAmount = dr4["EmployerPensionFundAmount"] == DBNull.Value ? 0 : Convert.ToInt32(dr4["EmployerPensionFundAmount"]);

                    decPFGrossAmountSum += decPFGrossAmount;
                    decEmployerPFGrossAmountSum += decEmployerPFGrossAmount ;
                    decEmployeePFAmountSum += decEmployeePFAmount;
                    decEmployerPFAmountSum += decEmployerPFAmount ;
                    decEmployerPensionFundAmountSum += decEmployerPensionFundAmount;
                    }
                }

                // The sums are whole numbers already, because each amount went through
                // Convert.ToInt32, so these conversions only change the type.
                pc.EPFWage = Convert.ToInt32(decPFGrossAmountSum);
                pc.EPSWage = Convert.ToInt32(decEmployerPFGrossAmountSum);
                // ArrearEPFWage holds the summed employee PF amount, and it is written under the
                // ARREAR_EPF_EE_SHARE header.
                pc.ArrearEPFWage = Convert.ToInt32(decEmployeePFAmountSum);
                pc.ArrearEPFERShare = Convert.ToInt32(decEmployerPFAmountSum);
                pc.ArrearEPSShare = Convert.ToInt32(decEmployerPensionFundAmountSum);

                pfChallanReportDataTable.AddPFChallanReportRow(pc);
            }

            // Written only in CSV mode.
            string sbHeader = "UAN\tMEMBER, NAME,\tARREAR_EPF_WAGES,\tARREAR_EPS_WAGES,\tARREAR_EDLI_WAGES,\tARREAR_EPF_EE_SHARE,\tARREAR_EPF_ER_SHARE, \tARREAR_EPS_SHARE";

            if(IsCSVFile)
            sbSQL.AppendLine(sbHeader);


            foreach (DataRow drData in pfChallanReportDataTable.Rows)
            {
                decimal decResult = Convert.ToDecimal(drData["EPFWage"]);
                decimal decResult1 = Convert.ToDecimal(drData["EPSWage"]);

               // Employees whose arrear EPF and EPS wages are both zero are left out of the
               // output.
               if (decResult>decimal.Zero || decResult1>decimal.Zero)
                {
                // The fifth field repeats EPSWage under the EDLI wages header. That gives eight
                // values per line.
                string strInsertSQL = drData["UANNo"].ToString() + "#~#" + drData["MemberName"].ToString() + "#~#" +
                    drData["EPFWage"].ToString() + "#~#" + drData["EPSWage"].ToString() + "#~#" +
                    drData["EPSWage"].ToString() + "#~#" + drData["ArrearEPFWage"].ToString() + "#~#" +
                    Convert.ToInt64(drData["ArrearEPFERShare"]).ToString() + "#~#" + 
                        Convert.ToDecimal(drData["ArrearEPSShare"]).ToString();

                if (IsCSVFile)
                    strInsertSQL = strInsertSQL.Replace("#~#", ",");

                sbSQL.AppendLine(strInsertSQL);
                }
            }
            return sbSQL;
        }

        /// <summary>
        /// Builds the supplementary PF report as a single typed table wrapped in a list. objDataSet
        /// holds employees, salary rows and PF groups, in that order. There is no group filter and
        /// no name or UAN check. Employees without a salary row are skipped.
        /// </summary>
        public List<Table> SupplimentryPFReport_Click(DataSet objDataSet, string drpSalaryMonth)
        {
            drpSalaryMonth = Convert.ToDateTime(drpSalaryMonth).ToString("yyyy-MM-dd");
            Table dtEmployeeDetails = objDataSet.Tables[0];

            Table dtEmployeeSalaryDetails = objDataSet.Tables[1];

            Table dtPFGroup = objDataSet.Tables[2];

            DateTime dtSalaryMonth = Convert.ToDateTime(drpSalaryMonth);

            Payroll.SupplimentryPFReportDataTable supplimentryPFReportDataTable = new Payroll.SupplimentryPFReportDataTable();

            // Company details are read once, before the loop, and copied onto every row.
            MasterCompanyManagement masterCompanyManagement = new MasterCompanyManagement(this._tenantDbContext, this.objSessionSystemUser);
            MasterCompany masterCompany = masterCompanyManagement.GetMasterCompanyDetails();

            foreach (DataRow drEmployee in dtEmployeeDetails.Rows)
            {

                Payroll.SupplimentryPFReportRow sp = supplimentryPFReportDataTable.NewSupplimentryPFReportRow();

                string uanNo = drEmployee["UANNo"].ToString();
                string employeeCode = drEmployee["EmployeeCode"].ToString();
                sp.EmployeeCode = employeeCode;
                sp.MasterCompanyName = masterCompany.MasterCompanyName;
                sp.MasterCompanyAddress = masterCompany.MasterCompanyAddress;
                sp.UANNo = uanNo;
                sp.EmployeeName = drEmployee["EmployeeName"].ToString();
                sp.ComapnyName = drEmployee["CompanySName"].ToString();
                // A DBNull company PF number becomes "", while other employee columns are taken
                // with ToString.
                sp.CompanyPFNumber = drEmployee["PFNumber"] == DBNull.Value ? "" : drEmployee["PFNumber"].ToString();

                string EmployeeId = drEmployee["EmployeeId"].ToString();

                // Only the first salary row per employee is used, and an employee without one is
                // skipped.
                DataRow drEmployeeDetails = dtEmployeeSalaryDetails.Select("EmployeeId=" + drEmployee["EmployeeId"])?.FirstOrDefault();
                if (drEmployeeDetails == null)
                    continue;

                // DBNull amounts read as 0, and other values are rounded to integers by
                // Convert.ToInt32.
                sp.SupplementaryEmployeePFAmount = drEmployeeDetails["SupplementaryEmployeePFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["SupplementaryEmployeePFAmount"]);
                sp.SupplementaryEmployerPFAmount = drEmployeeDetails["SupplementaryEmployerPFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["SupplementaryEmployerPFAmount"]);
                sp.SupplementaryEmployerPensionFundPFAmount = drEmployeeDetails["SupplementaryEmployerPensionFundPFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["SupplementaryEmployerPensionFundPFAmount"]);
                sp.EmprPFContri = drEmployeeDetails["EmprPFContri"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["EmprPFContri"]);

                sp.EPF_EPS_DiffContri = drEmployeeDetails["EPF_EPS_DiffContri"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["EPF_EPS_DiffContri"]);

                sp.EmployeePFGross = drEmployeeDetails["EmployeePFGross"] == DBNull.Value ? 0 : Convert.ToInt32(drEmployeeDetails["EmployeePFGross"]);

                supplimentryPFReportDataTable.AddSupplimentryPFReportRow(sp);
            }
            List<Table> myData = new List<Table>();
            myData.Add((Table)supplimentryPFReportDataTable);
            return myData;
        }
        /// <summary>
        /// Returns true if the value holds any of the listed characters. Letters, digits, spaces
        /// and dots pass, but a name with a hyphen, apostrophe or underscore is rejected.
        /// </summary>
        private bool ContainsSpecialChars(string value)
        {
            string[] chars = new string[] { "~", "`", "!", "@", "#", "$", "%", "^", "&", "*", "(", ")", "+", "=", "\"","'","{","}","[","]",";","_",":","-"  };
            // Any stops at the first listed string the value contains, using ordinal matching.
            return chars.Any(value.Contains);
        }
    }
}
