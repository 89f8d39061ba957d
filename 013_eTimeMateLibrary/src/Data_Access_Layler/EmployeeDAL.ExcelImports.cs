/*
 * Imports employee records in two layouts: comma-separated lines from a CSV upload, and rows of an
 * XLSX file read through ClosedXML. A third routine adds extra personal details from a CSV or
 * Excel file read over OLE DB. The two main imports first fetch the company, location and
 * department codes the current user may use, and wrap each list in commas. Each row is then
 * checked, turned into a Hashtable of named fields and passed to ImportEmployee one row at a time.
 * Per-row problems are collected in a StringBuilder and returned as one HTML-ready message with
 * the success count.
 */
#region Using directive

using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.OleDb;
using ClosedXML.Excel;
using System.Web;
using System.Collections;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using Newtonsoft.Json;

#endregion

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeDAL : DatabaseGlobal
    {
        #region ImportEmployeeativitiesFromExcel
        /// <summary>
        /// Takes the file as raw text lines, with the header expected in Lines[0], and returns a
        /// message for display rather than throwing for bad rows. A row is counted as a success
        /// only when ImportEmployee returns an empty string. Every rejected row adds one line to
        /// the error text, and processing continues with the next row.
        /// </summary>
        public string ImportEmployeeDetaislFromExcel(string[] Lines)
        {
            // Item1, Item2 and Item3 are the company, location and department codes the user is
            // allowed, joined by commas. An empty list means no restriction of that kind, since
            // each permission check below is skipped when its list is blank.
            var responseData = GetAvailableClassifiedMaster();
            string AvailableCompany = responseData.Item1;
            string AvailableLocation = responseData.Item2;
            string AvailableDepartment = responseData.Item3;

            // Wrapping the list in commas lets a code be matched as a whole entry. For example,
            // "C1,C10" becomes ",C1,C10,", so ",c1," matches but ",c" does not. A blank code
            // becomes ",,", which matches nothing, so rows with a blank value are rejected
            // whenever a list is set.
            if (!string.IsNullOrWhiteSpace(AvailableCompany))
            {
                AvailableCompany = "," + AvailableCompany + ",";
            }

            if (!string.IsNullOrWhiteSpace(AvailableLocation))
            {
                AvailableLocation = "," + AvailableLocation + ",";
            }
            if (!string.IsNullOrWhiteSpace(AvailableDepartment))
            {
                AvailableDepartment = "," + AvailableDepartment + ",";
            }

            // Expected 24-column layout. The column positions used below (0 to 23) follow this
            // order, so changing it means changing every item_array index.
            string Header = "EmployeeCode,EmployeeName,DeviceCode,Company,Department,Location,Designation,Grade,Team,Category,EmploymentType,Gender,DOJ,DOC,DOB,RFID,UIDNo,PANNo,VoterIdNo,Status,DOR,HolidayGroup,ShiftGroupCode,ReportingManagerList";

            // Lines[0] is read without a length check, so an empty array throws here.
            string Line = Lines[0];

            // A header still holding LoginName or LoginPassword is turned away with a specific
            // message before the general header check, because the general check would only report
            // a wrong order.
            if (Line.Contains("LoginName") || Line.Contains("LoginPassword"))
            {
                return "File format has been changed please delete the LoginName(Column P) and LoginPassword(Column Q) column and import the excel again";
            }
            // The check is case-insensitive and only needs the file's first line to appear
            // somewhere inside the expected header. "EmployeeCode,EmployeeName" passes as a
            // prefix, but a reordered header such as "EmployeeName,EmployeeCode" fails.
            if (!Header.ToLower().Trim().Contains(Line.ToLower().Trim()))
            {
                return "Header is Not Correct. The correct order is - " + Header;
            }

            StringBuilder strErrorMSG = new StringBuilder();

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            // When this master setting is on, each row's DeviceCode must equal its EmployeeCode.
            bool IsDeviceCodeSame = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsDeviceCodeSame", "");
            // Checks the DOJ, DOC and DOB columns (12, 13, 14) of all lines before any row is
            // saved. A non-empty result aborts the whole import below, so a single bad date means
            // nothing is imported.
            string DisFormatResponse = CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(Lines, new int[] { 12, 13, 14 });

            // row_no starts at 1 for the header and goes up once for each data row, so the first
            // data row is reported as 2. Blank and header lines are not counted.
            int row_no = 1;
            int SuccessCount = 0;
            if (!string.IsNullOrWhiteSpace(DisFormatResponse))
            {
                return DisFormatResponse;
            }
            foreach (string item in Lines)
            {

                // Any line containing "EmployeeCode," or "EMPLOYEECODE," is treated as a header
                // and skipped, as are blank lines.
                if (!item.Contains("EmployeeCode,") && !item.Contains("EMPLOYEECODE,") && item.Trim() != "")
                {
                    row_no = row_no + 1;


                    // A plain split on every comma, with no quote handling, so a value holding a
                    // comma moves the later fields to the wrong positions.
                    string[] item_array = item.Split(',');
                    // The whole line is checked in lower case, and a match rejects the row before
                    // any field is read.
                    if (CommonFunction.IsContainsSpecialCharacter(item.ToLower()))
                    {
                        strErrorMSG.AppendLine("Row Number - " + row_no.ToString() + " Contains Special character. Special characters are not allowed due to security reason.");
                    }
                    else
                    {
                        Hashtable htEmployeeDetails = new Hashtable();

                        string Status = "";
                        string CompanyMapping = "";

                        // Codes have apostrophes removed and are trimmed before comparison and
                        // storage.
                        string DeviceCode = item_array[2].Replace("'", "").Trim();
                        string EmployeeCode = item_array[0].Replace("'", "").Trim();

                        // A row missing either EmployeeCode or DeviceCode is passed over without
                        // adding any error text.
                        if (!string.IsNullOrWhiteSpace(DeviceCode) && !string.IsNullOrWhiteSpace(EmployeeCode))
                        {
                            if (IsDeviceCodeSame && DeviceCode != EmployeeCode)
                            {
                                strErrorMSG.AppendLine("EmployeeCode and DeviceCode is not same EmployeeCode-" + item_array[0].ToString().Trim());
                            }
                            else
                            {
                                string compCode = "";
                                // Each optional column read is wrapped in try/catch so a short row
                                // (IndexOutOfRangeException) leaves the value empty instead of
                                // failing. The continue inside the try still skips to the next row
                                // when permission is missing.
                                try
                                {
                                    compCode = item_array[3].Replace("'", "").Trim();
                                    if (!string.IsNullOrWhiteSpace(AvailableCompany))
                                    {
                                        if (!AvailableCompany.ToLower().Contains("," + compCode.ToLower() + ","))
                                        {
                                            strErrorMSG.AppendLine("No Permission for Company " + compCode + " for EmployeeCode-" + item_array[0].ToString().Trim());
                                            continue;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                string deptCode = "";
                                try
                                {
                                    deptCode = item_array[4].Replace("'", "").Trim();
                                    if (!string.IsNullOrWhiteSpace(AvailableDepartment))
                                    {
                                        if (!AvailableDepartment.ToLower().Contains("," + deptCode.ToLower() + ","))
                                        {
                                            strErrorMSG.AppendLine("No Permission for Department " + deptCode + " for EmployeeCode-" + item_array[0].ToString().Trim());
                                            continue;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                // Column 9 (Category in the header) is stored below under the
                                // "Category" key.
                                try
                                {
                                    CompanyMapping = item_array[9].Replace("'", "").Trim();
                                }
                                catch (Exception)
                                {
                                    CompanyMapping = "";
                                }


                                try
                                {
                                    DeviceCode = item_array[2].Replace("'", "").Trim();
                                }
                                catch (Exception ex)
                                {
                                }
                                // Location has no try/catch, so a row with fewer than six fields
                                // throws out of the whole method. A blank location is always an
                                // error, even when no location restriction is set.
                                string locationcode = item_array[5].Replace("'", "");
                                if (string.IsNullOrWhiteSpace(locationcode))
                                {
                                    strErrorMSG.AppendLine("Location Cannot be blank for EmployeeCode-" + item_array[0].ToString().Trim());
                                    continue;
                                }

                                if (!string.IsNullOrWhiteSpace(AvailableLocation))
                                {
                                    if (!AvailableLocation.ToLower().Contains("," + locationcode.ToLower() + ","))
                                    {
                                        strErrorMSG.AppendLine("No Permission for Location " + locationcode + " for EmployeeCode-" + item_array[0].ToString().Trim());
                                        continue;
                                    }
                                }


                                htEmployeeDetails.Add("EmployeeCode", item_array[0].ToString().Trim());
                                htEmployeeDetails.Add("EmployeeName", item_array[1].Replace("'", "").ToString().Trim());
                                htEmployeeDetails.Add("EmployeeCodeInDevice", item_array[2].Replace("'", "").ToString().Trim());
                                // An empty company or department becomes "Default". That value is
                                // only reached when no permission list of that kind is set, since
                                // a set list rejects blank codes above.
                                htEmployeeDetails.Add("Company", string.IsNullOrEmpty(compCode) ? "Default" : compCode);
                                htEmployeeDetails.Add("Department", string.IsNullOrEmpty(deptCode) ? "Default" : deptCode);
                                htEmployeeDetails.Add("Location", locationcode);
                                try
                                {
                                    htEmployeeDetails.Add("Designation", item_array[6].Replace("'", ""));
                                }
                                catch (Exception)
                                {
                                    htEmployeeDetails.Add("Designation", "");
                                }
                                try
                                {
                                    htEmployeeDetails.Add("Grade", item_array[7].Replace("'", ""));
                                }
                                catch (Exception)
                                {
                                    htEmployeeDetails.Add("Grade", "");
                                }

                                try
                                {
                                    htEmployeeDetails.Add("Team", item_array[8].Replace("'", ""));
                                }
                                catch (Exception)
                                {
                                    htEmployeeDetails.Add("Team", "");
                                }

                                // Like company and department, an empty category is stored as
                                // "Default".
                                htEmployeeDetails.Add("Category", string.IsNullOrEmpty(CompanyMapping) ? "Default" : CompanyMapping);

                                try
                                {
                                    htEmployeeDetails.Add("EmployementType", item_array[10].Replace("'", ""));
                                }
                                catch (Exception)
                                {
                                    htEmployeeDetails.Add("EmployementType", "");
                                }

                                try
                                {
                                    htEmployeeDetails.Add("Gender", item_array[11].Replace("'", ""));
                                }
                                catch (Exception)
                                {
                                    // "Male" is used only when the column is missing entirely. A
                                    // present but empty Gender field is stored as an empty string.
                                    htEmployeeDetails.Add("Gender", "Male");
                                }
                                // A date that StrToDateTime cannot convert falls back to a fixed
                                // early date string instead of rejecting the row.
                                try
                                {
                                    htEmployeeDetails.Add("DOJ", CommonFunction.StrToDateTime(item_array[12]));
                                }
                                catch (Exception ex)
                                {
                                    htEmployeeDetails.Add("DOJ", "1900-01-01");
                                }

                                try
                                {
                                    htEmployeeDetails.Add("DOC", CommonFunction.StrToDateTime(item_array[13]));
                                }
                                catch (Exception ex)
                                {
                                    htEmployeeDetails.Add("DOC", "1900-01-01");
                                }

                                try
                                {
                                    htEmployeeDetails.Add("DOB", CommonFunction.StrToDateTime(item_array[14]));
                                }
                                catch (Exception ex)
                                {
                                    htEmployeeDetails.Add("DOB", "1900-01-01");
                                }
                                try
                                {
                                    htEmployeeDetails.Add("CardNumber", item_array[15].Trim());
                                }
                                catch (Exception)
                                {
                                    htEmployeeDetails.Add("CardNumber", "");
                                }
                                try
                                {
                                    htEmployeeDetails.Add("UIDNo", item_array[16].Trim());
                                }
                                catch (Exception)
                                {
                                    htEmployeeDetails.Add("UIDNo", "");
                                }
                                try
                                {
                                    htEmployeeDetails.Add("PANNo", item_array[17].Trim());
                                }
                                catch (Exception)
                                {
                                    htEmployeeDetails.Add("PANNo", "");
                                }

                                try
                                {
                                    htEmployeeDetails.Add("VoterIdNo", item_array[18].Trim());
                                }
                                catch (Exception)
                                {
                                    htEmployeeDetails.Add("VoterIdNo", "");
                                }
                                // A blank or missing Status becomes "Working". The local Status
                                // copy is kept for the device-removal step after saving.
                                try
                                {
                                    if (string.IsNullOrWhiteSpace(item_array[19].Trim()))
                                    {
                                        Status = "Working";
                                        htEmployeeDetails.Add("Status", "Working");
                                    }
                                    else
                                    {
                                        Status = item_array[19].Trim();
                                        htEmployeeDetails.Add("Status", item_array[19].Trim());
                                    }
                                }
                                catch (Exception)
                                {
                                    Status = "Working";
                                    htEmployeeDetails.Add("Status", "Working");
                                }

                                // A blank or unreadable DOR becomes a far-future date, so an
                                // employee with no leaving date always passes the DOR-versus-DOJ
                                // check below.
                                try
                                {
                                    if (string.IsNullOrWhiteSpace(item_array[20].ToString()))
                                    {
                                        htEmployeeDetails.Add("DOR", "3000-01-01");
                                    }
                                    else
                                    {
                                        htEmployeeDetails.Add("DOR", CommonFunction.StrToDateTime(item_array[20]));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    htEmployeeDetails.Add("DOR", "3000-01-01");
                                }
                                try
                                {
                                    htEmployeeDetails.Add("HolidayGroupCode", item_array[21].Trim());
                                }
                                catch (Exception)
                                {
                                    htEmployeeDetails.Add("HolidayGroupCode", "");
                                }
                                try
                                {
                                    htEmployeeDetails.Add("ShiftGroupCode", item_array[22].Trim());
                                }
                                catch (Exception)
                                {
                                    htEmployeeDetails.Add("ShiftGroupCode", "");
                                }

                                try
                                {
                                    htEmployeeDetails.Add("ReportingManagerList", item_array[23].Trim());
                                }
                                catch (Exception)
                                {
                                    htEmployeeDetails.Add("ReportingManagerList", "");
                                }

                                // Audit fields come from the session user and the server's local
                                // clock, formatted as sortable text.
                                htEmployeeDetails.Add("LastModifiedBy", objSessionSystemUser.LoginName);
                                htEmployeeDetails.Add("LastUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                                // Both dates are stored in the table as objects, so they are
                                // turned back into DateTime through their string form before
                                // comparing. A DOR earlier than DOJ rejects the row without saving
                                // it.
                                string strDOJ = htEmployeeDetails["DOJ"].ToString();
                                if (Convert.ToDateTime(htEmployeeDetails["DOR"].ToString()) < Convert.ToDateTime(strDOJ))
                                {
                                    strErrorMSG.AppendLine("DOJ Cannot be greater than DOR EmployeeCode-" + htEmployeeDetails["EmployeeCode"].ToString());
                                }
                                else
                                {
                                    // A fresh EmployeeDAL per row shares the same tenant context
                                    // and session user as this instance.
                                    EmployeeDAL objEmpDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                                    // An empty return means the row was saved. Any other text is
                                    // that row's error message. The third argument is false here,
                                    // while the XLSX import passes true.
                                    string ret = objEmpDAL.ImportEmployee(htEmployeeDetails, "", false);
                                    if (!string.IsNullOrWhiteSpace(ret))
                                    {
                                        strErrorMSG.AppendLine(ret);
                                    }
                                    else
                                    {
                                        SuccessCount++;
                                    }
                                    // Runs after the save attempt whether or not it succeeded. A
                                    // "Resigned" status removes the device code from devices only
                                    // when IsWebApplication is true, and any error from that step
                                    // is ignored.
                                    try
                                    {
                                        DeviceDAL objDeviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
                                        if (Status == "Resigned" && IsWebApplication)
                                        {
                                            objEmpDAL.DeleteEmployeeFromDevice(DeviceCode, true, "");
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }

                        }
                    }
                }

            }

            // AppendLine ends each message with Environment.NewLine, which is \r\n on Windows.
            // Encoding first keeps user text from being read as HTML, and then the line breaks are
            // swapped for <br /> tags that stay intact.
            string ErrorMessage = HttpUtility.HtmlEncode(strErrorMSG.ToString()).Replace("\r\n", "<br />");
            if (!string.IsNullOrWhiteSpace(ErrorMessage))
            {
                    return "Total " + SuccessCount.ToString() +
                        " Records Imported Successfully and below error occured for other entries <br /> - " + ErrorMessage;
            }
            return "Total " + SuccessCount.ToString() + " Employees Imported Successfully.";
        }




        /// <summary>
        /// Reads the first table of the XLSX file and maps each row by column position: 0 to 22 as
        /// in the CSV layout, then extra personal, bank and payroll fields up to column 57.
        /// LoginName is written as LastModifiedBy in place of the session user's name.
        /// </summary>
        public string ImportEmployeeDetailsFromExcelXLSX(string path, string LoginName)
        {
            var responseData = GetAvailableClassifiedMaster();
            string AvailableCompany = responseData.Item1;
            string AvailableLocation = responseData.Item2;
            string AvailableDepartment = responseData.Item3;

            if (!string.IsNullOrWhiteSpace(AvailableCompany))
            {
                AvailableCompany = "," + AvailableCompany + ",";
            }

            if (!string.IsNullOrWhiteSpace(AvailableLocation))
            {
                AvailableLocation = "," + AvailableLocation + ",";
            }
            if (!string.IsNullOrWhiteSpace(AvailableDepartment))
            {
                AvailableDepartment = "," + AvailableDepartment + ",";
            }

            // Only the first table returned by the reader is used, and every row in it is treated
            // as data.
            DataTable dt = CreateExcelFileClosedXML.ReadXLSXFile_DataTable(path).Tables[0];

            int iTotalExcels = 0;

            StringBuilder error = new StringBuilder();

            // A row with fewer than 58 columns, or with any column index missing, throws out of
            // the loop. Rows saved before that point stay saved.
            foreach (DataRow dtRow in dt.Rows)
            {
                Hashtable htEmployeeDetails = new Hashtable();

                string companyCode = dtRow[3].ToString().Replace("'", "").Trim();
                string departmentCode = dtRow[4].ToString().Replace("'", "").Trim();
                string locationCode = dtRow[5].ToString().Replace("'", "").Trim();

                // Same comma-wrapped permission checks as the CSV import. A blank location is not
                // rejected here unless a location list is set.
                if (!string.IsNullOrWhiteSpace(AvailableCompany))
                {
                    if (!AvailableCompany.ToLower().Contains("," + companyCode.ToLower() + ","))
                    {
                        error.AppendLine("No Permission for Company " + companyCode + " for EmployeeCode-" + dtRow[0].ToString().Trim());
                        continue;
                    }
                }
                if (!string.IsNullOrWhiteSpace(AvailableDepartment))
                {
                    if (!AvailableDepartment.ToLower().Contains("," + departmentCode.ToLower() + ","))
                    {
                        error.AppendLine("No Permission for Department " + departmentCode + " for EmployeeCode-" + dtRow[0].ToString().Trim());
                        continue;
                    }
                }
                if (!string.IsNullOrWhiteSpace(AvailableLocation))
                {
                    if (!AvailableLocation.ToLower().Contains("," + locationCode.ToLower() + ","))
                    {
                        error.AppendLine("No Permission for Location " + locationCode + " for EmployeeCode-" + dtRow[0].ToString().Trim());
                        continue;
                    }
                }

                // Column 9 is stored as "Category", with "Default" when empty.
                string CompanyMapping = dtRow[9].ToString().Replace("'", "").Trim();


               
                htEmployeeDetails.Add("EmployeeCode", dtRow[0].ToString().Trim());
                htEmployeeDetails.Add("EmployeeName", dtRow[1].ToString().Replace("'", ""));
                htEmployeeDetails.Add("EmployeeCodeInDevice", dtRow[2].ToString().Replace("'", ""));
                htEmployeeDetails.Add("Company", string.IsNullOrEmpty(companyCode) ? "Default" : companyCode);
                htEmployeeDetails.Add("Department", string.IsNullOrEmpty(departmentCode) ? "Default" : departmentCode);
                htEmployeeDetails.Add("Location", locationCode);
                htEmployeeDetails.Add("Designation", dtRow[6].ToString().Replace("'", ""));
                htEmployeeDetails.Add("Grade", dtRow[7].ToString().Replace("'", ""));
                htEmployeeDetails.Add("Team", dtRow[8].ToString().Replace("'", ""));
                htEmployeeDetails.Add("Category", string.IsNullOrEmpty(CompanyMapping) ? "Default" : CompanyMapping);
                htEmployeeDetails.Add("EmployementType", dtRow[10].ToString().Replace("'", ""));
                htEmployeeDetails.Add("Gender", dtRow[11].ToString().Replace("'", ""));

                // DOJ, DOC, DOB and DOR all go through GetDateTimeValue, so an empty cell in any
                // of them becomes the far-future date, and an unreadable one throws out of this
                // method. No DOR-versus-DOJ check is made in this import.
                htEmployeeDetails.Add("DOJ", GetDateTimeValue(dtRow[12].ToString()));


                htEmployeeDetails.Add("DOC", GetDateTimeValue(dtRow[13].ToString()));


                htEmployeeDetails.Add("DOB", GetDateTimeValue(dtRow[14].ToString()));
                htEmployeeDetails.Add("CardNumber", dtRow[15].ToString().Trim());
                htEmployeeDetails.Add("UIDNo", dtRow[16].ToString().Trim());
                htEmployeeDetails.Add("PANNo", dtRow[17].ToString().Trim());
                htEmployeeDetails.Add("VoterIdNo", dtRow[18].ToString().Trim());
                // Status is stored as given. Unlike the CSV import, a blank Status is not replaced
                // with "Working".
                htEmployeeDetails.Add("Status", dtRow[19].ToString().Trim());
                htEmployeeDetails.Add("DOR", GetDateTimeValue(dtRow[20].ToString()));
                htEmployeeDetails.Add("ShiftGroupCode", dtRow[22].ToString().Trim());
                htEmployeeDetails.Add("HolidayGroupCode", dtRow[21].ToString().Trim());


                htEmployeeDetails.Add("LastModifiedBy", LoginName);
                htEmployeeDetails.Add("LastUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));



                // These fields are added as the raw cell objects, so an empty cell may be stored
                // as DBNull.Value instead of an empty string.
                htEmployeeDetails.Add("MotherName", dtRow[24]);
                htEmployeeDetails.Add("ResidentialAddress", dtRow[25]);
                htEmployeeDetails.Add("PermanentAddress", dtRow[26]);
                htEmployeeDetails.Add("ContactNo", dtRow[27]);
                htEmployeeDetails.Add("Email", dtRow[28]);
                htEmployeeDetails.Add("PlaceOfBirth", dtRow[29]);
                htEmployeeDetails.Add("Nomenee1", dtRow[30]);
                htEmployeeDetails.Add("Nomenee2", dtRow[31]);
                htEmployeeDetails.Add("Remarks", dtRow[32]);
                htEmployeeDetails.Add("BloodGroup", dtRow[33]);
                // From here on, empty cells (DBNull) are turned into empty strings before the
                // value is stored.
                htEmployeeDetails.Add("BankAccountNumber", dtRow[34]==DBNull.Value?"":dtRow[34].ToString().Trim());
                htEmployeeDetails.Add("ModeOfPayment", dtRow[35] == DBNull.Value ? "" : dtRow[35].ToString().Trim());
                // An empty cell gets the far-future date directly, while a filled one is converted
                // by GetDateTimeValue.
                htEmployeeDetails.Add("SalaryCalculateFrom", dtRow[36] == DBNull.Value ? "3000-01-01" : GetDateTimeValue(dtRow[36].ToString()));
                htEmployeeDetails.Add("ESINo", dtRow[37] == DBNull.Value ? "" : dtRow[37].ToString().Trim());
                htEmployeeDetails.Add("ESIDispensary", dtRow[38] == DBNull.Value ? "" : dtRow[38].ToString().Trim());
                htEmployeeDetails.Add("PFNo", dtRow[39] == DBNull.Value ? "" : dtRow[39].ToString().Trim());
                htEmployeeDetails.Add("UANNo", dtRow[40] == DBNull.Value ? "" : dtRow[40].ToString().Trim());
                // The flag columns accept text that Convert.ToBoolean understands, such as "True"
                // or "false". Empty means false, and any other text is reported as an error for
                // that row.
                try
                {
                    htEmployeeDetails.Add("IsZeroPension", dtRow[42].ToString()==""?false:Convert.ToBoolean(dtRow[42]));
                    htEmployeeDetails.Add("IsZeroPT", dtRow[43].ToString()==""?false:Convert.ToBoolean(dtRow[43]));
                    htEmployeeDetails.Add("IsTDSApplicable", dtRow[44].ToString()==""?false:Convert.ToBoolean(dtRow[44]));
                    htEmployeeDetails.Add("WardCircle", dtRow[45] == DBNull.Value ? "" : dtRow[45]);
                    htEmployeeDetails.Add("IsMetro", dtRow[46].ToString()==""?false:Convert.ToBoolean(dtRow[46]));
                    htEmployeeDetails.Add("IsEmployerPFRestrict", dtRow[47].ToString()==""?false:Convert.ToBoolean(dtRow[47]));
                    htEmployeeDetails.Add("IsContractEmployee", dtRow[48].ToString() == "" ? false : Convert.ToBoolean(dtRow[48]));
                    htEmployeeDetails.Add("ISGratuity", dtRow[49].ToString()==""?false:Convert.ToBoolean(dtRow[49]));
                }
                catch (FormatException)
                {
                    // A bad flag drops the whole row: the partly filled Hashtable is discarded and
                    // nothing is saved for that employee.
                    error.AppendLine("Invalid flag value for EmployeeCode-" + dtRow[0].ToString().Trim());
                    continue;
                }
                htEmployeeDetails.Add("SalaryStructureName", dtRow[50] == DBNull.Value ? "" : dtRow[50]);
                htEmployeeDetails.Add("FinancialInstitutionName", dtRow[51] == DBNull.Value ? "" : dtRow[51]);
                htEmployeeDetails.Add("BankBranchName", dtRow[52] == DBNull.Value ? "" : dtRow[52]);
                htEmployeeDetails.Add("IFSCCode", dtRow[53] == DBNull.Value ? "" : dtRow[53]);
                htEmployeeDetails.Add("AccountHolder", dtRow[54] == DBNull.Value ? "" : dtRow[54]);
                htEmployeeDetails.Add("ExpensePolicy", dtRow[55] == DBNull.Value ? "" : dtRow[55]);
                htEmployeeDetails.Add("AdvancePolicy", dtRow[56] == DBNull.Value ? "" : dtRow[56]);
                htEmployeeDetails.Add("ExitPolicy", dtRow[57] == DBNull.Value ? "" : dtRow[57]);

                EmployeeDAL objEmpDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                // Passes true as the third argument, while the CSV import passes false. As before,
                // an empty return counts as success.
                string ret = objEmpDAL.ImportEmployee(htEmployeeDetails, "", true);
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    error.AppendLine(ret);
                }
                else
                {
                    iTotalExcels++;
                }

            }
            // Same HTML encoding and <br /> conversion as the CSV import, with the same two
            // message forms.
            string ErrorMessage = HttpUtility.HtmlEncode(error.ToString()).Replace("\r\n", "<br />");
            if (!string.IsNullOrWhiteSpace(ErrorMessage))
            {
                return "Total " + iTotalExcels.ToString() +
                    " Records Imported Successfully and below error occured for other entries <br /> - " + ErrorMessage;
            }
            return "Total " + iTotalExcels.ToString() + " Employees Imported Successfully.";
        }

        /// <summary>
        /// Turns a cell's text into a "yyyy-MM-dd" string. An empty or blank value gives a
        /// far-future date rather than an error.
        /// </summary>
        public string GetDateTimeValue(string FieldValue)
        {
            if (string.IsNullOrWhiteSpace(FieldValue))
            {
                return "3000-01-01";
            }
            try
            {
                // Text with a hyphen is parsed as a date string using the current culture.
                // Anything else is taken as an Excel serial number, as ClosedXML may return for
                // date cells.
                if (FieldValue.Contains("-"))
                {
                    DateTime dtDT = Convert.ToDateTime(FieldValue);
                    return dtDT.ToString("yyyy-MM-dd");
                }
                // The number is an OLE Automation day count, and any fraction is the time of day.
                // For example, 45000.5 is noon on day 45000, and only the date part survives the
                // format.
                var doubleVal = Convert.ToDouble(FieldValue);
                DateTime dt = DateTime.FromOADate(doubleVal);

                return dt.ToString("yyyy-MM-dd");
            }
            catch (Exception exc)
            {
                // Any conversion failure goes back to the caller. The XLSX import has no catch
                // around these calls, so one unreadable date ends the whole import.
                throw exc;
            }
        }
        #endregion

        #region ImportEmployeeOtherDetailsFromExcel
        /// <summary>
        /// Adds extra details (parents, addresses, contacts, nominees, blood group and more) to
        /// existing employees by EmployeeCode, read by column position 0 to 13.
        /// </summary>
        public string ImportEmployeeOtherDetailsFromExcel(string path)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);


            // On a cloud install the file is read as an Excel workbook through the ACE provider.
            // Otherwise it is read as a delimited text file through the Jet provider below.
            if (objSettingsDAL.GetCloudApp())
            {
                return ImportEmployeeOtherDetailsxls(path);
            }


            // The Jet text driver treats the folder as the database and the file name as the
            // table, so the path is split into those two parts.
            DataSet ds = new DataSet("CSV File");
            string pathOnly = Path.GetDirectoryName(path);
            string fileName = Path.GetFileName(path);

            string sql = @"SELECT * FROM [" + fileName + "]";

            // HDR=YES makes the first line the column names, so the data rows start on line two.
            // The using block closes the connection once the DataSet is filled.
            using (OleDbConnection connection = new OleDbConnection(
                      @"Provider=Microsoft.Jet.OleDb.4.0; Data Source=" + pathOnly +
                      ";Extended Properties=\"Text;HDR=YES;FMT=Delimited\""))
            {
                connection.Open();
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, connection))
                {
                    adapter.Fill(ds);
                }
            }

            DataTable dt = ds.Tables[0];

            int iTotalExcels = 0;
            foreach (DataRow r in dt.Rows)
            {
                Hashtable htEmployeeDetails = new Hashtable();

                // Only EmployeeCode is trimmed. The other fields are passed as the raw cell
                // objects from the text driver.
                htEmployeeDetails.Add("EmployeeCode", r[0].ToString().Trim());
                htEmployeeDetails.Add("FatherName", r[1]);
                htEmployeeDetails.Add("MotherName", r[2]);
                htEmployeeDetails.Add("ResidentialAddress", r[3]);
                htEmployeeDetails.Add("PermanentAddress", r[4]);
                htEmployeeDetails.Add("ContactNo", r[5]);
                htEmployeeDetails.Add("Email", r[6]);
                // A DOB that cannot be converted is stored as a fixed early date, and the row is
                // still imported.
                try
                {
                    htEmployeeDetails.Add("DOB", CommonFunction.StrToDateTime(r[7].ToString()));
                }
                catch (Exception exc)
                {
                    htEmployeeDetails.Add("DOB", "1900-01-01");
                }
                htEmployeeDetails.Add("PlaceOfBirth", r[8]);
                htEmployeeDetails.Add("Nomenee1", r[9]);
                htEmployeeDetails.Add("Nomenee2", r[10]);
                htEmployeeDetails.Add("Remarks", r[11]);
                htEmployeeDetails.Add("BloodGroup", r[12]);
                htEmployeeDetails.Add("PersonaleMailID", r[13]);


                // A row that ImportEmployeeOtherDetails reports as not saved adds no error text.
                EmployeeDAL objEmpDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                if (objEmpDAL.ImportEmployeeOtherDetails(htEmployeeDetails))
                {
                    iTotalExcels++;
                }
            }
            return "Total " + dt.Rows.Count.ToString() + " Employees Imported Successfully.";
        }


        /// <summary>
        /// Reads the first sheet listed in the workbook's schema through the ACE OLE DB provider.
        /// Each row is mapped to the same fields as the CSV path, with values trimmed and
        /// apostrophes removed.
        /// </summary>
        private string ImportEmployeeOtherDetailsxls(string path)
        {
            System.Data.DataSet dataset = new DataSet("CSV File");


            // "Excel 12.0" in Extended Properties tells the ACE provider to open the file as an
            // Excel workbook. Without an HDR setting, the provider's default treats the first row
            // as headers.
            string sConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;" +
                                   "Data Source=" + path + ";" +
                                   "Extended Properties=Excel 12.0;";

            OleDbConnection objConn = new OleDbConnection(sConnectionString);



            objConn.Open();

            DataTable dtSheets = new DataTable();

            // The OLE DB Tables schema lists the workbook's sheets and named ranges. Only the
            // first entry's TABLE_NAME is read.
            dtSheets = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            if (dtSheets.Rows.Count > 0)
            {

                // A second connection feeds the adapter. Fill opens and closes it on its own
                // because it is passed in closed.
                OleDbConnection objOleDBConn = new OleDbConnection(sConnectionString);

                using (OleDbDataAdapter adapter = new OleDbDataAdapter("Select * from [" + dtSheets.Rows[0]["TABLE_NAME"] + "]", objOleDBConn))
                {
                    adapter.Fill(dataset);
                }

                // Each row is sent to ImportEmployeeOtherDetails as soon as it is built. Its
                // result is not checked, so a failed row adds no error text.
                foreach (DataRow r in dataset.Tables[0].Rows)
                {
                    Hashtable htEmployeeDetails = new Hashtable();

                    htEmployeeDetails.Add("EmployeeCode", r[0].ToString().Trim().Replace("'", ""));
                    htEmployeeDetails.Add("FatherName", r[1].ToString().Trim().Replace("'", ""));
                    htEmployeeDetails.Add("MotherName", r[2].ToString().Trim().Replace("'", ""));
                    htEmployeeDetails.Add("ResidentialAddress", r[3].ToString().Trim().Replace("'", ""));
                    htEmployeeDetails.Add("PermanentAddress", r[4].ToString().Trim().Replace("'", ""));
                    htEmployeeDetails.Add("ContactNo", r[5].ToString().Trim().Replace("'", ""));
                    htEmployeeDetails.Add("Email", r[6].ToString().Trim().Replace("'", ""));
                    try
                    {
                        htEmployeeDetails.Add("DOB", CommonFunction.StrToDateTime(r[7].ToString()));
                    }
                    catch (Exception exc)
                    {
                        htEmployeeDetails.Add("DOB", "1900-01-01");
                    }
                    htEmployeeDetails.Add("PlaceOfBirth", r[8].ToString().Trim().Replace("'", ""));
                    htEmployeeDetails.Add("Nomenee1", r[9].ToString().Trim().Replace("'", ""));
                    htEmployeeDetails.Add("Nomenee2", r[10].ToString().Trim().Replace("'", ""));
                    htEmployeeDetails.Add("Remarks", r[11].ToString().Trim().Replace("'", ""));
                    htEmployeeDetails.Add("BloodGroup", r[12].ToString().Trim().Replace("'", ""));
                    htEmployeeDetails.Add("PersonaleMailID", r[13].ToString().Trim().Replace("'", ""));


                    EmployeeDAL objEmpDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                    objEmpDAL.ImportEmployeeOtherDetails(htEmployeeDetails);
                }
                objOleDBConn.Close();


            }
            objConn.Close();
            // The same message is returned whether or not any sheet was found or any row was
            // saved.
            return "Employees Imported Successfully.";
        }
        #endregion

    }
}
