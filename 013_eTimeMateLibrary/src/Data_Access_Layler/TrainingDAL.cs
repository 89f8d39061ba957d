/*
 * Adds, edits, deletes and reads rows of the Training table for the tenant given to the
 * constructor. AddorEditTraining calls validateTraining first and builds a command only when the
 * message is empty. The inherited generateUpdateCommand and generateInsertCommand turn the
 * hashtable's remaining keys into columns, so every key left in the table must be a Training
 * column name. GetTrainingDetails maps the first matching row onto a Training object and returns
 * the object's defaults when no row matches.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Data;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Data access for training courses (table Training).
    /// </summary>
    public class TrainingDAL : DatabaseGlobal
    {
        #region Variable Declration

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        #endregion Variable Declration

        #region Constructor

        /// <summary>
        /// The tenant also goes to the base DatabaseGlobal, whose query helpers every method here
        /// uses.
        /// </summary>
        public TrainingDAL(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        #endregion Constructor

        #region Training Details

        /// <summary>
        /// Adds the training when TrainingId is 0, otherwise updates the rows that
        /// FilterExpression selects. Returns the message to show.
        /// </summary>
        public string AddorEditTraining(Hashtable objHashtable, string FilterExpression)
        {
            // Validation runs before the id check, so a blank CourseName returns its message
            // without touching the table.
            string msg = validateTraining(objHashtable);
            string cmdstrsave = "";
            if (msg == "")
            {
                // Convert.ToInt32 turns a missing or null TrainingId into 0, so such a table is
                // treated as an add.
                if (Convert.ToInt32(objHashtable["TrainingId"]) > 0)
                {
                    // TrainingId is removed before the command is built so it is not written as a
                    // column; the rows to change come only from FilterExpression.
                    objHashtable.Remove("TrainingId");
                    cmdstrsave = generateUpdateCommand("Training", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "Training Updated Successfully.";
                }
                else
                {
                    // The id is dropped on insert too, so only the other keys become columns of
                    // the new row.
                    objHashtable.Remove("TrainingId");
                    cmdstrsave = generateInsertCommand("Training", objHashtable);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "Training Added Successfully.";
                }
            }
            else
            {
                return msg;
            }
        }

        public string validateTraining(Hashtable objHashtable)
        {
            // Convert.ToString turns a missing or null CourseName into an empty string, so it
            // fails this check just as a blank one does.
            if (Convert.ToString(objHashtable["CourseName"]).Trim() == "")
            {
                return "Please enter the Course name.";
            }
            return "";
        }

        public string DeleteTraining(int TrainingId)
        {
            // Success is reported whether or not a row had this id.
            eTime_ExecuteNonQuery_Parameterize("Delete from Training where TrainingId=@TrainingId", "", ("@TrainingId", TrainingId));
            return "Training Deleted Successfully.";
        }

        public Training GetTrainingDetails(int TrainingId)
        {
            Training objTraining = new Training();
            DataTable dtfillData = eTime_ExecuteDataTable_Parameterize("select * from Training where TrainingId=@TrainingId", "", ("@TrainingId", TrainingId));
            if (dtfillData.Rows.Count > 0)
            {
                DataRow dr = dtfillData.Rows[0];
                objTraining.TrainingId = Convert.ToInt32(dr["TrainingId"]);
                objTraining.CourseName = dr["CourseName"].ToString();
                // Nullable id columns fall back to 0; ToString of a null text column gives an
                // empty string.
                objTraining.CompanyId = dr["CompanyId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CompanyId"]);
                objTraining.Status = dr["Status"].ToString();
                // DateSchedule and TrainingTime keep the Training object's default values when the
                // column is null.
                if (dr["DateSchedule"] != DBNull.Value)
                {
                    objTraining.DateSchedule = Convert.ToDateTime(dr["DateSchedule"]);
                }
                if (dr["TrainingTime"] != DBNull.Value)
                {
                    objTraining.TrainingTime = Convert.ToDateTime(dr["TrainingTime"]);
                }
                objTraining.CoordinatorId = dr["CoordinatorId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CoordinatorId"]);
                objTraining.Location = dr["Location"].ToString();
                objTraining.Description = dr["Description"].ToString();
            }
            dtfillData.Dispose();
            return objTraining;
        }

        #endregion Training Details
    }
}
