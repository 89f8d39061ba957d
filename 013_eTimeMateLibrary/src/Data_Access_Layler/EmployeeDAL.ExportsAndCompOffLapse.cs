/*
 * Builds comma-separated exports of employee login, reporting-manager and personal details, and
 * answers single-value lookups on the Employees and EmployeeReportingManagers tables. It does this
 * by writing SQL text and running it through the inherited eTime_ helpers. Numeric ids are passed
 * through ToIdLiteral or ToIdListLiteral before they are joined into the SQL, and text values have
 * their single quotes doubled. validateEmployee checks a hashtable of employee fields in a fixed
 * order and returns the first failure message, or "" when every check passes. The comp-off methods
 * find approved requests that are unused and not yet lapsed, flag the ones older than their
 * category's lapse days, and subtract their LeaveStatus from the comp-off leave balance.
 * ResetEmployeeCompoffLapse clears those flags again.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using static eTimeMate.DatabaseGlobal;
using ClosedXML.Excel;
using System.Xml.Serialization;
using NCalc;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Collections.Generic;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeDAL : eTimeMate.DatabaseGlobal
    {

        /// <summary>
        /// Returns CSV text: a header line, then one line per row of vw_EmployeeBasicDetails that
        /// the current user's filter admits. Values are joined as they stand, with no quoting and
        /// no comma replacement, unlike ExportEmployeeOtherDetails.
        /// </summary>
        public string ExportEmployeeLoginDetails()
        {
            System.Data.DataTable Employees = new System.Data.DataTable();
            // No extra condition is added to the session user's filter.
            // ExportEmployeeReportingManagerDetails makes the same call, so both exports cover the
            // same set of employees.
            string FilterExpression = GetSystemUserfilterExpression("", true);
            eTime_FillDataTable(vw_EmployeeBasicDetails, FilterExpression, Employees);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            HolidayGroupDAL objHolidayGroupDAL = new HolidayGroupDAL(_tenantDbContext, objSessionSystemUser);
            ShiftGroupDAL objShiftGroupDAL = new ShiftGroupDAL(_tenantDbContext, objSessionSystemUser);
            string header = "EmployeeCode,EmployeeName,Location,LoginName,LoginPassword";
            sb.AppendLine(header);
            foreach (DataRow row in Employees.Rows)
            {
                string EmployeeId = row["EmployeeId"].ToString();
                string CompanyId = row["CompanyId"].ToString();
                string EmployeeName = row["EmployeeName"].ToString();
                string EmployeeCode = row["EmployeeCode"].ToString();
                string LoginName = row["LoginName"].ToString();
                string LoginPassword = row["LoginPassword"].ToString();
                string Location = row["LocationCode"].ToString();
                // Only a non-blank stored password is passed to CommonFunction.Decrypt, so an
                // employee without a password gets an empty last column.
                if (!String.IsNullOrWhiteSpace(LoginPassword))
                {
                    LoginPassword = CommonFunction.Decrypt(LoginPassword);
                }
                string totalData = "";




                // The column order must match the header written at the start, because consumers
                // read the columns by position.
                totalData = EmployeeCode + "," + EmployeeName + "," + Location + "," + LoginName + "," + LoginPassword;
                sb.AppendLine(totalData);

            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns CSV text with one line per employee whose name is not blank. Several managers
        /// share a single column, separated by semicolons, so one comma-separated field can hold
        /// them all. Example: manager rows 5 (level 1) and 9 (level 2) produce a codes column such
        /// as "E5;E9;", a level column of "1;2;" and a names column listing both names in the same
        /// order.
        /// </summary>
        public string ExportEmployeeReportingManagerDetails()
        {
            System.Data.DataTable Employees = new System.Data.DataTable();
            string FilterExpression = GetSystemUserfilterExpression("", true);
            eTime_FillDataTable(vw_EmployeeBasicDetails, FilterExpression, Employees);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            HolidayGroupDAL objHolidayGroupDAL = new HolidayGroupDAL(_tenantDbContext, objSessionSystemUser);
            ShiftGroupDAL objShiftGroupDAL = new ShiftGroupDAL(_tenantDbContext, objSessionSystemUser);
            string header = "EmployeeCode,EmployeeName,Location,SupervisorEmployeeCode,LoginName,ManagerLevel,SupervisorEmployeeName";
            sb.AppendLine(header);
            foreach (DataRow row in Employees.Rows)
            {
                string EmployeeId = row["EmployeeId"].ToString();
                string EmployeeName = row["EmployeeName"].ToString();
                string EmployeeCode = row["EmployeeCode"].ToString();
                string LocationCode = row["LocationCode"].ToString();
                string totalData = "";
                // A row with a blank name is skipped entirely, so the output can have fewer lines
                // than the view has rows.
                if (!String.IsNullOrWhiteSpace(EmployeeName))
                {
                    totalData = totalData + EmployeeCode + ",";
                    // Single quotes are removed from the name and the location code, but commas
                    // are kept.
                    totalData = totalData + EmployeeName.Trim().Replace("'", "") + ",";
                    totalData = totalData + LocationCode.Trim().Replace("'", "") + ",";
                    // Item1 holds the manager ids, each followed by a comma, and Item2 holds the
                    // levels, each followed by a semicolon. Both are built from the same rows in
                    // the same order, so the nth id and the nth level belong together.
                    Tuple<string, string> Results = GetReportToIdsManagerLevel(EmployeeId.Trim());
                    // The login name comes from the UserId on the employee's reporting-manager
                    // record. It is looked up separately from the ids and levels.
                    string LoginName = GetReportToLoginName(EmployeeId.Trim());
                    string ReportToIds = Results.Item1;

                    string ManagerLevel = Results.Item2;

                    string EmployeeCodes = "";
                    string EmployeeNames = "";
                    // Splitting "5,9," gives "5", "9" and a trailing empty piece. The whitespace
                    // check drops the empty piece, so only real ids are looked up.
                    foreach (string ReportToIdsArrElement in ReportToIds.Split(','))
                    {
                        if (!String.IsNullOrWhiteSpace(ReportToIdsArrElement))
                        {
                            string ReportingManagerEmployeeCode = GetEmployeeCodeByEmployeeId(ReportToIdsArrElement.ToString());
                            string ReportingManagerEmployeeName = GetEmployeeNameOnlyByEmployeeId(ReportToIdsArrElement);

                            EmployeeCodes = EmployeeCodes + ReportingManagerEmployeeCode + ";";
                            EmployeeNames = EmployeeNames + ReportingManagerEmployeeName + ";";
                        }
                    }
                    // Each code already ends with ';'. The comma added here closes the whole codes
                    // column.
                    totalData = totalData + EmployeeCodes + ",";

                    // The names column is last on the line, so no closing comma follows it.
                    totalData = totalData + LoginName + "," + ManagerLevel + "," + EmployeeNames;
                    sb.AppendLine(totalData);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Parses the id as a long using the invariant culture and prints it back, so only a plain
        /// integer ever reaches the SQL text. " 12 " becomes "12" and "-3" stays "-3". Input such
        /// as "12a" throws FormatException, and null throws ArgumentNullException.
        /// </summary>
        private static string ToIdLiteral(string id)
        {
            return long.Parse(id, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Splits on commas, drops blank pieces and normalises each remaining piece with
        /// ToIdLiteral. For example, "232,432," becomes "232,432". An input with no ids gives an
        /// empty string, and a null input throws when Split is called.
        /// </summary>
        private static string ToIdListLiteral(string ids)
        {
            return string.Join(",", ids.Split(',').Where(s => !string.IsNullOrWhiteSpace(s)).Select(ToIdLiteral));
        }
        /// <summary>
        /// Runs one query over the employee's reporting-manager rows and returns two parallel
        /// strings, as described where they are consumed. An employee with no rows gets ("", "").
        /// </summary>
        private Tuple<string, string> GetReportToIdsManagerLevel(string EmployeeId)
        {
            string Ids = "";
            string Levels = "";
            string gettingsql = "Select * from EmployeeReportingManagers where EmployeeId=" + ToIdLiteral(EmployeeId);
            DataTable dtemp = new DataTable();
            eTime_FillDataTable(gettingsql, "", dtemp);
            foreach (DataRow row in dtemp.Rows)
            {
                Ids = Ids + row["ReportingManagerId"].ToString() + ",";
                Levels = Levels + row["ManagerLevel"].ToString() + ";";
            }
            return new Tuple<string, string>(Ids, Levels);
        }
        /// <summary>
        /// Runs the same query as GetReportToIdsManagerLevel but keeps only the comma-terminated
        /// manager ids. Returns "" when there are no rows.
        /// </summary>
        private string GetReportToIds(string EmployeeId)
        {
            string Ids = "";
            string gettingsql = "Select * from EmployeeReportingManagers where EmployeeId=" + ToIdLiteral(EmployeeId);
            DataTable dtemp = new DataTable();
            eTime_FillDataTable(gettingsql, "", dtemp);
            foreach (DataRow row in dtemp.Rows)
            {
                Ids = Ids + row["ReportingManagerId"].ToString() + ",";
            }
            return Ids;
        }
        /// <summary>
        /// Runs the same query as GetReportToIdsManagerLevel but keeps only the
        /// semicolon-terminated levels. Returns "" when there are no rows.
        /// </summary>
        private string GetManagerLevel(string EmployeeId)
        {
            string Levels = "";
            string gettingsql = "Select * from EmployeeReportingManagers where EmployeeId=" + ToIdLiteral(EmployeeId);
            DataTable dtemp = new DataTable();
            eTime_FillDataTable(gettingsql, "", dtemp);
            foreach (DataRow row in dtemp.Rows)
            {
                Levels = Levels + row["ManagerLevel"].ToString() + ";";
            }
            return Levels;
        }
        /// <summary>
        /// Makes two scalar lookups: first the UserId on the employee's reporting-manager record,
        /// then that user's LoginName in SystemUsers.
        /// </summary>
        private string GetReportToLoginName(string EmployeeId)
        {
            string gettingsql = "";
            string UserId = "";
            string LoginName = "";
            gettingsql = "Select UserId from EmployeeReportingManagers where EmployeeId=" + ToIdLiteral(EmployeeId);
            UserId = eTime_ExecuteScalarStr(gettingsql);
            // A blank UserId ends the lookup, and the method returns an empty login name without
            // running the second query.
            if (!String.IsNullOrWhiteSpace(UserId))
            {
                gettingsql = "Select LoginName from SystemUsers where UserId=" + UserId;
                LoginName = eTime_ExecuteScalarStr(gettingsql);
            }
            return LoginName;
        }
        #region "getting mails"
        /// <summary>
        /// Get all the reportingid FROM the Passed in employee ids with working status only
        /// </summary>
        /// <param name="EmployeeId">"232,432,"</param>
        /// <returns>table of distinct ReportingManagerId</returns>
        public DataTable GetDistinctReportToIdsEmailDataTable(string EmployeeId, string AccountName = "")
        {

            // The join keeps only rows that pass Status='Working' and RecordStatus=1. The ids are
            // normalised first, so "232,432," becomes "in(232,432)". distinct collapses a manager
            // shared by several listed employees into a single row.
            string gettingsql = "SELECT distinct ReportingManagerId"
                                + " FROM EmployeeReportingManagers"
                                + " INNER JOIN Employees"
                                + " ON EmployeeReportingManagers.EmployeeId = Employees.EmployeeId"

                                + " where Employees.EmployeeId in(" + ToIdListLiteral(EmployeeId) + ") and  Status='Working' and RecordStatus=1";

            DataTable dtemp = new DataTable();
            // AccountName is passed on to the fill helper unchanged. Its default of "" is used
            // when the caller does not give one.
            eTime_FillDataTable(gettingsql, "", dtemp, AccountName);
            return dtemp;
        }
        /// <summary>
        /// get the employees reporting to the manager id
        /// </summary>
        /// <param name="ReportingManagerId"></param>
        /// <returns>2,3 these ids belongs to employees reporting to the manager</returns>
        public string GetDistinctEmployeeidsByReportingManagerId(string ReportingManagerId, string AccountName = "")
        {
            // There is no status or RecordStatus filter here, unlike
            // GetDistinctWorkingEmployeeidsByReportingManagerId, so every employee linked to the
            // manager is returned.
            string gettingsql = "SELECT distinct EmployeeId"
                                + " FROM EmployeeReportingManagers where ReportingManagerId=" + ToIdLiteral(ReportingManagerId);

            string EmployeeIds = "";

            DataTable dtemp = new DataTable();
            eTime_FillDataTable(gettingsql, "", dtemp, AccountName);
            foreach (DataRow rw in dtemp.Rows)
            {
                EmployeeIds = EmployeeIds + rw["EmployeeId"].ToString() + ",";
            }
            // The trailing comma is removed: rows 2 and 3 give "2,3," and then "2,3". No rows give
            // "".
            if (EmployeeIds.EndsWith(","))
            {
                EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
            }
            return EmployeeIds;
        }
        /// <summary>
        /// get the employees reporting to the manager id with the working status only
        /// </summary>
        /// <param name="ReportingManagerId"></param>
        /// <returns>2,3 these ids belongs to employees reporting to the manager</returns>
        public string GetDistinctWorkingEmployeeidsByReportingManagerId(string ReportingManagerId, string AccountName = "")
        {
            // The join to Employees limits the result to employees with RecordStatus=1 and
            // Status='Working'. The output is formatted the same way as in
            // GetDistinctEmployeeidsByReportingManagerId.
            string gettingsql = "SELECT distinct EmployeeReportingManagers.EmployeeId"
                                + " FROM EmployeeReportingManagers inner join Employees on EmployeeReportingManagers.EmployeeId=Employees.EmployeeId "
                                + "  where Employees.RecordStatus=1 and Status='Working' and EmployeeReportingManagers.ReportingManagerId=" + ToIdLiteral(ReportingManagerId);

            string EmployeeIds = "";

            DataTable dtemp = new DataTable();
            eTime_FillDataTable(gettingsql, "", dtemp, AccountName);
            foreach (DataRow rw in dtemp.Rows)
            {
                EmployeeIds = EmployeeIds + rw["EmployeeId"].ToString() + ",";
            }
            if (EmployeeIds.EndsWith(","))
            {
                EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
            }
            return EmployeeIds;
        }
        /// <summary>
        /// getting employee email id 
        /// </summary>
        /// <param name="EmployeeId"></param>
        /// <returns>email id of the employee</returns>
        public string GetEmailIdByEmployeeId(string EmployeeId)
        {
            // Returns the single EmailId for the id. The id is normalised by ToIdLiteral, so a
            // non-numeric id throws before any query runs.
            string gettingsql = "SELECT EmailId from Employees where EmployeeId=" + ToIdLiteral(EmployeeId);
            return eTime_ExecuteScalarStr(gettingsql);
        }
        #endregion
        public int GetReportingSystemUserIdByEmployeeId(string EmployeeId)
        {
            // Returns the UserId on the employee's reporting-manager record, converted by
            // eTime_ExecuteScalarInt.
            string gettingsql = "select UserId from EmployeeReportingManagers where EmployeeId=" + ToIdLiteral(EmployeeId);
            return eTime_ExecuteScalarInt(gettingsql);
        }
        public string GetCategoryIdByEmployeeId(string EmployeeId)
        {
            // Only active records (RecordStatus=1) can supply a category.
            string gettingsql = "SELECT CategoryId from Employees where RecordStatus=1 and "
                                + " EmployeeId=" + ToIdLiteral(EmployeeId);

            return eTime_ExecuteScalarStr(gettingsql);
        }

        public string GetMangerIdByEmployeeId(string EmployeeId)
        {
            // Returns one ReportingManagerId as a scalar, even when the employee has several
            // reporting-manager rows.
            string query = "select ReportingManagerId from EmployeeReportingManagers where EmployeeId=" + ToIdLiteral(EmployeeId);
            return eTime_ExecuteScalarStr(query);
        }

        public string GetCategoryIdByEmployeeCode(string EmployeeCode)
        {
            // Quotes are doubled. A null code becomes an empty literal, because string
            // concatenation treats null as "", so the query compares EmployeeCode=''.
            string gettingsql = "SELECT CategoryId from Employees where RecordStatus=1 and"
                                + " EmployeeCode='" + EmployeeCode?.Replace("'", "''") + "'";

            return eTime_ExecuteScalarStr(gettingsql);
        }
        /// <summary>
        /// getRFId;return rfid else "";
        /// </summary>
        /// <param name="EmployeeCodeInDevice"></param>
        /// <returns></returns>
        public string getRFID(string EmployeeCodeInDevice)
        {
            // Only rows whose card number is neither null nor empty are matched. The device code
            // has its quotes doubled.
            string querystring = "Select CardNumber from EmployeesBio where EmployeeCodeInDevice='" + EmployeeCodeInDevice?.Replace("'", "''") + "' and (CardNumber is not null and CardNumber<>'')";
            string RFId = "";
            // Convert.ToString turns a null or DBNull result into "", so the whitespace check
            // below also covers the case where no row is found.
            RFId = Convert.ToString(eTime_ExecuteScalar(querystring));
            if (string.IsNullOrWhiteSpace(RFId))
            {
                return "";
            }
            return RFId.Trim();
        }
        /// <summary>
        /// Stores the password in the form produced by CommonFunction.Encrypt.
        /// IsValidLogiNameAndPassword encrypts the candidate the same way before comparing, so both
        /// methods must keep using the same routine.
        /// </summary>
        public void ChangePassword(string NewPassword, string EmployeeId)
        {
            string EncryptedPassword = CommonFunction.Encrypt(NewPassword);
            string querytring = "update Employees set LoginPassword='" + EncryptedPassword + "' where EmployeeId=" + ToIdLiteral(EmployeeId);

            eTime_ExecuteNonQuery(querytring);

            // The log entry is written after the update, and it records only the employee id, not
            // the password.
            objLoggingManagement.InserLog("updated Employees " + EmployeeId + " LoginPassword", EmployeeId, "0");
        }

        /// <summary>
        /// Returns CSV text with "\n" line ends. A Status of "All" adds no condition. Any other
        /// value becomes an Employees.Status condition with its quotes doubled, which is merged
        /// into the session user's filter.
        /// </summary>
        public string ExportEmployeeOtherDetails(string Status = "All")
        {
            string EmployeesQuery = "select * from Employees ";
            string WhereQuery = "";
            if (Status != "All") { WhereQuery = "Employees.Status='" + Status?.Replace("'", "''") + "'"; }
            string FilterExpression = GetSystemUserfilterExpression(WhereQuery, false);

            DataTable dtEmployees = new DataTable();
            eTime_FillDataTable(EmployeesQuery, FilterExpression, dtEmployees);

            // These are output labels only. The Nominee columns are read from the Nomenee1 and
            // Nomenee2 columns below.
            string HeaderText = "EmployeeCode,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nominee1,Nominee2,Remarks,BloodGroup,PersonaleMailID" + "\n";

            foreach (DataRow objRow in dtEmployees.Rows)
            {
                string data = "";
                data = data + objRow["EmployeeCode"].ToString().Trim() + ",";
                // In free-text fields, commas are turned into spaces so each value stays in one
                // column, and single quotes are removed. EmployeeCode, ContactNo and
                // PersonaleMailID are only trimmed, and the nominee fields keep their commas.
                data = data + objRow["FatherName"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                data = data + objRow["MotherName"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                data = data + objRow["ResidentialAddress"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                data = data + objRow["PermanentAddress"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                data = data + objRow["ContactNo"].ToString().Trim() + ",";
                data = data + objRow["Email"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                data = data + objRow["DOB"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                data = data + objRow["PlaceOfBirth"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                data = data + objRow["Nomenee1"].ToString().Trim().Replace("'", "") + ",";
                data = data + objRow["Nomenee2"].ToString().Trim().Replace("'", "") + ",";
                data = data + objRow["Remarks"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                data = data + objRow["BloodGroup"].ToString().Trim().Replace(",", " ").Replace("'", "") + ","; ;
                data += objRow["PersonaleMailID"].ToString().Trim();
                // The text grows by concatenation onto HeaderText, which already holds the header
                // line, so it becomes the whole export.
                HeaderText = HeaderText + data + "\n";
            }
            return HeaderText;
        }


        /// <summary>
        /// Returns a DataTable with the same 14 columns as ExportEmployeeOtherDetails. Values are
        /// only trimmed, and only rows with RecordStatus=1 are included. Scoping is built here from
        /// the session user's id lists rather than through GetSystemUserfilterExpression.
        /// </summary>
        public DataTable ExportEmployeeOtherDetailsDatatable()
        {
            string strCompanyId = "";
            string strDepartmentId = "";
            string strLocationId = "";
            string EmployeesQuery = "select * from Employees where RecordStatus=1";

            DataTable MyDataTAble = new DataTable();
            MyDataTAble.Columns.Add("EmployeeCode");
            MyDataTAble.Columns.Add("FatherName");
            MyDataTAble.Columns.Add("MotherName");
            MyDataTAble.Columns.Add("ResidentialAddress");
            MyDataTAble.Columns.Add("PermanentAddress");
            MyDataTAble.Columns.Add("ContactNo");
            MyDataTAble.Columns.Add("Email");
            MyDataTAble.Columns.Add("DOB");
            MyDataTAble.Columns.Add("PlaceOfBirth");
            MyDataTAble.Columns.Add("Nomenee1");
            MyDataTAble.Columns.Add("Nomenee2");
            MyDataTAble.Columns.Add("Remarks");
            MyDataTAble.Columns.Add("BloodGroup");
            MyDataTAble.Columns.Add("PersonaleMailID");

            // Restrictions apply only in the web application, and only for a non-admin user whose
            // id list is not blank. Otherwise every active employee is returned.
            if (IsWebApplication)
            {
                if (Convert.ToBoolean(objSessionSystemUser.IsAdmin) == false && !String.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds))
                {
                    strCompanyId = objSessionSystemUser.strCompanyIds;

                }
                if (Convert.ToBoolean(objSessionSystemUser.IsAdmin) == false && !String.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
                {
                    strDepartmentId = objSessionSystemUser.DepartmentIds;

                }
                if (Convert.ToBoolean(objSessionSystemUser.IsAdmin) == false && !String.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds))
                {
                    strLocationId = objSessionSystemUser.LocationIds;
                }
            }

            // strCompanyId is set only when the session value is not blank, so this plain "" test
            // has the same effect as the whitespace tests below.
            if (strCompanyId != "")
            {
                EmployeesQuery = EmployeesQuery + " and CompanyId in (" + strCompanyId + ")";

            }
            if (!String.IsNullOrWhiteSpace(strDepartmentId))
            {
                EmployeesQuery = EmployeesQuery + " and DepartmentId in (" + strDepartmentId + ")";

            }
            if (!String.IsNullOrWhiteSpace(strLocationId))
            {
                // The location id list is matched against the Location column.
                EmployeesQuery = EmployeesQuery + " and Location in (" + strLocationId + ")";

            }
            DataTable dtEmployees = new DataTable();
            eTime_FillDataTable(EmployeesQuery, "", dtEmployees);
            foreach (DataRow objRow in dtEmployees.Rows)
            {
                // The values must be added in the same order as the columns added above, because
                // Rows.Add assigns them by position.
                MyDataTAble.Rows.Add(
                    objRow["EmployeeCode"].ToString().Trim()
                    , objRow["FatherName"].ToString().Trim()
                    , objRow["MotherName"].ToString().Trim()
                    , objRow["ResidentialAddress"].ToString().Trim()

                    , objRow["PermanentAddress"].ToString().Trim()
                    , objRow["ContactNo"].ToString().Trim()
                    , objRow["Email"].ToString().Trim()
                    , objRow["DOB"].ToString().Trim()
                    , objRow["PlaceOfBirth"].ToString().Trim()
                    , objRow["Nomenee1"].ToString().Trim()
                    , objRow["Nomenee2"].ToString().Trim()
                    , objRow["Remarks"].ToString().Trim()
                    , objRow["BloodGroup"].ToString().Trim()
                    , objRow["PersonaleMailID"].ToString().Trim()
                    );
            }

            return MyDataTAble;
        }

        /// <summary>
        /// Encrypts the candidate password the same way ChangePassword does, then looks for an
        /// active, working employee with that login name and stored value. Returns that employee's
        /// EmployeeCode from the scalar query.
        /// </summary>
        public string IsValidLogiNameAndPassword(string LoginName, string Password)

        {
            string hashedPassword = CommonFunction.Encrypt(Password);
            string Query = "Select EmployeeCode From Employees where LoginName='" + LoginName?.Replace("'", "''") + "' and loginpassword='" + hashedPassword?.Replace("'", "''") + "' and RecordStatus=1 and Status='Working'";
            return eTime_ExecuteScalarStr(Query);
        }
        /// <summary>
        /// validate employeename,employeecode,companyid,DOJ,DOC,DOR,duplicate employee code,duplicate employee code in device
        /// </summary>
        /// <param name="objHashtable"></param>
        /// <returns></returns>
        public string validateEmployee(Hashtable objHashtable)
        {
            if (objHashtable["EmployeeName"].ToString().Trim() == "")
            {
                return "Please enter the Employee Name.";
            }
            if (objHashtable["EmployeeCode"].ToString().Trim() == "")
            {
                return "Please enter the Employee Code.";
            }
            if (objHashtable["EmployeeCodeInDevice"].ToString().Trim() == "")
            {
                return "Please enter the EmployeeCodeInDevice.";
            }

            // A missing CompanyId skips this check, and 0 is rejected. Values outside the Int16
            // range make Convert.ToInt16 throw.
            if (objHashtable["CompanyId"] != null && Convert.ToInt16(objHashtable["CompanyId"]) == 0)
            {
                return "Please enter valid Company.";
            }
            // The limit is strictly greater than 50 after trimming, so a name of exactly 50
            // characters is accepted.
            if (objHashtable["EmployeeName"].ToString().Trim().Length > 50)
            {
                return "Please enter the EmployeeName with less than 50 character.";
            }
            // The trimmed UIDNo is capped at 16 characters whatever the settings say. The
            // setting-driven check further down is stricter.
            if (objHashtable["UIDNo"] != null && objHashtable["UIDNo"].ToString().Trim().Length > 16)
            {
                return "UID No Should not be more than 16 digit.";
            }

            // The confirmation date may equal the joining date but may not be earlier. A missing
            // DOC becomes MinValue, so any real DOJ fails this check.
            if (Convert.ToDateTime(objHashtable["DOJ"]).Date > Convert.ToDateTime(objHashtable["DOC"]).Date)
            {
                return "Date of Confirmation should be greater than or equal to Date of Joining.";
            }
            // DOR is always read but is only checked for Resigned employees. A DOR of today
            // passes, and any later date is rejected.
            DateTime objDOR = Convert.ToDateTime(objHashtable["DOR"]).Date;
            if (objHashtable["Status"].ToString() == "Resigned")
            {
                if (objDOR > DateTime.Now.Date)
                {
                    return "If status is resigned then Employee DOR should be less than Current Date";
                }
            }

            string Query = "";
            // The record's own id is excluded from each duplicate check, so an existing employee
            // saved unchanged does not collide with itself. A new record still needs a numeric
            // EmployeeId, because ToIdLiteral throws otherwise.
            string EmployeeIdLiteral = ToIdLiteral(objHashtable["EmployeeId"]?.ToString());
            // Duplicates are counted only among active records (RecordStatus=1), so a code held by
            // an inactive record can be reused.
            Query = "SELECT Count(*) from Employees where EmployeeCode='" + objHashtable["EmployeeCode"].ToString().Replace("'", "''") + "' and EmployeeId<>" + EmployeeIdLiteral + " and RecordStatus=1";
            if (Convert.ToInt16(eTime_ExecuteScalar(Query)) > 0)
            {
                return "Employee Code is already exists";
            }
            Query = "SELECT Count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString().Replace("'", "''") + "' and EmployeeId<>" + EmployeeIdLiteral + " and RecordStatus=1";
            if (Convert.ToInt16(eTime_ExecuteScalar(Query)) > 0)
            {
                return "Device Code is already exists";
            }
            // Uniqueness is checked only for a non-blank login name, so any number of employees
            // may have no login.
            if (objHashtable["LoginName"].ToString().Trim() != "")
            {
                Query = "SELECT Count(*) from Employees where LoginName='" + objHashtable["LoginName"].ToString().Replace("'", "''") + "' and EmployeeId<>" + EmployeeIdLiteral + " and RecordStatus=1";
                if (Convert.ToInt16(eTime_ExecuteScalar(Query)) > 0)
                {
                    return "Login Name is already exists";
                }
            }
            SettingsDAL objSettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            // These three master settings decide whether the UID, PAN and minimum-age checks below
            // run. The age flag is read with the TryCatch variant of the getter.
            var IsValidateUIDNo = objSettings.GetSettingsScalerBool("mastersettings", "IsValidateUIDNo");
            var IsValidatePANNo = objSettings.GetSettingsScalerBool("mastersettings", "IsValidatePANNo");
            var IsCheckEmployeeBlow18 = objSettings.GetSettingsScalerTryCatchBool("mastersettings", "IsCheckEmployeeBlow18");
            var DOJ = Convert.ToDateTime(objHashtable["DOJ"]);
            var DOB = Convert.ToDateTime(objHashtable["DOB"]);

            // When enabled, UIDNo must be non-blank, exactly 12 characters long and not held by
            // another active employee. The length here counts the untrimmed value, unlike the
            // 16-character check above.
            if (IsValidateUIDNo == true)
            {
                var UIDNo = objHashtable["UIDNo"].ToString();
                // The branches run in order: a non-blank value of the wrong length fails, a
                // non-blank value of the right length goes to the duplicate check, and a blank
                // value reaches the final else.
                if (!string.IsNullOrWhiteSpace(UIDNo) && UIDNo.Length != 12)
                {
                    return "please Enter Valid UIDNo.";
                }
                else if (!string.IsNullOrWhiteSpace(UIDNo))
                {
                    var existEmpCode = "Select EmployeeCode from Employees where UIDNo='" + UIDNo.Replace("'", "''") + "' and EmployeeId<>" + EmployeeIdLiteral + " and RecordStatus=1";
                    string EmpCode = eTime_ExecuteScalarStr(existEmpCode);
                    if (!string.IsNullOrWhiteSpace(EmpCode))
                    {
                        return "UIDNo is already exists for EmployeeCode - " + EmpCode;
                    }
                }
                else { return "UIDNo Cannot be blank."; }
            }

            // Works like the UIDNo check, with an exact length of 10 and the PANNo column.
            if (IsValidatePANNo == true)
            {
                var PANNo = objHashtable["PANNo"].ToString();
                if (!string.IsNullOrWhiteSpace(PANNo) && PANNo.Length != 10)
                {
                    return "please Enter Valid PAN No.";
                }
                else if (!string.IsNullOrWhiteSpace(PANNo))
                {
                    string existEmpCode = "Select EmployeeCode from Employees where PANNo='" + PANNo.Replace("'", "''") + "' and EmployeeId<>" + EmployeeIdLiteral + " and RecordStatus=1";
                    string EmpCode = eTime_ExecuteScalarStr(existEmpCode);
                    if (!string.IsNullOrWhiteSpace(EmpCode))
                    {
                        return "PANNo is already exists for EmployeeCode - " + EmpCode;
                    }
                }
                else { return "PANNo Cannot be blank."; }
            }
            if (IsCheckEmployeeBlow18 == true)
            {
                // Subtracts one from the year difference when the birthday has not yet come this
                // year. The test moves today back into the birth year and compares. Example: born
                // on 20 March, today is 10 March, and the year gap is 18, so the age is 17 and the
                // check fails. A missing DOB becomes year 1, which always passes.
                var Age = DateTime.Now.Year - DOB.Year - (DOB.Date > DateTime.Now.Date.AddYears(-(DateTime.Now.Year - DOB.Year)) ? 1 : 0);
                if (Age < 18)
                {
                    return "Employee is below 18.";
                }
            }


            return "";
        }
        #region "reset code"
        /// <summary>
        /// resign employees which does not punch for number of days
        /// </summary>
        public void ResignEmployeeNotPresentForNNoDays(string APIAccountName = "")
        {
            try
            {
                SettingsDAL objSettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                MasterDetail objSetting = objSettings.GetMasterSettingsDetails(APIAccountName);
                if (objSetting.IsResignEmpNotPFor)
                {
                    string FromDate;
                    string ToDate;
                    string WhereQuery;
                    string WhereQuery1;
                    DateTime ResignDate = System.DateTime.Now;
                    // For example, NotPresentDays = 30 sets FromDate to the calendar date 30 days
                    // before now.
                    ResignDate = ResignDate.AddDays(-objSetting.NotPresentDays);
                    FromDate = ResignDate.ToString("yyyy-MM-dd");
                    ResignDate = System.DateTime.Now;
                    ToDate = ResignDate.ToString("yyyy-MM-dd");
                    WhereQuery = " LogDate between #" + FromDate + "# and #" + ToDate + "# ";
                    // Only employees who joined on or before FromDate are checked, so someone who
                    // joined inside the window is not judged on days before they started.
                    WhereQuery1 = "Status='Working' and DOJ<='" + FromDate + "'";

                    DataTable dtData;
                    DataTable dtDataEmp;
                    DataGridDAL objGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
                    dtData = objGridDAL.getDataGridRecords("DeviceLogsResign", WhereQuery, FromDate, ToDate, APIAccountName);
                    dtDataEmp = objGridDAL.getDataGridRecords("Employees", WhereQuery1, "", "", APIAccountName);
                    foreach (DataRow dr in dtDataEmp.Rows)
                    {
                        var UserId = dr["EmployeeCodeinDevice"].ToString();
                        // Device logs are matched in memory against the employee's device code
                        // through DataTable.Select on the UserId column.
                        DataRow[] EmpId = dtData.Select("UserId='" + UserId + "'");
                        if (EmpId.Length == 0)
                        {
                            if (IsWebApplication) // this call is only for web application
                            {
                                DeleteEmployeeFromDevice(dr["EmployeeCodeInDevice"].ToString(), false, APIAccountName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// lapse the approved comp offs whose lapse days are completed
        /// </summary>
        public void LapseCompOffExceedDate(int UpdateCategoryId, string CloudAccountName = "")
        {

            string LeaveTypeQuery = "Select LeaveTypeId from leavetypes where IsCoffLeave=1";
            int LeaveTypeId = eTime_ExecuteScalarInt(LeaveTypeQuery, CloudAccountName);
            LeaveTypeQuery = "Select 1 from categories where LapseCompOffDays_WeekOff is not null and LapseCompOffDays_WeekOff>0 and LapseCompOffDays_Holiday is not null and LapseCompOffDays_Holiday>0";

            // This test looks at all categories. Once it is true, categories that set only
            // LapseCompOffDays are not processed in this call.
            if (eTime_ExecuteScalarInt(LeaveTypeQuery, CloudAccountName) > 0)
            {
                LapseCompOffExceedDateForWeekOffAndHoliday(UpdateCategoryId, "LapseCompOffDays_WeekOff", "IsWeekOff", CloudAccountName);
                LapseCompOffExceedDateForWeekOffAndHoliday(UpdateCategoryId, "LapseCompOffDays_Holiday", "IsHoliday", CloudAccountName);
                return;
            }

            LeaveTypeQuery = "Select 1 from categories where LapseCompOffDays is not null and LapseCompOffDays>0";

            if (eTime_ExecuteScalarInt(LeaveTypeQuery, CloudAccountName) > 0)
            {
                LeaveTypeQuery = "Select LapseCompOffDays,CategoryId from categories where LapseCompOffDays is not null and LapseCompOffDays>0";
                // An UpdateCategoryId of 0 or less processes every qualifying category. A positive
                // value limits the run to that one category.
                if (UpdateCategoryId > 0)
                {
                    LeaveTypeQuery = "Select LapseCompOffDays,CategoryId from categories where LapseCompOffDays is not null and LapseCompOffDays>0 and CategoryId=" + UpdateCategoryId.ToString();
                }
                DataTable objCategory = new DataTable();
                objCategory = eTime_ReturnDataTable(LeaveTypeQuery, CloudAccountName);
                foreach (DataRow CategoryRow in objCategory.Rows)
                {
                    // Both values go through Convert.ToInt16, so a value above 32767 throws.
                    // DBNull becomes 0, and a 0 is then skipped by the check below.
                    int CategoryId = (CategoryRow["CategoryId"] == DBNull.Value ? 0 : Convert.ToInt16(CategoryRow["CategoryId"]));
                    int LapseCompOffDays = (CategoryRow["LapseCompOffDays"] == DBNull.Value ? 0 : Convert.ToInt16(CategoryRow["LapseCompOffDays"]));
                    if (LapseCompOffDays > 0)
                    {
                        // Selects approved requests that are not lapsed, applied or taken, with
                        // null treated as 0. They are joined to Employees and limited to this
                        // category.
                        string QueryString = "Select EmployeeCompOffRequest.* from EmployeeCompOffRequest"
                                                               + " inner join Employees on EmployeeCompOffRequest.EmployeeId=Employees.EmployeeId"
                                                               + " where (IsLapse=0 or IsLapse is null) and (IsApplied=0 or IsApplied is null) and (IsLeaveTaken=0 or IsLeaveTaken is null) "
                                                               + " and IsApproved=1 and CategoryId=" + CategoryId.ToString();

                        DataTable objEmployeeCompOffRequest = new DataTable();
                        eTime_FillDataTable(QueryString, "", objEmployeeCompOffRequest, CloudAccountName);
                        foreach (DataRow EmployeeCompOffRequestRow in objEmployeeCompOffRequest.Rows)
                        {
                            string EmployeeId = EmployeeCompOffRequestRow["EmployeeId"].ToString();
                            string WOP_HPDateAsString = Convert.ToDateTime(EmployeeCompOffRequestRow["WOP_HPDate"]).ToString("yyyy-MM-dd");
                            string EmployeeCompOffRequestId = EmployeeCompOffRequestRow["EmployeeCompOffRequestId"].ToString();
                            // Formatting and parsing again drops the time of day, so the
                            // comparison below works on whole dates.
                            DateTime WOP_HPDate = Convert.ToDateTime(WOP_HPDateAsString).Date;
                            double LeaveStatus = ((EmployeeCompOffRequestRow["LeaveStatus"] == DBNull.Value ? 0 : Convert.ToDouble(EmployeeCompOffRequestRow["LeaveStatus"])));

                            // The cutoff is today minus the lapse days, and a request lapses only
                            // if its date is strictly earlier. With 30 days, a date 31 days ago
                            // lapses and a date exactly 30 days ago is kept.
                            DateTime CurrentDate = DateTime.Now.AddDays(-Convert.ToInt16(LapseCompOffDays)).Date;
                            if (WOP_HPDate < CurrentDate)
                            {

                                String EmployeeName = GetEmployeeNameByEmployeeId(EmployeeId, CloudAccountName);
                                //update the compoffrequest
                                QueryString = "Update EmployeeCompOffRequest set IsLapse=1,LeaveLapseOn='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where EmployeeCompOffRequestId=" + EmployeeCompOffRequestId;

                                // Setting IsLapse=1 removes the request from the selection on
                                // later runs, so its balance is reduced only once. LeaveLapseOn is
                                // stamped with the local time.
                                eTime_ExecuteNonQuery(QueryString, CloudAccountName);
                                // The balance row reduced is the one for the comp-off leave type,
                                // the employee, and the year of the worked date rather than the
                                // current year. For example, a LeaveStatus of 0.5 reduces that
                                // year's balance by 0.5.
                                QueryString = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeaveStatus.ToString() + " where LeaveTypeId=" + LeaveTypeId.ToString() + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + WOP_HPDate.Year.ToString();
                                eTime_ExecuteNonQuery(QueryString, CloudAccountName);

                            }
                        }
                        objEmployeeCompOffRequest.Dispose();
                    }
                }
                objCategory.Dispose();
            }
            return;

        }
        /// <summary>
        /// A parameterised form of the lapse pass. ColumnName names the category column that holds
        /// the lapse days, and CompoffRequestCoumnName names the request flag column. Both are
        /// placed straight into the SQL, and LapseCompOffExceedDate passes fixed pairs:
        /// LapseCompOffDays_WeekOff with IsWeekOff, and LapseCompOffDays_Holiday with IsHoliday.
        /// </summary>
        public void LapseCompOffExceedDateForWeekOffAndHoliday(int UpdateCategoryId, string ColumnName, string CompoffRequestCoumnName, string CloudAccountName = "")
        {

            string LeaveTypeQuery = "Select LeaveTypeId from leavetypes where IsCoffLeave=1";
            int LeaveTypeId = eTime_ExecuteScalarInt(LeaveTypeQuery, CloudAccountName);
            SettingsDAL objSettingDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);


            // Returns early, doing no work, when no category has a positive value in the given
            // column.
            LeaveTypeQuery = "Select 1 from categories where " + ColumnName + " is not null and " + ColumnName + ">0";
            if (eTime_ExecuteScalarInt(LeaveTypeQuery, CloudAccountName) > 0)
            {
                LeaveTypeQuery = "Select " + ColumnName + ",CategoryId from categories where " + ColumnName + " is not null and " + ColumnName + ">0";
                if (UpdateCategoryId > 0)
                {
                    LeaveTypeQuery = "Select " + ColumnName + ",CategoryId from categories where " + ColumnName + " is not null and " + ColumnName + ">0 and CategoryId=" + UpdateCategoryId.ToString();
                }
                DataTable objCategory = new DataTable();
                objCategory = eTime_ReturnDataTable(LeaveTypeQuery, CloudAccountName);
                foreach (DataRow CategoryRow in objCategory.Rows)
                {
                    int CategoryId = (CategoryRow["CategoryId"] == DBNull.Value ? 0 : Convert.ToInt16(CategoryRow["CategoryId"]));
                    int LapseCompOffDays = (CategoryRow[ColumnName] == DBNull.Value ? 0 : Convert.ToInt16(CategoryRow[ColumnName]));
                    if (LapseCompOffDays > 0)
                    {
                        // The {0}=1 condition limits each pass to its own kind of request. A
                        // request flagged neither IsWeekOff nor IsHoliday is not lapsed by either
                        // pass.
                        string QueryString = string.Format("Select EmployeeCompOffRequest.* from EmployeeCompOffRequest"
                                                               + " inner join Employees on EmployeeCompOffRequest.EmployeeId=Employees.EmployeeId"
                                                               + " where (IsLapse=0 or IsLapse is null) and (IsApplied=0 or IsApplied is null) and (IsLeaveTaken=0 or IsLeaveTaken is null) "
                                                               + " and IsApproved=1 and {0}=1 and CategoryId={1}", CompoffRequestCoumnName, CategoryId);

                        DataTable objEmployeeCompOffRequest = new DataTable();
                        eTime_FillDataTable(QueryString, "", objEmployeeCompOffRequest, CloudAccountName);
                        foreach (DataRow EmployeeCompOffRequestRow in objEmployeeCompOffRequest.Rows)
                        {
                            string EmployeeId = EmployeeCompOffRequestRow["EmployeeId"].ToString();
                            string WOP_HPDateAsString = Convert.ToDateTime(EmployeeCompOffRequestRow["WOP_HPDate"]).ToString("yyyy-MM-dd");
                            string EmployeeCompOffRequestId = EmployeeCompOffRequestRow["EmployeeCompOffRequestId"].ToString();
                            DateTime WOP_HPDate = Convert.ToDateTime(WOP_HPDateAsString).Date;
                            double LeaveStatus = ((EmployeeCompOffRequestRow["LeaveStatus"] == DBNull.Value ? 0 : Convert.ToDouble(EmployeeCompOffRequestRow["LeaveStatus"])));

                            DateTime CurrentDate = DateTime.Now.AddDays(-Convert.ToInt16(LapseCompOffDays)).Date;
                            // Uses the same strict cutoff as the general pass, measured with this
                            // kind's own lapse days.
                            if (WOP_HPDate < CurrentDate)
                            {

                                String EmployeeName = GetEmployeeNameByEmployeeId(EmployeeId, CloudAccountName);
                                //update the compoffrequest
                                QueryString = "Update EmployeeCompOffRequest set IsLapse=1,LeaveLapseOn='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where EmployeeCompOffRequestId=" + EmployeeCompOffRequestId;

                                // Stamps the request as lapsed before the balance update, just as
                                // the general pass does.
                                eTime_ExecuteNonQuery(QueryString, CloudAccountName);
                                // Subtracts the request's LeaveStatus from the comp-off balance
                                // for the year of the worked date.
                                QueryString = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeaveStatus.ToString() + " where LeaveTypeId=" + LeaveTypeId.ToString() + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + WOP_HPDate.Year.ToString();
                                eTime_ExecuteNonQuery(QueryString, CloudAccountName);

                            }
                        }
                        objEmployeeCompOffRequest.Dispose();
                    }
                }
                objCategory.Dispose();
            }
            return;

        }
        /// <summary>
        /// Writes one log.Info line that wraps the message with a dd-MMM-yyyy HH:mm:ss timestamp
        /// and the account name.
        /// </summary>
        void writeLogFile(string strMessage, string CloudAccountName)
        {

            log.Info("{Employee Details " + System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + " and CloudAccountName " + CloudAccountName + "}--" + strMessage);
        }
        /// <summary>
        /// reset the lapse flag of all comp off requests
        /// </summary>
        public void ResetEmployeeCompoffLapse()
        {
            int Year;
            DateTime AttendanceYear;
            int FinanceYear;
            string QueryString;
            Year = DateTime.Now.Year;
            SettingsDAL objSettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // AttendanceYearStartOn must be a value Convert.ToDateTime can parse, otherwise this
            // throws before any update runs.
            AttendanceYear = Convert.ToDateTime(objSettings.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn"));
            string FromDate = Year.ToString() + "-01-01 00:00";
            string ToDate = Year.ToString() + "-12-31 23:59";
            FinanceYear = Convert.ToInt16(Year);
            if (AttendanceYear.Month != 1)
            {
                if (DateTime.Now.Month < AttendanceYear.Month)
                {
                    if (DateTime.Now.Year <= FinanceYear)
                    {
                        DateTime temp = Convert.ToDateTime((FinanceYear - 1).ToString() + "-" + AttendanceYear.ToString("MM") + "-1");
                        temp = temp.AddYears(1);
                        temp = temp.AddDays(-1);
                        var firstDayMonth = temp.ToString("yyyy-MM-dd");

                    }
                }
                else
                {
                    DateTime temp = Convert.ToDateTime(FinanceYear.ToString() + "-" + AttendanceYear.ToString("MM") + "-1");
                    temp = temp.AddYears(1);
                    temp = temp.AddDays(-1);
                    var lastDayMonth = temp.ToString("yyyy-MM-dd");
                }
            }

            // There is no WHERE clause, so every request's IsLapse is set to 0 and its
            // LeaveLapseOn to null. Leave balances reduced by the lapse methods are not changed
            // here.
            QueryString = "update EmployeeCompOffRequest set IsLapse=0,LeaveLapseOn=null";
            eTime_ExecuteNonQuery(QueryString);
        }
        #endregion


    }
}
