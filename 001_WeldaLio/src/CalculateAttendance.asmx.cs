/*
 * Serves a Web API that lets outside systems trigger attendance recalculation, read device logs,
 * leave entries and pending approvals, approve or decline attendance regularizations, download
 * payslip PDFs as Base64, and add or resign employees. Most public methods first compare a
 * caller-supplied key with the "APIKey" value under "MasterSettings", then build filter text, hand
 * it to data-access objects, and reshape the DataTables they return. GetEmployeeIds builds the
 * employee WHERE fragment that the leave and regularization queries reuse, and it also performs
 * their key check. AddOrEditEmployee is the shared write path behind AddEmployee and
 * UpDateUser_BBStr. The static logger is the only state shared between calls; every data-access
 * object is created fresh inside each method.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Collections.Generic;
using System.Linq;
using eTimeMate_Library;
using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Web.Http;
using System.Net.Http;
using System.Net;
using Newtonsoft.Json;
using System.Web.UI;

/// <summary>
/// ASP.NET Web API controller; each public method is an action, and the HttpGet/HttpPost attributes
/// fix the verb for the methods that carry them.
/// </summary>
public class WebApiController : System.Web.Http.ApiController
{
    /// <summary>
    /// One logger instance, named "WebApiLogger", is shared by every controller instance;
    /// WriteLogFile is its only user here.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger("WebApiLogger");
    
    private void WriteLogFile(string strMessage)
    {
        // Each entry starts with "WebApi{", the current local time, " --- }" and then the message,
        // so every entry carries its own timestamp in the server's culture format.
        log.Info("WebApi{" + DateTime.Now + " --- }" + strMessage);
    }
  
    /// <summary>
    /// Holds no state; every collaborator is created inside the method that needs it.
    /// </summary>
    public WebApiController()
    {
    }

    /// <summary>
    /// Rebuilds the value from a parsed 64-bit integer, so the SQL text only ever gets plain digits
    /// with an optional minus sign: " 42" becomes "42", "007" becomes "7", and null, "", "12a" or
    /// anything out of the long range becomes "0".
    /// </summary>
    private static string ToSqlNumber(string value)
    {
        long number;
        return long.TryParse(value, out number) ? number.ToString() : "0";
    }

    private static string ToSqlText(string value)
    {
        // Doubles every single quote so the value can sit inside a '...' SQL literal: "O'Neil"
        // becomes "O''Neil"; null becomes an empty string.
        return value == null ? "" : value.Replace("'", "''");
    }

    private static string ToSqlDate(string value)
    {
        // Same quote doubling, plus removal of every '#', because callers wrap these values in #
        // delimiters; "1'#2" becomes "1''2".
        return value == null ? "" : value.Replace("'", "''").Replace("#", "");
    }

    /// <summary>
    /// Resolves both paths to absolute form and tests whether the path starts with the folder,
    /// comparing case-insensitively. Any exception from path resolution, such as illegal
    /// characters, returns false, so a path that cannot be resolved is treated as outside the
    /// folder.
    /// </summary>
    private static bool IsWithinFolder(string strFolder, string strPath)
    {
        try
        {
            // Trimming the folder's trailing separators and adding exactly one keeps sibling names
            // from matching: with root "X\Pay\", the path "X\PayOld\a.pdf" fails the prefix test,
            // and "X\Pay\..\a.pdf" resolves to "X\a.pdf" and fails too.
            string strRoot = Path.GetFullPath(strFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(strPath).StartsWith(strRoot, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Keeps only the digits and commas of the input, so the result can go straight into an IN
    /// (...) list: "1, 2;3" becomes "1,23". Null gives an empty string.
    /// </summary>
    private static string ToSqlIdList(string value)
    {
        if (value == null)
        {
            return "";
        }
        StringBuilder sbIds = new StringBuilder();
        foreach (char ch in value)
        {
            if (char.IsDigit(ch) || ch == ',')
            {
                sbIds.Append(ch);
            }
        }
        return sbIds.ToString();
    }

    /// <summary>
    /// Returns false only when the key does not match; otherwise it returns what
    /// CalculateAttendance returns. The id lists are always taken from
    /// GetEmployeesIdsDepartmentIds, so the caller picks only the date range.
    /// </summary>
    public bool AutoRecalculateAttendance(string APIKey, string FromDate, string ToDate)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string strAPIKey = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");
        // Exact, case-sensitive ordinal comparison against the stored setting; the same check
        // recurs in most actions below.
        if (strAPIKey != APIKey)
        {
            return false;
        }

        string[] Array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        bool IsSuccess = CalculateAttendance(Array_EmployeesIdsDepartmentIds, FromDate, ToDate);
        return IsSuccess;
    }

    /// <summary>
    /// Returns a three-slot array whose order CalculateAttendance relies on: [0] employee ids, [1]
    /// department ids, [2] strExpViolatedDepartmentsIds. Each slot is a comma-separated list with
    /// any trailing comma removed.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] Array_EmployeesIdsDepartmentIds = new string[3];
        string strCompanyIds = "";
        string strEmployeesIds = "";
        string strDepartmentsIds = "";
        string strExpViolatedDepartmentsIds = "";
        //Get Employeesids by Shift Assign and Device Assign.
        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
        // An empty company filter is passed, and the three lists come back through the ref
        // parameters.
        objEmployeeDAL.GetEmployeeIdsDepartmentIds(strCompanyIds, ref strEmployeesIds, ref strDepartmentsIds, ref strExpViolatedDepartmentsIds, "");

        // EndsWith guarantees the last comma is the final character, so Remove drops only that one
        // character: "3,7," becomes "3,7". The same trim is applied to each of the three lists.
        if (strDepartmentsIds != "" && strDepartmentsIds.EndsWith(","))
        {
            strDepartmentsIds = strDepartmentsIds.Remove(strDepartmentsIds.LastIndexOf(","));
        }
        if (strEmployeesIds != "" && strEmployeesIds.EndsWith(","))
        {
            strEmployeesIds = strEmployeesIds.Remove(strEmployeesIds.LastIndexOf(","));
        }
        if (strExpViolatedDepartmentsIds != "" && strExpViolatedDepartmentsIds.EndsWith(","))
        {
            strExpViolatedDepartmentsIds = strExpViolatedDepartmentsIds.Remove(strExpViolatedDepartmentsIds.LastIndexOf(","));
        }

        // Slot order must match the indexes read in CalculateAttendance: 0 employees, 1
        // departments, 2 the third list.
        Array_EmployeesIdsDepartmentIds[0] = strEmployeesIds;
        Array_EmployeesIdsDepartmentIds[1] = strDepartmentsIds;
        Array_EmployeesIdsDepartmentIds[2] = strExpViolatedDepartmentsIds;
        return Array_EmployeesIdsDepartmentIds;
    }

    /// <summary>
    /// Builds one CalculateAttendance engine for the whole date range, the department list, the
    /// employee list and the third list, then asks it to calculate each employee in turn over that
    /// full range. The method always returns true; failures surface only as exceptions.
    /// </summary>
    public bool CalculateAttendance(string[] array_EmployeesIdsDepartmentIds, string FromDate, string ToDate)
    {
        string strEmployeesIds = array_EmployeesIdsDepartmentIds[0];
        string strDepartmentIds = array_EmployeesIdsDepartmentIds[1];

        // The engine is tagged with the source "WebAPI" and runs as a SystemUser whose IsAdmin is
        // 1.
        CalculateAttendance objCalculateAttendance = new CalculateAttendance(FromDate, ToDate, strDepartmentIds, strEmployeesIds, "WebAPI", array_EmployeesIdsDepartmentIds[2], "", null, new SystemUser() { IsAdmin = 1 });
        DateTime DayCount;

        // Splitting an empty list yields a single empty string, so the engine is still called
        // once, with an empty employee id.
        foreach (string strEmployeeId in strEmployeesIds.Split(','))
        {
            // Convert.ToDateTime throws FormatException on an unparsable FromDate or ToDate, which
            // stops the loop before the first employee is calculated.
            DayCount = Convert.ToDateTime(FromDate);
            DateTime EndDate = Convert.ToDateTime(ToDate);
            objCalculateAttendance.CalculateEmployeeAttendance(FromDate, ToDate, strEmployeeId, true, "");
            DayCount = DayCount.AddDays(1);
        }

        return true;
    }

    /// <summary>
    /// Returns an empty table with no columns when the key does not match. Otherwise it returns
    /// device logs between the dates as three string columns, with LogDate rendered as "yyyy-MM-dd
    /// HH:mm:ss".
    /// </summary>
    [System.Web.Http.HttpPost]
    public DataTable GetDeviceLogs(string APIKey, string FromDate, string ToDate)
    {
        DataTable dt = new DataTable();
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string strDeviceType = objSettingsDAL.GetDeviceType("");

        string strAPIKey = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");
        if (strAPIKey != APIKey)
        {
            return dt;
        }

        DataGridDAL DateGridBL = new DataGridDAL();
        // Reads the "DeviceLog" grid with no extra filter and a maximum record count of 0, bounded
        // only by FromDate and ToDate.
        dt = DateGridBL.getDataGridRecordsWithMaxRecords("DeviceLog", "", 0, FromDate, ToDate, "","");
        DataTable dt2 = new DataTable();
        dt2.Columns.Add("EmployeeCode", typeof(string));
        dt2.Columns.Add("LogDate", typeof(string));
        dt2.Columns.Add("SerialNumber", typeof(string));
        foreach (DataRow dr in dt.Rows)
        {
            // Each value is copied into a string column; Convert.ToDateTime on a DBNull LogDate
            // throws InvalidCastException and aborts the whole response.
            dt2.Rows.Add(dr["EmployeeCode"].ToString(),
                         Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"),
                         dr["SerialNumber"].ToString());

        }
        return dt2;
    }

    /// <summary>
    /// Packs text as a 4-byte length, then its UTF-8 bytes, then a zero byte. For "AB" the length
    /// is 3, which counts the terminator, and the buffer is 03 00 00 00 41 42 00 on a little-endian
    /// machine, because BitConverter uses the platform byte order. Empty text returns true with an
    /// empty buffer; null text throws inside the try and returns false with an empty buffer.
    /// </summary>
    public bool CreateBSCommBufferFromString(string asCmdParamText, out byte[] abytBuffer)
    {
        abytBuffer = new byte[0];
        try
        {
            if (asCmdParamText.Length == 0)
                return true;

            byte[] lbytCmdParamTextBuffer = System.Text.Encoding.UTF8.GetBytes(asCmdParamText);

            // The +1 makes the stored length include the trailing zero byte.
            byte[] lbytLenBuf = BitConverter.GetBytes(Convert.ToUInt32(lbytCmdParamTextBuffer.Length + 1));
            abytBuffer = new byte[4 + lbytCmdParamTextBuffer.Length + 1];
            lbytLenBuf.CopyTo(abytBuffer, 0);
            lbytCmdParamTextBuffer.CopyTo(abytBuffer, 4);
            // The array is already zero-filled on creation; this line sets the terminator
            // explicitly.
            abytBuffer[4 + lbytCmdParamTextBuffer.Length] = 0;
            return true;
        }
        catch
        {
            abytBuffer = new byte[0];
            return false;
        }
    }
    /// <summary>
    /// Writes each byte as a decimal number followed by "$", so {1, 255} becomes "1$255$" and an
    /// empty array gives "". AppendLine adds a line break after each item, and the Replace then
    /// removes every "\r\n" again.
    /// </summary>
    private string ConvertBytesToString(byte[] mbytCurEnrollData)
    {
        string sString = "";

        System.Text.StringBuilder sbString = new System.Text.StringBuilder();
        foreach(byte b in mbytCurEnrollData)
        {
            sbString.AppendLine(b + "$");
        }
        sString = sbString.ToString().Replace("\r\n", "");
        return sString;
    }

    /// <summary>
    /// GET action that fills in defaults and forwards to AddOrEditEmployee with IsUpdateEmployee
    /// true. The device code equals the employee code, DOB, DOC and DOJ are "1900-01-01", gender is
    /// "Male", and the contact fields are empty. The returned text is whatever message
    /// AddOrEditEmployee produces.
    /// </summary>
    [System.Web.Http.HttpGet]
    public string AddEmployee(string APIKey, string EmployeeCode, string EmployeeName, string CompanySName, string DepartmentSName, string Status, string Location, string Designation, string DOR, string EmployementType, string CardNumber)
    {
        string EmployeeCodeInDevice = EmployeeCode;
        string DOC = "1900-01-01";
        string DOJ = "1900-01-01";
        string DOB = "1900-01-01";
        string Team = "None";
        string Grade = "None";
        string Gender = "Male";
        string StrError = "";
        // A blank DOR becomes the far-future date "3000-01-01".
        if (string.IsNullOrWhiteSpace(DOR))
        {
            DOR = "3000-01-01";
        }

        CompanyDAL objCompanyDAL = new CompanyDAL();
        // A result of 0 means no company has this short name, and the method returns before any
        // employee lookups.
        int CompanyId = objCompanyDAL.getcompanyIdByCompanySName(CompanySName);
        if(CompanyId==0)
        {
            return "Company "+CompanySName+" is not exists";
        }

        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
        // The location and designation codes are replaced by the values these lookups return, and
        // those values are what get forwarded.
        string LocationCode = objEmployeeDAL.GetLocationIdByLocationCode(Location);
        string DesignationId = objEmployeeDAL.GetDesignationIdByDesignationCode(Designation);
        // Grade and team are always looked up by the literal code "None", whatever the caller
        // sends.
        Grade = objEmployeeDAL.GetGradeIdByGradeCode("None");
        Team = objEmployeeDAL.GetTeamIdByTeamCode("None");
        EmployementType = objEmployeeDAL.GetEmploymentTypeByEmploymentType(EmployementType);

        DOC = "1900-01-01"; //default
        DOJ = "1900-01-01";//default
        DOB = "1900-01-01";// default

        // Arguments are positional: DesignationId goes to Designation, LocationCode to Location,
        // and StrError (still "") to UIDNo, followed by nine empty strings for AccomodationType
        // through BloodGroup.
        string strMessage = AddOrEditEmployee(APIKey,EmployeeCode, EmployeeCodeInDevice, CompanySName, DepartmentSName, DesignationId, DOB,DOC, DOJ, DOR, "", EmployementType, Status, Team, Grade, LocationCode, EmployeeName, Gender,StrError,"", "", "", "", "", "", "", "", "", true);
        return strMessage;

    }
    /// <summary>
    /// Shared write path. It checks the required fields in a fixed order and returns the first
    /// failure message, then the key, then resolves company and department ids and looks for an
    /// existing employee with the code. It then fills a Hashtable of column values and lets
    /// EmployeeDAL.AddorEditEmployee write them; an existing id produces a WHERE clause on that id,
    /// and a new employee gets an empty one.
    /// </summary>
    public string AddOrEditEmployee(string APIKey, string EmployeeCode, string EmployeeCodeInDevice, string CompanySName, string DepartmentSName,
                                    string Designation, string DOB, string DOC, string DOJ, string DOR,
                                    string Email, string EmployementType, string Status, string Team, string Grade, string Location,
                                    string EmployeeName, string Gender,string UIDNo,string AccomodationType,string StayingWith,string EmergencyContact1Name,
                                    string EmergencyContact1Number, string EmergencyContact1Relation,string EmergencyContact2Name,
                                    string EmergencyContact2Number, string EmergencyContact2Relation,string BloodGroup,bool IsUpdateEmployee = true)
    {

        // Validation runs before the key check, so a request with a blank field gets the field
        // message even when its key is wrong. Email, EmployementType, Location and DOR are not
        // checked here.
        if (string.IsNullOrWhiteSpace(EmployeeCode))
        {
            return "please enter valid EmployeeCode";
        }
        if (string.IsNullOrWhiteSpace(EmployeeCodeInDevice))
        {
            return "please enter valid EmployeeCodeInDevice";
        }
        if (string.IsNullOrWhiteSpace(CompanySName))
        {
            return "please enter valid CompanySName";
        }
        if (string.IsNullOrWhiteSpace(DepartmentSName))
        {
            return "please enter valid DepartmentSName";
        }
        if (string.IsNullOrWhiteSpace(Designation))
        {
            return "please enter valid Designation";
        }
        if (string.IsNullOrWhiteSpace(DOB))
        {
            return "please enter valid DOB";
        }
        if (string.IsNullOrWhiteSpace(DOJ))
        {
            return "please enter valid DOJ";
        }
        if (string.IsNullOrWhiteSpace(DOC))
        {
            return "please enter valid DOC";
        }
        if (string.IsNullOrWhiteSpace(Status))
        {
            return "please enter valid Status";
        }        
        if (string.IsNullOrWhiteSpace(EmployeeName))
        {
            return "please enter valid EmployeeName";
        }
        if (string.IsNullOrWhiteSpace(Gender))
        {
            return "please enter valid Gender";
        }

        Hashtable objData = new Hashtable();

        EmployeeDAL objEmp = new EmployeeDAL();
        DepartmentManagement objDM = new DepartmentManagement();
        CompanyDAL objcompany = new CompanyDAL();
        SettingsDAL objSetting = new SettingsDAL();

        // Checked only after all required fields pass.
        string strAPIKey = objSetting.GetSettingsScaler("MasterSettings", "APIKey", "");
        if (strAPIKey != APIKey)
        {
            return "API key is not correct";
        }

        string EmployeeId = "0";
        int intDepartmentId = 0, intCompanyId = 0;
        intCompanyId = objcompany.getcompanyIdByCompanySName(CompanySName);
        intDepartmentId = objDM.getDepartmentIdByDepartmentSName(DepartmentSName);
        string Strmsg = "";

        // A blank lookup result is normalised to "0", and "0" marks the employee as new from here
        // on.
        EmployeeId = objEmp.GetEmployeeIdByEmployeeCode(EmployeeCode);
        if (string.IsNullOrWhiteSpace(EmployeeId))
        {
            EmployeeId = "0";
        }
        if (string.IsNullOrWhiteSpace(DOR))
        {
            DOR = "3000-01-01";
        }
        // With IsUpdateEmployee false, an existing code is rejected; both callers in this class
        // pass true, so for them an existing employee is updated.
        if (!IsUpdateEmployee && EmployeeId != "0")
        {
            return "Employee is already exists.";
        }
        if (intCompanyId == 0)
        {
            return "Company - " + CompanySName + " is not exists";
        }
        if (intDepartmentId == 0)
        {
            return "Department - " + DepartmentSName + " is not exists";
        }
        // Reads the stored EmployeeCodeInDevice for this id (0 for a new employee) and passes it
        // to AddorEditEmployee as its third argument. Convert.ToInt32 throws if the lookup
        // returned a non-numeric id.
        Strmsg = objEmp.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "").EmployeeCodeInDevice;

        
        // Hashtable.Add throws ArgumentException on a repeated key, so each column name must
        // appear once. The fixed values set category 1, all shift, manager, user and holiday ids
        // to 0, ShiftType "Single Shift in a Day" and RecordStatus "1".
        objData.Add("CategoryId", 1);
        objData.Add("CompanyId", intCompanyId);
        objData.Add("DepartmentId", intDepartmentId);
        objData.Add("Designation", Designation);
        objData.Add("DOB", DOB);
        objData.Add("DOC", DOC);
        objData.Add("DOJ", DOJ);
        objData.Add("DOR", DOR);
        // Email, Status, Location, EmployementType and EmployeeName are trimmed before storing, so
        // callers must pass non-null Email, Location and EmployementType, since those three are
        // not validated above.
        objData.Add("Email", Email.Trim());
        objData.Add("IsRecieveNotification", "1");
        objData.Add("IsMarkAndroidWebAttendance", "0");
        objData.Add("EmployeeCode", EmployeeCode.Trim());
        objData.Add("EmployeeCodeInDevice", EmployeeCodeInDevice);
        objData.Add("Status", Status.Trim());
        objData.Add("Location", Location.Trim());
        objData.Add("EmployementType", EmployementType.Trim());
        objData.Add("EmployeeName", EmployeeName.Trim());
        objData.Add("EmployeeId", EmployeeId);
        objData.Add("ShiftRotationMasterId", 0);
        objData.Add("ShiftGroupId", 0);
        objData.Add("MultiShiftGroupId", 0);
        objData.Add("ReportingManagerId", 0);
        objData.Add("UserId", 0);
        objData.Add("ShiftType", "Single Shift in a Day");
        objData.Add("RecordStatus", "1");
        objData.Add("HolidayGroup", 0);

        objData.Add("UIDNo", UIDNo);
        objData.Add("AccomodationType", AccomodationType);
        objData.Add("StayingWith", StayingWith);
        objData.Add("EmergencyContact1Name", EmergencyContact1Name);
        objData.Add("EmergencyContact1Number", EmergencyContact1Number);
        objData.Add("EmergencyContact1Relation", EmergencyContact1Relation);
        objData.Add("EmergencyContact2Name", EmergencyContact2Name);
        objData.Add("EmergencyContact2Number", EmergencyContact2Number);
        objData.Add("EmergencyContact2Relation", EmergencyContact2Relation);
        objData.Add("BloodGroup", BloodGroup);

        // The login name is always the device code.
        objData.Add("LoginName", EmployeeCodeInDevice);
        
        // The initial password is the DOB formatted as ddMMyyyy and passed through
        // CommonFunction.Encrypt. A DOB of "1990-03-05" yields "05031990" before encryption, and
        // an unparsable DOB throws FormatException here.
        objData.Add("loginpassword", CommonFunction.Encrypt(Convert.ToDateTime(DOB).ToString("ddMMyyyy")));
       
        // Stores the far-future date "3000-01-01" as LeaveCreditFromDate.
        objData.Add("LeaveCreditFromDate", "3000-01-01");
        
        // Splits the trimmed code into a text part and a numeric part through
        // CommonFunction.BreakStringIntoStringandNumber; an empty numeric part is stored as "0".
        // EmployeeCode was already checked as non-blank, so these two keys are always added.
        string StringCode ="";
        string NumericCode="0";
        if (EmployeeCode.Trim() != "")
        {
            CommonFunction.BreakStringIntoStringandNumber(EmployeeCode.Trim(), ref StringCode, ref NumericCode);
            if (NumericCode == "")
            { NumericCode = "0"; }
            objData.Add("StringCode", StringCode);
            objData.Add("NumericCode", NumericCode);

        }
        objData.Add("Gender", Gender);
        string WhereClause = "";
        // Only an existing employee gets the " EmployeeId=n" clause; a new one passes an empty
        // clause, and the DAL chooses the write from that.
        if (EmployeeId != "0")
        {
            WhereClause = " EmployeeId=" + EmployeeId.ToString();
        }
        // The DAL's message is returned unchanged; UpDateUser_BBStr treats it as a failure unless
        // it contains "success".
        string Msg = objEmp.AddorEditEmployee(objData, WhereClause, Strmsg);
        return Msg;
    }

    /// <summary>
    /// Returns an empty string when the key does not match or nothing matches. Otherwise it returns
    /// a WHERE fragment such as "Employees.EmployeeId in (3,8)", holding the active employees
    /// reporting to UserId, optionally narrowed by LIKE matches on code and name.
    /// </summary>
    public string GetEmployeeIds(string APIKey, string UserId, string EmployeeCode, string EmployeeName)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string strAPIKey = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");
        if (strAPIKey != APIKey)
        {
            return "";
        }

        DataGridDAL objDataGrid = new DataGridDAL();


        // RecordStatus=1 is always appended below, so the condition that follows always holds and
        // the join query replaces this one.
        string SelectReportingEmp = "select EmployeeId from EmployeeReportingManagers  where userid=" + ToSqlNumber(UserId);
        string strEmpDetails = "";
        if (!string.IsNullOrWhiteSpace(EmployeeCode))
        {
            // Each LIKE term ends in " and " so the RecordStatus term closes the chain: code "E1"
            // with a blank name gives " EmployeeCode like '%E1%' and  RecordStatus=1".
            strEmpDetails = strEmpDetails + " EmployeeCode like '%" + ToSqlText(EmployeeCode) + "%' and ";
        }
        if (!string.IsNullOrWhiteSpace(EmployeeName))
        {
            strEmpDetails = strEmpDetails + " EmployeeName like '%" + ToSqlText(EmployeeName) + "%' and ";
        }
        strEmpDetails = strEmpDetails + " RecordStatus=1";
        if (!string.IsNullOrWhiteSpace(strEmpDetails))
        {
            SelectReportingEmp = "select Employees.EmployeeId from EmployeeReportingManagers inner join Employees on EmployeeReportingManagers.EmployeeId=Employees.EmployeeId  where userid=" + ToSqlNumber(UserId)+" and "+ strEmpDetails;
        }
        DataTable dt = new DataTable();
        dt = objDataGrid.getDataGridRecordsWithSQL(SelectReportingEmp);
        StringBuilder SL_EmployeeId = new StringBuilder();
        foreach (DataRow dr in dt.Rows)
        {
            // Builds "3,8,", and the trailing comma is removed just below.
            SL_EmployeeId.Append(dr["EmployeeId"].ToString() + ",");
        }
        string strEmployeeIds = SL_EmployeeId.ToString();
        if (strEmployeeIds.EndsWith(","))
        {
            strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
        }
        if (string.IsNullOrWhiteSpace(strEmployeeIds))
        {
            return "";
        }
        strEmployeeIds = "Employees.EmployeeId in (" + strEmployeeIds + ")";
        return strEmployeeIds;
    }

    /// <summary>
    /// Lists leave entries for the manager's employees that overlap the date range and have one of
    /// the given leave types, adding a Yes/No approval column and a TotalLeaveDays column. There is
    /// no key check of its own: on a wrong key GetEmployeeIds returns "", and the fallback filter
    /// then matches only EmployeeId 0.
    /// </summary>
    [System.Web.Http.HttpPost]
    public DataTable GetAllLeaveEntries(string APIKey, bool IsAdmin, string FromDate, string ToDate, string UserId, string LeaveTypeId, string EmployeeCode, string EmployeeName)
    {
        DataGridDAL objDataGrid = new DataGridDAL();
        string MaxRecords = "0";
        string strEmployeeLeaveWhere = "";
        strEmployeeLeaveWhere = GetEmployeeIds(APIKey, UserId, EmployeeCode, EmployeeName);
        if (string.IsNullOrWhiteSpace(strEmployeeLeaveWhere))
        {
            // The fallback "in (0)" keeps the WHERE text well-formed while matching only an
            // employee id of 0.
            strEmployeeLeaveWhere = "Employees.EmployeeId in (0)";
        }
        // A leave is included when its start or its end falls inside the range, with the dates
        // wrapped in # delimiters. The leave-type list is reduced to digits and commas, so "1,2"
        // gives "LeaveTypes.LeaveTypeId in(1,2)".
        string strEmployeeLeaveWhere2 = "(LeaveDate between #" + ToSqlDate(FromDate) + "# and #" + ToSqlDate(ToDate) + "#";
        strEmployeeLeaveWhere2 += " or ToDate between #" + ToSqlDate(FromDate) + "# and #" + ToSqlDate(ToDate) + "#) and LeaveTypes.LeaveTypeId in(" + ToSqlIdList(LeaveTypeId) + ")";

        // The employee fragment is never blank at this point, because of the fallback above, so
        // the first branch is the one taken.
        if (!string.IsNullOrWhiteSpace(strEmployeeLeaveWhere))
        {
            strEmployeeLeaveWhere = strEmployeeLeaveWhere + " and " + strEmployeeLeaveWhere2;
        }
        else
        {
            strEmployeeLeaveWhere = strEmployeeLeaveWhere2;
        }

        // Passes a maximum record count of 0 and no separate date arguments, since the date range
        // is already inside the WHERE text.
        DataTable dt = objDataGrid.getDataGridRecordsWithMaxRecords("EmployeeLeaveEntry", strEmployeeLeaveWhere, Convert.ToInt32(MaxRecords), "", "", "","");

        dt.Columns.Add("IsApprovedFormated", typeof(string));
        dt.Columns.Add("TotalLeaveDays", typeof(double));
        foreach (DataRow dr in dt.Rows)
        {
            // Only the exact text "1" counts as approved; any other value, including DBNull, shows
            // "No".
            if (dr["IsApproved"].ToString() == "1")
            {
                dr["IsApprovedFormated"] = "Yes";
            }
            else
            {
                dr["IsApprovedFormated"] = "No";
            }

            double LeaveStatus = Convert.ToDouble(dr["LeaveStatus"]);
            DateTime dtFrom = Convert.ToDateTime(dr["LeaveDate"]);
            DateTime FromDateN = dtFrom.Date;
            DateTime dtTo = Convert.ToDateTime(dr["ToDate"]);
            DateTime ToDateN = dtTo.Date;
            // The day count from CommonFunction.ExcatDateDiff is scaled by LeaveStatus; if the
            // difference is 2 and LeaveStatus is 0.5, the stored total is 1.
            double TotalLeaveDays = CommonFunction.ExcatDateDiff(DateInterval.Day, FromDateN, ToDateN)* LeaveStatus;
            dr["TotalLeaveDays"] = TotalLeaveDays;
        }
        return dt;
    }

    /// <summary>
    /// Returns device-log entries for the manager's employees, read from a month table named after
    /// FromDate: a FromDate in March reads "DeviceLogs_3_&lt;year&gt;". Only FromDate chooses the
    /// table.
    /// </summary>
    [System.Web.Http.HttpPost]
    public List<BiometricLogs> GetAttRegularizationEnrties(string APIKey, string FromDate, string ToDate, string EmployeeCode, string EmployeeName, string UserId)
    {
        DataGridDAL objDataGrid = new DataGridDAL();
        string SLDeviceLogSummary = "DeviceLogs_" + Convert.ToDateTime(FromDate).Month + "_" + Convert.ToDateTime(FromDate).Year;


        DataTable dtLogs = new DataTable();
        DataTable dtEmployee = new DataTable();
        // A wrong key or no matching employees returns an empty list before any log query runs.
        string strWhere = GetEmployeeIds(APIKey, UserId, EmployeeCode, EmployeeName);
        if (string.IsNullOrWhiteSpace(strWhere))
        {
            return new List<BiometricLogs>();
        }

        // Loads the employee rows that the fragment selects; their EmployeeCodeInDevice is the
        // join key used below.
        objDataGrid.getDataGridRecords("Employee", strWhere, ref dtEmployee, "", 0,"");
        
        // Reads only rows whose DeviceId is 5 from that month's table.
        string SLGetData = "select DeviceLogId,DeviceId,LogDate,AttDirection,UserId,LogRecordLocation,IsApproved,Remarks,ManagerRemarks,ApprovedBy," +
               "LogsApproveDeclineDateTime from " + SLDeviceLogSummary + " where   DeviceId=5";


        // Any query error, such as the month table not existing, is swallowed; dtLogs stays empty
        // and the join then returns no entries.
        try
        {
            objDataGrid.getDataGridRecordsWithSQL(SLGetData, ref dtLogs);
        }
        catch (Exception ex)
        {
        }


        // Inner join that compares the employee's EmployeeCodeInDevice with the log's UserId, both
        // lowercased. Missing values get defaults: IsApproved 1, empty text for the remarks and
        // approver fields, and 1900-01-01 for LogsApproveDeclineDateTime. An employee with several
        // logs produces one entry per log.
        var DeviceLogsList = dtEmployee.AsEnumerable().Join(dtLogs.AsEnumerable(), table2 => table2["EmployeeCodeInDevice"].ToString().ToLower(),
                              table1 => table1["UserId"].ToString().ToLower(),
                              (table2, table1) => new BiometricLogs
                              {
                                  SwipeDateTime = Convert.ToDateTime(table1["LogDate"]),
                                  PunchAttDirection = table1["AttDirection"].ToString(),
                                  EmployeeName = table2["EmployeeName"].ToString(),
                                  EmployeeCode = table2["EmployeeCode"].ToString(),
                                  Company = table2["CompanySName"].ToString(),
                                  Department = table2["DepartmentSName"].ToString(),
                                  IsApproved = (table1["IsApproved"] == null || table1["IsApproved"] == DBNull.Value) ? (Int16)1 : Convert.ToInt16(table1["IsApproved"]),
                                  Remarks = (table1["Remarks"] == null || table1["Remarks"] == DBNull.Value) ? "" : Convert.ToString(table1["Remarks"]),
                                  ManagerRemarks = (table1["ManagerRemarks"] == null || table1["ManagerRemarks"] == DBNull.Value) ? "" : Convert.ToString(table1["ManagerRemarks"]),
                                  ApprovedBy = (table1["ApprovedBy"] == null || table1["ApprovedBy"] == DBNull.Value) ? "" : Convert.ToString(table1["ApprovedBy"]),
                                  LogsApproveDeclineDateTime = (table1["LogsApproveDeclineDateTime"] == null || table1["LogsApproveDeclineDateTime"] == DBNull.Value) ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(table1["LogsApproveDeclineDateTime"])
                              }).ToList();

        // ToList has already copied everything it needs, so both tables can be disposed before
        // returning.
        dtLogs.Dispose();
        dtEmployee.Dispose();
        return DeviceLogsList;

    }

    /// <summary>
    /// Returns an empty table with no columns on a wrong key; otherwise it returns the combined
    /// table built by GetAllRecords.
    /// </summary>
    [System.Web.Http.HttpPost]
    public DataTable GetPendingApproval(string APIKey, bool IsAdmin, string FromDate, string ToDate, string UserId, string EmployeeCode, string EmployeeName)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string strAPIKey = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");
        if (strAPIKey != APIKey)
        {
            return new DataTable();
        }
        return GetAllRecords(IsAdmin, UserId, FromDate, ToDate, EmployeeCode, EmployeeName);
    }

    /// <summary>
    /// Merges pending leave applications and attendance regularizations into one 23-column table.
    /// Every Rows.Add below fills these columns by position, so the column order here and the value
    /// order there must change together. ManagerId is then filled with a reporting manager's login
    /// name.
    /// </summary>
    private DataTable GetAllRecords(bool IsAdmin, string UserId, string StrFromDate,string StrToDate,string StrEmployeeCode,string StrEmployeeName)
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("Id");
        dt.Columns.Add("ApplicationType");
        dt.Columns.Add("EmployeeId");
        dt.Columns.Add("EmployeeCode");
        dt.Columns.Add("EmployeeName");
        dt.Columns.Add("StrFromDate");
        dt.Columns.Add("StrToDate");
        dt.Columns.Add("StrControllerFromDate");
        dt.Columns.Add("StrControllerToDate");
        dt.Columns.Add("LeaveTypeName");
        dt.Columns.Add("LeaveStatus");
        dt.Columns.Add("Begintime");
        dt.Columns.Add("EndTime");
        dt.Columns.Add("Remarks");
        dt.Columns.Add("ApplicableSession");
        dt.Columns.Add("AppliedDate");
        dt.Columns.Add("OutDoorType");
        dt.Columns.Add("LeaveTypeId");
        dt.Columns.Add("LeaveType");
        dt.Columns.Add("FromDate", typeof(DateTime));
        dt.Columns.Add("LeaveAppliedBy");
        dt.Columns.Add("ManagerId");
        dt.Columns.Add("TotalLeaveDay");
        SettingsDAL objSettingsDAL = new SettingsDAL();
        // Checks if in any day any attendance is calculated , then leaves are frozen for that day.
        int DayLockDate = objSettingsDAL.GetAttendanceLockOnDay();
        // Both dates are parsed outside the try block, so an unparsable date throws to the caller
        // instead of returning an empty table.
        DateTime FromDate = Convert.ToDateTime(StrFromDate);
        DateTime ToDate = Convert.ToDateTime(StrToDate);
        string strEmployeeIDsByL = "";
        string strDeviceIds = "";
        string strEmployeeDetails = "";
        if (!string.IsNullOrWhiteSpace(StrEmployeeCode))
        {
            strEmployeeDetails = strEmployeeDetails + " EmployeeCode like '%" + ToSqlText(StrEmployeeCode) + "%' and ";
        }
        if (!string.IsNullOrWhiteSpace(StrEmployeeName))
        {
            strEmployeeDetails = strEmployeeDetails + " EmployeeName like '%" + ToSqlText(StrEmployeeName) + "%' and ";
        }
        strEmployeeDetails = strEmployeeDetails + " RecordStatus=1";
        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
        DataGridDAL objDataGrid = new DataGridDAL();
        // Selects the manager's active employees together with their device codes; the filter text
        // always ends with RecordStatus=1, so the condition below always holds.
        string SelectReportingEmp = "select Employees.EmployeeId,Employees.EmployeeCodeInDevice from EmployeeReportingManagers inner join Employees on EmployeeReportingManagers.EmployeeId=Employees.EmployeeId  where userid=" + ToSqlNumber(UserId);
        if (!string.IsNullOrWhiteSpace(strEmployeeDetails))
        {
            SelectReportingEmp = SelectReportingEmp + " and " + strEmployeeDetails;
        }
        DataTable dt2 = new DataTable();

        dt2 = objDataGrid.getDataGridRecordsWithSQL(SelectReportingEmp);
        StringBuilder SL_EmployeeId = new StringBuilder();
        StringBuilder SL_EmployeeCodeInDevice = new StringBuilder();
        foreach (DataRow dr in dt2.Rows)
        {
            SL_EmployeeId.Append(dr["EmployeeId"].ToString() + ",");
            // Device codes are wrapped in single quotes for a text IN list: 'A1','B2',
            SL_EmployeeCodeInDevice.Append("'"+dr["EmployeeCodeInDevice"].ToString() + "',");
        }


        strEmployeeIDsByL = SL_EmployeeId.ToString();
        strDeviceIds = SL_EmployeeCodeInDevice.ToString();

        if (IsAdmin)
        {
            strEmployeeIDsByL = "";
            strDeviceIds = "";
        }


        // Any exception inside is swallowed, and the table is returned with whatever rows were
        // added before the failure.
        try
        {
            DataTable dtIris = new DataTable();
            EmployeeSpecialEntryDAL objEmployeeSpecialEntryDAL = new EmployeeSpecialEntryDAL(null, null);

            EmployeeLeaveEntryDAL objEmployeeLeaveEntery = new EmployeeLeaveEntryDAL();

            DeviceDAL objDevice = new DeviceDAL();
            DataTable dta = new DataTable();
            DataTable dti = new DataTable();
            DataTable dt1 = new DataTable();
            if (!string.IsNullOrWhiteSpace(strEmployeeIDsByL))
            {
                // TrimEnd removes the trailing comma from the id list, and the dates are sent as
                // "yyyy-MM-dd" strings.
                dt1 = objEmployeeLeaveEntery.GetEmployeeAppliedLeaveBwFromToDate("Employees.EmployeeId in (" + strEmployeeIDsByL.TrimEnd(',') + ")", FromDate.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), "", 0);
            }
            if (!string.IsNullOrWhiteSpace(strDeviceIds))
            {                           
                DateTime BeginDate = Convert.ToDateTime(FromDate);
                DateTime EndDate = Convert.ToDateTime(ToDate);
                // Fetches regularization entries whose device code is in the quoted list, for the
                // same date range.
                dtIris= objDevice.GetEmployeeAppliedAttRegularizeEntry("EmployeeCodeInDevice in (" + strDeviceIds.TrimEnd(',') + ")", BeginDate, EndDate, "", 0);
            }

            foreach (DataRow dr in dt1.Rows)
            {
                double LeaveStatus = Convert.ToDouble(dr["LeaveStatus"]);
                DateTime LeaveFromDate = Convert.ToDateTime(dr["LeaveDate"]).Date;
                DateTime LeaveToDate = Convert.ToDateTime(dr["ToDate"]).Date;
                double TotalLeaveDays = CommonFunction.ExcatDateDiff(DateInterval.Day, LeaveFromDate, LeaveToDate) * LeaveStatus;
                // LeaveTypeId "2" is labelled "CompOff Regularize"; every other leave type is
                // labelled "Leave Regularize".
                string ApplicationType = dr["LeaveTypeId"].ToString() == "2" ? "CompOff Regularize" : "Leave Regularize";

                // Values follow the 23 columns in order: the leave-entry id as Id, the two dates
                // in both display and "yyyy-MM-dd" forms, LeaveTypeCode in the LeaveType column,
                // the start date as a DateTime in FromDate, and an empty ManagerId that is filled
                // in later.
                dt.Rows.Add(dr["EmployeeLeaveEntryId"], ApplicationType, dr["EmployeeId"], dr["EmployeeCode"], dr["EmployeeName"],
                            Convert.ToDateTime(dr["LeaveDate"]).ToString("dd-MMM-yyyy"), Convert.ToDateTime(dr["ToDate"]).ToString("dd-MMM-yyyy"),
                            Convert.ToDateTime(dr["LeaveDate"]).ToString("yyyy-MM-dd"), Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd"),
                            "", dr["LeaveStatus"], "", "", dr["Remarks"], dr["ApplicableSession"], dr["AppliedDate"], "",
                            dr["LeaveTypeId"], dr["LeaveTypeCode"], Convert.ToDateTime(dr["LeaveDate"]), dr["LeaveAppliedBy"], "", TotalLeaveDays);
            }

            foreach (DataRow dr in dtIris.Rows)
            {
                string EmployeeName = dr["EmployeeName"].ToString();
                string strEmpId = dr["EmployeeId"].ToString();

                // Regularization rows reuse the same columns: the log's UserId goes into
                // EmployeeCode, AttDirection into LeaveTypeName, Remarks joined to
                // LogRecordLocation with "---" into Remarks, LeaveTypeId "0" and TotalLeaveDay 0,
                // with every date field taken from LogDate.
                dt.Rows.Add(dr["DeviceLogId"], "Attendance Regularize", Convert.ToInt32(strEmpId), dr["UserId"], EmployeeName,
                            Convert.ToDateTime(dr["LogDate"]).ToString("dd-MMM-yyyy HH:mm:ss"), Convert.ToDateTime(dr["LogDate"]).ToString("dd-MMM-yyyy HH:mm:ss"),
                            Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"),
                            dr["AttDirection"].ToString(), "", "", "", dr["Remarks"] + "---" + dr["LogRecordLocation"], "", "1900-01-01", "",
                            "0", "", Convert.ToDateTime(dr["LogDate"]), "", "", 0);
            }

            // ToTable(true, ...) keeps the distinct employee ids across both kinds of rows, so
            // each id appears once in the manager lookup.
            DataTable dt3 = dt.DefaultView.ToTable(true,"EmployeeId");
            string strEmpId2 = "";
            foreach(DataRow dr1 in dt3.Rows)
            {
                strEmpId2 = strEmpId2 + dr1["EmployeeId"].ToString() + ",";
            }
            if(!string.IsNullOrWhiteSpace(strEmpId2))
            {
                strEmpId2=strEmpId2.TrimEnd(',');
            }
            // Looks up the login names of the reporting managers for those employees.
            string SLOption = "select LoginName,EmployeeReportingManagers.EmployeeId from EmployeeReportingManagers inner join SystemUsers on EmployeeReportingManagers.UserId=SystemUsers.UserId " +
                                             " where EmployeeReportingManagers.EmployeeId in    (" +strEmpId2 + ")";
            DataGridDAL objDataGridDAL = new DataGridDAL();
            DataTable dtOp = new DataTable();
            dtOp = objDataGridDAL.getDataGridRecordsWithSQL(SLOption);
            foreach (DataRow drdt in dt.Rows) 
            {
                string EmployeeId = drdt["EmployeeId"].ToString();
                // When an employee has several managers, the first matching row supplies the login
                // name, and that name is what the ManagerId column holds.
                DataRow drOption = dtOp.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
                if(drOption!=null)
                {
                    string CustodianName = drOption["LoginName"].ToString();
                    drdt["ManagerId"] = CustodianName;
                }
            }

            // Disposes the working tables; the result table dt is returned to the caller.
            if (dt1 != null)
            {
                dt1.Dispose();
            }
            if (dta != null)
            {
                dta.Dispose();
            }
            if (dtIris != null)
            {
                dtIris.Dispose();
            }
            if (dti != null)
            {
                dti.Dispose();
            }

        }
        catch (Exception ex)
        {
        }
        return dt;
    }

    /// <summary>
    /// Returns "API key is not correct" on a wrong key. Otherwise it records the decision for one
    /// regularization log and returns the DAL's message followed by " for Employee " and the code.
    /// </summary>
    public string ApproveDeclineAttRegularize(string APIKey, string LogDate, int DeviceLogId, string Remarks ,int IsApproved,string EmployeeCode,string EmployeeName, string SystemUser_LoginName)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string strAPIKey = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");
        if (strAPIKey != APIKey)
        {
            return "API key is not correct";
        }
        // Zero means declined and is sent to the DAL as 2; any non-zero value is passed through as
        // given.
        if (!Convert.ToBoolean(IsApproved))
        {
            IsApproved = 2;
        }
        // Remarks longer than 500 characters are cut to their first 490.
        if(Remarks != null && Remarks.Length>500)
        {
            Remarks=Remarks.Remove(500-10);
        }
        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
        DeviceDAL objdevice = new DeviceDAL();
        // Loads the log by date and id, then the employee by the log's device code; that
        // employee's StaffId goes to the DAL.
        BiometricLogs objBiometricLogs = objdevice.GetDeviceLogsDetailsByDeviceLogId(LogDate, DeviceLogId.ToString());
        Staff objstaff = objEmployeeDAL.GetEmployeeDetailsByEmployeeCodeInDevice(objBiometricLogs.EmployeeCodeInDevice);

        // The approver's login name and the current local time in "yyyy-MM-dd HH:mm:ss" are
        // recorded with the decision.
        string Msg = objdevice.ApproveDeclineAttRegularization(LogDate, DeviceLogId, IsApproved, SystemUser_LoginName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), objstaff.StaffId.ToString());
        return Msg+" for Employee "+ EmployeeCode;
    }

    /// <summary>
    /// Returns the payslip PDF as Base64, or an empty string on a wrong key, a missing folder or
    /// file, or a path that resolves outside its root. The file is looked up as
    /// &lt;base&gt;\EmployeePayslip\&lt;Year&gt;-&lt;Month&gt;\&lt;EmployeeCode&gt;.pdf, with the
    /// values concatenated as given.
    /// </summary>
    [System.Web.Http.HttpPost]
    public string DownloadPaySlip(EmployeePayslip objEmployeePayslip)
    {

        string PDF_Data = "";
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string strAPIKey = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");
        if (strAPIKey != objEmployeePayslip.APIKey)
        {
            return PDF_Data;
        }
        string strPayslipRoot = AppDomain.CurrentDomain.BaseDirectory + "EmployeePayslip\\";
        string strSourcePath = strPayslipRoot + objEmployeePayslip.Year + "-" + objEmployeePayslip.Month;
        // There are two containment checks: the month folder must resolve inside the payslip root
        // and the file inside that folder, so "..\" segments in Year, Month or EmployeeCode that
        // lead elsewhere return an empty string.
        if (IsWithinFolder(strPayslipRoot, strSourcePath) && Directory.Exists(strSourcePath))
        {
            string strSourceFile = strSourcePath + "\\" + objEmployeePayslip.EmployeeCode + ".pdf";
            if (IsWithinFolder(strSourcePath, strSourceFile) && File.Exists(strSourceFile))
            {
                
                // Reads the whole file into memory before encoding it.
                byte[] bytes = File.ReadAllBytes(strSourceFile);
                PDF_Data = Convert.ToBase64String(bytes);
            }
        }
        return PDF_Data;
    }

    /// <summary>
    /// Body-bound overload that unpacks the object and returns UpDateUser_BBStr's text as it is.
    /// Ebranch is passed before Eunit, matching that method's parameter order.
    /// </summary>
    [System.Web.Http.HttpPost]
    public string UpdateUser_BB(APIEmployee objAPIEmployee)
    {
        string APIKey = objAPIEmployee.APIKey;
        string EmployeeCode = objAPIEmployee.EmployeeCode;
        string EmployeeName = objAPIEmployee.EmployeeName;
        string Region = objAPIEmployee.Region;
        string Eunit = objAPIEmployee.Eunit;
        string Ebranch = objAPIEmployee.Ebranch;
        string Designation = objAPIEmployee.Designation;
        string EmployementType = objAPIEmployee.EmployementType;
        string Department = objAPIEmployee.Department;
        string DOJ = objAPIEmployee.DOJ;
        string DOB = objAPIEmployee.DOB;
        string Gender = objAPIEmployee.Gender;
        string BloodGroup = objAPIEmployee.BloodGroup;
        string AccomodationType = objAPIEmployee.AccomodationType;
        string StayingWith = objAPIEmployee.StayingWith;
        string EmergencyContact1Name = objAPIEmployee.EmergencyContact1Name;
        string EmergencyContact1Number = objAPIEmployee.EmergencyContact1Number;
        string EmergencyContact1Relation = objAPIEmployee.EmergencyContact1Relation;
        string EmergencyContact2Name = objAPIEmployee.EmergencyContact2Name;
        string EmergencyContact2Number = objAPIEmployee.EmergencyContact2Number;
        string EmergencyContact2Relation = objAPIEmployee.EmergencyContact2Relation;
        string strError = UpDateUser_BBStr(APIKey, EmployeeCode, EmployeeName, Region, Ebranch, Eunit, Designation, EmployementType, Department, DOJ, DOB, Gender, BloodGroup, AccomodationType, StayingWith, EmergencyContact1Name, EmergencyContact1Number, EmergencyContact1Relation, EmergencyContact2Name, EmergencyContact2Number, EmergencyContact2Relation);
        return strError;
    }

    /// <summary>
    /// Parameter-bound overload that turns the result into HTTP status codes: 200 with "Success"
    /// when the text equals "success" ignoring case, otherwise 404 with the message. The
    /// case-insensitive test is needed because UpDateUser_BBStr returns the lowercase "success".
    /// </summary>
    [System.Web.Http.HttpPost]
    public HttpResponseMessage UpdateUser_BB(string APIKey, string EmployeeCode, string EmployeeName, string Region, string Ebranch, string Eunit, string Designation, string EmployementType, string Department, string DOJ, string DOB, string Gender, string BloodGroup, string AccomodationType, string StayingWith, string EmergencyContact1Name, string EmergencyContact1Number, string EmergencyContact1Relation, string EmergencyContact2Name, string EmergencyContact2Number, string EmergencyContact2Relation)
    {
        string strError = UpDateUser_BBStr(APIKey, EmployeeCode, EmployeeName, Region, Ebranch, Eunit, Designation, EmployementType, Department, DOJ, DOB, Gender, BloodGroup, AccomodationType, StayingWith, EmergencyContact1Name, EmergencyContact1Number, EmergencyContact1Relation, EmergencyContact2Name, EmergencyContact2Number, EmergencyContact2Relation);
        if (string.Equals(strError, "Success", StringComparison.OrdinalIgnoreCase))
        {
            return new HttpResponseMessage()
            {
                StatusCode = HttpStatusCode.OK,
                Content = new StringContent("Success")
            };
        }
        else
        {
            return new HttpResponseMessage()
            {
                StatusCode = HttpStatusCode.NotFound,
                Content = new StringContent(strError)
            };
        }
    }
    /// <summary>
    /// Only adds new employees. It logs the request, checks the key, code and name, and returns an
    /// "already exists" message when the code is known. For a new code it checks every field,
    /// resolves the location, designation and employment type, and calls AddOrEditEmployee with
    /// Region as the company and the code as the device code.
    /// </summary>
    public string UpDateUser_BBStr(string APIKey, string EmployeeCode, string EmployeeName, string Region, string Ebranch, string Eunit, string Designation, string EmployementType, string Department, string DOJ,string DOB, string Gender, string BloodGroup, string AccomodationType, string StayingWith, string EmergencyContact1Name, string EmergencyContact1Number, string EmergencyContact1Relation, string EmergencyContact2Name, string EmergencyContact2Number, string EmergencyContact2Relation)
    {
        string strError = "";
        // The logged text includes identity, organisation, dates and gender, but no contact or
        // blood-group fields.
        string strParameters = "EmployeeCode-" + EmployeeCode + " EmployeeName-" + EmployeeName + " Region-" + Region + " Ebranch-" + Ebranch + " Eunit-" + Eunit + "Designation-" + Designation + " EmployementType-" + EmployementType + " Department-" + Department + " DOJ-" + DOJ + " DOB-" + DOB + " Gender-" + Gender + " ";

        WriteLogFile(strParameters);

        SettingsDAL objSettingsDAL = new SettingsDAL();
        string DeviceType = objSettingsDAL.GetDeviceType("");
        string strAPIKey = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");
        // Each failing check overwrites strError, so only the last failure is reported: a wrong
        // key together with a blank name returns "EmployeeName Cannot be blank".
        if (strAPIKey != APIKey)
        {
            strError = "API key is not correct";
        }
        if (string.IsNullOrWhiteSpace(EmployeeCode))
        {
            strError = "EmployeeCode Cannot be blank";
        }
        if (string.IsNullOrWhiteSpace(EmployeeName))
        {
            strError = "EmployeeName Cannot be blank";
        }
        if (!string.IsNullOrWhiteSpace(strError))
        {
            WriteLogFile("EmployeeCode -" + EmployeeCode + "--->" + strError);
            return strError;
        }



        EmployeeDAL objEmployeeDAL = new EmployeeDAL();

        string EmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(EmployeeCode);
        // Only a lookup result of exactly "0" counts as new; any other value, blank included,
        // takes the "already exists" branch.
        if (!string.IsNullOrWhiteSpace(EmployeeId) && EmployeeId == "0")
        {
            //add
            if (string.IsNullOrWhiteSpace(EmployeeCode)) { strError = "EmployeeCode cannot be EmployeeName;"; }
            if (string.IsNullOrWhiteSpace(EmployeeName))
            {
                strError = "EmployeeName cannot be blank;";
            }
            if (string.IsNullOrWhiteSpace(Region))
            {
                strError = "Region cannot be blank;";
            }
            if (string.IsNullOrWhiteSpace(Ebranch))
            {
                strError = "Ebranch cannot be blank;";
            }
            if (string.IsNullOrWhiteSpace(Eunit))
            {
                strError = "Eunit cannot be blank;";
            }
            if (string.IsNullOrWhiteSpace(Designation))
            {
                strError = "Designation cannot be blank;";
            }
            if (string.IsNullOrWhiteSpace(EmployementType))
            {
                strError = "EmployementType cannot be blank;";
            }
            if (string.IsNullOrWhiteSpace(Department))
            {
                strError = "Department cannot be blank;";
            }
            if (string.IsNullOrWhiteSpace(DOJ))
            {
                strError = "DOJ cannot be blank;";
            }
            if (string.IsNullOrWhiteSpace(DOB))
            {
                strError = "DOB cannot be blank;";
            }
            if (string.IsNullOrWhiteSpace(Gender))
            {
                strError = "Gender cannot be blank;";
            }



            //1) Check Other tables
            string CompanySName = Region;
            // Location names are built as "<Ebranch>-<Eunit>", so "B1" and "U2" give "B1-U2", and
            // the lookup runs only when both parts are present.
            string LocationName = Ebranch + "-" + Eunit;
            string DOR = "3000-01-01";

            if (!string.IsNullOrWhiteSpace(Ebranch) && !string.IsNullOrWhiteSpace(Eunit))
            {
                string LN = LocationName;

                // A blank or "0" result is reported under the original composed name kept in LN.
                LocationName = objEmployeeDAL.GetLocationIdByLocationCodeAPI(LocationName).ToString();
                if (string.IsNullOrWhiteSpace(LocationName) || LocationName == "0" )
                {
                   
                    strError = LN + " is not exists;";
                }
            }
            if (!string.IsNullOrWhiteSpace(Designation))
            {
                string DN = Designation;
                // Designation is replaced by the lookup result, and a blank result is reported
                // under the original value kept in DN.
                Designation = objEmployeeDAL.GetDesignationnIdByDesignationName(Designation);

                if (string.IsNullOrWhiteSpace(Designation))
                {
                    strError = DN + " is not exists;";
                }
            }
            if (!string.IsNullOrWhiteSpace(EmployementType))
            {
                // "EP" is looked up as it is; any other value gets the prefix "G2-", so "C"
                // becomes "G2-C". Only a prefixed value that finds nothing adds an error.
                if(EmployementType!="EP")
                {
                    EmployementType = "G2-" + EmployementType;
                var emp = EmployementType;
                EmployementType = objEmployeeDAL.GetEmploymentTypeNameByEmploymentTypeId(EmployementType);
                if (string.IsNullOrWhiteSpace(EmployementType))
                {
                    strError = emp + " is not exists;";
                }
                }
                else
                {
                    EmployementType = objEmployeeDAL.GetEmploymentTypeNameByEmploymentTypeId(EmployementType);
                }
            }
            // Errors from all the checks above have accumulated by overwriting, so only the last
            // one is logged and returned.
            if (!string.IsNullOrWhiteSpace(strError))
            {
                WriteLogFile("EmployeeCode -" + EmployeeCode + "--->" + strError);
                return strError;
            }

            // Department goes to DepartmentSName, DOB to DOB, DOJ to both DOC and DOJ, Status is
            // "Working", Email, Team, Grade and UIDNo are empty, and the resolved LocationName
            // goes to Location.
            string Msg = AddOrEditEmployee(APIKey, EmployeeCode, EmployeeCode, CompanySName, Department, Designation, DOB, DOJ, DOJ, DOR, "", EmployementType, "Working", "", "", LocationName, EmployeeName, Gender, "", AccomodationType, StayingWith, EmergencyContact1Name, EmergencyContact1Number, EmergencyContact1Relation, EmergencyContact2Name, EmergencyContact2Number, EmergencyContact2Relation, BloodGroup, true);
            // A message that does not contain "success" in any letter case counts as a failure; a
            // blank message falls through to the success return.
            if (!string.IsNullOrWhiteSpace(Msg) && !Msg.ToLower().Contains("success"))
            {
                WriteLogFile("EmployeeCode -" + EmployeeCode + "--->" + Msg);
                return Msg;
            }
        }
        else
        {
            
            // This message is always set, so the check below always returns it.
            strError = "Employee is already exists with EmployeeCode-" + EmployeeCode;
            if (!string.IsNullOrWhiteSpace(strError))
            {
                WriteLogFile("EmployeeCode -" + EmployeeCode + "--->" + strError);
                return strError;
            }
        }
        // Returns the lowercase "success", which the HTTP overload compares case-insensitively.
        WriteLogFile("EmployeeCode -" + EmployeeCode + "--->" + "success");
        return "success";
    }

    /// <summary>
    /// Marks an employee as resigned. It answers 404 with a message for a wrong key, an employee
    /// code whose lookup returns "0", an Entity Transfer request without a TransferDate, or an
    /// unknown reason, and answers 200 "success" once the DAL has recorded the resignation.
    /// </summary>
    [System.Web.Http.HttpPost]
    public HttpResponseMessage ResignedUser_BB(string APIKey, string EmployeeCode, string DOR, string ResignationReason, string TransferDate)
    {
        HttpResponseMessage res = new HttpResponseMessage();
        string strError = "";
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string DeviceType = objSettingsDAL.GetDeviceType("");
        string strAPIKey = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");
        if (strAPIKey != APIKey)
        {
            strError = "API key is not correct";
        }
        if (!string.IsNullOrWhiteSpace(strError))
        {
            res.StatusCode = HttpStatusCode.NotFound;
            res.Content = new StringContent(strError);
            return res;
        }

        EmployeeDAL objEmployeeDAL = new EmployeeDAL();

        string EmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(EmployeeCode);
        if (EmployeeId == "0")
        {
            res.StatusCode = HttpStatusCode.NotFound;
            res.Content = new StringContent("Employee is not exist.");
            return res;
        }
        else
        {
            ResignationReasonDAL objResignationReasonDAL = new ResignationReasonDAL(null, null);
            int ResignationReasonId = objResignationReasonDAL.GetResignationReasonIdByName(ResignationReason);
            // "Entity Transfer" is forced to reason id 1 before the zero check, so it never fails
            // that check even when the name lookup finds nothing.
            if(ResignationReason=="Entity Transfer")
            {
                ResignationReasonId = 1;
            }
            if (ResignationReason == "Entity Transfer" && string.IsNullOrWhiteSpace(TransferDate))
            { 
                res.StatusCode = HttpStatusCode.NotFound;
                res.Content = new StringContent("for Entity Transfer the transfer date should not be blank.");
                return res;
            }
            if(ResignationReasonId==0)
            {
                res.StatusCode = HttpStatusCode.NotFound;
                res.Content = new StringContent("ResignationReason not exists.");
                return res;
            }
            // DOR and TransferDate are passed to the DAL as received, without parsing here.
            objEmployeeDAL.ResignedEmployee(EmployeeCode, EmployeeId, DOR, ResignationReasonId, TransferDate);
            res.StatusCode = HttpStatusCode.OK;
            res.Content = new StringContent("success");

        }
        return res;
    }
}
