/*
 * Maintains Team rows: it lists all teams, saves a team from a Hashtable of column values, deletes
 * a team, and converts between team id and team code. AddorEditTeam calls validateTeam first. An
 * empty string means the save can go ahead; any other string is returned to the caller as the
 * message. A team can be deleted only when no employee with RecordStatus 1 refers to it. Saves and
 * deletes write a log line through the LoggingDAL created in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using eTimeMate_Library.ClassObj;
using System.Collections;
using System.Web.Mvc;
using eTimeMate;


namespace eTimeMate_Library.Data_Access_Layler
{
   public  class TeamDAL:DatabaseGlobal
    {
        private LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Both parameters default to null, so the class can be built with no arguments. The nulls
        /// are then passed on to the base class and to LoggingDAL.
        /// </summary>
        public TeamDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
       
        public DataTable GetTeam()
        {
            DataTable dttime = new DataTable();
            string strSQLCommand = "SELECT * from Team";
            // The returned DataTable holds every column of every Team row and belongs to the
            // caller.
            eTime_FillDataTable(strSQLCommand, "", dttime, "");
            return dttime;
        }

        public string AddorEditTeam(Hashtable objHashtable, String FilterExpression)
        {
            string strSQLCommand = validateTeam(objHashtable);
            string strSQL = "";

            if (strSQLCommand == "")
            {
                // An id above zero updates the row chosen by FilterExpression. Zero or a missing
                // key (Convert.ToInt32 of null is 0) inserts a new row.
                if (Convert.ToInt32(objHashtable["TeamId"]) > 0)
                {
                    // The id key is removed so it is not written as a column value.
                    objHashtable.Remove("TeamId");
                    strSQL = generateUpdateCommand("Team", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL, "");
                    objLoggingManagement.InserLog(" Team Updated -" + objHashtable["TeamName"].ToString(), "0", "0", "");
                    return "Team Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("TeamId");
                    strSQL = generateInsertCommand("Team", objHashtable);
                    eTime_ExecuteNonQuery(strSQL, "");
                    objLoggingManagement.InserLog(" Team Inserted -" + objHashtable["TeamName"].ToString(), "0", "0", "");
                    return "Team Saved Successfully.";

                }
               
            }
            {

                // This plain block is reached only when validation returned a message, because
                // both save branches above return first.
                return strSQLCommand;
            }
        }

        public string validateTeam(Hashtable objHashtable)
        {
            // TeamName and TeamCode must both be present and non-blank after trimming. Uniqueness
            // is checked on TeamCode only, so two teams may share a name.
            if (objHashtable["TeamName"].ToString().Trim() == "")
                return "Please enter the TeamName.";

            if (objHashtable["TeamCode"].ToString().Trim() == "")
                return "Please enter the Team Code.";

            // Other rows with the same code are counted, excluding the team's own id. For a new
            // team (id 0), every row is compared.
            string strSql = "SELECT Count(*) from Team where TeamCode='" + objHashtable["TeamCode"].ToString().Replace("'", "''") + "' and TeamId<>" + Convert.ToInt32(objHashtable["TeamId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(strSql, "")) > 0)
            {
                return "Team Code is already exists";
            }


            return "";
        }

        public string DeleteTeam(int TeamId)
        {

            string strSQLCommand = "";
           
            // Employees.Team is compared with the id written as a text literal. Only rows with
            // RecordStatus 1 block the delete; employees with any other status do not.
            string strSql = "SELECT Count(*) from Employees where Team='" + TeamId.ToString() + "' and RecordStatus=1";
            if (eTime_ExecuteScalarInt(strSql,"" ) == 0)
            {
                strSql = "Delete from Team where TeamId=" + TeamId.ToString();
                eTime_ExecuteNonQuery(strSql,"" );
                objLoggingManagement.InserLog(" Team Deleted ", "0", "0", "");
                strSQLCommand = "Team Deleted Successfully.";

            }
            else
            {
                strSQLCommand = "Deleted Failed. Its already Assigned to Some Employee";

            }




            return strSQLCommand;
        }
        public string GetTeamByName(string TeamId)
        {
            // This method takes a team id as text and returns that team's TeamCode. Blank input
            // returns an empty string without running a query.
            if (!string.IsNullOrWhiteSpace(TeamId))
            {
                string strSQl = "SELECT TeamCode from Team where Teamid='" + TeamId.Replace("'", "''") + "'";
                return eTime_ExecuteScalarStr(strSQl, "");
            }
            else
                return "";
        }
        public int  GetTeamIdByName(string TeamCode)
        {
            // This method takes a team code and returns its id. A null or blank code returns 0
            // without running a query.
            if (!string.IsNullOrWhiteSpace(TeamCode))
            {
                string strSQl = "SELECT Teamid from Team where TeamCode='" + TeamCode.Replace("'", "''") + "'";
                return eTime_ExecuteScalarInt(strSQl, "");
            }
            else
                return 0;
        }
        public Team GetstrSQLTeamDetails(int TeamId)
        {
            Team objTeam = new Team();
            string strSql = "select * from Team where TeamId=" + TeamId.ToString();
            DataTable dt = eTime_ReturnDataTable(strSql, "");
            // When no row matches, the caller gets a new Team with default property values.
            if (dt.Rows.Count > 0)
            {

                objTeam.TeamId = Convert.ToInt32(dt.Rows[0]["TeamId"].ToString());
                objTeam.TeamCode = dt.Rows[0]["TeamCode"].ToString();
                objTeam.TeamName = dt.Rows[0]["TeamName"].ToString();
            }
            dt.Dispose();
            return objTeam;
        }
    }
}
