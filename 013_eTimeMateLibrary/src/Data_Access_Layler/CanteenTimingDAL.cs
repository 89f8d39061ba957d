/*
 * Maintains CanteenTimings rows: it validates and then inserts or updates a row from a Hashtable,
 * deletes a row by id, and loads one row into a CafeteriaTiming object. AddorEditCanteenTiming
 * runs validateCanteenTimings first and writes only when it returns an empty string; otherwise it
 * returns the validation message. All SQL is built as text and run through the inherited eTime_
 * helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using eTimeMate;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class CanteenTimingDAL : DatabaseGlobal
    {
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        public CanteenTimingDAL(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }


        /// <summary>
        /// Validation must run before CanteenTimingId is removed, because the duplicate check reads
        /// that id. An id above zero updates the row chosen by FilterExpression, and anything else
        /// inserts.
        /// </summary>
        public string AddorEditCanteenTiming(Hashtable objHashtable, string FilterExpression)
        {

            string Function_Result = validateCanteenTimings(objHashtable);
            string strCommand;
            if (Function_Result == "")
            {

                if (Convert.ToInt32(objHashtable["CanteenTimingId"]) > 0)
                {
                    objHashtable.Remove("CanteenTimingId");
                    strCommand = generateUpdateCommand("CanteenTimings", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strCommand);
                    return ("Canteen Timing  Saved Successfully.");
                }
                objHashtable.Remove("CanteenTimingId");
                strCommand = generateInsertCommand("CanteenTimings", objHashtable);
                eTime_ExecuteNonQuery(strCommand);
                return ("Canteen Timing  Saved Successfully.");
            }
            else
                return Function_Result;
        }


        /// <summary>
        /// Returns the message for the first missing required field, checked in the order shown,
        /// then rejects a CanteenTimingShortName already used by another row. An empty string means
        /// the values passed. A missing key throws NullReferenceException at ToString.
        /// </summary>
        public string validateCanteenTimings(Hashtable objHashtable)
        {

            if (objHashtable["CanteenTimingName"].ToString().Trim() == "")
            {
                return ("Please enter the CanteenTimingName.");
            }

            if (objHashtable["CanteenTimingShortName"].ToString().Trim() == "")
            {
                return ("Please enter the CanteenTimingShortName.");
            }

            if (objHashtable["BeginTime"].ToString().Trim() == "")
            {
                return ("Please enter the BeginTime.");
            }

            if (objHashtable["EndTime"].ToString().Trim() == "")
            {
                return ("Please enter the EndTime.");
            }



            // Excluding the row's own id lets an edit keep its short name; a new row has id 0, so
            // it is compared against every stored row.
            string strSQL = "SELECT Count(*) from CanteenTimings where CanteenTimingShortName='" + objHashtable["CanteenTimingShortName"].ToString().Replace("'", "''") + "' and CanteenTimingId<>" + Convert.ToInt32(objHashtable["CanteenTimingId"]).ToString();
            int RecordCount = Convert.ToInt32(eTime_ExecuteScalar(strSQL));
            if (RecordCount > 0)
            {
                return "Canteen Timing Name is already exists";
            }

            return "";
        }

        public string DeleteCanteenTiming(int CanteenTimingId)
        {
            string strCommand = "Delete from CanteenTimings where CanteenTimingId=" + CanteenTimingId.ToString();
            eTime_ExecuteNonQuery(strCommand);
            return ("Canteen Timing Deleted Successfully.");
        }



        /// <summary>
        /// Returns a default object when no row matches. CanteenMenuId must hold numeric text,
        /// because a null cell becomes "" and Convert.ToInt32("") throws FormatException.
        /// </summary>
        public eTimeMate_Library.ClassObj.CafeteriaTiming GetCanteenTimingDetails(int CanteenTimingId)
        {
            eTimeMate_Library.ClassObj.CafeteriaTiming objCafeteriaTiming = new eTimeMate_Library.ClassObj.CafeteriaTiming();
            string strSQL = "select * from CanteenTimings where CanteenTimingId=" + CanteenTimingId.ToString();
            DataTable dt = eTime_ReturnDataTable(strSQL);
            if (dt.Rows.Count > 0)
            {
                objCafeteriaTiming.CafeteriaTimingId = Convert.ToInt16(dt.Rows[0]["CanteenTimingId"]);
                objCafeteriaTiming.BeginTime = dt.Rows[0]["BeginTime"].ToString();
                objCafeteriaTiming.EndTime = dt.Rows[0]["EndTime"].ToString();
                objCafeteriaTiming.CafeteriaTimingShortName = dt.Rows[0]["CanteenTimingShortName"].ToString();
                objCafeteriaTiming.CafeteriaTimingName = dt.Rows[0]["CanteenTimingName"].ToString();
                objCafeteriaTiming.CanteenMenuId = Convert.ToInt32(dt.Rows[0]["CanteenMenuId"].ToString());
            }
            dt.Dispose();
            return objCafeteriaTiming;

        }


    }
}
