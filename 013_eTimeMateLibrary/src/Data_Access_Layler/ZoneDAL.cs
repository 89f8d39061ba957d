/*
 * Validates, saves, deletes and loads rows of the Zones table by building SQL text for the
 * DatabaseGlobal helpers. AddorEditZone runs validateZone and then updates when ZoneId is above
 * zero, or inserts otherwise. Changes are logged by zone code through a LoggingDAL built from the
 * same tenant and user. DeleteZone refuses to remove a zone that an active company still uses.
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
    public class ZoneDAL : DatabaseGlobal
    {
        #region Variable Declration

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        private LoggingDAL objLoggingManagement;


        #endregion Variable Declration

        #region Constructor

        public ZoneDAL(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        #endregion Constructor

        #region Zone Details

        public string AddorEditZone(Hashtable objHashtable, string FilterExpression)
        {
            // Runs while ZoneId is still in the hashtable, since the duplicate check uses it.
            string msg = validateZone(objHashtable);
            string cmdstrsave = "";
            if (msg == "")
            {
                // A missing id converts to 0 and inserts, while a non-numeric id throws before
                // anything is written.
                if (Convert.ToInt32(objHashtable["ZoneId"]) > 0)
                {
                    // The id is taken out of the caller's hashtable so it is not written as a
                    // column. FilterExpression alone targets the row.
                    objHashtable.Remove("ZoneId");
                    cmdstrsave = generateUpdateCommand("Zones", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    // The log names the zone by its trimmed code, not its name.
                    objLoggingManagement.InserLog(" Zone  updated  - " + objHashtable["ZoneCode"].ToString().Trim(), "0", "0", "");
                    return "Zone Saved Successfully.";
                }
                else 
                {
                    objHashtable.Remove("ZoneId");
                    cmdstrsave = generateInsertCommand("Zones", objHashtable);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    objLoggingManagement.InserLog(" Zone  Added  - " + objHashtable["ZoneCode"].ToString().Trim(), "0", "0", "");
                    return "Zone Saved Successfully.";
                }
            }
            else
            {
                return msg;
            }
        }

        public string validateZone(Hashtable objHashtable)
        {
            string msg = "";
            // The first failing check returns, in this order: name empty, name too long, code
            // empty, code too long, duplicate code. A missing key throws on ToString, and 50
            // trimmed characters is the most allowed.
            if (objHashtable["ZoneName"].ToString().Trim() == "")
            {
                return "Please enter the Zone name.";
            }
            if (objHashtable["ZoneName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Zone name with less than 50 character.";
            }
            if (objHashtable["ZoneCode"].ToString().Trim() == "")
            {
                return "Please enter the Zone Code.";
            }
            if (objHashtable["ZoneCode"].ToString().Trim().Length > 50)
            {
                return "Please enter the Zone Code with less than 50 character.";
            }
            // Uniqueness is checked on ZoneCode only, so two zones may share a name if their codes
            // differ. The current id is excluded so an edit does not clash with its own row.
            string strisexists = "SELECT Count(*) from Zones where ZoneCode='" + MySqlHelper.EscapeString(objHashtable["ZoneCode"].ToString()) + "' and ZoneId<>" + Convert.ToInt32(objHashtable["ZoneId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(strisexists)) > 0)
            {
                return "Zone Name is already exists";
            }
            return msg;
        }

        public string DeleteZone(int ZoneId)
        {
            // The variable first holds a count query. Only companies with RecordStatus=1 count as
            // using the zone, so companies with any other status do not block the delete.
            string cmdstrDelete = "Select Count(*) from Companies Where ZoneId="+ZoneId.ToString()+" and RecordStatus=1";
            if (Convert.ToInt32(eTime_ExecuteScalarInt(cmdstrDelete)) > 0)
            {
                return "Zone Cannot be delete, Since it has been assigned for Companies";
            }
          
             // The same variable is reused for the delete, which is reached only when no active
             // company refers to the zone.
             cmdstrDelete = "Delete from Zones Where ZoneId=" + ZoneId.ToString();
            eTime_ExecuteNonQuery(cmdstrDelete);
            objLoggingManagement.InserLog(" Zone  Deleted  - " + ZoneId.ToString(), "0", "0", "");

            return "Zone Deleted Successfully.";
        }
        public Zone GetZoneDetails(int ZoneId)
        {
            Zone objZone = new Zone();
            string cmdstrSearch = "select * from Zones where ZoneId=" + ZoneId.ToString();
            DataTable dtfillData = eTime_ReturnDataTable(cmdstrSearch);
            // With no match the new Zone is returned with its default values, never null.
            if (dtfillData.Rows.Count > 0)
            {
                objZone.ZoneId = Convert.ToInt32(dtfillData.Rows[0]["ZoneId"]);
                objZone.ZoneCode = dtfillData.Rows[0]["ZoneCode"].ToString();
                objZone.ZoneName = dtfillData.Rows[0]["ZoneName"].ToString();
                objZone.ZoneDescription = dtfillData.Rows[0]["ZoneDescription"].ToString();
            }
            dtfillData.Dispose();
            return objZone;
        }

       

        #endregion Zone Details
    }
}
