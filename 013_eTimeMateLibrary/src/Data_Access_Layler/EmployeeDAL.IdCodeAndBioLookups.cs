/*
 * Looks up employee, custom-field and biometric records by building SQL text and passing it to
 * inherited query helpers such as eTime_ReturnDataTable and eTime_ExecuteScalarStr, then maps the
 * returned rows onto objects or delimited strings. Three private helpers shape input before it is
 * spliced into a query: EscapeSqlValue doubles single quotes for text literals, ToSqlIntegerValue
 * re-parses an id into plain invariant digits, and ToSqlIntegerList does the same for each item of
 * a comma-separated list. GetEmployeeFilterExpressionByClassifiedMaster builds an AND-joined
 * predicate that GetEmployeeIds, GetEmployeeIdByEmployeeCodewithPermission and
 * GetEmployeeEmployeeCodeInDevicesByFilterExpression splice into their WHERE clauses. Many lookups
 * only see rows with RecordStatus=1. The writes are ResignedEmployee, which updates the row and
 * then may log a transfer and remove the employee from devices, AddEntityTransferLog and
 * UpdateEmployeeePassword.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading.Tasks;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeDAL : eTimeMate.DatabaseGlobal
    {
        #region GetAllEmployee
        /// <summary>
        /// Reads at most one custom-field definition. If no row matches, the freshly constructed
        /// object is returned unchanged, so callers get the type's defaults rather than null. A
        /// non-numeric id makes ToSqlIntegerValue throw before any query runs.
        /// </summary>
        public EmployeeCustomFields GetEmployeeCustomFieldsDetailsByEmployeeCustomFieldsId(string EmployeeCustomFieldsId)
        {
            EmployeeCustomFields objCustomFields = new EmployeeCustomFields();
            string QueryString = "select * from EmployeeCustomFields where EmployeeCustomFieldsId="+ ToSqlIntegerValue(EmployeeCustomFieldsId);
            DataTable objDataTable = eTime_ReturnDataTable(QueryString);
            if (objDataTable.Rows.Count > 0)
            {
                DataRow objDataRow = objDataTable.Rows[0];
                objCustomFields.EmployeeCustomFieldsId = Convert.ToInt16(objDataRow["EmployeeCustomFieldsId"]);
                // Nullable text columns become empty strings so callers can use the values without
                // null checks. IsRequired falls back to 0 when the column is NULL.
                objCustomFields.FieldName = objDataRow["FieldName"] == DBNull.Value ? "" : Convert.ToString(objDataRow["FieldName"]);
                objCustomFields.FieldType = objDataRow["FieldType"] == DBNull.Value ? "" : Convert.ToString(objDataRow["FieldType"]);
                objCustomFields.FixedSelectValues = objDataRow["FixedSelectValues"] == DBNull.Value ? "" : Convert.ToString(objDataRow["FixedSelectValues"]);
                objCustomFields.IsRequired = objDataRow["IsRequired"] != DBNull.Value ? Convert.ToInt16(objDataRow["IsRequired"]) : 0;
            }
            // The table is released only after every needed value has been copied into
            // objCustomFields.
            objDataTable.Dispose();
            return objCustomFields;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal: O'Neil becomes
        /// O''Neil. A null input stays null, and C# string concatenation treats null as empty, so
        /// the surrounding literal then becomes ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// long.Parse with NumberStyles.Integer accepts surrounding whitespace and a leading sign,
        /// and re-printing with the invariant culture leaves only digits and an optional minus. For
        /// example " 0042 " gives "42" and "-7" gives "-7". Input such as "12a" throws
        /// FormatException, null throws ArgumentNullException, and a value outside the long range
        /// throws OverflowException, so the query is never built from such input.
        /// </summary>
        private static string ToSqlIntegerValue(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Normalizes each comma-separated item with ToSqlIntegerValue and rejoins the items
        /// without spaces: "3, 5,7" becomes "3,5,7". An empty item, such as the one after a
        /// trailing comma in "3,5,", cannot be parsed and throws, so callers must strip trailing
        /// commas first.
        /// </summary>
        private static string ToSqlIntegerList(string values)
        {
            string[] items = values.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = ToSqlIntegerValue(items[i]);
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// Returns the first active employee (RecordStatus=1) whose device code matches. When
        /// nothing matches, an empty Staff is returned rather than null.
        /// </summary>
        public Staff GetEmployeeDetailsByEmployeeCodeInDevice(string EmployeeCodeInDevice)
        {
            Staff objEmployee = new Staff();
            string QueryString = string.Empty;
            QueryString = "select * from Employees where EmployeeCodeInDevice='" + EscapeSqlValue(EmployeeCodeInDevice) + "' and RecordStatus=1";
            System.Data.DataTable objDataTable = eTime_ReturnDataTable(QueryString);
            if (objDataTable.Rows.Count > 0)
            {
                DataRow objDataRow = objDataTable.Rows[0];
                objEmployee.BloodGroup = objDataRow["BloodGroup"] == DBNull.Value ? "" : objDataRow["BloodGroup"].ToString();
                // Several columns land on differently named properties: CategoryId goes to
                // AttSettingId, CompanyId to BranchId and DepartmentId to DivisionId. These three
                // are converted without a DBNull check, and Convert.ToInt16 throws
                // InvalidCastException on DBNull, so the columns must hold values.
                objEmployee.AttSettingId = Convert.ToInt16(objDataRow["CategoryId"]);
                objEmployee.BranchId = Convert.ToInt16(objDataRow["CompanyId"]);
                objEmployee.ShiftRotationMasterId = objDataRow["ShiftRotationMasterId"] != DBNull.Value ? Convert.ToInt16(objDataRow["ShiftRotationMasterId"]) : 0;
                objEmployee.ContactNo = objDataRow["ContactNo"] == DBNull.Value ? "" : objDataRow["ContactNo"].ToString();
                objEmployee.DivisionId = Convert.ToInt16(objDataRow["DepartmentId"]);
                objEmployee.IsRecieveNotification = objDataRow["IsRecieveNotification"] != DBNull.Value ? Convert.ToInt16(objDataRow["IsRecieveNotification"]) : 0;
                // A NULL ReportTo becomes ",0,", a comma-wrapped list form instead of an empty
                // string.
                objEmployee.ReportTo = objDataRow["ReportTo"] == DBNull.Value ? ",0," : Convert.ToString(objDataRow["ReportTo"]);
                objEmployee.Designation = objDataRow["Designation"].ToString();
                // Dates are turned into yyyy-MM-dd text. NULL DOB, DOC and DOJ become
                // "1900-01-01", while NULL DOR becomes "3000-01-01".
                objEmployee.DOB = objDataRow["DOB"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objDataRow["DOB"]).ToString("yyyy-MM-dd");
                objEmployee.DOC = objDataRow["DOC"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objDataRow["DOC"]).ToString("yyyy-MM-dd");
                objEmployee.DOJ = objDataRow["DOJ"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objDataRow["DOJ"]).ToString("yyyy-MM-dd");
                objEmployee.DOR = objDataRow["DOR"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(objDataRow["DOR"]).ToString("yyyy-MM-dd");
                objEmployee.Email = objDataRow["Email"] == DBNull.Value ? "" : objDataRow["Email"].ToString();
                objEmployee.StaffCode = objDataRow["EmployeeCode"] == DBNull.Value ? "" : objDataRow["EmployeeCode"].ToString();
                objEmployee.LoginName = objDataRow["LoginName"] == DBNull.Value ? "" : objDataRow["LoginName"].ToString();
                // DBNull.ToString() returns an empty string, so both a NULL and an empty stored
                // password yield "" without calling CommonFunction.Decrypt. Only non-empty stored
                // text is decrypted.
                objEmployee.LoginPassword = objDataRow["LoginPassword"].ToString() != "" ? CommonFunction.Decrypt(objDataRow["LoginPassword"].ToString()) : "";
                objEmployee.EmployeeCodeInDevice = objDataRow["EmployeeCodeInDevice"] == DBNull.Value ? "" : objDataRow["EmployeeCodeInDevice"].ToString();
                // A missing device group defaults to the text "0", not to an empty string.
                objEmployee.EmployeeDeviceGroup = objDataRow["EmployeeDeviceGroup"] == DBNull.Value ? "0" : objDataRow["EmployeeDeviceGroup"].ToString();
                objEmployee.EmployeeDevicePassword = objDataRow["EmployeeDevicePassword"].ToString();
                objEmployee.StaffId = Convert.ToInt32(objDataRow["EmployeeId"]);
                objEmployee.StaffName = objDataRow["EmployeeName"] == DBNull.Value ? "" : objDataRow["EmployeeName"].ToString();
                objEmployee.EmployementType = objDataRow["EmployementType"].ToString();
                objEmployee.FatherName = objDataRow["FatherName"] == DBNull.Value ? "" : objDataRow["FatherName"].ToString();
                // NULL Gender defaults to "Male", and NULL ShiftType further down defaults to
                // "Single Shift in a Day".
                objEmployee.Gender = objDataRow["Gender"] == DBNull.Value ? "Male" : objDataRow["Gender"].ToString();
                objEmployee.MotherName = objDataRow["MotherName"] == DBNull.Value ? "" : objDataRow["MotherName"].ToString();
                objEmployee.Nomenee1 = objDataRow["Nomenee1"] == DBNull.Value ? "" : objDataRow["Nomenee1"].ToString();
                objEmployee.Nomenee2 = objDataRow["Nomenee2"] == DBNull.Value ? "" : objDataRow["Nomenee2"].ToString();
                objEmployee.PermanentAddress = objDataRow["PermanentAddress"] == DBNull.Value ? "" : objDataRow["PermanentAddress"].ToString();
                objEmployee.PlaceOfBirth = objDataRow["PlaceOfBirth"] == DBNull.Value ? "" : objDataRow["PlaceOfBirth"].ToString();
                objEmployee.Remarks = objDataRow["Remarks"] == DBNull.Value ? "" : objDataRow["Remarks"].ToString();
                objEmployee.ResidentialAddress = objDataRow["ResidentialAddress"] == DBNull.Value ? "" : objDataRow["ResidentialAddress"].ToString();
                objEmployee.Status = objDataRow["Status"].ToString();
                objEmployee.Team = objDataRow["Team"].ToString();
                objEmployee.Grade = objDataRow["Grade"].ToString();
                objEmployee.WorkPlace = objDataRow["WorkPlace"] == DBNull.Value ? "" : objDataRow["WorkPlace"].ToString();
                objEmployee.ShiftType = objDataRow["ShiftType"] == DBNull.Value ? "Single Shift in a Day" : objDataRow["ShiftType"].ToString();
                objEmployee.OfficialPhone = objDataRow["OfficialPhone"] == DBNull.Value ? "" : objDataRow["OfficialPhone"].ToString();
                objEmployee.ExtensionNo = objDataRow["ExtensionNo"] == DBNull.Value ? "" : objDataRow["ExtensionNo"].ToString();
                objEmployee.OfficialMobile = objDataRow["OfficialMobile"] == DBNull.Value ? "" : objDataRow["OfficialMobile"].ToString();
                objEmployee.PersonaleMailID = objDataRow["PersonaleMailID"] == DBNull.Value ? "" : objDataRow["PersonaleMailID"].ToString();
                objEmployee.ShiftGroupId = objDataRow["ShiftGroupId"] != DBNull.Value ? Convert.ToInt16(objDataRow["ShiftGroupId"]) : 0;
                // The identity-number columns UIDNo, PANNo and VoterIdNo are mapped to
                // AadharNumber, PANNumber and VoterIdCardNo.
                objEmployee.AadharNumber = objDataRow["UIDNo"] == DBNull.Value ? "" : objDataRow["UIDNo"].ToString();
                objEmployee.PANNumber = objDataRow["PANNo"] == DBNull.Value ? "" : objDataRow["PANNo"].ToString();
                objEmployee.VoterIdCardNo = objDataRow["VoterIdNo"] == DBNull.Value ? "" : objDataRow["VoterIdNo"].ToString();
            }

            objDataTable.Dispose();
            return objEmployee;
        }

        /// <summary>
        /// Batch version of the bio lookup, keyed by device code. The employeeCodeInDevices text is
        /// placed into IN (...) exactly as received, so it must already be a complete SQL list, for
        /// example quoted codes separated by commas. Codes that have no EmployeesBio rows simply
        /// have no key in the result.
        /// </summary>
        public Dictionary<string, EmployeeBioDetails> GetEmployeeBioDetailsByEmployeeId_Dictionary(string employeeCodeInDevices)
        {
            Dictionary<string, eTimeMate_Library.ClassObj.EmployeeBioDetails> result = new Dictionary<string, EmployeeBioDetails>();

            string QueryString = "SELECT EmployeeCodeInDevice, BioPassword, CardNumber, Privilege, QRCode, BioId FROM EmployeesBio WHERE EmployeeCodeInDevice IN (" + employeeCodeInDevices + ")";
            System.Data.DataTable objDataTable = eTime_ReturnDataTable(QueryString);

            // An employee can have several EmployeesBio rows. Values are merged so that a later
            // non-blank value overwrites an earlier one, while blank values never erase anything.
            // For example, rows for code 101 with (password "", card "555") and then (password
            // "9", card NULL) produce Password "9" and CardNumber "555".
            foreach (System.Data.DataRow row in objDataTable.Rows)
            {
                string employeeCode = row["EmployeeCodeInDevice"].ToString();

                // Ensure each EmployeeCodeInDevice key has an initialized EmployeeBioDetails object in the result
                if (!result.ContainsKey(employeeCode))
                {
                    result[employeeCode] = new EmployeeBioDetails();
                }

                EmployeeBioDetails employeeDetails = result[employeeCode];

                // The ?. operator only guards against a null reference. A NULL column is DBNull,
                // whose ToString() gives "", so it counts as blank in the checks below.
                string bioPassword = (row["BioPassword"]?.ToString());
                string cardNumber = (row["CardNumber"]?.ToString());
                string qrCode = (row["QRCode"]?.ToString());
                // A NULL Privilege is turned into 0 here, but the DBNull check further down keeps
                // that 0 from overwriting a value taken from an earlier row.
                int privilege = (row["Privilege"] == DBNull.Value ? 0 : Convert.ToInt16(row["Privilege"]));

                // Update the fields if they are not null or empty
                if (!string.IsNullOrWhiteSpace(bioPassword))
                {
                    employeeDetails.Password = bioPassword;
                }

                if (!string.IsNullOrWhiteSpace(cardNumber))
                {
                    employeeDetails.CardNumber = cardNumber;
                }

                if (!string.IsNullOrWhiteSpace(qrCode))
                {
                    employeeDetails.QRCode = qrCode;
                }

                if (row["Privilege"] != DBNull.Value)
                {
                    employeeDetails.Privilege = privilege;
                }
            }

            objDataTable.Dispose();
            return result;
        }


        /// <summary>
        /// Single-code version of the merge done by GetEmployeeBioDetailsByEmployeeId_Dictionary:
        /// non-blank Password, CardNumber, Privilege and QRCode from later rows overwrite earlier
        /// ones. It also counts the rows and sets fingerprint flags. An unknown code returns an
        /// empty EmployeeBioDetails.
        /// </summary>
        public EmployeeBioDetails GetEmployeeBioDetailsByEmployeeId(string EmployeeCodeInDevice)
        {
            EmployeeBioDetails objEmployeeBioDetails = new EmployeeBioDetails();
            string QueryString = string.Empty;
            QueryString = "select BioPassword,CardNumber,Privilege,QRCode,BioId from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlValue(EmployeeCodeInDevice) + "'";
            DataTable objDataTable = eTime_ReturnDataTable(QueryString);
            // RowIdx counts only rows whose BioId is not "-1". The count, in the order the rows
            // are returned, chooses which IsFP flag is set.
            int RowIdx = 0;
            foreach (DataRow objDataRow in objDataTable.Rows)
            {
                if (objDataRow["BioPassword"] != DBNull.Value && !string.IsNullOrWhiteSpace(objDataRow["BioPassword"].ToString()))
                {
                    objEmployeeBioDetails.Password = objDataRow["BioPassword"].ToString();
                }
                if (objDataRow["CardNumber"] != DBNull.Value && !string.IsNullOrWhiteSpace(objDataRow["CardNumber"].ToString()))
                {
                    objEmployeeBioDetails.CardNumber = objDataRow["CardNumber"].ToString();
                }
                if (objDataRow["Privilege"] != DBNull.Value && !string.IsNullOrWhiteSpace(objDataRow["Privilege"].ToString()))
                {                    
                    objEmployeeBioDetails.Privilege = objDataRow["Privilege"] != DBNull.Value ? Convert.ToInt16(objDataRow["Privilege"]) : 0;
                }
                if (objDataRow["QRCode"] != DBNull.Value && !string.IsNullOrWhiteSpace(objDataRow["QRCode"].ToString()))
                {
                    objEmployeeBioDetails.QRCode = objDataRow["QRCode"] == DBNull.Value ? "" : objDataRow["QRCode"].ToString();
                }
                // The flags reflect how many rows there are, not the BioId values themselves. For
                // example, BioIds 3, -1 and 7 set IsFP1 and IsFP2. A NULL BioId turns into "" and
                // is therefore counted. Rows after the tenth counted one set no flag.
                if(objDataRow["BioId"].ToString() != "-1")
                {
                    RowIdx = RowIdx + 1;
                    if (RowIdx == 1)
                    {
                        objEmployeeBioDetails.IsFP1 = true;
                    }
                    else if (RowIdx == 2)
                    {
                        objEmployeeBioDetails.IsFP2 = true;
                    }
                    else if (RowIdx == 3)
                    {
                        objEmployeeBioDetails.IsFP3 = true;
                    }
                    else if (RowIdx == 4)
                    {
                        objEmployeeBioDetails.IsFP4 = true;
                    }
                    else if (RowIdx == 5)
                    {
                        objEmployeeBioDetails.IsFP5 = true;
                    }
                    else if (RowIdx == 6)
                    {
                        objEmployeeBioDetails.IsFP6 = true;
                    }
                    else if (RowIdx == 7)
                    {
                        objEmployeeBioDetails.IsFP7 = true;
                    }
                    else if (RowIdx == 8)
                    {
                        objEmployeeBioDetails.IsFP8 = true;
                    }
                    else if (RowIdx == 9)
                    {
                        objEmployeeBioDetails.IsFP9 = true;
                    }
                    else if (RowIdx == 10)
                    {
                        objEmployeeBioDetails.IsFP10 = true;
                    }
                }
            }
            objDataTable.Dispose();
            return objEmployeeBioDetails;
        }

        /// <summary>
        /// Returns the first card number that is non-blank and not "0" once trimmed, or "" if no
        /// such row exists. The value is returned as stored, untrimmed.
        /// </summary>
        public string GetRFIDByEmployeeCodeInDevice(string EmployeeCodeInDevice)
        {
            string QueryString = "Select CardNumber from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlValue(EmployeeCodeInDevice) + "' and CardNumber is not null";
            System.Data.DataTable objDataTable = new System.Data.DataTable();
            eTime_FillDataTable(QueryString, "", objDataTable, "");
            foreach (System.Data.DataRow dr in objDataTable.Rows)
            {
                if (dr["CardNumber"] != DBNull.Value && !string.IsNullOrWhiteSpace(dr["CardNumber"].ToString()) && dr["CardNumber"].ToString().Trim() != "0")
                {
                    return dr["CardNumber"].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Narrows the card lookup to one device. DeviceId must be numeric text, or
        /// ToSqlIntegerValue throws. The returned value is whatever eTime_ExecuteScalarStr produces
        /// for the first column of the first row.
        /// </summary>
        public string GetRFIDByEmployeeCodeInDeviceByDeviceId(string EmployeeCodeInDevice, string DeviceId)
        {
            string QueryString = "Select CardNumber from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlValue(EmployeeCodeInDevice) + "' and DeviceId=" + ToSqlIntegerValue(DeviceId);
            return eTime_ExecuteScalarStr(QueryString);
        }

        /// <summary>
        /// Same pattern as GetRFIDByEmployeeCodeInDeviceByDeviceId, but it reads BioPassword.
        /// </summary>
        public string GetBioPasswordByEmployeeCodeInDeviceByDeviceId(string EmployeeCodeInDevice, string DeviceId)
        {
            string QueryString = "Select BioPassword from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlValue(EmployeeCodeInDevice) + "' and DeviceId=" + ToSqlIntegerValue(DeviceId);
            return eTime_ExecuteScalarStr(QueryString);
        }

        /// <summary>
        /// Reads one employee from the joined employee view together with company, category and
        /// department names. When no row matches, the result keeps its defaults.
        /// </summary>
        public EmployeeAllDetails GetEmployeeInnerJoinDetailsByEmployeeId(int EmployeeId)
        {
            EmployeeAllDetails objEmployee = new EmployeeAllDetails();
            string QueryString = string.Empty;
            // The view text differs by database engine, so the MS Access form of the view is
            // chosen when DatabaseType says so. In both cases it is wrapped as a subquery and
            // filtered by id. EmployeeId is an int, so no normalizing is needed.
            if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                QueryString = "select * from ("+vw_Employees_MSAccess + ") a where EmployeeId=" + EmployeeId;
            else
                QueryString = "select * from (" + vw_Employees + ") a where EmployeeId=" + EmployeeId;
            System.Data.DataTable objDataTable = eTime_ReturnDataTable(QueryString);
            if (objDataTable.Rows.Count > 0)
            {
                DataRow objDataRow = objDataTable.Rows[0];
                objEmployee.CategoryId = Convert.ToInt16(objDataRow["CategoryId"]);
                objEmployee.CompanyId = Convert.ToInt16(objDataRow["CompanyId"]);
                objEmployee.DepartmentId = Convert.ToInt16(objDataRow["DepartmentId"]);
                // Text columns go through ToString(), so NULL values become "". The Int16 and
                // Int32 conversions above have no such guard.
                objEmployee.Designation = objDataRow["Designation"].ToString();
                objEmployee.EmployeeCode = objDataRow["EmployeeCode"].ToString();
                objEmployee.EmployeeCodeInDevice = objDataRow["EmployeeCodeInDevice"].ToString();
                objEmployee.EmployeeId = Convert.ToInt32(objDataRow["EmployeeId"]);
                objEmployee.EmployeeName = objDataRow["EmployeeName"].ToString();
                objEmployee.EmployementType = objDataRow["EmployementType"].ToString();
                objEmployee.Gender = objDataRow["Gender"].ToString();
                objEmployee.Status = objDataRow["Status"].ToString();
                objEmployee.Team = objDataRow["Team"].ToString();
                objEmployee.Grade = objDataRow["Grade"].ToString();
                // Location is taken from the view's LocationCode column, not from a numeric
                // location id.
                objEmployee.Location = objDataRow["LocationCode"].ToString();
                objEmployee.CategorySName = objDataRow["CategorySName"].ToString();
                objEmployee.CompanyFName = objDataRow["CompanyFName"].ToString();
                objEmployee.CompanySName = objDataRow["CompanySName"].ToString();
                objEmployee.DepartmentSName = objDataRow["DepartmentSName"].ToString();
                // Same date defaults as in GetEmployeeDetailsByEmployeeCodeInDevice: NULL DOJ
                // gives "1900-01-01" and NULL DOR gives "3000-01-01".
                objEmployee.DOJ = objDataRow["DOJ"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objDataRow["DOJ"]).ToString("yyyy-MM-dd");
                objEmployee.DOR = objDataRow["DOR"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(objDataRow["DOR"]).ToString("yyyy-MM-dd");
            }
            objDataTable.Dispose();
            return objEmployee;
        }

        /// <summary>
        /// APIAccountName is forwarded to eTime_ExecuteScalarStr along with the query.
        /// </summary>
        public string GetEmployeeCodeByEmployeeId(string EmployeeId, string APIAccountName="")
        {
            string QueryString = "select EmployeeCode from Employees where EmployeeId=" + ToSqlIntegerValue(EmployeeId);
            return eTime_ExecuteScalarStr(QueryString, APIAccountName);
        }

        public string GetSystemUserLoginNameByUserId(int UserId)
        {
            // A zero or negative UserId returns "" without querying the database.
            if (UserId > 0)
            {
                string QueryString = "Select loginName from SystemUsers where UserId=" + UserId;
                return eTime_ExecuteScalarStr(QueryString);
            }
            return "";
        }

        public string GetEmployeeCodeByEmployeeCodeInDevice(string EmployeeCodeInDevice)
        {
            string QueryString = "select EmployeeCode from Employees where EmployeeCodeInDevice='" + EscapeSqlValue(EmployeeCodeInDevice) + "'";
            return eTime_ExecuteScalarStr(QueryString);
        }
        /// <summary>
        /// Unlike the synchronous GetEmployeeCodeByEmployeeCodeInDevice, this version binds the
        /// code as a named parameter instead of splicing it into the text. It has no RecordStatus
        /// filter either.
        /// </summary>
        public async Task<string> GetEmployeeCodeByEmployeeCodeInDeviceAsync(string EmployeeCodeInDevice)
        {
            string QueryString = "SELECT EmployeeCode FROM Employees WHERE EmployeeCodeInDevice = @EmployeeCodeInDevice";
            var parameters = new string[,]
            {
                { "EmployeeCodeInDevice", EmployeeCodeInDevice, "String" }
            };
            // The parameter name gets the "@" prefix so it matches @EmployeeCodeInDevice in the
            // query. Task.Run moves the blocking helper call onto the thread pool so the awaiting
            // caller is not blocked.
            return await Task.Run(() => eTime_ExecuteScalarString_Parameterize(QueryString, "", ("@" + parameters[0, 0], parameters[0, 1])));
        }
        public string GetEmployeeCodeWithNameByEmployeeId(string EmployeeId)
        {
            // The concatenation is done in SQL, so the result looks like "Name(E01)".
            string QueryString = "select EmployeeName+'('+EmployeeCode+')' from Employees where EmployeeId=" + ToSqlIntegerValue(EmployeeId);
            return eTime_ExecuteScalarStr(QueryString);
        }
        public string GetEmployeeCodeWithNameDolorSepratedByEmployeeId(string EmployeeId)
        {
            // Returns code, name and location joined by '$', for example "E01$Name$3". Location is
            // cast to varchar(50) so it can be concatenated with the text columns.
            string QueryString = "select EmployeeCode+'$'+EmployeeName+'$'+cast(Location as varchar(50)) from Employees where EmployeeId=" + ToSqlIntegerValue(EmployeeId);
            return eTime_ExecuteScalarStr(QueryString);
        }
        public string GetEmployeeCodeInDeviceByEmployeeId(string EmployeeId)
        {
            string QueryString = "select EmployeeCodeInDevice from Employees where EmployeeId=" + ToSqlIntegerValue(EmployeeId);
            return eTime_ExecuteScalarStr(QueryString);
        }
        public DateTime GetEmployeeDOJByEmployeeId(int EmployeeId)
        {
            string QueryString = "select DOJ from Employees where EmployeeId=" + EmployeeId.ToString();
            return eTime_ExecuteScalarDateTime(QueryString);
        }
        public DateTime GetEmployeeDORByEmployeeId(int EmployeeId)
        {
            string QueryString = "select DOR from Employees where EmployeeId=" + EmployeeId.ToString();
            return eTime_ExecuteScalarDateTime(QueryString);
        }
        public int GetCompanyIdByEmployeeId(string EmployeeId, string CloudAccountName="")
        {
            string QueryString = "select CompanyId from Employees where EmployeeId=" + ToSqlIntegerValue(EmployeeId);
            return eTime_ExecuteScalarInt(QueryString, CloudAccountName);
        }
        public string GetEmployeeNameByEmployeeId(string EmployeeId, string CloudAccountName="")
        {
            // Returns the name and code joined by a hyphen, for example "Name-E01", which differs
            // from GetEmployeeNameOnlyByEmployeeId.
            string QueryString = "select EmployeeName+'-'+EmployeeCode from Employees where EmployeeId=" + ToSqlIntegerValue(EmployeeId);
            return eTime_ExecuteScalarStr(QueryString, CloudAccountName);
        }
        public string GetEmployeeNameOnlyByEmployeeId(string EmployeeId, string CloudAccountName="")
        {
            string QueryString = "select EmployeeName from Employees where EmployeeId=" + ToSqlIntegerValue(EmployeeId);
            return eTime_ExecuteScalarStr(QueryString, CloudAccountName);
        }
        public string GetEmployeeNameByEMail(string EMail, string CloudAccountName="")
        {
            string QueryString = "select EmployeeName from Employees where EMail='" + EscapeSqlValue(EMail) + "'";
            return eTime_ExecuteScalarStr(QueryString, CloudAccountName);
        }

        /// <summary>
        /// Returns each matching code wrapped in single quotes and followed by a comma, for example
        /// "'E01','E02',", ready to splice into an IN list once the last comma is removed. Ids with
        /// no matching row are simply skipped, and an empty match gives "".
        /// </summary>
        public string GetEmployeeCodesByEmployeeIds(string ReportingEmployeesIds)
        {
            string employeeCodes = "";
            DataTable dt = new DataTable();
            string QueryString = "select EmployeeCode from Employees where EmployeeId in (" + ToSqlIntegerList(ReportingEmployeesIds) + ")";
            eTime_FillDataTable(QueryString, "", dt, "");
            foreach (DataRow dr in dt.Rows)
            {
                employeeCodes = employeeCodes + "'" + dr["EmployeeCode"].ToString() + "',";
            }
            return employeeCodes;
        }

        /// <summary>
        /// Same lookup as GetEmployeeCodesByEmployeeIds, but the codes are unquoted, for example
        /// "E01,E02,". The trailing comma is kept here as well.
        /// </summary>
        public string GetEmployeeCodesByEmployeeIdsWithoutQuotes(string ReportingEmployeesIds)
        {
            string employeeCodes = "";
            DataTable dt = new DataTable();
            string QueryString = "select EmployeeCode from Employees where EmployeeId in (" + ToSqlIntegerList(ReportingEmployeesIds) + ")";
            eTime_FillDataTable(QueryString, "", dt, "");
            foreach (DataRow dr in dt.Rows)
            {
                employeeCodes = employeeCodes + dr["EmployeeCode"].ToString() + ",";
            }
            return employeeCodes;
        }

        /// <summary>
        /// Builds a WHERE-clause fragment from the chosen criteria. A criterion is skipped when its
        /// text is blank or its id is zero or less. Each active criterion appends "clause and ",
        /// and the expression always ends with "Employees.RecordStatus =1", so it is never empty
        /// and never ends with "and". For example, CompanyId 2 with IsShowWorkingEmployees gives
        /// "Employees.CompanyId =2 and Employees.Status ='Working' and Employees.RecordStatus =1".
        /// </summary>
        public string GetEmployeeFilterExpressionByClassifiedMaster( string EmployeeName,string EmployeeCode, int CompanyId, int DepartmentId, int CategoryId, int DesignationId, int LocationId, int GradeId, int TeamId,  int EmploymentTypeId, bool IsShowWorkingEmployees,string DORFromDate)
        {
            string FilterExpression = "";
            if (!string.IsNullOrWhiteSpace(EmployeeName))
            {
                // Name and code match as substrings through LIKE '%value%', with quotes doubled by
                // EscapeSqlValue.
                FilterExpression = FilterExpression + "Employees.EmployeeName like '%" + EscapeSqlValue(EmployeeName) + "%' and ";
            }
            if (!string.IsNullOrWhiteSpace(EmployeeCode))
            {
                FilterExpression = FilterExpression + "Employees.EmployeeCode like '%" + EscapeSqlValue(EmployeeCode) + "%' and ";
            }
            if (CompanyId>0)
            {
                FilterExpression = FilterExpression + string.Format("Employees.CompanyId ={0} and ", CompanyId);
            }
            if (DepartmentId > 0)
            {
                FilterExpression = FilterExpression + string.Format("Employees.DepartmentId ={0} and ", DepartmentId);
            }
            if (CategoryId > 0)
            {
                FilterExpression = FilterExpression + string.Format("Employees.CategoryId ={0} and ", CategoryId);
            }
            if (LocationId > 0)
            {
                FilterExpression = FilterExpression + string.Format("Employees.Location ={0} and ", LocationId);
            }
            if (DesignationId > 0)
            {
                // Designation, Grade, Team and EmployementType are compared as quoted text of the
                // numeric id. For example, DesignationId 4 becomes Employees.Designation ='4'.
                FilterExpression = FilterExpression + string.Format("Employees.Designation ='{0}' and ", DesignationId);
            }
            if (GradeId > 0)
            {
                FilterExpression = FilterExpression + string.Format("Employees.Grade ='{0}' and ", GradeId);
            }
            if (TeamId > 0)
            {
                FilterExpression = FilterExpression + string.Format("Employees.Team ='{0}' and ", TeamId);
            }
            if (EmploymentTypeId > 0)
            {
                FilterExpression = FilterExpression + string.Format("Employees.EmployementType ='{0}' and ", EmploymentTypeId);
            }
            if (IsShowWorkingEmployees)
            {
                FilterExpression = FilterExpression + "Employees.Status ='Working' and ";
            }
            if (!string.IsNullOrWhiteSpace(DORFromDate)) {
                // DORFromDate is compared as a quoted literal, so it must be in a date format the
                // database can compare with the DOR column.
                FilterExpression = FilterExpression + "Employees.DOR >='" + EscapeSqlValue(DORFromDate) + "' and ";
            }
            FilterExpression = FilterExpression + "Employees.RecordStatus =1";

            return FilterExpression;
        }

        /// <summary>
        /// Returns the ids of active employees matching filterExpression as a comma-terminated
        /// string, for example "1,5,9,". It returns "" when nothing matches.
        /// </summary>
        public string GetEmployeeIds(string filterExpression)
        {
            string employeeIds = "";
            if (!string.IsNullOrWhiteSpace(filterExpression) && filterExpression.EndsWith("and "))
            {
                // Remove(LastIndexOf("and ")) cuts off the last "and " and keeps the space before
                // it. For example, "CompanyId =2 and " becomes "CompanyId =2 ", which is then
                // appended after "RecordStatus=1 and ".
                filterExpression = filterExpression.Remove(filterExpression.LastIndexOf("and "));
            }
            string QueryString = string.Empty;
            if (filterExpression != "")
            {
                QueryString = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and " + filterExpression;
            }
            else
            {
                QueryString = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";
            }
            DataTable objDataTable = eTime_ReturnDataTable(QueryString);
            foreach (DataRow dr in objDataTable.Rows)
            {
                employeeIds = employeeIds + dr["EmployeeId"].ToString()+",";
            }
            objDataTable.Dispose();
            return employeeIds;
        }
        public string GetEmployeeIdByEmployeeCode(string EmployeeCode)
        {
            // The code is trimmed before it is used, so stray leading or trailing spaces still
            // match. The int result is returned as text, and AddEntityTransferLog treats "0" or ""
            // as no match.
            EmployeeCode = EmployeeCode.Trim();
            string Str = string.Empty;
            Str = "select EmployeeId from Employees where RecordStatus=1 and EmployeeCode='" + EscapeSqlValue(EmployeeCode) + "'";
            return eTime_ExecuteScalarInt(Str).ToString();
        }
        public int GetEmployeeIdByEmployeeCodewithPermission(string EmployeeCode,string FilterExpression)
        {
            EmployeeCode = EmployeeCode.Trim();
            string Str ="select EmployeeId from Employees where RecordStatus=1 and EmployeeCode='" + EscapeSqlValue(EmployeeCode) + "'";
            if (!string.IsNullOrWhiteSpace(FilterExpression))
            {
                // The permission filter is ANDed onto the active-code match, so it must be a
                // complete predicate without a leading or trailing "and". The output of
                // GetEmployeeFilterExpressionByClassifiedMaster fits this.
                Str=Str+" and " + FilterExpression;
            }
            return eTime_ExecuteScalarInt(Str);
        }
        public string GetEmployeeIdByPANNo(string PANNo)
        {
            PANNo = PANNo.Trim();
            string Str = string.Empty;
            // CHARINDEX(PANNo, input) > 0 matches rows whose stored 10-character PANNo appears
            // anywhere inside the supplied text. The input may therefore carry extra characters
            // around the number, while stored values of any other length never match.
            Str = "SELECT EmployeeId FROM Employees WHERE CHARINDEX( PANNo,'" + EscapeSqlValue(PANNo) + "') > 0 and len(PANNo)=10 and RecordStatus=1";
            return eTime_ExecuteScalarInt(Str).ToString();
        }
        public int GetShiftRotationMasterIdByEmployeeId(int EmployeeId, string CloudAccountName)
        {
            string Str = "SELECT ShiftRotationMasterId FROM Employees WHERE EmployeeId="+EmployeeId;
            return eTime_ExecuteScalarInt(Str, CloudAccountName);
        }

        /// <summary>
        /// The order of steps matters. The status, DOR and reason are updated first. A
        /// ResignationReasonId of 1 then logs an entity transfer, which still finds the employee
        /// because RecordStatus is left at 1. Finally, in the web application,
        /// DeleteEmployeeFromDevice is called for the code with true. EmployeeId is written as a
        /// quoted literal.
        /// </summary>
        public void ResignedEmployee(string EmployeeCode, string EmployeeId, string DOR, int ResignationReasonId, string TransferDate)
        {
            string QueryString = string.Empty;
            QueryString = "Update Employees set Status='Resigned',DOR='" + EscapeSqlValue(DOR) + "',ResignationReasonId=" + ResignationReasonId + " where RecordStatus=1 and EmployeeId='" + EscapeSqlValue(EmployeeId) + "'";
            eTime_ExecuteNonQuery(QueryString);
            if (ResignationReasonId == 1)
            {
                AddEntityTransferLog(EmployeeCode, TransferDate);
            }
            if (eTimeMate.DatabaseGlobal.IsWebApplication) { DeleteEmployeeFromDevice(EmployeeCode,true); }
        }

        /// <summary>
        /// Records an entity transfer of the employee (table EmpEntityTransfer) on TransferDate
        /// (yyyy-MM-dd); nothing is written for an unknown employee code.
        /// </summary>
        public void AddEntityTransferLog(string EmployeeCode, string TransferDate)
        {
            string EmployeeId = GetEmployeeIdByEmployeeCode(EmployeeCode);
            // An empty or "0" id means the code matched no active employee, so no row is inserted.
            if (string.IsNullOrEmpty(EmployeeId) || EmployeeId == "0")
                return;
            // Values are bound as parameters. Convert.ToDateTime throws FormatException when
            // TransferDate cannot be parsed, so nothing is written in that case. UpdatedOn records
            // local server time.
            eTime_ExecuteNonQuery_Parameterize("insert into EmpEntityTransfer(EmployeeId, TransferDate, UpdatedOn) values(@EmployeeId, @TransferDate, @UpdatedOn)", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@TransferDate", Convert.ToDateTime(TransferDate)), ("@UpdatedOn", DateTime.Now));
        }

        /// <summary>
        /// When the master setting IsValidateEmpcodeByLocation is on, the location code is first
        /// turned into a LocationId, and the employee must match both the code and that location.
        /// When the setting is off, only the active employee code is matched.
        /// </summary>
        public int GetEmployeeIdByEmployeeCodeLocation(string EmployeeCode, string Location)
        {
            string QueryString = string.Empty;
            int LocationId = 0;
            SettingsDAL objSettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (objSettings.GetSettingsScalerBool("mastersettings", "IsValidateEmpcodeByLocation"))
            {
                QueryString = "select LocationId from Locations where LocationCode='" + EscapeSqlValue(Location) + "'";
                LocationId = eTime_ExecuteScalarInt(QueryString);
                QueryString = "select EmployeeId from Employees where RecordStatus=1 and EmployeeCode='" + EscapeSqlValue(EmployeeCode) + "' and Location=" + LocationId;
            }
            else
            {
                QueryString = "select EmployeeId from Employees where RecordStatus=1 and EmployeeCode='" + EscapeSqlValue(EmployeeCode) + "'";
            }

            return eTime_ExecuteScalarInt(QueryString);
        }

        public string GetEmployeeIdByEmployeeCodeInDevice(string EmployeeCodeInDevice, string AccountName="")
        {
            string Str = string.Empty;
            Str = "select EmployeeId from Employees where RecordStatus=1 and EmployeeCodeInDevice='" + EscapeSqlValue(EmployeeCodeInDevice) + "'";
            return eTime_ExecuteScalarInt(Str, AccountName).ToString();
        }
        /// <summary>
        /// FilterExpression becomes the whole WHERE clause, so it must be a complete, non-empty
        /// predicate. It carries no RecordStatus filter of its own. The matching device codes are
        /// returned through CommonFunction.GetCommaSepratedValues.
        /// </summary>
        public string GetEmployeeEmployeeCodeInDevicesByFilterExpression(string FilterExpression, string AccountName="")
        {
            string Str = "select EmployeeCodeInDevice from Employees where " + FilterExpression;
            return CommonFunction.GetCommaSepratedValues(eTime_ReturnDataTable(Str), true);
        }
        public string GetEmployeeNameByEmployeeCode(string EmployeeCode, string AccountName = "")
        {
            string Str = string.Empty;
            Str = "select EmployeeName from Employees where RecordStatus=1 and EmployeeCode='" + EscapeSqlValue(EmployeeCode) + "'";
            return eTime_ExecuteScalarStr(Str, AccountName);
        }

        public string GetLocationByEmployeeCode(string EmployeeCode, string AccountName = "")
        {
            string Str = string.Empty;
            Str = "select Location from Employees where RecordStatus=1 and EmployeeCode='" + EscapeSqlValue(EmployeeCode) + "'";
            return eTime_ExecuteScalarStr(Str, AccountName);
        }
        public string GetLocationCodeByLocationId(string LocationId, string AccountName = "")
        {
            string Str = string.Empty;
            Str = "select LocationCode from Locations where LocationId=" + ToSqlIntegerValue(LocationId);
            return eTime_ExecuteScalarStr(Str, AccountName);
        }

        public string GetCompanySNameByCompanyId(string CompanyId, string AccountName = "")
        {
            string Str = "select CompanySName from Companies where CompanyId=" + ToSqlIntegerValue(CompanyId);
            return eTime_ExecuteScalarStr(Str, AccountName);
        }

        /// <summary>
        /// A missing result (null) and a SQL NULL (DBNull) both give "", so callers never receive
        /// null.
        /// </summary>
        public string GetEmployeeNameByEmployeeCodeInDevice(string EmployeeCodeInDevice)
        {
            string Str = string.Empty;
            string EmployeeName = "";
            Str = "select EmployeeName from Employees where RecordStatus=1 and EmployeeCodeInDevice='" + EscapeSqlValue(EmployeeCodeInDevice) + "'";
            object Result = eTime_ExecuteScalar(Str);
            if (Result == null || Result == DBNull.Value) {
                EmployeeName = "";
            } else {
                EmployeeName = Convert.ToString(Result);
            }
            return EmployeeName;
        }
        /// <summary>
        /// Same null and DBNull handling as GetEmployeeNameByEmployeeCodeInDevice, returning 0 when
        /// there is no active match.
        /// </summary>
        public int GetEmployeeIdByEmployeeCodeReportingManager(string EmployeeCode)
        {
            string Str = string.Empty;
            int EmployeeId = 0;
            Str = "select EmployeeId from Employees where RecordStatus=1 and EmployeeCode='" + EscapeSqlValue(EmployeeCode) + "'";
            object Result = eTime_ExecuteScalar(Str);
            if (Result == null || Result == DBNull.Value) {
                EmployeeId = 0;
            } else {
                EmployeeId = Convert.ToInt32(Result);
            }
            return EmployeeId;
        }
        /// <summary>
        /// Returns the device code of the active employee with this code, or "" when there is no
        /// match.
        /// </summary>
        public string GetEmployeeCodeInDeviceByEmployeeCode(string EmployeeCode)
        {
            string Str = string.Empty;
            string EmployeeCodeInDevice = "";
            Str = "select EmployeeCodeInDevice from Employees where RecordStatus=1 and EmployeeCode='" + EscapeSqlValue(EmployeeCode) + "'";
            object Result = eTime_ExecuteScalar(Str);
            if (Result == null || Result == DBNull.Value) {
                EmployeeCodeInDevice = "";
            } else {
                EmployeeCodeInDevice = Convert.ToString(Result);
            }
            return EmployeeCodeInDevice;
        }
        public string GetEmployeeeMailByLogin(string LoginName)
        {
            string Str = string.Empty;
            string Email = "";
            Str = "select Email from Employees where RecordStatus=1 and LoginName='" + EscapeSqlValue(LoginName) + "'";
            var result= eTime_ExecuteScalar(Str);
            // Only a null result is checked. A DBNull value also yields "" because
            // DBNull.ToString() returns an empty string.
            if (result != null)
                Email = result.ToString();
            return Email;
        }

        /// <summary>
        /// The password is stored exactly as passed. GetEmployeeDetailsByEmployeeCodeInDevice
        /// passes any non-empty stored LoginPassword through CommonFunction.Decrypt, so the stored
        /// text must be in a form Decrypt accepts. The change is then written to the log under the
        /// login name.
        /// </summary>
        public void UpdateEmployeeePassword(string LoginName, string Password)
        {
            string Str = "Update Employees set LoginPassword='" + EscapeSqlValue(Password) + "' where RecordStatus=1 and LoginName='" + EscapeSqlValue(LoginName) + "'";
            eTime_ExecuteNonQuery(Str);
            objLoggingManagement.InserLog("Updated Employee LoginPassword By -" + LoginName, "0", "0", "");
        }

        public string GetEmployeeContactNumberByEmployeeCode(string EmployeeCode)
        {
            string Str = string.Empty;
            Str = "select ContactNo from Employees where RecordStatus=1 and EmployeeCode='" + EscapeSqlValue(EmployeeCode) + "'";
            // Convert.ToString turns both null and DBNull into "", so an unknown code yields an
            // empty string.
            return Convert.ToString(eTime_ExecuteScalar(Str));
        }
        public string GetEmployeeEmailByEmployeeId(string EmployeeId, string AccountName = "")
        {
            string Str = string.Empty;
            Str = "select Email from Employees where RecordStatus=1 and EmployeeId=" + ToSqlIntegerValue(EmployeeId);
            return eTime_ExecuteScalarStr(Str, AccountName);
        }

        /// <summary>
        /// Returns the id of every active employee as a string, in the order the database returns
        /// them. The query itself applies no DISTINCT.
        /// </summary>
        public List<string> GetDistinctAllEmployeeIds()
        {
            List<string> EmployeeIdsString = new List<string>();
            string QueryString = string.Empty;
            QueryString = "select EmployeeId from Employees where RecordStatus=1";
            DataTable objDataTable = eTime_ReturnDataTable(QueryString);
            foreach (DataRow dr in objDataTable.Rows)
            {
                EmployeeIdsString.Add(dr["EmployeeId"].ToString());
            }
            objDataTable.Dispose();
            return EmployeeIdsString;
        }

        public List<Staff> GetReportingEmployeeList(int ReportingManagerId)
        {
            List<Staff> EmployeeList = new List<Staff>();
            // The column aliases StaffName and StaffCode, together with Gender, match property
            // names on Staff, which is what CommonFunction.ConvertDataTable<Staff> receives. Only
            // active employees with Status 'working' who report to the given manager are included.
            string QueryString = "SELECT Employees.EmployeeName as StaffName,Employees.EmployeeCode as StaffCode,Employees.Gender FROM            EmployeeReportingManagers INNER JOIN Employees ON EmployeeReportingManagers.EmployeeId = Employees.EmployeeId where Employees.RecordStatus=1 and Status='working' and ReportingManagerId=" + ReportingManagerId;
            DataTable objDataTable = eTime_ReturnDataTable(QueryString);
            EmployeeList = CommonFunction.ConvertDataTable<Staff>(objDataTable);
            objDataTable.Dispose();
            return EmployeeList;
        }
        #endregion
    }
}
