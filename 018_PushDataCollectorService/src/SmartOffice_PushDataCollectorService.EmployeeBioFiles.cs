/*
 * Reads the text files that devices push into the EmployeeBio folder under FileDirectory and
 * writes their users and biometric templates into the Employees, EmployeesBio, UsersFP and Devices
 * tables. Process_EmployeeBio drives the work. It first probes MasterSettings flags, adding
 * missing columns when a probe throws. Then, for each file, it takes the device id from the file
 * name and sends each line to a branch chosen by its marker: OPLOG, USER PIN, FACE PIN, BIODATA
 * Pin or FP PIN. Most writes delete the matching rows and then insert, so a resent record replaces
 * the older one. When group sync is enabled, records are also forwarded to other devices in the
 * same group. ToSqlNumber, ToSqlDate and IsValidCardNumber validate values and build SQL literals
 * for SQL Server or Oracle.
 */
using log4net;
using log4net.Appender;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Org.BouncyCastle.Asn1.Ocsp;
using Org.BouncyCastle.Crypto.Digests;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using static System.Net.Mime.MediaTypeNames;

namespace PushDataCollectorService
{
    public partial class SmartOffice_PushDataCollectorService : ServiceBase
    {
        #region Process EmployeeBio
        /// <summary>
        /// Processes every file currently in the EmployeeBio folder in one pass. The ref flag is
        /// only ever set to true, and only when the folder holds at least one file. Callers must
        /// initialise it, because an empty folder or a failure before listing leaves it untouched.
        /// Any exception not handled inside, such as GetFiles throwing for a missing folder,
        /// reaches the outer handler and is only logged.
        /// </summary>
        private void Process_EmployeeBio(ref bool IsEmployeeBioFileExists)
        {


            // A file that fails is copied here under its own name, overwriting any earlier copy
            // with that name, before the original is deleted.
            string ErrorFileDirectory = FileDirectory + "\\EmployeeBioErrorFiles";

            try
            {





                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(FileDirectory + "\\EmployeeBio");
                // GetFiles returns a snapshot taken now, so files pushed while the loop runs wait
                // for the next call. Files are handled in the order the file system returns them,
                // and no ordering between files of one device is imposed here.
                FileInfo[] finfo = dirInfo.GetFiles();
                // Runs on every call, before the file count is checked, so it happens even when
                // there is nothing to process.
                DeleteOldErrorText(ErrorFileDirectory);
                if (finfo.Length > 0)
                {

                    IsEmployeeBioFileExists = true;
                    try
                    {
                        // A failing read of IsNewUserInDefault is taken to mean the MasterSettings
                        // columns do not exist yet, and the catch creates them. The value goes
                        // into the class-level field, which keeps its previous value when the read
                        // fails.
                        string strSQLMasterSettings = "SELECT IsNewUserInDefault from MasterSettings";
                        IsNewUserInDefaultBool = eTimeMate_ExecuteScalerServiceBool(strSQLMasterSettings);

                    }
                    catch (Exception ex)
                    {
                        log.Info("strSQLMasterSettings-Error" + ex.Message);
                        // Any DatabaseType other than exactly "SQL Server" gets the Oracle-style
                        // DDL, with NUMBER(10,0) columns and parenthesised ADD lists. The
                        // statements are not wrapped one by one, so if one throws, the rest are
                        // skipped. That exception then reaches the outer handler and ends the
                        // whole call.
                        if (DatabaseType == "SQL Server")
                        {
                            string strSQL = "ALTER TABLE MasterSettings Add  IsNewUserInDefault int,IsAddUserInDevice int";
                            eTimeMate_ExecuteNonQuery(strSQL);
                            // Seeds IsNewUserInDefault=1 and IsAddUserInDevice=0 on every
                            // MasterSettings row right after the columns are created.
                            strSQL = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0";
                            eTimeMate_ExecuteNonQuery(strSQL);
                            strSQL = "ALTER TABLE MasterSettings Add IsSyncBWDeviceGrpBy int";
                            eTimeMate_ExecuteNonQuery(strSQL);
                            strSQL = "ALTER TABLE EmployeesBio Add IsModified int";
                            eTimeMate_ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            string strOrSQL = "ALTER TABLE MASTERSETTINGS ADD  (ISNEWUSERINDEFAULT NUMBER(10,0),ISADDUSERINDEVICE NUMBER(10,0))";
                            eTimeMate_ExecuteNonQuery(strOrSQL);
                            strOrSQL = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0";
                            eTimeMate_ExecuteNonQuery(strOrSQL);
                            strOrSQL = "ALTER TABLE MASTERSETTINGS ADD ISSYNCBWDEVICEGRPBY NUMBER(10,0)";
                            eTimeMate_ExecuteNonQuery(strOrSQL);
                            strOrSQL = "ALTER TABLE EMPLOYEESBIO ADD ISMODIFIED NUMBER(10,0)";
                            eTimeMate_ExecuteNonQuery(strOrSQL);

                        }
                    }

                    // Gates all forwarding of users, faces, palms and fingerprints to other
                    // devices in the same group. It stays false when the read fails.
                    Boolean IsSyncBWDeviceGrpBy = false;
                    try
                    {
                        string strSQLMasterSettings = "SELECT IsSyncBWDeviceGrpBy FROM MasterSettings";
                        IsSyncBWDeviceGrpBy = eTimeMate_ExecuteScalerServiceBool(strSQLMasterSettings);
                    }
                    catch (Exception)
                    {

                        // Uses the SQL Server DDL form whatever the database type is. A failed
                        // probe leaves the flag false for this run.
                        string strSQL = "ALTER TABLE MasterSettings ADD IsSyncBWDeviceGrpBy int";
                        eTimeMate_ExecuteNonQuery(strSQL);
                    }


                    // Each file is handled on its own: an exception while processing it is caught
                    // at the bottom of this loop, so the next file still runs.
                    for (int fileIndex = 0; fileIndex < finfo.Length; fileIndex++)
                    {
                        FileInfo finf = finfo[fileIndex];

                        AddInfoLog("Start Processing File-" + finf.Name);
                        try
                        {
                            // Worked example: a file named "EB_12_x.txt" splits into "EB", "12"
                            // and "x.txt", giving DeviceId "12". A name with no underscore throws
                            // IndexOutOfRangeException, and a non-numeric second part throws
                            // FormatException from ToSqlNumber. Either way the file goes to the
                            // error folder. DeviceId is spliced unquoted into many queries below,
                            // so it must pass this numeric check.
                            string[] strSplitFileName = finf.Name.Split('_');
                            string DeviceId = ToSqlNumber(strSplitFileName[1].ToString());


                            StringBuilder strBuilder = new StringBuilder();
                            // The whole file is read at once. AppendLine adds a trailing newline,
                            // which only produces an empty last line that the blank check below
                            // skips.
                            strBuilder.AppendLine(System.IO.File.ReadAllText(finf.FullName));
                            string strWholeFile = strBuilder.ToString();

                            Boolean IsRealTimeRecord = false;
                            // The realtime marker applies to the whole file: one "RealTime=1"
                            // anywhere marks every record in it. Both marker forms are then
                            // stripped so they cannot end up inside a parsed attribute value.
                            if (strWholeFile.Contains("RealTime=1"))
                            {
                                IsRealTimeRecord = true;
                            }


                            strWholeFile = strWholeFile.Replace("RealTime=1", "").Replace("RealTime=0", "");
                            // These are declared outside the line loop, so values from the last
                            // USER PIN line carry over to later lines. The FP branch forwards
                            // strSplitByTab1 from it, and the group-upload block after the loop
                            // uses that user's PIN, name, card, password and privilege.
                            string DeviceModel = "";
                            string strUserPIN = "";
                            string strUserPRI = "0";
                            string strSplitByTab1 = "";
                            string strPassword = "";
                            string strCardNumber = "";
                            string QRCode = "";
                            // Defaults for a user line that carries no validity dates. They are
                            // reset to the same values at the start of each USER PIN line.
                            string ValidFromDate = "2010-01-01";
                            string ValidToDate = "2030-01-01";
                            int IsUserBlock = 0;
                            // Lines are split on '\n' only, so a carriage return from a CRLF line
                            // ending stays on the line and is removed only where a value is
                            // trimmed.
                            string[] strSplitLines = strWholeFile.Split('\n');
                            foreach (string strLineValue in strSplitLines) // Loop through List with foreach
                            {
                                string strLine = strLineValue;

                                // A space before ValidFromDate or ValidToDate becomes a tab, so
                                // the tab split below yields them as separate attributes. The "
                                // ViceCard" word is removed so the Card= test below does not pick
                                // up a ViceCard attribute preceded by a space.
                                strLine = strLine.Replace(" ValidFromDate", "\tValidFromDate").Replace(" ValidToDate", "\tValidToDate").Replace(" ViceCard", "");

                                if (strLine.Trim() != "")
                                {

                                    // Marker order matters: a line is tested for OPLOG first, then
                                    // USER PIN, FACE PIN, BIODATA Pin and FP PIN, and only the
                                    // first match runs. When IsCloud is true, an OPLOG line is not
                                    // logged and falls through to the other tests. Lines that
                                    // match no marker are ignored.
                                    if (strLine.IndexOf("OPLOG", 0) >= 0 && IsCloud == false)
                                    {
                                        AddDeviceOperationLogs(strLine, DeviceId);
                                    }
                                    else if (strLine.IndexOf("USER PIN", 0) >= 0)
                                    {



                                        // A USER PIN line is a tab-separated list of Key=Value
                                        // tokens. Each token is tested against every key, so
                                        // tokens may come in any order.
                                        string[] strAttribute = strLine.Split('\t');
                                        // Resets the per-user fields so values from the previous
                                        // user line in the same file never leak into this one.
                                        strUserPIN = "";
                                        strUserPRI = "0";
                                        strSplitByTab1 = "";
                                        strPassword = "";
                                        strCardNumber = "";
                                        QRCode = "";
                                        ValidFromDate = "2010-01-01";
                                        ValidToDate = "2030-01-01";
                                        IsUserBlock = 0;
                                        foreach (string strVal in strAttribute)
                                        {


                                            if (strVal.Contains("USER PIN="))
                                            {
                                                strUserPIN = strVal.Replace("USER PIN=", "").Trim();
                                                // A PIN that fails IsContainsSpecialCharacter aborts
                                                // the whole file, not just this line. The exception
                                                // reaches the per-file catch, the remaining lines
                                                // are skipped and the file is copied to the error
                                                // folder.
                                                if (IsContainsSpecialCharacter(strUserPIN))
                                                {
                                                    throw new Exception("Contains Special characters");
                                                }
                                            }


                                            // Recomputed for every token once group sync is on.
                                            // After the PIN token it is true when
                                            // IsUserExistsInEmployeesBioOrUsersFPS returns false,
                                            // and false when it returns true. The flag is
                                            // file-level, so its last value also governs the face,
                                            // palm and fingerprint lines that follow and the
                                            // Smart2 block after the loop.
                                            if (IsSyncBWDeviceGrpBy)
                                            {
                                                IsRealTimeRecord = !IsUserExistsInEmployeesBioOrUsersFPS(strUserPIN);
                                            }

                                            if (strVal.Contains("Name="))
                                            {
                                                strSplitByTab1 = strVal.Replace("Name=", "").Trim();
                                            }
                                            // A password of "0" is treated as no password and is
                                            // later stored as a single space.
                                            if (strVal.Contains("Passwd="))
                                            {
                                                strPassword = strVal.Replace("Passwd=", "").Trim();
                                                if (!string.IsNullOrWhiteSpace(strPassword))
                                                {
                                                    if (strPassword.Trim() == "0")
                                                    {
                                                        strPassword = "";
                                                    }
                                                }
                                            }
                                            // The ViceCard exclusion stops a secondary-card token
                                            // from overwriting the main card number.
                                            if (strVal.Contains("Card=") && !strVal.Contains("ViceCard="))
                                            {
                                                strCardNumber = strVal.Replace("Card=", "").Trim();
                                            }
                                            if (strVal.Contains("Pri="))
                                            {
                                                strUserPRI = strVal.Replace("Pri=", "").Trim();
                                            }
                                            if (strVal.Contains("ValidFromDate="))
                                            {
                                                ValidFromDate = strVal.Replace("ValidFromDate=", "").Trim();
                                            }
                                            if (strVal.Contains("ValidToDate="))
                                            {
                                                ValidToDate = strVal.Replace("ValidToDate=", "").Trim();
                                            }
                                            if (strVal.Contains("QRCode="))
                                            {
                                                QRCode = strVal.Replace("QRCode=", "").Trim();
                                            }
                                            // Grp=5 marks the user as blocked and Grp=1 as
                                            // unblocked. Any other group value leaves IsUserBlock
                                            // as it was.
                                            if (strVal.Contains("Grp=5"))
                                            {
                                                IsUserBlock = 1;
                                            }
                                            else if (strVal.Contains("Grp=1"))
                                            {
                                                IsUserBlock = 0;
                                            }

                                            // When the line has no Grp token at all, the block
                                            // state is read back from the existing EmployeesBio
                                            // row for this PIN and device instead of being reset.
                                            // A device record without a group therefore keeps the
                                            // stored status. This runs on the token that carries
                                            // the PIN, so it uses the PIN just parsed.
                                            if (!strLine.Contains("Grp=") && strVal.Contains("USER PIN="))
                                            {
                                               
                                                string strQuery1 = "select IsUserBlock from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and DeviceId=" + DeviceId;
                                                IsUserBlock = eTimeMate_ExecuteScalerServiceint(strQuery1);
                                            }
                                        }

                                        // Blank cards, "yes" and invalid card numbers all collapse
                                        // to a single space. A space counts as whitespace, so the
                                        // BiometricCardNumber update further down is skipped and
                                        // the Employees card stays unchanged, while EmployeesBio
                                        // stores the space.
                                        if (string.IsNullOrWhiteSpace(strCardNumber))
                                        {
                                            strCardNumber = " ";
                                        }
                                        if (strCardNumber.ToLower() == "yes")
                                        {
                                            strCardNumber = " ";
                                        }
                                        if (string.IsNullOrWhiteSpace(strPassword))
                                        {
                                            strPassword = " ";
                                        }


                                        // Example: "00451" has digits summing to 10 and is kept;
                                        // "0000" sums to 0 and becomes a space.
                                        if (!IsValidCardNumber(strCardNumber))
                                        {
                                            strCardNumber = " ";
                                        }


                                        // res counts active Employees (RecordStatus=1) already
                                        // linked to this device code. DuplicateName counts active
                                        // employees whose name is still the raw PIN, which is what
                                        // a row created below from a line without a Name token
                                        // looks like.
                                        string strQuery = "Select count(*) from Employees where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and RecordStatus=1";
                                        int res = eTimeMate_ExecuteScalerServiceint(strQuery);

                                        strQuery = "Select count(*) from Employees where EmployeeName='" + EscapeSqlText(strUserPIN) + "' and RecordStatus=1";
                                        int DuplicateName = eTimeMate_ExecuteScalerServiceint(strQuery);
                                        // With no Name token, the PIN doubles as the display name,
                                        // both for a new Employees row and in EmployeesBio.
                                        if (string.IsNullOrWhiteSpace(strSplitByTab1.Trim()))
                                        {
                                            strSplitByTab1 = strUserPIN;
                                        }
                                        string StringCode = "";

                                        string Removetext = "0";

                                        // BreakStringIntoStringandNumber fills StringCode and
                                        // Removetext from the PIN. Removetext falls back to "0"
                                        // when it comes back empty or the PIN is empty, so
                                        // NumericCode is never inserted blank.
                                        if (strUserPIN != "")
                                        {
                                            BreakStringIntoStringandNumber(strUserPIN, ref StringCode, ref Removetext);
                                            if (Removetext == "")
                                            {
                                                Removetext = "0";
                                            }


                                        }
                                        // Company and location come from the device that pushed
                                        // the file. The "None" designation, employment type, grade
                                        // and team ids fill those fields of a newly created
                                        // employee. These lookups run for every user line, even
                                        // when no insert follows. Convert.ToInt16 throws
                                        // OverflowException for a DeviceId above 32767, which ends
                                        // the file through the per-file catch.
                                        DeviceDAL objDeviceDAL = new DeviceDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                                        int CompanyId = objDeviceDAL.GetCompanyIdByDeviceId(Convert.ToInt16(DeviceId));

                                        int LocationId = objDeviceDAL.GetLocationIdByDeviceId(Convert.ToInt16(DeviceId));
                                        object DesignationId = objDeviceDAL.GetNoneDesignationId();
                                        object EmploymentTypeId = objDeviceDAL.GetNoneEmploymentTypeId();
                                        object GradeId = objDeviceDAL.GetNoneGradeId();
                                        object TeamId = objDeviceDAL.GetNoneTeamId();

                                        WriteLogFile("Process_EmployeeBio CompanyId - " + CompanyId.ToString());
                                        // A new employee is created only when no active employee
                                        // has this device code and the PIN contains neither "oplog
                                        // " nor ".jpg". The MasterSettings flag
                                        // IsNotCreateDefaultEmployee can suppress creation
                                        // entirely. The EmployeesBio row below is written either
                                        // way.
                                        if (res == 0 && strUserPIN.ToLower().Contains("oplog ") == false && strUserPIN.ToLower().Contains(".jpg") == false)
                                        {
                                            string strsqlmastersetting = ("Select IsNotCreateDefaultEmployee  from MasterSettings");
                                            Boolean NotCreateDefualt = eTimeMate_ExecuteScalerServiceBool(strsqlmastersetting);

                                            if (!NotCreateDefualt)
                                            {
                                                // Fixed values for a service-created employee:
                                                // DepartmentId and CategoryId 1, Status 'Working',
                                                // DOR 3000-01-01, DOC, DOJ and DOB 1900-01-01, and
                                                // shift type 'Single Shift in a Day'. RecordStatus
                                                // and EmployeeAddedFromService are both '1', and
                                                // EmployeeCode equals the device PIN.
                                                strQuery = "Insert into Employees(StringCode,NumericCode,Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,EmployeeAddedFromService,Location) " +
                                                   "Values('" + EscapeSqlText(StringCode) + "','" + EscapeSqlText(Removetext) + "','',1," + CompanyId.ToString() + ",1,'Working',''," + ToSqlDate("1900-01-01") + ",'','" + GradeId.ToString() + "','" + EscapeSqlText(strUserPIN) + "'," + ToSqlDate("3000-01-01") + "," + ToSqlDate("1900-01-01") + ",'Male','','','','" + EscapeSqlText(strSplitByTab1) + "','','" + DesignationId.ToString() + "'," + ToSqlDate("1900-01-01") + ",'" + TeamId.ToString() + "','" + EscapeSqlText(strUserPIN) + "','" + EmploymentTypeId.ToString() + "','',0,0,-1,'','','Single Shift in a Day','1','1','" + LocationId.ToString() + "')";

                                                eTimeMate_ExecuteNonQuery(strQuery);
                                            }

                                        }
                                        else
                                        {
                                            // When an employee already exists, the device-supplied
                                            // name is written back only if some active employee is
                                            // still named after the PIN.
                                            if (DuplicateName > 0)
                                            {
                                                string strqueryDuplicateName = "Update Employees set EmployeeName='" + EscapeSqlText(strSplitByTab1) + "' where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "'";
                                                eTimeMate_ExecuteNonQuery(strqueryDuplicateName);
                                            }
                                        }
                                        // Both updates match on EmployeeCodeInDevice alone, so
                                        // every Employees row with this device code gets the card
                                        // or QR code, whatever its RecordStatus.
                                        if (!string.IsNullOrWhiteSpace(strCardNumber))
                                        {
                                            string strQuerycardnumberadd = "Update Employees set BiometricCardNumber='" + EscapeSqlText(strCardNumber) + "' where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "'";
                                            eTimeMate_ExecuteNonQuery(strQuerycardnumberadd);
                                        }
                                        if (!string.IsNullOrWhiteSpace(QRCode))
                                        {
                                            string strQueryQRCodeadd = "Update Employees set BiometricQRCode='" + EscapeSqlText(QRCode) + "' where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "'";
                                            eTimeMate_ExecuteNonQuery(strQueryQRCodeadd);
                                        }

                                        // EmployeesBio is replaced on write: the existing row for
                                        // this PIN and device is deleted before the insert, so
                                        // repeated pushes of one user leave a single row. If the
                                        // insert then fails, the user has no EmployeesBio row for
                                        // this device until a later push succeeds.
                                        strQuery = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and DeviceId=" + DeviceId;
                                        eTimeMate_ExecuteNonQuery(strQuery);
                                        if (DatabaseType == "Oracle")
                                        {
                                            if (string.IsNullOrWhiteSpace(strPassword))
                                            {
                                                strPassword = " ";
                                            }
                                        }

                                        try
                                        {
                                            // Basic-info rows always get BioVersion '9', BioId '0'
                                            // and a single-space Bio. Dates go through ToSqlDate,
                                            // so one date string works on both database types.
                                            // Date text the database cannot convert makes the
                                            // insert fail and lands in the catch below.
                                            strQuery = "Insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioPassword,CardNumber,DeviceId,BioVersion,BioId,Bio,ValidFromDate,ValidToDate,IsUserBlock) " +
                                           "Values('" + EscapeSqlText(strUserPIN) + "','" + EscapeSqlText(strSplitByTab1) + "','" + EscapeSqlText(strUserPRI) + "','" + EscapeSqlText(strPassword) + "','" + EscapeSqlText(strCardNumber) + "','" + EscapeSqlText(DeviceId) + "','9','0',' '," + ToSqlDate(ValidFromDate) + "," + ToSqlDate(ValidToDate) + "," + IsUserBlock.ToString() + ")";



                                            eTimeMate_ExecuteNonQuery(strQuery);
                                        }
                                        catch (Exception ex)
                                        {
                                            // An insert error naming VALIDFROMDATE is taken to
                                            // mean the validity columns are missing, so they are
                                            // added for later records; this record is not retried.
                                            // Other insert errors are only logged, and processing
                                            // moves on to the next line.
                                            AddInfoLog("Inser Employeebio Error-" + ex.Message);
                                            if (ex.Message.ToUpper().Contains("VALIDFROMDATE"))
                                            {
                                                if (DatabaseType == "SQL Server")
                                                {
                                                    string strSQL = "ALTER TABLE EmployeesBio Add ValidFromDate DateTime,ValidToDate DateTime";
                                                    eTimeMate_ExecuteNonQuery(strSQL);
                                                }
                                                else
                                                {
                                                    string strOrSQL = "ALTER TABLE EMPLOYEESBIO ADD (VALIDFROMDATE DATE,VALIDTODATE DATE)";
                                                    eTimeMate_ExecuteNonQuery(strOrSQL);
                                                }
                                            }
                                        }
                                        // Forwarding for each user line needs group sync enabled,
                                        // the file-level realtime flag true (it may have been
                                        // overwritten above) and DeviceModel not "Smart2". The
                                        // Smart2 case is handled once per file after the line
                                        // loop.
                                        if (IsSyncBWDeviceGrpBy && IsRealTimeRecord && DeviceModel != "Smart2")
                                        {
                                            AutoSyncUsersByDeviceGroup_BasicInfo(Convert.ToInt16(DeviceId), strUserPIN, strSplitByTab1, strUserPRI, strPassword, strCardNumber, ValidFromDate, ValidToDate, IsUserBlock);
                                        }
                                    }
                                    else if (strLine.IndexOf("FACE PIN", 0) >= 0)
                                    {

                                        // FACE PIN lines are positional: token 0 is the PIN, 1
                                        // FID, 2 Size, 4 the template, 5 FACE ID and 6
                                        // FaceCordinate. Each optional token sits in its own empty
                                        // catch, so a short line keeps the defaults instead of
                                        // failing.
                                        string[] strAttribute = strLine.Split('\t');
                                        strUserPIN = "";
                                        string FID = "0";
                                        string BioVersion = "";
                                        string FingerValue = "";
                                        string FaceId = "";
                                        string FaceCordinate = "";
                                        string BioSize = "1648";

                                        // Unlike on USER PIN lines, the PIN here is not trimmed.
                                        strUserPIN = strAttribute[0].Replace("FACE PIN=", "");
                                        if (IsContainsSpecialCharacter(strUserPIN))
                                        {
                                            throw new Exception("Contains Special characters");
                                        }
                                        try
                                        {
                                            FID = strAttribute[1].Replace("FID=", "");
                                        }
                                        catch (Exception)
                                        {


                                        }
                                        try
                                        {
                                            // BioVersion is fixed at "9" for face records,
                                            // whatever the line carries.
                                            BioVersion = "9";
                                        }
                                        catch (Exception)
                                        {


                                        }
                                        try
                                        {
                                            BioSize = strAttribute[2].ToLower().Replace("size=", "");
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        try
                                        {
                                            FingerValue = strAttribute[4].Replace("TMP=", "").Replace("Tmp=", "");
                                        }
                                        catch (Exception)
                                        {
                                        }

                                        try
                                        {
                                            strAttribute[5].Replace("DeviceId=", "");
                                        }
                                        catch (Exception)
                                        {

                                        }
                                        try
                                        {
                                            FaceId = strAttribute[5].Replace("FACE ID=", "");
                                        }
                                        catch (Exception)
                                        {
                                        }


                                        try
                                        {
                                            FaceCordinate = strAttribute[6].Replace("FaceCordinate=", "");
                                        }
                                        catch (Exception)
                                        {
                                        }




                                        // The insertion time of an existing matching face row is
                                        // read before the delete, so the reinserted row keeps its
                                        // original time. A year-1900 result is treated as no row,
                                        // and the current time is used instead.
                                        string strQueryDate = "select  EntryInsertedOn from UsersFP where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and BioVersion='" + BioVersion + "' and FID=" + ToSqlNumber(FID) + " and DeviceId=" + DeviceId + " and BioType='Face'";
                                        DateTime EntryInsertedOn = eTimeMate_ExecuteScalerServiceDateTime(strQueryDate);

                                        if (EntryInsertedOn.Year == 1900)
                                        {
                                            EntryInsertedOn = System.DateTime.Now;
                                        }

                                        string strQuery = "";
                                        // With a face id, the delete removes this user's rows on
                                        // this device whose FaceId matches or is null, whatever
                                        // the FID. IsSingleDataFP widens that to every UsersFP row
                                        // for the PIN, across all devices and bio types. Without a
                                        // face id, only rows with the same version, FID and Face
                                        // type are replaced, on this device or, under
                                        // IsSingleDataFP, on all devices.
                                        if (!string.IsNullOrWhiteSpace(FaceId))
                                        {
                                            strQuery = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and  (FaceId='" + EscapeSqlText(FaceId) + "' or FaceId is null) and DeviceId=" + DeviceId;

                                            if (IsSingleDataFP)
                                            {
                                                strQuery = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "'";
                                            }


                                        }
                                        else
                                        {
                                            strQuery = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and BioVersion='" + BioVersion + "' and FID=" + ToSqlNumber(FID) + " and BioType='Face' and DeviceId = " + DeviceId;
                                            if (IsSingleDataFP)
                                            {
                                                strQuery = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and BioVersion='" + BioVersion + "' and FID=" + ToSqlNumber(FID) + " and BioType='Face'";
                                            }
                                        }

                                        eTimeMate_ExecuteNonQuery(strQuery);

                                        // Only the non-Oracle insert writes the Size column. The
                                        // Oracle form leaves it out and puts the timestamp between
                                        // '#' marks. Both format the time as yyyy-MM-dd HH:mm:ss.
                                        if (DatabaseType != "Oracle")
                                        {
                                            strQuery = "Insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint,DeviceId,BioType,Size,FaceId,EntryInsertedOn,FaceCordinate) values('" + EscapeSqlText(strUserPIN) + "','" + BioVersion + "','" + EscapeSqlText(FID) + "','" + EscapeSqlText(FingerValue) + "'," + DeviceId + ",'Face','" + EscapeSqlText(BioSize) + "','" + EscapeSqlText(FaceId) + "','" + EntryInsertedOn.ToString("yyyy-MM-dd HH:mm:ss") + "','" + EscapeSqlText(FaceCordinate) + "')";

                                        }
                                        else
                                        {
                                            strQuery = "Insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint,DeviceId,BioType,FaceId,EntryInsertedOn,FaceCordinate) values('" + EscapeSqlText(strUserPIN) + "','" + BioVersion + "','" + EscapeSqlText(FID) + "','" + EscapeSqlText(FingerValue) + "'," + DeviceId + ",'Face','" + EscapeSqlText(FaceId) + "',#" + EntryInsertedOn.ToString("yyyy-MM-dd HH:mm:ss") + "#,'" + EscapeSqlText(FaceCordinate) + "')";

                                        }
                                        eTimeMate_ExecuteNonQuery(strQuery);
                                        // Face records are forwarded to the group with BioType
                                        // "Face" and empty major and minor versions.
                                        if (IsSyncBWDeviceGrpBy && IsRealTimeRecord && DeviceModel != "Smart2")
                                        {
                                            AutoSyncUsersByDeviceGroup_Face(Convert.ToInt16(DeviceId), strUserPIN, BioVersion, FID, FingerValue, "Face", BioSize, FaceId, "", "");
                                        }


                                    }
                                    else if (strLine.IndexOf("BIODATA Pin", 0) >= 0)
                                    {
                                        // BIODATA lines are positional too: token 0 is the PIN, 2
                                        // Index (stored as FID), 5 Type, 6 MajorVer, 7 MinorVer
                                        // and 9 the template. Missing tokens keep the defaults set
                                        // here.
                                        string[] strAttribute = strLine.Split('\t');
                                        strUserPIN = "";
                                        string FID = "0";
                                        string BioVersion = "9";

                                        string FingerValue = "";
                                        string FaceId = "";
                                        string BioSize = "1648";

                                        string BioType = "Face";
                                        string MajorVer = "58";
                                        string MinorVer = "12";

                                        strUserPIN = strAttribute[0].Replace("BIODATA Pin=", "");
                                        if (IsContainsSpecialCharacter(strUserPIN))
                                        {
                                            throw new Exception("Contains Special characters");
                                        }
                                        try
                                        {
                                            FID = strAttribute[2].Replace("Index=", "");
                                        }
                                        catch (Exception)
                                        {


                                        }


                                        try
                                        {
                                            FingerValue = strAttribute[9].Replace("TMP=", "").Replace("Tmp=", "");
                                        }
                                        catch (Exception)
                                        {


                                        }



                                        try
                                        {
                                            // Type 8 makes the record a Palm template; any other
                                            // or missing type stays Face.
                                            if (strAttribute[5].Replace("Type=", "").Trim() == "8")
                                            {
                                                BioType = "Palm";
                                            }

                                        }
                                        catch (Exception)
                                        {
                                        }

                                        // Each BIODATA line stores its major and minor versions on
                                        // the Devices row. Any failure here, such as a line
                                        // without token 7 or missing columns, leads to the ALTER
                                        // attempt through eTimeMate_ExecuteNonQueryTryCatch.
                                        // Example: a line with token 6 but no token 7 keeps the
                                        // parsed MajorVer but the default MinorVer "12", and the
                                        // record is still written below.
                                        try
                                        {
                                            MajorVer = strAttribute[6].Replace("MajorVer=", "");
                                            MinorVer = strAttribute[7].Replace("MinorVer=", "");
                                            string strsqlupdate = "Update Devices set  MajorVer='" + EscapeSqlText(MajorVer) + "',MinorVer='" + EscapeSqlText(MinorVer) + "' where DeviceId=" + DeviceId;
                                            eTimeMate_ExecuteNonQuery(strsqlupdate);
                                        }
                                        catch (Exception)
                                        {
                                            string strsqlAlterTable = "alter table Devices Add MajorVer varchar(50),MinorVer varchar(50)";
                                            eTimeMate_ExecuteNonQueryTryCatch(strsqlAlterTable);
                                        }



                                        // Same timestamp-preserving step as for faces: a year-1900
                                        // result is replaced by the current time.
                                        string strQueryEntryInsertedOn = "select  EntryInsertedOn from UsersFP where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and BioVersion='" + BioVersion + "' and FID=" + ToSqlNumber(FID) + " and DeviceId=" + DeviceId + " and BioType='Palm'";
                                        DateTime EntryInsertedOn = eTimeMate_ExecuteScalerServiceDateTime(strQueryEntryInsertedOn);
                                        if (EntryInsertedOn.Year == 1900)
                                        {
                                            EntryInsertedOn = System.DateTime.Now;
                                        }


                                        // The delete matches the parsed BioType, so a Palm record
                                        // replaces only Palm rows and a Face record only Face rows
                                        // with the same version and index. IsSingleDataFP drops
                                        // the device filter.
                                        string strQuery = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and BioVersion='" + BioVersion + "' and FID=" + ToSqlNumber(FID) + " and DeviceId=" + DeviceId + " and BioType='" + BioType + "'";

                                        if (IsSingleDataFP)
                                        {
                                            strQuery = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and BioVersion='" + BioVersion + "' and FID=" + ToSqlNumber(FID) + "  and BioType='" + BioType + "'";
                                        }
                                        eTimeMate_ExecuteNonQuery(strQuery);
                                        // The non-Oracle insert writes Size as the default "1648",
                                        // since BIODATA lines never set it, and FaceId stays
                                        // empty.
                                        if (DatabaseType != "Oracle")
                                        {
                                            strQuery = "Insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint,DeviceId,BioType,Size,FaceId,EntryInsertedOn,MinorVer,MajorVer) values('" + EscapeSqlText(strUserPIN) + "','" + BioVersion + "','" + EscapeSqlText(FID) + "','" + EscapeSqlText(FingerValue) + "'," + DeviceId + ",'" + BioType + "','" + EscapeSqlText(BioSize) + "','" + EscapeSqlText(FaceId) + "','" + EntryInsertedOn.ToString("yyyy-MM-dd HH:mm:ss") + "','" + EscapeSqlText(MinorVer) + "','" + EscapeSqlText(MajorVer) + "')";

                                        }
                                        else
                                        {
                                            strQuery = "Insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint,DeviceId,BioType,FaceId,EntryInsertedOn,MinorVer,MajorVer) values('" + EscapeSqlText(strUserPIN) + "','" + BioVersion + "','" + EscapeSqlText(FID) + "','" + EscapeSqlText(FingerValue) + "'," + DeviceId + ",'" + BioType + "','" + EscapeSqlText(FaceId) + "',#" + EntryInsertedOn.ToString("yyyy-MM-dd HH:mm:ss") + "#,'" + EscapeSqlText(MinorVer) + "','" + EscapeSqlText(MajorVer) + "')";
                                        }

                                        eTimeMate_ExecuteNonQuery(strQuery);
                                        // Forwarding passes the parsed BioType and the major and
                                        // minor version strings from this line.
                                        if (IsSyncBWDeviceGrpBy && IsRealTimeRecord && DeviceModel != "Smart2")
                                        {
                                            AutoSyncUsersByDeviceGroup_Face(Convert.ToInt16(DeviceId), strUserPIN, BioVersion, FID, FingerValue, BioType, BioSize, FaceId, MajorVer, MinorVer);
                                        }
                                    }

                                    else if (strLine.IndexOf("FP PIN", 0) >= 0)
                                    {


                                        // FP PIN tokens are: 0 the PIN, 1 FID, 2 Size, 4 the
                                        // template and 5 FACE ID. Missing tokens keep the defaults
                                        // set here, and BioVersion is fixed at "9" as for faces.
                                        string[] strAttribute = strLine.Split('\t');
                                        strUserPIN = "";
                                        string FID = "0";
                                        string BioVersion = "";
                                        string FingerValue = "";
                                        string FaceId = "";
                                        string BioSize = "1540";
                                        strUserPIN = strAttribute[0].Replace("FP PIN=", "");
                                        if (IsContainsSpecialCharacter(strUserPIN))
                                        {
                                            throw new Exception("Contains Special characters");
                                        }
                                        try
                                        {
                                            FID = strAttribute[1].Replace("FID=", "");
                                        }
                                        catch (Exception)
                                        {


                                        }
                                        try
                                        {
                                            BioSize = strAttribute[2].ToLower().Replace("size=", "");

                                        }
                                        catch (Exception)
                                        {

                                        }


                                        try
                                        {
                                            BioVersion = "9";
                                        }
                                        catch (Exception)
                                        {


                                        }
                                        try
                                        {
                                            FingerValue = strAttribute[4].Replace("TMP=", "").Replace("Tmp=", "");
                                        }
                                        catch (Exception)
                                        {
                                        }

                                        try
                                        {
                                            strAttribute[5].Replace("DeviceId=", "");
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        try
                                        {
                                            FaceId = strAttribute[5].Replace("FACE ID=", "");
                                        }
                                        catch (Exception)
                                        {
                                        }




                                        // Timestamp preservation as for faces, looked up with
                                        // BioType 'FP'.
                                        string strQueryDate = "select  EntryInsertedOn from UsersFP where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and BioVersion='" + BioVersion + "' and FID=" + ToSqlNumber(FID) + " and DeviceId=" + DeviceId + " and BioType='FP'";
                                        DateTime EntryInsertedOn = eTimeMate_ExecuteScalerServiceDateTime(strQueryDate);
                                        if (EntryInsertedOn.Year == 1900)
                                        {
                                            EntryInsertedOn = System.DateTime.Now;
                                        }

                                        string strQuery = "";

                                        // The whole write sits in one try, so an error naming a
                                        // missing UsersFP column can add that column in the catch.
                                        // The record itself is not retried.
                                        try
                                        {


                                            // Rows with a null BioType are matched along with
                                            // 'FP', so untyped fingerprint rows with the same
                                            // version and FID are replaced too. IsSingleDataFP
                                            // drops the DeviceId filter, replacing the finger
                                            // across devices.
                                            strQuery = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and BioVersion='" + BioVersion + "' and FID=" + ToSqlNumber(FID) + " and DeviceId=" + DeviceId + " and (BioType='FP' or BioType is null )";

                                            if (IsSingleDataFP)
                                            {
                                                strQuery = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlText(strUserPIN) + "' and BioVersion='" + BioVersion + "' and FID=" + ToSqlNumber(FID) + " and (BioType='FP' or BioType is null )";
                                            }

                                            eTimeMate_ExecuteNonQuery(strQuery);


                                            if (DatabaseType != "Oracle")
                                            {
                                                strQuery = "Insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint,DeviceId,BioType,Size,FaceId,EntryInsertedOn) values('" + EscapeSqlText(strUserPIN) + "','" + BioVersion + "','" + EscapeSqlText(FID) + "','" + EscapeSqlText(FingerValue) + "'," + DeviceId + ",'FP','" + EscapeSqlText(BioSize) + "','" + EscapeSqlText(FaceId) + "','" + EntryInsertedOn.ToString("yyyy-MM-dd HH:mm:ss") + "')";

                                            }
                                            else
                                            {
                                                strQuery = "Insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint,DeviceId,BioType,FaceId,EntryInsertedOn) values('" + EscapeSqlText(strUserPIN) + "','" + BioVersion + "','" + EscapeSqlText(FID) + "','" + EscapeSqlText(FingerValue) + "'," + DeviceId + ",'FP','" + EscapeSqlText(FaceId) + "',#" + EntryInsertedOn.ToString("yyyy-MM-dd HH:mm:ss") + "#)";

                                            }
                                            eTimeMate_ExecuteNonQuery(strQuery);
                                            if (IsSyncBWDeviceGrpBy && IsRealTimeRecord && DeviceModel != "Smart2")
                                            {
                                                // strSplitByTab1 here is the name from the most
                                                // recent USER PIN line in this file, or empty if
                                                // none came before this fingerprint line.
                                                AutoSyncUsersByDeviceGroup_FingerPrint(Convert.ToInt16(DeviceId), strUserPIN, strSplitByTab1, FID, FingerValue);
                                            }

                                        }
                                        catch (Exception Ex)
                                        {
                                            // Each known column name found in the error message
                                            // (deviceid, biotype, minorver, majorver, faceid) has
                                            // its column added, with SQL Server or Oracle DDL. An
                                            // error naming none of them is rethrown to the
                                            // per-file catch, which copies the file to the error
                                            // folder.
                                            if (Ex.Message.ToLower().Contains("deviceid"))
                                            {

                                                if (DatabaseType == "SQL Server")
                                                {
                                                    string strsql = "Alter TABLE UsersFP Add DeviceId int NULL";
                                                    eTimeMate_ExecuteNonQuery(strsql);
                                                }
                                                else
                                                {
                                                    string strOrSQL = "ALTER TABLE USERSFP ADD (DEVICEID NUMBER(10,0) NULL)";
                                                    eTimeMate_ExecuteNonQuery(strOrSQL);
                                                }

                                            }
                                            if (Ex.Message.ToLower().Contains("biotype"))
                                            {
                                                if (DatabaseType == "SQL Server")
                                                {
                                                    string strsql = "Alter TABLE UsersFP Add BioType varchar(50) NULL";
                                                    eTimeMate_ExecuteNonQuery(strsql);
                                                }
                                                else
                                                {
                                                    string strOrSQL = "ALTER TABLE USERSFP ADD (BIOTYPE varchar2(50) NULL)";
                                                    eTimeMate_ExecuteNonQuery(strOrSQL);
                                                }

                                            }
                                            if (Ex.Message.ToLower().Contains("minorver"))
                                            {
                                                if (DatabaseType == "SQL Server")
                                                {
                                                    string strsql = "Alter TABLE UsersFP Add MinorVer varchar(50) NULL";
                                                    eTimeMate_ExecuteNonQuery(strsql);
                                                }
                                                else
                                                {
                                                    string strOrSQL = "ALTER TABLE USERSFP ADD (MinorVer varchar2(50) NULL)";
                                                    eTimeMate_ExecuteNonQuery(strOrSQL);
                                                }

                                            }
                                            if (Ex.Message.ToLower().Contains("majorver"))
                                            {
                                                if (DatabaseType == "SQL Server")
                                                {
                                                    string strsql = "Alter TABLE UsersFP Add MajorVer varchar(50) NULL";
                                                    eTimeMate_ExecuteNonQuery(strsql);
                                                }
                                                else
                                                {
                                                    string strOrSQL = "ALTER TABLE USERSFP ADD (MajorVer varchar2(50) NULL)";
                                                    eTimeMate_ExecuteNonQuery(strOrSQL);
                                                }

                                            }
                                            if (Ex.Message.ToLower().Contains("faceid"))
                                            {
                                                if (DatabaseType == "SQL Server")
                                                {
                                                    string strsql = "Alter TABLE UsersFP Add FaceId varchar(500) NULL";
                                                    eTimeMate_ExecuteNonQuery(strsql);
                                                }
                                                else
                                                {
                                                    string strOrSQL = "ALTER TABLE USERSFP ADD (FACEID varchar2(500) NULL)";
                                                    eTimeMate_ExecuteNonQuery(strOrSQL);
                                                }
                                            }
                                            else if (!Ex.Message.ToLower().Contains("deviceid") && !Ex.Message.ToLower().Contains("biotype") && !Ex.Message.ToLower().Contains("minorver") && !Ex.Message.ToLower().Contains("majorver"))
                                            {
                                                throw Ex;
                                            }

                                        }
                                    }



                                }
                            }



                            // After all lines, Smart2 group forwarding runs once per file, using
                            // the fields of the last USER PIN line parsed and the realtime flag as
                            // last recomputed.
                            if (IsSyncBWDeviceGrpBy && DeviceModel == "Smart2" && IsRealTimeRecord)
                            {
                                WriteLogFile("Started AutoSyncUsers Service Basic Info Smart2 EmployeeCodeInDevice-" + strUserPIN);

                                // A DeviceGroupId of 0 or less leaves dtDevices empty, so both
                                // loops below do nothing.
                                string strqueryDevice = "SELECT DeviceGroupId FROM Devices where DeviceId=" + DeviceId.ToString();
                                int DeviceGroupId = eTimeMate_ExecuteScalerServiceint(strqueryDevice);
                                DataTable dtDevices = new DataTable();
                                if (DeviceGroupId > 0)
                                {

                                    strqueryDevice = "SELECT * FROM Devices where DeviceGroupId=" + DeviceGroupId.ToString();
                                    dtDevices = eTimeMate_FillDataTable(strqueryDevice);
                                }
                                // Example: group rows with DeviceIds 3 (Smart2), 5 (another model)
                                // and 7 (Smart2) build "3,7,", which becomes "3,7" once the
                                // trailing comma is cut. The list includes the pushing device too
                                // when it is Smart2.
                                string NSeriesDeviceIds = "";
                                foreach (DataRow dr in dtDevices.Rows)
                                {
                                    string DvcId = dr["DeviceId"] == DBNull.Value ? "0" : Convert.ToString(dr["DeviceId"]);
                                    string GroupDeviceModel = dr["DeviceModel"] == DBNull.Value ? "" : Convert.ToString(dr["DeviceModel"]);
                                    if (GroupDeviceModel == "Smart2")
                                    {
                                        NSeriesDeviceIds = NSeriesDeviceIds + DvcId + ",";
                                    }


                                }
                                if (!string.IsNullOrWhiteSpace(NSeriesDeviceIds))
                                {
                                    if (NSeriesDeviceIds.EndsWith(","))
                                    {
                                        NSeriesDeviceIds = NSeriesDeviceIds.Remove(NSeriesDeviceIds.LastIndexOf(","));
                                    }
                                }
                                WriteLogFile("Started AutoSyncUsers Service Basic Info NSeriesDeviceIds-" + NSeriesDeviceIds);

                                // Every other device in the group receives the user. Smart2
                                // devices with an empty DeviceSeries go through the first upload
                                // call and those with series "V536" through the second; any other
                                // model or series is skipped. The pushing device is left out by
                                // comparing its id string with DeviceId.
                                foreach (DataRow dr in dtDevices.Rows)
                                {
                                    string DvcId = dr["DeviceId"] == DBNull.Value ? "0" : Convert.ToString(dr["DeviceId"]);
                                    if (DeviceId != DvcId)
                                    {
                                        string SerialNumber = dr["SerialNumber"] == DBNull.Value ? "0" : Convert.ToString(dr["SerialNumber"]);
                                        string GroupDeviceModel = dr["DeviceModel"] == DBNull.Value ? "" : Convert.ToString(dr["DeviceModel"]);
                                        string DeviceSeries = dr["DeviceSeries"] == DBNull.Value ? "" : Convert.ToString(dr["DeviceSeries"]);
                                        WriteLogFile("Started AutoSyncUsers Service Basic Info IndiSerialNumber-" + SerialNumber);
                                        if (GroupDeviceModel == "Smart2" && DeviceSeries=="")
                                        {
                                            UploadUsersToDeviceHysoon(false, strUserPIN, strSplitByTab1, SerialNumber, strCardNumber, strPassword, strUserPRI, NSeriesDeviceIds);
                                           
                                        }
                                        else if (GroupDeviceModel == "Smart2" && DeviceSeries == "V536")
                                        {
                                            UploadUsersInBiometricNV536Series(strUserPIN, strSplitByTab1, SerialNumber, strCardNumber, strPassword, strUserPRI, NSeriesDeviceIds);
                                           
                                        }


                                    }
                                }

                            }

                        }
                        catch (Exception ex1)
                        {
                            // Every failure is logged with its stack trace. A message containing
                            // "ConnectionOpen (Connect()" skips to the next file without deleting
                            // this one, so it stays in the folder for the next call. A "Could not
                            // find file" error is not copied. All other failures copy the file to
                            // the error folder before the delete below.
                            log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(timer1_Elapsed)--->" + ex1.Message + Environment.NewLine + ex1.StackTrace);
                            if (ex1.Message.Contains("ConnectionOpen (Connect()"))
                            {
                                continue;
                            }
                            if (!ex1.Message.Contains("Could not find file"))
                            {
                                Directory.CreateDirectory(ErrorFileDirectory);
                                finf.CopyTo(Path.Combine(ErrorFileDirectory, finf.Name), true);
                            }
                        }

                        // Reached after success and after most failures, so the file leaves the
                        // inbox either way. For a failed file, the error-folder copy is the only
                        // record left.
                        finf.Delete();
                        AddInfoLog("File Deleted");
                    }
                    // A full collection, waiting for finalizers, is forced once after all files
                    // rather than once per file.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                }




            }




            catch (Exception ex)
            {
                // Errors outside the per-file loop, such as a missing folder or failing schema
                // DDL, end this call with only a log entry.
                log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(timer1_Elapsed)--->" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

        }
        #endregion

        #region Other Methods

        /// <summary>
        /// Checks that the trimmed string parses as a 64-bit integer and returns the trimmed text,
        /// not the parsed number, so leading zeros survive: " 007 " gives "007". Null, empty or
        /// text like "12a" throws FormatException. Used for DeviceId and FID before they are
        /// spliced unquoted into SQL.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            long number;
            if (value == null || !long.TryParse(value.Trim(), out number))
            {
                throw new FormatException("Invalid numeric value: " + value);
            }
            return value.Trim();
        }

        /// <summary>
        /// Builds a date literal for the active database. SQL Server gets the quoted text, for
        /// example '2030-01-01'; every other DatabaseType gets To_Date('2030-01-01', 'YYYY-MM-DD').
        /// The text is not parsed here, so a malformed date only fails when the database evaluates
        /// it.
        /// </summary>
        private string ToSqlDate(string value)
        {
            string literal = "'" + EscapeSqlText(value) + "'";
            return DatabaseType == "SQL Server" ? literal : "To_Date(" + literal + ", 'YYYY-MM-DD')";
        }


        /// <summary>
        /// Treats a card number as valid when its digits sum to more than zero; non-digit
        /// characters are skipped by the empty catch. For example, "A0B3" sums to 3 and is valid,
        /// while "0000" and the single-space placeholder sum to 0 and are not. A null argument
        /// throws NullReferenceException at ToCharArray.
        /// </summary>
        public static bool IsValidCardNumber(string strCardNumber)
        {
            char[] strArr = strCardNumber.ToCharArray();
            int TotalInt = 0;
            foreach (char c in strArr)
            {

                int CurrentInt = 0;
                try
                {
                    // Convert.ToInt16 on a one-character string succeeds only for the ASCII digits
                    // 0 to 9. Letters, spaces and punctuation throw and are ignored.
                    CurrentInt = Convert.ToInt16(c.ToString());
                    TotalInt += CurrentInt;
                }
                catch (Exception)
                {
                }




            }
            // A card made only of zeros is therefore treated the same as no card.
            if (TotalInt > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
};
