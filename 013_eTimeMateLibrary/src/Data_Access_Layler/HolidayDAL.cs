/*
 * Stores, imports, deletes and reads holiday rows and their holiday groups by building SQL text
 * and running it through the base class's execute helpers, logging each change with a LoggingDAL
 * that shares the tenant and user. Adding, importing and deleting each first call
 * UpdateAttendanceEntryForMasterChanges on a new AttendanceLogDAL before they touch the holiday
 * tables. A holiday arrives as a Hashtable keyed by column name. Its HolidayGroupCode is resolved
 * to an id, and an unknown code creates the group. The code is then swapped for HolidayGroupId
 * before the insert or update text is generated. Deletes only mark rows inactive, while imports
 * physically replace any matching row.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Each public method builds its own helper DAL objects from the stored tenant context and
    /// user, so one instance can serve several calls.
    /// </summary>
    public class HolidayDAL : DatabaseGlobal
    {
        LoggingDAL objLoggingManagement;
        private  readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Both arguments are optional; the tenant goes to the base class and to the logger, and
        /// both are kept for the AttendanceLogDAL and CompanyDAL instances built later.
        /// </summary>
        public HolidayDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        /// <summary>
        /// Returns a message for the user: the validateHoliday text when it is not empty, otherwise
        /// a success text after an update (HolidayId above zero) or an insert. FilterExpression is
        /// passed only to the update command builder, so it alone selects the row to update.
        /// </summary>
        public string AddorEditHoliday(System.Collections.Hashtable objHashtable, string FilterExpression) 
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();
            string myexpression;
            myexpression = "";
            myexpression = validateHoliday(objHashtable);
            string strQuery;
            strQuery = "";
            // Stays 0 when no group code is supplied, and in that case no HolidayGroupId key is
            // added to the row here.
            object HolidayGroupId = 0;
            if (objHashtable["HolidayGroupCode"] != null && objHashtable["HolidayGroupCode"].ToString() != "")
            {
                string SQLString = "Select HolidayGroupId from HolidayGroups where HolidayGroupCode='" + objHashtable["HolidayGroupCode"]?.ToString().Replace("'", "''") + "'";
                HolidayGroupId = eTime_ExecuteScalar(SQLString);
                // A lookup that finds no group is treated as id 0, which leads to creating the
                // group below.
                if (HolidayGroupId == null)
                {
                    HolidayGroupId = 0;
                }
                // Ids are converted to Int16 here, so a stored id above 32767 raises
                // OverflowException.
                if (Convert.ToInt16(HolidayGroupId) == 0)
                {
                    string SQLString1 = "Insert into HolidayGroups(HolidayGroupCode,Description,HolidayGroupName) Values('" +
                        objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "','','" +
                        objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "')";
                    eTime_ExecuteNonQuery(SQLString1);
                    objLoggingManagement.InserLog("Added New Record in HolidayGroups -" + objHashtable["HolidayGroupCode"].ToString(), "0", "0");
                    // Re-runs the same select so the id assigned to the new group row can be read
                    // back.
                    HolidayGroupId = Convert.ToInt16(eTime_ExecuteScalar(SQLString));//for getting HolidayGroupId

                }
                objHashtable.Remove("HolidayGroupCode");//for removing HolidayGroupCode as no column exist in Holidays table
                // Hashtable.Add throws ArgumentException if the caller already put a
                // HolidayGroupId key in the table.
                objHashtable.Add("HolidayGroupId", HolidayGroupId);//adding for inserting
            }
            if (myexpression == "")
            {
                // A missing HolidayId converts to 0 and takes the insert branch; for example, 12
                // updates and 0 inserts.
                if (Convert.ToInt16(objHashtable["HolidayId"]) > 0)
                {
                    // The id key is removed so it appears neither among the updated columns nor
                    // among the inserted ones.
                    objHashtable.Remove("HolidayId");
                    strQuery = generateUpdateCommand("Holidays", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strQuery);
                    // HolidayDate must still be in the table after the command is built, because
                    // the log text reads it.
                    objLoggingManagement.InserLog("Updated   Holidays -" + objHashtable["HolidayDate"].ToString(), "0", "0");
                    return "Holiday Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("HolidayId");
                    strQuery = generateInsertCommand("Holidays", objHashtable);
                    eTime_ExecuteNonQuery(strQuery);
                    objLoggingManagement.InserLog("Added New  Holidays -" + objHashtable["HolidayDate"].ToString(), "0", "0");
                    return "Holiday Added Successfully.";
                }
            }
            else
            {
                return myexpression;
            }

        }
        /// <summary>
        /// Reads the file as plain text, one holiday per line, with six comma-separated columns:
        /// company short name or "All", date, name, type, group code and description. "All" leaves
        /// CompanyId at 0. Returns the number of rows passed to ImportHoliday and the collected
        /// errors.
        /// </summary>
        public (int, string) ImportHolidayFromExcel(string fileLocation)
        {
            // Splitting on '\n' leaves a '\r' at the end of lines from CRLF files; it lands on the
            // description column, which is trimmed.
            string[] arrRows = System.IO.File.ReadAllText(fileLocation).Split('\n');
            int count = 0;
            System.Text.StringBuilder errorLog = new System.Text.StringBuilder();
            foreach (string strRow in arrRows)
            {
                // Skips the header line, recognised by the "CompanySName," text, and blank lines.
                if (!strRow.Contains("CompanySName,") && strRow.Trim() != "")
                {
                    try
                    {
                        // A line with fewer than six columns throws IndexOutOfRangeException,
                        // which the catch below records as an error for that line.
                        string[] ColumnList = strRow.Split(',');
                        int CompanyId = 0;
                        if (ColumnList[0].ToString().Trim() != "All")
                        {
                            CompanyDAL objCompanyDAL = new CompanyDAL(_tenantDbContext, objSessionSystemUser);
                            CompanyId = objCompanyDAL.getcompanyIdByCompanySName(ColumnList[0].ToString().Trim());
                            if (CompanyId == 0)
                            {
                                errorLog.AppendLine("Company - " + ColumnList[0].ToString().Trim() + " does not exist");
                                continue;
                            }
                        }
                        // The count rises before the row is built, so a line that later fails on
                        // date parsing or in ImportHoliday is still counted and also logged as an
                        // error.
                        count = count + 1;
                        Hashtable gridRow = new Hashtable();
                        gridRow.Add("CompanyId", CompanyId);
                        gridRow.Add("HolidayDate", CommonFunction.StrToDateTime(ColumnList[1].ToString()));
                        gridRow.Add("HolidayName", ColumnList[2].ToString().Replace("'", ""));
                        // Only "M" maps to Mandatory; any other value, including an empty one,
                        // becomes Restricted.
                        gridRow.Add("HolidayType", (ColumnList[3].ToString().Trim() == "M" ? "Mandatory" : "Restricted"));
                        gridRow.Add("HolidayGroupCode", ColumnList[4].ToString().Trim().Replace("'", ""));
                        gridRow.Add("Description", ColumnList[5].ToString().Trim().Replace("'", ""));
                        gridRow.Add("RecordStatus", "1");
                        ImportHoliday(gridRow, "");
                    }
                    catch (Exception ex)
                    {
                        errorLog.AppendLine("Error - " + ex.Message);
                    }
                }
            }
            // Line breaks become "<br/>" so the error list can be shown as HTML.
            string myexpression = errorLog.ToString().Replace(Environment.NewLine, "<br/>");
            return (count, myexpression);
        }
        /// <summary>
        /// Unlike AddorEditHoliday, it skips validateHoliday and requires a HolidayGroupCode key,
        /// because ToString is called on it without a null check. HolidayGroupId is added even when
        /// it is 0. The method always returns the same success text.
        /// </summary>
        public string ImportHoliday(System.Collections.Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();
            string strQuery;
            strQuery = "";
            object HolidayGroupId = 0;
            if (objHashtable["HolidayGroupCode"].ToString() != "")
            {
                string SQLString = "Select HolidayGroupId from HolidayGroups where HolidayGroupCode='" + objHashtable["HolidayGroupCode"]?.ToString().Replace("'", "''") + "'";
                HolidayGroupId = eTime_ExecuteScalar(SQLString);
                if (HolidayGroupId == null)
                {
                    HolidayGroupId = 0;
                }
                if (Convert.ToInt16(HolidayGroupId) == 0)
                {
                    string SQLString1 = "Insert into HolidayGroups(HolidayGroupCode,Description,HolidayGroupName) Values('" +
                        objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "','','" +
                        objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "')";
                    eTime_ExecuteNonQuery(SQLString1);
                    objLoggingManagement.InserLog("imported New  HolidayGroups -" + objHashtable["HolidayGroupCode"].ToString(), "0", "0");
                    HolidayGroupId = Convert.ToInt16(eTime_ExecuteScalar(SQLString));//for getting HolidayGroupId
                }
            }
            objHashtable.Remove("HolidayGroupCode");//for removing HolidayGroupCode as no column exist in Holidays table
            objHashtable.Add("HolidayGroupId", HolidayGroupId);//adding for inserting
            // Physically removes any holiday with the same date, company and group before
            // inserting, so importing the same file twice replaces rows instead of duplicating
            // them.
            strQuery = "Delete from Holidays where HolidayDate=#" + ToSqlDateLiteral(objHashtable["HolidayDate"]) +
                "# and CompanyId=" + Convert.ToInt32(objHashtable["CompanyId"]).ToString(CultureInfo.InvariantCulture) +
                " and HolidayGroupId=" + Convert.ToInt32(HolidayGroupId).ToString(CultureInfo.InvariantCulture);
            eTime_ExecuteNonQuery(strQuery);
            strQuery = generateInsertCommand("Holidays", objHashtable);
            eTime_ExecuteNonQuery(strQuery);
            objLoggingManagement.InserLog("Imported New  Holidays -" + objHashtable["HolidayDate"].ToString(), "0", "0");
            return "Holiday Added Successfully.";

        }
        /// <summary>
        /// Treats a holiday as a duplicate when an active row has the same name, type, company and
        /// date but a different HolidayId. A new holiday with id 0 is compared with every active
        /// row. HolidayName and HolidayType must be present, or ToString throws.
        /// </summary>
        public string validateHoliday(Hashtable objHashtable)
        {
            if (objHashtable["HolidayName"].ToString().Trim() == "")
            {
                return "Please enter the HolidayName.";
            }
            string SQLString = "SELECT Count(*) from Holidays where HolidayName='" +
            objHashtable["HolidayName"].ToString().Replace("'", "''") + "' and HolidayType='" +
            objHashtable["HolidayType"].ToString().Replace("'", "''") + "' and CompanyId=" +
            Convert.ToInt32(objHashtable["CompanyId"]).ToString(CultureInfo.InvariantCulture) + " and HolidayId<>" +
            Convert.ToInt32(objHashtable["HolidayId"]).ToString(CultureInfo.InvariantCulture) + " and HolidayDate=#" +
            ToSqlDateLiteral(objHashtable["HolidayDate"]) + "# and RecordStatus=1";
            if (Convert.ToInt16(eTime_ExecuteScalar(SQLString)) > 0)
            {
                return "Holiday Name is already exists for this company.";
            }
            return "";
        }
        /// <summary>
        /// Blocks deleting a Restricted holiday while any leave entry of the leave type flagged
        /// IsRHOLeave falls on its date. Otherwise it soft-deletes the row and returns a success
        /// text.
        /// </summary>
        public string DeleteHoliday(int HolidayId, string HolidayType, string HolidayDate)
        {
            string SqlString = "Select LeaveTypeId from leavetypes where IsRHOLeave=1";
            int leavetypeid = eTime_ExecuteScalarInt(SqlString);
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();
            if (HolidayType == "Restricted")
            {
                string SQLString1 = "SELECT Count(*) from EmployeeLeaveEntries where LeaveTypeId=" +
                    leavetypeid.ToString() + " and LeaveDate=#" +
                  Convert.ToDateTime(HolidayDate).ToString("yyyy-MM-dd") + "#";
                if (Convert.ToInt16(eTime_ExecuteScalar(SQLString1)) > 0)
                {
                    return "Employee Restricted Holiday is exists for this Restricted Holiday, You cannot delete";
                }
            }
            // Soft delete: prefixing "Del_" and setting RecordStatus to 0 keeps the row.
            // validateHoliday counts only RecordStatus=1 rows, so the name can be reused.
            string SQLString2 = "Update Holidays set HolidayName='Del_'+HolidayName ,RecordStatus=0  where HolidayId=" + HolidayId.ToString();
            eTime_ExecuteNonQuery(SQLString2);
            objLoggingManagement.InserLog("Deleted Holidays -" + HolidayId.ToString(), "0", "0");
            return "Holiday Deleted Successfully.";
        }
        /// <summary>
        /// Returns an empty PublicHoliday when no row has this id. Any type other than "Restricted"
        /// sets IsMandatoryHoliday.
        /// </summary>
        public PublicHoliday GetHolidayDetails(int HolidayId)
        {
            PublicHoliday objPublicHoliday = new PublicHoliday();
            string SQLString = "select * from Holidays where HolidayId=" + HolidayId.ToString();
            System.Data.DataTable dt = eTime_ReturnDataTable(SQLString);
            if (dt.Rows.Count > 0)
            {
                objPublicHoliday.Remarks = dt.Rows[0]["Description"].ToString();
                objPublicHoliday.PublicHolidayDate = dt.Rows[0]["HolidayDate"].ToString();
                objPublicHoliday.PublicHolidayType = dt.Rows[0]["HolidayType"].ToString();
                objPublicHoliday.PublicHolidayId = Convert.ToInt16(dt.Rows[0]["HolidayId"].ToString());
                objPublicHoliday.PublicHolidayName = dt.Rows[0]["HolidayName"].ToString();
                objPublicHoliday.CompanyId = Convert.ToInt16(dt.Rows[0]["CompanyId"]);
                objPublicHoliday.HolidayGroupId = Convert.ToInt16(dt.Rows[0]["HolidayGroupId"].ToString());
                // Null DocumentTemplateId becomes 0, and the null flags below become false.
                objPublicHoliday.DocumentTemplateId = dt.Rows[0]["DocumentTemplateId"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["DocumentTemplateId"].ToString()) : 0;
                objPublicHoliday.IsRestrictCompOffGrant = dt.Rows[0]["IsRestrictCompOffGrant"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsRestrictCompOffGrant"]);
                objPublicHoliday.IsComplainceFree = dt.Rows[0]["IsComplainceFree"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsComplainceFree"]);
                if (objPublicHoliday.PublicHolidayType == "Restricted")
                {
                    objPublicHoliday.IsRestrictedHoliday = true;
                }
                else
                {
                    objPublicHoliday.IsMandatoryHoliday = true;
                }

            }
            dt.Dispose();
            return objPublicHoliday;
        }
        /// <summary>
        /// Matches on the date alone, so when several companies or groups share a date only the
        /// first returned row is used. It fills fewer fields than GetHolidayDetails, leaving
        /// HolidayGroupId and the flags at their defaults.
        /// </summary>
        public PublicHoliday GetHolidayDetailsByHolidayDate(string HolidayDate)
        {
            PublicHoliday objPublicHoliday = new PublicHoliday();
            string SQLString = "select * from Holidays where HolidayDate=#" + ToSqlDateLiteral(HolidayDate) + "#";
            System.Data.DataTable dt = eTime_ReturnDataTable(SQLString);
            if (dt.Rows.Count > 0)
            {
                objPublicHoliday.Remarks = dt.Rows[0]["Description"].ToString();
                objPublicHoliday.PublicHolidayDate = dt.Rows[0]["HolidayDate"].ToString();
                objPublicHoliday.PublicHolidayType = dt.Rows[0]["HolidayType"].ToString();
                objPublicHoliday.PublicHolidayId = Convert.ToInt16(dt.Rows[0]["HolidayId"].ToString());
                objPublicHoliday.PublicHolidayName = dt.Rows[0]["HolidayName"].ToString();
                objPublicHoliday.CompanyId = Convert.ToInt16(dt.Rows[0]["CompanyId"]);
                objPublicHoliday.DocumentTemplateId = dt.Rows[0]["DocumentTemplateId"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["DocumentTemplateId"]) : 0;

            }
            dt.Dispose();
            return objPublicHoliday;
        }
        /// <summary>
        /// Strings are parsed with the current culture by Convert.ToDateTime and then written in
        /// invariant "yyyy-MM-dd HH:mm:ss" form, so a date-only value gets a "00:00:00" time.
        /// </summary>
        private static string ToSqlDateLiteral(object value)
        {
            return Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
