/*
 * Validates, saves, deletes and loads rows of the CanteenItems table, building SQL text and
 * running it through the helpers inherited from DatabaseGlobal. AddorEditCanteenItem calls
 * validateCanteenItem first, then picks an update or an insert from the CanteenItemId entry of the
 * caller's hashtable. Every save and delete is recorded through a LoggingDAL built with the same
 * tenant and user as this object. GetCanteenItemDetails copies one row into a CafeteriaItem.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class CanteenItemDAL : DatabaseGlobal
    {
        #region Variable Declration

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        private LoggingDAL objLoggingManagement;
        #endregion Variable Declration

        #region Constructor

        public CanteenItemDAL(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        #endregion Constructor

        #region Canteen Item Details

        public string AddorEditCanteenItem(Hashtable objHashtable, string FilterExpression)
        {
            // Validation has to run before the id key is removed below, because the duplicate
            // check reads CanteenItemId to leave out the row being edited.
            string msg = validateCanteenItem(objHashtable);
            string cmdstrsave = "";
            if (msg == "")
            {
                // A missing or null id converts to 0 and takes the insert branch, while a
                // non-numeric id makes Convert throw before anything is written. For example, "7"
                // updates and "0" inserts.
                if (Convert.ToInt32(objHashtable["CanteenItemId"]) > 0)
                {
                    // The id is removed so it is not passed to the generated statement as a
                    // column, and the row to change is picked only by FilterExpression. The key
                    // also disappears from the caller's hashtable.
                    objHashtable.Remove("CanteenItemId");
                    cmdstrsave = generateUpdateCommand("CanteenItems", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    objLoggingManagement.InserLog(" CanteenItem  updated  - " + objHashtable["CanteenItemCode"].ToString().Trim(), "0", "0", "");
                    return "Item Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("CanteenItemId");
                    cmdstrsave = generateInsertCommand("CanteenItems", objHashtable);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    objLoggingManagement.InserLog(" CanteenItem  Added  - " + objHashtable["CanteenItemCode"].ToString().Trim(), "0", "0", "");
                    return "Item Saved Successfully.";
                }
            }
            else
            {
                return msg;
            }
        }

        public string validateCanteenItem(Hashtable objHashtable)
        {
            string msg = "";
            // Each key is read with ToString, so a missing key throws NullReferenceException
            // instead of returning a message. The checks stop at the first failure, in this order:
            // code empty, code too long, name empty, name too long, duplicate code.
            if (objHashtable["CanteenItemCode"].ToString().Trim() == "")
            {
                return "Please enter the Item code.";
            }
            // Length is counted after trimming, so 50 characters pass and 51 fail.
            if (objHashtable["CanteenItemCode"].ToString().Trim().Length > 50)
            {
                return "Please enter the Item Short name with less than 50 character.";
            }
            if (objHashtable["CanteenItemName"].ToString().Trim() == "")
            {
                return "Please enter the Item full name.";
            }
            if (objHashtable["CanteenItemName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Item full name with less than 50 character.";
            }
           
            // Excluding the current id lets an edited item keep its own code, while a new item
            // with id 0 is compared against every row.
            string strisexists = "SELECT Count(*) from CanteenItems where CanteenItemCode='" + MySqlHelper.EscapeString(objHashtable["CanteenItemCode"].ToString()) + "' and CanteenItemId<>" + Convert.ToInt32(objHashtable["CanteenItemId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(strisexists)) > 0)
            {
                return "CanteenItem Name is already exists";
            }
            return msg;
        }

        public string DeleteCanteenItem(int CanteenItemId)
        {
            // Deletes by id without checking other tables, and returns the same message whether or
            // not a row matched.
            string cmdstrDelete = "Delete from  CanteenItems  where CanteenItemId=" + CanteenItemId.ToString();
            eTime_ExecuteNonQuery(cmdstrDelete);
            objLoggingManagement.InserLog(" CanteenItem  Deleted  - " + CanteenItemId.ToString(), "0", "0", "");

            return "CanteenItem Deleted Successfully.";
        }
        public CafeteriaItem GetCanteenItemDetails(int CanteenItemId)
        {
            CafeteriaItem objCanteenItem = new CafeteriaItem();
            string cmdstrSearch = "select * from CanteenItems where CanteenItemId=" + CanteenItemId.ToString();
            DataTable dtfillData = eTime_ReturnDataTable(cmdstrSearch);
            // When no row matches, the new CafeteriaItem is returned with its default values, so
            // callers never get null.
            if (dtfillData.Rows.Count > 0)
            {
                objCanteenItem.CafeteriaItemId = Convert.ToInt32(dtfillData.Rows[0]["CanteenItemId"]);
                objCanteenItem.CafeteriaItemCode = dtfillData.Rows[0]["CanteenItemCode"].ToString();
                objCanteenItem.CafeteriaItemName = dtfillData.Rows[0]["CanteenItemName"].ToString();
                objCanteenItem.EmpContri = Convert.ToDouble(dtfillData.Rows[0]["EmployeeContribution"]);
                objCanteenItem.EmprContri = Convert.ToDouble(dtfillData.Rows[0]["EmployerContribution"]);
            }
            dtfillData.Dispose();
            return objCanteenItem;
        }


        #endregion CanteenItem Details
    }
}
