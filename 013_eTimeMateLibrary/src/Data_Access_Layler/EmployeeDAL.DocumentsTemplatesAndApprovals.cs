/*
 * Provides employee-related data access: importing reporting managers, storing and deleting
 * employee documents, reading photos and biometric templates, keeping approval workflow rules,
 * deciding multi-level approval of attendance regularization and leave, migrating the
 * Employees.Location column from text to ids, and turning codes into ids. Many methods build SQL
 * text and run it through the inherited eTime_ExecuteNonQuery, eTime_ExecuteScalarInt and
 * eTime_FillDataTable helpers; a few use the parameterized helpers. ToSqlNumber normalizes numeric
 * strings before they are joined into SQL. Helper DALs are built with the same _tenantDbContext
 * and objSessionSystemUser, so every query runs against one tenant.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

using eTimeMate_Library.ClassObj;

using eTimeMate;



namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeDAL : DatabaseGlobal
    {
        /// <summary>
        /// Returns "" on success or when EmployeeCode is blank, otherwise an error message.
        /// ReportTo is a semicolon list of manager employee codes, and ManagerLevel is a parallel
        /// semicolon list. For example, ReportTo "E10;E20" with ManagerLevel "Primary;Secondary"
        /// saves E10 as Primary and E20 as Secondary. Managers are saved one by one, so when a
        /// later entry fails, the earlier entries are already written.
        /// </summary>
        public string ImportReportingManager(string EmployeeCode, string ReportTo, string LoginName, string Location, string ManagerLevel)
        {
            if (!string.IsNullOrWhiteSpace(EmployeeCode))
            {

                SettingsDAL objSettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                // When the IsValidateLoginName setting is on, LoginName must belong to a
                // SystemUsers row with IsManager=1. Its UserId becomes ManagerId; otherwise
                // ManagerId stays 0 and is passed on as "0".
                bool Isvalidate = objSettings.GetSettingsScalerBool("MasterSettings", "IsValidateLoginName", "");

                int ManagerId = 0;
                string strQuery = "";

                EmployeeCode = EmployeeCode.Trim();
                ReportTo = ReportTo.Trim();
                if (Isvalidate)
                {
                    strQuery = "Select UserId from SystemUsers where LoginName='" + LoginName.Trim().Replace("'", "''") + "'" + " and IsManager=1";
                    ManagerId = eTime_ExecuteScalarInt(strQuery);
                    if (ManagerId == 0)
                    {
                        return " ManagerId - " + LoginName + " is not exists";
                    }
                }



                // A result of 0 or less means the employee code was not found, which leads to the
                // "not exists" message at the end.
                int EmployeeId = GetEmployeeIdByEmployeeCodeReportingManager(EmployeeCode);
                if (EmployeeId > 0)
                {
                    int count = 0;
                    // Blank entries, such as the one after a trailing ';', are skipped and do not
                    // advance count. The level list therefore pairs with the non-blank codes only.
                    foreach (string ManagerCode in ReportTo.Split(';'))
                    {
                        if (!string.IsNullOrWhiteSpace(ManagerCode))
                        {
                            int SupervisoId = GetEmployeeIdByEmployeeCodeReportingManager(ManagerCode);

                            string mLevel = "Primary";
                            if (!string.IsNullOrWhiteSpace(ManagerLevel))
                            {
                                // When ManagerLevel is set, the level is taken by position.
                                // ElementAtOrDefault returns null past the end of the list, which
                                // becomes "" and fails the check below. For example, ReportTo
                                // "E10;E20" with ManagerLevel "Secondary" saves E10 and then
                                // returns the error for E20. When ManagerLevel is blank, every
                                // manager is Primary.
                                mLevel = ManagerLevel.Split(';').ElementAtOrDefault(count) ?? "";
                            }
                            if (mLevel != "Primary" && mLevel != "Secondary")
                            {
                                return "please Fill The correct ManagerLevel Name like just Primary Or Secondary";
                            }



                            if (SupervisoId == 0)
                            {
                                return " supervisor - " + ManagerCode + " is not exists";
                            }
                            // count advances only after the level and supervisor checks pass, so
                            // the next manager reads the next level entry.
                            count = count + 1;

                            // Clearing the employee's row for this level first leaves at most the
                            // new manager at that level. If two codes share one level, the second
                            // replaces the first.
                            strQuery = "Delete from EmployeeReportingManagers where EmployeeId=" + EmployeeId + " and ManagerLevel='" + mLevel + "'";
                            eTime_ExecuteNonQuery(strQuery);

                            UpdateEmployeeReportingManager(EmployeeId.ToString(), SupervisoId.ToString(), true, ManagerId.ToString(), mLevel);
                        }
                    }
                    // The import is logged only after the whole list has been processed.
                    objLoggingManagement.InserLog("imported Employee Reporting Manager -" + EmployeeCode + " ReportingTo  -" + ReportTo, "0", EmployeeCode, "");
                    return "";
                }
                return " Employee - " + EmployeeCode + " is not exists";
            }
            return "";
        }
        /// <summary>
        /// Parses the text as a long, allowing only an optional leading sign and invariant digits,
        /// and returns the canonical digits. For example, " 007 " gives "7" and "-5" stays "-5".
        /// "1,000", blank text or a value beyond the long range throws, so only a plain number can
        /// reach the SQL text.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            return long.Parse(value.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Stores a document of an employee (003 EmployeeDocuments.aspx): a row in EmployeeDocuments
        /// and the file in MasterSettings.EmployeeDocumentRepository as &lt;EmployeeDocumentId&gt;&lt;Extension&gt;,
        /// the name that the page's download reads.
        /// </summary>
        public string UploadEmployeeDocument(string DocumentTitle, string EmployeeCode, System.Web.HttpPostedFile PostedFile)
        {
            if (PostedFile == null || PostedFile.ContentLength == 0)
            {
                return "Please select a document.";
            }
            // A null code is looked up as ""; an unknown code returns 0.
            int EmployeeId = eTime_ExecuteScalarInt_Parameterize("select EmployeeId from Employees where EmployeeCode=@EmployeeCode", "", ("@EmployeeCode", (object)(EmployeeCode ?? "")));
            if (EmployeeId == 0)
            {
                return " Employee - " + EmployeeCode + " is not exists";
            }
            // The extension keeps its leading dot and its case: "scan.PDF" gives ".PDF", and a
            // name without an extension gives "".
            string Extension = Path.GetExtension(PostedFile.FileName);
            string LoginName = objSessionSystemUser == null ? "" : objSessionSystemUser.LoginName;
            // SCOPE_IDENTITY returns the id of the row just inserted. That id becomes the stored
            // file's base name, so the row must be inserted before the file is saved.
            int EmployeeDocumentId = eTime_ExecuteScalarInt_Parameterize("insert into EmployeeDocuments (EmployeeId,DocumentTitle,Extension,UploadedDate,LastModifiedBy) values (@EmployeeId,@DocumentTitle,@Extension,@UploadedDate,@LastModifiedBy); select SCOPE_IDENTITY()", "",
                ("@EmployeeId", (object)EmployeeId), ("@DocumentTitle", (object)DocumentTitle), ("@Extension", (object)Extension), ("@UploadedDate", (object)DateTime.Now), ("@LastModifiedBy", (object)LoginName));
            string Repository = new SettingsDAL(_tenantDbContext, objSessionSystemUser).GetSettingsScaler("MasterSettings", "EmployeeDocumentRepository", "");
            // CreateDirectory does nothing when the folder already exists. It makes sure SaveAs
            // has a target folder on first use.
            Directory.CreateDirectory(Repository);
            // With id 42 and extension ".pdf", the file is saved as "42.pdf" in the repository
            // folder.
            PostedFile.SaveAs(Path.Combine(Repository, EmployeeDocumentId.ToString() + Extension));
            objLoggingManagement.InserLog("Added Employee Documents for -" + EmployeeCode, EmployeeId.ToString(), "0", "");
            return "Document Uploaded Successfully.";
        }
        /// <summary>
        /// Takes the id as text and runs it through ToSqlNumber, so non-numeric input throws before
        /// any SQL runs. Only the database row is removed; the code leaves the stored file in
        /// place.
        /// </summary>
        public void DeleteDocument(string EmployeeDocumentId)
        {
            string strQuery = "Delete from EmployeeDocuments where EmployeeDocumentId=" + ToSqlNumber(EmployeeDocumentId);
            eTime_ExecuteNonQuery(strQuery);
            objLoggingManagement.InserLog("Delete Employee Documents  -" + EmployeeDocumentId, "0", "0", "");
        }
        /// <summary>
        /// Reports success whether or not a row with that id existed.
        /// </summary>
        public string DeleteEmployeeDocument(int EmployeeDocumentId)
        {
            string strQuery = "Delete from EmployeeDocuments where EmployeeDocumentId=" + EmployeeDocumentId.ToString();

            eTime_ExecuteNonQuery(strQuery);
            objLoggingManagement.InserLog(" EmployeeDocuments  Deleted  - " + EmployeeDocumentId.ToString(), "0", "0", "");

            return "EmployeeDocuments Deleted Successfully.";
        }

        /// <summary>
        /// Runs the given statement text exactly as it is passed in.
        /// </summary>
        public void ExecuteSQL(string strSQL)
        {
            eTime_ExecuteNonQuery(strSQL);
        }


        /// <summary>
        /// Returns each code mapped to the Base64 text of "&lt;code&gt;.jpg". The file is read from
        /// the application's "Employee Photos" folder or, for a cloud setup, from the cloud photo
        /// path, then "Employee Photos", then the tenant database name. A missing file or any read
        /// error gives "" for that code instead of stopping the loop. A code listed twice keeps one
        /// key.
        /// </summary>
        public Dictionary<string, string> GetEmployeesBase64Photos_Dictionary(List<string> employeeCodes)
        {

            var photos = new Dictionary<string, string>();

            SettingsDAL objSettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsSqlCloud = objSettings.GetCloudApp();
            string localPath = AppDomain.CurrentDomain.BaseDirectory + "Employee Photos//";

            string cloudPath = IsSqlCloud ? objSettings.GetEmployeePhotoCloudPath() + "Employee Photos//" + _tenantDbContext.DatabaseName + "//" : string.Empty;

            foreach (string empCode in employeeCodes)
            {
                try
                {
                    string filePath = IsSqlCloud
                        ? Path.Combine(cloudPath, empCode + ".jpg")
                        : Path.Combine(localPath, empCode + ".jpg");

                    if (File.Exists(filePath))
                    {
                        byte[] imageBytes = File.ReadAllBytes(filePath);
                        photos[empCode] = Convert.ToBase64String(imageBytes);
                    }
                    else
                    {
                        photos[empCode] = string.Empty;
                    }
                }
                catch
                {
                    photos[empCode] = string.Empty;
                }
            }

            return photos;
        }

        /// <summary>
        /// The argument is placed inside IN (...) as is, so it must already be an SQL list such as
        /// "'101','102'". Only coordinates longer than three characters are read. GROUP BY removes
        /// repeated code/coordinate pairs. When one code has several different coordinates, the
        /// first row read wins, because ContainsKey blocks the later ones.
        /// </summary>
        public Dictionary<string, string> GetDistinctFaceCoordinates(string EmployeeCodeInDevices)
        {
            Dictionary<string, string> faceCoordinates = new Dictionary<string, string>();

            string strSql = @"SELECT EmployeeCodeInDevice, FaceCordinate FROM UsersFP 
                      WHERE EmployeeCodeInDevice in (" + EmployeeCodeInDevices + @")
                        and FaceCordinate IS NOT NULL AND FaceCordinate <> '' and len(FaceCordinate)>3
                      GROUP BY EmployeeCodeInDevice, FaceCordinate";

            DataTable dt = new DataTable();
            eTime_FillDataTable(strSql, "", dt);

            foreach (DataRow row in dt.Rows)
            {
                string empCode = row["EmployeeCodeInDevice"]?.ToString()?.Trim() ?? "";
                string faceCoord = row["FaceCordinate"]?.ToString()?.Trim() ?? "";
                if (!string.IsNullOrWhiteSpace(empCode) && !string.IsNullOrWhiteSpace(faceCoord) && !faceCoordinates.ContainsKey(empCode))
                {
                    faceCoordinates[empCode] = faceCoord;
                }
            }

            return faceCoordinates;
        }

        /// <summary>
        /// Returns, for each device user code, six strings built in step: Item1 templates, Item2
        /// FIDs, Item3 BioTypes, Item4 sizes, Item5 DeviceInfo and Item6 FaceIds. Position k in
        /// every list describes the same template. Item5 is joined with "$"; the others use
        /// delimiter. Codes without rows are left out of the dictionary.
        /// </summary>
        public Dictionary<string, Tuple<string, string, string, string, string,string>> GetEmployeeTemplates_AllModel_Dictionary(string employeeCodeInDevices, string deviceIds, string delimiter, bool isGetAllTemplate)
        {
            // Drops a trailing comma so the code list forms a valid IN list. Each deviceIds entry
            // goes through ToSqlNumber, so a blank entry such as the one in "1,2," throws.
            employeeCodeInDevices = employeeCodeInDevices.TrimEnd(',');

            var templates = new Dictionary<string, Tuple<string, string, string, string, string,string>>();

            string strSql = "SELECT EmployeeCodeInDevice, FID, " +
                "FingerPrint, UsersFP.DeviceId, DeviceInfo,BioType,Size,FaceId " +
                "FROM UsersFP " +
                "  INNER JOIN Devices ON UsersFP.DeviceId = Devices.DeviceId " +
                "WHERE EmployeeCodeInDevice IN (" + employeeCodeInDevices + ") " +
                "  AND UsersFP.DeviceId IN (" + string.Join(",", deviceIds.Split(',').Select(ToSqlNumber)) + ") " +
                "  AND (" + (isGetAllTemplate ? "BioType IN ('FP','Photo','Face','Palm')" : "BioType='FP' OR BioType IS NULL") + ") " +
                " ORDER BY EmployeeCodeInDevice,FID";

            DataTable dt = new DataTable();
            eTime_FillDataTable(strSql, "", dt);

            // Group all rows by EmployeeCodeInDevice using LINQ
            var groupedUserData = dt.AsEnumerable()
                .OrderBy(row => row["EmployeeCodeInDevice"].ToString())
                .ThenBy(row => Convert.ToInt32(row["FID"]))
                .GroupBy(row => row["EmployeeCodeInDevice"].ToString())
                .ToDictionary(g => g.Key, g => g.ToArray());

            // Quotes are stripped so "'101','102'" becomes "101,102", which matches the group
            // keys. Codes are processed in the caller's order. A code listed twice is processed
            // twice with fresh FID lists, so its templates are appended twice.
            employeeCodeInDevices = employeeCodeInDevices.Replace("'", "");
            foreach (string employeeCode in employeeCodeInDevices.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(employeeCode))
                {
                    List<int> uniqueFIDs_FP = new List<int>();
                    List<int> uniqueFIDs_Face = new List<int>();

                    if (groupedUserData.TryGetValue(employeeCode, out var rows))
                    {
                        foreach (DataRow r in rows)
                        {
                            string EmployeeCodeInDevice = r["EmployeeCodeInDevice"]?.ToString() ?? string.Empty;
                            string BioType = r["BioType"]?.ToString() ?? string.Empty;
                            string Size = r["Size"]?.ToString() ?? string.Empty;
                            string FaceId = r["FaceId"]?.ToString() ?? string.Empty;

                            // A null FID is treated as 0.
                            int fId = r["FID"] != DBNull.Value ? Convert.ToInt32(r["FID"]) : 0;
                            string fingerPrint = r["FingerPrint"]?.ToString() ?? string.Empty;
                            string deviceInfo = r["DeviceInfo"]?.ToString() ?? string.Empty;
                            // A blank FaceId, or the value "12", is replaced with a new random
                            // GUID written as 32 hex digits without dashes.
                            if (string.IsNullOrWhiteSpace(FaceId) || FaceId == "12")
                            {
                                FaceId = Guid.NewGuid().ToString("N");
                            }
                            // The same fingerprint or face FID read from several devices is kept
                            // once; the first row in FID order wins. Photo, Palm and untyped rows
                            // are never skipped this way. For example, FP FID 0 from two devices
                            // plus Face FID 50 gives Item2 "0|50" and Item3 "FP|Face" with
                            // delimiter "|".
                            if (BioType == "FP" && uniqueFIDs_FP.Contains(fId))
                                continue;

                            if (BioType == "Face" && uniqueFIDs_Face.Contains(fId))
                                continue;

                            if (BioType == "FP")
                            {
                                uniqueFIDs_FP.Add(fId);
                            }
                            else if (BioType == "Face")
                            {
                                uniqueFIDs_Face.Add(fId);
                            }

                            if (!templates.ContainsKey(EmployeeCodeInDevice))
                            {
                                templates[EmployeeCodeInDevice] = Tuple.Create(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                            }

                            var current = templates[EmployeeCodeInDevice];
                            // Each field adds the delimiter only after the first value, so the
                            // lists have no leading separator.
                            string updatedFP = current.Item1 + (string.IsNullOrEmpty(current.Item1) ? "" : delimiter) + fingerPrint;
                            string updatedFID = current.Item2 + (string.IsNullOrEmpty(current.Item2) ? "" : delimiter) + fId.ToString();
                            string updatedType = current.Item3 + (string.IsNullOrEmpty(current.Item3) ? "" : delimiter) + BioType;
                            string updatedSize = current.Item4 + (string.IsNullOrEmpty(current.Item4) ? "" : delimiter) + Size;
                            // DeviceInfo is joined with "$" rather than delimiter.
                            string updatedDeviceInfo = current.Item5 + (string.IsNullOrEmpty(current.Item5) ? "" : "$") + deviceInfo;
                            string updatedFaceId = current.Item6 + (string.IsNullOrEmpty(current.Item6) ? "" : delimiter) + FaceId;

                            templates[EmployeeCodeInDevice] = Tuple.Create(updatedFP, updatedFID, updatedType, updatedSize, updatedDeviceInfo, updatedFaceId);
                        }
                    }
                }
            }

            dt.Dispose();
            return templates;
        }

        /// <summary>
        /// Marks the exit workflow row as withdrawn and stamps the server's local time; it always
        /// returns "".
        /// </summary>
        public string WithDrawEmployeeResignation(int EmployeeExitWorkFlowId)
        {
            string strQuery = "Update EmployeeExitWorkFlow set IsResignationWithDraw=1,ResignationWithDrawalOn='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where EmployeeExitWorkFlowId=" + EmployeeExitWorkFlowId.ToString();
            eTime_ExecuteNonQuery(strQuery);
            return "";
        }

        /// <summary>
        /// Loads every EntriesWorkFlow row and adds three display columns. A CompanyId or
        /// DepartmentId of "0" is shown as "All". EmployeeIds, a comma list such as ",5,7,",
        /// becomes names that each end in a comma, for example "name5,name7,". Each lookup creates
        /// a new DAL and runs its own query, so the cost grows with rows times ids.
        /// </summary>
        public DataTable GetWorkFlowEntities()
        {
            DataTable dt = new DataTable();
            string strQuery = "Select * from EntriesWorkFlow";
            eTime_FillDataTable(strQuery, "", dt);

            dt.Columns.Add("CompanySName", typeof(string));
            dt.Columns.Add("DepartmentSName", typeof(string));
            dt.Columns.Add("Employees", typeof(string));



            foreach (DataRow dr in dt.Rows)
            {
                string CompanyId = dr["CompanyId"].ToString();
                string DepartmentId = dr["DepartmentId"].ToString();
                string Location = dr["Location"].ToString();
                string EmployeeIds = dr["EmployeeIds"].ToString();

                if (CompanyId != "0")
                {
                    CompanyDAL objComp = new CompanyDAL(_tenantDbContext, objSessionSystemUser);
                    string SName = objComp.getCompanySNameByCompanyId(CompanyId);
                    dr["CompanySName"] = SName;

                }
                else
                {
                    dr["CompanySName"] = "All";
                }



                if (DepartmentId != "0")
                {
                    DepartmentManagement objDep = new DepartmentManagement(_tenantDbContext, objSessionSystemUser);
                    string SName = objDep.getDepartmentSNameByDepartmentId(DepartmentId);
                    dr["DepartmentSName"] = SName;

                }
                else
                {
                    dr["DepartmentSName"] = "All";
                }

                string Emps = "";
                foreach (string EmpId in EmployeeIds.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(EmpId))
                    {
                        EmployeeDAL objEmp = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                        string Ename = objEmp.GetEmployeeNameByEmployeeId(EmpId);
                        Emps = Emps + Ename + ",";
                    }
                }

                dr["Employees"] = Emps;




            }
            return dt;
        }

        /// <summary>
        /// Adds a new EntriesWorkFlow row rather than changing an existing one. Null arguments are
        /// stored as empty text. The approval checks look for ",id," inside EmployeeIds, so the
        /// list must start and end with a comma, such as ",5,7,", for its first and last ids to
        /// match.
        /// </summary>
        public void UpdateApprovedEntries(string WorkFlowName, string DepartmentId, string CompanyId, string Location, string EntityType, string EmployeeIds)
        {
            string strQuery = "insert into EntriesWorkFlow(WorkFlowName,DepartmentId,CompanyId,Location,EntityType,EmployeeIds) values('" + WorkFlowName?.Replace("'", "''") + "','" + DepartmentId?.Replace("'", "''") + "','" + CompanyId?.Replace("'", "''") + "','" + Location?.Replace("'", "''") + "','" + EntityType?.Replace("'", "''") + "','" + EmployeeIds?.Replace("'", "''") + "')";
            eTime_ExecuteNonQuery(strQuery);
        }
        public void DeleteApprovedEntries(long EntriesWorkFlowId)
        {
            string strQuery = "Delete from EntriesWorkFlow where EntriesWorkFlowId=" + EntriesWorkFlowId.ToString();
            eTime_ExecuteNonQuery(strQuery);
            objLoggingManagement.InserLog("EntriesWorkFlow Entry delete for the Id -" + EntriesWorkFlowId.ToString(), "0", "0", "");
        }


        /// <summary>
        /// Records this manager's decision and then reports whether the punch is fully approved.
        /// Workflow rows apply when their department, company and location equal the employee's or
        /// are 0, meaning any. With no such rows the result is true. Otherwise each row is one
        /// approval level, and the employee's reporting managers may form one more level. The
        /// result is true only when, for every level, the newest decision made by one of its
        /// managers is an approval.
        /// </summary>
        public bool ApproveMultiApprovalAttRegularize(string EmployeeId, string UserId, string DepartmentId, string CompanyId, string Location, string LogDate, string Direction, string ManagerId, int IsApproved, string ManagerRemarks)
        {
            EmployeeId = ToSqlNumber(EmployeeId);
            DepartmentId = ToSqlNumber(DepartmentId);
            CompanyId = ToSqlNumber(CompanyId);
            ManagerId = ToSqlNumber(ManagerId);

            // Convert.ToDateTime parses with the current culture. Rewriting the value as
            // "yyyy-MM-dd HH:mm:ss" makes the inserted time and the later lookup use the same
            // text.
            DateTime ParsedDateTime = Convert.ToDateTime(LogDate);
            LogDate = ParsedDateTime.ToString("yyyy-MM-dd HH:mm:ss");

            // Device logs are kept in one table per month, so a log in month 3 of year Y is
            // checked in "DeviceLogs_3_Y".
            string LogTable = "DeviceLogs_" + Convert.ToDateTime(LogDate).ToString("M_yyyy");

            string StrSql = "";
            DataGridDAL docmanage = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // The decision is inserted first, so the count below already includes it.
            StrSql = "insert into EmpAttRegularizeApprovers (EmployeeId,LogDateTime,Direction,IsApproved,ManagerId,LastModifiedDate,Remarks) values(" + EmployeeId + ",'" + LogDate + "','" + Direction?.Replace("'", "''") + "'," + IsApproved.ToString() + "," + ManagerId + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + ManagerRemarks?.Replace("'", "''") + "')";
            eTime_ExecuteNonQuery(StrSql);
            StrSql = "select EmployeeIds from EntriesWorkFlow where DepartmentId in (0," + DepartmentId + ") and CompanyId in (0," + CompanyId + ") and Location in ('0','" + Location?.Replace("'", "''") + "')";
            DataTable dt = new DataTable();
            dt = docmanage.getDataGridRecordsWithSQL(StrSql);
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                return true;
            }

            int ApprovedCount = 0;

            StrSql = " SELECT  EmployeeReportingManagers.ReportingManagerId FROM EmployeeReportingManagers  where EmployeeReportingManagers.EmployeeId=" + EmployeeId + " ";

            DataTable dt1 = new DataTable();
            dt1 = docmanage.getDataGridRecordsWithSQL(StrSql);
            string ReportingMgrids = "";
            foreach (DataRow dr in dt1.Rows)
            {
                ReportingMgrids = ReportingMgrids + dr["ReportingManagerId"]?.ToString() + ",";
            }
            if (!string.IsNullOrWhiteSpace(ReportingMgrids))
            {
                bool found = true;
                // Building ",3,4," from managers 3 and 4 gives the same comma-wrapped form that
                // the workflow EmployeeIds use.
                ReportingMgrids = "," + ReportingMgrids;
                foreach (DataRow dr in dt.Rows)
                {
                    // The extra level is skipped only when a row contains this exact sequence. For
                    // example, ",3,4," inside ",2,3,4," counts, but ",3,4," against ",4,3," does
                    // not.
                    if (dr["EmployeeIds"].ToString().Contains(ReportingMgrids))
                    {
                        found = false;
                    }

                }
                if (found)
                {
                    // The query returns only EmployeeIds, so the single value fills that column as
                    // an extra level row.
                    dt.Rows.Add(ReportingMgrids);
                }

            }
            foreach (DataRow dr in dt.Rows)
            {
                string EmpIds = dr["EmployeeIds"].ToString();
                // Decisions are read newest first, so the first one made by a manager of the level
                // decides it. For example, levels ",5,7," and ",9," with decisions, newest first,
                // of 5 rejected, 9 approved and 7 approved give a count of 1 out of 2, and the
                // result is false.
                StrSql = "select  * from EmpAttRegularizeApprovers where EmployeeId=" + EmployeeId + " and LogDateTime=#" + LogDate + "#  order by LastModifiedDate desc";
                DataTable dt2 = new DataTable();
                dt2 = docmanage.getDataGridRecordsWithSQL(StrSql);
                foreach (DataRow dr1 in dt2.Rows)
                {
                    string ManagerID = dr1["ManagerId"].ToString();
                    if (EmpIds.Contains("," + ManagerID + ","))
                    {
                        if (Convert.ToInt16(dr1["IsApproved"]) == 1)
                        {
                            ApprovedCount = ApprovedCount + 1;

                        }
                        dt2.Dispose();
                        break;

                    }
                }
                dt2.Dispose();
            }
            dt.Dispose();
            dt1.Dispose();

            // For a rejection (0) or status 2, a punch already marked approved in the month's log
            // table still returns true.
            if (IsApproved == 0 || IsApproved == 2)
            {
                StrSql = "Select 1 from " + LogTable + " where userid='" + UserId?.Replace("'", "''") + "'  and LogDate=#" + LogDate + "# and IsApproved=1";
                if (eTime_ExecuteScalarInt(StrSql) == 1)
                {
                    return true;
                }
            }

            // Rows added for the reporting-manager level are included in dt's row count, so that
            // level must also have an approval.
            if (ApprovedCount != dt.Rows.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works like the attendance method above, but each decision is keyed by leave type and a
        /// date-only FromDate and ToDate. Decisions are stored in EmployeeLeaveApprovers, and the
        /// result is true when every level's newest matching decision is an approval.
        /// </summary>
        public bool ApproveMultiApprovalEmployeeLeaveEntry(string EmployeeId, string DepartmentId, string CompanyId, string Location, string FromDate, string ToDate, string ManagerId, string LeaveTypeId, int IsApproved, string ManagerRemarks)
        {
            EmployeeId = ToSqlNumber(EmployeeId);
            DepartmentId = ToSqlNumber(DepartmentId);
            CompanyId = ToSqlNumber(CompanyId);
            ManagerId = ToSqlNumber(ManagerId);
            LeaveTypeId = ToSqlNumber(LeaveTypeId);

            // Both dates are cut to "yyyy-MM-dd", so any time part in the input is dropped before
            // the insert and the lookups.
            DateTime ParsedDateTime = Convert.ToDateTime(FromDate);
            FromDate = ParsedDateTime.ToString("yyyy-MM-dd");
            ParsedDateTime = Convert.ToDateTime(ToDate);
            ToDate = ParsedDateTime.ToString("yyyy-MM-dd");

            string StrSql = "";
            DataGridDAL docmanage = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            StrSql = "insert into EmployeeLeaveApprovers (EmployeeId,LeaveTypeId,FromDate,ToDate,IsApproved,ManagerId,LastModifiedDate,Remarks) values(" + EmployeeId + "," + LeaveTypeId + ",'" + FromDate + "','" + ToDate + "'," + IsApproved.ToString() + "," + ManagerId + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + ManagerRemarks?.Replace("'", "''") + "')";
            eTime_ExecuteNonQuery(StrSql);
            StrSql = "select EmployeeIds from EntriesWorkFlow where DepartmentId in (0," + DepartmentId + ") and CompanyId in (0," + CompanyId + ") and Location in ('0','" + Location?.Replace("'", "''") + "')";
            DataTable dt = new DataTable();
            dt = docmanage.getDataGridRecordsWithSQL(StrSql);
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                return true;
            }

            int ApprovedCount = 0;

            StrSql = " SELECT  EmployeeReportingManagers.ReportingManagerId FROM EmployeeReportingManagers  where EmployeeReportingManagers.EmployeeId=" + EmployeeId + " ";

            DataTable dt1 = new DataTable();
            dt1 = docmanage.getDataGridRecordsWithSQL(StrSql);
            string ReportingMgrids = "";
            foreach (DataRow dr in dt1.Rows)
            {
                ReportingMgrids = ReportingMgrids + dr["ReportingManagerId"]?.ToString() + ",";
            }
            if (!string.IsNullOrWhiteSpace(ReportingMgrids))
            {
                bool found = true;
                ReportingMgrids = "," + ReportingMgrids;
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["EmployeeIds"].ToString().Contains(ReportingMgrids))
                    {
                        found = false;
                    }

                }
                if (found)
                {
                    dt.Rows.Add(ReportingMgrids);
                }

            }

            foreach (DataRow dr in dt.Rows)
            {
                string EmpIds = dr["EmployeeIds"].ToString();
                // A decision counts for a level only when the leave type and both dates match
                // exactly.
                StrSql = "select  * from EmployeeLeaveApprovers where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and FromDate=#" + FromDate + "# and ToDate=#" + ToDate + "# order by LastModifiedDate desc";
                DataTable dt2 = new DataTable();


                dt2 = docmanage.getDataGridRecordsWithSQL(StrSql);
                foreach (DataRow dr1 in dt2.Rows)
                {
                    string ManagerID = dr1["ManagerId"].ToString();
                    if (EmpIds.Contains("," + ManagerID + ","))
                    {
                        if (Convert.ToInt16(dr1["IsApproved"]) == 1)
                        {
                            ApprovedCount = ApprovedCount + 1;

                        }
                        dt2.Dispose();
                        break;

                    }
                }
                dt2.Dispose();
            }
            dt.Dispose();
            dt1.Dispose();

            // Only a rejection (0) returns true early, when the matching leave entry is already
            // marked approved. Status 2 is not checked here, unlike the attendance method.
            if (IsApproved == 0)
            {
                StrSql = "Select 1 from EmployeeLeaveEntries where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveDate=#" + FromDate + "# and ToDate=#" + ToDate + "# and IsApproved=1";
                if (eTime_ExecuteScalarInt(StrSql) == 1)
                {
                    return true;
                }
            }

            if (ApprovedCount != dt.Rows.Count)
            {
                return false;
            }

            return true;
        }

    
        /// <summary>
        /// Turns Employees.Location from text into a Locations id. The current texts are read into
        /// memory before the column is dropped, and they drive the re-mapping afterwards. On SQL
        /// Server with row-level security the column is not dropped or re-added; only the mapping
        /// runs.
        /// </summary>
        public void MigrateLocationNametoLocationId()
        {
            string strQuery = "SELECT Location,EmployeeId from Employees Where Location is not null and Location<>''";

            DataGridDAL dgManage = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dt = dgManage.getDataGridRecordsWithSQL(strQuery);

            strQuery = "";
            if (DatabaseGlobal.DatabaseType == "SQL Server")
            {
                if (!_tenantDbContext.IsUseSQLServerRLS)
                {
                    // On SQL Server the IX_EmployeeRecordStatus index is dropped and recreated on
                    // RecordStatus before the Location column is dropped.
                    strQuery = " DROP INDEX Employees.IX_EmployeeRecordStatus";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery);


                    strQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeRecordStatus ON Employees (RecordStatus ASC)";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery);

                    strQuery = "ALTER TABLE Employees DROP COLUMN Location";
                    eTime_ExecuteNonQuery(strQuery);

                    strQuery = "ALTER TABLE Employees ADD Location int";
                    eTime_ExecuteNonQuery(strQuery);
                }
            }
            else if (DatabaseGlobal.DatabaseType == "Oracle")
            {
                strQuery = "ALTER TABLE Employees DROP COLUMN Location";
                eTime_ExecuteNonQuery(strQuery);



                strQuery = "ALTER TABLE EMPLOYEES ADD( LOCATION NUMBER(10,0))";
                eTime_ExecuteNonQuery(strQuery);


            }
            else
            {
                strQuery = "ALTER TABLE Employees DROP COLUMN Location";
                eTime_ExecuteNonQuery(strQuery);

                strQuery = "ALTER TABLE Employees ADD  Location int";
                eTime_ExecuteNonQuery(strQuery);
            }

            // ToTable(true, "Location") keeps one row per distinct location text.
            DataTable dt1 = dt.DefaultView.ToTable(true, "Location");
            // When no employee had a location, a 'Default' location is created.
            if (dt1.Rows.Count == 0)
            {
                strQuery = " Insert into Locations (LocationCode,LocationName,IsActive) VAlues ('Default','Default',1)";
                eTime_ExecuteNonQuery(strQuery);
            }
            // The 'None' location is looked up and created if missing. Employees left without a
            // location are assigned to it at the end.
            strQuery = "Select LocationId from Locations Where LocationCode='None'";
            int NoneLocationId = eTime_ExecuteScalarInt(strQuery);
            if (NoneLocationId == 0)
            {
                string strSQL = "INSERT INTO Locations( LocationName, LocationCode,IsActive) VALUES ('None','None',1)";
                eTime_ExecuteNonQuery(strSQL);
                strQuery = "Select LocationId from Locations Where LocationCode='None'";
                NoneLocationId = eTime_ExecuteScalarInt(strQuery);

            }
            foreach (DataRow dr in dt1.Rows)
            {
                // Location codes are stored with quotes removed, so "A'B" becomes code "AB". The
                // employee filter below instead doubles the quote to match the original text in
                // dt.
                strQuery = "Select LocationId from Locations Where LocationCode='" + dr["Location"].ToString().Replace("'", "") + "'";
                int LocationId = eTime_ExecuteScalarInt(strQuery);
                if (LocationId == 0)
                {
                    string strSQL = "INSERT INTO Locations( LocationName, LocationCode,IsActive) VALUES ('" + dr["Location"].ToString().Replace("'", "") + "','" + dr["Location"].ToString().Replace("'", "") + "',1)";
                    eTime_ExecuteNonQuery(strSQL);
                    strQuery = "Select LocationId from Locations Where LocationCode='" + dr["Location"].ToString().Replace("'", "") + "'";
                    LocationId = eTime_ExecuteScalarInt(strQuery);

                }
                DataRow[] drEmps = dt.Select("Location='" + dr["Location"].ToString().Replace("'", "''") + "'");
                foreach (DataRow drEmp in drEmps)
                {
                    // Each employee whose old text matches gets the new or found LocationId.
                    strQuery = "UPDATE Employees SET Location=" + LocationId.ToString() + " WHERE EmployeeId='" + drEmp["EmployeeId"].ToString() + "'";
                    eTime_ExecuteNonQuery(strQuery);
                }
            }

            // Any employee whose Location is 0 or null after the migration is assigned the 'None'
            // location.
            strQuery = "UPDATE Employees SET Location=" + NoneLocationId.ToString() + " WHERE Location=0  OR Location='' OR Location is null";
            eTime_ExecuteNonQuery(strQuery);
        }
        /// <summary>
        /// Returns the id of the code as text. An unknown code falls back to the 'None' location,
        /// and the result is "0" when neither exists.
        /// </summary>
        public string GetLocationIdByLocationCode(string LocationCode)
        {

            string strQuery = "SELECT LocationId FROM Locations WHERE LocationCode='" + LocationCode?.Replace("'", "''") + "'";
            int LocationId = eTime_ExecuteScalarInt(strQuery);
            if (LocationId == 0)
            {
                strQuery = "SELECT LocationId FROM Locations WHERE LocationCode='None'";
                LocationId = eTime_ExecuteScalarInt(strQuery);
            }
            return LocationId.ToString();
        }

        /// <summary>
        /// Returns "latitude$longitude$address" for the location assigned to the employee, with ""
        /// for each null part, for example "12.5$77.1$". The id passes through ToSqlNumber first.
        /// </summary>
        public  string GetLocationLattitudeLongitude(string EmployeeId)
        {
            string strQuery = "select isnull(LocationLattitude,'')+'$'+isnull(LocationLongitude,'')+'$'+isnull(LocationFullAddress,'') from locations where locationId=(select location from employees where employeeid=" + ToSqlNumber(EmployeeId) + ")"; ;
            return eTime_ExecuteScalarStr(strQuery);
        }
        /// <summary>
        /// Same "latitude$longitude$address" format, read from the employee's home fields.
        /// </summary>
        public string GetHomeLocationLattitudeLongitude(string EmployeeId)
        {
            string strQuery = "select isnull(HomeLattitude,'')+'$'+isnull(HomeLongitude,'')+'$'+isnull(ResidentialAddress,'') from  employees where employeeid=" + ToSqlNumber(EmployeeId); ;
            return eTime_ExecuteScalarStr(strQuery);
        }

        /// <summary>
        /// Unlike GetLocationIdByLocationCode, this has no 'None' fallback: an unknown code returns
        /// 0.
        /// </summary>
        public int GetLocationIdByLocationCodeAPI(string LocationCode)
        {

            string strQuery = "SELECT LocationId FROM Locations WHERE LocationCode='" + LocationCode?.Replace("'", "''") + "'";
            return eTime_ExecuteScalarInt(strQuery);
        }


        /// <summary>
        /// An unknown designation code falls back to the 'None' designation, and the result is "0"
        /// when neither exists.
        /// </summary>
        public string GetDesignationIdByDesignationCode(string DesignationCode)
        {

            string strQuery = "SELECT DesignationId FROM Designations WHERE DesignationCode='" + DesignationCode?.Replace("'", "''") + "'";
            int DesignationId = eTime_ExecuteScalarInt(strQuery);
            if (DesignationId == 0)
            {
                strQuery = "SELECT DesignationId FROM Designations WHERE DesignationCode='None'";
                DesignationId = eTime_ExecuteScalarInt(strQuery);
            }
            return DesignationId.ToString();
        }

        /// <summary>
        /// An unknown grade code falls back to the 'None' grade, and the result is "0" when neither
        /// exists.
        /// </summary>
        public string GetGradeIdByGradeCode(string GradeCode)
        {

            string strQuery = "SELECT GradeId FROM Grade WHERE GradeCode='" + GradeCode?.Replace("'", "''") + "'";
            int GradeId = eTime_ExecuteScalarInt(strQuery);
            if (GradeId == 0)
            {
                strQuery = "SELECT GradeId FROM Grade WHERE GradeCode='None'";
                GradeId = eTime_ExecuteScalarInt(strQuery);
            }
            return GradeId.ToString();
        }

        /// <summary>
        /// Returns the team code for the id; the id passes through ToSqlNumber, so non-numeric text
        /// throws.
        /// </summary>
        public string GetTeamByTeamId(string TeamId)
        {

            string strQuery = "SELECT TeamCode FROM Team WHERE TeamId=" + ToSqlNumber(TeamId);

            return eTime_ExecuteScalarStr(strQuery).ToString();
        }

        /// <summary>
        /// Returns the department's short name.
        /// </summary>
        public string GetDepartmentByDepartmentId(int DepartmentId)
        {
            string strQuery = "SELECT DepartmentSName FROM Departments WHERE DepartmentId=" + DepartmentId.ToString();

            return eTime_ExecuteScalarStr(strQuery);

        }

        /// <summary>
        /// Counts only employees whose RecordStatus is 1 and whose status is 'working'.
        /// </summary>
        public long GetTotalEmployeeCount()
        {
            string strQuery = "Select count(*) from employees where RecordStatus=1 and status='working'";
            return eTime_ExecuteScalarLong(strQuery);
        }


        /// <summary>
        /// An unknown team code falls back to the 'None' team, and the result is "0" when neither
        /// exists.
        /// </summary>
        public string GetTeamIdByTeamCode(string TeamCode)
        {

            string strQuery = "SELECT TeamId FROM Team WHERE TeamCode='" + TeamCode?.Replace("'", "''") + "'";
            int TeamId = eTime_ExecuteScalarInt(strQuery);
            if (TeamId == 0)
            {
                strQuery = "SELECT TeamId FROM Team WHERE TeamCode='None'";
                TeamId = eTime_ExecuteScalarInt(strQuery);
            }
            return TeamId.ToString();
        }
        /// <summary>
        /// Maps an employment type code to its id. An unknown code falls back to the 'None' type,
        /// and the result is "0" when neither exists.
        /// </summary>
        public string GetEmploymentTypeByEmploymentType(string EmploymentTypeCode)
        {

            string strQuery = "SELECT EmploymentTypeId FROM EmploymentType WHERE EmploymentTypeCode='" + EmploymentTypeCode?.Replace("'", "''") + "'";
            int EmploymentTypeId = eTime_ExecuteScalarInt(strQuery);
            if (EmploymentTypeId == 0)
            {
                strQuery = "SELECT EmploymentTypeId FROM EmploymentType WHERE EmploymentTypeCode='None'";
                EmploymentTypeId = eTime_ExecuteScalarInt(strQuery);
            }
            return EmploymentTypeId.ToString();
        }

        /// <summary>
        /// Lists the candidate's uploaded documents with the document name. The left join keeps a
        /// document whose upload type has no category, with a null CategoryName.
        /// </summary>
        public List<CandidateUploadDocument> Get_CandidateUploadDocument(int CandidateId)
        {
            DataTable dt = new DataTable();
            var Upload_Document_Object = new List<CandidateUploadDocument>();
            string strQuery = @"SELECT CandidateUploadDocument.CandidateUploadDocumentId, CandidateUploadDocument.CandidateId, CandidateUploadDocument.UploadDocumentId, CandidateUploadDocument.UploadDocumentFile, UploadDocument.UploadDocumentName, Categories.CategoryName
FROM CandidateUploadDocument INNER JOIN UploadDocument ON CandidateUploadDocument.UploadDocumentId = UploadDocument.UploadDocumentId left JOIN Categories ON UploadDocument.CategoryId = Categories.CategoryId where CandidateId = '" + CandidateId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", dt);
            return CommonFunction.ConvertDataTable<CandidateUploadDocument>(dt);
        }
        /// <summary>
        /// Lists the employee's uploaded documents. CategoryName comes from the employee's own
        /// category, not from the document's.
        /// </summary>
        public List<EmployeeUploadDocument> Get_EmployeeUploadDocument(int EmployeeId)
        {
            DataTable dt = new DataTable();
            var EmployeeUploadDocumentList = new List<EmployeeUploadDocument>();
            string strQuery = @"SELECT Categories.CategoryName, Employees.EmployeeName, Employees.EmployeeCode, EmployeeUploadDocument.EmployeeUploadDocumentId, EmployeeUploadDocument.EmployeeId, EmployeeUploadDocument.UploadDocumentId, EmployeeUploadDocument.UploadDocumentFile, UploadDocument.UploadDocumentName, UploadDocument.UploadDocumentId AS Expr1
FROM  Categories right JOIN  Employees ON Categories.CategoryId = Employees.CategoryId INNER JOIN
         EmployeeUploadDocument ON Employees.EmployeeId = EmployeeUploadDocument.EmployeeId INNER JOIN
         UploadDocument ON EmployeeUploadDocument.UploadDocumentId = UploadDocument.UploadDocumentId where EmployeeUploadDocument.EmployeeId = '" + EmployeeId.ToString() + "'";
            eTime_FillDataTable(strQuery, "", dt);
            return CommonFunction.ConvertDataTable<EmployeeUploadDocument>(dt);
        }

        /// <summary>
        /// The biometric user records (table EmployeesBio: name, privilege, password, card) of the
        /// device user on the device.
        /// </summary>
        public DataTable GetEmployeeBios(string EmployeeCodeInDevice, int DeviceId)
        {
            return eTime_ExecuteDataTable_Parameterize("select * from EmployeesBio where EmployeeCodeInDevice=@EmployeeCodeInDevice and DeviceId=@DeviceId", "",
                ("@EmployeeCodeInDevice", EmployeeCodeInDevice ?? ""), ("@DeviceId", DeviceId));
        }

        /// <summary>
        /// The fingerprint and face templates (table UsersFP) of the device user on the device.
        /// </summary>
        public DataTable GetEmployeeUserFPs(string EmployeeCodeInDevice, int DeviceId)
        {
            return eTime_ExecuteDataTable_Parameterize("select * from UsersFP where EmployeeCodeInDevice=@EmployeeCodeInDevice and DeviceId=@DeviceId", "",
                ("@EmployeeCodeInDevice", EmployeeCodeInDevice ?? ""), ("@DeviceId", DeviceId));
        }

        /// <summary>
        /// Whether the employee has answered the survey (has rows in
        /// HRMS_EmployeeSurveryQuestionAnswer for it).
        /// </summary>
        public bool IsAlreadyAnswerGiven(int EmployeeId, int SurveryId)
        {
            return eTime_ExecuteScalarInt_Parameterize("select count(*) from HRMS_EmployeeSurveryQuestionAnswer where EmployeeId=@EmployeeId and SurveryId=@SurveryId", "",
                ("@EmployeeId", EmployeeId), ("@SurveryId", SurveryId)) > 0;
        }

        /// <summary>
        /// When the employee's answers to the survey were saved (the latest INSERT_DATE);
        /// 1900-01-01 when there are none.
        /// </summary>
        public DateTime GetSurveySubmittedOn(int EmployeeId, int SurveryId)
        {
            string SubmittedOn = eTime_ExecuteScalarString_Parameterize("select max(INSERT_DATE) from HRMS_EmployeeSurveryQuestionAnswer where EmployeeId=@EmployeeId and SurveryId=@SurveryId", "",
                ("@EmployeeId", EmployeeId), ("@SurveryId", SurveryId));
            return string.IsNullOrWhiteSpace(SubmittedOn) ? new DateTime(1900, 1, 1) : Convert.ToDateTime(SubmittedOn);
        }

    }

}
