/*
 * Holds the canteen (cafeteria) data access: it works out per-employee meal contributions from
 * punches on canteen devices, and runs add, edit, validate, delete and load operations for canteen
 * items, menus and timings. Each AddorEdit method validates first and then chooses update or
 * insert by whether the hashtable's id key is positive. The validators read that same id to leave
 * the record's own row out of the duplicate check. Every method returns a user-facing message
 * string or a populated object instead of throwing on business errors.
 */
using System;
using System.Data;
using System.Linq;
using eTimeMate_Library.ClassObj;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Collections;
using eTimeMate_Library;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
   public class CanteenDAL : DatabaseGlobal
    {

        /// <summary>
        /// Copies of the tenant context and session user are kept so the other DAL classes created
        /// inside these methods share the same tenant and user.
        /// </summary>
        private readonly ClassObj.TenantDbContext _tenantDbContext;
        private readonly ClassObj.SystemUser objSessionSystemUser;
        public CanteenDAL(ClassObj.TenantDbContext tenant, ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }
        /// <summary>
        /// Returns the employee total, the employer total, and a "code:count" list per
        /// CanteenTiming row. Each punch on a canteen device that falls inside a timing's
        /// BeginTime..EndTime window on a day in the range is charged that row's EmpContri and
        /// EmprContri. For example, 3 punches in a window with EmpContri 10 and EmprContri 20 add
        /// 30 and 60, and the details include "code:3".
        /// </summary>
        public Tuple<decimal,decimal,string> GetCanteenEmployee_EmployerContr(string EmployeeId, string UserId, DateTime FromDate, DateTime ToDate)
        { 
            DataGridDAL dataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            DeviceDAL deviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
          string CanteenDeviceIds= deviceDAL.GetCanteenDeviceIds();
            DataTable InTiemDT = dataGridDAL.getDataGridRecords("CanteenTiming", "");

            Decimal EmpContrbution = 0;
            Decimal EmplrContrbution = 0;
            // The UserId has its quotes doubled. The range covers FromDate 00:00 through ToDate
            // 23:59 and is limited to the canteen device ids.
            string filterexpression = "UserId='" + (UserId ?? "").Replace("'", "''") + "' and LogDate between #" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and #" + ToDate.ToString("yyyy-MM-dd") + " 23:59# and DeviceId in ("+ CanteenDeviceIds + ")";
            DataTable CanteenDT = dataGridDAL.getDataGridRecordsWithMaxRecords("DeviceLogCanteen", filterexpression, 0, FromDate.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"));
            DateTime date = FromDate;
            while (date <= ToDate)
            {
                foreach (DataRow dr in InTiemDT.Rows)
                {
                    string CateenMenuCode = dr["CanteenMenuCode"] != DBNull.Value ? dr["CanteenMenuCode"].ToString() : "";
                    string begintime = date.ToString("yyyy-MM-dd") + " " + dr["BeginTime"].ToString();
                    string endtime = date.ToString("yyyy-MM-dd") + " " + dr["EndTime"].ToString();

                   // Both window bounds are inclusive. A punch that falls inside two overlapping
                   // timing windows is counted and charged once for each.
                   int NoOfPunch = CanteenDT.Select("LogDate >='" + begintime + "' and LogDate<='" + endtime + "'").Count();
                    // A null contribution counts as 0, so punches in that window add nothing to
                    // the totals but still appear in the details count.
                    decimal EmpContr = dr["EmpContri"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["EmpContri"]);
                    decimal EmplrContr = dr["EmprContri"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["EmprContri"]);

                    EmpContrbution = EmpContrbution + (NoOfPunch * EmpContr);
                    EmplrContrbution = EmplrContrbution + (NoOfPunch * EmplrContr);
                }
                date = date.AddDays(1);
            }

            string DetailsInString = "";
            // Recomputes the same per-window counts in timing-row order to build the details
            // string. With no timing rows, the string stays empty and both totals stay 0.
            foreach (DataRow dr in InTiemDT.Rows)
            {
                string CateenMenuCode = dr["CanteenMenuCode"] == DBNull.Value ? "" : dr["CanteenMenuCode"].ToString();

                int NoOfPunch=0;
                 date = FromDate;
                while (date <= ToDate)
                {
                    string begintime = date.ToString("yyyy-MM-dd") + " " + dr["BeginTime"].ToString();
                    string endtime = date.ToString("yyyy-MM-dd") + " " + dr["EndTime"].ToString();

                    int NoOfPunch2 = CanteenDT.Select("LogDate >='" + begintime + "' and LogDate<='" + endtime + "'").Count();
                    NoOfPunch = NoOfPunch + NoOfPunch2;
                    date = date.AddDays(1);
                }
                DetailsInString = DetailsInString + CateenMenuCode + ":" + NoOfPunch.ToString() + ",";
            }
            if (DetailsInString.EndsWith(","))
            {
                // Only the single trailing comma is removed, for example "B:2,L:3," becomes
                // "B:2,L:3".
                DetailsInString = DetailsInString.Remove(DetailsInString.LastIndexOf(","));
            }
            return Tuple.Create(EmpContrbution, EmplrContrbution, DetailsInString);

        }

        /// <summary>
        /// StatusId is removed from the caller's hashtable only after validation, because
        /// validateCanteenItem reads it. A missing or null StatusId converts to 0 and takes the
        /// insert path. The caller's hashtable is modified in place.
        /// </summary>
        public string AddorEditCanteenItem(Hashtable objHashtable, String FilterExpression)
        {
            string Validatemessage = validateCanteenItem(objHashtable);
            string SqlString = "";
            if (Validatemessage == "")
            {
                if (Convert.ToInt32(objHashtable["StatusId"]) > 0)
                {
                    objHashtable.Remove("StatusId");
                    SqlString = generateUpdateCommand("Canteen_Item", objHashtable, FilterExpression);

                    eTime_ExecuteNonQuery(SqlString);
                    return "Canteen Item Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("StatusId");
                    SqlString = generateInsertCommand("Canteen_Item", objHashtable);
                    eTime_ExecuteNonQuery(SqlString);
                    return "Canteen Item  Added Successfully.";
                }
            }
            else
            {
                return Validatemessage;
            }

        }
        /// <summary>
        /// Follows the same flow as AddorEditCanteenItem, keyed on CanteenMenuId.
        /// </summary>
        public string AddorEditCanteenMenu(Hashtable objHashtable, String FilterExpression)
        {
            string Validatemessage = validateCanteenMenu(objHashtable);
            string SqlString = "";
            if (Validatemessage == "")
            {
                if (Convert.ToInt32(objHashtable["CanteenMenuId"]) > 0)
                {
                    objHashtable.Remove("CanteenMenuId");
                    SqlString = generateUpdateCommand("CanteenMenu", objHashtable, FilterExpression);

                    eTime_ExecuteNonQuery(SqlString);
                    return "Canteen Menu Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("CanteenMenuId");
                    SqlString = generateInsertCommand("CanteenMenu", objHashtable);
                    eTime_ExecuteNonQuery(SqlString);
                    return "Canteen Menu Added Successfully.";
                }
            }
            else
            {
                return Validatemessage;
            }

        }

        /// <summary>
        /// Follows the same flow, keyed on CanteenTimingId.
        /// </summary>
        public string AddorEditCanteenTiming(Hashtable objHashtable, String FilterExpression)
        {
            string Validatemessage = validateCanteenTimings(objHashtable);
            string SqlString = "";
            if (Validatemessage == "")
            {
                if (Convert.ToInt32(objHashtable["CanteenTimingId"]) > 0)
                {
                    objHashtable.Remove("CanteenTimingId");
                    SqlString = generateUpdateCommand("CanteenTimings", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(SqlString);
                    return "Canteen Timing Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("CanteenTimingId");
                    SqlString = generateInsertCommand("CanteenTimings", objHashtable);
                    eTime_ExecuteNonQuery(SqlString);
                    return "Canteen Timing  Added Successfully.";
                }
            }
            else
            {
                return Validatemessage;
            }

        }

        /// <summary>
        /// A missing key makes ToString throw rather than return a message. Checks run in order,
        /// and the first failure is returned.
        /// </summary>
        public string validateCanteenItem(Hashtable objHashtable)
        {
            if (objHashtable["StatusCode"].ToString().Trim() == "")
                return "Please enter the StatusCode.";

            if (objHashtable["StatusName"].ToString().Trim() == "")
                return "Please enter the StatusName.";

            // Excluding the record's own StatusId lets an update keep its existing name while
            // still rejecting a name used by another row.
            string query = "SELECT Count(*) from Canteen_Item where StatusName='" + objHashtable["StatusName"].ToString().Replace("'", "''") + "' and StatusId<>" + Convert.ToInt32(objHashtable["StatusId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(query)) > 0)
                return "Category Item is already exists";

            return "";
        }
        public string validateCanteenMenu(Hashtable objHashtable)
        {
            if (objHashtable["CanteenMenuName"].ToString().Trim() == "")
                return "Please enter the CanteenMenuName.";

            if (objHashtable["CanteenMenuCode"].ToString().Trim() == "")
                return "Please enter the CanteenMenuCode.";

            if (objHashtable["EmpContri"].ToString().Trim() == "")
                return "Please enter the Employee Contribution.";

            if (objHashtable["EmprContri"].ToString().Trim() == "")
                return "Please enter the Employer Contribution.";


            string query = "SELECT Count(*) from CanteenMenu where CanteenMenuCode='" + objHashtable["CanteenMenuCode"].ToString().Replace("'", "''") + "' and CanteenMenuId<>" + Convert.ToInt32(objHashtable["CanteenMenuId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(query)) > 0)
                return "Canteen Menu Code is already exists";

            return "";
        }

        public string validateCanteenTimings(Hashtable objHashtable)
        {
            if (objHashtable["BeginTime"].ToString().Trim() == "")
                return "Please enter the BeginTime.";

            if (objHashtable["EndTime"].ToString().Trim() == "")
                return "Please enter the EndTime.";

        

            // Uniqueness is checked on CanteenMenuId, so a second timing row for a menu that
            // already has one is rejected.
            string query = "SELECT Count(*) from CanteenTimings where CanteenMenuId=" + Convert.ToInt32(objHashtable["CanteenMenuId"]).ToString() + " and CanteenTimingId<>" + Convert.ToInt32(objHashtable["CanteenTimingId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(query)) > 0)
                return "Canteen Timing Name is already exists";

            return "";
        }

        /// <summary>
        /// Deletes without checking for dependent rows, and reports success even when no row
        /// matched.
        /// </summary>
        public string DeleteCanteenMenu(int CanteenMenuId)
        {
            string SqlStatement = "Delete from CanteenMenu where CanteenMenuId=" + CanteenMenuId.ToString();

                 eTime_ExecuteNonQuery(SqlStatement);
                return "Canteen Menu Deleted Successfully.";
        }
        /// <summary>
        /// Refuses the delete while any CanteenTimings row references this StatusId.
        /// </summary>
        public string DeleteCanteenItem(int StatusId)
        {
            string SqlStatement = "SELECT Count(*) from CanteenTimings where StatusId=" + StatusId.ToString();

            string Statement = "Delete from Canteen_Item where StatusId=" + StatusId.ToString();


            if (Convert.ToInt32(eTime_ExecuteScalar(SqlStatement)) > 0)
            {
                return "Canteen Timing exists in this Canteen Item, You can not delete.";
            }
            else
            {
                eTime_ExecuteNonQuery(Statement);
                return "Canteen Item Deleted Successfully.";
            }
        }
        public string DeleteCanteenTiming(int CanteenTimingId)
        {
            string SqlStatement = "Delete from CanteenTimings where CanteenTimingId=" + CanteenTimingId.ToString();
                eTime_ExecuteNonQuery(SqlStatement);
                return "Canteen Timing Deleted Successfully.";
        }

        /// <summary>
        /// Returns an object with default values when no row matches. Null contributions and
        /// WorkCode become 0. Contributions parse through double.Parse on the value's string form,
        /// and WorkCode must fit Int16.
        /// </summary>
        public CafeteriaMenu GetCanteenMenuDetails(int CanteemMenuId)
        {

            CafeteriaMenu canteenMenu = new CafeteriaMenu();
            string sqlSelectCommand = "select * from CanteenMenu where CanteenMenuId=" + CanteemMenuId.ToString();


            System.Data.DataTable dt = eTime_ReturnDataTable(sqlSelectCommand);

            if (dt.Rows.Count > 0)
            {

                canteenMenu.CafeteriaMenuCode = dt.Rows[0]["CanteenMenuCode"].ToString();
                canteenMenu.CafeteriaMenuName = dt.Rows[0]["CanteenMenuName"].ToString();
                canteenMenu.EmpContri = dt.Rows[0]["EmpContri"] is DBNull ? 0 : double.Parse(dt.Rows[0]["EmpContri"].ToString());
                canteenMenu.EmprContri = dt.Rows[0]["EmprContri"] is DBNull ? 0 : double.Parse(dt.Rows[0]["EmprContri"].ToString());
                canteenMenu.WorkCode = dt.Rows[0]["WorkCode"] is DBNull ? 0 : Convert.ToInt16(dt.Rows[0]["WorkCode"].ToString());
            }
            dt.Dispose();
            return canteenMenu;
        }

        /// <summary>
        /// Returns an empty CafeteriaTiming when the id is not found. A null CanteenMenuId maps to
        /// 0, and a value outside the Int16 range throws.
        /// </summary>
        public CafeteriaTiming GetCanteenTimingDetails(int CanteemTimingId)
        {

            CafeteriaTiming canteenTiming = new CafeteriaTiming();
            string sqlSelectCommand = "select * from CanteenTimings where CanteenTimingId=" + CanteemTimingId.ToString();


            System.Data.DataTable dt = eTime_ReturnDataTable(sqlSelectCommand);

            if (dt.Rows.Count > 0)
            {

                canteenTiming.BeginTime = dt.Rows[0]["BeginTime"].ToString();
            canteenTiming.EndTime = dt.Rows[0]["EndTime"].ToString();
           
            canteenTiming.CafeteriaTimingShortName = dt.Rows[0]["CanteenTimingShortName"].ToString();
            canteenTiming.CafeteriaTimingName = dt.Rows[0]["CanteenTimingName"].ToString();
            canteenTiming.CanteenMenuId = dt.Rows[0]["CanteenMenuId"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["CanteenMenuId"]) : 0;
            }

            dt.Dispose();
            return canteenTiming;
        }
    }
}
