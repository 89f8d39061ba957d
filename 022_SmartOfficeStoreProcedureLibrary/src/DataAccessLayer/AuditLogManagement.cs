/*
 * Writes rows to the AuditLogDetails table for add, edit and delete operations by building INSERT
 * statements as text and running them through the inherited SmartOfficePayroll_ExecuteNonQuery
 * between OpenConnection and CloseConnection. The object-based methods use reflection to turn an
 * entity into "Name-…Value -…" text: either every property, or, when an older copy is given, only
 * the properties whose trimmed and normalised values differ. Employee code and name come from
 * EmployeeManagement, built from the same tenant context and session user this class holds. Inside
 * an ASP.NET host the session user's login name is recorded; outside one the row says 'Admin'.
 * GetIP supplies the machine's "address:hostname" text for every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Web;
using System.Data.OleDb;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Inherits the connection handling, DatabaseType and SmartOfficePayroll_ExecuteNonQuery from
    /// DatabaseGlobal, whose constructor also receives the tenant context.
    /// </summary>
    public class AuditLogManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so each method can build an EmployeeManagement on the same tenant as this instance.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user whose LoginName fills ModifiedBy in the web-hosted paths; it is also handed
        /// on to EmployeeManagement.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;

        public AuditLogManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant) { _tenantDbContext = tenant; objSessionSystemUser = objSystemUser; }

        /// <summary>
        /// Makes text fit inside a single-quoted SQL literal by doubling each apostrophe, so
        /// "O'Neil" becomes "O''Neil"; null becomes an empty string.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Logs an add or edit of an object. With OlderType null it records every property;
        /// otherwise it records only the properties that changed. EmployeeId, when non-zero,
        /// replaces the EmpName and EmpCode arguments.
        /// </summary>
        public void AddAuditLogEntry(object Type, object OlderType, string EmpName = "", string EmpCode = "", string Command = "", int EmployeeId = 0)
        {

            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            Employee objEmp = new Employee();
            // A non-zero id overrides any name and code passed by the caller with the values
            // loaded from the employee record.
            if (EmployeeId != 0)
            {
                objEmp = objEmployeeManagement.GetEmployeeDetails(EmployeeId, "");
                EmpCode = objEmp.EmployeeCode;
                EmpName = objEmp.EmployeeName;
            }
            // A non-null AppDomainAppId means the code runs inside an ASP.NET application; the
            // else branch covers any other host.
            if (HttpRuntime.AppDomainAppId != null)
            {
                // Inside a web app but with no current request, for example on a background
                // thread, nothing is logged.
                if (HttpContext.Current == null) return;
                string ip;

                ip = GetIP();
                if (ip == null) ip = "";
                string strRows = "";
                // No older copy means a plain add, so all public properties are written, one per
                // line, including any whose value is null.
                if (OlderType == null)
                {
                    PropertyInfo[] myPropertyInfo = Type.GetType().GetProperties();
                    foreach (PropertyInfo propt in myPropertyInfo)
                    {
                        strRows = strRows + "Name-" + propt.Name + "&& Value -" + propt.GetValue(Type, null)?.ToString() + "\n";
                    }
                }
                else
                {
                    PropertyInfo[] myPropertyInfo = Type.GetType().GetProperties();
                    PropertyInfo[] myPropertyOldInfo = OlderType.GetType().GetProperties();

                    // Each property of the new object is paired with each property of the old one,
                    // and the two are compared only when the names match exactly.
                    foreach (PropertyInfo propt in myPropertyInfo)
                    {
                        foreach (PropertyInfo propt1 in myPropertyOldInfo)
                        {
                            // Matches only a property named exactly "EmployeeId", ignoring case.
                            // The check sits inside the inner loop, so the lookup repeats once for
                            // each property of the old object and overwrites EmpCode and EmpName
                            // each time.
                            if (propt.Name.ToLower() == ("employeeid"))
                            {
                                string EmpId = propt.GetValue(Type, null).ToString().Trim();
                                //Get Employee code employee Name

                                string empDetail = "";
                                // An explicit EmployeeId argument wins over the id read from the
                                // object.
                                if (EmployeeId > 0)
                                    empDetail = objEmployeeManagement.GetEmployeeCodeEmployeeName(EmployeeId.ToString());
                                else
                                    empDetail = objEmployeeManagement.GetEmployeeCodeEmployeeName(EmpId);
                                // The lookup result is split on '$', with the code first and the
                                // name second, so it must contain at least one '$' or the index 1
                                // read throws.
                                EmpCode = empDetail.Split('$')[0];
                                EmpName = empDetail.Split('$')[1];
                            }
                            // Any property whose lower-cased name contains "id" is left out of the
                            // comparison. That includes id fields and also names such as
                            // "PaidAmount", because "paidamount" contains "id".
                            if (propt.Name == propt1.Name && !propt.Name.ToLower().Contains("id"))
                            {
                                string NewValue = "";
                                string OldValue = "";

                                // Values are trimmed before they are compared, so differences only
                                // in leading or trailing spaces are not recorded.
                                if (propt.GetValue(Type, null) != null) NewValue = propt.GetValue(Type, null).ToString().Trim();
                                if (propt1.GetValue(OlderType, null) != null) OldValue = propt1.GetValue(OlderType, null).ToString().Trim();
                                // Dates are compared by day only, so a change in time of day alone
                                // produces no row.
                                if (propt.PropertyType == typeof(System.DateTime))
                                {
                                    if (propt.GetValue(Type, null) != null) NewValue = Convert.ToDateTime(propt.GetValue(Type, null)).ToString("yyyy-MM-dd").Trim();
                                    if (propt1.GetValue(OlderType, null) != null) OldValue = Convert.ToDateTime(propt1.GetValue(OlderType, null)).ToString("yyyy-MM-dd").Trim();
                                }
                                // Trailing ".00" is stripped so that, for example, a decimal
                                // 2500.00 is written as "2500". The same replace runs on both
                                // sides, so the comparison stays consistent.
                                if (propt.PropertyType == typeof(System.Decimal))
                                {
                                    if (propt.GetValue(Type, null) != null) NewValue = Convert.ToDecimal(propt.GetValue(Type, null)).ToString().Trim().Replace(".00", "");
                                    if (propt1.GetValue(OlderType, null) != null) OldValue = Convert.ToDecimal(propt1.GetValue(OlderType, null)).ToString().Trim().Replace(".00", "");
                                }
                                if (propt.PropertyType == typeof(System.Double))
                                {
                                    if (propt.GetValue(Type, null) != null) NewValue = Convert.ToDouble(propt.GetValue(Type, null)).ToString().Trim().Replace(".00", "");
                                    if (propt1.GetValue(OlderType, null) != null) OldValue = Convert.ToDouble(propt1.GetValue(OlderType, null)).ToString().Trim().Replace(".00", "");
                                }
                                // An old date of "0001-01-01", which is how an unset DateTime
                                // formats, is treated as no previous value, so setting a date for
                                // the first time is not recorded as a change.
                                if (NewValue != OldValue && OldValue != "0001-01-01")
                                    strRows = strRows + "Name-" + propt.Name + "&& Value -" + NewValue + "\n";
                            }
                        }

                    }

                }
                // If nothing changed, or the object has no properties, no row is inserted.
                if (string.IsNullOrWhiteSpace(strRows)) return;
                // For an MS Access database the text is cut to its first 194 characters. This
                // happens before SqlValue doubles the apostrophes, so the stored literal can still
                // be longer.
                if (DatabaseType == "MS Access" && strRows.Length > 195)
                    strRows = strRows.Remove(194);
                try
                {
                    OpenConnection();
                    // All other databases get a 3800-character cap here, applied only in this
                    // web-hosted path.
                    if (strRows.Length > 3800) strRows = strRows.Remove(3800);
                    // The entity name is the runtime type name of the object. Command has its
                    // apostrophes removed rather than doubled, so "O'Brien" is stored as "OBrien".
                    // EventDate is local server time as text.
                    string strQuery = "INSERT INTO AuditLogDetails (Entity, EntityValues, EventDate, ModifiedBy, ModifiedFromSystemIP,OperationName,EmpName,EmpCode,Command) Values ('" + Type.GetType().Name + "', '" + SqlValue(strRows) + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + SqlValue(objSessionSystemUser == null ? "" : objSessionSystemUser.LoginName) + "', '" + SqlValue(ip) + "','AddEdit','" + SqlValue(EmpName) + "','" + SqlValue(EmpCode) + "','" + Command.Replace("'", "") + "')";
                    SmartOfficePayroll_ExecuteNonQuery(strQuery);

                }
                finally
                {
                    // Runs whether or not the insert throws. Any exception from this insert still
                    // reaches the caller, unlike in the non-web branch.
                    CloseConnection();
                }
            }
            else
            {
                // Outside a web host, OlderType is ignored and every property is written,
                // separated by tabs instead of newlines.
                string ip = GetIP();
                if (ip == null) ip = "";
                string strRows = "";
                PropertyInfo[] myPropertyInfo1 = Type.GetType().GetProperties();
                foreach (PropertyInfo propt in myPropertyInfo1)
                {
                    strRows = strRows + "Name-" + propt.Name + " Value -" + propt.GetValue(Type, null)?.ToString() + "\t";
                }
                if (DatabaseType == "MS Access" && strRows.Length > 195)
                    strRows = strRows.Remove(194);
                try
                {
                    // Any exception from opening the connection or running the insert is caught
                    // and dropped here, so the caller is not told when a row fails to save.
                    try
                    {
                        OpenConnection();
                        // ModifiedBy is the fixed text 'Admin' because no session user is read in
                        // this path.
                        string strQuery = "INSERT INTO AuditLogDetails (Entity, EntityValues, EventDate, ModifiedBy, ModifiedFromSystemIP,OperationName,EmpName,EmpCode,Command) Values ('" + Type.GetType().Name + "', '" + SqlValue(strRows) + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 'Admin', '" + SqlValue(ip) + "','AddEdit','" + SqlValue(EmpName) + "','" + SqlValue(EmpCode) + "' , '" + Command.Replace("'", "") + "')";
                        SmartOfficePayroll_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception Ex)
                    {
                    }

                }
                finally
                {
                    CloseConnection();
                }

            }
        }


        /// <summary>
        /// Logs free-form text against an employee. A zero id writes nothing, and so does a null
        /// one, since Convert.ToInt32 of a null object gives 0.
        /// </summary>
        public void AddAuditLogEntryWithEmployee(object EmployeeId, string EntityValues, string AccountName = "")
        {
            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            if (Convert.ToInt32(EmployeeId) != 0)
            {
                // AccountName is passed to both the lookup and the execute call, which lets the
                // caller direct them to a specific account; an empty value is the default.
                string empDetail = objEmployeeManagement.GetEmployeeCodeEmployeeName(EmployeeId, AccountName);
                string EmpCode = empDetail.Split('$')[0];
                string EmpName = empDetail.Split('$')[1];

                string ip = GetIP();
                if (ip == null) ip = "";
                try
                {
                    try
                    {
                        OpenConnection();

                        // Entity and Command are stored as empty strings, and ModifiedBy is always
                        // 'Admin' in this method, whether or not it runs in a web host.
                        string strQuery = "INSERT INTO AuditLogDetails (Entity, EntityValues, EventDate, ModifiedBy, ModifiedFromSystemIP,OperationName,EmpName,EmpCode,Command) Values ('', '" + SqlValue(EntityValues) + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 'Admin', '" + SqlValue(ip) + "','AddEdit','" + SqlValue(EmpName) + "','" + SqlValue(EmpCode) + "' , '')";
                        SmartOfficePayroll_ExecuteNonQuery(strQuery, AccountName);

                    }
                    catch (Exception Ex)
                    {
                    }
                }
                finally
                {
                    CloseConnection();
                }
            }
        }


        /// <summary>
        /// Same flow as AddAuditLogEntry, but OperationName is 'Delete'. Its rules differ in three
        /// places: any property whose name contains "employeeid" triggers the lookup, the object's
        /// id is always used for that lookup, and the session user is read without a null check.
        /// </summary>
        public void DeleteLogAuditLogEntry(object Type, object OlderType, string EmpName = "", string EmpCode = "", string Command = "", int EmployeeId = 0)
        {
            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            Employee objEmp = new Employee();
            if (EmployeeId != 0)
            {
                objEmp = objEmployeeManagement.GetEmployeeDetails(EmployeeId, "");
                EmpCode = objEmp.EmployeeCode;
                EmpName = objEmp.EmployeeName;
            }
            if (HttpRuntime.AppDomainAppId != null)
            {
                if (HttpContext.Current == null) return;
                string ip = GetIP();
                if (ip == null) ip = "";
                string strRows = "";
                if (OlderType == null)
                {
                    PropertyInfo[] myPropertyInfo = Type.GetType().GetProperties();
                    foreach (PropertyInfo propt in myPropertyInfo)
                    {
                        strRows = strRows + "Name-" + propt.Name + "&& Value -" + propt.GetValue(Type, null)?.ToString() + "\n";
                    }
                }
                else
                {
                    PropertyInfo[] myPropertyInfo = Type.GetType().GetProperties();
                    PropertyInfo[] myPropertyOldInfo = OlderType.GetType().GetProperties();

                    foreach (PropertyInfo propt in myPropertyInfo)
                    {
                        foreach (PropertyInfo propt1 in myPropertyOldInfo)
                        {
                            // Contains, not equality, so a name such as "ManagerEmployeeId" also
                            // triggers the lookup; the last matching property visited decides
                            // EmpCode and EmpName.
                            if (propt.Name.ToLower().Contains("employeeid"))
                            {
                                string EmpId = propt.GetValue(Type, null).ToString().Trim();
                                //Get Employee code employee Name

                                string empDetail = objEmployeeManagement.GetEmployeeCodeEmployeeName(EmpId);
                                EmpCode = empDetail.Split('$')[0];
                                EmpName = empDetail.Split('$')[1];
                            }
                            if (propt.Name == propt1.Name && !propt.Name.ToLower().Contains("id"))
                            {
                                string NewValue = "";
                                string OldValue = "";
                                if (propt.GetValue(Type, null) != null) NewValue = propt.GetValue(Type, null).ToString().Trim();
                                if (propt1.GetValue(OlderType, null) != null) OldValue = propt1.GetValue(OlderType, null).ToString().Trim();
                                if (propt.PropertyType == typeof(System.DateTime))
                                {
                                    if (propt.GetValue(Type, null) != null) NewValue = Convert.ToDateTime(propt.GetValue(Type, null)).ToString("yyyy-MM-dd").Trim();
                                    if (propt1.GetValue(OlderType, null) != null) OldValue = Convert.ToDateTime(propt1.GetValue(OlderType, null)).ToString("yyyy-MM-dd").Trim();
                                }
                                if (propt.PropertyType == typeof(System.Decimal))
                                {
                                    if (propt.GetValue(Type, null) != null) NewValue = Convert.ToDecimal(propt.GetValue(Type, null)).ToString().Trim().Replace(".00", "");
                                    if (propt1.GetValue(OlderType, null) != null) OldValue = Convert.ToDecimal(propt1.GetValue(OlderType, null)).ToString().Trim().Replace(".00", "");
                                }
                                if (propt.PropertyType == typeof(System.Double))
                                {
                                    if (propt.GetValue(Type, null) != null) NewValue = Convert.ToDouble(propt.GetValue(Type, null)).ToString().Trim().Replace(".00", "");
                                    if (propt1.GetValue(OlderType, null) != null) OldValue = Convert.ToDouble(propt1.GetValue(OlderType, null)).ToString().Trim().Replace(".00", "");
                                }
                                if (NewValue != OldValue && OldValue != "0001-01-01")
                                    strRows = strRows + "Name-" + propt.Name + "&& Value -" + NewValue + "\n";
                            }
                        }

                    }

                }
                // Stops before any database work when no changed or listed property produced text.
                if (string.IsNullOrWhiteSpace(strRows)) return;
                if (DatabaseType == "MS Access" && strRows.Length > 195)
                    strRows = strRows.Remove(194);
                try
                {
                    OpenConnection();
                    if (strRows.Length > 3800) strRows = strRows.Remove(3800);
                    // LoginName is read from objSessionSystemUser directly, so this path needs a
                    // session user to be present.
                    string strQuery = "INSERT INTO AuditLogDetails (Entity, EntityValues, EventDate, ModifiedBy, ModifiedFromSystemIP,OperationName,EmpName,EmpCode,Command) Values ('" + Type.GetType().Name + "', '" + SqlValue(strRows) + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + SqlValue(objSessionSystemUser.LoginName) + "', '" + SqlValue(ip) + "','Delete','" + SqlValue(EmpName) + "','" + SqlValue(EmpCode) + "','" + Command.Replace("'", "") + "')";
                    SmartOfficePayroll_ExecuteNonQuery(strQuery);

                }
                finally
                {
                    CloseConnection();
                }
            }
            else
            {
                // Non-web delete path: it records every property with tabs, uses 'Admin' as the
                // user and drops any exception raised by the insert.
                string ip = GetIP();
                if (ip == null) ip = "";
                string strRows = "";
                PropertyInfo[] myPropertyInfo1 = Type.GetType().GetProperties();
                foreach (PropertyInfo propt in myPropertyInfo1)
                {
                    strRows = strRows + "Name-" + propt.Name + " Value -" + propt.GetValue(Type, null)?.ToString() + "\t";
                }
                if (DatabaseType == "MS Access" && strRows.Length > 195)
                    strRows = strRows.Remove(194);
                try
                {
                    try
                    {
                        OpenConnection();
                        string strQuery = "INSERT INTO AuditLogDetails (Entity, EntityValues, EventDate, ModifiedBy, ModifiedFromSystemIP,OperationName,EmpName,EmpCode,Command) Values ('" + Type.GetType().Name + "', '" + SqlValue(strRows) + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 'Admin', '" + SqlValue(ip) + "','Delete','" + SqlValue(EmpName) + "','" + SqlValue(EmpCode) + "' , '" + Command.Replace("'", "") + "')";
                        SmartOfficePayroll_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception Ex)
                    {
                    }

                }
                finally
                {
                    CloseConnection();
                }

            }
        }



        /// <summary>
        /// Deletion log for a caller that already has the entity name and values as text, so no
        /// reflection or comparison takes place. The whole body is wrapped in a catch that drops
        /// every exception, including a failed employee lookup.
        /// </summary>
        public void DeleteLogAuditLogEntry(string Entity, string EntityValues, string EmpName = "", string EmpCode = "", string Command = "", int EmployeeId = 0)
        {
            try
            {
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                Employee objEmp = new Employee();
                if (EmployeeId != 0)
                {
                    objEmp = objEmployeeManagement.GetEmployeeDetails(EmployeeId, "");
                    EmpCode = objEmp.EmployeeCode;
                    EmpName = objEmp.EmployeeName;
                }
                // The MS Access limit is applied before the host check, so both branches store at
                // most 194 characters of the given text. This overload has no 3800-character cap.
                if (DatabaseType == "MS Access" && EntityValues.Length > 195)
                    EntityValues = EntityValues.Remove(194);
                if (HttpRuntime.AppDomainAppId != null)
                {
                    // Inside a web app with no current request, the method returns without
                    // logging.
                    if (HttpContext.Current == null) return;
                    string ip = GetIP();
                    if (ip == null) ip = "";
                    try
                    {
                        OpenConnection();
                        // Both Entity and EntityValues are escaped with SqlValue, and
                        // OperationName is 'Delete'.
                        string strQuery = "INSERT INTO AuditLogDetails (Entity, EntityValues, EventDate, ModifiedBy, ModifiedFromSystemIP,OperationName,EmpName,EmpCode,Command) Values ('" + SqlValue(Entity) + "', '" + SqlValue(EntityValues) + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + SqlValue(objSessionSystemUser.LoginName) + "', '" + SqlValue(ip) + "','Delete','" + SqlValue(EmpName) + "','" + SqlValue(EmpCode) + "' , '" + Command.Replace("'", "") + "')";
                        SmartOfficePayroll_ExecuteNonQuery( strQuery);
                    }
                    finally
                    {
                        CloseConnection();
                    }
                }
                else
                {
                    string ip = GetIP();
                    if (ip == null) ip = "";
                    try
                    {
                        OpenConnection();
                        // Same insert as the web branch except that ModifiedBy is 'Admin'.
                        string strQuery = "INSERT INTO AuditLogDetails (Entity, EntityValues, EventDate, ModifiedBy, ModifiedFromSystemIP,OperationName,EmpName,EmpCode,Command) Values ('" + SqlValue(Entity) + "', '" + SqlValue(EntityValues) + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 'Admin', '" + SqlValue(ip) + "','Delete' ,'" + SqlValue(EmpName) + "','" + SqlValue(EmpCode) + "' , '" + Command.Replace("'", "") + "')";
                        SmartOfficePayroll_ExecuteNonQuery( strQuery);

                    }
                    finally
                    {
                        CloseConnection();
                    }

                }
            }
            catch (Exception Ex)
            {
            }
        }




        /// <summary>
        /// Opens a connection, prepares a stored-procedure command on objOleDbConnection, disposes
        /// it and closes the connection. The IP and the parameters are not used in what runs.
        /// </summary>
        public void AddAuditLogStaticEntry(string Name, string Ids, string MonthYear)
        {


            string ip = GetIP();
            try
            {

                OpenConnection();
                using (OleDbCommand objCmd = new OleDbCommand("usp_AuditLogInsert", objOleDbConnection))
                {
                    objCmd.CommandType = CommandType.StoredProcedure;
                }
            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// Returns "address:hostname" for this machine, or an empty string if any step throws.
        /// </summary>
        public string GetIP()
        {
            try
            {
                string myIP = "";
                string myHost = "";
                // Connect on a UDP socket sends no packet. It only makes the OS choose a route and
                // a local address, which LocalEndPoint then exposes, so the result is the address
                // of the outgoing interface. With no usable route, Connect throws and the method
                // returns "".
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
                {
                    socket.Connect("8.8.8.8", 65530);
                    IPEndPoint endPoint = socket.LocalEndPoint as IPEndPoint;
                    myIP = endPoint.Address.ToString();
                    myHost = Dns.GetHostName();
                }

                return myIP + ":" + myHost;
            }
            catch (Exception Ex)
            {
                // Callers still check for null, but this method returns "" on failure, never null.
                return "";
            }
        }

    }

}
