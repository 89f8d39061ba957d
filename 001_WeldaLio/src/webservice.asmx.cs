/*
 * Exposes ASMX web methods that let an outside client read devices, companies and device groups,
 * recalculate attendance, save employees and outdoor entries, store device punch logs, and queue
 * commands for biometric devices. Most web methods first read the APIKey value from the
 * MasterSettings settings and compare it with the caller's key. On a mismatch they return an empty
 * named table, false, nothing or the message "API key is not correct". Device commands in this
 * class are not sent to the device: each one is stored as a Pending row through
 * DeviceDAL.AddDeviceCommand, keyed by device serial number. The command format depends on the
 * device type setting (Smart1, Smart2 or Smart3), and the helpers AddOrEditEmployee,
 * UploadUserBaisInfo, CreateBSCommBufferFromString and DeviceFieldValue are shared by several web
 * methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Data;
using System.Data.SqlClient;
using log4net;
using System.Text;

/// <summary>
/// Summary description for webservice
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class WebService : System.Web.Services.WebService
{
    /// <summary>
    /// Logger named "SOApplicationLogs"; it is used only through WriteLog, which adds a timestamp
    /// to every message.
    /// </summary>
    private readonly ILog log = LogManager.GetLogger("SOApplicationLogs");
    public WebService()
    {
    }

    [WebMethod]
    public string HelloWorld()
    {
        return "Hello World";
    }

    [WebMethod]
    public DataTable GetDevices(string APIKey)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        // The comparison is an ordinal, case-sensitive string comparison, so a key that differs
        // only in letter case is rejected.
        if (APIKeyNew != APIKey)
        {
            // On a key mismatch the method returns an empty table that still carries the expected
            // name, so a caller reading "DevicesDataTable" gets no rows rather than a different
            // table.
            return new DataTable("DevicesDataTable");
        }

        DataGridDAL objDataGridDAL = new DataGridDAL();
        DataTable dtDevice = new DataTable();


        // The records come from the "Device" grid definition with an empty filter. The table is
        // filled through the ref parameter and then renamed so that the serialized result carries
        // a fixed name.
        objDataGridDAL.getDataGridRecords("Device", "", ref dtDevice, "");

        dtDevice.TableName = "DevicesDataTable";

        return dtDevice;

    }

    [WebMethod]
    public DataTable GetCompanyList(string APIKey)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        if (APIKeyNew != APIKey)
        {
            return new DataTable("CompanyDataTable");
        }

        // ListDAL is built with no first argument and a SystemUser whose IsAdmin is 1; its list is
        // passed on unchanged apart from the table name.
        ListDAL objListDAL = new ListDAL(null, new SystemUser() { IsAdmin = 1 });

        DataTable CompanyDataTable = objListDAL.GetItems_ListBox_DataTable("Company", true, "", "", "");

        CompanyDataTable.TableName = "CompanyDataTable";

        return CompanyDataTable;

    }

    [WebMethod]
    public DataTable GetDeviceGroup(string APIKey)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        if (APIKeyNew != APIKey)
        {
            return new DataTable("DeviceGroupDataTable");
        }

        DataGridDAL objDataGridDAL = new DataGridDAL();
        DataTable dtDeviceGroup = new DataTable();

        objDataGridDAL.getDataGridRecords("DeviceGroup", "", ref dtDeviceGroup, "");

        dtDeviceGroup.TableName = "DeviceGroupDataTable";

        return dtDeviceGroup;

    }

    [WebMethod]
    public bool AutoRecalculateAttendance(string APIKey, string FromDate, string ToDate)
    {

        SettingsDAL objSettingsDAL = new SettingsDAL();
        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        if (APIKeyNew != APIKey)
        {
            return false;
        }

        // The array created here is replaced at once by the one GetEmployeesIdsDepartmentIds
        // returns. Slot 0 holds the employee ids, slot 1 the department ids and slot 2 the branch
        // ids, each as a comma-separated string.
        string[] array_EmployeesIdsDepartmentIds = new string[3];

        array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();

        // The result is whatever CalculateAttendance returns, which is true whenever it finishes
        // without an exception.
        bool IsUpdate = CalculateAttendance(array_EmployeesIdsDepartmentIds, FromDate, ToDate);
       
        return IsUpdate;
    }

    [WebMethod]
    public string AssignEmployeeOutDoorEntries(string APIKey, string EmployeeCode, string FromDate, string ToDate, string BeginTime, string EndTime, int IsApproved, string ApprovedBy, string OutDoorType, string Remarks)
    {

        SettingsDAL objSettingsDAL = new SettingsDAL();
        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        if (APIKeyNew != APIKey)
        {
            return "API key is not correct";
        }

        Hashtable objInputs = new Hashtable();
        // The employee is found by code. The DateDiff call below measures the time between
        // BeginTime and EndTime in minutes, and that value is stored as Duration.
        objInputs.Add("EmployeeId", new EmployeeDAL().GetEmployeeIdByEmployeeCode(EmployeeCode));
        objInputs.Add("SpecialEntryDate", FromDate);
        objInputs.Add("ToDate", ToDate);
        objInputs.Add("BeginTime", BeginTime);
        objInputs.Add("EndTime", EndTime);
        objInputs.Add("Duration", eTimeMate_Library.CommonFunction.DateDiff(eTimeMate_Library.DateInterval.Minute, BeginTime, EndTime));
        objInputs.Add("IsApproved", IsApproved);
        objInputs.Add("ApprovedBy", ApprovedBy);
        objInputs.Add("Remarks", Remarks);
        objInputs.Add("ApplicableSession", "All");
        objInputs.Add("OutDoorType", OutDoorType);
        // Only an IsApproved value of exactly 1 marks the entry "Approved"; 0 or any other number
        // stores "Applied".
        objInputs.Add("ODApplicationStatus", IsApproved == 1 ? "Approved" : "Applied");
        objInputs.Add("AppliedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        return new EmployeeSpecialEntryDAL().AssignEmployeeSpecialEntry(objInputs, "");
    }

    /// <summary>
    /// Fetches the employee, department and branch id lists for all companies by passing an empty
    /// company filter. It removes one trailing comma from each list, so "5,7," becomes "5,7", while
    /// an empty list stays empty.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] array_EmployeesIdsDepartmentIds = new string[3];

        string CompaniesIds = "";
        string strEmployeesIds = "";
        string strDepartmentsIds = "";
        string strBranchIds = "";

        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
        objEmployeeDAL.GetEmployeeIdsDepartmentIds(CompaniesIds, ref strEmployeesIds, ref strDepartmentsIds, ref strBranchIds);
        if (strDepartmentsIds != "" && strDepartmentsIds.EndsWith(","))
        {
            // Remove(LastIndexOf(",")) cuts from the last comma to the end. Because EndsWith(",")
            // was checked first, only that final comma is dropped.
            strDepartmentsIds = strDepartmentsIds.Remove(strDepartmentsIds.LastIndexOf(","));
        }
        if (strEmployeesIds != "" && strEmployeesIds.EndsWith(","))
        {
            strEmployeesIds = strEmployeesIds.Remove(strEmployeesIds.LastIndexOf(","));
        }
        if (strBranchIds != "" && strBranchIds.EndsWith(","))
        {
            strBranchIds = strBranchIds.Remove(strBranchIds.LastIndexOf(","));
        }

        array_EmployeesIdsDepartmentIds[0] = strEmployeesIds;
        array_EmployeesIdsDepartmentIds[1] = strDepartmentsIds;
        array_EmployeesIdsDepartmentIds[2] = strBranchIds;

        return array_EmployeesIdsDepartmentIds;
    }

    /// <summary>
    /// Builds one CalculateAttendance object for the whole date range, department list and branch
    /// list, then recalculates each employee id separately over the full FromDate to ToDate range.
    /// An empty id string still splits into one empty element, so one call is made with an empty
    /// employee id.
    /// </summary>
    public bool CalculateAttendance(string[] array_EmployeesIdsDepartmentIds, string FromDate, string ToDate)
    {

        string EmployeesIds = array_EmployeesIdsDepartmentIds[0];
        string DepartmentsIds = array_EmployeesIdsDepartmentIds[1];

        // The caller name "WebService" and an admin SystemUser are passed to CalculateAttendance
        // along with the branch ids from slot 2 of the array.
        CalculateAttendance objCalculateAttendance = new CalculateAttendance(FromDate, ToDate, DepartmentsIds, EmployeesIds, "WebService",array_EmployeesIdsDepartmentIds[2],"", null, new SystemUser() { IsAdmin = 1 });

        foreach (string EmployeeId in EmployeesIds.Split(','))
        {
            // Convert.ToDateTime throws a FormatException on a date string it cannot parse, so bad
            // FromDate or ToDate input fails here before any calculation runs.
            DateTime date = Convert.ToDateTime(FromDate);
            DateTime ToDate1 = Convert.ToDateTime(ToDate);

            objCalculateAttendance.CalculateEmployeeAttendance(FromDate, ToDate, EmployeeId, true);
            date = date.AddDays(1);
        }
        return true;
    }

    [WebMethod]
    public bool IsEmployeeCodeAlreadyExists(string EmployeeCode,string APIKey)
    {

        SettingsDAL objSettingsDAL = new SettingsDAL();
        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        // An invalid key also returns false, so a caller cannot tell a rejected key from an
        // employee code that does not exist.
        if (APIKeyNew!= APIKey)
        {
            return false;
        }

        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
        bool IsEmployeeCodeExists = objEmployeeDAL.IsEmployeeCodeExists(EmployeeCode);

        return IsEmployeeCodeExists;

    }

    /// <summary>
    /// For each non-blank serial number in the comma-separated SerialNumbers, queues a user-info
    /// command. When FPTemplate is non-empty it also queues a fingerprint-template command and then
    /// a user-info query. The DeviceIds argument is not read.
    /// </summary>
    [WebMethod]
    public void UploadUser(string APIKey, string EmployeeCode,string EmployeeName,string Privilege,string FPIndex, string BioPassword, string CardNumber, string FPTemplate, string SerialNumbers,string DeviceIds)
    {
        // This log line is written before the key check, so it also appears for rejected calls.
        WriteLog("UploadUser Started for EmployeeCode-"+ EmployeeCode);

        SettingsDAL objSettingsDAL = new SettingsDAL();
        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        if (APIKeyNew != APIKey)
        {
            return;
        }

        string mstrTitle = "";
        
        string mstrCmdParmStr = "";

        foreach (string SerialNumber in SerialNumbers.Split(','))
        {
            if (!string.IsNullOrWhiteSpace(SerialNumber))
            {
                DeviceDAL objDeviceDAL = new DeviceDAL();

                mstrTitle = "Upload User " + EmployeeCode;

                // The command text uses tab-separated key=value fields, which is why every value
                // goes through DeviceFieldValue to remove embedded tabs and line breaks.
                mstrCmdParmStr = "DATA UPDATE USERINFO PIN=" + DeviceFieldValue(EmployeeCode) + "\tName=" + DeviceFieldValue(EmployeeName);


                // Optional fields are appended only when non-empty. A null value fails these != ""
                // checks and is appended as an empty value after DeviceFieldValue.
                if (Privilege != "")
                {
                    mstrCmdParmStr = mstrCmdParmStr + "\tPri=" + DeviceFieldValue(Privilege);
                }
                if (BioPassword != "")
                {
                    mstrCmdParmStr = mstrCmdParmStr + "\tPasswd=" + DeviceFieldValue(BioPassword);
                }

                if (CardNumber != "")
                {
                    mstrCmdParmStr = mstrCmdParmStr + "\tCard=" + DeviceFieldValue(CardNumber);
                }
                Hashtable htable = new Hashtable();

                htable.Add("Title", mstrTitle);
                htable.Add("DeviceCommand", mstrCmdParmStr);
                htable.Add("SerialNumber", SerialNumber);
                htable.Add("Status", "Pending");
                htable.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // Every queued command row in this class is stored with Status "Pending", the
                // current time as CreationDate and "1900-01-01" as ExecutionDate.
                htable.Add("ExecutionDate", "1900-01-01");

                objDeviceDAL.AddDeviceCommand(htable);


                WriteLog("Command Triggered-" + mstrTitle);

                // The fingerprint and query commands share the device loop with the user-info
                // command, so for one serial number the three rows are queued in the order user
                // info, fingerprint, query.
                if (FPTemplate != "")
                {

                    mstrTitle = "Upload User " + EmployeeCode + " Fingerprint";

                    mstrCmdParmStr = "DATA UPDATE FINGERTMP PIN=" + DeviceFieldValue(EmployeeCode) + "\tFID=" + DeviceFieldValue(FPIndex) + "\tTMP=" + DeviceFieldValue(FPTemplate);

                    htable = new Hashtable();

                    htable.Add("Title", mstrTitle);
                    htable.Add("DeviceCommand", mstrCmdParmStr);
                    htable.Add("SerialNumber", SerialNumber);
                    htable.Add("Status", "Pending");
                    htable.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    htable.Add("ExecutionDate", "1900-01-01");


                    objDeviceDAL.AddDeviceCommand(htable);
                    WriteLog("Command Triggered-" + mstrTitle);


                    mstrTitle = "Get User Info " + EmployeeCode;

                    mstrCmdParmStr = "DATA QUERY USERINFO PIN=" + DeviceFieldValue(EmployeeCode);

                    htable = new Hashtable();

                    htable.Add("Title", mstrTitle);
                    htable.Add("DeviceCommand", mstrCmdParmStr);
                    htable.Add("SerialNumber", SerialNumber);
                    htable.Add("Status", "Pending");
                    htable.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    htable.Add("ExecutionDate", "1900-01-01");

                    objDeviceDAL.AddDeviceCommand(htable);

                    WriteLog("Command Triggered-" + mstrTitle);
                }
            }
        }
    }

    /// <summary>
    /// Stores one punch record sent for the device with serial number SN. The stored AttDirection
    /// is decided by the device's configured direction, while the raw Direction argument is stored
    /// separately.
    /// </summary>
    [WebMethod]
    public void AddDeviceLogs_InsertIntoDB(string APIKey, string SN,string EnrollNumber, string strLogDate, string Workcode, string StatusCode, string Direction, string VerifyMode)
    {

        SettingsDAL objSettingsDAL = new SettingsDAL();
        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        if (APIKeyNew != APIKey)
        {
            return ;
        }

        DeviceDAL objDeviceDAL = new DeviceDAL();

        // The device is looked up by serial number. Its id, direction mode and short name are then
        // read from the returned Biometric object; LastLogDate and BiometricSName are read but not
        // used afterwards.
        Biometric objBiometric = objDeviceDAL.GetDeviceDetailsbySerialNumber(SN, "");

        string mstrDeviceId = objBiometric.BiometricId.ToString();
        DateTime LastLogDate = Convert.ToDateTime(objBiometric.LastLogDownloadDate);
        string BiometricDirection = Convert.ToString(objBiometric.BiometricDirection);
        string BiometricSName = Convert.ToString(objBiometric.BiometricSName);
        Hashtable htable = new Hashtable();

        string mstrAttDirection = Direction;

        // Direction mapping: "In Device" forces "in", "Out Device" forces "out", "System
        // Direction(In\Out Device)" keeps the caller's Direction, and "Alternate In\Out Device"
        // stores an empty value. Any other setting leaves the caller's Direction unchanged.
        if (BiometricDirection == "In Device")
        {
            mstrAttDirection = "in";
        }
        else if (BiometricDirection == "Out Device")
        {
            mstrAttDirection = "out";
        }
        else if (BiometricDirection == "System Direction(In\\Out Device)")
        {
            mstrAttDirection = Direction;
        }
        else if (BiometricDirection == "Alternate In\\Out Device")
        {
            mstrAttDirection = "";
        }
        htable.Add("DeviceId", mstrDeviceId);
        htable.Add("DownloadDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
        htable.Add("UserId", EnrollNumber);
        htable.Add("LogDate", strLogDate);
        htable.Add("Direction", Direction);
        htable.Add("AttDirection", mstrAttDirection);
        htable.Add("WorkCode", Workcode);
        htable.Add("StatusCode", StatusCode);
        htable.Add("VerificationMode", VerifyMode);
        // Every log saved through this method is stored as approved ("1").
        htable.Add("IsApproved", "1");

        DeviceDAL objDeviceDAL1 = new DeviceDAL();


            // Any exception from AddDeviceLogs is swallowed, so the caller gets no sign of whether
            // the row was stored.
            try
            {
                objDeviceDAL1.AddDeviceLogs(htable);
            }
            catch (Exception)
            {
            }
    }

    [WebMethod]
    public string AddEditEmployee(string APIKey, string EmployeeCode, string EmployeeCodeInDevice, string CompanySName, string DepartmentSName, string Designation, string DOB, string DOC, string DOJ, string DOR, string Email, string EmployementType,  string Status, string Team, string Grade, string Location,string EmployeeName, string Gender, string UIDNo)
    { 
        // Passes every argument straight to AddOrEditEmployee with IsUpdateEmployee true, so an
        // existing employee code is updated rather than rejected.
        string strMsg = AddOrEditEmployee(APIKey, EmployeeCode, EmployeeCodeInDevice, CompanySName, DepartmentSName, Designation, DOB, DOC, DOJ, DOR, Email, EmployementType, Status, Team, Grade, Location, EmployeeName, Gender, UIDNo,true);

        return strMsg;
    }

    /// <summary>
    /// Creates or updates an employee from minimal data and queues an upload to the device with the
    /// given SerialNumber. The device must exist, because its CompanyId decides which company short
    /// name is used.
    /// </summary>
    [WebMethod]
    public string AddEmployee(string APIKey, string EmployeeCode, string EmployeeName, string CardNumber, string SerialNumber)
    {
        string mstrEmployeeCode2 = "";
        string CompanySName = "";
        string mstrDepartmentSName = "";
        string mstrDesignation = "";
        string mstrDOB = "";
        string mstrDOC = "";
        string mstrDOJ = "";
        string mstrStatus = "Working";
        string mstrTeam = "";
        string mstrGrade = "";
        string mstrGender = "Male";
        string mstrDOR = "";
        string mstrLocation = "";
        string mstrEmail = "";
        string mstrUIDNo = "";

        DeviceDAL objDeviceDAL1 = new DeviceDAL();
        Biometric objBiometric1 = objDeviceDAL1.GetDeviceDetailsbySerialNumber(SerialNumber, "");
        // A BiometricId of 0 is taken to mean no device matched the serial number; this check runs
        // before any API key check.
        if (objBiometric1.BiometricId==0)
        {
            return "Device is not exists.";
        }
        CompanyDAL objCompanyDAL1 = new CompanyDAL();
        Company objCompany1 = objCompanyDAL1.GetCompanyDetails(objBiometric1.CompanyId);

        mstrEmployeeCode2 = EmployeeCode;

        // The company short name comes from the device's company. A device with CompanyId 0 falls
        // back to the company named "Default", and the department is always "Default".
        CompanySName = objCompany1.BranchShortName;
        mstrDepartmentSName = "Default";
        if (objBiometric1.CompanyId==0)
        {
            CompanySName = "Default";
        }
        // The date fields are all set to "1900-01-01" so that the required-field checks for DOB,
        // DOC and DOJ in AddOrEditEmployee pass.
        mstrDOB = "1900-01-01";
        mstrDOC = "1900-01-01";
        mstrDOJ ="1900-01-01";
        mstrDOR = "1900-01-01";
        // EmployeeCode is passed both as the code and as the device code. mstrUIDNo (empty) is
        // passed in the EmploymentType position as well as the UIDNo position.
        string strmsg = AddOrEditEmployee(APIKey, EmployeeCode, mstrEmployeeCode2, CompanySName, mstrDepartmentSName, mstrDesignation, mstrDOB, mstrDOC, mstrDOJ, mstrDOR, mstrEmail, mstrUIDNo, mstrStatus , mstrTeam, mstrGrade, mstrLocation,EmployeeName, mstrGender, mstrUIDNo,true);

        // Only the API-key message is passed back. Every other result, including a missing company
        // or department message, leads to the device upload and "Success".
        if (!strmsg.Equals("API key is not correct"))
        {
            UploadUserBaisInfo(EmployeeCode, EmployeeName, CardNumber, SerialNumber);
            return "Success";
        }
        else
        {
            return strmsg;
        }

    }

    /// <summary>
    /// Queues a single "Upload User" command for one device. The command id and parameter string
    /// are built according to the DeviceType setting. For a device type other than Smart1, Smart2
    /// or Smart3, both stay empty but the row is still queued.
    /// </summary>
    public void UploadUserBaisInfo(string EmployeeCode, string EmployeeName, string CardNumber, string SerialNumber)
    {
        DeviceDAL objDeviceDAL = new DeviceDAL();


        string mstrTitle = "Upload User " + EmployeeCode;
        
        string mstrDeviceCommand = "";
        string mstrCmdParmStr = "";

        SettingsDAL objSettingsDAL1 = new SettingsDAL();
        string mstrDeviceType = objSettingsDAL1.GetDeviceType();


        if (mstrDeviceType == "Smart1")
        {

            // For Smart1, a card value of "yes" or "no" in any letter case is treated as no card
            // number.
            if(CardNumber.ToLower()=="no" || CardNumber.ToLower() == "yes")
            {
                CardNumber = "";
            }
            mstrDeviceCommand = "2102";

            Dictionary<string, string> strDict = new Dictionary<string, string>();
            strDict["idd"] = EmployeeCode;
            strDict["cardid"] = CardNumber;
            strDict["name"] = EmployeeName;
            strDict["identity_type"] = "6";
            // The Smart1 payload is built by CommonFunction.setEmployee from the id, card, name
            // and an identity_type of "6". It is then turned into text by
            // CommonFunction.ConvertBytesToString, not by this class's private method of the same
            // name.
            byte[] bytCurEnrollData = eTimeMate_Library.CommonFunction.setEmployee(strDict);
            mstrCmdParmStr = eTimeMate_Library.CommonFunction.ConvertBytesToString(bytCurEnrollData);
        }
        else if (mstrDeviceType == "Smart2")
        {
            mstrDeviceCommand = "SET_USER_INFO";
            Newtonsoft.Json.Linq.JObject objJObject = new Newtonsoft.Json.Linq.JObject();

            objJObject.Add("user_id", EmployeeCode);
            objJObject.Add("user_name", EmployeeName); 

            string mstrCmdParmStr1 = objJObject.ToString();
            byte[] bytCurEnrollData;
            // For Smart2, the indented JSON text is wrapped in a length-prefixed buffer by
            // CreateBSCommBufferFromString, and the return value is ignored. On failure the buffer
            // is empty and so is the parameter string.
            CreateBSCommBufferFromString(mstrCmdParmStr1, out bytCurEnrollData);

            mstrCmdParmStr = eTimeMate_Library.CommonFunction.ConvertBytesToString(bytCurEnrollData);
        }
        else if (mstrDeviceType == "Smart3")
        {
            // For Smart3, the whole text command goes into DeviceCommand and CmdParmStr stays
            // empty; the other device types put an id in DeviceCommand and the payload in
            // CmdParmStr.
            mstrDeviceCommand = "DATA UPDATE USERINFO PIN=" + DeviceFieldValue(EmployeeCode) + "\tName=" + DeviceFieldValue(EmployeeName);
            if (CardNumber != "")
            {
                mstrDeviceCommand = mstrDeviceCommand + "\tCard=" + DeviceFieldValue(CardNumber);
            }
        }
            


        Hashtable htable = new Hashtable();

        htable.Add("Title", mstrTitle);
        htable.Add("DeviceCommand", mstrDeviceCommand);
        htable.Add("SerialNumber", SerialNumber);
        htable.Add("Status", "Pending");
        htable.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        htable.Add("ExecutionDate", "1900-01-01");
        htable.Add("CmdParmStr", mstrCmdParmStr);


        objDeviceDAL.AddDeviceCommand(htable);

    }

    /// <summary>
    /// Builds a buffer holding a 4-byte length, the UTF-8 bytes of the text and a trailing zero
    /// byte. The length counts the text bytes plus that zero. For example, "{}" has 2 bytes, so the
    /// length is 3 and the buffer is 7 bytes long.
    /// </summary>
    public bool CreateBSCommBufferFromString(string asCmdParamText, out byte[] abytBuffer)
    {
        abytBuffer = new byte[0];

        try
        {
             

            // Empty text returns true with an empty buffer, with no length prefix and no
            // terminator.
            if (asCmdParamText.Length == 0)
            {
                return true;
            }

            byte[] abytCmdParam = System.Text.Encoding.UTF8.GetBytes(asCmdParamText);
            // BitConverter writes the length in the machine's byte order, and ToUInt32 makes it
            // exactly 4 bytes, which matches the 4-byte offset used below.
            byte[] abytCmdSize = System.BitConverter.GetBytes(System.Convert.ToUInt32(abytCmdParam.Length + 1));


            abytBuffer = new byte[4 + abytCmdParam.Length + 1];
            abytCmdSize.CopyTo(abytBuffer, 0);
            abytCmdParam.CopyTo(abytBuffer, 4);
            abytBuffer[4 + abytCmdParam.Length] = 0x00;

            return true;
        }
        catch
        {
            // On any exception the out buffer is reset to empty and false is returned, so callers
            // that ignore the result send an empty payload.
            abytBuffer = new byte[0];
            return false;
        }
    }

    /// <summary>
    /// Writes each byte as its decimal value followed by "$". For example, the bytes 3, 0, 65
    /// become "3$0$65$".
    /// </summary>
    private string ConvertBytesToString(byte[] mbytCurEnrollData)
    {
        string mstrBufferInString = "";

        System.Text.StringBuilder mstrBufferInStringWithBarackets = new StringBuilder();

        foreach (byte b in mbytCurEnrollData)
        {
            mstrBufferInStringWithBarackets.AppendLine(b + "$");
        }

        // AppendLine adds a line break after each entry, and the Replace removes them; it matches
        // the "\r\n" ending that Environment.NewLine gives on Windows.
        mstrBufferInString = mstrBufferInStringWithBarackets.ToString().Replace("\r\n", "");
        

        return mstrBufferInString;
    }

    /// <summary>
    /// Queues a delete of one user on the device with the given serial number. The device existence
    /// check runs before the key check, so an unknown serial number yields "Device is not exists."
    /// whatever key is sent.
    /// </summary>
    [WebMethod]
    public string DeleteUser(string APIKey, string EmployeeCode, string SerialNumber)
    {
        DeviceDAL objDeviceDAL1 = new DeviceDAL();
        Biometric objBiometric1 = objDeviceDAL1.GetDeviceDetailsbySerialNumber(SerialNumber, "");
        if (objBiometric1.BiometricId == 0)
        {
            return "Device is not exists.";
        }

        SettingsDAL objSettingsDAL = new SettingsDAL();
        string mstrDeviceType = objSettingsDAL.GetDeviceType();
        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        if (APIKeyNew != APIKey)
        {
            return "API key is not correct";
        }

        string mstrTitle = "Delete User " + EmployeeCode;

        string mstrDeviceCommand = "";
        string mstrCmdParmStr = "";

        if (mstrDeviceType == "Smart1")
        {
            mstrDeviceCommand = "2022";
            byte[] bytCurEnrollData = eTimeMate_Library.CommonFunction.delEmployee(EmployeeCode);
            mstrCmdParmStr = eTimeMate_Library.CommonFunction.ConvertBytesToString(bytCurEnrollData);
        }
        else if (mstrDeviceType == "Smart2")
        {
            string user_id = EmployeeCode;
            Newtonsoft.Json.Linq.JObject objJObject = new Newtonsoft.Json.Linq.JObject();
            objJObject.Add("user_id", user_id);

            // Smart2 delete uses compact JSON (Formatting.None), for example {"user_id":"E1"},
            // unlike the indented JSON in UploadUserBaisInfo, and converts the buffer with this
            // class's private ConvertBytesToString.
            string mstrCmdParmStr1 = objJObject.ToString(Newtonsoft.Json.Formatting.None);
            byte[] bytCurEnrollData = new byte[0];
            CreateBSCommBufferFromString(mstrCmdParmStr1, out bytCurEnrollData);

            mstrCmdParmStr = ConvertBytesToString(bytCurEnrollData);

            mstrDeviceCommand = "DELETE_USER";

        }
        else if (mstrDeviceType == "Smart3")
        {
            // The Smart3 delete text begins with "Data" in mixed case, the same form used in
            // DeleteEmployeeFromDevice.
            mstrDeviceCommand = "Data DELETE USERINFO PIN=" + DeviceFieldValue(EmployeeCode);
        }

        Hashtable htable = new Hashtable();

        htable.Add("Title", mstrTitle);
        htable.Add("DeviceCommand", mstrDeviceCommand);
        htable.Add("SerialNumber", SerialNumber);
        htable.Add("CmdParmStr", mstrCmdParmStr);
        htable.Add("Status", "Pending");
        htable.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        htable.Add("ExecutionDate", "1900-01-01");
        

        objDeviceDAL1.AddDeviceCommand(htable);
        return "Success";

    }


    [WebMethod]
    public string BlockUnblockUser(string APIKey, string EmployeeCode, string SerialNumber, bool IsBlock)
    {
        DeviceDAL objDeviceDAL1 = new DeviceDAL();
        Biometric objBiometric1 = objDeviceDAL1.GetDeviceDetailsbySerialNumber(SerialNumber, "");
        if (objBiometric1.BiometricId == 0)
        {
            return "Device is not exists.";
        }
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        if (APIKeyNew != APIKey)
        {
            return "API key is not correct";
        }

        // Block and unblock differ only in the TZ string passed, which UpdateUserTimeZone reduces
        // to a group number.
        if (IsBlock)
        {
            UpdateUserTimeZone(EmployeeCode, "TZ=0000005000000000", SerialNumber, "Block");
        }
        else
        {
            UpdateUserTimeZone(EmployeeCode, "TZ=0000000100000000", SerialNumber, "Un Block");
        }

        return "Success";

    }
    /// <summary>
    /// Queues a user-info update that sets the Grp field. The group value is derived from TZ by
    /// removing every "0" and then the "TZ=" prefix. "TZ=0000005000000000" becomes "5" and
    /// "TZ=0000000100000000" becomes "1"; a TZ containing a nonzero digit in more than one place
    /// would yield a multi-digit value.
    /// </summary>
    private void UpdateUserTimeZone(string EmployeeCode, string TZ, string SerialNumber, string BlockUnBlock)
    {
        string mstrTitle = "";
        string mstrDeviceCommand = "";

        mstrTitle = BlockUnBlock + " User " + EmployeeCode;

        mstrDeviceCommand = "DATA UPDATE USERINFO PIN=" + DeviceFieldValue(EmployeeCode) + "\tGrp=" + TZ.Replace("0", "").Replace("TZ=","").Trim();

        Hashtable htable = new Hashtable();

        htable.Add("Title", mstrTitle);
        htable.Add("DeviceCommand", mstrDeviceCommand);
        htable.Add("SerialNumber", SerialNumber);
        htable.Add("Status", "Pending");
        htable.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        htable.Add("ExecutionDate", "1900-01-01");


        DeviceDAL objDeviceDAL = new DeviceDAL();

        objDeviceDAL.AddDeviceCommand(htable);

    }

    /// <summary>
    /// Validates and saves an employee, then may queue device deletes. The required-field checks
    /// run before the key check, so a blank field is reported even with a wrong key. Company and
    /// department must resolve to nonzero ids. When IsUpdateEmployee is false, an existing code is
    /// rejected; both callers in this class pass true.
    /// </summary>
    public string AddOrEditEmployee(string APIKey, string EmployeeCode, string EmployeeCodeInDevice, string CompanySName, string DepartmentSName, string Designation, string DOB, string DOC, string DOJ, string DOR, string Email,string  EmployementType,  string Status, string Team, string Grade, string Location, string EmployeeName, string Gender,string UIDNo, bool IsUpdateEmployee=true)
    {


        if (String.IsNullOrWhiteSpace(EmployeeCode))
        {
            return "please enter valid EmployeeCode"; 
        }
        if (String.IsNullOrWhiteSpace(EmployeeCodeInDevice))
        {
            return "please enter valid EmployeeCodeInDevice";
        }
        if (String.IsNullOrWhiteSpace(CompanySName))
        {
            return "please enter valid CompanySName";
        }
        if (String.IsNullOrWhiteSpace(DepartmentSName))
        {
            return "please enter valid DepartmentSName";
        }
        if (String.IsNullOrWhiteSpace(DOB))
        {
            return "please enter valid DOB";
        }
        if (String.IsNullOrWhiteSpace(DOJ))
        {
            return "please enter valid DOJ";
        }
        if (String.IsNullOrWhiteSpace(DOC))
        {
            return "please enter valid DOC";
        }
        if (String.IsNullOrWhiteSpace(Status))
        {
            return "please enter valid Status";
        }
        if (String.IsNullOrWhiteSpace(EmployeeName))
        {
            return "please enter valid EmployeeName";
        }
        if (String.IsNullOrWhiteSpace(Gender))
        {
            return "please enter valid Gender";
        }


        Hashtable htable = new Hashtable();



        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
        DepartmentManagement objDepartmentManagement = new DepartmentManagement();
        CompanyDAL objCompanyDAL = new CompanyDAL();
        SettingsDAL objSettingsDAL = new SettingsDAL();

        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        if (APIKeyNew != APIKey)
        {
            return "API key is not correct";
        }

        string mstrEmployeeId = "0";
        int  CompanyId=0;
        int DepartmentId=0;
        int CategoryId = 1;

        CompanyId = objCompanyDAL.getcompanyIdByCompanySName(CompanySName);
    DepartmentId = objDepartmentManagement.getDepartmentIdByDepartmentSName(DepartmentSName);
    string EmployeeCodeInDevice1 = "";
        mstrEmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(EmployeeCode);

        // An empty id from the lookup means no employee has that code, and it is normalised to "0"
        // so the later checks and the Convert.ToInt32 call work.
        if (String.IsNullOrWhiteSpace(mstrEmployeeId))
        {
            mstrEmployeeId = "0";
        }

        // A blank DOR is stored as "3000-01-01".
        if (String.IsNullOrWhiteSpace(DOR))
        {
            DOR = "3000-01-01";
        }

        if (!IsUpdateEmployee && mstrEmployeeId != "0")
        {
            return "Employee is already exists.";
        }

        if (CompanyId == 0)
        {
            return "Company - " + CompanySName + " is not exists";
        }

        if (DepartmentId == 0)
        {
            return "Department - " + DepartmentSName + " is not exists";
        }

        // For an existing employee this reads the currently stored device code; for id 0 it reads
        // whatever GetEmployeeDetails returns for id 0. The value goes to AddorEditEmployee
        // separately from the new EmployeeCodeInDevice.
        EmployeeCodeInDevice1 = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt32(mstrEmployeeId)).EmployeeCodeInDevice;

        htable.Add("CategoryId", CategoryId);
         htable.Add("CompanyId", CompanyId);
        htable.Add("DepartmentId", DepartmentId);
        htable.Add("Designation", Designation);
        htable.Add("DOB", DOB);
        htable.Add("DOC", DOC);
        htable.Add("DOJ", DOJ);
        htable.Add("DOR", DOR);
        // Email, EmployementType, Status, Team, Grade, Location and EmployeeName are trimmed, so a
        // null in any of them raises a NullReferenceException here. Only the fields checked above
        // are guaranteed non-blank.
        htable.Add("Email", Email.Trim());
        htable.Add("IsRecieveNotification", "1");
        htable.Add("IsMarkAndroidWebAttendance", "1");
        htable.Add("EmployeeCode", EmployeeCode.Trim());
        htable.Add("EmployeeCodeInDevice", EmployeeCodeInDevice);
        htable.Add("EmployementType", EmployementType.Trim());
        htable.Add("Status", Status.Trim());
        htable.Add("Team", Team.Trim());
        htable.Add("Grade", Grade.Trim());
        htable.Add("Location", Location.Trim());
        htable.Add("EmployeeName", EmployeeName.Trim());
        htable.Add("EmployeeId",mstrEmployeeId);
        htable.Add("ShiftRotationMasterId",0);
        htable.Add("ShiftGroupId",0);
        htable.Add("MultiShiftGroupId",0);
        htable.Add("ShiftType","");
        htable.Add("RecordStatus","1");
        htable.Add("HolidayGroup", 0);
        htable.Add("UIDNo", UIDNo);
        htable.Add("LoginName", "");
        htable.Add("LeaveCreditFromDate", "3000-01-01");
        string StringCode = "";
        string NumericCode = "0";
        if (EmployeeCode.Trim() != "")
        {
            // The trimmed code is passed to BreakStringIntoStringandNumber, which fills StringCode
            // and NumericCode by ref. An empty numeric part is stored as "0".
            eTimeMate_Library.CommonFunction.BreakStringIntoStringandNumber(EmployeeCode.Trim(), ref StringCode, ref NumericCode);

            if (NumericCode == "")
            {
                NumericCode = "0";
            }
            htable.Add("StringCode", StringCode);
            htable.Add("NumericCode", NumericCode);
        }



        htable.Add("Gender", Gender);

        string Condition = "";

        // For an existing employee, the condition "EmployeeId=<id>" is passed to
        // AddorEditEmployee; for a new one it stays empty.
        if (mstrEmployeeId != "0")
        {
            Condition = " EmployeeId=" + mstrEmployeeId.ToString();
        }

        string Msg = objEmployeeDAL.AddorEditEmployee(htable,Condition, EmployeeCodeInDevice1);

        try
        {
            // Only the exact Status text "Resigned" triggers the device delete. Any exception from
            // it is ignored, so the save message is returned either way.
            if (Status == "Resigned")
            {
                DeleteEmployeeFromDevice(EmployeeCodeInDevice);
            }
        }
        catch (Exception)
        {
        }

        return Msg;
    }

    /// <summary>
    /// Deletes an employee found by device code. The key is checked first, then a blank code is
    /// rejected.
    /// </summary>
    [WebMethod]
    public string DeleteEmployee(string APIKey, string EmployeeCodeInDevice)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string APIKeyNew = objSettingsDAL.GetSettingsScaler("MasterSettings", "APIKey", "");

        if (APIKeyNew != APIKey)
        {
            return "API key is not correct";
        }



        string Msg = "";
        EmployeeDAL objEmployeeDAL = new EmployeeDAL();

        if (String.IsNullOrWhiteSpace(EmployeeCodeInDevice))
        {
            return "EmployeeCode Should not be Blank";
        }


        string mstrEmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCodeInDevice(EmployeeCodeInDevice, "");

       

        // Convert.ToInt32 throws on an empty or non-numeric id string, so the lookup result must
        // be a number for the delete to run.
        Msg = objEmployeeDAL.DeleteEmployee(Convert.ToInt32(mstrEmployeeId), EmployeeCodeInDevice);

        return Msg;

    }

    /// <summary>
    /// Queues a delete command on each device listed for this device code by the
    /// "DeleteEmployeesPushDeviceBio" grid. The IsDeluserMaAsDeorResi setting value "0" turns this
    /// off; any other value, including empty, allows it.
    /// </summary>
    private void DeleteEmployeeFromDevice(string EmployeeCodeInDevice)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL();

        string IsDeluserMaAsDeorResi = objSettingsDAL.GetSettingsScaler("MasterSettings", "IsDeluserMaAsDeorResi");

        if (IsDeluserMaAsDeorResi != "0")
        {

            DataGridDAL objDataGridDAL = new DataGridDAL();
            DataTable dtDevices = new DataTable();

            // Single quotes in the code are doubled before it is placed inside the quoted filter
            // text, so "O'Neil" becomes 'O''Neil'.
            objDataGridDAL.getDataGridRecords("DeleteEmployeesPushDeviceBio", "EmployeeCodeInDevice='" + EmployeeCodeInDevice.Replace("'", "''") + "'", ref dtDevices, "");

            foreach (DataRow Row in dtDevices.Rows)
            {
                Hashtable htable = new Hashtable();

                string mstrDeviceCommand1 = "Data DELETE USERINFO PIN=" + DeviceFieldValue(EmployeeCodeInDevice);

                htable.Add("Title", "Delete User " + EmployeeCodeInDevice);
                htable.Add("DeviceCommand", mstrDeviceCommand1);
                htable.Add("SerialNumber", Row["SerialNumber"].ToString());
                htable.Add("Status", "Pending");
                htable.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                htable.Add("ExecutionDate", "1900-01-01");

                DeviceDAL objDeviceDAL = new DeviceDAL();

                objDeviceDAL.AddDeviceCommand(htable);

            }

        }
    }

    /// <summary>
    /// Removes tab, carriage return and line feed characters from a value placed in a tab-separated
    /// device command, so "A\tB" becomes "AB" and cannot start a new field. Null is returned
    /// unchanged and adds nothing when concatenated.
    /// </summary>
    private static string DeviceFieldValue(string value)
    {
        if (value == null)
        {
            return value;
        }
        return value.Replace("\t", "").Replace("\r", "").Replace("\n", "");
    }

    private void WriteLog(string strMessage)
    {
        // Each message is prefixed with the local time in dd-MMM-yyyy HH:mm:ss form and "-->"
        // before it is logged at Info level.
        log.Info(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "-->" + strMessage);
    }

}
