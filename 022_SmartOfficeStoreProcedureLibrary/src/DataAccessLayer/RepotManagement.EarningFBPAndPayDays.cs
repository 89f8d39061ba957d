/*
 * Builds the payroll report data behind earnings, FBP balance, present-day and theoretical-rate
 * reports, plus two distance helpers. The DataSet methods open the connection first, run several
 * ad hoc SQL strings through SmartOfficePayroll_FillDataTable, and close the connection in a
 * finally block, so it is released even when a query throws. The employee id lists for those SQL
 * strings pass through ToSafeIdList, which keeps only numeric entries, while GetFBPBalanceSheet
 * splits its list itself. GetFBPBalanceSheet builds its result row by row from scalar sums per
 * employee and FBP salary head. The distance helpers touch no database state; one calls the Google
 * Distance Matrix service and the other computes a great-circle distance locally.
 */
using System.Web.Mvc;
using System;
using System.Net;
using System.Xml;
using System.Device.Location;
using System.IO;

using System.Data;
using DocumentFormat.OpenXml;
using SmartOfficeStoreProcedureLibrary.Models;
using System.Linq;
using System.Web;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using ClosedXML.Excel;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RepotManagement : DatabaseGlobal
    {
        /// <summary>
        /// Earning Report
        /// </summary>
        public DataSet EarningReport(string EmployeeIds, string FromMonth, string ToMonth, string SortBy = " order by stringCode,NumericCode")
        {
            // The returned set holds up to four tables in a fixed order: merged earnings rows, all
            // salary heads, present days and net earnings. Callers reach them by index.
            DataSet dsReport = new DataSet();

            try
            {
                // The connection stays open across every query below. The finally block closes it
                // on both success and exception.
                this.OpenConnection();

                //Masrer Company
                MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(this._tenantDbContext, objSessionSystemUser);

                // Company name, PAN, TAN status and address are escaped because each is placed
                // inside single-quoted literals in the SELECT lists below. That way every report
                // row carries the company header columns.
                var objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();
                string MasterCompanyName = EscapeSqlText(objMasterCompany.MasterCompanyName);
                string CompanyPanno = EscapeSqlText(objMasterCompany.Panno);
                string CompanyTanno = EscapeSqlText(objMasterCompany.TANStatus);
                string MasterCompanyAddress = EscapeSqlText(objMasterCompany.MasterCompanyAddress);

                int GratuitySalaryHeadId = objMasterCompany.GratuitySalaryHeadId;
                string GratuitySalaryHeadName = "";

                SalaryHeadManagement objSalaryHead = new SalaryHeadManagement(this._tenantDbContext, objSessionSystemUser);

                GratuitySalaryHeadName = objSalaryHead.GetSalaryHeadNameBySalaryHeadId(GratuitySalaryHeadId);

                // Both dates are normalised to yyyy-MM-dd so they fit between the # delimiters of
                // the date literals. An unparsable date throws here, before any query runs.
                FromMonth = Convert.ToDateTime(FromMonth).ToString("yyyy-MM-dd");
                ToMonth = Convert.ToDateTime(ToMonth).ToString("yyyy-MM-dd");
                // Non-numeric entries are dropped before the list is placed in the IN clauses. For
                // example, "12, x,7" becomes "12,7".
                EmployeeIds = ToSafeIdList(EmployeeIds);

                DataTable dt = new DataTable();

                DataTable dtAdidtional = new DataTable();

                DataTable dtSalaryheads = new DataTable();

                DataTable dtPresentDay = new DataTable();

                DataTable dtNetE = new DataTable();
                DataTable dtFBP = new DataTable();


                // First source is the actual earning amounts, one row per employee, month and
                // salary head. Inner joins drop employees lacking a matching company, category or
                // department. BETWEEN includes both end months. SortBy is appended verbatim, so it
                // must be a complete ORDER BY clause.
                string _sqlCmd = "SELECT '" + MasterCompanyName + "' as MasterCompanyName,'" + CompanyPanno + "' as CompanyPanno,'" + CompanyTanno + "' as CompanyTanno,'" + MasterCompanyAddress + "' as MasterCompanyAddress,"
                                    + " Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Location, "
                                    + " Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType, Companies.CompanySName, "
                                    + " Departments.DepartmentSName, Categories.CategorySName, PRoll_EmployeeActualEarningSalaryHeads.SalaryMonthYear,"
                                    + " PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName "

                        + " FROM ((((Employees INNER JOIN PRoll_EmployeeActualEarningSalaryHeads ON Employees.EmployeeId = PRoll_EmployeeActualEarningSalaryHeads.EmployeeId)"
                        + " INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) "
                        + " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId "

                        + " where Employees.EmployeeId in (" + EmployeeIds + ") and SalaryMonthYear between #" + FromMonth + "# and #" + ToMonth + "# " + SortBy;


                SmartOfficePayroll_FillDataTable(_sqlCmd, "", dt);

                // Additional earnings are aliased to the same column names as the first query
                // (SalaryHeadAmount, SalaryHeadId, SalaryHeadName) so the merge below lines them
                // up. Here SalaryHeadId carries the AdditionalEarningId value.
                _sqlCmd = "SELECT '" + MasterCompanyName + "' as MasterCompanyName,'" + CompanyPanno + "' as CompanyPanno,'" + CompanyTanno + "' as CompanyTanno,'" + MasterCompanyAddress + "' as MasterCompanyAddress, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Location, "
                                  + " Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName , Employees.EmployementType, Companies.CompanySName, "
                                  + " Departments.DepartmentSName, Categories.CategorySName,PRoll_ActualEmployeeAdditionalEarning.SalaryMonthYear,"
                                  + " PRoll_ActualEmployeeAdditionalEarning.Amount as SalaryHeadAmount,  PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId as SalaryHeadId,"
                                  + " PRoll_AdditionalEarning.AdditionalEarningName as SalaryHeadName FROM ((((Employees INNER JOIN"
                                  + " Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId)"
                                  + " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeAdditionalEarning ON "
                                  + " Employees.EmployeeId = PRoll_ActualEmployeeAdditionalEarning.EmployeeId) INNER JOIN PRoll_AdditionalEarning ON "
                                  + " PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId "

                                  + " where Employees.EmployeeId in (" + EmployeeIds + ") and SalaryMonthYear between #" + FromMonth + "# and #" + ToMonth + "# " + SortBy;


                SmartOfficePayroll_FillDataTable(_sqlCmd, "", dtAdidtional);

                // dt has no primary key, so Merge appends the additional-earning rows after the
                // salary-head rows rather than matching them. Columns pair up by name.
                dt.Merge(dtAdidtional);

                // The full salary head list goes into the result unfiltered, for lookups by the
                // report consumer.
                _sqlCmd = " select * from PRoll_SalaryHeads ";
                SmartOfficePayroll_FillDataTable(_sqlCmd, "", dtSalaryheads);

                // Present-day rows use the same employee and month filter as the earnings queries.
                _sqlCmd = "select * from PRoll_EmployeeActualPresentDays where EmployeeId in (" + EmployeeIds + ")  and SalaryMonthYear between #" + FromMonth + "# and #" + ToMonth + "# ";
                SmartOfficePayroll_FillDataTable(_sqlCmd, "", dtPresentDay);

                // Net earnings are filtered on PayrollMonth rather than SalaryMonthYear, with the
                // same inclusive range.
                _sqlCmd = "select * from PRoll_EmployeeNetEarnings where EmployeeId in (" + EmployeeIds + ")  and PayrollMonth between #" + FromMonth + "# and #" + ToMonth + "# ";
                SmartOfficePayroll_FillDataTable(_sqlCmd, "", dtNetE);


                // This block has its own try, and its catch discards any exception. If the FBP
                // query fails, the report is still returned with only salary-head and
                // additional-earning rows in the first table.
                try
                {
                    // PaidInMonth is aliased to SalaryMonthYear and SubmittedProffAmount to
                    // SalaryHeadAmount, so FBP rows merge into the same columns. Only approved
                    // rows are selected.
                    _sqlCmd = "SELECT '" + MasterCompanyName + "' as MasterCompanyName,'" + CompanyPanno + "' as CompanyPanno,'" + CompanyTanno + "' as CompanyTanno,'" + MasterCompanyAddress + "' as MasterCompanyAddress, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Location, "
                                      + " Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType, Companies.CompanySName, "
                                      + " Departments.DepartmentSName, Categories.CategorySName, PRoll_FBPEmployeeProfSubmissionDetails.PaidInMonth as SalaryMonthYear,"
                                      + " PRoll_FBPEmployeeProfSubmissionDetails.SubmittedProffAmount as SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName "

                                      + " FROM ((((Employees INNER JOIN PRoll_FBPEmployeeProfSubmissionDetails ON Employees.EmployeeId = PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId)"
                                      + " INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) "
                                      + " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId "

                                      + " where Employees.EmployeeId in (" + EmployeeIds + ") and PaidInMonth between #" + FromMonth + "# and #" + ToMonth + "# and IsApproved='true'";

                    // Replace swaps every occurrence of the submission table name, in FROM, join,
                    // columns and WHERE alike. The query that actually runs therefore reads
                    // PRoll_FBPMonthlyPaidProofDetails.
                    SmartOfficePayroll_FillDataTable(_sqlCmd.Replace("PRoll_FBPEmployeeProfSubmissionDetails", "PRoll_FBPMonthlyPaidProofDetails"), "", dtFBP);

                    dt.Merge(dtFBP);
                }
                catch (Exception)
                {
                }


                // The order of these Add calls fixes the table indices 0 to 3 that callers rely
                // on.
                dsReport.Tables.Add(dt);
                dsReport.Tables.Add(dtSalaryheads);
                dsReport.Tables.Add(dtPresentDay);
                dsReport.Tables.Add(dtNetE);

            }
            finally
            {
                CloseConnection();
            }

            return dsReport;


        }


        /// <summary>
        /// Driving distance in miles
        /// </summary>
        public double GetDrivingDistanceInMiles(string origin, string destination)
        {
            // Origin and destination are concatenated into the query string as given. Imperial
            // units are requested so the distance text comes back ending in " mi".
            string url = "https://maps.googleapis.com/maps/api/distancematrix/xml?origins=" + origin + "&destinations=" + destination + "&mode=driving&sensor=false&language=en-EN&units=imperial&key=YOUR_GOOGLE_MAPS_API_KEY";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // The request is synchronous. GetResponse throws WebException on an HTTP error status,
            // so no zero is returned in that case.
            WebResponse response = request.GetResponse();
            Stream dataStream = response.GetResponseStream();
            StreamReader sreader = new StreamReader(dataStream);
            string responsereader = sreader.ReadToEnd();
            // The whole body is read into a string before the response is closed, so the XML
            // parsing below works on the in-memory copy.
            response.Close();

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(responsereader);

            // Only the first status element is checked. Any value other than "OK" yields 0, so a 0
            // result can mean either no route or a real zero distance.
            if (xmldoc.GetElementsByTagName("status")[0].ChildNodes[0].InnerText == "OK")
            {
                XmlNodeList distance = xmldoc.GetElementsByTagName("distance");
                return Convert.ToDouble(distance[0].ChildNodes[1].InnerText.Replace(" mi", ""));
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gives the straight-line great-circle distance in kilometres, not miles. GetDistanceTo
        /// returns metres, which are divided by 1000 and rounded to two decimals with default
        /// banker's rounding; for example, 12345.6 m becomes 12.3456 and then 12.35. A latitude
        /// outside ±90 or a longitude outside ±180 makes the GeoCoordinate constructor throw.
        /// </summary>
        public double GetDistanceBetweenPoints(double lat1, double long1, double lat2, double long2)
        {
            var sCoord = new GeoCoordinate(lat1, long1);
            var eCoord = new GeoCoordinate(lat2, long2);

            var meter = sCoord.GetDistanceTo(eCoord);

            var distanceInKilometer = meter / 1000;
            distanceInKilometer = Math.Round(distanceInKilometer, 2);

            return distanceInKilometer;
        }

        /// <summary>
        /// GetFBPBalanceSheet
        /// </summary>
        public DataTable GetFBPBalanceSheet(string EmployeeIds, string PayrollMonth, string SortBy = " order by stringCode,NumericCode")
        {
            // The columns are declared here, and rows are later added by position, so this order
            // must match the object array at the Rows.Add call.
            DataTable dsReport = new DataTable();

            dsReport.Columns.Add("EmployeeCode", typeof(string));
            dsReport.Columns.Add("EmployeeName", typeof(string));
            dsReport.Columns.Add("FBPHeadName", typeof(string));
            dsReport.Columns.Add("TotalYearlyLimit", typeof(decimal));
            dsReport.Columns.Add("TotalFBPEarnedTillNow", typeof(decimal));
            dsReport.Columns.Add("InvoiceSubmittedTilNow", typeof(decimal));
            dsReport.Columns.Add("AmontReleaseTillNow", typeof(decimal));
            dsReport.Columns.Add("InvoiceSubmittedCurrentMonth", typeof(decimal));
            dsReport.Columns.Add("TotalPayableCurrentMonth", typeof(decimal));




            string _FinancialYearStartDate = CommonFunction.GetFinancialYearBeginDate(PayrollMonth);
            DateTime _FinancialYearEndDate = CommonFunction.GetFinancialYearEndDateByMonth_DateTime(PayrollMonth);

            // The remaining-month count is whatever DateDiff_int returns between the payroll month
            // and the financial-year end, minus one, with negatives clamped to 0. For example, a
            // count of 4 gives 3 remaining months.
            int TotalMonthsRemaining = CommonFunction.DateDiff_int(DateInterval.Month, Convert.ToDateTime(PayrollMonth), _FinancialYearEndDate) - 1;
            if (TotalMonthsRemaining < 0)
                TotalMonthsRemaining = 0;

            // The normalised date goes into single-quoted literals here, unlike the # literals
            // used in the other reports.
            string _PayrollMonth = Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd");

            string sqlCmd = "Select * from Proll_Salaryheads where IsFBP=1";

            // Each FBP-flagged salary head produces one output row per employee.
            DataTable dtFBPHeads = SmartOfficePayroll_FillDataTable(sqlCmd, "");

            // This method splits the raw id list itself rather than using ToSafeIdList. Blank
            // entries are skipped, but a non-numeric entry makes Convert.ToInt32 throw and ends
            // the whole report.
            foreach (string _EmployeeId in EmployeeIds.Split(new char[] { ',' }))
            {
                if (!string.IsNullOrWhiteSpace(_EmployeeId))
                {
                    int _EmployeeIdValue = Convert.ToInt32(_EmployeeId);
                    // Employee details are fetched once per employee and supply only the code and
                    // name columns of each row.
                    EmployeeManagement objEmployee = new EmployeeManagement(this._tenantDbContext, objSessionSystemUser);
                    Employee objEmployeeModel = objEmployee.GetEmployeeDetails(_EmployeeIdValue);

                    foreach (DataRow drFBPHeads in dtFBPHeads.Rows)
                    {
                        String FBPHeadName = drFBPHeads["SalaryHeadName"].ToString();
                        String FBPHeadId = drFBPHeads["SalaryHeadId"].ToString();

                        decimal TotalFBPEarnedTillNow;
                        decimal FBPFixedCurrentMonth;
                        decimal TotalFBPEarnedTillNowTillMonth = 0;

                        // Sums FBP earned from the financial-year start through the payroll month,
                        // inclusive.
                        sqlCmd = "SELECT     sum(FBPAmount)   FROM  PRoll_EmployeeEarnedFBPMonthWise where SalaryMonthYear between '" + _FinancialYearStartDate + "' and '" + _PayrollMonth + "' and   EmployeeId=" + _EmployeeIdValue + " and SalaryHeadId=" + FBPHeadId;
                        TotalFBPEarnedTillNow = SmartOfficePayroll_ExecuteScalarDecimal(sqlCmd, "");

                        // Takes the fixed FBP rate for the payroll month and projects it over the
                        // remaining months.
                        sqlCmd = "SELECT     SalaryHeadAmount   FROM  PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryMonthYear ='" + _PayrollMonth + "' and   EmployeeId=" + _EmployeeIdValue + " and SalaryHeadId=" + FBPHeadId;
                        FBPFixedCurrentMonth = SmartOfficePayroll_ExecuteScalarDecimal(sqlCmd, "");
                        FBPFixedCurrentMonth = FBPFixedCurrentMonth * TotalMonthsRemaining;

                        // Earned so far plus the projection fills the TotalYearlyLimit column. For
                        // example, 6000 earned plus a 1000 rate times 3 months gives 9000.
                        TotalFBPEarnedTillNowTillMonth = TotalFBPEarnedTillNow + FBPFixedCurrentMonth;



                        decimal SubmittedProffAmount;

                        // Sums approved proof submissions over the year-to-date range; the result
                        // fills InvoiceSubmittedTilNow.
                        sqlCmd = "SELECT     sum(SubmittedProffAmount)   FROM  PRoll_FBPEmployeeProfSubmissionDetails where PaidInMonth between '" + _FinancialYearStartDate + "' and '" + _PayrollMonth + "' and   EmployeeId=" + _EmployeeIdValue + " and IsApproved=1 and SalaryHeadId=" + FBPHeadId;
                        SubmittedProffAmount = SmartOfficePayroll_ExecuteScalarDecimal(sqlCmd, "");


                        decimal DirectlyandMonthly;

                        // Sums approved monthly paid proofs over the same range; the result fills
                        // AmontReleaseTillNow.
                        sqlCmd = "SELECT     sum(SubmittedProffAmount)   FROM  PRoll_FBPMonthlyPaidProofDetails where PaidInMonth between '" + _FinancialYearStartDate + "' and '" + _PayrollMonth + "' and   EmployeeId=" + _EmployeeIdValue + " and IsApproved=1 and SalaryHeadId=" + FBPHeadId;
                        DirectlyandMonthly = SmartOfficePayroll_ExecuteScalarDecimal(sqlCmd, "");


                        decimal SubmittedProffAmountCurrentMonth;

                        // Same as the year-to-date submission sum, but limited to the payroll
                        // month alone.
                        sqlCmd = "SELECT     sum(SubmittedProffAmount)   FROM  PRoll_FBPEmployeeProfSubmissionDetails where PaidInMonth = '" + _PayrollMonth + "' and   EmployeeId=" + _EmployeeIdValue + " and IsApproved=1 and SalaryHeadId=" + FBPHeadId;
                        SubmittedProffAmountCurrentMonth = SmartOfficePayroll_ExecuteScalarDecimal(sqlCmd, "");


                        decimal DirectlyandMonthlyCurrentMonth;

                        // Same as the year-to-date monthly paid proof sum, but limited to the
                        // payroll month alone.
                        sqlCmd = "SELECT     sum(SubmittedProffAmount)   FROM  PRoll_FBPMonthlyPaidProofDetails where PaidInMonth ='" + _PayrollMonth + "' and   EmployeeId=" + _EmployeeIdValue + " and IsApproved=1 and SalaryHeadId=" + FBPHeadId;
                        DirectlyandMonthlyCurrentMonth = SmartOfficePayroll_ExecuteScalarDecimal(sqlCmd, "");



                        // Values are positional. Earned plus projection goes to TotalYearlyLimit,
                        // and the earned sum goes to TotalFBPEarnedTillNow; the remaining four
                        // follow the column order.
                        dsReport.Rows.Add(new object[] { objEmployeeModel.EmployeeCode,
                                                         objEmployeeModel.EmployeeName,
                                                         FBPHeadName,
                                                     TotalFBPEarnedTillNowTillMonth,
                                                     TotalFBPEarnedTillNow,
                                                     SubmittedProffAmount,
                                                     DirectlyandMonthly,
                                                     SubmittedProffAmountCurrentMonth,
                                                     DirectlyandMonthlyCurrentMonth
                        });





                    }

                }
            }



            return dsReport;


        }
        /// <summary>
        /// Pay and Present Day Report
        /// </summary>
        public DataSet PayandPresentDayReport(string EmployeeIds, string FromDate, string ToDate, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet dsReturn = new DataSet();

            try
            {
                this.OpenConnection();


                DataTable dtPresntday = new DataTable();

                // Every column of the present-days table is returned, with employee name and code
                // joined on. Ids are filtered and dates normalised inline. SortBy is appended as a
                // complete ORDER BY clause.
                string _sqlCmd = "SELECT Employees.EmployeeName, Employees.EmployeeCode, PRoll_EmployeeActualPresentDays.* FROM Employees INNER JOIN PRoll_EmployeeActualPresentDays ON Employees.EmployeeId = PRoll_EmployeeActualPresentDays.EmployeeId "

                                + " where Employees.EmployeeId in (" + ToSafeIdList(EmployeeIds) + ") and SalaryMonthYear between #" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# " + SortBy;


                SmartOfficePayroll_FillDataTable(_sqlCmd, "", dtPresntday);

                // The result holds a single table of present-day rows.
                dsReturn.Tables.Add(dtPresntday);

            }

            catch (Exception)
            {
                // A bare throw rethrows the exception with its stack intact, and the finally block
                // still closes the connection.
                throw;
            }
            finally
            {
                this.CloseConnection();
            }


            return dsReturn;


        }

        /// <summary>
        /// Theoretical Report
        /// </summary>
        public DataSet TheoriticalReport(string EmployeeIds, string FromDate, string ToDate, string SortBy = " order by stringCode,NumericCode")
        {

            DataSet dsReturn = new DataSet();

            try
            {
                this.OpenConnection();



                DataTable dt = new DataTable();

                // Returns theoretical fixed rates, one row per employee, month and salary head.
                // The Categories inner join selects no columns but still drops employees without a
                // matching category. Four salary head ids are excluded by number.
                string _sqlCmd = "SELECT     Employees.EmployeeId, Employees.EmployeeCode, Employees.EmployeeName, Departments.DepartmentSName, Employees.Grade, Employees.Team,  "
                    + "                      Employees.Location, Employees.EmployementType, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Companies.CompanySName,  "
                    + "                      PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryMonthYear, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadAmount,  "
                    + "                      PRoll_SalaryHeads.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName FROM   ((((      Employees INNER JOIN"
                    + "                      Companies ON Employees.CompanyId = Companies.CompanyId ) INNER JOIN"
                    + "                      Categories ON Employees.CategoryId = Categories.CategoryId ) INNER JOIN"
                    + "                      Departments ON Employees.DepartmentId = Departments.DepartmentId ) INNER JOIN"
                    + "                      PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails ON  "
                    + "                      Employees.EmployeeId = PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId  ) INNER JOIN"
                    + "                      PRoll_SalaryHeads ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId in (" + ToSafeIdList(EmployeeIds) + ") "
                    + " AND PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryMonthYear BETWEEN #" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and PRoll_SalaryHeads.SalaryHeadId not in(2,14,15,22) " + SortBy;

                SmartOfficePayroll_FillDataTable(_sqlCmd, "", dt);

                // The full salary head list becomes the second table, so callers can resolve heads
                // that the first table omits.
                _sqlCmd = "select * from PRoll_SalaryHeads";
                DataTable dt1 = new DataTable();

                SmartOfficePayroll_FillDataTable(_sqlCmd, "", dt1);

                // Rates go at index 0 and salary heads at index 1.
                dsReturn.Tables.Add(dt);
                dsReturn.Tables.Add(dt1);
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                this.CloseConnection();
            }


            return dsReturn;


        }

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise each entry is trimmed and kept only
        /// if it parses as a long, with order and duplicates preserved. For example, " 5,abc, 9 ,"
        /// becomes "5,9".
        /// </summary>
        private static string ToSafeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return ids;

            long parsedId;
            return string.Join(",", ids.Split(',')
                                       .Select(id => id.Trim())
                                       .Where(id => long.TryParse(id, out parsedId)));
        }


    }

}
