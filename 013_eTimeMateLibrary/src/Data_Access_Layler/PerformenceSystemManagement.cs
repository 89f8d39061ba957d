using System;
using System.Collections.Generic;
using System.Data;
using eTimeMate_Library.ClassObj;
using System.Text;
using eTimeMate_Library;
using eTimeMate;
namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Data-access class for the performance module. It keeps the tenant context and the session
    /// user so that every helper DAL it creates (logging, settings, employee, data grid) works
    /// against the same tenant database and records the same user.
    /// </summary>
    public  class PerformenceSystemManagement : DatabaseGlobal
    {
        /// <summary>
        /// Tenant context kept for constructing the other DAL objects this class calls, such as
        /// SettingsDAL and EmployeeDAL, so they query the same tenant as the inherited helpers.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user passed on to every helper DAL created here, so that actions those helpers
        /// take or log are tied to the same user as this instance.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Created once in the constructor and reused by every add, edit, delete and assign method
        /// to write its success message to the audit log.
        /// </summary>
        LoggingDAL objLoggingDAL;
        /// <summary>
        /// The base constructor receives the same tenant, so the inherited eTime_* query helpers
        /// and the helper DAL objects built from _tenantDbContext all point at one database.
        /// </summary>
        public PerformenceSystemManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            // The logger is built after both fields are set because it needs the tenant and the
            // session user; any method that logs depends on this line having run.
            objLoggingDAL = new LoggingDAL(_tenantDbContext, objSessionSystemUser);
        }
        /// <summary>
        /// This function will return Perform_MasterSetting
        /// </summary>
        public Perform_MasterSetting GetPerform_MasterSetting()
        {
            // Perform_MasterSettings is used as a single-row table: only the first returned row is
            // read, and UpdatePerformenceMasterSettings keeps it at one row.
            string strSQL = "Select * from Perform_MasterSettings";
            DataTable objData = eTime_ReturnDataTable(strSQL);
            Perform_MasterSetting objModel = new Perform_MasterSetting();
            // When the table is empty the model keeps its defaults (0 for the reminder counts,
            // empty cycle months, false flags), so a caller cannot tell a missing settings row
            // apart from a saved row of zeros.
            if (objData.Rows.Count > 0)
            {
                // Each column is checked for DBNull before conversion because Convert.ToInt32 on
                // DBNull throws; a null reminder value is reported as 0.
                objModel.RemindBeforeEmployee = objData.Rows[0]["RemindBeforeEmployee"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["RemindBeforeEmployee"]);
                objModel.RemindAfterEmployee = objData.Rows[0]["RemindAfterEmployee"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["RemindAfterEmployee"]);
                objModel.RemindBeforeManager = objData.Rows[0]["RemindBeforeManager"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["RemindBeforeManager"]);
                objModel.RemindAfterManager = objData.Rows[0]["RemindAfterManager"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["RemindAfterManager"]);
                // Cycle-month columns are read as free text and returned unchanged; null becomes
                // an empty string rather than null so views can bind the value directly.
                objModel.MonthlyCycleMonth = objData.Rows[0]["MonthlyCycleMonth"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["MonthlyCycleMonth"]);
                objModel.QuartelyCycleMonth = objData.Rows[0]["QuartelyCycleMonth"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["QuartelyCycleMonth"]);
                objModel.SemiAnnualCycleMonth = objData.Rows[0]["SemiAnnualCycleMonth"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["SemiAnnualCycleMonth"]);
                objModel.AnnualCycleMonth = objData.Rows[0]["AnnualCycleMonth"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["AnnualCycleMonth"]);
                // Boolean columns are converted with Convert.ToBoolean, which accepts a bit or 0/1
                // value; null is treated as false.
                objModel.IsAssignGoalByManager = objData.Rows[0]["IsAssignGoalByManager"] == DBNull.Value ? false : Convert.ToBoolean(objData.Rows[0]["IsAssignGoalByManager"]);
                objModel.IsAnonymousDirePeerEmployee = objData.Rows[0]["IsAnonymousDirePeerEmployee"] == DBNull.Value ? false : Convert.ToBoolean(objData.Rows[0]["IsAnonymousDirePeerEmployee"]);

            }
            return objModel;
        }
        /// <summary>
        ///  This Function will Update Master setting
        /// </summary>
        public void UpdatePerformenceMasterSettings(Perform_MasterSetting objPerform_MasterSetting)
        {
            // Acts as an upsert on the single settings row: the count decides between update and
            // insert, so the first save creates the row and later saves overwrite it.
            string strSQL = "Select count(*) from Perform_MasterSettings";
            // Any positive count takes the update path, and the update below has no WHERE clause,
            // so every row in the table receives the same values; with the one row kept by this
            // method that is the settings row.
            if (eTime_ExecuteScalarInt(strSQL) > 0)
            {
                // The two booleans are written as "0" or "1" through Convert.ToInt32, and the
                // reminder numbers are written as quoted text, leaving conversion to the column
                // types to the database.
                strSQL = "Update Perform_MasterSettings set RemindBeforeEmployee='" + objPerform_MasterSetting.RemindBeforeEmployee.ToString() + "',RemindAfterEmployee='" + objPerform_MasterSetting.RemindAfterEmployee.ToString() + "',RemindBeforeManager='" + objPerform_MasterSetting.RemindBeforeManager.ToString() + "',RemindAfterManager='" + objPerform_MasterSetting.RemindAfterManager.ToString() + "',MonthlyCycleMonth='" + objPerform_MasterSetting.MonthlyCycleMonth + "',QuartelyCycleMonth='" + objPerform_MasterSetting.QuartelyCycleMonth + "',SemiAnnualCycleMonth='" + objPerform_MasterSetting.SemiAnnualCycleMonth + "',IsAnonymousDirePeerEmployee='" + Convert.ToInt32(objPerform_MasterSetting.IsAnonymousDirePeerEmployee).ToString() + "',IsAssignGoalByManager='" + Convert.ToInt32(objPerform_MasterSetting.IsAssignGoalByManager).ToString() + "',AnnualCycleMonth='" + objPerform_MasterSetting.AnnualCycleMonth + "'";
            }
            else
            {
                // Insert path for the first save; the column list and value list follow the same
                // order, so a new column must be added to both at the same position.
                strSQL = "Insert into Perform_MasterSettings(RemindBeforeEmployee,RemindAfterEmployee,RemindBeforeManager,RemindAfterManager,MonthlyCycleMonth,QuartelyCycleMonth,SemiAnnualCycleMonth,IsAnonymousDirePeerEmployee,IsAssignGoalByManager,AnnualCycleMonth) values('" + objPerform_MasterSetting.RemindBeforeEmployee.ToString() + "','" + objPerform_MasterSetting.RemindAfterEmployee.ToString() + "','" + objPerform_MasterSetting.RemindBeforeManager.ToString() + "','" + objPerform_MasterSetting.RemindAfterManager.ToString() + "','" + objPerform_MasterSetting.MonthlyCycleMonth + "','" + objPerform_MasterSetting.QuartelyCycleMonth + "','" + objPerform_MasterSetting.SemiAnnualCycleMonth + "','" + Convert.ToInt32(objPerform_MasterSetting.IsAnonymousDirePeerEmployee).ToString() + "','" + Convert.ToInt32(objPerform_MasterSetting.IsAssignGoalByManager).ToString() + "','" + objPerform_MasterSetting.AnnualCycleMonth + "')";
            }
            eTime_ExecuteNonQuery(strSQL);
            // The log line is written only after eTime_ExecuteNonQuery returns; if the statement
            // throws, nothing is logged.
            objLoggingDAL.InserLog("Performence Master settings updated/added successfully.");
        }
        /// <summary>
        /// This function will return datatable with rating scales
        /// </summary>
        public DataTable GetRatingScaleDataTable()
        {
            string strSQL;
            // Returns every rating scale with all columns, unfiltered; GetRatingScale returns the
            // single-record model instead.
            strSQL = "Select * from Perform_RatingScale";
            return (eTime_ReturnDataTable(strSQL));
        }

        /// <summary>
        /// Returns the active (RecordStatus=1) employees who have at least one review row for the
        /// form, with their company, department and location names. Because the joins are inner
        /// joins, an employee whose company, department or location row is missing is left out.
        /// ReviewFormId is placed into the SQL as given, so it must be numeric text.
        /// </summary>
        public DataTable GetReviewFormEmployees(string ReviewFormId)
        {
            // The distinct subquery collapses the many review rows per employee (one per question,
            // participant and cycle) into one id, so each employee appears once.
            string strSql = "select EmployeeCode,EmployeeName,EmployeeId,CompanySName,DepartmentSName,LocationName from Employees inner join companies on Employees.CompanyId=Companies.CompanyId inner join Departments on Employees.DepartmentId=Departments.DepartmentId inner join Locations on Employees.Location=Locations.LocationId where EmployeeId in (select distinct EmployeeId from Perform_EmployeesPerformReview where ReviewFormId="+ ReviewFormId+") and Employees.RecordStatus=1";
            return eTime_ReturnDataTable(strSql);
        }
        /// <summary>
        /// Looks up the target head count for one rating band in one attendance year;
        /// PerformenceRating is the band code stored by AddEditMarkingRating. What is returned when
        /// no band matches depends on eTime_ExecuteScalarInt.
        /// </summary>
        public int GetTargetEmployeeCountByRatinbgCodeAttendanceYear(int AttendanceYear,string PerformenceRating)
        {
            string strSql = "Select TargetEmployeeCount from Perform_MarkingRating where AttendanceYear=" + AttendanceYear.ToString()+" and PerformenceRating='"+ PerformenceRating + "'";
            return eTime_ExecuteScalarInt(strSql);

        }
        /// <summary>
        /// Records the uploaded file name on one review row. A null name is stored as an empty
        /// string, and the id text is parsed with Convert.ToInt32, which throws FormatException for
        /// non-numeric input before any SQL runs.
        /// </summary>
        public void UpdateEmployeesPerformReviewFullFileName(string FullFileName,string  EmployeesPerformReviewId)
        {
            string strSql = "Update Perform_EmployeesPerformReview set FullFileName=@FullFileName where EmployeesPerformReviewId=@EmployeesPerformReviewId";
            eTime_ExecuteNonQuery_Parameterize(strSql, "", ("@FullFileName", FullFileName ?? ""), ("@EmployeesPerformReviewId", Convert.ToInt32(EmployeesPerformReviewId)));

        }
        /// <summary>
        /// Reads back the file name stored by UpdateEmployeesPerformReviewFullFileName for one
        /// review row; the id is parsed the same way and must be numeric.
        /// </summary>
        public string GetEmployeesPerformReviewFullFileName(string EmployeesPerformReviewId)
        {
            string strSql = "select  FullFileName from Perform_EmployeesPerformReview  where EmployeesPerformReviewId=@EmployeesPerformReviewId";
            return eTime_ExecuteScalarString_Parameterize(strSql, "", ("@EmployeesPerformReviewId", Convert.ToInt32(EmployeesPerformReviewId))); ;

        }

        /// <summary>
        /// This function will return Perform_RatingScale rating scale
        /// </summary>
        public Perform_RatingScale GetRatingScale(string RatingScaleId)
        {
            // RatingScaleId is placed directly into the SQL text, so callers pass the numeric id
            // as a string; SaveReviewForm passes a question's RatingScaleId.ToString().
            string strSQL = "Select * from Perform_RatingScale where RatingScaleId=" + RatingScaleId;
            DataTable objData = eTime_ReturnDataTable(strSQL);
            Perform_RatingScale objModel = new Perform_RatingScale();
            // When no scale matches, the returned model has RatingScaleId 0, an empty ScaleName
            // and TotalStarNumber 0, not null, so callers must check the id to detect a missing
            // scale.
            if (objData.Rows.Count > 0)
            {
                // RatingScaleId and ScaleName are converted without a DBNull check, so the code
                // relies on both columns being filled for every stored scale.
                objModel.RatingScaleId = Convert.ToInt32(objData.Rows[0]["RatingScaleId"]);
                objModel.ScaleName = Convert.ToString(objData.Rows[0]["ScaleName"]);
                // A scale has ten label slots; slots a scale does not use come back as empty
                // strings rather than null.
                objModel.Point1Scale = objData.Rows[0]["Point1Scale"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["Point1Scale"]);
                objModel.Point2Scale = objData.Rows[0]["Point2Scale"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["Point2Scale"]);
                objModel.Point3Scale = objData.Rows[0]["Point3Scale"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["Point3Scale"]);
                objModel.Point4Scale = objData.Rows[0]["Point4Scale"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["Point4Scale"]);
                objModel.Point5Scale = objData.Rows[0]["Point5Scale"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["Point5Scale"]);
                objModel.Point6Scale = objData.Rows[0]["Point6Scale"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["Point6Scale"]);
                objModel.Point7Scale = objData.Rows[0]["Point7Scale"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["Point7Scale"]);
                objModel.Point8Scale = objData.Rows[0]["Point8Scale"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["Point8Scale"]);
                objModel.Point9Scale = objData.Rows[0]["Point9Scale"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["Point9Scale"]);
                objModel.Point10Scale = objData.Rows[0]["Point10Scale"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["Point10Scale"]);
                // TotalStarNumber is the number of points on the scale; SaveReviewForm divides a
                // question's weightage by it to get the weight of one star.
                objModel.TotalStarNumber = objData.Rows[0]["TotalStarNumber"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["TotalStarNumber"]);
            }
            return objModel;
        }

        /// <summary>
        /// This Function will AddEdit  Perform_RatingScale rating scale
        /// </summary>
        public string AddEditRatingScale(Perform_RatingScale objPerform_RatingScale)
        {
            string strSQL;
            // Duplicate-name check that excludes the record's own id, so re-saving an existing
            // scale under its unchanged name passes. A new scale has RatingScaleId 0, so it is
            // compared against every stored scale.
            strSQL = "Select count(*) from Perform_RatingScale where ScaleName=@ScaleName and RatingScaleId<>" + objPerform_RatingScale.RatingScaleId.ToString();
            // ScaleName is bound as a parameter and a null name is compared as an empty string.
            if (eTime_ExecuteScalarInt_Parameterize(strSQL, "", ("@ScaleName", objPerform_RatingScale.ScaleName ?? "")) > 0)
            {
                return "Rating Scale is already exist.";
            }
            // The blank-name check runs after the duplicate check, so a blank name that matches an
            // already stored blank name is reported as a duplicate rather than as missing.
            if (string.IsNullOrWhiteSpace(objPerform_RatingScale.ScaleName))
            {
                return "Please enter scale name.";
            }

            // A positive id means edit, and zero or a negative id means insert; the id comes from
            // the model, so the caller must keep the id of a loaded scale when posting it back.
            if (objPerform_RatingScale.RatingScaleId > 0)
            {
                // Only TotalStarNumber and the id are written into the text; the name and the ten
                // labels use the named parameters bound below, which serve both the update and the
                // insert.
                strSQL = "Update Perform_RatingScale set ScaleName=@ScaleName,Point1Scale=@Point1Scale,Point2Scale=@Point2Scale,Point3Scale=@Point3Scale,Point4Scale=@Point4Scale,Point5Scale=@Point5Scale,Point6Scale=@Point6Scale,Point7Scale=@Point7Scale,Point8Scale=@Point8Scale,Point9Scale=@Point9Scale,Point10Scale=@Point10Scale,TotalStarNumber='" + objPerform_RatingScale.TotalStarNumber.ToString() + "' where RatingScaleId=" + objPerform_RatingScale.RatingScaleId.ToString();
            }
            else
            {

                strSQL = "Insert into Perform_RatingScale(ScaleName,Point1Scale,Point2Scale,Point3Scale,Point4Scale,Point5Scale,Point6Scale,Point7Scale,Point8Scale,Point9Scale,Point10Scale,TotalStarNumber) values(@ScaleName,@Point1Scale,@Point2Scale,@Point3Scale,@Point4Scale,@Point5Scale,@Point6Scale,@Point7Scale,@Point8Scale,@Point9Scale,@Point10Scale,'" + objPerform_RatingScale.TotalStarNumber.ToString() + "')";
            }
            // The same eleven parameters are supplied for both statements; each null label is
            // stored as an empty string, matching what GetRatingScale returns for null.
            eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ScaleName", objPerform_RatingScale.ScaleName ?? ""),
                ("@Point1Scale", objPerform_RatingScale.Point1Scale ?? ""), ("@Point2Scale", objPerform_RatingScale.Point2Scale ?? ""), ("@Point3Scale", objPerform_RatingScale.Point3Scale ?? ""),
                ("@Point4Scale", objPerform_RatingScale.Point4Scale ?? ""), ("@Point5Scale", objPerform_RatingScale.Point5Scale ?? ""), ("@Point6Scale", objPerform_RatingScale.Point6Scale ?? ""),
                ("@Point7Scale", objPerform_RatingScale.Point7Scale ?? ""), ("@Point8Scale", objPerform_RatingScale.Point8Scale ?? ""), ("@Point9Scale", objPerform_RatingScale.Point9Scale ?? ""),
                ("@Point10Scale", objPerform_RatingScale.Point10Scale ?? ""));
            objLoggingDAL.InserLog("RatingScale updated/added successfully.");
            // Every outcome is returned as a message string, not an exception or status code, so
            // callers can tell success from a rejection only by the text.
            return "Rating Scale Saved Successfully.";
        }
        /// <summary>
        /// Deletes a rating scale only when nothing refers to it; a reference from a review form
        /// question or from an HRMS survey question blocks the delete and returns a message
        /// instead.
        /// </summary>
        public string DeleteRatingScale(string RatingScaleId)
        {

            string strSQL;
            // First reference check: any review form question that uses this scale blocks the
            // delete, so stored questions always keep a scale to look up.
            strSQL = "Select count(*) from Perform_ReviewFormQuestionaire where RatingScaleId=" + RatingScaleId;
            if (eTime_ExecuteScalarInt(strSQL) > 0)
            {
                return "Rating Scale is already assigned to review form.";
            }
            // Second reference check, against the survey question table, which shares the scale
            // records with this module.
            strSQL = "Select count(*) from HRMS_Question where RatingScaleId=" + RatingScaleId;
            if (eTime_ExecuteScalarInt(strSQL) > 0)
            {
                return "Rating Scale is already assigned to Survey  Question.";
            }
            // Reached only when both counts are zero; the delete and the log run as separate
            // statements.
            strSQL = "Delete from Perform_RatingScale where RatingScaleId=" + RatingScaleId;
            eTime_ExecuteNonQuery(strSQL);
            objLoggingDAL.InserLog("RatingScale deleted successfully.");
            return "Rating scale deleted successfully.";

        }


        /// <summary>
        /// This function will return datatable with marking ratings
        /// </summary>
        public DataTable GetRatingMarkingDataTable(int AttendanceYear = 0)
        {
            // Returns the marking-rating bands, either all of them or those for one attendance
            // year.
            string strSQL;
            strSQL = "Select * from Perform_MarkingRating";

            // The default AttendanceYear of 0, or any value below 1, means no year filter, so
            // every band of every year is returned.
            if (AttendanceYear > 0)
            {
                strSQL += " where AttendanceYear=" + AttendanceYear.ToString();
            }
            return (eTime_ReturnDataTable(strSQL));
        }
        /// <summary>
        /// This function will return Perform_MarkingRating 
        /// </summary>
        public Perform_MarkingRating GetMarkingRating(string MarkingRatingId)
        {
            // MarkingRatingId is placed into the SQL as given and must be numeric text.
            string strSQL = "Select * from Perform_MarkingRating where MarkingRatingId=" + MarkingRatingId;
            DataTable objData = eTime_ReturnDataTable(strSQL);
            Perform_MarkingRating objModel = new Perform_MarkingRating();
            // With no match, the model keeps its defaults: id 0, zero scores and no date strings.
            if (objData.Rows.Count > 0)
            {
                objModel.MarkingRatingId = Convert.ToInt32(objData.Rows[0]["MarkingRatingId"]);
                // Each numeric column falls back to 0 when null; MinScore and MaxScore are
                // decimals because GetEmployeeReviewFormWithCompetency compares a fractional score
                // against them.
                objModel.AttendanceYear = objData.Rows[0]["AttendanceYear"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["AttendanceYear"]);
                objModel.TargetEmployeeCount = objData.Rows[0]["TargetEmployeeCount"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["TargetEmployeeCount"]);
                objModel.MinScore = objData.Rows[0]["MinScore"] == DBNull.Value ? 0 : Convert.ToDecimal(objData.Rows[0]["MinScore"]);
                objModel.MaxScore = objData.Rows[0]["MaxScore"] == DBNull.Value ? 0 : Convert.ToDecimal(objData.Rows[0]["MaxScore"]);
                // PerformenceRating is the band code that GetEmployeeReviewFormWithCompetency
                // reports as RatingCode when a score falls inside this band.
                objModel.PerformenceRating = objData.Rows[0]["PerformenceRating"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["PerformenceRating"]);
                objModel.IncrementPercentage = objData.Rows[0]["IncrementPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(objData.Rows[0]["IncrementPercentage"]);
                // Dates are returned as yyyy-MM-dd strings, and null becomes the fixed text
                // 1900-01-01, so the UI always receives a date-shaped string.
                objModel.AttendanceYearBeginDate = objData.Rows[0]["AttendanceYearBeginDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objData.Rows[0]["AttendanceYearBeginDate"]).ToString("yyyy-MM-dd");
                objModel.AttendanceYearEndDate = objData.Rows[0]["AttendanceYearEndDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objData.Rows[0]["AttendanceYearEndDate"]).ToString("yyyy-MM-dd");

            }
            return objModel;
        }

        /// <summary>
        /// This Function will AddEdit  Perform_MarkingRating
        /// </summary>
        public string AddEditMarkingRating(Perform_MarkingRating objPerform_MarkingRating)
        {
            string strSQL = "";

            // A positive id updates that band; otherwise a new band is inserted. This method does
            // no lookup before saving.
            if (objPerform_MarkingRating.MarkingRatingId > 0)
            {
                // Every value, numbers included, is sent as quoted text; the begin and end dates
                // are written as the strings the model carries, in the yyyy-MM-dd form
                // GetMarkingRating produces.
                strSQL = "Update Perform_MarkingRating set AttendanceYear='" + objPerform_MarkingRating.AttendanceYear.ToString() + "',MinScore='" + objPerform_MarkingRating.MinScore.ToString() + "',MaxScore='" + objPerform_MarkingRating.MaxScore.ToString() + "',PerformenceRating='" + objPerform_MarkingRating.PerformenceRating + "',IncrementPercentage='" + objPerform_MarkingRating.IncrementPercentage.ToString() + "',AttendanceYearBeginDate='" + objPerform_MarkingRating.AttendanceYearBeginDate + "',AttendanceYearEndDate='" + objPerform_MarkingRating.AttendanceYearEndDate + "',TargetEmployeeCount='" + objPerform_MarkingRating.TargetEmployeeCount.ToString() + "' where MarkingRatingId=" + objPerform_MarkingRating.MarkingRatingId.ToString();
            }
            else
            {

                // The insert column order differs from the update's field order; each value here
                // lines up with its column in this statement's own list.
                strSQL = "Insert into Perform_MarkingRating(AttendanceYear,MinScore,MaxScore,PerformenceRating,IncrementPercentage,TargetEmployeeCount,AttendanceYearBeginDate,AttendanceYearEndDate) values('" + objPerform_MarkingRating.AttendanceYear.ToString() + "','" + objPerform_MarkingRating.MinScore.ToString() + "','" + objPerform_MarkingRating.MaxScore.ToString() + "','" + objPerform_MarkingRating.PerformenceRating + "','" + objPerform_MarkingRating.IncrementPercentage.ToString() + "','" + objPerform_MarkingRating.TargetEmployeeCount.ToString() + "','" + objPerform_MarkingRating.AttendanceYearBeginDate + "','" + objPerform_MarkingRating.AttendanceYearEndDate + "')";
            }
            eTime_ExecuteNonQuery(strSQL);
            objLoggingDAL.InserLog("MarkingRating Updated/Added successfully.");
            // Returns a fixed success text; a failing statement surfaces as an exception from the
            // helper instead.
            return "Marking Rating Saved Successfully.";
        }
        /// <summary>
        /// Deletes one band by id. Unlike the rating-scale and competency deletes, no reference
        /// count is checked before the delete.
        /// </summary>
        public string DeleteMarkingRating(string MarkingRatingId)
        {


            string strSQL;
            // MarkingRatingId is placed into the SQL as given and must be numeric text.
            strSQL = "Delete from Perform_MarkingRating where MarkingRatingId=" + MarkingRatingId;
            eTime_ExecuteNonQuery(strSQL);
            objLoggingDAL.InserLog("MarkingRating Deleted successfully.");
            return "Marking Rating deleted successfully.";
        }
        /// <summary>
        /// This function will return datatable with competencies
        /// </summary>
        public DataTable GetCompetencyRepositaryDataTable()
        {
            string strSQL;
            // Returns every competency record with all columns, unfiltered.
            strSQL = "Select * from Perform_CompetencyRepositary";
            return (eTime_ReturnDataTable(strSQL));
        }
        /// <summary>
        /// This function will return Perform_CompetencyRepositary 
        /// </summary>
        public Perform_CompetencyRepositary GetCompetencyRepositary(string CompetencyRepositaryId)
        {
            // CompetencyRepositaryId is placed into the SQL as given and must be numeric text.
            string strSQL = "Select * from Perform_CompetencyRepositary where CompetencyRepositaryId=" + CompetencyRepositaryId;
            DataTable objData = eTime_ReturnDataTable(strSQL);
            Perform_CompetencyRepositary objModel = new Perform_CompetencyRepositary();
            // With no match, the returned model has id 0 and empty name and description.
            if (objData.Rows.Count > 0)
            {
                // The id is converted without a DBNull check, since it is the key of the row
                // found; name and description fall back to empty strings.
                objModel.CompetencyRepositaryId = Convert.ToInt32(objData.Rows[0]["CompetencyRepositaryId"]);
                objModel.CompetencyName = objData.Rows[0]["CompetencyName"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["CompetencyName"]);
                objModel.CompetencyDescription = objData.Rows[0]["CompetencyDescription"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["CompetencyDescription"]);
            }
            return objModel;
        }

        /// <summary>
        /// This Function will AddEdit  Perform_CompetencyRepositary
        /// </summary>
        public string AddEditCompetencyRepositary(Perform_CompetencyRepositary objPerform_CompetencyRepositary)
        {
            string strSQL;

            // Duplicate-name check that skips the record's own id, so a rename to an unused name
            // or a re-save under the same name passes; a new record (id 0) is checked against all
            // competencies.
            strSQL = "Select count(*) from Perform_CompetencyRepositary where CompetencyName='" + objPerform_CompetencyRepositary.CompetencyName + "' and CompetencyRepositaryId<>" + objPerform_CompetencyRepositary.CompetencyRepositaryId.ToString();
            if (eTime_ExecuteScalarInt(strSQL) > 0)
            {
                return "Competency is already exist.";
            }

            // A positive id updates; otherwise a new competency is inserted with the given name
            // and description.
            if (objPerform_CompetencyRepositary.CompetencyRepositaryId > 0)
            {
                strSQL = "Update Perform_CompetencyRepositary set CompetencyName='" + objPerform_CompetencyRepositary.CompetencyName + "',CompetencyDescription='" + objPerform_CompetencyRepositary.CompetencyDescription + "' where CompetencyRepositaryId=" + objPerform_CompetencyRepositary.CompetencyRepositaryId.ToString();
            }
            else
            {

                strSQL = "Insert into Perform_CompetencyRepositary(CompetencyName,CompetencyDescription) values('" + objPerform_CompetencyRepositary.CompetencyName + "','" + objPerform_CompetencyRepositary.CompetencyDescription + "')";
            }
            eTime_ExecuteNonQuery(strSQL);
            objLoggingDAL.InserLog("CompetencyRepositary Updated/Added successfully.");
            return "Competency Saved Successfully.";
        }
        /// <summary>
        /// Deletes a competency only when no review form question refers to it.
        /// </summary>
        public string DeleteCompetencyRepositary(string CompetencyRepositaryId)
        {
            string strSQL;

            // Any form question that points at this competency blocks the delete, because the
            // reporting queries inner-join questions to competencies and would lose those rows.
            strSQL = "Select count(*) from Perform_ReviewFormQuestionaire where CompetencyRepositaryId=" + CompetencyRepositaryId;
            if (eTime_ExecuteScalarInt(strSQL) > 0)
            {
                return "Competency is already assigned to review form.";
            }
            // Reached only when the reference count is zero.
            strSQL = "Delete from Perform_CompetencyRepositary where CompetencyRepositaryId=" + CompetencyRepositaryId;
            eTime_ExecuteNonQuery(strSQL);
            objLoggingDAL.InserLog("CompetencyRepositary Deleted successfully.");
            return "Competency deleted successfully.";
        }

        /// <summary>
        /// This function will return datatable with review structures
        /// </summary>
        public DataTable GetReviewStructureDataTable()
        {
            string strSQL;
            // Returns every review structure with all columns, unfiltered.
            strSQL = "Select * from Perform_ReviewStructure";
            return (eTime_ReturnDataTable(strSQL));
        }
        /// <summary>
        /// This function will return Perform_ReviewStructure 
        /// </summary>
        public Perform_ReviewStructure GetReviewStructure(string ReviewStructureId)
        {
            // ReviewStructureId is placed into the SQL as given; SaveReviewForm calls this with
            // the form's structure id converted to text.
            string strSQL = "Select * from Perform_ReviewStructure where ReviewStructureId=" + ReviewStructureId;
            DataTable objData = eTime_ReturnDataTable(strSQL);
            Perform_ReviewStructure objModel = new Perform_ReviewStructure();
            // With no match, every flag on the returned model is 0, so SaveReviewForm's
            // consistency checks against a missing structure all pass.
            if (objData.Rows.Count > 0)
            {
                objModel.ReviewStructureId = Convert.ToInt32(objData.Rows[0]["ReviewStructureId"]);
                // A null period is reported as Monthly; AssignReviewFormtoEmployees also uses a
                // one-month cycle for Monthly and for any value it does not recognise.
                objModel.ReviewPeroid = objData.Rows[0]["ReviewPeroid"] == DBNull.Value ? "Monthly" : Convert.ToString(objData.Rows[0]["ReviewPeroid"]);
                objModel.ReviewStructureName = objData.Rows[0]["ReviewStructureName"] == DBNull.Value ? "" : Convert.ToString(objData.Rows[0]["ReviewStructureName"]);
                // The participant switches are kept as int 0/1 rather than bool; SaveReviewForm
                // turns them into booleans with Convert.ToBoolean, where any non-zero value counts
                // as true.
                objModel.IsEmployeeReviewHimself = objData.Rows[0]["IsEmployeeReviewHimself"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["IsEmployeeReviewHimself"]);
                // Null day counts are reported as 0.
                objModel.NumberOfDaysFormCloseEmployee = objData.Rows[0]["NumberOfDaysFormCloseEmployee"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["NumberOfDaysFormCloseEmployee"]);
                objModel.IsManagerReviewEmployee = objData.Rows[0]["IsManagerReviewEmployee"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["IsManagerReviewEmployee"]);
                objModel.IsIncludePrimaryManager = objData.Rows[0]["IsIncludePrimaryManager"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["IsIncludePrimaryManager"]);
                objModel.IsIncludeSecondaryManager = objData.Rows[0]["IsIncludeSecondaryManager"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["IsIncludeSecondaryManager"]);
                objModel.NumberOfDaysFormCloseManager = objData.Rows[0]["NumberOfDaysFormCloseManager"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["NumberOfDaysFormCloseManager"]);
                objModel.IsDirectEmployeeReviewManager = objData.Rows[0]["IsDirectEmployeeReviewManager"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["IsDirectEmployeeReviewManager"]);
                objModel.IsReviewPeerEmployee = objData.Rows[0]["IsReviewPeerEmployee"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["IsReviewPeerEmployee"]);
                objModel.NumberOfDaysFormCloseDirectReportee = objData.Rows[0]["NumberOfDaysFormCloseDirectReportee"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["NumberOfDaysFormCloseDirectReportee"]);

                // FormOpenDay is read the same way as the day counts, with 0 when null.
                objModel.FormOpenDay = objData.Rows[0]["FormOpenDay"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["FormOpenDay"]);

                // Anonymity switches use the same 0/1 int form as the participant switches.
                objModel.IsMakeAnnonymousManager = objData.Rows[0]["IsMakeAnnonymousManager"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["IsMakeAnnonymousManager"]);
                objModel.IsMakeAnnonymousEmployee = objData.Rows[0]["IsMakeAnnonymousEmployee"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["IsMakeAnnonymousEmployee"]);
            }
            return objModel;
        }

        /// <summary>
        /// This Function will AddEdit  Perform_ReviewStructure
        /// </summary>
        public string AddEditReviewStructure(Perform_ReviewStructure objPerform_ReviewStructure)
        {
            string strSQL;
            // Duplicate-name check excluding the record's own id, the same pattern used for scales
            // and competencies.
            strSQL = "Select count(*) from Perform_ReviewStructure where ReviewStructureName='" + objPerform_ReviewStructure.ReviewStructureName + "' and ReviewStructureId<>" + objPerform_ReviewStructure.ReviewStructureId.ToString();
            if (eTime_ExecuteScalarInt(strSQL) > 0)
            {
                return "ReviewStructure is already exist.";
            }
            // A positive id edits the structure; otherwise a new one is inserted. Editing does not
            // touch review rows already created from forms that use this structure.
            if (objPerform_ReviewStructure.ReviewStructureId > 0)
            {
                // All fields, including the 0/1 switches, are written as quoted text; the
                // structure name is both a field and part of the log line below.
                strSQL = "Update Perform_ReviewStructure set ReviewPeroid='" + objPerform_ReviewStructure.ReviewPeroid + "',IsEmployeeReviewHimself='" + objPerform_ReviewStructure.IsEmployeeReviewHimself.ToString() + "',ReviewStructureName='" + objPerform_ReviewStructure.ReviewStructureName + "',NumberOfDaysFormCloseEmployee='" + objPerform_ReviewStructure.NumberOfDaysFormCloseEmployee.ToString() + "',IsManagerReviewEmployee='" + objPerform_ReviewStructure.IsManagerReviewEmployee.ToString() + "',IsIncludePrimaryManager='" + objPerform_ReviewStructure.IsIncludePrimaryManager.ToString() + "',IsIncludeSecondaryManager='" + objPerform_ReviewStructure.IsIncludeSecondaryManager.ToString() + "',NumberOfDaysFormCloseManager='" + objPerform_ReviewStructure.NumberOfDaysFormCloseManager.ToString() + "',IsDirectEmployeeReviewManager='" + objPerform_ReviewStructure.IsDirectEmployeeReviewManager.ToString() + "',IsReviewPeerEmployee='" + objPerform_ReviewStructure.IsReviewPeerEmployee.ToString() + "',NumberOfDaysFormCloseDirectReportee='" + objPerform_ReviewStructure.NumberOfDaysFormCloseDirectReportee.ToString() + "',FormOpenDay='" + objPerform_ReviewStructure.FormOpenDay.ToString() + "',IsMakeAnnonymousManager='" + objPerform_ReviewStructure.IsMakeAnnonymousManager.ToString() + "',IsMakeAnnonymousEmployee='" + objPerform_ReviewStructure.IsMakeAnnonymousEmployee.ToString() + "' where ReviewStructureId=" + objPerform_ReviewStructure.ReviewStructureId.ToString();
            }
            else
            {

                strSQL = "Insert into Perform_ReviewStructure(ReviewPeroid,ReviewStructureName,IsEmployeeReviewHimself,NumberOfDaysFormCloseEmployee,IsManagerReviewEmployee,IsIncludePrimaryManager, IsIncludeSecondaryManager,NumberOfDaysFormCloseManager,IsReviewPeerEmployee,IsDirectEmployeeReviewManager,NumberOfDaysFormCloseDirectReportee,FormOpenDay,IsMakeAnnonymousManager,IsMakeAnnonymousEmployee) values('" + objPerform_ReviewStructure.ReviewPeroid + "','" + objPerform_ReviewStructure.ReviewStructureName + "','" + objPerform_ReviewStructure.IsEmployeeReviewHimself.ToString() + "','" + objPerform_ReviewStructure.NumberOfDaysFormCloseEmployee.ToString() + "','" + objPerform_ReviewStructure.IsManagerReviewEmployee.ToString() + "','" + objPerform_ReviewStructure.IsIncludePrimaryManager.ToString() + "','" + objPerform_ReviewStructure.IsIncludeSecondaryManager.ToString() + "','" + objPerform_ReviewStructure.NumberOfDaysFormCloseManager.ToString() + "','" + objPerform_ReviewStructure.IsDirectEmployeeReviewManager.ToString() + "','" + objPerform_ReviewStructure.IsReviewPeerEmployee.ToString() + "','" + objPerform_ReviewStructure.NumberOfDaysFormCloseDirectReportee.ToString() + "','" + objPerform_ReviewStructure.FormOpenDay.ToString() + "','" + objPerform_ReviewStructure.IsMakeAnnonymousManager.ToString() + "','" + objPerform_ReviewStructure.IsMakeAnnonymousEmployee.ToString() + "')";
            }
            eTime_ExecuteNonQuery(strSQL);
            // The log line includes the structure name from the model, so it reads the same for an
            // add and for an edit.
            objLoggingDAL.InserLog("ReviewStructure " + objPerform_ReviewStructure.ReviewStructureName + " Added/Updated successfully.");
            return "ReviewStructure Saved Successfully.";
        }
        /// <summary>
        /// Deletes a review structure only when no review form refers to it.
        /// </summary>
        public string DeleteReviewStructure(string ReviewStructureId)
        {
            string strSQL;
            // Any review form using this structure blocks the delete, since GetReviewFormDataTable
            // and AssignReviewFormtoEmployees join forms to their structures.
            strSQL = "Select count(*) from Perform_ReviewForm where ReviewStructureId=" + ReviewStructureId;
            if (eTime_ExecuteScalarInt(strSQL) > 0)
            {
                return "ReviewStructure is already assigned.";
            }
            // The name is read before the delete because the row is gone afterwards and the log
            // line needs it.
            strSQL = "select ReviewStructureName from Perform_ReviewStructure where ReviewStructureId=" + ReviewStructureId;
            string ReviewStructureName = eTime_ExecuteScalarStr(strSQL);
            strSQL = "Delete from Perform_ReviewStructure where ReviewStructureId=" + ReviewStructureId;
            eTime_ExecuteNonQuery(strSQL);
            objLoggingDAL.InserLog("ReviewStructure " + ReviewStructureName + " Deleted successfully.");
            return "ReviewStructure deleted successfully.";

        }

        /// <summary>
        /// This function will return datatable with review forms
        /// </summary>
        public DataTable GetReviewFormDataTable()
        {
            string strSQL;
            // Lists forms with their structure name; because of the inner join, a form whose
            // structure row no longer exists does not appear.
            strSQL = "Select ReviewFormId,ReviewFormName,ReviewStructureName,ReviewPeriodBeginMonth,ReviewPeriodEndMonth,ApplicableYear from Perform_ReviewForm inner join Perform_ReviewStructure on Perform_ReviewForm.ReviewStructureId=Perform_ReviewStructure.ReviewStructureId";
            return (eTime_ReturnDataTable(strSQL));
        }
        /// <summary>
        /// This function will return Perform_ReviewForm 
        /// </summary>
        public Perform_ReviewForm GetReviewForm(string ReviewFormId)
        {
            // ReviewFormId is placed into the SQL as given; a value such as "0" for a new form
            // finds nothing and yields an empty model.
            string strSQL = "Select * from Perform_ReviewForm where ReviewFormId=" + ReviewFormId;
            DataTable objData = eTime_ReturnDataTable(strSQL);
            Perform_ReviewForm objModel = new Perform_ReviewForm();
            // A new, unsaved form starts with the current year as its applicable year.
            objModel.ApplicableYear = DateTime.Now.Year;
            // The question list is created before the lookup so callers can always iterate it,
            // even when the form does not exist.
            objModel.objPerform_ReviewFormQuestionaireList = new List<Perform_ReviewFormQuestionaire>();
            if (objData.Rows.Count > 0)
            {
                objModel.ReviewFormId = Convert.ToInt32(objData.Rows[0]["ReviewFormId"]);
                // ReviewFormName is converted without a DBNull check; Convert.ToString on DBNull
                // gives an empty string.
                objModel.ReviewFormName = Convert.ToString(objData.Rows[0]["ReviewFormName"]);
                objModel.ReviewStructureId = objData.Rows[0]["ReviewStructureId"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["ReviewStructureId"]);
                objModel.CompanyId = objData.Rows[0]["CompanyId"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["CompanyId"]);
                objModel.DepartmentId = objData.Rows[0]["DepartmentId"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DepartmentId"]);
                objModel.CategoryId = objData.Rows[0]["CategoryId"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["CategoryId"]);
                objModel.LocationId = objData.Rows[0]["LocationId"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["LocationId"]);
                objModel.DesignationId = objData.Rows[0]["DesignationId"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DesignationId"]);
                // Each date is reformatted to yyyy-MM-dd for the view; null becomes the text
                // 1900-01-01.
                objModel.ReviewPeriodBeginMonth = objData.Rows[0]["ReviewPeriodBeginMonth"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objData.Rows[0]["ReviewPeriodBeginMonth"]).ToString("yyyy-MM-dd");
                objModel.ReviewPeriodEndMonth = objData.Rows[0]["ReviewPeriodEndMonth"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objData.Rows[0]["ReviewPeriodEndMonth"]).ToString("yyyy-MM-dd");
                // ApplicableYear is assigned twice; the later assignment of the same column
                // decides the value, and it gives the current year for null instead of 0.
                objModel.ApplicableYear = objData.Rows[0]["ApplicableYear"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["ApplicableYear"]);
                objModel.GoalSettingsBeginDate = objData.Rows[0]["GoalSettingsBeginDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objData.Rows[0]["GoalSettingsBeginDate"]).ToString("yyyy-MM-dd");
                objModel.GoalSettingsEndDate = objData.Rows[0]["GoalSettingsEndDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objData.Rows[0]["GoalSettingsEndDate"]).ToString("yyyy-MM-dd");
                objModel.SelfAssesmentBeginDate = objData.Rows[0]["SelfAssesmentBeginDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objData.Rows[0]["SelfAssesmentBeginDate"]).ToString("yyyy-MM-dd");
                objModel.SelfAssesmentEndDate = objData.Rows[0]["SelfAssesmentEndDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objData.Rows[0]["SelfAssesmentEndDate"]).ToString("yyyy-MM-dd");
                objModel.ManagerAssesmentBeginDate = objData.Rows[0]["ManagerAssesmentBeginDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objData.Rows[0]["ManagerAssesmentBeginDate"]).ToString("yyyy-MM-dd");
                objModel.ManagerAssesmentEndDate = objData.Rows[0]["ManagerAssesmentEndDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objData.Rows[0]["ManagerAssesmentEndDate"]).ToString("yyyy-MM-dd");
                objModel.ApplicableYear = objData.Rows[0]["ApplicableYear"] == DBNull.Value ? DateTime.Now.Year : Convert.ToInt32(objData.Rows[0]["ApplicableYear"]);
                // The Default* fields hold the per-form defaults for questions; SaveReviewForm
                // compares the participant defaults against the structure's switches.
                objModel.DefaultCompetencyRepositaryId = objData.Rows[0]["DefaultCompetencyRepositaryId"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultCompetencyRepositaryId"]);
                objModel.DefaultRatingScaleId = objData.Rows[0]["DefaultRatingScaleId"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultRatingScaleId"]);
                objModel.DefaultIsBelongToTotalRating = objData.Rows[0]["DefaultIsBelongToTotalRating"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultIsBelongToTotalRating"]);
                objModel.DefaultIsBelongToSelf = objData.Rows[0]["DefaultIsBelongToSelf"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultIsBelongToSelf"]);
                objModel.DefaultIsBelongToDirectReportee = objData.Rows[0]["DefaultIsBelongToDirectReportee"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultIsBelongToDirectReportee"]);
                objModel.DefaultIsBelongToPeerEmployee = objData.Rows[0]["DefaultIsBelongToPeerEmployee"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultIsBelongToPeerEmployee"]);
                objModel.DefaultIsBelongtoManager = objData.Rows[0]["DefaultIsBelongtoManager"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultIsBelongtoManager"]);
                objModel.DefaultIsConsiderEmployeeRatingInFinalTotal = objData.Rows[0]["DefaultIsConsiderEmployeeRatingInFinalTotal"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultIsConsiderEmployeeRatingInFinalTotal"]);
                objModel.DefaultIsConsiderDirectReporteeInFinalTotal = objData.Rows[0]["DefaultIsConsiderDirectReporteeInFinalTotal"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultIsConsiderDirectReporteeInFinalTotal"]);
                objModel.DefaultIsConsiderPrimaryManagerRatingInFinalTotal = objData.Rows[0]["DefaultIsConsiderPrimaryManagerRatingInFinalTotal"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultIsConsiderPrimaryManagerRatingInFinalTotal"]);
                objModel.DefaultIsConsiderSecondaryManagerRatingInFinalTotal = objData.Rows[0]["DefaultIsConsiderSecondaryManagerRatingInFinalTotal"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultIsConsiderSecondaryManagerRatingInFinalTotal"]);
                // SetParametersInQuestion is the switch that makes SaveReviewForm skip the
                // structure-versus-default checks, leaving participant choices to each question.
                objModel.SetParametersInQuestion = objData.Rows[0]["SetParametersInQuestion"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["SetParametersInQuestion"]);
                objModel.DefaultIsConsiderPeerEmployeeRatingInFinalTotal = objData.Rows[0]["DefaultIsConsiderPeerEmployeeRatingInFinalTotal"] == DBNull.Value ? 0 : Convert.ToInt32(objData.Rows[0]["DefaultIsConsiderPeerEmployeeRatingInFinalTotal"]);
            }
            // Questions are loaded whether or not the form row was found, so a missing form still
            // returns the padded blank list built below.
            strSQL = "Select * from Perform_ReviewFormQuestionaire where ReviewFormId=" + ReviewFormId;
            DataTable objData1 = eTime_ReturnDataTable(strSQL);
            // Each row becomes one question model; null numeric columns give 0.
            foreach (DataRow objDataRow in objData1.Rows)
            {
                Perform_ReviewFormQuestionaire objPerform_ReviewFormQuestionaire = new Perform_ReviewFormQuestionaire();
                objPerform_ReviewFormQuestionaire.ReviewFormQuestionaireId = objDataRow["ReviewFormQuestionaireId"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["ReviewFormQuestionaireId"]);
                objPerform_ReviewFormQuestionaire.ReviewFormId = objDataRow["ReviewFormId"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["ReviewFormId"]);
                objPerform_ReviewFormQuestionaire.CompetencyRepositaryId = objDataRow["CompetencyRepositaryId"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["CompetencyRepositaryId"]);
                objPerform_ReviewFormQuestionaire.QuestionTitle = objDataRow["QuestionTitle"] == DBNull.Value ? "" : Convert.ToString(objDataRow["QuestionTitle"]);
                objPerform_ReviewFormQuestionaire.Question = objDataRow["Question"] == DBNull.Value ? "" : Convert.ToString(objDataRow["Question"]);
                objPerform_ReviewFormQuestionaire.QuestionDescription = objDataRow["QuestionDescription"] == DBNull.Value ? "" : Convert.ToString(objDataRow["QuestionDescription"]);
                objPerform_ReviewFormQuestionaire.IsBelongToTotalRating = objDataRow["IsBelongToTotalRating"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["IsBelongToTotalRating"]);
                // Weightage is decimal because SaveReviewForm divides it by the scale's star
                // count.
                objPerform_ReviewFormQuestionaire.Weightage = objDataRow["Weightage"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataRow["Weightage"]);
                objPerform_ReviewFormQuestionaire.RatingScaleId = objDataRow["RatingScaleId"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["RatingScaleId"]);
                objPerform_ReviewFormQuestionaire.IsBelongToSelf = objDataRow["IsBelongToSelf"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["IsBelongToSelf"]);
                objPerform_ReviewFormQuestionaire.IsBelongtoManager = objDataRow["IsBelongtoManager"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["IsBelongtoManager"]);
                objPerform_ReviewFormQuestionaire.IsBelongToDirectReportee = objDataRow["IsBelongToDirectReportee"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["IsBelongToDirectReportee"]);
                objPerform_ReviewFormQuestionaire.IsBelongToPeerEmployee = objDataRow["IsBelongToPeerEmployee"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["IsBelongToPeerEmployee"]);
                objPerform_ReviewFormQuestionaire.IsConsiderEmployeeRatingInFinalTotal = objDataRow["IsConsiderEmployeeRatingInFinalTotal"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["IsConsiderEmployeeRatingInFinalTotal"]);
                objPerform_ReviewFormQuestionaire.IsConsiderDirectReporteeRatingInFinalTotal = objDataRow["IsConsiderDirectReporteeRatingInFinalTotal"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["IsConsiderDirectReporteeRatingInFinalTotal"]);
                objPerform_ReviewFormQuestionaire.IsConsiderPeerEmployeeRatingInFinalTotal = objDataRow["IsConsiderPeerEmployeeRatingInFinalTotal"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["IsConsiderPeerEmployeeRatingInFinalTotal"]);
                objPerform_ReviewFormQuestionaire.IsConsiderPrimaryManagerRatingInFinalTotal = objDataRow["IsConsiderPrimaryManagerRatingInFinalTotal"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["IsConsiderPrimaryManagerRatingInFinalTotal"]);
                objPerform_ReviewFormQuestionaire.IsConsiderSecondaryManagerRatingInFinalTotal = objDataRow["IsConsiderSecondaryManagerRatingInFinalTotal"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["IsConsiderSecondaryManagerRatingInFinalTotal"]);
                objPerform_ReviewFormQuestionaire.SectionId = objDataRow["SectionId"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["SectionId"]);
                // The two display switches default to true when null, unlike the other flags,
                // which default to 0.
                objPerform_ReviewFormQuestionaire.IsShowDescription = objDataRow["IsShowDescription"] == DBNull.Value ? true : Convert.ToBoolean(objDataRow["IsShowDescription"]);
                objPerform_ReviewFormQuestionaire.IsShowUploadFile = objDataRow["IsShowUploadFile"] == DBNull.Value ? true : Convert.ToBoolean(objDataRow["IsShowUploadFile"]);
                objModel.objPerform_ReviewFormQuestionaireList.Add(objPerform_ReviewFormQuestionaire);
            }


            // The list is padded to at least 20 entries so the edit form always shows 20 question
            // slots. For example, 7 stored questions get 13 blank entries; 25 stored questions get
            // no padding and the list stays at 25.
            int QuestionsCount = objModel.objPerform_ReviewFormQuestionaireList.Count;
            int RestRows = 20 - QuestionsCount;
            if (RestRows > 0)
            {
                for (int i = 1; i <= RestRows; i++)
                {
                    // Padding entries are default objects with id 0 and no Question text;
                    // SaveReviewForm treats a blank question as a request to delete, and for id 0
                    // that delete names id 0.
                    Perform_ReviewFormQuestionaire objPerform_ReviewFormQuestionaire = new Perform_ReviewFormQuestionaire();
                    objModel.objPerform_ReviewFormQuestionaireList.Add(objPerform_ReviewFormQuestionaire);
                }
            }


            return objModel;
        }

        /// <summary>
        /// This Function will AddEdit  Perform_ReviewForm
        /// </summary>
        public string SaveReviewForm(Perform_ReviewForm objPerform_ReviewForm)
        {
            // Reads the IsAssignGoalByManager master setting, which decides below whether the
            // form's uniqueness checks and its question list are processed at all.
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsAssignGoalByManager = objSettingsDAL.GetSettingsScalerBool("Perform_MasterSettings", "IsAssignGoalByManager");
            string strSQL;
            // With the setting off, a form name used by another form, or a form that already has
            // employee review rows, blocks the save; with it on, both checks are skipped.
            if (!IsAssignGoalByManager)
            {
                // Duplicate-name check that skips the form's own id, so an existing form can be
                // saved under its unchanged name.
                strSQL = "Select count(*) from Perform_ReviewForm where ReviewFormName=@ReviewFormName and ReviewFormId<>" + objPerform_ReviewForm.ReviewFormId.ToString();
                if (eTime_ExecuteScalarInt_Parameterize(strSQL, "", ("@ReviewFormName", objPerform_ReviewForm.ReviewFormName ?? "")) > 0)
                {
                    return "Review Form is already exist.";
                }
                strSQL = "select * from Perform_EmployeesPerformReview where ReviewFormId=" + objPerform_ReviewForm.ReviewFormId.ToString();
                // A form that has been assigned cannot be changed while the setting is off, since
                // the assignment rows were built from its current questions.
                if (eTime_ExecuteScalarInt(strSQL) > 0)
                {
                    return "Review Form is already assigned to employees, you cannot change it.";
                }
            }
            // The structure is loaded so each participant switch in it can be checked against the
            // form's defaults; a missing structure gives all-zero switches and passes every check.
            Perform_ReviewStructure objPerform_ReviewStructure = GetReviewStructure(objPerform_ReviewForm.ReviewStructureId.ToString());
            // The rule: when the structure enables a participant and the form does not set
            // participants per question, the form's matching default must be on. For example,
            // IsEmployeeReviewHimself 1, SetParametersInQuestion 0 and DefaultIsBelongToSelf 0
            // return the self message.
            if (Convert.ToBoolean(objPerform_ReviewStructure.IsEmployeeReviewHimself) && !Convert.ToBoolean(objPerform_ReviewForm.SetParametersInQuestion) && !Convert.ToBoolean(objPerform_ReviewForm.DefaultIsBelongToSelf))
            {
                return "In review structure employee review himself is enable, So in the review form self employee also needs to be enable. ";

            }
            // Same rule for direct reportees reviewing their manager, checked against
            // DefaultIsBelongToDirectReportee.
            if (Convert.ToBoolean(objPerform_ReviewStructure.IsDirectEmployeeReviewManager) && !Convert.ToBoolean(objPerform_ReviewForm.SetParametersInQuestion) && !Convert.ToBoolean(objPerform_ReviewForm.DefaultIsBelongToDirectReportee))
            {
                return "In review structure Direct Reportee Review Manager is enable, So in the review form  Direct Reportee also needs to be enable. ";

            }
            // Same rule for peer reviews, checked against DefaultIsBelongToPeerEmployee.
            if (Convert.ToBoolean(objPerform_ReviewStructure.IsReviewPeerEmployee) && !Convert.ToBoolean(objPerform_ReviewForm.SetParametersInQuestion) && !Convert.ToBoolean(objPerform_ReviewForm.DefaultIsBelongToPeerEmployee))
            {
                return "In review structure Review Peer Employee is enable, So in the review form Peer Employee also needs to be enable. ";

            }
            // A positive id updates the form; otherwise a new form is inserted. The question list
            // is handled separately afterwards.
            if (objPerform_ReviewForm.ReviewFormId > 0)
            {
                // The name and the eight date fields use named parameters bound below; ids,
                // switches and the year are written into the text.
                strSQL = "Update Perform_ReviewForm set ReviewFormName=@ReviewFormName,ReviewStructureId='" + objPerform_ReviewForm.ReviewStructureId.ToString() + "',CompanyId='" + objPerform_ReviewForm.CompanyId.ToString() + "',DepartmentId='" + objPerform_ReviewForm.DepartmentId.ToString() + "',CategoryId='" + objPerform_ReviewForm.CategoryId.ToString() + "',LocationId='" + objPerform_ReviewForm.LocationId.ToString() + "',ReviewPeriodBeginMonth=@ReviewPeriodBeginMonth,ReviewPeriodEndMonth=@ReviewPeriodEndMonth,GoalSettingsBeginDate=@GoalSettingsBeginDate,GoalSettingsEndDate=@GoalSettingsEndDate,ApplicableYear='" + objPerform_ReviewForm.ApplicableYear.ToString() + "',SelfAssesmentBeginDate=@SelfAssesmentBeginDate,SelfAssesmentEndDate=@SelfAssesmentEndDate,ManagerAssesmentBeginDate=@ManagerAssesmentBeginDate,ManagerAssesmentEndDate=@ManagerAssesmentEndDate,DefaultCompetencyRepositaryId='" + objPerform_ReviewForm.DefaultCompetencyRepositaryId.ToString() + "',DefaultIsBelongToTotalRating='" + objPerform_ReviewForm.DefaultIsBelongToTotalRating.ToString() + "',SetParametersInQuestion='" + objPerform_ReviewForm.SetParametersInQuestion.ToString() + "',DefaultIsBelongToSelf='" + objPerform_ReviewForm.DefaultIsBelongToSelf.ToString() + "',DefaultIsBelongtoManager='" + objPerform_ReviewForm.DefaultIsBelongtoManager.ToString() + "',DefaultIsBelongToDirectReportee='" + objPerform_ReviewForm.DefaultIsBelongToDirectReportee.ToString() + "',DefaultIsBelongToPeerEmployee='" + objPerform_ReviewForm.DefaultIsBelongToPeerEmployee.ToString() + "',DefaultIsConsiderEmployeeRatingInFinalTotal='" + objPerform_ReviewForm.DefaultIsConsiderEmployeeRatingInFinalTotal.ToString() + "',DefaultIsConsiderDirectReporteeInFinalTotal='" + objPerform_ReviewForm.DefaultIsConsiderDirectReporteeInFinalTotal.ToString() + "',DefaultIsConsiderPeerEmployeeRatingInFinalTotal='" + objPerform_ReviewForm.DefaultIsConsiderPeerEmployeeRatingInFinalTotal.ToString() + "',DefaultIsConsiderPrimaryManagerRatingInFinalTotal='" + objPerform_ReviewForm.DefaultIsConsiderPrimaryManagerRatingInFinalTotal.ToString() + "',DefaultIsConsiderSecondaryManagerRatingInFinalTotal='" + objPerform_ReviewForm.DefaultIsConsiderSecondaryManagerRatingInFinalTotal.ToString() + "',DefaultRatingScaleId='" + objPerform_ReviewForm.DefaultRatingScaleId.ToString() + "',DesignationId='" + objPerform_ReviewForm.DesignationId.ToString() + "' where ReviewFormId=" + objPerform_ReviewForm.ReviewFormId.ToString();
            }
            else
            {

                strSQL = "Insert into Perform_ReviewForm(ReviewFormName,ReviewStructureId,CompanyId,DepartmentId,CategoryId,LocationId,ReviewPeriodBeginMonth,ReviewPeriodEndMonth,GoalSettingsBeginDate,GoalSettingsEndDate,SelfAssesmentBeginDate,SelfAssesmentEndDate,ManagerAssesmentBeginDate,ManagerAssesmentEndDate,DefaultCompetencyRepositaryId,DefaultIsBelongToTotalRating,DefaultIsBelongToSelf,DefaultIsBelongtoManager,DefaultIsConsiderEmployeeRatingInFinalTotal,DefaultIsConsiderPrimaryManagerRatingInFinalTotal,DefaultIsConsiderSecondaryManagerRatingInFinalTotal,DefaultIsConsiderPeerEmployeeRatingInFinalTotal,DefaultRatingScaleId,ApplicableYear, DesignationId,DefaultIsConsiderDirectReporteeInFinalTotal,DefaultIsBelongToDirectReportee,DefaultIsBelongToPeerEmployee,SetParametersInQuestion) values(@ReviewFormName,'" + objPerform_ReviewForm.ReviewStructureId.ToString() + "','" + objPerform_ReviewForm.CompanyId.ToString() + "','" + objPerform_ReviewForm.DepartmentId.ToString() + "','" + objPerform_ReviewForm.CategoryId.ToString() + "','" + objPerform_ReviewForm.LocationId.ToString() + "',@ReviewPeriodBeginMonth,@ReviewPeriodEndMonth,@GoalSettingsBeginDate,@GoalSettingsEndDate,@SelfAssesmentBeginDate,@SelfAssesmentEndDate,@ManagerAssesmentBeginDate,@ManagerAssesmentEndDate,'" + objPerform_ReviewForm.DefaultCompetencyRepositaryId.ToString() + "','" + objPerform_ReviewForm.DefaultIsBelongToTotalRating.ToString() + "','" + objPerform_ReviewForm.DefaultIsBelongToSelf.ToString() + "','" + objPerform_ReviewForm.DefaultIsBelongtoManager.ToString() + "','" + objPerform_ReviewForm.DefaultIsConsiderEmployeeRatingInFinalTotal.ToString() + "','" + objPerform_ReviewForm.DefaultIsConsiderPrimaryManagerRatingInFinalTotal.ToString() + "','" + objPerform_ReviewForm.DefaultIsConsiderSecondaryManagerRatingInFinalTotal.ToString() + "','" + objPerform_ReviewForm.DefaultIsConsiderPeerEmployeeRatingInFinalTotal.ToString() + "','" + objPerform_ReviewForm.DefaultRatingScaleId.ToString() + "','" + objPerform_ReviewForm.ApplicableYear.ToString() + "','" + objPerform_ReviewForm.DesignationId.ToString() + "','" + objPerform_ReviewForm.DefaultIsConsiderDirectReporteeInFinalTotal.ToString() + "','" + objPerform_ReviewForm.DefaultIsBelongToDirectReportee.ToString() + "','" + objPerform_ReviewForm.DefaultIsBelongToPeerEmployee.ToString() + "','" + objPerform_ReviewForm.SetParametersInQuestion.ToString() + "')";
            }
            // One set of nine parameters serves both statements; a null name or date is bound as
            // an empty string.
            eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ReviewFormName", objPerform_ReviewForm.ReviewFormName ?? ""), ("@ReviewPeriodBeginMonth", objPerform_ReviewForm.ReviewPeriodBeginMonth ?? ""), ("@ReviewPeriodEndMonth", objPerform_ReviewForm.ReviewPeriodEndMonth ?? ""),
                ("@GoalSettingsBeginDate", objPerform_ReviewForm.GoalSettingsBeginDate ?? ""), ("@GoalSettingsEndDate", objPerform_ReviewForm.GoalSettingsEndDate ?? ""), ("@SelfAssesmentBeginDate", objPerform_ReviewForm.SelfAssesmentBeginDate ?? ""),
                ("@SelfAssesmentEndDate", objPerform_ReviewForm.SelfAssesmentEndDate ?? ""), ("@ManagerAssesmentBeginDate", objPerform_ReviewForm.ManagerAssesmentBeginDate ?? ""), ("@ManagerAssesmentEndDate", objPerform_ReviewForm.ManagerAssesmentEndDate ?? ""));
            // Logged after the form row is written and before the questions, so this line appears
            // even if a question save later throws.
            objLoggingDAL.InserLog("ReviewForm " + objPerform_ReviewForm.ReviewFormName + " Added/Updated successfully.");

            // Questions are saved only when the caller supplied a list and the
            // IsAssignGoalByManager setting is off.
            if (objPerform_ReviewForm.objPerform_ReviewFormQuestionaireList != null)
            {
                if (!IsAssignGoalByManager)
                {
                    // The id is looked up by name so a newly inserted form gets its database id
                    // for its questions; this relies on the uniqueness check above, which runs
                    // under the same setting.
                    strSQL = "Select ReviewFormId from Perform_ReviewForm where ReviewFormName=@ReviewFormName";
                    int ReviewFormId = eTime_ExecuteScalarInt_Parameterize(strSQL, "", ("@ReviewFormName", objPerform_ReviewForm.ReviewFormName ?? ""));
                    objPerform_ReviewForm.ReviewFormId = ReviewFormId;
                    // Walks every entry, padding slots included; each entry is saved, updated or
                    // deleted on its own, with no surrounding transaction.
                    foreach (Perform_ReviewFormQuestionaire objPerform_ReviewFormQuestionaire in objPerform_ReviewForm.objPerform_ReviewFormQuestionaireList)
                    {
                        // An entry with Question text is saved; an entry whose Question is blank
                        // is removed instead.
                        if (!string.IsNullOrWhiteSpace(objPerform_ReviewFormQuestionaire.Question))
                        {
                            decimal PerStarWeightage = 0;
                            // Loads the question's rating scale to get the number of stars it
                            // offers.
                            Perform_RatingScale objPerform_RatingScale = GetRatingScale(objPerform_ReviewFormQuestionaire.RatingScaleId.ToString());
                            // Weight of one star = question weightage / stars on its scale. For
                            // example, weightage 10 on a 5-star scale gives 2 per star, and the
                            // value is stored with the question.
                            PerStarWeightage = objPerform_ReviewFormQuestionaire.Weightage / objPerform_RatingScale.TotalStarNumber;
                            (string, object)[] objParameters;
                            // A positive question id updates that question; otherwise the question
                            // is inserted under the form id found above.
                            if (objPerform_ReviewFormQuestionaire.ReviewFormQuestionaireId > 0)
                            {
                                strSQL = "Update Perform_ReviewFormQuestionaire set ReviewFormId='" + objPerform_ReviewForm.ReviewFormId.ToString() + "',QuestionTitle=@QuestionTitle,CompetencyRepositaryId='" + objPerform_ReviewFormQuestionaire.CompetencyRepositaryId.ToString() + "',Question=@Question,IsShowDescription=@IsShowDescription,IsShowUploadFile=@IsShowUploadFile,QuestionDescription=@QuestionDescription,IsBelongToTotalRating='" + objPerform_ReviewFormQuestionaire.IsBelongToTotalRating.ToString() + "',Weightage='" + objPerform_ReviewFormQuestionaire.Weightage.ToString() + "',RatingScaleId='" + objPerform_ReviewFormQuestionaire.RatingScaleId.ToString() + "',IsBelongToSelf='" + objPerform_ReviewFormQuestionaire.IsBelongToSelf.ToString() + "',IsBelongtoManager='" + objPerform_ReviewFormQuestionaire.IsBelongtoManager.ToString() + "',PerStarWeightage='" + PerStarWeightage.ToString() + "',IsBelongToDirectReportee='" + objPerform_ReviewFormQuestionaire.IsBelongToDirectReportee.ToString() + "',IsBelongToPeerEmployee='" + objPerform_ReviewFormQuestionaire.IsBelongToPeerEmployee.ToString() + "',IsConsiderDirectReporteeRatingInFinalTotal='" + objPerform_ReviewFormQuestionaire.IsConsiderDirectReporteeRatingInFinalTotal.ToString() + "',IsConsiderPeerEmployeeRatingInFinalTotal='" + objPerform_ReviewFormQuestionaire.IsConsiderPeerEmployeeRatingInFinalTotal.ToString() + "',IsConsiderEmployeeRatingInFinalTotal='" + objPerform_ReviewFormQuestionaire.IsConsiderEmployeeRatingInFinalTotal.ToString() + "',IsConsiderPrimaryManagerRatingInFinalTotal='" + objPerform_ReviewFormQuestionaire.IsConsiderPrimaryManagerRatingInFinalTotal.ToString() + "',IsConsiderSecondaryManagerRatingInFinalTotal='" + objPerform_ReviewFormQuestionaire.IsConsiderSecondaryManagerRatingInFinalTotal.ToString() + "',SectionId='" + objPerform_ReviewFormQuestionaire.SectionId.ToString() + "' where ReviewFormQuestionaireId=" + objPerform_ReviewFormQuestionaire.ReviewFormQuestionaireId.ToString();
                                // Parameters are matched by name, so the different order in the
                                // update and insert arrays does not matter; Question is bound
                                // without a null fallback because a blank question never reaches
                                // here.
                                objParameters = new (string, object)[] { ("@QuestionTitle", objPerform_ReviewFormQuestionaire.QuestionTitle ?? ""), ("@Question", objPerform_ReviewFormQuestionaire.Question), ("@IsShowDescription", objPerform_ReviewFormQuestionaire.IsShowDescription), ("@IsShowUploadFile", objPerform_ReviewFormQuestionaire.IsShowUploadFile), ("@QuestionDescription", objPerform_ReviewFormQuestionaire.QuestionDescription ?? "") };
                            }
                            else
                            {
                                strSQL = "Insert into Perform_ReviewFormQuestionaire(ReviewFormId,QuestionTitle,CompetencyRepositaryId,Question,QuestionDescription,IsBelongToTotalRating, Weightage,RatingScaleId,IsBelongToSelf,IsBelongtoManager,PerStarWeightage,IsBelongToDirectReportee,IsBelongToPeerEmployee,IsConsiderEmployeeRatingInFinalTotal,IsConsiderPrimaryManagerRatingInFinalTotal,IsConsiderSecondaryManagerRatingInFinalTotal,IsConsiderPeerEmployeeRatingInFinalTotal,IsConsiderDirectReporteeRatingInFinalTotal,IsShowDescription,IsShowUploadFile,SectionId) values('" + objPerform_ReviewForm.ReviewFormId.ToString() + "',@QuestionTitle,'" + objPerform_ReviewFormQuestionaire.CompetencyRepositaryId.ToString() + "',@Question,@QuestionDescription,'" + objPerform_ReviewFormQuestionaire.IsBelongToTotalRating.ToString() + "','" + objPerform_ReviewFormQuestionaire.Weightage.ToString() + "','" + objPerform_ReviewFormQuestionaire.RatingScaleId.ToString() + "','" + objPerform_ReviewFormQuestionaire.IsBelongToSelf.ToString() + "','" + objPerform_ReviewFormQuestionaire.IsBelongtoManager.ToString() + "','" + PerStarWeightage.ToString() + "','" + objPerform_ReviewFormQuestionaire.IsBelongToDirectReportee.ToString() + "','" + objPerform_ReviewFormQuestionaire.IsBelongToPeerEmployee.ToString() + "','" + objPerform_ReviewFormQuestionaire.IsConsiderEmployeeRatingInFinalTotal.ToString() + "','" + objPerform_ReviewFormQuestionaire.IsConsiderPrimaryManagerRatingInFinalTotal.ToString() + "','" + objPerform_ReviewFormQuestionaire.IsConsiderSecondaryManagerRatingInFinalTotal.ToString() + "','" + objPerform_ReviewFormQuestionaire.IsConsiderPeerEmployeeRatingInFinalTotal.ToString() + "','" + objPerform_ReviewFormQuestionaire.IsConsiderDirectReporteeRatingInFinalTotal.ToString() + "',@IsShowDescription,@IsShowUploadFile,'" + objPerform_ReviewFormQuestionaire.SectionId.ToString() + "')";
                                // Insert-side parameter set; a null title or description is stored
                                // as an empty string.
                                objParameters = new (string, object)[] { ("@QuestionTitle", objPerform_ReviewFormQuestionaire.QuestionTitle ?? ""), ("@Question", objPerform_ReviewFormQuestionaire.Question), ("@QuestionDescription", objPerform_ReviewFormQuestionaire.QuestionDescription ?? ""), ("@IsShowDescription", objPerform_ReviewFormQuestionaire.IsShowDescription), ("@IsShowUploadFile", objPerform_ReviewFormQuestionaire.IsShowUploadFile) };
                            }
                            eTime_ExecuteNonQuery_Parameterize(strSQL, "", objParameters);
                            objLoggingDAL.InserLog("ReviewFormQuestionaire for ReviewForm " + objPerform_ReviewForm.ReviewFormName + " Added/Updated successfully.");
                        }
                        else
                        {
                            // Runs for each blank entry; a padding entry has id 0, so its delete
                            // names id 0, while a stored question cleared by the user is removed
                            // by its real id.
                            strSQL = "Delete from Perform_ReviewFormQuestionaire  where ReviewFormQuestionaireId=" + objPerform_ReviewFormQuestionaire.ReviewFormQuestionaireId.ToString();
                            eTime_ExecuteNonQuery(strSQL);
                            objLoggingDAL.InserLog("From Saved with blank question so ReviewFormQuestionaire Deleted for ReviewForm " + objPerform_ReviewForm.ReviewFormName + " successfully.");
                        }
                    }
                }

            }


            // An empty string means success, and every validation failure above returns a
            // non-empty message, so callers test for empty.
            return "";
        }
        /// <summary>
        /// Deletes a form together with its questions and every employee review row created from
        /// it, unless review rows already link to its questions.
        /// </summary>
        public string DeleteReviewForm(string ReviewFormId)
        {
            string strSQL;
            // Counts review rows of this form that join to one of its questions; a count above
            // zero blocks the delete whether or not those rows carry ratings.
            strSQL = "Select count(*) from Perform_ReviewFormQuestionaire inner join Perform_EmployeesPerformReview on Perform_ReviewFormQuestionaire.ReviewFormQuestionaireId=Perform_EmployeesPerformReview.ReviewFormQuestionaireId where Perform_EmployeesPerformReview.ReviewFormId=@ReviewFormId";
            // ReviewFormId is parsed with Convert.ToInt32, so non-numeric text throws
            // FormatException before anything is deleted.
            if (eTime_ExecuteScalarInt_Parameterize(strSQL, "", ("@ReviewFormId", Convert.ToInt32(ReviewFormId))) > 0)
            {
                return "Review Form is already rated by employee.";
            }

            // The name is read before the delete so the log lines below can still name the form.
            strSQL = "select ReviewFormName from Perform_ReviewForm where ReviewFormId=@ReviewFormId";
            string ReviewFormName = eTime_ExecuteScalarString_Parameterize(strSQL, "", ("@ReviewFormId", Convert.ToInt32(ReviewFormId)));
            // Deletes run as form, then questions, then review rows, each as its own statement and
            // each followed by its own log line.
            strSQL = "Delete from Perform_ReviewForm where ReviewFormId=@ReviewFormId";
            eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ReviewFormId", Convert.ToInt32(ReviewFormId)));
            objLoggingDAL.InserLog(" ReviewForm " + ReviewFormName + " Deleted successfully.");

            strSQL = "Delete from Perform_ReviewFormQuestionaire where ReviewFormId=@ReviewFormId";
            eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ReviewFormId", Convert.ToInt32(ReviewFormId)));
            objLoggingDAL.InserLog(" ReviewForm " + ReviewFormName + " Questionaire Deleted successfully.");


            strSQL = "Delete from Perform_EmployeesPerformReview where ReviewFormId=@ReviewFormId";
            eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ReviewFormId", Convert.ToInt32(ReviewFormId)));
            objLoggingDAL.InserLog(" ReviewForm " + ReviewFormName + " Associated Employee Review Deleted successfully.");
            return "Review Form deleted successfully.";
        }
        /// <summary>
        /// Removes every review row whose MainEmployeeId is this employee for the form, across all
        /// participants and cycles; the form and its questions remain.
        /// </summary>
        public string DeleteEmployeeReviewForm(string ReviewFormId, string EmployeeId)
        {
            string strSQL;
            strSQL = "select ReviewFormName from Perform_ReviewForm where ReviewFormId=@ReviewFormId";
            string ReviewFormName = eTime_ExecuteScalarString_Parameterize(strSQL, "", ("@ReviewFormId", Convert.ToInt32(ReviewFormId)));
            strSQL = "Delete from Perform_EmployeesPerformReview where ReviewFormId=@ReviewFormId and MainEmployeeId=@EmployeeId";
            // EmployeeId is parsed as Int64 and ReviewFormId as Int32, matching the other
            // parameterised methods.
            eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ReviewFormId", Convert.ToInt32(ReviewFormId)), ("@EmployeeId", Convert.ToInt64(EmployeeId)));
            // The employee id is passed as the second argument so the log entry is associated with
            // that employee.
            objLoggingDAL.InserLog(" EmployeeReviewForm " + ReviewFormName + " Deleted successfully.",EmployeeId);
            return "Review Form deleted successfully.";
        }
        /// <summary>
        /// Builds one summary per reviewed employee for the form, covering the cycle that contains
        /// AttendanceMonth: names and ids of reviewers and a done flag per participant type.
        /// </summary>
        public List<EmployeesPerformenceReviewForm> EmployeeReviewFormList(string AttendanceMonth,int ReviewFormId)
        {
            List<EmployeesPerformenceReviewForm> objModelList = new List<EmployeesPerformenceReviewForm>();
            // Review rows are joined to the form and structure, and left-joined twice to
            // Employees: once on ManagerId for manager names and once on EmployeeId for the
            // reviewer; left joins keep rows whose ManagerId is 0.
            string strSQL = "SELECT        Perform_EmployeesPerformReview.MainEmployeeId,Perform_EmployeesPerformReview.LastUpdatedon,Perform_ReviewForm.ReviewFormId, Perform_ReviewForm.ReviewFormName, Perform_ReviewStructure.ReviewStructureId, Perform_ReviewStructure.ReviewStructureName,Employees_1.EmployeeId,Employees_1.Gender,Employees_1.EmployeeCode, Employees_1.EmployeeName, Employees.EmployeeId AS ManagerId, Employees.EmployeeName AS ManagerName, Employees.EmployeeCode AS ManagerCode,ReviewPeroidFromDate,ReviewPeroidToDate,ParticipantType FROM   Perform_EmployeesPerformReview INNER JOIN Perform_ReviewForm ON Perform_EmployeesPerformReview.ReviewFormId = Perform_ReviewForm.ReviewFormId INNER JOIN Perform_ReviewStructure ON Perform_ReviewForm.ReviewStructureId = Perform_ReviewStructure.ReviewStructureId LEFT OUTER JOIN  Employees ON Perform_EmployeesPerformReview.ManagerId = Employees.EmployeeId LEFT OUTER JOIN  Employees AS Employees_1 ON Perform_EmployeesPerformReview.EmployeeId = Employees_1.EmployeeId where '" + AttendanceMonth + "' between ReviewPeroidFromDate and ReviewPeroidToDate and Perform_ReviewForm.ReviewFormId="+ ReviewFormId.ToString();
            DataTable objDataAll = eTime_ReturnDataTable(strSQL);
            // Despite its name, this holds every row that is not a DirectReportee row, so an
            // employee whose only rows are direct-reportee rows gets no summary.
            DataRow[] DirectRepoteeObj = objDataAll.Select("ParticipantType<>'DirectReportee'");
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser); 
            // CopyToDataTable throws on an empty array, which this length check prevents.
            if (DirectRepoteeObj.Length > 0)
            {
                // ToTable(true, ...) returns the distinct MainEmployeeId values, giving one
                // summary per reviewed employee.
                foreach (DataRow objDataRow1 in DirectRepoteeObj.CopyToDataTable().DefaultView.ToTable(true, "MainEmployeeId").Rows)
                {
                    EmployeesPerformenceReviewForm objModel = new EmployeesPerformenceReviewForm();
                    int EmployeeId = Convert.ToInt32(objDataRow1["MainEmployeeId"]);
                    // Code, name and gender come from EmployeeDAL rather than from the joined row,
                    // because the joined employee columns describe the reviewer of that row.
                    Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(EmployeeId);
                    // Any row of the employee can supply the form and structure names, since every
                    // row here belongs to the same form.
                    DataRow objDataRow = objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString())[0];
                    string EmployeeCode = objEmployee.StaffCode;
                    string EmployeeName =objEmployee.StaffName;
                    string Gender = objEmployee.Gender;
                    string ReviewFormName = objDataRow["ReviewFormName"].ToString();
                    string ReviewStructureName = objDataRow["ReviewStructureName"].ToString();
                    int ReviewStructureId = Convert.ToInt32(objDataRow["ReviewStructureId"]);
                    string PrimaryManager = "";
                    string SecondaryManager = "";
                    string OtherManager = "";
                    string DirectReportees = "";
                    string PeerEmployees = "";
                    string DirectReporteesIds = "";
                    string OtherManagerIds = "";
                    string PeerEmployeesIds = "";
                    string SecondaryManagerIds = "";
                    string PrimaryManagerIds = "";
                    // Rows for this employee are split by participant type with DataTable.Select
                    // filters on the already loaded table, not with new queries.
                    DataRow[] SelfRows=objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString()+" AND  ParticipantType='Self'");
                    DataRow[] DirectReporteeRows = objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString() + " AND  ParticipantType='DirectReportee'");
                    DataRow[] PeerEmployeeRows = objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString() + " AND  ParticipantType='PeerEmployee'");
                    DataRow[] PrimaryManagerRows = objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString() + " AND  ParticipantType='PrimaryManager'");
                    DataRow[] SecondaryManagerRows = objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString() + " AND  ParticipantType='SecondaryManager'");
                    DataRow[] OtherManagerRows = objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString() + " AND  ParticipantType='OtherManager'");
                    // A type counts as done when its first row has LastUpdatedon set; only that
                    // first row is checked, so with two peers the first peer's row decides the
                    // flag.
                    if (SelfRows.Length > 0)
                    {
                        if (SelfRows[0]["LastUpdatedon"] != DBNull.Value)
                        {
                            objModel.IsSelfReviewDone = true;
                        }
                    }
                    if (DirectReporteeRows.Length > 0)
                    {
                        if (DirectReporteeRows[0]["LastUpdatedon"] != DBNull.Value)
                        {
                            objModel.IsDirectReporteeReviewDone = true;
                        }
                    }
                    if (PeerEmployeeRows.Length > 0)
                    {
                        if (PeerEmployeeRows[0]["LastUpdatedon"] != DBNull.Value)
                        {
                            objModel.IsPeerEmployeeReviewDone = true;
                        }
                    }
                    if (PrimaryManagerRows.Length > 0)
                    {
                        if (PrimaryManagerRows[0]["LastUpdatedon"] != DBNull.Value)
                        {
                            objModel.IsPrimaryManagerReviewDone = true;
                        }
                    }
                    if (SecondaryManagerRows.Length > 0)
                    {
                        if (SecondaryManagerRows[0]["LastUpdatedon"] != DBNull.Value)
                        {
                            objModel.IsSecondaryManagerReviewDone = true;
                        }
                    }
                    if (OtherManagerRows.Length > 0)
                    {
                        if (OtherManagerRows[0]["LastUpdatedon"] != DBNull.Value)
                        {
                            objModel.IsOtherManagerReviewDone = true;
                        }
                    }
                    // For each distinct manager of the type, a "Name(Code)," entry is appended;
                    // for example, two primary managers give "A(01),B(02)," with a trailing comma.
                    if (PrimaryManagerRows.Length > 0)
                    {
                        foreach (DataRow objDataRow2 in PrimaryManagerRows.CopyToDataTable().DefaultView.ToTable(true, "ManagerId").Rows)
                        {
                            // Re-selects the first row for this manager so its joined name and
                            // code columns can be read.
                            DataRow objDataRow3 = objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString() + " and ManagerId=" + objDataRow2["ManagerId"].ToString() + " AND  ParticipantType='PrimaryManager'")[0];
                            string ManagerCode = objDataRow3["ManagerCode"].ToString();
                            string ManagerName = objDataRow3["ManagerName"].ToString();
                            string ManagerId = objDataRow3["ManagerId"].ToString();
                            string ManagerNameWithCode = ManagerName + "(" + ManagerCode + ")";
                            PrimaryManager += ManagerNameWithCode + ",";
                            PrimaryManagerIds += ManagerId + ",";
                        }
                    }
                    // Same list building for secondary managers.
                    if (SecondaryManagerRows.Length > 0)
                    {
                        foreach (DataRow objDataRow2 in SecondaryManagerRows.CopyToDataTable().DefaultView.ToTable(true, "ManagerId").Rows)
                        {
                            DataRow objDataRow3 = objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString() + " and ManagerId=" + objDataRow2["ManagerId"].ToString() + " AND  ParticipantType='SecondaryManager'")[0];
                            string ManagerCode = objDataRow3["ManagerCode"].ToString();
                            string ManagerName = objDataRow3["ManagerName"].ToString();
                            string ManagerId = objDataRow3["ManagerId"].ToString();
                            string ManagerNameWithCode = ManagerName + "(" + ManagerCode + ")";
                            SecondaryManager += ManagerNameWithCode + ",";
                            SecondaryManagerIds += ManagerId + ",";
                        }
                    }
                    // Same list building for other managers.
                    if (OtherManagerRows.Length > 0)
                    {
                        foreach (DataRow objDataRow2 in OtherManagerRows.CopyToDataTable().DefaultView.ToTable(true, "ManagerId").Rows)
                        {
                            DataRow objDataRow3 = objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString() + " and ManagerId=" + objDataRow2["ManagerId"].ToString() + " AND  ParticipantType='OtherManager'")[0];
                            string ManagerCode = objDataRow3["ManagerCode"].ToString();
                            string ManagerName = objDataRow3["ManagerName"].ToString();
                            string ManagerId = objDataRow3["ManagerId"].ToString();
                            string ManagerNameWithCode = ManagerName + "(" + ManagerCode + ")";
                            OtherManager += ManagerNameWithCode + ",";
                            OtherManagerIds += ManagerId + ",";
                        }
                    }
                    // Direct reportees are distinguished by EmployeeId, the reviewer column of
                    // these rows, not by ManagerId.
                    if (DirectReporteeRows.Length > 0)
                    {
                        // One entry per distinct reportee id, using the reviewer name and code
                        // from the left join.
                        foreach (DataRow objDataRow2 in DirectReporteeRows.CopyToDataTable().DefaultView.ToTable(true, "EmployeeId").Rows)
                        {
                            DataRow objDataRow3 = objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString() + " and EmployeeId=" + objDataRow2["EmployeeId"].ToString() + " AND  ParticipantType='DirectReportee'")[0];
                            string EmployeeCode1 = objDataRow3["EmployeeCode"].ToString();
                            string EmployeeName1 = objDataRow3["EmployeeName"].ToString();
                            string EmployeeId1 = objDataRow3["EmployeeId"].ToString(); string EmployeeNameWithCode1 = EmployeeName1 + "(" + EmployeeCode1 + ")";
                            DirectReportees += EmployeeNameWithCode1 + ",";
                            DirectReporteesIds += EmployeeId1 + ",";
                        }
                    }
                    // Peers are listed the same way, by distinct EmployeeId.
                    if (PeerEmployeeRows.Length > 0)
                    {
                        foreach (DataRow objDataRow2 in PeerEmployeeRows.CopyToDataTable().DefaultView.ToTable(true, "EmployeeId").Rows)
                        {
                            DataRow objDataRow3 = objDataAll.Select("MainEmployeeId=" + EmployeeId.ToString() + " and EmployeeId=" + objDataRow2["EmployeeId"].ToString() + " AND  ParticipantType='PeerEmployee'")[0];
                            string EmployeeCode1 = objDataRow3["EmployeeCode"].ToString();
                            string EmployeeName1 = objDataRow3["EmployeeName"].ToString();
                            string EmployeeId1 = objDataRow3["EmployeeId"].ToString(); string EmployeeNameWithCode1 = EmployeeName1 + "(" + EmployeeCode1 + ")";
                            PeerEmployees += EmployeeNameWithCode1 + ",";
                            PeerEmployeesIds += EmployeeId1 + ",";
                        }
                    }
                    // Copies the collected values onto the summary; the list fields keep their
                    // trailing commas.
                    objModel.EmployeeCode = EmployeeCode;
                    objModel.EmployeeName = EmployeeName;
                    objModel.Gender = Gender;
                    objModel.PrimaryManager = PrimaryManager;
                    objModel.SecondaryManager = SecondaryManager;
                    objModel.DirectReportees = DirectReportees;
                    objModel.PeerEmployees = PeerEmployees;
                    objModel.DirectReporteesIds = DirectReporteesIds;
                    objModel.PeerEmployeesIds = PeerEmployeesIds;
                    objModel.ReviewFormName = ReviewFormName;
                    objModel.ReviewStructureName = ReviewStructureName;
                    objModel.EmployeeId = EmployeeId;
                    // ReviewFormId is the method argument, which equals the form of every row
                    // because the query filters on it.
                    objModel.ReviewFormId = ReviewFormId;
                    objModel.ReviewStructureId = ReviewStructureId;
                    objModelList.Add(objModel);
                }
            }
            // An empty list is returned when no row matches the month and form.
            return objModelList;
        }

        /// <summary>
        /// This Function will return Employee Review form Competency Repositary
        /// </summary>
        /// <returns>Data table with  column competencyname,competencyrepositaryid</returns>
        public DataTable GetEmployeeReviewFormCompetencyRepository(string EmployeeId, string ReviewFormId, string ReviewPeroidFromDate)
        {
            // Returns the distinct competencies that appear on the questions assigned to this
            // employee in the review cycle containing ReviewPeroidFromDate; the filter is on
            // EmployeeId, the reviewer column, not MainEmployeeId.
            string strSQL = "SELECT        distinct Perform_CompetencyRepositary.CompetencyName, Perform_CompetencyRepositary.CompetencyRepositaryId  FROM            Perform_EmployeesPerformReview INNER JOIN  Perform_ReviewFormQuestionaire ON Perform_EmployeesPerformReview.ReviewFormQuestionaireId = Perform_ReviewFormQuestionaire.ReviewFormQuestionaireId INNER JOIN  Perform_CompetencyRepositary ON Perform_ReviewFormQuestionaire.CompetencyRepositaryId = Perform_CompetencyRepositary.CompetencyRepositaryId  where Perform_EmployeesPerformReview.EmployeeId=@EmployeeId and Perform_EmployeesPerformReview.ReviewFormId=@ReviewFormId and @ReviewPeroidFromDate between  Perform_EmployeesPerformReview.ReviewPeroidFromDate and  Perform_EmployeesPerformReview.ReviewPeroidToDate";
            // Ids are parsed as Int64 and Int32 before binding; a null date is bound as an empty
            // string.
            return eTime_ExecuteDataTable_Parameterize(strSQL, "", ("@EmployeeId", Convert.ToInt64(EmployeeId)), ("@ReviewFormId", Convert.ToInt32(ReviewFormId)), ("@ReviewPeroidFromDate", ReviewPeroidFromDate ?? ""));
        }

        /// <summary>
        /// Builds a comma-separated text report: a header line of competency names, then, per
        /// employee, one line per participant type with average ratings, then a line of overall
        /// averages.
        /// </summary>
        public string GetEmployeeReviewFormWithCompetency_StringBuilder(string EmployeeIds, string ReviewFormId, string ReviewPeroidFromDate)
        {
            // Employee ids pass through ToIdList, so only numeric ids end up in the IN list; the
            // form and date are bound as parameters.
            string strSQL = "SELECT        Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Perform_EmployeesPerformReview.ParticipantType, Perform_ReviewForm.ReviewFormName, Perform_CompetencyRepositary.CompetencyRepositaryId, Perform_CompetencyRepositary.CompetencyName, Perform_EmployeesPerformReview.GivenRating, Perform_EmployeesPerformReview.ManagerId,  Perform_EmployeesPerformReview.ReviewPeroidFromDate, Perform_EmployeesPerformReview.ReviewPeroidToDate  FROM            Perform_EmployeesPerformReview INNER JOIN  Employees ON Perform_EmployeesPerformReview.EmployeeId = Employees.EmployeeId INNER JOIN  Perform_ReviewFormQuestionaire ON Perform_EmployeesPerformReview.ReviewFormQuestionaireId = Perform_ReviewFormQuestionaire.ReviewFormQuestionaireId INNER JOIN  Perform_ReviewForm ON Perform_ReviewFormQuestionaire.ReviewFormId = Perform_ReviewForm.ReviewFormId INNER JOIN   Perform_CompetencyRepositary ON Perform_ReviewFormQuestionaire.CompetencyRepositaryId = Perform_CompetencyRepositary.CompetencyRepositaryId where Employees.EmployeeId in (" + ToIdList(EmployeeIds) + ") and Perform_EmployeesPerformReview.ReviewFormId=@ReviewFormId and @ReviewPeroidFromDate between  Perform_EmployeesPerformReview.ReviewPeroidFromDate and  Perform_EmployeesPerformReview.ReviewPeroidToDate";
            DataTable objDataAll = eTime_ExecuteDataTable_Parameterize(strSQL, "", ("@ReviewFormId", Convert.ToInt32(ReviewFormId)), ("@ReviewPeroidFromDate", ReviewPeroidFromDate ?? ""));
            // Distinct employee, competency id, competency name and participant type lists, taken
            // from the loaded rows so every later lookup runs in memory.
            DataTable objEmployees = objDataAll.DefaultView.ToTable(true, "EmployeeId");
            DataTable objCompetencies = objDataAll.DefaultView.ToTable(true, "CompetencyRepositaryId");
            DataTable objCompetenciesAll = objDataAll.DefaultView.ToTable(true, "CompetencyName");
            DataTable objParticipants = objDataAll.DefaultView.ToTable(true, "ParticipantType");
            StringBuilder objstringBuilder = new StringBuilder();
            // Header columns: the three fixed names followed by each distinct competency name,
            // each with a trailing comma.
            string EmployeeCompetencysInner = "EmployeeCode,EmployeeName,ParticipantType,";
            foreach (DataRow objRowInner in objCompetenciesAll.Rows)
            {
                EmployeeCompetencysInner += objRowInner["CompetencyName"].ToString() + ",";
            }
            objstringBuilder.AppendLine(EmployeeCompetencysInner);
            // One block per distinct employee; code and name are taken from the first row for that
            // employee.
            foreach (DataRow objRow in objEmployees.Rows)
            {
                string competencyrating = "";
                string EmployeeId = objRow["EmployeeId"].ToString();
                string EmployeeCode = objDataAll.Select("EmployeeId=" + EmployeeId)[0]["EmployeeCode"].ToString();
                string EmployeeName = objDataAll.Select("EmployeeId=" + EmployeeId)[0]["EmployeeName"].ToString();
                // Every participant type found anywhere in the result gets a line for every
                // employee, so an employee with no rows of that type shows 0 in each column.
                foreach (DataRow objRow1 in objParticipants.Rows)
                {
                    string ParticipantType = objRow1["ParticipantType"].ToString();
                    competencyrating = EmployeeCode + "," + EmployeeName + "," + ParticipantType + ",";
                    foreach (DataRow objRow2 in objCompetencies.Rows)
                    {
                        string CompetencyRepositaryId = objRow2["CompetencyRepositaryId"].ToString();
                        // Rows for this employee, competency and participant type; there can be
                        // several, one per question and per reviewer.
                        DataRow[] objDataRows = objDataAll.Select("EmployeeId=" + EmployeeId + " and CompetencyRepositaryId=" + CompetencyRepositaryId + " and ParticipantType='" + ParticipantType + "'");
                        decimal GivenRating = 0;
                        foreach (DataRow objRow3 in objDataRows)
                        {
                            GivenRating += objRow3["GivenRating"] == DBNull.Value ? 0 : Convert.ToDecimal(objRow3["GivenRating"]);
                        }
                        // Average = sum of GivenRating / number of matching rows, rounded to two
                        // places, and 0 when none match. For example, ratings 4, 5 and a null give
                        // 9 / 3 = 3.00.
                        decimal AvrageGivenRating = objDataRows.Length == 0 ? 0 : Math.Round(GivenRating / objDataRows.Length, 2);
                        competencyrating += AvrageGivenRating.ToString()+",";
                    }
                    objstringBuilder.AppendLine(competencyrating);
                }
                // The final line per employee, labelled AvrageRating, covers all participant types
                // together.
                competencyrating = EmployeeCode + "," + EmployeeName + ",AvrageRating,";
                foreach (DataRow objRow2 in objCompetencies.Rows)
                {
                    string CompetencyRepositaryId = objRow2["CompetencyRepositaryId"].ToString();
                    // All rows for the employee and competency, regardless of participant type.
                    DataRow[] objDataRows = objDataAll.Select("EmployeeId=" + EmployeeId + " and CompetencyRepositaryId=" + CompetencyRepositaryId);
                    int TotalParticipants = 0;
                    if (objDataRows.Length > 0)
                    {
                        // The divisor is the number of distinct ManagerId values among those rows;
                        // self and peer rows carry ManagerId 0, so together they count as one
                        // participant.
                        TotalParticipants = objDataRows.CopyToDataTable().DefaultView.ToTable(true, "ManagerId").Rows.Count;
                    }
                    decimal GivenRating = 0;
                    foreach (DataRow objRow3 in objDataRows)
                    {
                        GivenRating += objRow3["GivenRating"] == DBNull.Value ? 0 : Convert.ToDecimal(objRow3["GivenRating"]);
                    }
                    // For example, a self rating of 4 (ManagerId 0) and a primary-manager rating
                    // of 6 (ManagerId 12) give 10 / 2 = 5.00; with no rows the value is 0.
                    decimal AvrageGivenRating = TotalParticipants == 0 ? 0 : Math.Round(GivenRating / TotalParticipants, 2);
                    competencyrating += AvrageGivenRating.ToString() + ",";
                   
                }
                 objstringBuilder.AppendLine(competencyrating);
            }
            // Lines end with a trailing comma, so every line has one empty field after its last
            // value.
            return objstringBuilder.ToString();
        }

        /// <summary>
        /// Returns the maximum weightage the form can contribute to a final score, used as the
        /// divisor in GetEmployeeReviewFormWithCompetency.
        /// </summary>
        public decimal GetActualWeightageByReviewFormId(string ReviewFormId)
        {
            string strSQL = "select IsConsiderEmployeeRatingInFinalTotal,IsShowDescription,IsShowUploadFile,IsConsiderPrimaryManagerRatingInFinalTotal,IsConsiderSecondaryManagerRatingInFinalTotal,IsConsiderDirectReporteeRatingInFinalTotal,IsConsiderPeerEmployeeRatingInFinalTotal,IsBelongToSelf,IsBelongtoManager,IsBelongToDirectReportee,IsBelongToPeerEmployee,Weightage from Perform_ReviewFormQuestionaire where ReviewFormId=@ReviewFormId";
            // ReviewFormId is parsed with Convert.ToInt32 and must be numeric.
            DataTable objDataAll = eTime_ExecuteDataTable_Parameterize(strSQL, "", ("@ReviewFormId", Convert.ToInt32(ReviewFormId)));
            decimal TotalWeightage = 0;
            foreach (DataRow objRow in objDataAll.Rows)
            {
                // Convert.ToBoolean throws on DBNull, so every flag column and Weightage must be
                // filled on each question of the form.
                bool IsConsiderEmployeeRatingInFinalTotal = Convert.ToBoolean(objRow["IsConsiderEmployeeRatingInFinalTotal"]);
                bool IsConsiderPrimaryManagerRatingInFinalTotal = Convert.ToBoolean(objRow["IsConsiderPrimaryManagerRatingInFinalTotal"]);
                bool IsConsiderSecondaryManagerRatingInFinalTotal = Convert.ToBoolean(objRow["IsConsiderSecondaryManagerRatingInFinalTotal"]);
                bool IsConsiderDirectReporteeRatingInFinalTotal = Convert.ToBoolean(objRow["IsConsiderDirectReporteeRatingInFinalTotal"]);
                bool IsConsiderPeerEmployeeRatingInFinalTotal = Convert.ToBoolean(objRow["IsConsiderPeerEmployeeRatingInFinalTotal"]);
                bool IsBelongToSelf = Convert.ToBoolean(objRow["IsBelongToSelf"]);
                bool IsBelongToDirectReportee = Convert.ToBoolean(objRow["IsBelongToDirectReportee"]);
                bool IsBelongToPeerEmployee = Convert.ToBoolean(objRow["IsBelongToPeerEmployee"]);
                bool IsBelongtoManager = Convert.ToBoolean(objRow["IsBelongtoManager"]);
                decimal Weightage = Convert.ToDecimal(objRow["Weightage"]);
                // A question's weightage is added once for each participant type that both answers
                // the question and counts toward the final total.
                if (IsConsiderEmployeeRatingInFinalTotal && IsBelongToSelf)
                {
                    TotalWeightage = TotalWeightage + Weightage;
                }
                // Primary and secondary manager checks both use IsBelongtoManager, so one manager
                // question can add its weightage twice. For example, weightage 10 with self,
                // primary and secondary all counted gives 30.
                if (IsConsiderPrimaryManagerRatingInFinalTotal && IsBelongtoManager)
                {
                    TotalWeightage = TotalWeightage + Weightage;
                }
                if (IsConsiderSecondaryManagerRatingInFinalTotal && IsBelongtoManager)
                {
                    TotalWeightage = TotalWeightage + Weightage;
                }
                if (IsConsiderDirectReporteeRatingInFinalTotal && IsBelongToDirectReportee)
                {
                    TotalWeightage = TotalWeightage + Weightage;
                }
                if (IsConsiderPeerEmployeeRatingInFinalTotal && IsBelongToPeerEmployee)
                {
                    TotalWeightage = TotalWeightage + Weightage;
                }

            }

            // Zero when the form has no questions or no flag pair matches.
            return TotalWeightage;
        }
        /// <summary>
        /// This Function will return Employee Review form ratings per participant and competency,
        /// with an average rating row, rating code and increment percentage for each employee
        /// </summary>
        /// <returns>Data table</returns>
        public DataTable GetEmployeeReviewFormWithCompetency(string ReviewFormId, string EmployeeIds, string ReviewPeroidFromDate)
        {
            // The year is the text before the first '-' of ReviewPeroidFromDate, parsed as an
            // integer; the date must therefore be in year-first form, as produced elsewhere with
            // yyyy-MM-dd.
            string ReviewPeroidYear = Convert.ToInt32(ReviewPeroidFromDate.Split('-')[0]).ToString();
            DataTable dtFinal = new DataTable();
            // The query is built in parts: the shared select and joins, then a filter chosen by
            // ReviewFormId, then an optional employee filter.
            string strSQL = "SELECT        Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Gender, Perform_EmployeesPerformReview.ParticipantType, Perform_ReviewForm.ReviewFormName, Perform_CompetencyRepositary.CompetencyRepositaryId, Perform_CompetencyRepositary.CompetencyName, Perform_EmployeesPerformReview.GivenRating, Perform_EmployeesPerformReview.ManagerId,  Perform_EmployeesPerformReview.LastUpdatedOn,Perform_EmployeesPerformReview.MainEmployeeId,Perform_EmployeesPerformReview.ReviewPeroidFromDate, Perform_EmployeesPerformReview.ReviewPeroidToDate  FROM            Perform_EmployeesPerformReview INNER JOIN  Employees ON Perform_EmployeesPerformReview.EmployeeId = Employees.EmployeeId INNER JOIN  Perform_ReviewFormQuestionaire ON Perform_EmployeesPerformReview.ReviewFormQuestionaireId = Perform_ReviewFormQuestionaire.ReviewFormQuestionaireId INNER JOIN  Perform_ReviewForm ON Perform_ReviewFormQuestionaire.ReviewFormId = Perform_ReviewForm.ReviewFormId INNER JOIN   Perform_CompetencyRepositary ON Perform_ReviewFormQuestionaire.CompetencyRepositaryId = Perform_CompetencyRepositary.CompetencyRepositaryId ";
            // A specific form filters on that form and on the cycle containing the date; "0"
            // switches to every form whose ApplicableYear is the extracted year.
            if (ReviewFormId != "0")
            {
                strSQL = strSQL + " where   @ReviewPeroidFromDate between  Perform_EmployeesPerformReview.ReviewPeroidFromDate and Perform_EmployeesPerformReview.ReviewPeroidToDate and Perform_EmployeesPerformReview.ReviewFormId=@ReviewFormId";
            }
            else
            {
                strSQL = strSQL + " where  ApplicableYear=" + ReviewPeroidYear;
            }
          
            // When employee ids are given, only rows about those reviewed employees
            // (MainEmployeeId) are kept; blank input keeps everyone matched above.
            if (!string.IsNullOrWhiteSpace(EmployeeIds))
            {
                strSQL = strSQL + " and Perform_EmployeesPerformReview.MainEmployeeId in (" + ToIdList(EmployeeIds) + ")";
            }
            // Both parameters are bound in either branch, and ReviewFormId must parse as Int32
            // even when it is "0".
            DataTable objDataAll = eTime_ExecuteDataTable_Parameterize(strSQL, "", ("@ReviewPeroidFromDate", ReviewPeroidFromDate), ("@ReviewFormId", Convert.ToInt32(ReviewFormId)));

            // Rows with LastUpdatedOn set are the ones that have been submitted.
            DataRow[] SubmittedReviewForms = objDataAll.Select("LastUpdatedOn is not null");
            // Starts at 1 so that, with nothing submitted, the later division by the number of
            // cycles divides by 1.
            int SumitedTotalReviewCyclesSubmitted = 1;
            if (SubmittedReviewForms.Length > 0)
            {
                // The number of distinct cycle start dates among submitted rows; the summed
                // ratings are divided by it to give a per-cycle figure.
                SumitedTotalReviewCyclesSubmitted = SubmittedReviewForms.CopyToDataTable().DefaultView.ToTable(true, "ReviewPeroidFromDate").Rows.Count;
            }
            // Distinct reviewed employees, competency ids, competency names and participant types,
            // each taken from the loaded rows.
            DataTable objEmployeesAll = objDataAll.DefaultView.ToTable(true, "MainEmployeeId");
            DataTable objCompetenciesAll = objDataAll.DefaultView.ToTable(true, "CompetencyRepositaryId");
            DataTable objCompetenciesAllName = objDataAll.DefaultView.ToTable(true, "CompetencyName");
            DataTable objParticipantsAll = objDataAll.DefaultView.ToTable(true, "ParticipantType");
            // Total weightage of the form, from GetActualWeightageByReviewFormId; the average
            // score is divided by it before scaling to ten.
            decimal ActualWeightage = GetActualWeightageByReviewFormId(ReviewFormId);
            string strSQLMarking = "select * from Perform_MarkingRating where AttendanceYear=" + ReviewPeroidYear;
            new DataGridDAL(_tenantDbContext, objSessionSystemUser).getDataGridRecordsWithSQL(strSQLMarking);

            // Output columns: six fixed columns, one per competency, then the total, the band code
            // and the increment.
            dtFinal.Columns.Add("EmployeePhotoUrl", typeof(string));
            dtFinal.Columns.Add("EmployeeCode", typeof(string));
            dtFinal.Columns.Add("EmployeeName", typeof(string));
            dtFinal.Columns.Add("Gender", typeof(string));
            dtFinal.Columns.Add("ParticipantType", typeof(string));
            dtFinal.Columns.Add("ParticipantName", typeof(string));
            foreach (DataRow objRowInner in objCompetenciesAllName.Rows)
            {
                // Competency names become column names with spaces removed and '&' and '-' turned
                // into '_'. For example, "Team Work & Co-op" becomes "TeamWork_Co_op", and the
                // same transformation is applied below when cells are filled.
                dtFinal.Columns.Add(objRowInner["CompetencyName"].ToString().Replace(" ", "").Replace("&", "_").Replace("-", "_"), typeof(string));
            }
            dtFinal.Columns.Add("TotalCompetencyRating", typeof(string));
            dtFinal.Columns.Add("RatingCode", typeof(string));
            dtFinal.Columns.Add("IncrementPercentage", typeof(decimal));
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            // For each reviewed employee: one row per reviewer, then one AvrageRating row.
            foreach (DataRow objDataRow in objEmployeesAll.Rows)
            {
                string EmployeeId = objDataRow["MainEmployeeId"].ToString();
                Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt64(EmployeeId));
                // Number of reviewers per type whose rows include a rating above zero; these are
                // the divisors in the final average.
                int totalDirectRepoteess = 0;
                int totalPeerEmployees = 0;
                int totalPrimaryManager = 0;
                int totalSecondaryManager = 0;
                int totalSelf= 0;

                // Sum of all ratings given by each participant type for this employee, across
                // every reviewer, competency and cycle.
                decimal GivenRatingOverallSelf = 0;
                decimal GivenRatingOverallDirectReportee = 0;
                decimal GivenRatingOverallPeerEmployee = 0;
                decimal GivenRatingOverallPrimaryManager = 0;
                decimal GivenRatingOverallSecondaryManager = 0;
               // Types are taken from the whole result, so each employee is checked for every type
               // present; OtherManager rows match no branch and add nothing to the table or the
               // total.
               foreach (DataRow objRowInner in objParticipantsAll.Rows)
                {
                    string ParticipantType = objRowInner["ParticipantType"].ToString();
                    // Direct-reportee reviewers are identified by EmployeeId, the person who
                    // filled in the rows.
                    if (ParticipantType == "DirectReportee")
                    {
                        DataRow[] objDataRows = objDataAll.Select("MainEmployeeId=" + EmployeeId + " and ParticipantType='" + ParticipantType + "'");
                        // Counts only reviewers who gave at least one rating above zero, so a
                        // reportee who left everything at 0 does not lower the average.
                        DataRow[] objDataRows1 = objDataAll.Select("MainEmployeeId=" + EmployeeId + " and ParticipantType='" + ParticipantType + "' and GivenRating>0");
                        if (objDataRows1.Length > 0)
                        {
                            // CopyToDataTable is only called when rows exist, since it throws on
                            // an empty array.
                            totalDirectRepoteess = objDataRows1.CopyToDataTable().DefaultView.ToTable(true, "EmployeeId").Rows.Count;
                        }
                        if (objDataRows != null)
                        {
                            if (objDataRows.Length > 0)
                            {
                                // One output row per distinct reportee, including reportees who
                                // have not rated yet.
                                foreach (DataRow objRow in objDataRows.CopyToDataTable().DefaultView.ToTable(true, "EmployeeId").Rows)
                                {
                                    string EmployeeId1 = objRow["EmployeeId"].ToString();
                                    
                                    // The reviewer's name and code come from EmployeeDAL and are
                                    // shown as "Name(Code)" in ParticipantName.
                                    Staff objEmployee1 = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt64(EmployeeId1));
                                    string ManagerNameWithCode1 = objEmployee1.StaffName + "(" + objEmployee1.StaffCode + ")";
                                    DataRow newRowInner = dtFinal.NewRow();
                                    // The row's employee columns always describe the reviewed
                                    // employee, not the reviewer.
                                    string EmployeeCode = objEmployee.StaffCode;
                                    string EmployeeName = objEmployee.StaffName;
                                    string Gender = objEmployee.Gender;
                                    newRowInner["EmployeeCode"] = EmployeeCode;
                                    newRowInner["EmployeeName"] = EmployeeName;
                                    newRowInner["Gender"] = Gender;
                                    newRowInner["ParticipantType"] = ParticipantType;
                                    newRowInner["ParticipantName"] = ManagerNameWithCode1;
                                    decimal GivenRating1 = 0;
                                    foreach (DataRow objRow2 in objCompetenciesAll.Rows)
                                    {
                                        string CompetencyRepositaryId = objRow2["CompetencyRepositaryId"].ToString();
                                         // Cell value is the sum of this reviewer's ratings for
                                         // the competency over every question and cycle;
                                         // competencies with no rows leave the cell empty.
                                         DataRow[] objDataRows2 = objDataAll.Select("EmployeeId=" + EmployeeId1 + " and MainEmployeeId=" + EmployeeId + " and CompetencyRepositaryId=" + CompetencyRepositaryId + " and ParticipantType='" + ParticipantType + "'");
                                        if (objDataRows2.Length > 0)
                                        {
                                            decimal GivenRating = 0;
                                            foreach (DataRow objRow3 in objDataRows2)
                                            {
                                                GivenRating += objRow3["GivenRating"] == DBNull.Value ? 0 : Convert.ToDecimal(objRow3["GivenRating"]);
                                            }
                                            // GivenRating1 totals the reviewer's row, while the
                                            // overall sum collects every reportee's ratings for
                                            // the final average.
                                            GivenRating1 = GivenRating1 + GivenRating;
                                            GivenRatingOverallDirectReportee = GivenRatingOverallDirectReportee + GivenRating;
                                            newRowInner[objDataRows2[0]["CompetencyName"].ToString().Replace(" ", "").Replace("&", "_").Replace("-", "_")] = GivenRating;
                                        }
                                    }
                                    // TotalCompetencyRating on a reviewer row is the plain sum
                                    // across competencies, without weighting.
                                    newRowInner["TotalCompetencyRating"] = GivenRating1;
                                    dtFinal.Rows.Add(newRowInner);
                                }
                            }
                        }
                    }
                    else if (ParticipantType == "PeerEmployee")
                    {
                        // Peer reviewers use the same EmployeeId-based grouping as direct
                        // reportees.
                        DataRow[] objDataRows = objDataAll.Select("MainEmployeeId=" + EmployeeId + " and ParticipantType='" + ParticipantType + "'");
                        DataRow[] objDataRows1 = objDataAll.Select("MainEmployeeId=" + EmployeeId + " and ParticipantType='" + ParticipantType + "' and GivenRating>0");
                        if (objDataRows1.Length > 0)
                        {
                            // Peers with at least one rating above zero; this is the divisor for
                            // the peer share of the total.
                            totalPeerEmployees = objDataRows1.CopyToDataTable().DefaultView.ToTable(true, "EmployeeId").Rows.Count;
                        }
                        if (objDataRows.Length > 0)
                        {
                            // One output row per distinct peer.
                            foreach (DataRow objRow in objDataRows.CopyToDataTable().DefaultView.ToTable(true, "EmployeeId").Rows)
                            {
                                string EmployeeId1 = objRow["EmployeeId"].ToString();
                              
                                Staff objEmployee1 = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt64(EmployeeId1));
                                string ManagerNameWithCode1 = objEmployee1.StaffName + "(" + objEmployee1.StaffCode + ")";
                                DataRow newRowInner = dtFinal.NewRow();
                                string EmployeeCode = objEmployee.StaffCode;
                                string EmployeeName = objEmployee.StaffName;
                                string Gender = objEmployee.Gender;
                                newRowInner["EmployeeCode"] = EmployeeCode;
                                newRowInner["EmployeeName"] = EmployeeName;
                                newRowInner["Gender"] = Gender;
                                newRowInner["ParticipantType"] = ParticipantType;
                                newRowInner["ParticipantName"] = ManagerNameWithCode1;
                                decimal GivenRating1 = 0;
                                foreach (DataRow objRow2 in objCompetenciesAll.Rows)
                                {
                                    string CompetencyRepositaryId = objRow2["CompetencyRepositaryId"].ToString();
                                    
                                    // Cells sum this peer's ratings for the competency across
                                    // questions and cycles.
                                    DataRow[] objDataRows2 = objDataAll.Select("EmployeeId=" + EmployeeId1 + " and MainEmployeeId=" + EmployeeId + " and CompetencyRepositaryId=" + CompetencyRepositaryId + " and ParticipantType='" + ParticipantType + "'");
                                    if (objDataRows2.Length > 0)
                                    {
                                        decimal GivenRating = 0;
                                        foreach (DataRow objRow3 in objDataRows2)
                                        {
                                            GivenRating += objRow3["GivenRating"] == DBNull.Value ? 0 : Convert.ToDecimal(objRow3["GivenRating"]);
                                        }
                                        GivenRating1 = GivenRating1 + GivenRating;
                                        // Adds to the peer total that is later divided by the
                                        // count of rating peers.
                                        GivenRatingOverallPeerEmployee = GivenRatingOverallPeerEmployee + GivenRating;
                                        newRowInner[objDataRows2[0]["CompetencyName"].ToString().Replace(" ", "").Replace("&", "_").Replace("-", "_")] = GivenRating;
                                    }
                                }
                                newRowInner["TotalCompetencyRating"] = GivenRating1;
                                dtFinal.Rows.Add(newRowInner);
                            }
                        }
                    }
                    else if (ParticipantType == "PrimaryManager")
                    {
                        // Primary-manager rows are grouped by ManagerId, the reviewing manager,
                        // since EmployeeId on these rows is the reviewed employee.
                        DataRow[] objDataRows = objDataAll.Select("MainEmployeeId=" + EmployeeId + " and ParticipantType='" + ParticipantType + "'");
                        DataRow[] objDataRows1 = objDataAll.Select("MainEmployeeId=" + EmployeeId + " and ParticipantType='" + ParticipantType + "' and GivenRating>0");
                        if (objDataRows1.Length > 0)
                        {
                            // Distinct managers with at least one rating above zero.
                            totalPrimaryManager = objDataRows1.CopyToDataTable().DefaultView.ToTable(true, "ManagerId").Rows.Count;
                        }
                        if (objDataRows != null)
                        {
                            if (objDataRows.Length > 0)
                            {
                                // One output row per distinct primary manager; the manager's name
                                // is loaded from EmployeeDAL by ManagerId.
                                foreach (DataRow objRow in objDataRows.CopyToDataTable().DefaultView.ToTable(true, "ManagerId").Rows)
                                {
                                    string ManagerId = objRow["ManagerId"].ToString();
                                    
                                    Staff objEmployee1 = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt64(ManagerId));
                                    string ManagerNameWithCode1 = objEmployee1.StaffName + "(" + objEmployee1.StaffCode + ")";
                                    DataRow newRowInner = dtFinal.NewRow();
                                    string EmployeeCode = objEmployee.StaffCode;
                                    string EmployeeName = objEmployee.StaffName;
                                    string Gender = objEmployee.Gender;
                                    newRowInner["EmployeeCode"] = EmployeeCode;
                                    newRowInner["EmployeeName"] = EmployeeName;
                                    newRowInner["Gender"] = Gender;
                                    newRowInner["ParticipantType"] = ParticipantType;
                                    newRowInner["ParticipantName"] = ManagerNameWithCode1;
                                    decimal GivenRating1 = 0;
                                    foreach (DataRow objRow2 in objCompetenciesAll.Rows)
                                    {
                                        string CompetencyRepositaryId = objRow2["CompetencyRepositaryId"].ToString();
                                        
                                        // Cells are filtered by ManagerId, so each manager's row
                                        // shows only that manager's ratings.
                                        DataRow[] objDataRows2 = objDataAll.Select("ManagerId=" + ManagerId + " and MainEmployeeId=" + EmployeeId + " and CompetencyRepositaryId=" + CompetencyRepositaryId + " and ParticipantType='" + ParticipantType + "'");
                                        if (objDataRows2.Length > 0)
                                        {
                                            decimal GivenRating = 0;
                                            foreach (DataRow objRow3 in objDataRows2)
                                            {
                                                GivenRating += objRow3["GivenRating"] == DBNull.Value ? 0 : Convert.ToDecimal(objRow3["GivenRating"]);
                                            }
                                            GivenRating1 = GivenRating1 + GivenRating;
                                            // Adds to the primary-manager total averaged in the
                                            // AvrageRating row.
                                            GivenRatingOverallPrimaryManager = GivenRatingOverallPrimaryManager + GivenRating;
                                            newRowInner[objDataRows2[0]["CompetencyName"].ToString().Replace(" ", "").Replace("&", "_").Replace("-", "_")] = GivenRating;
                                        }
                                    }
                                    newRowInner["TotalCompetencyRating"] = GivenRating1;
                                    dtFinal.Rows.Add(newRowInner);
                                }
                            }
                        }
                    }
                    else if (ParticipantType == "SecondaryManager")
                    {
                        // Secondary managers are handled exactly like primary managers, keyed by
                        // ManagerId.
                        DataRow[] objDataRows = objDataAll.Select("MainEmployeeId=" + EmployeeId + " and ParticipantType='" + ParticipantType + "'");
                        DataRow[] objDataRows1 = objDataAll.Select("MainEmployeeId=" + EmployeeId + " and ParticipantType='" + ParticipantType + "' and GivenRating>0");
                        if (objDataRows1.Length > 0)
                        {
                            // Distinct secondary managers with a rating above zero.
                            totalSecondaryManager= objDataRows1.CopyToDataTable().DefaultView.ToTable(true, "ManagerId").Rows.Count;
                        }
                        if (objDataRows != null)
                        {
                            if (objDataRows.Length > 0)
                            {
                                // One output row per distinct secondary manager.
                                foreach (DataRow objRow in objDataRows.CopyToDataTable().DefaultView.ToTable(true, "ManagerId").Rows)
                                {
                                    string ManagerId = objRow["ManagerId"].ToString();
                                   
                                    Staff objEmployee1 = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt64(ManagerId));
                                    string ManagerNameWithCode1 = objEmployee1.StaffName + "(" + objEmployee1.StaffCode + ")";
                                    DataRow newRowInner = dtFinal.NewRow();
                                    string EmployeeCode = objEmployee.StaffCode;
                                    string EmployeeName = objEmployee.StaffName;
                                    string Gender = objEmployee.Gender;
                                    newRowInner["EmployeeCode"] = EmployeeCode;
                                    newRowInner["EmployeeName"] = EmployeeName;
                                    newRowInner["Gender"] = Gender;
                                    newRowInner["ParticipantType"] = ParticipantType;
                                    newRowInner["ParticipantName"] = ManagerNameWithCode1;
                                    decimal GivenRating1 = 0;
                                    foreach (DataRow objRow2 in objCompetenciesAll.Rows)
                                    {
                                        string CompetencyRepositaryId = objRow2["CompetencyRepositaryId"].ToString();
                                        // Cells hold this secondary manager's summed ratings per
                                        // competency.
                                        DataRow[] objDataRows2 = objDataAll.Select("ManagerId=" + ManagerId + " and MainEmployeeId=" + EmployeeId + " and CompetencyRepositaryId=" + CompetencyRepositaryId + " and ParticipantType='" + ParticipantType + "'");
                                        if (objDataRows2.Length > 0)
                                        {
                                            decimal GivenRating = 0;
                                            foreach (DataRow objRow3 in objDataRows2)
                                            {
                                                GivenRating += objRow3["GivenRating"] == DBNull.Value ? 0 : Convert.ToDecimal(objRow3["GivenRating"]);
                                            }
                                            GivenRating1 = GivenRating1 + GivenRating;
                                            // Adds to the secondary-manager total.
                                            GivenRatingOverallSecondaryManager= GivenRatingOverallSecondaryManager+ GivenRating;
                                            newRowInner[objDataRows2[0]["CompetencyName"].ToString().Replace(" ", "").Replace("&", "_").Replace("-", "_")] = GivenRating;
                                        }
                                    }
                                    newRowInner["TotalCompetencyRating"] = GivenRating1;
                                    dtFinal.Rows.Add(newRowInner);
                                }
                            }
                        }
                    }
                    else if (ParticipantType == "Self")
                    {
                        // Self rows belong to the reviewed employee, who is both MainEmployeeId
                        // and EmployeeId.
                        DataRow[] objDataRows = objDataAll.Select("MainEmployeeId=" + EmployeeId + " and ParticipantType='" + ParticipantType + "'");
                        DataRow[] objDataRows1 = objDataAll.Select("MainEmployeeId=" + EmployeeId + " and ParticipantType='" + ParticipantType + "' and GivenRating>0");
                        if (objDataRows1.Length > 0)
                        {
                            // Grouping by MainEmployeeId inside one employee's rows gives at most
                            // 1, so the self share is either the full self total or 0.
                            totalSelf = objDataRows1.CopyToDataTable().DefaultView.ToTable(true, "MainEmployeeId").Rows.Count;
                        }
                        if (objDataRows != null)
                        {
                            if (objDataRows.Length > 0)
                            {
                                // At most one iteration, producing the single self row.
                                foreach (DataRow objRow in objDataRows.CopyToDataTable().DefaultView.ToTable(true, "MainEmployeeId").Rows)
                                {
                                    string MainEmployeeId = objRow["MainEmployeeId"].ToString();
                                    
                                    Staff objEmployee1 = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt64(MainEmployeeId));
                                    string ManagerNameWithCode1 = objEmployee1.StaffName + "(" + objEmployee1.StaffCode + ")";
                                    DataRow newRowInner = dtFinal.NewRow();
                                    string EmployeeCode = objEmployee.StaffCode;
                                    string EmployeeName = objEmployee.StaffName;
                                    string Gender = objEmployee.Gender;
                                    newRowInner["EmployeeCode"] = EmployeeCode;
                                    newRowInner["EmployeeName"] = EmployeeName;
                                    newRowInner["Gender"] = Gender;
                                    newRowInner["ParticipantType"] = ParticipantType;
                                    newRowInner["ParticipantName"] = ManagerNameWithCode1;
                                    decimal GivenRating1 = 0;
                                    foreach (DataRow objRow2 in objCompetenciesAll.Rows)
                                    {
                                        string CompetencyRepositaryId = objRow2["CompetencyRepositaryId"].ToString();

                                        // The EmployeeId filter equals the reviewed employee,
                                        // selecting the self answers only.
                                        DataRow[] objDataRows2 = objDataAll.Select("EmployeeId=" + MainEmployeeId + " and MainEmployeeId=" + EmployeeId + " and CompetencyRepositaryId=" + CompetencyRepositaryId + " and ParticipantType='" + ParticipantType + "'");
                                        if (objDataRows2.Length > 0)
                                        {
                                            decimal GivenRating = 0;
                                            foreach (DataRow objRow3 in objDataRows2)
                                            {
                                                GivenRating += objRow3["GivenRating"] == DBNull.Value ? 0 : Convert.ToDecimal(objRow3["GivenRating"]);
                                            }
                                            GivenRating1 = GivenRating1 + GivenRating;
                                            // Adds to the self total.
                                            GivenRatingOverallSelf = GivenRatingOverallSelf + GivenRating;
                                            newRowInner[objDataRows2[0]["CompetencyName"].ToString().Replace(" ", "").Replace("&", "_").Replace("-", "_")] = GivenRating;
                                        }
                                    }
                                    newRowInner["TotalCompetencyRating"] = GivenRating1;
                                    dtFinal.Rows.Add(newRowInner);
                                }
                            }
                        }
                    }
                }
                // The AvrageRating row carries the combined score, band code and increment for
                // this employee; Gender and ParticipantName stay empty.
                DataRow newRow = dtFinal.NewRow();
                
                string EmployeeCodeAverage = objEmployee.StaffCode;
                string EmployeeNameAverage = objEmployee.StaffName;
                newRow["EmployeeCode"] = EmployeeCodeAverage;
                newRow["EmployeeName"] = EmployeeNameAverage;
                newRow["ParticipantType"] = "AvrageRating";
                // Sum of the per-type averages, where each type's total is divided by its number
                // of rating reviewers and a type with none contributes 0. For example, self total
                // 40 from one self and primary total 60 from two managers give 40 + 30 = 70.
                decimal ActualTotalRating = ((totalSelf == 0 ? 0 : (GivenRatingOverallSelf / totalSelf)) + (totalDirectRepoteess == 0 ? 0 : (GivenRatingOverallDirectReportee / totalDirectRepoteess)) + (totalPeerEmployees == 0 ? 0 : (GivenRatingOverallPeerEmployee / totalPeerEmployees)) + (totalPrimaryManager == 0 ? 0 : (GivenRatingOverallPrimaryManager / totalPrimaryManager)) + (totalSecondaryManager == 0 ? 0 : (GivenRatingOverallSecondaryManager / totalSecondaryManager)));
                // Divides by the number of submitted cycles; 70 over two cycles gives 35.
                ActualTotalRating = ActualTotalRating / SumitedTotalReviewCyclesSubmitted;
                // Scales to ten against the form's weightage: 70 with weightage 100 gives (70 /
                // 100) * 10 = 7.
                ActualTotalRating = (ActualTotalRating / ActualWeightage) * 10;
                newRow["TotalCompetencyRating"] = ActualTotalRating;
                // Finds the band of the review year whose MinScore to MaxScore range contains the
                // score; the decimal is written into the SQL through ToString.
                string strSQL1 = "select PerformenceRating from Perform_MarkingRating where '" + ReviewPeroidYear + "'=AttendanceYear and " + ActualTotalRating.ToString() + " between MinScore and MaxScore";
                string RatingCode = eTime_ExecuteScalarStr(strSQL1);

                // Same band lookup, returning its increment percentage; what happens with no
                // matching band depends on the scalar helpers.
                string strSQL2 = "select IncrementPercentage from Perform_MarkingRating where '" + ReviewPeroidYear + "' =AttendanceYear and " + ActualTotalRating.ToString() + " between MinScore and MaxScore";
                decimal IncrementPercentage = eTime_ExecuteScalarDecimal(strSQL2);
                newRow["RatingCode"] = RatingCode;
                newRow["IncrementPercentage"] = IncrementPercentage;
                dtFinal.Rows.Add(newRow);
            }
            // Rows appear grouped per employee in the order the employees and types were first
            // found in the loaded rows.
            return dtFinal;
        }

        /// <summary>
        /// Returns the starting year of the financial year as an int: months January to March give
        /// the current calendar year minus one, later months give the current year. Only the month
        /// of PayrollMonth is used; the year comes from DateTime.Now.
        /// </summary>
        public int GetFinancialYearBeginDate(object PayrollMonth)
        {
            if (Convert.ToDateTime(PayrollMonth).Month <=3)
            {
                return DateTime.Now.Year - 1;
            }
            return DateTime.Now.Year;
        }
        /// <summary>
        /// This function will return Perform_ParticipantType 
        /// </summary>
        public List<Perform_ParticipantType> GetEmployeeReviewFormWithParticipantRating(string EmployeeId, string ReviewFormId, string ReviewPeroidFromDate)
        {
            // Returns one Perform_ParticipantType per reviewer tab for the employee's review in
            // the cycle containing the date, each holding that reviewer's answered questions.
            List<Perform_ParticipantType> objModelsList = new List<Perform_ParticipantType>();
            // Rows are review rows about this employee (MainEmployeeId); the inner join to
            // Perform_RatingScale drops questions whose scale is missing, and the left join on
            // ManagerId supplies manager names where one is set.
            string strSQL = "SELECT        Perform_ReviewFormQuestionaire.PerStarWeightage,Perform_EmployeesPerformReview.FullFileName,Perform_EmployeesPerformReview.EmployeesPerformReviewId,Perform_EmployeesPerformReview.RatingDescription,Perform_ReviewFormQuestionaire.SectionId,Employees.EmployeeName, Employees.EmployeeCode, Perform_ReviewFormQuestionaire.RatingScaleId, Perform_ReviewFormQuestionaire.Question, Perform_ReviewFormQuestionaire.QuestionDescription, Perform_ReviewFormQuestionaire.QuestionTitle, Perform_CompetencyRepositary.CompetencyName, Perform_CompetencyRepositary.CompetencyRepositaryId, Perform_ReviewFormQuestionaire.Weightage AS ActualWeightage, Perform_EmployeesPerformReview.GivenRating AS GivenWeightage, Perform_ReviewForm.ReviewFormName, Perform_EmployeesPerformReview.EmployeeId,Perform_EmployeesPerformReview.LastUpdatedon, Perform_EmployeesPerformReview.GivenStarRating,Perform_EmployeesPerformReview.Description, Perform_EmployeesPerformReview.ParticipantType, Employees_1.EmployeeId AS ManagerId, Employees_1.EmployeeCode AS ManagerCode, Employees_1.EmployeeName AS ManagerName, Perform_RatingScale.ScaleName,Perform_RatingScale.TotalStarNumber, Perform_RatingScale.Point1Scale, Perform_RatingScale.Point2Scale, Perform_RatingScale.Point3Scale, Perform_RatingScale.Point4Scale, Perform_RatingScale.Point5Scale, Perform_RatingScale.Point6Scale, Perform_RatingScale.Point7Scale, Perform_RatingScale.Point8Scale, Perform_RatingScale.Point9Scale, Perform_RatingScale.Point10Scale FROM            Perform_ReviewForm INNER JOIN Perform_EmployeesPerformReview INNER JOIN Employees ON Perform_EmployeesPerformReview.EmployeeId = Employees.EmployeeId INNER JOIN Perform_CompetencyRepositary INNER JOIN Perform_ReviewFormQuestionaire ON Perform_CompetencyRepositary.CompetencyRepositaryId = Perform_ReviewFormQuestionaire.CompetencyRepositaryId ON  Perform_EmployeesPerformReview.ReviewFormQuestionaireId = Perform_ReviewFormQuestionaire.ReviewFormQuestionaireId ON  Perform_ReviewForm.ReviewFormId = Perform_EmployeesPerformReview.ReviewFormId INNER JOIN Perform_RatingScale ON Perform_ReviewFormQuestionaire.RatingScaleId = Perform_RatingScale.RatingScaleId LEFT OUTER JOIN Employees AS Employees_1 ON Perform_EmployeesPerformReview.ManagerId = Employees_1.EmployeeId  where Perform_EmployeesPerformReview.MainEmployeeId=@EmployeeId and Perform_EmployeesPerformReview.ReviewFormId=@ReviewFormId and @ReviewPeroidFromDate between Perform_EmployeesPerformReview.ReviewPeroidFromDate and Perform_EmployeesPerformReview.ReviewPeroidToDate";
            
            // EmployeeId is parsed as Int64 and ReviewFormId as Int32; a null date is bound as an
            // empty string.
            DataTable objDataAll = eTime_ExecuteDataTable_Parameterize(strSQL, "", ("@EmployeeId", Convert.ToInt64(EmployeeId)), ("@ReviewFormId", Convert.ToInt32(ReviewFormId)), ("@ReviewPeroidFromDate", ReviewPeroidFromDate ?? ""));


            // The rows are split by participant type in memory; tabs are then added in the fixed
            // order Self, DirectReportee, PeerEmployee, PrimaryManager, SecondaryManager,
            // OtherManager.
            DataRow[] SelfObj = objDataAll.Select("ParticipantType='Self'");
            DataRow[] PrimaryManagerObj = objDataAll.Select("ParticipantType='PrimaryManager'");
            DataRow[] SecondaryManagerObj = objDataAll.Select("ParticipantType='SecondaryManager'");
            DataRow[] OtherManagerObj = objDataAll.Select("ParticipantType='OtherManager'");
            DataRow[] DirectRepoteeObj = objDataAll.Select("ParticipantType='DirectReportee'");
            // Peer rows filled in by the employee under review are excluded by the EmployeeId
            // condition.
            DataRow[] PeerEmployeeObj = objDataAll.Select("ParticipantType='PeerEmployee' and EmployeeId<>"+EmployeeId);
            // All self rows form a single tab, whose header comes from the first row.
            if (SelfObj.Length > 0)
            {
                DataRow objDataSelf = SelfObj[0];
                string EmployeeCode = objDataSelf["EmployeeCode"].ToString();
                string EmployeeName = objDataSelf["EmployeeName"].ToString();
                string ParticipantType = objDataSelf["ParticipantType"].ToString();
                Perform_ParticipantType objPerform_ParticipantType = new Perform_ParticipantType();
                objPerform_ParticipantType.EmployeeCode = EmployeeCode;
                objPerform_ParticipantType.EmployeeName = EmployeeName;
                objPerform_ParticipantType.ParticipantType = ParticipantType;
                bool IsReviewed = true;
                // Reviewed-or-not is judged from the first row's LastUpdatedon only.
                if (objDataSelf["LastUpdatedon"]==DBNull.Value)
                {
                    IsReviewed = false;
                }
                // The header names the reviewer and type and states whether the review has been
                // done.
                objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " Review";
                if (!IsReviewed)
                {
                    objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " not yet Review";
                }

                List<Perform_EmployeesPerformReview> objList = new List<Perform_EmployeesPerformReview>();
                foreach (DataRow dr in SelfObj)
                {
                    Perform_EmployeesPerformReview objPerform_EmployeesPerformReview = new Perform_EmployeesPerformReview();
                    // GivenRating is read from the GivenWeightage alias (the stored GivenRating),
                    // and ActualWeightage is the question's Weightage, so the view can show both.
                    objPerform_EmployeesPerformReview.GivenRating = dr["GivenWeightage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GivenWeightage"]);
                    objPerform_EmployeesPerformReview.QuestionTitle = dr["QuestionTitle"] == DBNull.Value ? "" : Convert.ToString(dr["QuestionTitle"]);
                    objPerform_EmployeesPerformReview.Question = dr["Question"] == DBNull.Value ? "" : Convert.ToString(dr["Question"]);
                    objPerform_EmployeesPerformReview.CompetencyName = dr["CompetencyName"] == DBNull.Value ? "" : Convert.ToString(dr["CompetencyName"]);
                    objPerform_EmployeesPerformReview.CompetencyRepositaryId = dr["CompetencyRepositaryId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CompetencyRepositaryId"]);
                    // ActualWeightage and RatingScaleId are converted without a DBNull check and
                    // must be filled on every question.
                    objPerform_EmployeesPerformReview.ActualWeightage = Convert.ToDecimal(dr["ActualWeightage"]);
                    objPerform_EmployeesPerformReview.RatingScaleId = Convert.ToInt32(dr["RatingScaleId"]);
                    // The ten scale labels are copied onto every question so the view can label
                    // each star.
                    objPerform_EmployeesPerformReview.Point1Scale = dr["Point1Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point1Scale"]);
                    objPerform_EmployeesPerformReview.Point2Scale = dr["Point2Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point2Scale"]);
                    objPerform_EmployeesPerformReview.Point3Scale = dr["Point3Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point3Scale"]);
                    objPerform_EmployeesPerformReview.Point4Scale = dr["Point4Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point4Scale"]);
                    objPerform_EmployeesPerformReview.Point5Scale = dr["Point5Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point5Scale"]);
                    objPerform_EmployeesPerformReview.Point6Scale = dr["Point6Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point6Scale"]);
                    objPerform_EmployeesPerformReview.Point7Scale = dr["Point7Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point7Scale"]);
                    objPerform_EmployeesPerformReview.Point8Scale = dr["Point8Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point8Scale"]);
                    objPerform_EmployeesPerformReview.Point9Scale = dr["Point9Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point9Scale"]);
                    objPerform_EmployeesPerformReview.Point10Scale = dr["Point10Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point10Scale"]);
                    // GivenStarRating 0 means no stars chosen, as is the case for null.
                    objPerform_EmployeesPerformReview.GivenStarRating = dr["GivenStarRating"] == DBNull.Value ? 0 : Convert.ToInt32(dr["GivenStarRating"]);
                    objPerform_EmployeesPerformReview.TotalStarNumber = dr["TotalStarNumber"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalStarNumber"]);
                    objPerform_EmployeesPerformReview.Description = dr["Description"] == DBNull.Value ? "" : Convert.ToString(dr["Description"]);
                    objPerform_EmployeesPerformReview.FullFileName = dr["FullFileName"] == DBNull.Value ? "" : Convert.ToString(dr["FullFileName"]);
                    // The review row id is kept so uploads can be stored against it with
                    // UpdateEmployeesPerformReviewFullFileName.
                    objPerform_EmployeesPerformReview.EmployeesPerformReviewId = dr["EmployeesPerformReviewId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmployeesPerformReviewId"]);

                    objList.Add(objPerform_EmployeesPerformReview);

                }
                objPerform_ParticipantType.objListPerform_EmployeesPerformReview = objList;
                // Each tab gets an empty OverallCompetencyWeightage list so callers can add to it
                // without a null check.
                objPerform_ParticipantType.OverallCompetencyWeightage = new List<decimal>();
                objModelsList.Add(objPerform_ParticipantType);
            }
            if (DirectRepoteeObj.Length > 0)
            {
                // One tab per distinct reportee who reviews this employee.
                foreach (DataRow objData in DirectRepoteeObj.CopyToDataTable().DefaultView.ToTable(true, "EmployeeId").Rows)
                {
                    string EmployeeId1 = objData["EmployeeId"].ToString();
                    // Re-filters a copy of the direct-reportee rows for this reportee; rows keep
                    // the question data needed for the tab.
                    DataRow[] TheseRecords = DirectRepoteeObj.CopyToDataTable().Select("EmployeeId=" + EmployeeId1);
                    DataRow objDataSelf = TheseRecords[0];
                    string EmployeeCode = objDataSelf["EmployeeCode"].ToString();
                    string EmployeeName = objDataSelf["EmployeeName"].ToString();
                    string ParticipantType = objDataSelf["ParticipantType"].ToString();
                    Perform_ParticipantType objPerform_ParticipantType = new Perform_ParticipantType();
                    objPerform_ParticipantType.EmployeeCode = EmployeeCode;
                    objPerform_ParticipantType.EmployeeName = EmployeeName;
                    objPerform_ParticipantType.ParticipantType = ParticipantType;
                    // Manager name and code come from the left-joined manager columns and are
                    // shown in the tab header.
                    string ManagerCode = objDataSelf["ManagerCode"].ToString();
                    string ManagerName = objDataSelf["ManagerName"].ToString();
                    bool IsReviewed = true;
                    if (objDataSelf["LastUpdatedon"] == DBNull.Value)
                    {
                        IsReviewed = false;
                    }
                    // Header for a reportee tab, naming both the reportee and the manager being
                    // reviewed.
                    objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " Review" + " - for Manager -" + ManagerName + "("+ManagerCode+")";
                    if (!IsReviewed)
                    {
                        objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " not yet Review" + "- for Manager -" + ManagerName + "(" + ManagerCode + ")";
                    }

                    List<Perform_EmployeesPerformReview> objList = new List<Perform_EmployeesPerformReview>();
                    foreach (DataRow dr in TheseRecords)
                    {
                        Perform_EmployeesPerformReview objPerform_EmployeesPerformReview = new Perform_EmployeesPerformReview();
                        objPerform_EmployeesPerformReview.GivenRating = dr["GivenWeightage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GivenWeightage"]);
                        objPerform_EmployeesPerformReview.QuestionTitle = dr["QuestionTitle"] == DBNull.Value ? "" : Convert.ToString(dr["QuestionTitle"]);
                        objPerform_EmployeesPerformReview.Question = dr["Question"] == DBNull.Value ? "" : Convert.ToString(dr["Question"]);
                        objPerform_EmployeesPerformReview.Description = dr["Description"] == DBNull.Value ? "" : Convert.ToString(dr["Description"]);
                        // Converted without a DBNull check, unlike the self and manager tabs,
                        // which fall back to 0.
                        objPerform_EmployeesPerformReview.EmployeesPerformReviewId = Convert.ToInt32(dr["EmployeesPerformReviewId"]);
                        objPerform_EmployeesPerformReview.FullFileName = dr["FullFileName"] == DBNull.Value ? "" : Convert.ToString(dr["FullFileName"]);
                        objPerform_EmployeesPerformReview.CompetencyName = dr["CompetencyName"] == DBNull.Value ? "" : Convert.ToString(dr["CompetencyName"]);
                        objPerform_EmployeesPerformReview.CompetencyRepositaryId = dr["CompetencyRepositaryId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CompetencyRepositaryId"]);
                        objPerform_EmployeesPerformReview.ActualWeightage = Convert.ToDecimal(dr["ActualWeightage"]);
                        objPerform_EmployeesPerformReview.RatingScaleId = Convert.ToInt32(dr["RatingScaleId"]);
                        objPerform_EmployeesPerformReview.Point1Scale = dr["Point1Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point1Scale"]);
                        objPerform_EmployeesPerformReview.Point2Scale = dr["Point2Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point2Scale"]);
                        objPerform_EmployeesPerformReview.Point3Scale = dr["Point3Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point3Scale"]);
                        objPerform_EmployeesPerformReview.Point4Scale = dr["Point4Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point4Scale"]);
                        objPerform_EmployeesPerformReview.Point5Scale = dr["Point5Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point5Scale"]);
                        objPerform_EmployeesPerformReview.Point6Scale = dr["Point6Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point6Scale"]);
                        objPerform_EmployeesPerformReview.Point7Scale = dr["Point7Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point7Scale"]);
                        objPerform_EmployeesPerformReview.Point8Scale = dr["Point8Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point8Scale"]);
                        objPerform_EmployeesPerformReview.Point9Scale = dr["Point9Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point9Scale"]);
                        objPerform_EmployeesPerformReview.Point10Scale = dr["Point10Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point10Scale"]);
                        objPerform_EmployeesPerformReview.GivenStarRating = dr["GivenStarRating"] == DBNull.Value ? 0 : Convert.ToInt32(dr["GivenStarRating"]);
                        objPerform_EmployeesPerformReview.TotalStarNumber = dr["TotalStarNumber"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalStarNumber"]);
                        // PerStarWeightage, RatingDescription and SectionId are read for reportee
                        // and peer tabs; the self and manager tabs leave them at their defaults.
                        objPerform_EmployeesPerformReview.PerStarWeightage = dr["PerStarWeightage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["PerStarWeightage"]);
                        objPerform_EmployeesPerformReview.RatingDescription = dr["RatingDescription"] == DBNull.Value ? "" : Convert.ToString(dr["RatingDescription"]);
                        // A missing SectionId becomes 1, and the section name is then fetched with
                        // one query per row, so a large tab issues as many queries as it has rows.
                        objPerform_EmployeesPerformReview.SectionId = dr["SectionId"] == DBNull.Value ? 1 : Convert.ToInt32(dr["SectionId"]);
                        strSQL = "Select SectionName from HRMS_Section where SectionId=" + objPerform_EmployeesPerformReview.SectionId.ToString();
                        string SectionName = eTime_ExecuteScalarStr(strSQL);
                        objPerform_EmployeesPerformReview.SectionName = SectionName;
                        objList.Add(objPerform_EmployeesPerformReview);

                    }
                    objPerform_ParticipantType.objListPerform_EmployeesPerformReview = objList;
                    objPerform_ParticipantType.OverallCompetencyWeightage = new List<decimal>();
                    objModelsList.Add(objPerform_ParticipantType);
                }
            }
            if (PeerEmployeeObj.Length > 0)
            {
                // One tab per distinct peer reviewer, built the same way as the reportee tabs.
                foreach (DataRow objData in PeerEmployeeObj.CopyToDataTable().DefaultView.ToTable(true, "EmployeeId").Rows)
                {
                    string EmployeeId1 = objData["EmployeeId"].ToString();
                    // Re-filters a copy of the peer rows for this peer.
                    DataRow[] TheseRecords = PeerEmployeeObj.CopyToDataTable().Select("EmployeeId=" + EmployeeId1);
                    DataRow objDataSelf = TheseRecords[0];
                    string EmployeeCode = objDataSelf["EmployeeCode"].ToString();
                    string EmployeeName = objDataSelf["EmployeeName"].ToString();
                    string ParticipantType = objDataSelf["ParticipantType"].ToString();
                    Perform_ParticipantType objPerform_ParticipantType = new Perform_ParticipantType();
                    objPerform_ParticipantType.EmployeeCode = EmployeeCode;
                    objPerform_ParticipantType.EmployeeName = EmployeeName;
                    objPerform_ParticipantType.ParticipantType = ParticipantType;
                    bool IsReviewed = true;
                    if (objDataSelf["LastUpdatedon"] == DBNull.Value)
                    {
                        IsReviewed = false;
                    }
                    // Peer tab header; it does not name a manager.
                    objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " Review";
                    if (!IsReviewed)
                    {
                        objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " not yet Review)";
                    }

                    List<Perform_EmployeesPerformReview> objList = new List<Perform_EmployeesPerformReview>();
                    foreach (DataRow dr in TheseRecords)
                    {
                        Perform_EmployeesPerformReview objPerform_EmployeesPerformReview = new Perform_EmployeesPerformReview();
                        objPerform_EmployeesPerformReview.GivenRating = dr["GivenWeightage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GivenWeightage"]);
                        objPerform_EmployeesPerformReview.QuestionTitle = dr["QuestionTitle"] == DBNull.Value ? "" : Convert.ToString(dr["QuestionTitle"]);
                        objPerform_EmployeesPerformReview.Question = dr["Question"] == DBNull.Value ? "" : Convert.ToString(dr["Question"]);
                        objPerform_EmployeesPerformReview.Description = dr["Description"] == DBNull.Value ? "" : Convert.ToString(dr["Description"]);
                        objPerform_EmployeesPerformReview.EmployeesPerformReviewId = Convert.ToInt32(dr["EmployeesPerformReviewId"]);
                        objPerform_EmployeesPerformReview.FullFileName = dr["FullFileName"] == DBNull.Value ? "" : Convert.ToString(dr["FullFileName"]);
                        objPerform_EmployeesPerformReview.CompetencyName = dr["CompetencyName"] == DBNull.Value ? "" : Convert.ToString(dr["CompetencyName"]);
                        objPerform_EmployeesPerformReview.CompetencyRepositaryId = dr["CompetencyRepositaryId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CompetencyRepositaryId"]);
                        objPerform_EmployeesPerformReview.ActualWeightage = Convert.ToDecimal(dr["ActualWeightage"]);
                        objPerform_EmployeesPerformReview.RatingScaleId = Convert.ToInt32(dr["RatingScaleId"]);
                        objPerform_EmployeesPerformReview.Point1Scale = dr["Point1Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point1Scale"]);
                        objPerform_EmployeesPerformReview.Point2Scale = dr["Point2Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point2Scale"]);
                        objPerform_EmployeesPerformReview.Point3Scale = dr["Point3Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point3Scale"]);
                        objPerform_EmployeesPerformReview.Point4Scale = dr["Point4Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point4Scale"]);
                        objPerform_EmployeesPerformReview.Point5Scale = dr["Point5Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point5Scale"]);
                        objPerform_EmployeesPerformReview.Point6Scale = dr["Point6Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point6Scale"]);
                        objPerform_EmployeesPerformReview.Point7Scale = dr["Point7Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point7Scale"]);
                        objPerform_EmployeesPerformReview.Point8Scale = dr["Point8Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point8Scale"]);
                        objPerform_EmployeesPerformReview.Point9Scale = dr["Point9Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point9Scale"]);
                        objPerform_EmployeesPerformReview.Point10Scale = dr["Point10Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point10Scale"]);
                        objPerform_EmployeesPerformReview.GivenStarRating = dr["GivenStarRating"] == DBNull.Value ? 0 : Convert.ToInt32(dr["GivenStarRating"]);
                        objPerform_EmployeesPerformReview.TotalStarNumber = dr["TotalStarNumber"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalStarNumber"]);
                        objPerform_EmployeesPerformReview.PerStarWeightage = dr["PerStarWeightage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["PerStarWeightage"]);
                        objPerform_EmployeesPerformReview.RatingDescription = dr["RatingDescription"] == DBNull.Value ? "" : Convert.ToString(dr["RatingDescription"]);
                        // Same section fallback and per-row lookup as the reportee tabs.
                        objPerform_EmployeesPerformReview.SectionId = dr["SectionId"] == DBNull.Value ? 1 : Convert.ToInt32(dr["SectionId"]);
                        strSQL = "Select SectionName from HRMS_Section where SectionId=" + objPerform_EmployeesPerformReview.SectionId.ToString();
                        string SectionName = eTime_ExecuteScalarStr(strSQL);
                        objPerform_EmployeesPerformReview.SectionName = SectionName;
                        objList.Add(objPerform_EmployeesPerformReview);

                    }
                    objPerform_ParticipantType.objListPerform_EmployeesPerformReview = objList;
                    objPerform_ParticipantType.OverallCompetencyWeightage = new List<decimal>();
                    objModelsList.Add(objPerform_ParticipantType);
                }
            }
            if (PrimaryManagerObj.Length > 0)
            {
                // One tab per distinct primary manager; the tab shows the manager's code and name
                // in its EmployeeCode and EmployeeName fields.
                foreach (DataRow objData in PrimaryManagerObj.CopyToDataTable().DefaultView.ToTable(true, "ManagerId").Rows)
                {
                    string ManagerId = objData["ManagerId"].ToString();
                    // Selects this manager's primary-manager rows from the full result, not from a
                    // copy.
                    DataRow[] TheseRecords = objDataAll.Select("ManagerId=" + ManagerId +" and ParticipantType='PrimaryManager'");
                    DataRow objDataSelf = TheseRecords[0];
                    string EmployeeCode = objDataSelf["ManagerCode"].ToString();
                    string EmployeeName = objDataSelf["ManagerName"].ToString();
                    string ParticipantType = objDataSelf["ParticipantType"].ToString();
                    Perform_ParticipantType objPerform_ParticipantType = new Perform_ParticipantType();
                    objPerform_ParticipantType.EmployeeCode = EmployeeCode;
                    objPerform_ParticipantType.EmployeeName = EmployeeName;
                    objPerform_ParticipantType.ParticipantType = ParticipantType;
                    bool IsReviewed = true;
                    if (objDataSelf["LastUpdatedon"] == DBNull.Value)
                    {
                        IsReviewed = false;
                    }
                    // Header for a manager tab, naming the manager as the reviewer.
                    objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " Review";
                    if (!IsReviewed)
                    {
                        objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " not yet Review";
                    }

                    List<Perform_EmployeesPerformReview> objList = new List<Perform_EmployeesPerformReview>();
                    foreach (DataRow dr in TheseRecords)
                    {
                        Perform_EmployeesPerformReview objPerform_EmployeesPerformReview = new Perform_EmployeesPerformReview();
                        objPerform_EmployeesPerformReview.GivenRating = dr["GivenWeightage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GivenWeightage"]);
                        objPerform_EmployeesPerformReview.QuestionTitle = dr["QuestionTitle"] == DBNull.Value ? "" : Convert.ToString(dr["QuestionTitle"]);
                        objPerform_EmployeesPerformReview.Question = dr["Question"] == DBNull.Value ? "" : Convert.ToString(dr["Question"]);
                        objPerform_EmployeesPerformReview.CompetencyName = dr["CompetencyName"] == DBNull.Value ? "" : Convert.ToString(dr["CompetencyName"]);
                        objPerform_EmployeesPerformReview.CompetencyRepositaryId = dr["CompetencyRepositaryId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CompetencyRepositaryId"]);
                        objPerform_EmployeesPerformReview.ActualWeightage = Convert.ToDecimal(dr["ActualWeightage"]);
                        objPerform_EmployeesPerformReview.RatingScaleId = Convert.ToInt32(dr["RatingScaleId"]);
                        objPerform_EmployeesPerformReview.Point1Scale = dr["Point1Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point1Scale"]);
                        objPerform_EmployeesPerformReview.Point2Scale = dr["Point2Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point2Scale"]);
                        objPerform_EmployeesPerformReview.Point3Scale = dr["Point3Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point3Scale"]);
                        objPerform_EmployeesPerformReview.Point4Scale = dr["Point4Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point4Scale"]);
                        objPerform_EmployeesPerformReview.Point5Scale = dr["Point5Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point5Scale"]);
                        objPerform_EmployeesPerformReview.Point6Scale = dr["Point6Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point6Scale"]);
                        objPerform_EmployeesPerformReview.Point7Scale = dr["Point7Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point7Scale"]);
                        objPerform_EmployeesPerformReview.Point8Scale = dr["Point8Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point8Scale"]);
                        objPerform_EmployeesPerformReview.Point9Scale = dr["Point9Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point9Scale"]);
                        objPerform_EmployeesPerformReview.Point10Scale = dr["Point10Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point10Scale"]);
                        objPerform_EmployeesPerformReview.GivenStarRating = dr["GivenStarRating"] == DBNull.Value ? 0 : Convert.ToInt32(dr["GivenStarRating"]);
                        objPerform_EmployeesPerformReview.TotalStarNumber = dr["TotalStarNumber"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalStarNumber"]);
                        objPerform_EmployeesPerformReview.Description = dr["Description"] == DBNull.Value ? "" : Convert.ToString(dr["Description"]);
                        objPerform_EmployeesPerformReview.FullFileName = dr["FullFileName"] == DBNull.Value ? "" : Convert.ToString(dr["FullFileName"]);
                        // A null review row id gives 0 here, unlike the reportee and peer tabs.
                        objPerform_EmployeesPerformReview.EmployeesPerformReviewId = dr["EmployeesPerformReviewId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmployeesPerformReviewId"]);
                        objList.Add(objPerform_EmployeesPerformReview);

                    }
                    objPerform_ParticipantType.objListPerform_EmployeesPerformReview = objList;
                    objPerform_ParticipantType.OverallCompetencyWeightage = new List<decimal>();
                    objModelsList.Add(objPerform_ParticipantType);
                }
            }
            if (SecondaryManagerObj.Length > 0)
            {
                // Secondary managers get one tab each, built like the primary-manager tabs.
                foreach (DataRow objData in SecondaryManagerObj.CopyToDataTable().DefaultView.ToTable(true, "ManagerId").Rows)
                {
                    string ManagerId = objData["ManagerId"].ToString();
                    // This manager's secondary-manager rows from the full result.
                    DataRow[] TheseRecords = objDataAll.Select("ManagerId=" + ManagerId + " and ParticipantType='SecondaryManager'");
                    DataRow objDataSelf = TheseRecords[0];
                    string EmployeeCode = objDataSelf["ManagerCode"].ToString();
                    string EmployeeName = objDataSelf["ManagerName"].ToString();
                    string ParticipantType = objDataSelf["ParticipantType"].ToString();
                    Perform_ParticipantType objPerform_ParticipantType = new Perform_ParticipantType();
                    objPerform_ParticipantType.EmployeeCode = EmployeeCode;
                    objPerform_ParticipantType.EmployeeName = EmployeeName;
                    objPerform_ParticipantType.ParticipantType = ParticipantType;
                    bool IsReviewed = true;
                    if (objDataSelf["LastUpdatedon"] == DBNull.Value)
                    {
                        IsReviewed = false;
                    }
                    objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " Review";
                    if (!IsReviewed)
                    {
                        objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " not yet Review";
                    }

                    List<Perform_EmployeesPerformReview> objList = new List<Perform_EmployeesPerformReview>();
                    foreach (DataRow dr in TheseRecords)
                    {
                        Perform_EmployeesPerformReview objPerform_EmployeesPerformReview = new Perform_EmployeesPerformReview();
                        objPerform_EmployeesPerformReview.GivenRating = dr["GivenWeightage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GivenWeightage"]);
                        objPerform_EmployeesPerformReview.QuestionTitle = dr["QuestionTitle"] == DBNull.Value ? "" : Convert.ToString(dr["QuestionTitle"]);
                        objPerform_EmployeesPerformReview.Question = dr["Question"] == DBNull.Value ? "" : Convert.ToString(dr["Question"]);
                        objPerform_EmployeesPerformReview.CompetencyName = dr["CompetencyName"] == DBNull.Value ? "" : Convert.ToString(dr["CompetencyName"]);
                        objPerform_EmployeesPerformReview.CompetencyRepositaryId = dr["CompetencyRepositaryId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CompetencyRepositaryId"]);
                        objPerform_EmployeesPerformReview.ActualWeightage = Convert.ToDecimal(dr["ActualWeightage"]);
                        objPerform_EmployeesPerformReview.RatingScaleId = Convert.ToInt32(dr["RatingScaleId"]);
                        objPerform_EmployeesPerformReview.Point1Scale = dr["Point1Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point1Scale"]);
                        objPerform_EmployeesPerformReview.Point2Scale = dr["Point2Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point2Scale"]);
                        objPerform_EmployeesPerformReview.Point3Scale = dr["Point3Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point3Scale"]);
                        objPerform_EmployeesPerformReview.Point4Scale = dr["Point4Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point4Scale"]);
                        objPerform_EmployeesPerformReview.Point5Scale = dr["Point5Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point5Scale"]);
                        objPerform_EmployeesPerformReview.Point6Scale = dr["Point6Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point6Scale"]);
                        objPerform_EmployeesPerformReview.Point7Scale = dr["Point7Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point7Scale"]);
                        objPerform_EmployeesPerformReview.Point8Scale = dr["Point8Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point8Scale"]);
                        objPerform_EmployeesPerformReview.Point9Scale = dr["Point9Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point9Scale"]);
                        objPerform_EmployeesPerformReview.Point10Scale = dr["Point10Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point10Scale"]);
                        objPerform_EmployeesPerformReview.GivenStarRating = dr["GivenStarRating"] == DBNull.Value ? 0 : Convert.ToInt32(dr["GivenStarRating"]);
                        objPerform_EmployeesPerformReview.TotalStarNumber = dr["TotalStarNumber"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalStarNumber"]);
                        objPerform_EmployeesPerformReview.Description = dr["Description"] == DBNull.Value ? "" : Convert.ToString(dr["Description"]);
                        objPerform_EmployeesPerformReview.FullFileName = dr["FullFileName"] == DBNull.Value ? "" : Convert.ToString(dr["FullFileName"]);
                        objPerform_EmployeesPerformReview.EmployeesPerformReviewId = dr["EmployeesPerformReviewId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmployeesPerformReviewId"]);
                        objList.Add(objPerform_EmployeesPerformReview);

                    }
                    objPerform_ParticipantType.objListPerform_EmployeesPerformReview = objList;
                    objPerform_ParticipantType.OverallCompetencyWeightage = new List<decimal>();
                    objModelsList.Add(objPerform_ParticipantType);
                }
            }
            if (OtherManagerObj.Length > 0)
            {
                // One tab per distinct manager among the OtherManager rows.
                foreach (DataRow objData in OtherManagerObj.CopyToDataTable().DefaultView.ToTable(true, "ManagerId").Rows)
                {
                    string ManagerId = objData["ManagerId"].ToString();
                    DataRow[] TheseRecords = objDataAll.Select("ManagerId=" + ManagerId);
                    DataRow objDataSelf = TheseRecords[0];
                    string EmployeeCode = objDataSelf["ManagerCode"].ToString();
                    string EmployeeName = objDataSelf["ManagerName"].ToString();
                    string ParticipantType = objDataSelf["ParticipantType"].ToString();
                    Perform_ParticipantType objPerform_ParticipantType = new Perform_ParticipantType();
                    objPerform_ParticipantType.EmployeeCode = EmployeeCode;
                    objPerform_ParticipantType.EmployeeName = EmployeeName;
                    objPerform_ParticipantType.ParticipantType = ParticipantType;
                    bool IsReviewed = true;
                    if (objDataSelf["LastUpdatedon"] == DBNull.Value)
                    {
                        IsReviewed = false;
                    }
                    objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " Review";
                    if (!IsReviewed)
                    {
                        objPerform_ParticipantType.TabHeaderDescription = EmployeeName + "(" + EmployeeCode + ") " + ParticipantType + " not yet Review";
                    }

                    List<Perform_EmployeesPerformReview> objList = new List<Perform_EmployeesPerformReview>();
                    foreach (DataRow dr in TheseRecords)
                    {
                        Perform_EmployeesPerformReview objPerform_EmployeesPerformReview = new Perform_EmployeesPerformReview();
                        objPerform_EmployeesPerformReview.GivenRating = dr["GivenWeightage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GivenWeightage"]);
                        objPerform_EmployeesPerformReview.QuestionTitle = dr["QuestionTitle"] == DBNull.Value ? "" : Convert.ToString(dr["QuestionTitle"]);
                        objPerform_EmployeesPerformReview.Question = dr["Question"] == DBNull.Value ? "" : Convert.ToString(dr["Question"]);
                        objPerform_EmployeesPerformReview.CompetencyName = dr["CompetencyName"] == DBNull.Value ? "" : Convert.ToString(dr["CompetencyName"]);
                        objPerform_EmployeesPerformReview.CompetencyRepositaryId = dr["CompetencyRepositaryId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CompetencyRepositaryId"]);
                        objPerform_EmployeesPerformReview.ActualWeightage = Convert.ToDecimal(dr["ActualWeightage"]);
                        objPerform_EmployeesPerformReview.RatingScaleId = Convert.ToInt32(dr["RatingScaleId"]);
                        objPerform_EmployeesPerformReview.Point1Scale = dr["Point1Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point1Scale"]);
                        objPerform_EmployeesPerformReview.Point2Scale = dr["Point2Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point2Scale"]);
                        objPerform_EmployeesPerformReview.Point3Scale = dr["Point3Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point3Scale"]);
                        objPerform_EmployeesPerformReview.Point4Scale = dr["Point4Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point4Scale"]);
                        objPerform_EmployeesPerformReview.Point5Scale = dr["Point5Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point5Scale"]);
                        objPerform_EmployeesPerformReview.Point6Scale = dr["Point6Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point6Scale"]);
                        objPerform_EmployeesPerformReview.Point7Scale = dr["Point7Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point7Scale"]);
                        objPerform_EmployeesPerformReview.Point8Scale = dr["Point8Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point8Scale"]);
                        objPerform_EmployeesPerformReview.Point9Scale = dr["Point9Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point9Scale"]);
                        objPerform_EmployeesPerformReview.Point10Scale = dr["Point10Scale"] == DBNull.Value ? "" : Convert.ToString(dr["Point10Scale"]);
                        objPerform_EmployeesPerformReview.GivenStarRating = dr["GivenStarRating"] == DBNull.Value ? 0 : Convert.ToInt32(dr["GivenStarRating"]);
                        objPerform_EmployeesPerformReview.TotalStarNumber = dr["TotalStarNumber"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalStarNumber"]);
                        objPerform_EmployeesPerformReview.Description = dr["Description"] == DBNull.Value ? "" : Convert.ToString(dr["Description"]);
                        objPerform_EmployeesPerformReview.FullFileName = dr["FullFileName"] == DBNull.Value ? "" : Convert.ToString(dr["FullFileName"]);
                        objPerform_EmployeesPerformReview.EmployeesPerformReviewId = dr["EmployeesPerformReviewId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmployeesPerformReviewId"]);
                        objList.Add(objPerform_EmployeesPerformReview);

                    }
                    objPerform_ParticipantType.objListPerform_EmployeesPerformReview = objList;
                    objPerform_ParticipantType.OverallCompetencyWeightage = new List<decimal>();
                    objModelsList.Add(objPerform_ParticipantType);
                }
            }
            
            // An employee with no rows in the cycle gets an empty list.
            return objModelsList;
        }
        /// <summary>
        /// Takes a comma-separated list of ids. Empty items are dropped and each item is trimmed
        /// and parsed as Int64, so " 4, 7," becomes "4,7".
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Convert.ToInt64 throws FormatException for a non-numeric item, so bad input fails
            // before any SQL runs; null or empty input gives an empty string.
            return string.Join(",", Array.ConvertAll((ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), v => Convert.ToInt64(v.Trim()).ToString()));
        }
        /// <summary>
        /// This Function will assign review form to employees 
        /// </summary>
        public string AssignReviewFormtoEmployees(string EmployeeIds,string ReviewFormId)
        {
            // Collects one line for every participant and cycle skipped because it was already
            // assigned; the collected text becomes the return value.
            StringBuilder stringBuilder =new StringBuilder();
            // Only employees with Status 'Working' and RecordStatus 1 are assigned; ids that match
            // no such employee are skipped without a message.
            string strSQL = "Select * from Employees where Status='Working' and RecordStatus=1 and EmployeeId in (" + ToIdList(EmployeeIds) + ")";
            DataTable ObjEmployees = eTime_ReturnDataTable(strSQL);
            foreach (DataRow objEmployeesRow in ObjEmployees.Rows)
            {
                string EmployeeId = objEmployeesRow["EmployeeId"].ToString();
                string EmployeeCode= objEmployeesRow["EmployeeCode"].ToString();
                string EmployeeName = objEmployeesRow["EmployeeName"].ToString();
                string DepartmentId = objEmployeesRow["DepartmentId"].ToString();
                // DepartmentId and Location are kept for the peer search, which limits peers to
                // the same department and location.
                string Location = objEmployeesRow["Location"].ToString();
                string EmployeeNameWithCode = EmployeeName + "(" + EmployeeCode + ")";
                // The form is joined to its structure to read the review period and participant
                // switches; the form id is placed into the SQL as given.
                strSQL = "Select * from Perform_ReviewForm inner join Perform_ReviewStructure on Perform_ReviewForm.ReviewStructureId=Perform_ReviewStructure.ReviewStructureId where ReviewFormId=" + ReviewFormId;
                foreach (DataRow objReviewFormRow in eTime_ReturnDataTable(strSQL).Rows)
                {
                    string ReviewPeroid = objReviewFormRow["ReviewPeroid"].ToString();
                    string ReviewFormName = objReviewFormRow["ReviewFormName"].ToString();
                    // Logged per employee before any rows are inserted, so the log shows the
                    // assignment even when every participant is skipped.
                    objLoggingDAL.InserLog(" EmployeeReviewForm " + ReviewFormName + " Assigned successfully.", EmployeeId);
                    // The form's begin and end dates bound the loop of review cycles below.
                    DateTime ReviewPeroidFromDate = Convert.ToDateTime(objReviewFormRow["ReviewPeriodBeginMonth"].ToString());
                    DateTime ReviewPeroidToDate = Convert.ToDateTime(objReviewFormRow["ReviewPeriodEndMonth"].ToString());
                    // The form's questions are loaded once per form row and reused for every cycle
                    // and participant.
                    strSQL = "select * from Perform_ReviewFormQuestionaire where ReviewFormId=" + ReviewFormId;
                    DataTable ObjReviewFormQuestions = eTime_ReturnDataTable(strSQL);
                    // Switches that are null count as off, so a structure with no value creates no
                    // rows for that participant type.
                    bool IsEmployeeReviewHimself = objReviewFormRow["IsEmployeeReviewHimself"] != DBNull.Value && Convert.ToBoolean(objReviewFormRow["IsEmployeeReviewHimself"]);
                    bool IsIncludePrimaryManager = objReviewFormRow["IsIncludePrimaryManager"] != DBNull.Value && Convert.ToBoolean(objReviewFormRow["IsIncludePrimaryManager"]);
                    bool IsIncludeSecondaryManager = objReviewFormRow["IsIncludeSecondaryManager"] != DBNull.Value && Convert.ToBoolean(objReviewFormRow["IsIncludeSecondaryManager"]);
                    bool IsDirectEmployeeReviewManager = objReviewFormRow["IsDirectEmployeeReviewManager"] != DBNull.Value && Convert.ToBoolean(objReviewFormRow["IsDirectEmployeeReviewManager"]);
                    bool IsReviewPeerEmployee = objReviewFormRow["IsReviewPeerEmployee"] != DBNull.Value && Convert.ToBoolean(objReviewFormRow["IsReviewPeerEmployee"]);

                    // Cycle length in months: Quarterly 3, Semi Annually 6, Annually 12, and 1 for
                    // Monthly or any other text.
                    int AddMonth = 1;
                    if (ReviewPeroid== "Monthly")
                    {
                        AddMonth = 1;
                    }
                    else if (ReviewPeroid =="Quarterly")
                    {
                        AddMonth = 3;
                    }
                    else if (ReviewPeroid == "Semi Annually")
                    {
                        AddMonth = 6;
                    }
                    else if (ReviewPeroid == "Annually")
                    {
                        AddMonth = 12;
                    }
                    // One pass per cycle while the cycle start is not after the form's end date; a
                    // last cycle that starts on or before the end date still runs its full length.
                    while (ReviewPeroidFromDate <= ReviewPeroidToDate)
                    {
                        // The cycle runs from its start to the day before the next start; for
                        // Quarterly, a start on the first of a month ends on the last day of the
                        // second month after.
                        string FromDate = ReviewPeroidFromDate.ToString("yyyy-MM-dd");
                        ReviewPeroidFromDate = ReviewPeroidFromDate.AddMonths(AddMonth);
                        string ToDate= ReviewPeroidFromDate.AddDays(-1).ToString("yyyy-MM-dd");
                        // Self participation: each question marked IsBelongToSelf gets a row with
                        // the employee as both MainEmployeeId and EmployeeId and ManagerId 0.
                        if (IsEmployeeReviewHimself)
                        {
                            // If a self row already exists for this form and cycle start, the
                            // cycle is skipped with a message, so re-running the assignment does
                            // not duplicate rows.
                            strSQL = "select Count(*) from Perform_EmployeesPerformReview where EmployeeId=" + EmployeeId + " and ParticipantType='Self' and ReviewFormId=" + ReviewFormId + " and ReviewPeroidFromDate=#" + FromDate + "#";
                            if (eTime_ExecuteScalarInt(strSQL) > 0)
                            {
                                stringBuilder.AppendLine("Self Review Form is already assigned to Employee-" + EmployeeNameWithCode + " for the review cycle-" + ReviewPeroidFromDate.ToString("MMM-yyyy"));
                            }
                            else
                            {

                                // One row per self question; questions not marked for self are not
                                // inserted.
                                foreach (DataRow objReviewFormRow1 in ObjReviewFormQuestions.Rows)
                                {
                                    if (objReviewFormRow1["IsBelongToSelf"] != DBNull.Value && Convert.ToBoolean(objReviewFormRow1["IsBelongToSelf"]))
                                    {
                                        string ReviewFormQuestionaireId = objReviewFormRow1["ReviewFormQuestionaireId"].ToString();
                                        strSQL = "Insert into Perform_EmployeesPerformReview(MainEmployeeId,ReviewFormId,ReviewFormQuestionaireId,EmployeeId,ManagerId,ParticipantType,ReviewPeroidFromDate,ReviewPeroidToDate) Values(" + EmployeeId + "," + ReviewFormId + "," + ReviewFormQuestionaireId + "," + EmployeeId + "," + 0 + ",'Self','" + FromDate + "','" + ToDate + "')";
                                        eTime_ExecuteNonQuery(strSQL);

                                    }
                                }
                            }
                        }
                        // Direct-reportee participation: every working employee whose primary
                        // manager is this employee reviews them, with EmployeeId as the reportee
                        // and ManagerId as the reviewed employee.
                        if (IsDirectEmployeeReviewManager)
                        {
                            strSQL = "select distinct EmployeeReportingManagers.EmployeeId from EmployeeReportingManagers inner join Employees on EmployeeReportingManagers.EmployeeId=Employees.EmployeeId  where Status='Working' and  ReportingManagerId=" + EmployeeId + " and ManagerLevel='Primary'";
                            foreach (DataRow objDataRow in eTime_ReturnDataTable(strSQL).Rows)
                            {
                                string EmployeeId1 = objDataRow["EmployeeId"].ToString();
                                // Existence is checked per reportee, so a reportee already
                                // assigned is skipped while new reportees still get rows.
                                strSQL = "select Count(*) from Perform_EmployeesPerformReview where EmployeeId=" + EmployeeId1 + " and ManagerId=" + EmployeeId + " and ParticipantType='DirectReportee' and ReviewFormId=" +ReviewFormId+ " and ReviewPeroidFromDate=#" + FromDate + "#";
                                int Count1 = eTime_ExecuteScalarInt(strSQL);
                                
                                if (Count1 > 0)
                                {
                                    stringBuilder.AppendLine("DirectReportee Review Form is already assigned to Employee-" + EmployeeNameWithCode + " for the review cycle-" + ReviewPeroidFromDate.ToString("MMM-yyyy"));
                                }
                                else
                                {

                                    // Only questions marked IsBelongToDirectReportee are inserted
                                    // for the reportee.
                                    foreach (DataRow objReviewFormRow1 in ObjReviewFormQuestions.Rows)
                                    {
                                        if (objReviewFormRow1["IsBelongToDirectReportee"] != DBNull.Value && Convert.ToBoolean(objReviewFormRow1["IsBelongToDirectReportee"]))
                                        {
                                            string ReviewFormQuestionaireId = objReviewFormRow1["ReviewFormQuestionaireId"].ToString(); 
                                            strSQL = "Insert into Perform_EmployeesPerformReview(MainEmployeeId,ReviewFormId,ReviewFormQuestionaireId,EmployeeId,ManagerId,ParticipantType,ReviewPeroidFromDate,ReviewPeroidToDate) Values(" + EmployeeId + "," + ReviewFormId + "," + ReviewFormQuestionaireId + "," + EmployeeId1 + "," + EmployeeId + ",'DirectReportee','" + FromDate + "','" + ToDate + "')";
                                            eTime_ExecuteNonQuery(strSQL);

                                        }
                                    }
                                }
                            }
                        }
                        // Peer participation: peers are the other working employees who share this
                        // employee's primary manager, department and location.
                        if (IsReviewPeerEmployee)
                        {
                            // Only one primary manager is used (Top 1) to find peers, even when
                            // the employee has several.
                            strSQL = "select Top 1  ReportingManagerId from EmployeeReportingManagers inner join Employees on EmployeeReportingManagers.EmployeeId=Employees.EmployeeId  where Status='Working' and  EmployeeReportingManagers.EmployeeId=" + EmployeeId + " and ManagerLevel='Primary'";
                            int ReportingManagerId = eTime_ExecuteScalarInt(strSQL);
                            // The employee is excluded from their own peer list.
                            strSQL = "select distinct EmployeeReportingManagers.EmployeeId from EmployeeReportingManagers inner join Employees on EmployeeReportingManagers.EmployeeId=Employees.EmployeeId  where Status='Working' and  ReportingManagerId=" + ReportingManagerId.ToString() + " and ManagerLevel='Primary' and EmployeeReportingManagers.EmployeeId<>" + EmployeeId + " and Employees.DepartmentId=" + DepartmentId + " and Employees.Location="+Location;
                            foreach (DataRow objDataRow in eTime_ReturnDataTable(strSQL).Rows)
                            {
                                string EmployeeId1 = objDataRow["EmployeeId"].ToString();
                                // Existence is checked per peer and cycle.
                                strSQL = "select Count(*) from Perform_EmployeesPerformReview where EmployeeId=" + EmployeeId1 + " and MainEmployeeId=" + EmployeeId + " and ParticipantType='PeerEmployee' and ReviewFormId=" + ReviewFormId + " and ReviewPeroidFromDate=#" + FromDate + "#";
                                int Count1 = eTime_ExecuteScalarInt(strSQL);
                                if (Count1 > 0)
                                {
                                    stringBuilder.AppendLine("Peer Employee Review Form is already assigned to Employee-" + EmployeeNameWithCode + " for the review cycle-" + ReviewPeroidFromDate.ToString("MMM-yyyy"));
                                }
                                else
                                {

                                    // Only questions marked IsBelongToPeerEmployee are inserted;
                                    // peer rows carry ManagerId 0.
                                    foreach (DataRow objReviewFormRow1 in ObjReviewFormQuestions.Rows)
                                    {
                                        if (objReviewFormRow1["IsBelongToPeerEmployee"] != DBNull.Value && Convert.ToBoolean(objReviewFormRow1["IsBelongToPeerEmployee"]))
                                        {
                                            string ReviewFormQuestionaireId = objReviewFormRow1["ReviewFormQuestionaireId"].ToString();
                                           
                                            strSQL = "Insert into Perform_EmployeesPerformReview(MainEmployeeId,ReviewFormId,ReviewFormQuestionaireId,EmployeeId,ManagerId,ParticipantType,ReviewPeroidFromDate,ReviewPeroidToDate) Values(" + EmployeeId + "," + ReviewFormId + "," + ReviewFormQuestionaireId + "," + EmployeeId1 + "," + 0 + ",'PeerEmployee','" + FromDate + "','" + ToDate + "')";
                                            eTime_ExecuteNonQuery(strSQL);

                                        }
                                    }
                                }
                            }

                        }
                        // Primary-manager participation: each working primary manager of the
                        // employee reviews them, stored with EmployeeId as the employee and
                        // ManagerId as the manager.
                        if (IsIncludePrimaryManager)
                        {
                            strSQL = "select distinct ReportingManagerId from EmployeeReportingManagers inner join Employees on EmployeeReportingManagers.ReportingManagerId=Employees.EmployeeId where Status='Working' and EmployeeReportingManagers.EmployeeId=" + EmployeeId + " and ManagerLevel='Primary'";
                            foreach (DataRow objDataRow in eTime_ReturnDataTable(strSQL).Rows)
                            {
                                string ReportingManagerId = objDataRow["ReportingManagerId"].ToString();
                                // Existence is checked per manager and cycle.
                                strSQL = "select Count(*) from Perform_EmployeesPerformReview where EmployeeId=" + EmployeeId + " and ManagerId=" + ReportingManagerId + " and ParticipantType='PrimaryManager' and ReviewFormId=" + ReviewFormId + " and ReviewPeroidFromDate=#" + FromDate + "#";
                                int Count = eTime_ExecuteScalarInt(strSQL);
                                // The manager's "name with code" is looked up only for the skip
                                // message.
                                EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser); 
                                string ManagerEmployeeNameWithCode = objEmployeeDAL.GetEmployeeCodeWithEmployeeNameByEmployeeId(ReportingManagerId);

                                if (Count > 0)
                                {
                                    stringBuilder.AppendLine("Self Review Form is already assigned to Employee-" + EmployeeNameWithCode + " for the review cycle-" + ReviewPeroidFromDate.ToString("MMM-yyyy")+ " for the Manager Review-"+ ManagerEmployeeNameWithCode);
                                }
                                else
                                {

                                    // Only questions marked IsBelongtoManager are inserted for the
                                    // manager.
                                    foreach (DataRow objReviewFormRow1 in ObjReviewFormQuestions.Rows)
                                    {
                                        if (objReviewFormRow1["IsBelongtoManager"] != DBNull.Value && Convert.ToBoolean(objReviewFormRow1["IsBelongtoManager"]))
                                        {
                                            string ReviewFormQuestionaireId = objReviewFormRow1["ReviewFormQuestionaireId"].ToString();
                                            strSQL = "Insert into Perform_EmployeesPerformReview(MainEmployeeId,ReviewFormId,ReviewFormQuestionaireId,EmployeeId,ManagerId,ParticipantType,ReviewPeroidFromDate,ReviewPeroidToDate) Values(" + EmployeeId + "," + ReviewFormId + "," + ReviewFormQuestionaireId + "," + EmployeeId + "," + ReportingManagerId + ",'PrimaryManager','" + FromDate + "','" + ToDate + "')";
                                            eTime_ExecuteNonQuery(strSQL);

                                        }
                                    }
                                }
                            }

                        }
                        // Secondary-manager participation mirrors the primary case, selecting
                        // managers with ManagerLevel 'Secondary'.
                        if (IsIncludeSecondaryManager)
                        {
                            strSQL = "select distinct ReportingManagerId from EmployeeReportingManagers inner join Employees on EmployeeReportingManagers.ReportingManagerId=Employees.EmployeeId where Status='Working' and  EmployeeReportingManagers.EmployeeId=" + EmployeeId + " and ManagerLevel='Secondary'";
                            foreach (DataRow objDataRow in eTime_ReturnDataTable(strSQL).Rows)
                            {
                                string ReportingManagerId = objDataRow["ReportingManagerId"].ToString();
                                // Existence check per secondary manager and cycle.
                                strSQL = "select Count(*) from Perform_EmployeesPerformReview where EmployeeId=" + EmployeeId + " and ManagerId=" + ReportingManagerId + " and ParticipantType='SecondaryManager' and ReviewFormId=" + ReviewFormId + " and ReviewPeroidFromDate=#" + FromDate+ "#";
                                int Count = eTime_ExecuteScalarInt(strSQL);
                                EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser); 
                                string ManagerEmployeeNameWithCode = objEmployeeDAL.GetEmployeeCodeWithEmployeeNameByEmployeeId(ReportingManagerId);
                                if (Count > 0)
                                {
                                    stringBuilder.AppendLine("Self Review Form is already assigned to Employee-" + EmployeeNameWithCode + " for the review cycle-" + ReviewPeroidFromDate.ToString("MMM-yyyy") + " for the Manager Review-" + ManagerEmployeeNameWithCode);
                                }
                                else
                                {

                                    // Secondary managers answer the same IsBelongtoManager
                                    // questions as primary managers.
                                    foreach (DataRow objReviewFormRow1 in ObjReviewFormQuestions.Rows)
                                    {
                                        if (objReviewFormRow1["IsBelongtoManager"] != DBNull.Value && Convert.ToBoolean(objReviewFormRow1["IsBelongtoManager"]))
                                        {
                                            string ReviewFormQuestionaireId = objReviewFormRow1["ReviewFormQuestionaireId"].ToString(); 
                                            strSQL = "Insert into Perform_EmployeesPerformReview(MainEmployeeId,ReviewFormId,ReviewFormQuestionaireId,EmployeeId,ManagerId,ParticipantType,ReviewPeroidFromDate,ReviewPeroidToDate) Values(" + EmployeeId + "," + ReviewFormId + "," + ReviewFormQuestionaireId + "," + EmployeeId + "," + ReportingManagerId + ",'SecondaryManager','" + FromDate + "','" + ToDate + "')";
                                            eTime_ExecuteNonQuery(strSQL);

                                        }
                                    }
                                }
                            }

                        }
                    }
                }

            }
            // When nothing was skipped the fixed success text is returned; otherwise only the skip
            // lines are returned, even though other rows may have been inserted in the same call.
            string reslutstring= stringBuilder.ToString();
            if (string.IsNullOrWhiteSpace(reslutstring))
            {
                reslutstring = "Review form Assigned Successfully.";
            }
            return reslutstring;

        }
    }
}
