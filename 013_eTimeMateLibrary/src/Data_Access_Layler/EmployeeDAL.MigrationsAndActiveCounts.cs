/*
 * Holds employee data-access routines that rewrite or tidy tenant tables, plus counters and small
 * helpers used during setup and device sync. The migrations read values with DataGridDAL or scalar
 * queries and write back with string-built SQL through the inherited eTime_* executors, in most
 * cases escaping text with EscapeSqlLiteral. Several steps rely on each other.
 * MigRateMatserValuesAfterUpdate turns free-text master columns into ids. UpdateLocations then
 * fills blank locations, preferring the "None" location that the migration creates.
 * GenerateNewCode depends on the NumericCode column that SegregateEmployeeCodeWithStringCode
 * fills. Most migrations swallow exceptions per row or per block, so one bad value does not stop
 * the rest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// EmployeeDAL
    /// </summary>
    public partial class EmployeeDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Turns Employees text columns (Location, Designation, EmploymentType, Grade, Team) into
        /// master-table ids. For each distinct non-numeric value it makes sure a master row exists,
        /// reads that row's id, and rewrites every matching employee to the id as text. Values that
        /// already pass IsValidNumeric are taken to be ids and left alone, so a second run only
        /// touches values still stored as text. All distinct lists are read before any rewrite, so
        /// they reflect the table as it was on entry.
        /// </summary>
        public void MigRateMatserValuesAfterUpdate()
        {
            DataTable dtDesignations = new DataTable();
            DataTable dtGrade = new DataTable();
            DataTable dtTeam = new DataTable();
            DataTable dtEmployeeType = new DataTable();
            DataTable dtDeviceLocations = new DataTable();
            DataTable dtLocations = new DataTable();
            DataGridDAL objDataGr = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            string SQL;
            SQL = "select  distinct Designation from employees";
            dtDesignations = objDataGr.getDataGridRecordsWithSQL(SQL);

            SQL = "select  distinct Location from employees";
            dtLocations = objDataGr.getDataGridRecordsWithSQL(SQL);

            SQL = "select distinct Grade from employees";
            dtGrade = objDataGr.getDataGridRecordsWithSQL(SQL);

            SQL = "select distinct Team from employees";
            dtTeam = objDataGr.getDataGridRecordsWithSQL(SQL);

            SQL = "select distinct EmployementType from employees";
            dtEmployeeType = objDataGr.getDataGridRecordsWithSQL(SQL);

            // Only usable devices are read; devices flagged non-usable or ME are not part of the
            // check below.
            SQL = "select distinct DeviceLocation from Devices where IsNonUsableDevice=0 and IsMEDevice=0";
            dtDeviceLocations = objDataGr.getDataGridRecordsWithSQL(SQL);


            foreach (DataRow dr in dtLocations.Rows)
            {
                string LocationName = dr["Location"].ToString();
                // A blank location becomes the literal "None", which is also the code
                // UpdateLocations looks for first when filling employees that have no location.
                if (string.IsNullOrWhiteSpace(LocationName))
                {
                    LocationName = "None";
                }
                if (!CommonFunction.IsValidNumeric(LocationName))
                {
                    // Names are cut to their first 45 characters before they are looked up or
                    // inserted. A 60-character name therefore becomes a 45-character code.
                    if (LocationName.Length > 45)
                    {
                        LocationName = LocationName.Remove(45);
                    }
                    // Existence is tested by LocationCode. The insert writes the same text as both
                    // name and code, so the id lookup that follows by code finds the new row.
                    SQL = "select count(*) from Locations where  LocationCode='" + EscapeSqlLiteral(LocationName) + "'";
                    if (eTime_ExecuteScalarInt(SQL) == 0)
                    {
                        SQL = "insert into Locations(LocationName,LocationCode,IsActive) values('" + EscapeSqlLiteral(LocationName) + "','" + EscapeSqlLiteral(LocationName) + "',1)";
                        eTime_ExecuteNonQuery(SQL);
                    }

                    SQL = "select  LocationId from Locations where LocationCode='" + EscapeSqlLiteral(LocationName) + "'";
                    int LocationId = eTime_ExecuteScalarInt(SQL);
                    // A failed update for one location is ignored, and the loop goes on to the
                    // next value.
                    try
                    {
                        SQL = "update Employees set Location='" + LocationId.ToString() + "' where Location='" + EscapeSqlLiteral(LocationName) + "'";
                        eTime_ExecuteNonQueryWithOutFilter(SQL);
                    }
                    catch (Exception ex)
                    {
                    }
                }

            }
            // The column type change runs only after every text location has been rewritten to an
            // id. Until then the column still holds names, which could not be read as INT. Errors
            // from this statement are absorbed by the TryCatch executor.
            SQL = " ALTER TABLE Employees     ALTER COLUMN location INT NULL";
            eTime_ExecuteNonQueryWithTryCatch(SQL);
            foreach (DataRow dr in dtDesignations.Rows)
            {
                string Designation = dr["Designation"].ToString();
                if (string.IsNullOrWhiteSpace(Designation))
                {
                    Designation = "None";
                }
                // Designations follow the same pattern as locations. Blanks become "None", names
                // are cut to 45 characters, a master row is inserted when missing, and the
                // employees are rewritten to its id.
                if (!CommonFunction.IsValidNumeric(Designation))
                {
                    if (Designation.Length > 45)
                    {
                        Designation = Designation.Remove(45);
                    }
                    SQL = "select count(*) from Designations where  DesignationCode='" + EscapeSqlLiteral(Designation) + "'";
                    if (eTime_ExecuteScalarInt(SQL) == 0)
                    {
                        SQL = "insert into Designations(DesignationsName,DesignationCode,NormalNoticePeriodRequired,ProbationNoticePeriodRequired) values('" + EscapeSqlLiteral(Designation) + "','" + EscapeSqlLiteral(Designation) + "',0,0)";
                        eTime_ExecuteNonQuery(SQL);
                    }

                    // The id is read by DesignationsName while the existence check used
                    // DesignationCode. The insert above sets both to the same text, so for rows
                    // created here the two lookups agree.
                    SQL = "select  DesignationId from Designations where DesignationsName='" + EscapeSqlLiteral(Designation) + "'";
                    int DesigantionId = eTime_ExecuteScalarInt(SQL);
                    try
                    {
                        SQL = "update Employees set Designation='" + DesigantionId.ToString() + "' where Designation='" + EscapeSqlLiteral(Designation) + "'";
                        eTime_ExecuteNonQueryWithOutFilter(SQL);
                    }
                    catch (Exception ex)
                    {
                    }

                }

            }

            // Employment types, grades and teams are converted the same way, with one difference:
            // a blank value is not replaced with "None". Their employee updates sit outside any
            // try block, so a failure there propagates out of the method.
            foreach (DataRow dr in dtEmployeeType.Rows)
            {
                string EmploymentType = dr["EmployementType"].ToString();
                if (!CommonFunction.IsValidNumeric(EmploymentType))
                {
                    if (EmploymentType.Length > 45)
                    {
                        EmploymentType = EmploymentType.Remove(45);
                    }
                    SQL = "select count(*) from EMPLOYMENTTYPE where  EMPLOYMENTTYPECODE='" + EscapeSqlLiteral(EmploymentType) + "'";
                    if (eTime_ExecuteScalarInt(SQL) == 0)
                    {
                        SQL = "Insert into EMPLOYMENTTYPE (EMPLOYMENTTYPENAME,EMPLOYMENTTYPECODE) values ('" + EscapeSqlLiteral(EmploymentType) + "','" + EscapeSqlLiteral(EmploymentType) + "')";
                        eTime_ExecuteNonQueryWithTryCatch(SQL);
                    }

                    SQL = "select  EmploymentTypeId from EMPLOYMENTTYPE where EMPLOYMENTTYPECODE='" + EscapeSqlLiteral(EmploymentType) + "'";
                    int EmployeeTypeId = eTime_ExecuteScalarInt(SQL);
                    SQL = "update Employees set EmployementType='" + EmployeeTypeId.ToString() + "' where EmployementType='" + EscapeSqlLiteral(EmploymentType) + "'";
                    eTime_ExecuteNonQueryWithOutFilter(SQL);
                }
            }
            foreach (DataRow dr in dtGrade.Rows)
            {
                string GradeName = dr["Grade"].ToString();
                if (!CommonFunction.IsValidNumeric(GradeName))
                {
                    if (GradeName.Length > 45)
                    {
                        GradeName = GradeName.Remove(45);
                    }
                    SQL = "select count(*) from Grade where  GradeCode='" + EscapeSqlLiteral(GradeName) + "'";
                    if (eTime_ExecuteScalarInt(SQL) == 0)
                    {
                        SQL = "Insert into Grade (GradeName,GradeCode) values ('" + EscapeSqlLiteral(GradeName) + "','" + EscapeSqlLiteral(GradeName) + "')";
                        eTime_ExecuteNonQueryWithTryCatch(SQL);
                    }

                    SQL = "select  GradeId from Grade where GradeCode='" + EscapeSqlLiteral(GradeName) + "'";
                    int GradeId = eTime_ExecuteScalarInt(SQL);
                    SQL = "update Employees set Grade='" + GradeId.ToString() + "' where Grade='" + EscapeSqlLiteral(GradeName) + "'";
                    eTime_ExecuteNonQueryWithOutFilter(SQL);
                }
            }
            foreach (DataRow dr in dtTeam.Rows)
            {
                string TeamName = dr["Team"].ToString();
                if (!CommonFunction.IsValidNumeric(TeamName))
                {
                    if (TeamName.Length > 45)
                    {
                        TeamName = TeamName.Remove(45);
                    }
                    SQL = "select count(*) from Team where  TeamCode='" + EscapeSqlLiteral(TeamName) + "'";
                    if (eTime_ExecuteScalarInt(SQL) == 0)
                    {
                        SQL = "Insert into Team (TeamName,TeamCode) values ('" + EscapeSqlLiteral(TeamName) + "','" + EscapeSqlLiteral(TeamName) + "')";
                        eTime_ExecuteNonQueryWithTryCatch(SQL);
                    }

                    SQL = "select  TeamId from Team where TeamCode='" + EscapeSqlLiteral(TeamName) + "'";
                    int TeamId = eTime_ExecuteScalarInt(SQL);
                    SQL = "update Employees set Team='" + TeamId.ToString() + "' where Team='" + EscapeSqlLiteral(TeamName) + "'";
                    eTime_ExecuteNonQueryWithOutFilter(SQL);
                }
            }

            foreach (DataRow dr in dtDeviceLocations.Rows)
            {
                // A null DeviceLocation is treated as "0", which counts as numeric, so only
                // devices still holding a text location start the device migration. The migration
                // is called once per such distinct value.
                if (!CommonFunction.IsValidNumeric(dr["DeviceLocation"] == DBNull.Value ? "0" : dr["DeviceLocation"].ToString()))
                {
                    DeviceDAL objDeviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
                    objDeviceDAL.MigrateLocationNametoLocationIdDevice();


                }
            }
            // Runs last so that it works on the id-based columns produced above.
            UpdateNonExistsMasterValues();


        }

        /// <summary>
        /// Splits each active employee's code into a text part and a numeric part with
        /// CommonFunction.BreakStringIntoStringandNumber and stores them in StringCode and
        /// NumericCode. GenerateNewCode later takes MAX(NumericCode) to pick the next code.
        /// CloudAccountName is passed to both the read and the updates, so they target the same
        /// account. A failure on one employee is skipped, and the rest are still processed.
        /// </summary>
        public void SegregateEmployeeCodeWithStringCode(string CloudAccountName = "")
        {
            string SQL;
            SQL = "Select EmployeeId,EmployeeCode from Employees where RecordStatus=1";

            DataGridDAL objDataGrid = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

            DataTable dtEmployees = new DataTable();


            dtEmployees = objDataGrid.getDataGridRecordsWithSQL(SQL, CloudAccountName);
            foreach (DataRow dr in dtEmployees.Rows)
            {
                try
                {
                    string EmployeeCode = dr["EmployeeCode"].ToString();
                    string EmployeeId = dr["EmployeeId"].ToString();
                    string StringCode;
                    string NumericCode;
                    StringCode = "";
                    NumericCode = "";
                    CommonFunction.BreakStringIntoStringandNumber(EmployeeCode, ref StringCode, ref NumericCode);

                    SQL = "Update Employees set  StringCode='" + EscapeSqlLiteral(StringCode) + "',NumericCode='" + EscapeSqlLiteral(NumericCode) + "' where EmployeeId=" + EmployeeId;
                    eTime_ExecuteNonQuery(SQL, CloudAccountName);
                }
                catch (Exception ex)
                {
                }
            }





        }
        /// <summary>
        /// Copies one biometric card number per device user code from employeesbio into
        /// Employees.BiometricCardNumber. Only cards that are non-null, longer than five characters
        /// and not containing "00000" are taken. "top 1" has no ordering, so when several cards
        /// qualify, the one chosen is whichever the database returns first. If no card qualifies,
        /// the employee is skipped and their stored card is left unchanged.
        /// </summary>
        public void MigrateCardNumber()
        {

            string SQL;
            SQL = "Select EmployeeCodeInDevice from Employees where RecordStatus=1";

            DataGridDAL objDataGrid = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

            DataTable dtEmployees = new DataTable();


            dtEmployees = objDataGrid.getDataGridRecordsWithSQL(SQL);
            foreach (DataRow dr in dtEmployees.Rows)
            {
                try
                {
                    string EmployeeCodeInDevice = dr["EmployeeCodeInDevice"].ToString();

                    string SQL1 = "select top 1 CardNumber from employeesbio where CardNumber is not null and len(CardNumber)>5 and CardNumber not like '%00000%' and EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
                    string CardNumber = eTime_ExecuteScalarStr(SQL1);
                    if (string.IsNullOrWhiteSpace(CardNumber))
                        continue;


                    SQL = "Update Employees set  BiometricCardNumber='" + EscapeSqlLiteral(CardNumber) + "' where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
                    eTime_ExecuteNonQuery(SQL);
                }
                catch (Exception ex)
                {
                }
            }

        }
        /// <summary>
        /// Gives every company with no zone the zone id 1. This is the same zone id that
        /// CheckCompany assigns to companies it creates.
        /// </summary>
        public void UpdateNullZone()
        {
            string SQL = "update Companies set ZoneId=1 where ZoneId is null";
            eTime_ExecuteNonQuery(SQL);
        }
        /// <summary>
        /// Fills empty date columns with the year-3000 placeholder so that they compare as "far in
        /// the future". The active-employee counts below test DOR against the current time, so a
        /// working employee with this placeholder DOR is counted as active.
        /// </summary>
        public void UpdateEmployeeDOR()
        {
            string SQL;
            // This first statement runs outside the try block, so its failure propagates to the
            // caller. A failure in any statement inside the block silently skips the statements
            // after it.
            SQL = "Update Employees set DOR='3000-01-01' where status='working' and DOR<=#1901-01-01#";
            eTime_ExecuteNonQuery(SQL);
            try
            {
                SQL = "update Employees set ExitInterviewDate='3000-01-01' where ExitInterviewDate is null";
                eTime_ExecuteNonQuery(SQL);

                SQL = "update Employees set ResignationSubmittedOn='3000-01-01' where ResignationSubmittedOn is null";
                eTime_ExecuteNonQuery(SQL);

                SQL = "update Employees set TentativeLeavingDate='3000-01-01' where TentativeLeavingDate is null";
                eTime_ExecuteNonQuery(SQL);


                SQL = "update Employees set DateOfJoiningPF='3000-01-01' where DateOfJoiningPF is null";
                eTime_ExecuteNonQuery(SQL);

                SQL = "update Employees set DateOfExitPF='3000-01-01' where DateOfExitPF is null";
                eTime_ExecuteNonQuery(SQL);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Splits each active employee's comma-separated ReportTo value into codes and records each
        /// code as a "Primary" reporting manager through UpdateEmployeeReportingManager. Empty
        /// pieces, such as those produced by ",,", are skipped. Pieces are not trimmed, so " E2" is
        /// passed on with its leading space. A failure for one manager code is ignored, and the
        /// rest are still recorded.
        /// </summary>
        public void MigrateReportingManagerToNewTable()
        {
            string SQL;

            SQL = "Select * from Employees where RecordStatus=1";
            DataTable dtEmployees = new DataTable();
            eTime_FillDataTable(SQL, "", dtEmployees);


            foreach (DataRow dr in dtEmployees.Rows)
            {
                string ReportTo = dr["ReportTo"] == DBNull.Value ? "" : Convert.ToString(dr["ReportTo"]);
                string EmployeeId = Convert.ToString(dr["EmployeeId"]);
                var arrReportTo = ReportTo.Split(',');
                foreach (var ReportToEmpCode in arrReportTo)
                {
                    if (!string.IsNullOrWhiteSpace(ReportToEmpCode))
                    {
                        // A new EmployeeDAL is built for every manager code and shares this
                        // instance's tenant context and session user.
                        EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                        try
                        {
                            objEmployeeDAL.UpdateEmployeeReportingManager(EmployeeId, ReportToEmpCode, false, "0", "Primary");
                        }
                        catch (Exception ex)
                        {
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Replaces nulls with 0 in four deduction columns. All four updates share one try block,
        /// so an error stops the ones that follow it without reporting anything.
        /// </summary>
        public void ConvertNullToZeroForPayroll()
        {
            try
            {
                string SQL;
                SQL = " update PRoll_ActualEmployeePF_ESI_PT_Deductions set SupplementaryEmployeePFAmount=0 where SupplementaryEmployeePFAmount is null";
                eTime_ExecuteNonQuery(SQL);
                SQL = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set SupplementaryVOLPF=0 where SupplementaryVOLPF is null";
                eTime_ExecuteNonQuery(SQL);
                SQL = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set SupplementaryEmployeeESIAmount=0 where SupplementaryEmployeeESIAmount is null";
                eTime_ExecuteNonQuery(SQL);
                SQL = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set OneTimeTax=0 where OneTimeTax is null";
                eTime_ExecuteNonQuery(SQL);
            }
            catch (Exception ex)
            {
            }
        }



        /// <summary>
        /// Assigns a default location to employees and devices that have none, meaning null or 0.
        /// The location coded "None" is preferred. If it is absent, the first location the database
        /// returns is used. If the Locations table is empty, the id stays 0, and the updates write
        /// 0 back.
        /// </summary>
        public void UpdateLocations(string CloudAccountName = "")
        {
            try
            {
                string SQL;
                SQL = "select LocationId from Locations where LocationCode='None'";
                int LocationId = eTime_ExecuteScalarInt(SQL, CloudAccountName);
                if (LocationId == 0)
                {
                    SQL = "select top 1 LocationId from Locations";
                    LocationId = eTime_ExecuteScalarInt(SQL, CloudAccountName);
                }

                SQL = "Update Employees set location=" + LocationId.ToString() + " where location is null or location=0";
                eTime_ExecuteNonQuery(SQL, CloudAccountName);
                // In SQL, AND binds tighter than OR. This filter therefore reads as
                // "Devicelocation is null" OR "Devicelocation = 0 and the device is usable and not
                // ME".
                SQL = "Update Devices set Devicelocation=" + LocationId.ToString() + " where Devicelocation is null or Devicelocation=0 and IsNonUsableDevice=0 and IsMEDevice=0";
                eTime_ExecuteNonQuery(SQL, CloudAccountName);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Moves employees whose CompanyId is 0 to company 1.
        /// </summary>
        public void UpdateZeroCompanyIdValues(string CloudAccountName = "")
        {

            string SQL = "Update employees set CompanyId=1 where companyid=0";
            eTime_ExecuteNonQuery(SQL, CloudAccountName);
        }
        /// <summary>
        /// Replaces a null CompanyId on shifts with 0.
        /// </summary>
        public void UpdateNullShiftCompanyIdValues(string CloudAccountName = "")
        {

            string SQL = "Update Shifts set CompanyId=0 where CompanyId is null";
            eTime_ExecuteNonQuery(SQL, CloudAccountName);
        }

        /// <summary>
        /// Sets LeaveCreditFromDate for working employees who have none, which covers both a null
        /// value and the year-3000 placeholder. The new date lies in the employee's joining month.
        /// The method does nothing unless some leave type is allotted from a leave day.
        /// </summary>
        public void SetEmployeeLeaveDay()
        {
            LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
            if (objLeaveTypeDAL.IsAnyLeaveAllotFromLeaveDay() == false)
                return;

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // LeaveCreditDay from the master settings gives the day of the month used for the
            // credit date.
            eTimeMate_Library.ClassObj.MasterDetail objMasterDetail = objSettingsDAL.GetMasterSettingsDetails("");
            string SQL;
            SQL = "Select EmployeeId,LeaveCreditFromDate,DOJ from Employees where RecordStatus=1 and Status='Working'";

            DataGridDAL objDataGrid = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

            DataTable dtEmployees = new DataTable();


            dtEmployees = objDataGrid.getDataGridRecordsWithSQL(SQL);
            foreach (DataRow dr in dtEmployees.Rows)
            {
                try
                {
                    string LeaveCreditFromDate = dr["LeaveCreditFromDate"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(dr["LeaveCreditFromDate"]).ToString("yyyy-MM-dd");
                    string DOJ = dr["DOJ"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd");
                    string EmployeeId = dr["EmployeeId"].ToString();

                    // A joining date in 1900 is treated as unknown and handled like a missing one.
                    if (DOJ.Contains("1900"))
                    {
                        DOJ = "3000-01-01";
                    }

                    if (LeaveCreditFromDate.Contains("3000"))
                    {
                        string Temp = "";
                        // The day is the smaller of LeaveCreditDay and the length of the joining
                        // month. For example, a February joining date in a non-leap year with
                        // LeaveCreditDay 31 gives day 28. The day is not zero-padded, so
                        // LeaveCreditDay 5 produces "yyyy-MM-5". With no usable joining date, the
                        // year-3000 placeholder month is used.
                        Temp = Convert.ToDateTime(DOJ).ToString("yyyy-MM") + "-" + Math.Min(objMasterDetail.LeaveCreditDay, DateTime.DaysInMonth(Convert.ToDateTime(DOJ).Year, Convert.ToDateTime(DOJ).Month)).ToString();

                        string SQL1 = "Update Employees set  LeaveCreditFromDate='" + Temp + "' where EmployeeId=" + EmployeeId;
                        eTime_ExecuteNonQuery(SQL1);
                    }
                }
                catch (Exception ex)
                {
                }
            }

        }

        /// <summary>
        /// Generate Employee Code- Cloud
        /// </summary>
        /// <returns>EmployeeCode(String)</returns>
        public string GenerateNewCode(int CompanyId = 0)
        {
            bool IsAutoGenerateEmpCode = false;
            string Strsql;
            string code;
            string EmpCodePrefix;
            string Prefix;
            string Length;

            Strsql = "Select IsAutoGenerateEmpCode,EmpCodePrefix,Prefix,Length from MasterSettings";
            DataRow dr;

            // Reads the first MasterSettings row. An empty table causes an exception here.
            dr = this.eTime_ReturnDataTable(Strsql).Rows[0];
            IsAutoGenerateEmpCode = dr["IsAutoGenerateEmpCode"] != DBNull.Value && Convert.ToBoolean(dr["IsAutoGenerateEmpCode"]);
            code = "";
            EmpCodePrefix = (dr["EmpCodePrefix"] == DBNull.Value) ? "" : Convert.ToString(dr["EmpCodePrefix"]);
            Prefix = (dr["Prefix"] == DBNull.Value) ? "" : Convert.ToString(dr["Prefix"]);
            Length = (dr["Length"] == DBNull.Value) ? "0" : Convert.ToString(dr["Length"]);

            if (IsAutoGenerateEmpCode == true)
            {
                Strsql = "Select Max(NumericCode) From Employees where RecordStatus=1";

                object result;
                result = this.eTime_ExecuteScalar(Strsql);
                // A single-character Prefix is used as the padding character for the very first
                // code. Any other Prefix falls back to padding with '0'.
                char PaddingChar = !string.IsNullOrEmpty(Prefix) && Prefix.Length == 1 ? Prefix[0] : '0';
                if (result == null || result == DBNull.Value)
                {
                    // This is the first code, used when no active employee has a NumericCode. For
                    // example, EmpCodePrefix "EMP" with Length "5" gives "EMP" + "00001". Length
                    // "0" gives no padding, so the result is "EMP1".
                    string temp = "1".PadLeft(Convert.ToInt16(Length), PaddingChar);
                    return EmpCodePrefix + temp;
                }
                else
                {
                    // With EmpCodePrefix "EMP", Prefix "0", Length "5" and a current maximum of
                    // 41, the result is "EMP00042". With an empty Prefix, the number is not
                    // padded, so the result is "EMP42". Convert.ToChar(Prefix) needs a Prefix of
                    // exactly one character.
                    if (!string.IsNullOrEmpty(Prefix))
                        return EmpCodePrefix + (Convert.ToInt64(result) + 1).ToString().PadLeft(Convert.ToInt16(Length), Convert.ToChar(Prefix));
                    else
                        return EmpCodePrefix + (Convert.ToInt64(result) + 1).ToString();
                }
            }
            else
            {
                string SQL = "Select * from Companies where CompanyId=" + CompanyId.ToString();
                DataTable dt ;
                dt = this.eTime_ReturnDataTable(SQL);
                // When a company row is found, its own settings replace the master ones. Otherwise
                // dr still refers to the MasterSettings row read earlier.
                if (dt.Rows.Count > 0)
                {
                    dr = dt.Rows[0];
                    IsAutoGenerateEmpCode = dr["IsAutoGenerateEmpCode"] != DBNull.Value && Convert.ToBoolean(dr["IsAutoGenerateEmpCode"]);
                }
                code = "";
                EmpCodePrefix = (dr["EmpCodePrefix"] == DBNull.Value) ? "" : Convert.ToString(dr["EmpCodePrefix"]);
                Prefix = (dr["Prefix"] == DBNull.Value) ? "" : Convert.ToString(dr["Prefix"]);
                Length = (dr["Length"] == DBNull.Value) ? "0" : Convert.ToString(dr["Length"]);

                if (IsAutoGenerateEmpCode == true)
                {
                    // The maximum is limited to this company's active employees, so each company
                    // numbers its codes separately.
                    Strsql = "Select Max(NumericCode) From Employees where RecordStatus=1 and CompanyId=" + CompanyId.ToString();

                    object result;
                    result = this.eTime_ExecuteScalar(Strsql);
                    char PaddingChar = !string.IsNullOrEmpty(Prefix) && Prefix.Length == 1 ? Prefix[0] : '0';
                    if (result == null || result == DBNull.Value)
                    {
                        string temp = "1".PadLeft(Convert.ToInt16(Length), PaddingChar);
                        return EmpCodePrefix + temp;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(Prefix))
                            return EmpCodePrefix + (Convert.ToInt64(result) + 1).ToString().PadLeft(Convert.ToInt16(Length), Convert.ToChar(Prefix));
                        else
                            return EmpCodePrefix + (Convert.ToInt64(result) + 1).ToString();
                    }
                }
                else
                    return code;
            }
        }

        /// <summary>
        /// Add Employee In Device
        /// </summary>
        public void AddEmployeeInDevice(int EmployeeId)
        {

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);


            bool IsAddUserInDeviceAnyBranch = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsAddUserInDevice");
            bool IsAddUserInDeviceByLocation = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsAddUserInDeviceByLocation");
            DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL(_tenantDbContext, objSessionSystemUser);


            if (IsAddUserInDeviceAnyBranch)
            {
                eTimeMate_Library.ClassObj.Staff objEmployeeJoiningReport = GetEmployeeDetails(EmployeeId);

                // The branch path runs only for a found employee (StaffId above 0) that has a
                // device user code.
                if (objEmployeeJoiningReport.StaffId > 0 && !string.IsNullOrWhiteSpace(objEmployeeJoiningReport.EmployeeCodeInDevice))
                {
                    DataGridDAL objDataGrid = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

                    DataTable dtDevice = new DataTable();
                    string SQL = "Select * from Devices where (CompanyId=" + objEmployeeJoiningReport.BranchId.ToString() + " or CompanyId=0) and IsNonUsableDevice=0 and IsMEDevice=0";
                    dtDevice = objDataGrid.getDataGridRecordsWithSQL(SQL);

                    foreach (DataRow dr in dtDevice.Rows)
                    {
                        // DeviceId is converted through Int16, so ids above 32767 raise an
                        // OverflowException.
                        int DeviceId = Convert.ToInt16(dr["DeviceId"].ToString());
                        string SerialNumber = dr["SerialNumber"].ToString();
                        // When DeviceModel is null, "Smart3" is used as the model name.
                        string DeviceModel = dr["DeviceModel"] == DBNull.Value ? "Smart3" : dr["DeviceModel"].ToString().Trim();
                        string DeviceSeries = dr["DeviceSeries"] == DBNull.Value ? "" : dr["DeviceSeries"].ToString().Trim();
                        eTimeMate_Library.ClassObj.DeviceUploadDeleteOperation objDeviceUploadDeleteOperation = new eTimeMate_Library.ClassObj.DeviceUploadDeleteOperation();
                        objDeviceUploadDeleteOperation.EmployeeCodeInDevices = objEmployeeJoiningReport.EmployeeCodeInDevice;
                        objDeviceUploadDeleteOperation.Devices = DeviceId.ToString();
                        objDeviceUploadDeleteOperation.IsPasswordChecked = true;
                        objDeviceUploadDeleteOperation.IsCardChecked = true;
                        objDeviceUploadDeleteOperation.IsFPChecked = false;
                        objDeviceUploadDeleteOperation.IsFaceCheked = false;
                        objDeviceUploadDeleteOperation.AllDeviceDeviceModel = DeviceModel;
                        objDeviceUploadDeleteOperation.AllDeviceSeries = DeviceSeries;
                        objDeviceUploadDeleteOperation.IsDifferentDeviceModelSelected = false;
                        objDeviceUploadDeleteOperation.EmployeeCodes = objEmployeeJoiningReport.StaffCode;
                        objDeviceManagementOperationDAL.UploadUsers(objDeviceUploadDeleteOperation);
                    }
                }
            }
            if (IsAddUserInDeviceByLocation)
            {
                eTimeMate_Library.ClassObj.Staff objEmployeeJoiningReport = GetEmployeeDetails(EmployeeId);
                DataGridDAL objDataGrid = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

                DataTable dtDevice = new DataTable();
                string SQL = string.Empty;

                // Location is compared with DeviceLocation as text. After the master migration,
                // both columns hold location ids.
                SQL = "Select * from Devices where DeviceLocation='" + objEmployeeJoiningReport.Location + "' and IsNonUsableDevice=0 and IsMEDevice=0";


                dtDevice = objDataGrid.getDataGridRecordsWithSQL(SQL);

                foreach (DataRow dr in dtDevice.Rows)
                {
                    string SerialNumber = dr["SerialNumber"].ToString();
                    string DeviceModel = dr["DeviceModel"] == DBNull.Value ? "Smart3" : dr["DeviceModel"].ToString();
                    int DeviceId = Convert.ToInt16(dr["DeviceId"].ToString());
                    string DeviceSeries = dr["DeviceSeries"] == DBNull.Value ? "" : dr["DeviceSeries"].ToString().Trim();
                    eTimeMate_Library.ClassObj.DeviceUploadDeleteOperation objDeviceUploadDeleteOperation = new eTimeMate_Library.ClassObj.DeviceUploadDeleteOperation();
                    objDeviceUploadDeleteOperation.EmployeeCodeInDevices = objEmployeeJoiningReport.EmployeeCodeInDevice;
                    objDeviceUploadDeleteOperation.EmployeeCodes = objEmployeeJoiningReport.StaffCode;
                    objDeviceUploadDeleteOperation.Devices = DeviceId.ToString();
                    objDeviceUploadDeleteOperation.IsPasswordChecked = true;
                    objDeviceUploadDeleteOperation.IsCardChecked = true;
                    objDeviceUploadDeleteOperation.IsFPChecked = false;
                    objDeviceUploadDeleteOperation.IsFaceCheked = false;
                    objDeviceUploadDeleteOperation.AllDeviceDeviceModel = DeviceModel;
                    objDeviceUploadDeleteOperation.AllDeviceSeries = DeviceSeries;
                    objDeviceUploadDeleteOperation.IsDifferentDeviceModelSelected = false;
                    objDeviceManagementOperationDAL.UploadUsers(objDeviceUploadDeleteOperation);
                }
            }

        }

        /// <summary>
        /// Builds a length-prefixed, null-terminated UTF-8 buffer. The first four bytes hold the
        /// UTF-8 byte count plus one for the terminator, in the machine's byte order as given by
        /// BitConverter. For example, "AB" becomes 03 00 00 00 41 42 00 on a little-endian machine,
        /// seven bytes in all. An empty string returns true with an empty buffer. A null string
        /// makes Length throw, which the catch turns into false with an empty buffer.
        /// </summary>
        public bool CreateBSCommBufferFromString(string asCmdParamText, out byte[] abytBuffer)
        {
            abytBuffer = new byte[0]; //to be on safe side					

            try
            {
                if (asCmdParamText.Length == 0)
                    return true;

                // NOTE: Do not use ASCIIEncoding class cos it always replaces any characters beyond Hex20 - Hex7F with '?'

                // convert manually scanned data to UTF-8 byte array
                byte[] bytPersonName = Encoding.UTF8.GetBytes(asCmdParamText);

                // convert dwCount to 4 byte little endien array
                byte[] bytCount = BitConverter.GetBytes((UInt32)(bytPersonName.Length + 1)); //because count includes the null byte  


                // concat 4 byte little endien dwCount + UTF-8 byte array + null byte into final array                    
                abytBuffer = new byte[4 + bytPersonName.Length + 1]; //+null terminator byte

                bytCount.CopyTo(abytBuffer, 0); //4 byte little endien dwCount into final destination
                bytPersonName.CopyTo(abytBuffer, 4); //UTF-8 data into final destination at offset 4        
                abytBuffer[4 + bytPersonName.Length] = 0x0;  // set null terminator byte                               				
                return true; //return
            }
            catch
            {
                abytBuffer = new byte[0];
                return false;
            }
        }

        /// <summary>
        /// Updates the name of every employee with this device user code. Card and QR code are
        /// written to Employees only when they are non-blank. The EmployeesBio card number is
        /// overwritten even when CardNumber is blank.
        /// </summary>
        public void UpdateEmployeeNameByEmployeeCodeInDevice(string EmployeeName, string EmployeeCodeInDevice, string CardNumber, string QRCode)
        {
            string SQL = "Update Employees set EmployeeName='" + EscapeSqlLiteral(EmployeeName) + "' where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
            eTime_ExecuteNonQuery(SQL);
            if (!string.IsNullOrWhiteSpace(CardNumber))
            {
                SQL = "Update Employees set BiometricCardNumber='" + EscapeSqlLiteral(CardNumber) + "' where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
                eTime_ExecuteNonQuery(SQL);
            }
            if (!string.IsNullOrWhiteSpace(QRCode))
            {
                SQL = "Update Employees set BiometricQRCode='" + EscapeSqlLiteral(QRCode) + "' where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
                eTime_ExecuteNonQuery(SQL);
            }
            SQL = "Update EmployeesBio set CardNumber='" + EscapeSqlLiteral(CardNumber) + "' where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
            eTime_ExecuteNonQuery(SQL);
        }

        /// <summary>
        /// Renames a device user code in biometric data, in fingerprint data, and in the device log
        /// tables for the current month and each of the six months before it. That makes seven
        /// monthly tables, named DeviceLogs_ plus the month number without a leading zero, an
        /// underscore and the four-digit year. A failure on one month's table is skipped, and the
        /// remaining months are still updated. The bio and fingerprint updates are not guarded, so
        /// a failure there stops the method before the logs.
        /// </summary>
        public void UpdateEmployeeDeviceCode(string OldDeviceCode, string NewDeviceCode)
        {

            string SQL = "Update EmployeesBio set EmployeeCodeInDevice='" + EscapeSqlLiteral(NewDeviceCode) + "' where EmployeeCodeInDevice='" + EscapeSqlLiteral(OldDeviceCode) + "'";
            eTime_ExecuteNonQuery(SQL);
            objLoggingManagement.InserLog(" Update EmployeesBio From EmployeeCodeInDevice -" + OldDeviceCode + " To  EmployeeCodeInDevice " + NewDeviceCode, "0", NewDeviceCode);


            SQL = "Update UsersFP set EmployeeCodeInDevice='" + EscapeSqlLiteral(NewDeviceCode) + "' where EmployeeCodeInDevice='" + EscapeSqlLiteral(OldDeviceCode) + "'";
            eTime_ExecuteNonQuery(SQL);
            objLoggingManagement.InserLog(" Update UsersFP From  OldEmployeeCodeInDevice -" + OldDeviceCode + " To  NewEmployeeCodeInDevice " + NewDeviceCode, "0", NewDeviceCode);


            // Day clamping from AddMonths can only move the date earlier, so the last step stays
            // at or before now and the current month is still included.
            DateTime dtlogdateFrom = DateTime.Now.AddMonths(-6);
            DateTime dtlogdateTo = DateTime.Now;
            for (DateTime dt = dtlogdateFrom; dt <= dtlogdateTo; dt = dt.AddMonths(1))
            {
                string LogTableName = "DeviceLogs_" + dt.ToString("M_yyyy");
                SQL = "Update " + LogTableName + " set UserId='" + EscapeSqlLiteral(NewDeviceCode) + "' where UserId='" + EscapeSqlLiteral(OldDeviceCode) + "'";
                try
                {
                    eTime_ExecuteNonQuery(SQL);
                }
                catch (Exception ex)
                {
                    continue;
                }

            }
        }

        /// <summary>
        /// Replaces an employment status. The old status row is deleted, employees holding the old
        /// status are moved to the new one, and the new status row is inserted. Each step is
        /// logged. The steps run separately, not inside a transaction, so a failure partway leaves
        /// the earlier steps applied.
        /// </summary>
        public void AddEmploymentStatus(string Status, string OldStatus)
        {
            string SQL = "Delete from EmploymentStatus where Status='" + EscapeSqlLiteral(OldStatus) + "'";
            eTime_ExecuteNonQuery(SQL);
            objLoggingManagement.InserLog(" Delete EmploymentStatus From  OldStatus -" + OldStatus + " To  NewStatus " + Status, "0", "0");

            SQL = "Update Employees set Status='" + EscapeSqlLiteral(Status) + "' where Status='" + EscapeSqlLiteral(OldStatus) + "'";
            eTime_ExecuteNonQuery(SQL);
            objLoggingManagement.InserLog(" Update Employees From  OldStatus -" + OldStatus + " To  NewStatus " + Status, "0", "0");

            SQL = "Insert into EmploymentStatus(Status)values('" + EscapeSqlLiteral(Status) + "')";
            eTime_ExecuteNonQuery(SQL);
            objLoggingManagement.InserLog(" Added EmploymentStatus  Status -" + Status, "0", "0");
        }



        /// <summary>
        /// Deletes a status only when no employee holds it. Otherwise it returns the refusal
        /// message unchanged. Both outcomes are reported as text, not as an exception.
        /// </summary>
        public string DeleteEmploymentStatus(string Status)
        {
            string SQL = "Select Count(*) from Employees where Status='" + EscapeSqlLiteral(Status) + "'";
            if (Convert.ToInt64(eTime_ExecuteScalar(SQL)) > 0)
            {
                return "Employee is already exists with that status, you cannot delete it.";
            }
            SQL = "Delete from EmploymentStatus where Status='" + EscapeSqlLiteral(Status) + "'";
            eTime_ExecuteNonQuery(SQL);
            objLoggingManagement.InserLog(" Deleted EmploymentStatus  -" + Status, "0", "0");

            return "EmploymentStatus Deleted Successfully.";
        }

        /// <summary>
        /// Makes sure the given location (matched by code) and designation (matched by name) exist,
        /// creating any that are missing. The returned id belongs to the designation when one is
        /// given, otherwise to the location. When both inputs are blank, the result is 0.
        /// </summary>
        public int AddLocationDesignation(string Location, string Designation)
        {
            int LocationCount = 0;
            int DesignationCount = 0;
            string SQL = "";
            int result = 0;

            if (!string.IsNullOrWhiteSpace(Location))
            {



                SQL = "select count(*) from Locations where LocationCode='" + EscapeSqlLiteral(Location) + "'";
                object LocationCountValue = eTime_ExecuteScalar(SQL);
                // A null scalar leaves the count at 0, and the location is then inserted.
                if (LocationCountValue != null)
                {
                    LocationCount = Convert.ToInt16(LocationCountValue);
                }
                if (LocationCount == 0)
                {
                    SQL = "insert into Locations(LOCATIONNAME,LOCATIONCODE,IsActive) values('" + EscapeSqlLiteral(Location) + "','" + EscapeSqlLiteral(Location) + "',1)";
                    eTime_ExecuteNonQuery(SQL);
                    objLoggingManagement.InserLog(" Added Locations  -" + Location, "0", "0");
                }

                SQL = "select LocationId from Locations where LocationCode='" + EscapeSqlLiteral(Location) + "'";
                result = eTime_ExecuteScalarInt(SQL);
            }

            if (!string.IsNullOrWhiteSpace(Designation))
            {
                SQL = "select count(*) from Designations where DesignationsName='" + EscapeSqlLiteral(Designation) + "'";
                object DesignationCountValue = eTime_ExecuteScalar(SQL);
                if (DesignationCountValue != null)
                {
                    DesignationCount = Convert.ToInt16(DesignationCountValue);
                }
                if (DesignationCount == 0)
                {
                    SQL = "insert into Designations(DESIGNATIONSNAME,DESIGNATIONCODE,NORMALNOTICEPERIODREQUIRED,PROBATIONNOTICEPERIODREQUIRED) values('" + EscapeSqlLiteral(Designation) + "','" + EscapeSqlLiteral(Designation) + "',0,0)";
                    eTime_ExecuteNonQuery(SQL);
                    objLoggingManagement.InserLog(" Added Designations  -" + Designation, "0", "0");
                }

                SQL = "select DesignationId from Designations where DesignationsName='" + EscapeSqlLiteral(Designation) + "'";
                result = eTime_ExecuteScalarInt(SQL);
            }
            return result;
        }
        /// <summary>
        /// Check Department
        /// </summary>
        /// <param name="DepartmentSName">DepartmentSName(String)</param>
        /// <returns>DepartmentId(int)</returns>
        public int CheckDepartment(string DepartmentSName)// Search Department - By Department SName
        {
            string SQL;
            int DepartmentId;

            SQL = "Select DepartmentId from Departments where DepartmentSName='" + EscapeSqlLiteral(DepartmentSName) + "'";

            DepartmentId = eTime_ExecuteScalarInt(SQL);
            if (Convert.ToInt16(DepartmentId) == 0)
            {
                string sql;
                sql = "Insert into Departments(Description,DepartmentFName,DepartmentSName,RecordStatus) Values('','" + EscapeSqlLiteral(DepartmentSName) + "','" + EscapeSqlLiteral(DepartmentSName) + "',1)";

                eTime_ExecuteNonQuery(sql);
                DepartmentId = Convert.ToInt16(eTime_ExecuteScalar(SQL));
            }
            return DepartmentId;
        }
        /// <summary>
        /// Check Company
        /// </summary>
        /// <param name="CompanySName">CompanySName(String)</param>
        /// <returns>CompanyId(int)</returns>
        public int CheckCompany(string CompanySName)// Search company - By company SName
        {
            string SQL;
            int CompanyId;

            SQL = "Select CompanyId from Companies where CompanySName='" + EscapeSqlLiteral(CompanySName) + "'";
            CompanyId = eTime_ExecuteScalarInt(SQL);
            if (Convert.ToInt16(CompanyId) == 0)
            {
                string sql;
                sql = "Insert into Companies(CompanyFName,CompanySName,CompanyAddress,RecordStatus,CompanyeMail,CompanyWebsite,ZoneId) Values('" + EscapeSqlLiteral(CompanySName) + "','" + EscapeSqlLiteral(CompanySName) + "','',1,'','',1)";

                eTime_ExecuteNonQuery(sql);
                CompanyId = Convert.ToInt16(eTime_ExecuteScalar(SQL));
            }
            return CompanyId;
        }

        /// <summary>
        /// Returns the designation name for a numeric id. Any other input, such as a name not yet
        /// migrated to an id, is returned unchanged.
        /// </summary>
        public string GetDesignationById(string DesignationId)
        {
            if (CommonFunction.IsValidNumeric(DesignationId))
            {
                string SQL;
                SQL = "select DesignationsName from Designations where DesignationId=" + DesignationId;
                return eTime_ExecuteScalarStr(SQL);
            }
            return DesignationId;
        }
        /// <summary>
        /// Returns the location name for an id. Unlike GetDesignationById, the input is not checked
        /// to be numeric before it goes into the query.
        /// </summary>
        string GetLocationById(string LocationId)
        {

            string SQL;
            SQL = "select LOCATIONNAME from Locations where LocationId=" + LocationId;
            return eTime_ExecuteScalarStr(SQL);
        }

        /// <summary>
        /// Counts active records whose leaving date (DOR) is now or later. Working employees with
        /// the year-3000 placeholder DOR are therefore included.
        /// </summary>
        public int GetActiveEmployeeCount()
        {
            string SQL;
            SQL = "select count(*) from employees where   RecordStatus=1 and DOR>='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            return eTime_ExecuteScalarInt(SQL);
        }

        /// <summary>
        /// Runs the same count as GetActiveEmployeeCount, asynchronously and against the given
        /// cloud account.
        /// </summary>
        public async System.Threading.Tasks.Task<int> GetActiveEmployeeCountAsync(string CloudAccountName)
        {
            string SQL;
            SQL = "select count(*) from employees where   RecordStatus=1 and DOR>='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            return await eTime_ExecuteScalarIntAsync(SQL, CloudAccountName);
        }
        /// <summary>
        /// Counts devices that are neither non-usable nor ME devices. This is the same filter used
        /// throughout this class when devices are chosen.
        /// </summary>
        public int GetActiveDeviceCount()
        {
            string SQL;
            SQL = "select count(*) from Devices where  IsNonUsableDevice=0 and IsMEDevice=0";
            return eTime_ExecuteScalarInt(SQL);
        }
        /// <summary>
        /// Counts the same active employees as GetActiveEmployeeCount, limited to those assigned a
        /// salary structure (SalaryStructureId above 0).
        /// </summary>
        public int GetActivePayrollEmployeeCount()
        {
            string SQL;
            SQL = "select count(*) from employees where  SalaryStructureId>0 and   RecordStatus=1 and DOR>='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            return eTime_ExecuteScalarInt(SQL);
        }


        /// <summary>
        /// Counts working employees who have logged in at least once through the mobile app or the
        /// web self-service. On any error it asks LoginDAL to add any missing system-user columns
        /// and returns 0 for this call, so only a later call returns the real count.
        /// </summary>
        public int GetActiveESSEmployeeCount()
        {
            try
            {
                string SQL = "Select count(*) from Employees where RecordStatus=1 and Status= 'Working' and (LastMobileAppESSLogin is not null or LastWebESSLogin is not null)";
                return eTime_ExecuteScalarInt(SQL);
            }

            catch (Exception)
            {
                LoginDAL objLoginDAL = new LoginDAL(_tenantDbContext, objSessionSystemUser);
                objLoginDAL.AddMissedSystemUserColumns();
            }
            return 0;
        }
        /// <summary>
        /// Counts working employees allowed to mark attendance from Android or the web.
        /// </summary>
        public int GetActiveMobilePunchGPSEmployeeCount()
        {
            string SQL = "Select count(*) from Employees where RecordStatus=1 and Status= 'Working'   and IsMarkAndroidWebAttendance=1";
            return eTime_ExecuteScalarInt(SQL);
        }

        /// <summary>
        /// Counts working employees that have a non-empty LoginName, whether or not they have ever
        /// logged in.
        /// </summary>
        public int GetActiveESSEmployeeCountWithLogin()
        {
            string SQL = "Select count(*) from Employees where RecordStatus=1 and Status= 'Working' and LoginName is not null and LoginName<>'' and Len(LoginName)>=1";
            return eTime_ExecuteScalarInt(SQL);
        }
    }
}
