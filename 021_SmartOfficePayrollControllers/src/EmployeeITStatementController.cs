/*
 * Builds an employee's income-tax statement as a PDF download from stored declaration data for a
 * chosen financial year. Index seeds the year picker with the financial year that contains today.
 * EmployeeITStatementClick reads the selected year and the employee held in session, and fetches a
 * multi-table DataSet. It copies each table, by position, into a typed report table, binds those
 * tables to an RDLC local report, and passes the viewer to ExporReport, which renders the bytes
 * and writes them straight to the HTTP response as an attachment.
 */
using Microsoft.Reporting.WebForms;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary;
using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using eTimeMate_Library;
using ReportModel = SmartOfficeStoreProcedureLibrary.Models.ReportModel;

namespace SmartOfficePayroll.Controllers
{
    /// <summary>
    /// MVC controller for the IT statement screen; it keeps no state between requests apart from
    /// what it reads from Session and the form.
    /// </summary>
    public class EmployeeITStatementController : Controller
    {
        /// <summary>
        /// Shows the selection page with the financial-year list and a model whose TaxableYear
        /// defaults to the start year of the current April–March financial year.
        /// </summary>
        public ActionResult Index()
        {
            ListManagement objListDAL = new ListManagement();
            ViewBag.FinancialYearList = objListDAL.GetSelectList("FinancialYear", "", "", "", false, false, false, "");
            int year = 0;
            // Financial years run April to March, so January to March still belong to the year
            // that began the previous April. For example, February 2024 gives 2023, and April 2024
            // gives 2024.
            if (System.DateTime.Now.Month > 3)
            {
                year = System.DateTime.Now.Year;
            }
            else
            {
                year = System.DateTime.Now.Year - 1;
            }

            // EmployeeId 0 leaves no employee preselected; TaxableYear is a string because the
            // view compares it with the dropdown values.
            ReportModel objEmployeeITStatementModel = new ReportModel { EmployeeId = 0 ,TaxableYear  = year.ToString()};
            return View(objEmployeeITStatementModel);
        }
        /// <summary>
        /// Handles the statement request: builds eight typed tables from the stored-procedure
        /// result, renders them through EmployeeITStatementReport.rdlc and streams the PDF to the
        /// browser.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeITStatementClick(FormCollection objFormCollection)
        {
            // The dropdown value is the financial year's start year. A missing value converts to
            // 0, and text that is not a number throws.
            int intYear = Convert.ToInt16(objFormCollection["drp_FinancialYearList"]);
            // The signed-in employee comes from Session, not from the form, so a user can only
            // request their own statement; a missing session entry leaves this null.
            ESSEmployee objESSEmployee = Session["objESSEmployee"] as ESSEmployee;
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            StringBuilder strReturn = new StringBuilder();
            // Only the Year parts of these two dates are used, as the report's begin and end
            // years. For example, 2023 yields BeginYear "2023" and EndYear "2024".
            DateTime startdate = Convert.ToDateTime(intYear.ToString() + "-04-01");
            DateTime enddate = Convert.ToDateTime((intYear + 1).ToString() + "-03-01");
            ListManagement objListDAL = new ListManagement();
            // Both select lists are refilled, as in Index; the employee list is limited to active
            // records whose status is 'Working'.
            ViewBag.FinancialYearList = objListDAL.GetSelectList("FinancialYear", "", "", "", false, false, false, "");
            ViewBag.EmployeeList = objListDAL.GetSelectList("Employees", "EmployeeId", "EmployeeName", "RecordStatus=1 and Status='Working'", false, false, false, "");
            // The raw form text of the year, or "" when the field is absent, is kept only to build
            // the download file name.
            string hlkstart = objFormCollection["drp_FinancialYearList"] == null ? "" : Convert.ToString(objFormCollection["drp_FinancialYearList"].ToString());
            EmployeeTDSExemptionManagement objEmployeeTDSExemptionManagement = new EmployeeTDSExemptionManagement();
            // The procedure's result tables are read strictly by index 0 to 7 below, so their
            // order is part of the contract with GetITStatementDataSet.
            DataSet ds = new EmployeeITStatementManagent(null, null).GetITStatementDataSet(Convert.ToInt16(objESSEmployee.EmployeeId), Convert.ToInt16(intYear));
            DateTime FromDate = CommonFunction.GetFinancialYearBeginDateByYear_DateTime(intYear);
            DateTime ToDate = CommonFunction.GetFinancialYearEndDate_DateTimeByYear(intYear);
            string strFileName = "";
            Payroll.EmployeeDeatilsDataTable dt = new Payroll.EmployeeDeatilsDataTable();
            // Table 0 holds the employee header. If it has several rows, every row is copied, but
            // strFileName ends up with the last row's code.
            DataTable dtEmp = ds.Tables[0];
            foreach (DataRow dr in dtEmp.Rows)
            {
                Payroll.EmployeeDeatilsRow dr1 = dt.NewEmployeeDeatilsRow();
                dr1.BeginYear = Convert.ToString(startdate.Year);
                dr1.EndYear = Convert.ToString(enddate.Year);
                dr1.FatherName = Convert.ToString(dr["FatherName"]);
                dr1.Designation = Convert.ToString(dr["Designation"]);
                // The employee code is both shown on the report and reused as the leading part of
                // the output file name.
                dr1.EmployeeCode = strFileName = Convert.ToString(dr["EmployeeCode"]);
                dr1.EmployeeName = Convert.ToString(dr["EmployeeName"]);
                dr1.Gender = Convert.ToString(dr["Gender"]);
                dr1.ContactNo = Convert.ToString(dr["ContactNo"]);
                // Dates are pre-formatted as text, for example "05-Mar-1990", because the typed
                // report columns are strings.
                dr1.DOB = Convert.ToDateTime(dr["DOB"]).ToString("dd-MMM-yyyy");
                dr1.DOJ = Convert.ToDateTime(dr["DOJ"]).ToString("dd-MMM-yyyy");
                dr1.Location = Convert.ToString(dr["Location"]);
                dr1.PANNo = Convert.ToString(dr["PANNo"]);
                dt.AddEmployeeDeatilsRow(dr1);
            }
            // Each nested block below fills one typed table from the next DataSet table. An empty
            // source table leaves its typed table empty, and the report still receives it.
            Payroll.objDeductionUnderChapviADataSetDataTable ds1 = new Payroll.objDeductionUnderChapviADataSetDataTable();
            {
                DataTable dt1 = ds.Tables[1];
                if (dt1.Rows.Count > 0)
                {
                    foreach (DataRow dr1 in dt1.Rows)
                    {
                        Payroll.objDeductionUnderChapviADataSetRow dr2 = ds1.NewobjDeductionUnderChapviADataSetRow();
                        // A null declared amount becomes 0 so the report shows zero rather than a
                        // blank.
                        dr2.DeclaredAmount = dr1["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr1["DeclaredAmount"]); ;
                        dr2.ExemptionName = Convert.ToString(dr1["ExemptionName"]);
                        ds1.AddobjDeductionUnderChapviADataSetRow(dr2);
                    }
                }

                Payroll.objDeductionNotUnderChapviADataSetDataTable ds2 = new Payroll.objDeductionNotUnderChapviADataSetDataTable();
                {
                    DataTable dt2 = ds.Tables[2];
                    if (dt2.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt2.Rows)
                        {
                            Payroll.objDeductionNotUnderChapviADataSetRow dr2 = ds2.NewobjDeductionNotUnderChapviADataSetRow();
                            dr2.DeclaredAmount = dr["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["DeclaredAmount"]); ;
                            dr2.ExemptionName = Convert.ToString(dr["ExemptionName"]);
                            ds2.AddobjDeductionNotUnderChapviADataSetRow(dr2);
                        }
                    }

                    // Table 3 holds yearly salary-head amounts, mapped to AnnualDeclared and
                    // TDSRef.
                    Payroll.objEmployeeFBPDeclarationDataSetDataTable ds3 = new Payroll.objEmployeeFBPDeclarationDataSetDataTable();
                    {
                        DataTable dt3 = ds.Tables[3];
                        if (dt3.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dt3.Rows)
                            {
                                Payroll.objEmployeeFBPDeclarationDataSetRow dr2 = ds3.NewobjEmployeeFBPDeclarationDataSetRow();
                                dr2.AnnualDeclared = dr["YearlyTotalAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["YearlyTotalAmount"]); ;
                                dr2.TDSRef = Convert.ToString(dr["SalaryHeadName"]);
                                ds3.AddobjEmployeeFBPDeclarationDataSetRow(dr2);
                            }
                        }

                        Payroll.objEmployeeHRATaxDataSetDataTable ds4 = new Payroll.objEmployeeHRATaxDataSetDataTable();
                        {
                            DataTable dt4 = ds.Tables[4];
                            if (dt4.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt4.Rows)
                                {
                                    Payroll.objEmployeeHRATaxDataSetRow dr2 = ds4.NewobjEmployeeHRATaxDataSetRow();
                                    dr2.DeclaredAmount = dr["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["DeclaredAmount"]); ;
                                    dr2.ExemptionName = Convert.ToString(dr["ExemptionName"]);
                                    ds4.AddobjEmployeeHRATaxDataSetRow(dr2);
                                }
                            }

                            Payroll.objEmployeeOtherIncomeDataSetDataTable ds5 = new Payroll.objEmployeeOtherIncomeDataSetDataTable();
                            {
                                DataTable dt5 = ds.Tables[5];
                                if (dt5.Rows.Count > 0)
                                {
                                    foreach (DataRow dr in dt5.Rows)
                                    {
                                        Payroll.objEmployeeOtherIncomeDataSetRow dr2 = ds5.NewobjEmployeeOtherIncomeDataSetRow();
                                        // Each source row can carry two named other-income
                                        // amounts. They are split into separate report rows, and
                                        // an amount of zero or less is treated as absent.
                                        decimal otherIncome1 = dr["OtherIncome1"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["OtherIncome1"]);
                                        decimal otherIncome2 = dr["OtherIncome2"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["OtherIncome2"]);
                                        string otherIncome1Name = Convert.ToString(dr["OtherIncome1Name"]);
                                        string otherIncome2Name = Convert.ToString(dr["OtherIncome2Name"]);
                                        if (otherIncome1 > 0)
                                        {
                                            dr2.DeclaredAmount = otherIncome1;
                                            dr2.ExemptionName = otherIncome1Name;
                                        }
                                        // If both amounts are positive, the first row is committed
                                        // and a fresh row is started for the second. For example,
                                        // 5000 and 2000 produce two rows, while 0 and 2000 produce
                                        // one row holding 2000.
                                        if (otherIncome2 > 0)
                                        {
                                            if (otherIncome1 > 0)
                                            {
                                                ds5.AddobjEmployeeOtherIncomeDataSetRow(dr2);
                                                dr2 = ds5.NewobjEmployeeOtherIncomeDataSetRow();
                                            }
                                            dr2.DeclaredAmount = otherIncome2;
                                            dr2.ExemptionName = otherIncome2Name;
                                        }
                                        // This add runs for every source row, so a row where
                                        // neither amount is positive still adds one row with no
                                        // amount or name set.
                                        ds5.AddobjEmployeeOtherIncomeDataSetRow(dr2);
                                    }
                                }

                                Payroll.objEmployeeSelfOccupiedHousePropertyDataSetDataTable ds6 = new Payroll.objEmployeeSelfOccupiedHousePropertyDataSetDataTable();
                                {
                                    DataTable dt6 = ds.Tables[6];
                                    if (dt6.Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in dt6.Rows)
                                        {
                                            Payroll.objEmployeeSelfOccupiedHousePropertyDataSetRow dr2 = ds6.NewobjEmployeeSelfOccupiedHousePropertyDataSetRow();
                                            // The caption is fixed text, not read from the data,
                                            // so every house-property row carries the same label.
                                            dr2.ExemptionName = "1. House/property income or loss (enter loss as negative)";
                                            dr2.InterestPaidDuringYear = dr["InterestPaidDuringYear"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["InterestPaidDuringYear"]);
                                            dr2.LoanSanctionAmount = dr["LoanSanctionAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["LoanSanctionAmount"]);
                                            dr2.PropertyValueAmount = dr["PropertyValueAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["PropertyValueAmount"]);
                                            dr2.TotalEligibleDeduction = dr["TotalEligibleDeduction"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["TotalEligibleDeduction"]);
                                            dr2.PropertyAddress = Convert.ToString(dr["PropertyAddress"]);
                                            // A null joint-loan flag reads as "No"; otherwise the
                                            // boolean maps to "Yes" or "No".
                                            dr2.IsJointLoan = dr["IsJointLoan"] == DBNull.Value ? "No" : Convert.ToBoolean(dr["IsJointLoan"]) ? "Yes" : "No";
                                            // The percentage gets a "%" suffix for display, for
                                            // example 50 becomes "50%", and it stays blank when
                                            // null.
                                            dr2.ContributionPer = Convert.ToString(dr["ContributionPer"] == DBNull.Value ? "" : dr["ContributionPer"].ToString() + "%");
                                            dr2.InterestPaidDuringYearJointApplicant = Convert.ToString(dr["InterestPaidDuringYearJointApplicant"] == DBNull.Value ? "" : dr["InterestPaidDuringYearJointApplicant"]);
                                            dr2.JointOwnerName = Convert.ToString(dr["ContributionPer"] == DBNull.Value ? "" : dr["JointOwnerName"]);
                                            dr2.JointOwnerRelationShip = Convert.ToString(dr["JointOwnerRelationShip"] == DBNull.Value ? "" : dr["JointOwnerRelationShip"]);
                                            // Construction and possession dates show as
                                            // dd-MMM-yyyy, or as an empty string when null, so
                                            // rows without these dates still render.
                                            dr2.ConstructionCompletionDate = dr["ConstructionCompletionDate"] != DBNull.Value ? Convert.ToDateTime(dr["ConstructionCompletionDate"]).ToString("dd-MMM-yyyy") : "";
                                            dr2.PosessionDate = dr["PosessionDate"] != DBNull.Value ? Convert.ToDateTime(dr["PosessionDate"]).ToString("dd-MMM-yyyy") : "";
                                            ds6.AddobjEmployeeSelfOccupiedHousePropertyDataSetRow(dr2);
                                        }
                                    }

                                    Payroll.objSectoin80TTADataSetDataTable ds7 = new Payroll.objSectoin80TTADataSetDataTable();
                                    {
                                        DataTable dt7 = ds.Tables[7];
                                        if (dt7.Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in dt7.Rows)
                                            {
                                                Payroll.objSectoin80TTADataSetRow dr2 = ds7.NewobjSectoin80TTADataSetRow();
                                                dr2.DeclaredAmount = dr["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["DeclaredAmount"]);
                                                ;
                                                dr2.ExemptionName = Convert.ToString(dr["ExemptionName"]);
                                                ds7.AddobjSectoin80TTADataSetRow(dr2);
                                            }
                                        }
                                        SettingsDAL objSettingsDAL = new SettingsDAL();
                                        string strFilePath = objSettingsDAL.GetSettingsScaler("MasterSettings", "EmployeeDocumentRepository", "");
                                        // The viewer is used only to host a LocalReport for
                                        // rendering and is never placed on a page.
                                        ReportViewer ReportViewer1 = new ReportViewer();

                                        {
                                            try
                                            {
                                                // The RDLC path is resolved from the application
                                                // base directory, so the report file must be
                                                // deployed under Reports with that exact name.
                                                ReportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "/Reports/EmployeeITStatementReport.rdlc";
                                                // Clearing first ensures only the tables added below
                                                // are bound.
                                                ReportViewer1.LocalReport.DataSources.Clear();
                                                ReportViewer1.LocalReport.EnableExternalImages = true;
                                                // Each ReportDataSource name must match a dataset
                                                // name declared inside the RDLC. A report dataset
                                                // with no matching source makes rendering fail.
                                                ReportDataSource datasource = new ReportDataSource("EmployeeDetails", dt.DefaultView);
                                                ReportViewer1.LocalReport.DataSources.Add(datasource);

                                                ReportDataSource datasource1 = new ReportDataSource("DeductionUnderChapviA", ds1.DefaultView);
                                                ReportViewer1.LocalReport.DataSources.Add(datasource1);
                                                ReportDataSource datasource2 = new ReportDataSource("DeductionNotUnderChapviA", ds2.DefaultView);
                                                ReportViewer1.LocalReport.DataSources.Add(datasource2);
                                                ReportDataSource datasource31 = new ReportDataSource("EmployeeHRATax", ds4.DefaultView);
                                                ReportViewer1.LocalReport.DataSources.Add(datasource31);
                                                ReportDataSource entryDataTable3 = new ReportDataSource("EmployeeOtherIncome", ds5.DefaultView);
                                                ReportViewer1.LocalReport.DataSources.Add(entryDataTable3);
                                                ReportDataSource datasource4 = new ReportDataSource("EmployeeSelfOccupiedHouseProperty", ds6.DefaultView);
                                                ReportViewer1.LocalReport.DataSources.Add(datasource4);
                                                ReportDataSource entryDataTable33 = new ReportDataSource("objSectoin80TTADataSetDataTable", ds7.DefaultView);
                                                ReportViewer1.LocalReport.DataSources.Add(entryDataTable33);


                                                // For example, code "EMP 01" and year 2023 give
                                                // "EMP01_EmployeeITStatement_2023_" followed by the
                                                // current time as ddMMyyyyHHmmss; removing the
                                                // spaces keeps the header's file name unbroken.
                                                string subPath = strFileName.Replace(" ", "") + "_EmployeeITStatement_" + hlkstart + "_" + DateTime.Now.ToString("ddMMyyyyHHmmss");
                                                // Rendering and writing the response both happen
                                                // inside ExporReport, which also ends the response.
                                                ExporReport(ReportViewer1, "PDF", subPath, "EmployeeITStatementReport");

                                                ReportViewer1.LocalReport.ReleaseSandboxAppDomain();
                                            }

                                            finally
                                            {
                                                // The finally block disposes the viewer even when
                                                // the report path, binding or rendering throws.
                                                if (ReportViewer1 != null)
                                                {
                                                    ((IDisposable)ReportViewer1).Dispose();
                                                }
                                            }

                                        }
                                        // The JSON result is built only if control returns here
                                        // after the export call.
                                        return Json(new { status = false, desc = "EmployeeITStatementReport Generated Successfully." }, JsonRequestBehavior.AllowGet);

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Renders the given viewer's local report in the requested format and sends it as a
        /// downloadable file named FileName plus extension. ReportName is accepted but not read.
        /// </summary>
        protected void ExporReport(ReportViewer ReportViewer1, string extension, String FileName, String ReportName)
        {

            Warning[] warnings;
            string[] streamids;
            string mimeType;
            string encoding;
            string filenameExtension;


            // A null device-info argument makes Render use the format's default settings. The
            // returned mimeType is what the response later advertises.
            byte[] bytes = ReportViewer1.LocalReport.Render(extension, null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);


            // Render takes format names such as "Excel" and "PDF", but the file name needs
            // lowercase extensions. For example, "Excel" becomes "xls" and "PDF" becomes "pdf";
            // any other format name is used unchanged as the extension.
            if (extension == "Excel")
            {
                extension = "xls";
            }
            if (extension == "PDF")
            {
                extension = "pdf";
            }


            // Output is buffered, and anything already written is cleared, so the rendered bytes
            // are the whole body.
            Response.Buffer = true;
            Response.Clear();
            Response.ContentType = mimeType;
            // The attachment disposition makes the browser download the file instead of displaying
            // it inline.
            Response.AddHeader("content-disposition", "attachment; filename= " + FileName + "." + extension);

            Response.OutputStream.Write(bytes, 0, bytes.Length);
            // Flush sends the buffered file, and End then stops the request so nothing more is
            // written after the document.
            Response.Flush();
            Response.End();
            ReportViewer1.LocalReport.ReleaseSandboxAppDomain();
        }
    }
}
