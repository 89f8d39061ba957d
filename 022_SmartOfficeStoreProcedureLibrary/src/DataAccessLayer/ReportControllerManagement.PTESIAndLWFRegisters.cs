/*
 * Turns a stored-procedure result set into typed report tables for three monthly statutory
 * registers: professional tax, ESI and LWF. Each method reads the first row of table 0 as the
 * master company header. It then walks the employee rows of table 1, copying fields into a new
 * typed row and joining in company or attendance data from later tables through DataTable.Select
 * filters. For every employee it also calls EmployeeDAL.GetTransferedEmployeeByEmployeeCode for
 * the salary month. When the returned record has a non-blank StaffCode, its company short name or
 * designation replaces the value from the result set. Each method returns its tables in a list
 * whose order is fixed.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static SmartOfficeStoreProcedureLibrary.Payroll;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class ReportControllerManagement : DatabaseGlobal
    {
        /// <summary>
        /// Expects table 0 as the company header, table 1 as employee rows, table 2 as companies
        /// keyed by CompanyId and table 3 as per-employee PT rows with slab columns. It returns the
        /// header, the per-employee register and a per-slab summary, in that order.
        /// </summary>
        public List<DataTable> PTRegister_Click(DataSet objDataSet, string SalaryMonth)
        {
            var returnTable = new List<DataTable>();

            var chap_xi_b1_CompanyPTInfo = new CompanyPTInformationDataTable();
            // These stay empty when table 0 has no rows, so every register row then gets blank
            // master company fields.
            string MasterCompanyName = "";
            string MasterCompanyAddress = "";
            var employeeTable = objDataSet.Tables[1];

            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                var dr_compInfo = objDataSet.Tables[0].Rows[0];
                var formN_drcchap_xi_b1_CompanyPTInfo = chap_xi_b1_CompanyPTInfo.NewCompanyPTInformationRow();
                formN_drcchap_xi_b1_CompanyPTInfo.ResponsiblePerosnName = dr_compInfo["ResponsiblePerosnName"].ToString();

                formN_drcchap_xi_b1_CompanyPTInfo.EstablishmentAddress = dr_compInfo["MasterCompanyAddress"].ToString();
                formN_drcchap_xi_b1_CompanyPTInfo.EstablishmentName = dr_compInfo["MasterCompanyName"].ToString();
                MasterCompanyName = dr_compInfo["MasterCompanyName"].ToString();
                MasterCompanyAddress = dr_compInfo["MasterCompanyAddress"].ToString();
                chap_xi_b1_CompanyPTInfo.AddCompanyPTInformationRow(formN_drcchap_xi_b1_CompanyPTInfo);
            }

            var PTRegisterTable = new MonthlyPTReportDataTable();
            var emolyeeDetailsTable = objDataSet.Tables[1];
            var CompanyTable = objDataSet.Tables[2];
            var EmployeePTTable = objDataSet.Tables[3];

            // ToTable with distinct set to true yields one row per PTGroupRateId value, so each
            // slab is summarised once even though many employees share it.
            var PTgroupslabs = EmployeePTTable.DefaultView.ToTable(true, new[] { "PTGroupRateId" });
            var dtPTsummary = new EmployeePTSummaryDataTable();
            // This is counted once across all slabs, so every summary row carries the same overall
            // count rather than a per-slab one.
            var NonZeroPT_EmployeeCount = EmployeePTTable.Select("PTAmount>0").Length;
            foreach (DataRow dr in PTgroupslabs.Rows)
            {

                // Convert.ToInt16 throws OverflowException for ids outside the Int16 range.
                var PTGRateId = Convert.ToInt16(dr["PTGroupRateId"]);
                var ptSummaryDR = dtPTsummary.NewEmployeePTSummaryRow();
                var filtered_ET_Rows = EmployeePTTable.Select("PTGroupRateId=" + PTGRateId);
                if (filtered_ET_Rows.Length > 0)
                {
                    // Slab bounds, rate and gender are taken from the first matching row only; for
                    // example, MiniumSlab 7500 and MaxiumSlab 10000 give the text "Salary> 7500
                    // and <=10000".
                    ptSummaryDR.PTSlab = "Salary> " + filtered_ET_Rows[0]["MiniumSlab"] + " and <=" + filtered_ET_Rows[0]["MaxiumSlab"];
                    ptSummaryDR.PTAmount = Convert.ToDecimal(filtered_ET_Rows[0]["PTRate"]);
                    ptSummaryDR.Gender = Convert.ToString(filtered_ET_Rows[0]["Gender"]);
                    ptSummaryDR.TotalEmployeeCount = filtered_ET_Rows.Length;
                    ptSummaryDR.TotalNonZeroPTEmployeeCount = NonZeroPT_EmployeeCount.ToString();
                    decimal totalPTGross = 0, totalPT = 0;

                    // Sums over the slab's rows; for example, two rows with PTAmount 200 and 175
                    // give TotalPT 375.
                    foreach (var ptRow in filtered_ET_Rows)
                    {
                        totalPTGross += Convert.ToDecimal(ptRow["PTGrossAmount"]);
                        totalPT += Convert.ToDecimal(ptRow["PTAmount"]);
                    }
                    ptSummaryDR.TotalPTGross = totalPTGross;
                    ptSummaryDR.TotalPT = totalPT;
                    dtPTsummary.AddEmployeePTSummaryRow(ptSummaryDR);
                }
            }

            foreach (DataRow dr_emp in emolyeeDetailsTable.Rows)
            {
                var PTRegisterDR = PTRegisterTable.NewMonthlyPTReportRow();
                PTRegisterDR.EmployeeCode = dr_emp["EmployeeCode"].ToString();
                var companyId = Convert.ToInt16(dr_emp["CompanyId"]);
                // Select returns an empty array rather than null when nothing matches, so
                // FirstOrDefault gives null and the PT code and short name stay unset.
                var company = CompanyTable.Select("CompanyId=" + companyId)?.FirstOrDefault();
                if (company != null)
                {
                    PTRegisterDR.CompanyPTCode = company["CertificateNo"].ToString();
                    PTRegisterDR.CompanySName = company["CompanySName"].ToString();
                }
                // A new EmployeeDAL is created and one lookup call made for each employee row.
                EmployeeDAL employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                var staff = employeeDAL.GetTransferedEmployeeByEmployeeCode(PTRegisterDR.EmployeeCode, SalaryMonth, "");
                // When the lookup returns a non-blank StaffCode, its company short name replaces
                // the one taken from table 2.
                if (!string.IsNullOrWhiteSpace(staff.StaffCode))
                {
                    PTRegisterDR.CompanySName = staff.CompanySName;
                }
                PTRegisterDR.EmployeeName = dr_emp["EmployeeName"].ToString();
                PTRegisterDR.StatementMonth = SalaryMonth;
                PTRegisterDR.SalaryMonth = SalaryMonth;
                // DBNull amounts become 0, so employees without PT values still appear in the
                // register.
                PTRegisterDR.PTGrossAmount = dr_emp["PTGrossAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr_emp["PTGrossAmount"]);
                PTRegisterDR.PTAmount = dr_emp["PTAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr_emp["PTAmount"]);
                PTRegisterDR.MasterCompanyName = MasterCompanyName;
                PTRegisterDR.MasterCompanyAddress = MasterCompanyAddress;
                PTRegisterTable.AddMonthlyPTReportRow(PTRegisterDR);
            }
            // The list order is header, register, then slab summary.
            returnTable.Add(chap_xi_b1_CompanyPTInfo);
            returnTable.Add(PTRegisterTable);
            returnTable.Add(dtPTsummary);
            return returnTable;
        }

        /// <summary>
        /// Expects table 0 as the company header, table 1 as employee rows, table 2 as pay and
        /// present days keyed by EmployeeId and table 3 as ESI numbers keyed by CompanyId. It
        /// returns the header and the register, in that order.
        /// </summary>
        public List<DataTable> ESIRegister_Click(DataSet objDataSet, string SalaryMonth)
        {
            var returnTable = new List<DataTable>();

            var formN_dt = new CompanyESIDetailsDataTable();
            string MasterCompanyName = "";
            string MasterCompanyAddress = "";
            // Only the first row of table 0 is used; its name and address are copied onto every
            // register row.
            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                var dr_compInfo = objDataSet.Tables[0].Rows[0];
                var formN_drc = formN_dt.NewCompanyESIDetailsRow();
                formN_drc.SalaryMonthYear = SalaryMonth;
                formN_drc.EstablishmentName = dr_compInfo["MasterCompanyName"].ToString();
                MasterCompanyName = dr_compInfo["MasterCompanyName"].ToString();
                MasterCompanyAddress = dr_compInfo["MasterCompanyAddress"].ToString();
                formN_dt.AddCompanyESIDetailsRow(formN_drc);
            }

            var formN_DT = new MonthlyESIReportDataTable();
            var emolyeeDetailsTable = objDataSet.Tables[1];
            var daysWorkedTable = objDataSet.Tables[2];
            var ESITable = objDataSet.Tables[3];
            foreach (DataRow dr in emolyeeDetailsTable.Rows)
            {
                var formN_DR = formN_DT.NewMonthlyESIReportRow();
                formN_DR.EmployeeCode = dr["EmployeeCode"].ToString();
                formN_DR.EmployeeName = dr["EmployeeName"].ToString();

                var companyId = Convert.ToInt16(dr["CompanyId"]);
                // With no matching company, CompanyESICode stays unset.
                var company = ESITable.Select("CompanyId=" + companyId)?.FirstOrDefault();
                if (company != null)
                {
                    formN_DR.CompanyESICode = Convert.ToString(company["ESINumber"]);

                }
                formN_DR.ESINo = Convert.ToString(dr["ESINo"]);
                formN_DR.NameofDispencery = Convert.ToString(dr["ESIDispensary"]);
                // Convert.ToInt64 on a decimal rounds to the nearest whole number, with ties going
                // to the even neighbour, so 1234.50 becomes 1234 and 1235.50 becomes 1236. The
                // gross amount and the employee share are therefore whole numbers.
                formN_DR.ESIGrossAmount = Convert.ToDecimal(Convert.ToInt64(Convert.ToDecimal(dr["ESIGrossAmount"])));
                formN_DR.EmployeeESIContri = Convert.ToDecimal(Convert.ToInt64(Convert.ToDecimal(dr["EmployeeESIAmount"])));
                // The employer share is not rounded, so 65.25 stays 65.25.
                formN_DR.EmployerESIContri = Convert.ToDecimal(Convert.ToDecimal(dr["EmployerESIAmount"]));
                formN_DR.MasterCompanyName = MasterCompanyName;
                formN_DR.MasterCompanyAddress = MasterCompanyAddress;
                // The short name comes from the employee row first and is replaced below only when
                // the transfer lookup returns a non-blank StaffCode.
                formN_DR.CompanySName= Convert.ToString(dr["CompanySName"]);
                EmployeeDAL employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                var staff = employeeDAL.GetTransferedEmployeeByEmployeeCode(formN_DR.EmployeeCode, SalaryMonth, "");
                if (!string.IsNullOrWhiteSpace(staff.StaffCode))
                {
                    formN_DR.CompanySName = staff.CompanySName;
                }
                formN_DR.PayrollMonth = SalaryMonth;
                // The filter is built by concatenating the EmployeeId value; with no attendance
                // row, PayDays and PresentDays stay unset.
                var daysWorked = daysWorkedTable.Select("EmployeeId=" + dr["EmployeeId"])?.FirstOrDefault();
                if (daysWorked != null)
                {
                    formN_DR.PayDays = Convert.ToDecimal(daysWorked["PayDays"]);
                    formN_DR.PresentDays = Convert.ToDecimal(daysWorked["PresentCount"]);
                }
                formN_DT.AddMonthlyESIReportRow(formN_DR);
            }
            // The list order is header, then register.
            returnTable.Add(formN_dt);
            returnTable.Add(formN_DT);
            return returnTable;
        }
        /// <summary>
        /// Expects table 0 as the company header, table 1 as employee rows with LWF contributions
        /// and table 2 as pay and present days keyed by EmployeeId. It returns a list holding only
        /// the LWF register table.
        /// </summary>
        public List<DataTable> LWFRegister_Click(DataSet objDataSet, string SalaryMonth)
        {
            var returnTable = new List<DataTable>();

            var formN_dt = new CompanyESIDetailsDataTable();
            string MasterCompanyName = "";
            string MasterCompanyAddress = "";
            // Only the master company name and address from the first header row reach the
            // register, copied onto every row.
            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                var dr_compInfo = objDataSet.Tables[0].Rows[0];
                var formN_drc = formN_dt.NewCompanyESIDetailsRow();
                formN_drc.SalaryMonthYear = SalaryMonth;
                formN_drc.EstablishmentName = dr_compInfo["MasterCompanyName"].ToString();
                MasterCompanyName = dr_compInfo["MasterCompanyName"].ToString();
                MasterCompanyAddress = dr_compInfo["MasterCompanyAddress"].ToString();
                formN_dt.AddCompanyESIDetailsRow(formN_drc);
            }

            var formN_DT = new MonthlyLWFReportDataTable();
            var emolyeeDetailsTable = objDataSet.Tables[1];
            var daysWorkedTable = objDataSet.Tables[2];
            foreach (DataRow dr in emolyeeDetailsTable.Rows)
            {
                var formN_DR = formN_DT.NewMonthlyLWFReportRow();
                formN_DR.EmployeeCode = dr["EmployeeCode"].ToString();
                formN_DR.EmployeeName = dr["EmployeeName"].ToString();
                formN_DR.Grade = dr["Grade"].ToString();
                formN_DR.Team = dr["EmployeeName"].ToString();
                formN_DR.Designation = dr["Designation"].ToString();
                EmployeeDAL employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                var staff = employeeDAL.GetTransferedEmployeeByEmployeeCode(formN_DR.EmployeeCode, SalaryMonth, "");
                // Here a non-blank StaffCode from the transfer lookup replaces the designation
                // rather than the company short name.
                if (!string.IsNullOrWhiteSpace(staff.StaffCode))
                {
                    formN_DR.Designation = staff.Designation;
                }
                formN_DR.MasterCompanyName = MasterCompanyName;
                formN_DR.MasterCompanyAddress = MasterCompanyAddress;
                var companyId = Convert.ToInt16(dr["CompanyId"]);
                // Convert.ToDecimal throws InvalidCastException on DBNull, so both contribution
                // columns must hold values, unlike the PT amounts, which default to 0.
                formN_DR.EmployeeShare = Convert.ToDecimal(dr["LWFEmployeeContri"]);
                formN_DR.EmployerShare = Convert.ToDecimal(dr["LWFEmployerContri"]);
                formN_DR.CompanySName = Convert.ToString(dr["CompanySName"]);
                formN_DR.PayrollMonth = SalaryMonth;
                // If no row in table 2 matches this EmployeeId, PayDays and PresentDays stay
                // unset.
                var daysWorked = daysWorkedTable.Select("EmployeeId=" + dr["EmployeeId"])?.FirstOrDefault();
                if (daysWorked != null)
                {
                    formN_DR.PayDays = Convert.ToDecimal(daysWorked["PayDays"]);
                    formN_DR.PresentDays = Convert.ToDecimal(daysWorked["PresentCount"]);
                }
                formN_DT.AddMonthlyLWFReportRow(formN_DR);
            }
            // The list holds the register table alone.
            returnTable.Add(formN_DT);
            return returnTable;
        }
    }
}
