/*
 * Keeps the designation, location and employee custom-field masters in step with the Employees
 * table, and builds SQL WHERE fragments that narrow employee queries. Save and delete methods
 * check for clashes or references first, run their statements through the inherited eTime_*
 * helpers, and then write a log line through objLoggingManagement. A custom field exists both as
 * an EmployeeCustomFields row and as a Custom_<FieldName> column on Employees, so the two are
 * changed together. The filter builders take a caller's WHERE text, add company, department,
 * location, reporting-manager or employment-type conditions, and keep any trailing order-by clause
 * last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System.Web;
using System.Data.OleDb;
using ClosedXML.Excel;
using MySql.Data.MySqlClient;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeDAL : DatabaseGlobal
    {
        /// <summary>
        /// Saves a designation, renaming it when OldDesignationsName names an existing row. The old
        /// name is resolved to an id first. A found id selects update-by-id over insert, and a
        /// non-empty old name also moves Employees.Designation values that hold the old name.
        /// Example: old name "Clerk" with id 4 and new name "Senior Clerk" moves employees from
        /// "Clerk" to "Senior Clerk" and updates row 4. An empty old name gives id "", so a new row
        /// is inserted.
        /// </summary>
        public void AddDesignation(string DesignationsName, string DesignationCode, int NormalNoticePeriodRequired, int ProbationNoticePeriodRequired, string OldDesignationsName)
        {
            // The literal "&nbsp;" is treated the same as no old name.
            if (OldDesignationsName == "&nbsp;")
                OldDesignationsName = "";
            string Qry;

            // Empty string when the old name is blank or not found. This value decides between the
            // delete-then-insert path and the update path below.
            string OldDesignationId = GetDesignationnIdByDesignationName(OldDesignationsName);

            Qry = "Delete from Designations where DesignationsName=@OldDesignationsName";
            // Runs only when no row was found, so it never removes the row the update path needs.
            // With an empty old name it clears any designation rows whose name is empty before the
            // insert.
            if (OldDesignationId == "")
                eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@OldDesignationsName", OldDesignationsName ?? "") });

            // Employees reference the designation by name in this statement, so the rename is
            // carried to them before the master row changes. It is skipped when there is no old
            // name, because then there is nothing to rename.
            if (OldDesignationsName != "")
            {
                Qry = "Update Employees set Designation=@DesignationsName where Designation=@OldDesignationsName";
                eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@DesignationsName", DesignationsName ?? ""),
                    new System.ValueTuple<string, object>("@OldDesignationsName", OldDesignationsName ?? "") });
            }

            Qry = "Insert into Designations(DesignationsName,DesignationCode,NormalNoticePeriodRequired,ProbationNoticePeriodRequired)values(@DesignationsName,@DesignationCode,@NormalNoticePeriodRequired,@ProbationNoticePeriodRequired)";
            // An id found for the old name switches the statement to an in-place update keyed on
            // DesignationId.
            if (OldDesignationId != "")
                Qry = "Update Designations set DesignationsName=@DesignationsName,DesignationCode=@DesignationCode,NormalNoticePeriodRequired=@NormalNoticePeriodRequired,ProbationNoticePeriodRequired=@ProbationNoticePeriodRequired where DesignationId=@DesignationId";
            // One parameter list serves both statements. The insert does not use @DesignationId,
            // which is "" on that path.
            eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@DesignationsName", DesignationsName ?? ""),
                new System.ValueTuple<string, object>("@DesignationCode", DesignationCode ?? ""),
                new System.ValueTuple<string, object>("@NormalNoticePeriodRequired", NormalNoticePeriodRequired),
                new System.ValueTuple<string, object>("@ProbationNoticePeriodRequired", ProbationNoticePeriodRequired),
                new System.ValueTuple<string, object>("@DesignationId", OldDesignationId) });

            // The same "Added" text is logged for inserts and for renames.
            objLoggingManagement.InserLog("Added Designation -" + DesignationsName, "0", "0");

        }
        /// <summary>
        /// Deletes a designation by name unless an employee still references it. It returns a
        /// message for the caller to show instead of throwing.
        /// </summary>
        public string DeleteDesignation(string DesignationsName)
        {
            if (DesignationsName == "&nbsp;")
                DesignationsName = "";

            string Qry;

            string DesignationId = GetDesignationnIdByDesignationName(DesignationsName);
            // Employees.Designation may hold either the name or the numeric id, so both are
            // checked. When the name is not found the id is "", so employees with an empty
            // Designation also count as references and block the delete.
            Qry = "Select Count(*) from Employees where Designation=@DesignationsName or Designation=@DesignationId";
            if (eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@DesignationsName", DesignationsName ?? ""),
                new System.ValueTuple<string, object>("@DesignationId", DesignationId) }) > 0)
            {
                // Returns before any delete, leaving the master row untouched.
                return "Employee is already exists with that Designation, you cannot delete it.";
            }

            // Deletes by name, so every row with that name is removed.
            Qry = "Delete from Designations where DesignationsName=@DesignationsName";
            eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@DesignationsName", DesignationsName ?? "") });

            objLoggingManagement.InserLog("Deleted Designation -" + DesignationsName, "0", "0");

            return "Designation Deleted Successfully.";
        }

        /// <summary>
        /// Saves a location by name, renaming it when OldLocationsName matches an existing row.
        /// Example: an old name "North" stored with id 7 updates row 7 to the new name and code,
        /// and rewrites employees whose Location is "North" to "7". A blank old name gives id 0,
        /// and a new active row is inserted.
        /// </summary>
        public void AddLocation(int LocationId, string LocationName, string LocationCode, string OldLocationsName)
        {
            if (OldLocationsName == "&nbsp;")
                OldLocationsName = "";
            string Qry;

            Qry = "Select LocationId from Locations where LocationName=@OldLocationsName";
            // Blank old names skip the query and give 0, which selects the insert path.
            int OldLocationId = string.IsNullOrWhiteSpace(OldLocationsName) ? 0 : eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@OldLocationsName", OldLocationsName) });

            Qry = "Delete from Locations where LocationName=@OldLocationsName";
            // Runs only on the insert path. It removes rows matching the old name, or the empty
            // name when none was given, before a fresh row is added.
            if (OldLocationId == 0)
                eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@OldLocationsName", OldLocationsName ?? "") });
            if (OldLocationsName != "")
            {
                Qry = "Update Employees set Location=@LocationName where Location=@OldLocationsName";
                // When the old name exists, employees holding that name get the numeric id as
                // text; otherwise they get the new name. On a rename this turns name-based
                // Location values into id-based ones.
                eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@LocationName", OldLocationId > 0 ? OldLocationId.ToString() : LocationName ?? ""),
                    new System.ValueTuple<string, object>("@OldLocationsName", OldLocationsName ?? "") });
            }

            Qry = "Insert into Locations(LocationName,LocationCode,IsActive)values(@LocationName,@LocationCode,1)";
            // A found id turns the insert into an update keyed on LocationId. The insert always
            // sets IsActive to 1.
            if (OldLocationId > 0)
                Qry = "Update Locations set LocationName=@LocationName,LocationCode=@LocationCode where LocationId=@LocationId";
            eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@LocationName", LocationName ?? ""),
                new System.ValueTuple<string, object>("@LocationCode", LocationCode ?? ""),
                new System.ValueTuple<string, object>("@LocationId", OldLocationId) });

            // Logged as "Added" on both paths.
            objLoggingManagement.InserLog("Added Location -" + LocationName, "0", "0");
        }
        /// <summary>
        /// Validates and saves a custom employee field, keeping the EmployeeCustomFields row and
        /// the Employees.Custom_&lt;FieldName&gt; column in step. It returns a message string for
        /// every outcome, and only the last return means the save ran. EmployeeCustomFieldsId 0
        /// means a new field; any other value edits that row.
        /// </summary>
        public string AddEmployeeCustomFields(int EmployeeCustomFieldsId, string FieldName, string FieldType, int IsRequired, string FixedSelectValues)
        {
            // Checks run in this order and the first failure is returned, so a blank name is
            // reported before a blank type.
            if (string.IsNullOrWhiteSpace(FieldName))
            {
                return "please enter FieldName";
            }
            if (string.IsNullOrWhiteSpace(FieldType))
            {
                return "please enter FieldType";
            }
            // FieldName is later pasted into ALTER TABLE and sp_rename text, so these character
            // and length checks run before any SQL is built.
            if (CommonFunction.HasSpecialCharExpectUnderScore(FieldName))
            {
                return "Special Characters are not allowed in FieldName";
            }
            // The comparison is >= 20, so the longest accepted name has 19 characters. A
            // 20-character name is rejected, despite what the message says.
            if (FieldName.Length >= 20)
            {
                return "Max length of the Custom Field should not be more than 20 characters.";
            }
            string Qry;
            // Excluding the row's own id lets an edit keep its current name without being counted
            // as a duplicate.
            Qry = "Select Count(*) from EmployeeCustomFields where FieldName=@FieldName and EmployeeCustomFieldsId<>@EmployeeCustomFieldsId";
            if (eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@FieldName", FieldName),
                new System.ValueTuple<string, object>("@EmployeeCustomFieldsId", EmployeeCustomFieldsId) }) > 0)
            {
                return "Employee Custom Field is already exists.";
            }

            if (EmployeeCustomFieldsId == 0)
            {
                // For a new field, the master row is written first and the backing column is then
                // added to Employees.
                Qry = "Insert into EmployeeCustomFields(FieldName,FieldType,IsRequired,FixedSelectValues)values(@FieldName,@FieldType,@IsRequired,@FixedSelectValues)";
                eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@FieldName", FieldName),
                    new System.ValueTuple<string, object>("@FieldType", FieldType),
                    new System.ValueTuple<string, object>("@IsRequired", IsRequired),
                    new System.ValueTuple<string, object>("@FixedSelectValues", FixedSelectValues ?? "") });

                Qry = "alter table Employees Add Custom_" + FieldName + " varchar(50)";
                // Only the exact type "Date" gets a DateTime column; every other FieldType becomes
                // varchar(50).
                if (FieldType == "Date")
                {
                    Qry = "alter table Employees Add Custom_" + FieldName + " DateTime";
                }

                eTime_ExecuteNonQuery(Qry);
            }
            else
            {
                // The old name is read before the update overwrites it, because it is needed to
                // find the existing column.
                Qry = string.Format("Select FieldName from EmployeeCustomFields  where EmployeeCustomFieldsId={0}", EmployeeCustomFieldsId);
                string OldFiledName = eTime_ExecuteScalarStr(Qry);
                Qry = "Update EmployeeCustomFields set FieldName=@FieldName,FieldType=@FieldType,IsRequired=@IsRequired,FixedSelectValues=@FixedSelectValues where EmployeeCustomFieldsId=@EmployeeCustomFieldsId";
                eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@FieldName", FieldName),
                    new System.ValueTuple<string, object>("@FieldType", FieldType),
                    new System.ValueTuple<string, object>("@IsRequired", IsRequired),
                    new System.ValueTuple<string, object>("@FixedSelectValues", FixedSelectValues ?? ""),
                    new System.ValueTuple<string, object>("@EmployeeCustomFieldsId", EmployeeCustomFieldsId) });

                // sp_rename is a SQL Server procedure, and the rename runs only when the name
                // changed. The column's SQL type stays as it was created, even if FieldType
                // changed.
                Qry = "EXEC sp_rename 'Employees.Custom_" + OldFiledName + "', 'Custom_" + FieldName + "', 'COLUMN'";
                if (OldFiledName != FieldName)
                    eTime_ExecuteNonQuery(Qry);
            }

            // Logged as "Added" for edits too.
            objLoggingManagement.InserLog("Added EmployeeCustomFields -" + FieldName, "0", "0");

            return "EmployeeCustomFields Added Successfully.";
        }

        /// <summary>
        /// Removes a custom field's master row and drops its Custom_&lt;FieldName&gt; column from
        /// Employees, so all data held in that column is lost.
        /// </summary>
        public string DeleteEmployeeCustomFieldByEmployeeCustomFieldsId(string EmployeeCustomFieldsId)
        {
            // A non-numeric id is rejected before it is concatenated into the SELECT below.
            if (!CommonFunction.IsValidNumeric(EmployeeCustomFieldsId))
            {
                return "Invalid Employee Custom Field.";
            }
            string Qry;
            // The name must be read before the row is deleted, since afterwards there is no row to
            // look it up from.
            Qry = "Select FieldName from EmployeeCustomFields  where EmployeeCustomFieldsId=" + EmployeeCustomFieldsId;
            string FieldName = eTime_ExecuteScalarStr(Qry);

            Qry = "Delete from EmployeeCustomFields where EmployeeCustomFieldsId=@EmployeeCustomFieldsId";
            eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@EmployeeCustomFieldsId", EmployeeCustomFieldsId) });

            // The column is dropped after the master row is removed. Its name is rebuilt with the
            // same Custom_ prefix used when it was added.
            Qry = "alter table Employees drop column Custom_" + FieldName;
            eTime_ExecuteNonQuery(Qry);

            objLoggingManagement.InserLog("Delete EmployeeCustomFields -" + FieldName, "0", "0");

            return "Employee Custom Field Deleted Successfully.";
        }

        /// <summary>
        /// Saves a location with its coordinates, radius, e-mail, address and active flag. A
        /// locationId above 0 updates that row; otherwise a new row is inserted. LocationCode must
        /// be unique across locations, and the check excludes the row being edited, so an edit that
        /// keeps the same code passes.
        /// </summary>
        public string AddLocation(int locationId, string locationName, string locationCode, string locationLattitude, string locationLongitude, string radius, string email, string locationFullAddress, int isActive)
        {
            if (eTime_ExecuteScalarInt_Parameterize("SELECT COUNT(*) FROM Locations " +
                " WHERE LocationCode = @LocationCode " +
                "AND LocationId <> @LocationId", "",
                new System.ValueTuple<string, object>[] {
    new System.ValueTuple<string, object>("@LocationCode", locationCode),
new System.ValueTuple<string, object>("@LocationId", locationId) }) > 0)
            {
                // A duplicate code stops the save before anything is written.
                return "Location Code already exists.";
            }
            string Qry = locationId > 0
    ? "UPDATE Locations SET LocationName=@LocationName,LocationCode=@LocationCode,LocationLattitude=@LocationLattitude," +
        "LocationLongitude=@LocationLongitude,Radius=@Radius,eMail=@Email,LocationFullAddress=@LocationFullAddress,IsActive=@IsActive" +
        " WHERE LocationId=@LocationId"
    : "INSERT INTO Locations (LocationName,LocationCode,LocationLattitude,LocationLongitude,Radius,eMail,LocationFullAddress,IsActive) " +
        "VALUES (@LocationName,@LocationCode,@LocationLattitude,@LocationLongitude,@Radius,@Email,@LocationFullAddress,@IsActive)";

            // @LocationId is bound on both paths, but only the UPDATE uses it. Latitude, longitude
            // and radius are passed as the strings given.
            eTime_ExecuteNonQuery_Parameterize(Qry, "",
                new System.ValueTuple<string, object>[] { new System.ValueTuple<string, object>("@LocationId", locationId),
    new System.ValueTuple<string, object>("@LocationName", locationName),
    new System.ValueTuple<string, object>("@LocationCode", locationCode),
    new System.ValueTuple<string, object>("@LocationLattitude", locationLattitude),
    new System.ValueTuple<string, object>("@LocationLongitude", locationLongitude),
    new System.ValueTuple<string, object>("@Radius", radius),
    new System.ValueTuple<string, object>("@Email", email),
    new System.ValueTuple<string, object>("@LocationFullAddress", locationFullAddress),
    new System.ValueTuple<string, object>("@IsActive", isActive)
                });
            // The log text tells edits from new locations by the same id test that picked the
            // statement.
            if (locationId > 0)
            {
                objLoggingManagement.InserLog("Modified Location " + locationName, "0", "0");
            }
            else
            {
                objLoggingManagement.InserLog("Added New Location " + locationName, "0", "0");
            }
            return "Location Saved Successfully.";

        }
        /// <summary>
        /// Backfills IsActive to 1 where it is null; rows with 0 are left alone.
        /// </summary>
        public void UpdateNullLocationIsActive()
        {
            string Qry = "Update Locations set IsActive=1 where IsActive is null";
            eTime_ExecuteNonQuery(Qry);
        }
        /// <summary>
        /// Deletes a location by id after checking that it is not in use. Active employees
        /// (RecordStatus=1) are checked first, then devices, and the message names the first
        /// reference found. Employees with any other RecordStatus do not block the delete.
        /// </summary>
        public string DeleteLocationByLocationId(string LocationId)
        {
            string Qry;

            // The id is compared as text with Employees.Location, the same form of id string that
            // AddLocation writes on a rename.
            Qry = "Select Count(*) from Employees where Location=@LocationId and RecordStatus=1";
            if (eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@LocationId", LocationId ?? "") }) > 0)
            {
                return "Employee is already exists with that Location, you cannot delete it.";
            }

            Qry = "Select Count(*) from Devices where DeviceLocation=@LocationId";
            if (eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@LocationId", LocationId ?? "") }) > 0)
            {
                return "Devices is already exists with that Location, you cannot delete it.";
            }
            // Reached only when neither check found a reference.
            Qry = "Delete from Locations where LocationId=@LocationId";
            eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@LocationId", LocationId ?? "") });

            objLoggingManagement.InserLog("Delete Location -" + LocationId, "0", "0");

            return "Location Deleted Successfully.";
        }

        /// <summary>
        /// Runs the same in-use checks and delete as DeleteLocationByLocationId, after mapping
        /// "&amp;nbsp;" to empty. The delete matches the passed value against Locations.LocationId,
        /// so only a value equal to a row's id removes anything.
        /// </summary>
        public string DeleteLocation(string LocationsName)
        {
            if (LocationsName == "&nbsp;")
                LocationsName = "";
            string Qry;

            Qry = "Select Count(*) from Employees where Location=@LocationsName and RecordStatus=1";
            if (eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@LocationsName", LocationsName ?? "") }) > 0)
            {
                return "Employee is already exists with that Location, you cannot delete it.";
            }
            Qry = "Select Count(*) from Devices where DeviceLocation=@LocationsName";
            if (eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@LocationsName", LocationsName ?? "") }) > 0)
            {
                return "Devices is already exists with that Location, you cannot delete it.";
            }
            Qry = "Delete from Locations where LocationId=@LocationsName";
            eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@LocationsName", LocationsName ?? "") });

            objLoggingManagement.InserLog("Delete Location -" + LocationsName, "0", "0");

            return "Location Deleted Successfully.";
        }

        /// <summary>
        /// Turns a location id into its name. A non-numeric value is returned unchanged, so a value
        /// that already holds a name passes through as it is. A blank value yields "".
        /// </summary>
        public string GetLocationByLocationId(string LocationId)
        {
            if (!CommonFunction.IsValidNumeric(LocationId))
            {
                return LocationId;
            }

            // Reached only with a value that passed the numeric check, which is then concatenated
            // into the query.
            if (!string.IsNullOrWhiteSpace(LocationId))
            {
                string Qry;

                Qry = "select LocationName from locations where LocationId=" + LocationId;
                return eTime_ExecuteScalarStr(Qry);
            }
            else
            {
                return "";
            }

        }
        /// <summary>
        /// Returns the designation name for a numeric id, or "" for blank or non-numeric input.
        /// Unlike the location lookup, non-numeric text is not passed through.
        /// </summary>
        public string GetDesignationnByDesignationId(string DesignationId)
        {
            if (!string.IsNullOrWhiteSpace(DesignationId))
            {
                string Qry;

                if (!CommonFunction.IsValidNumeric(DesignationId))
                {
                    return "";
                }
                Qry = "select DesignationsName from Designations where DesignationId=" + DesignationId;
                return eTime_ExecuteScalarStr(Qry);
            }
            else
            {
                return "";
            }

        }
        /// <summary>
        /// Returns "longitude,latitude" for a location, with longitude first. For example, a stored
        /// longitude of 73.8 and latitude of 18.5 give "73.8,18.5". Blank or non-numeric ids give
        /// "".
        /// </summary>
        public string GetLatLngByLocationId(string LocationId)
        {
            if (!string.IsNullOrWhiteSpace(LocationId))
            {
                string Qry;

                if (!CommonFunction.IsValidNumeric(LocationId))
                {
                    return "";
                }
                Qry = "select CONCAT(LocationLongitude, ',', LocationLattitude) AS Coordinates from locations where LocationId=" + LocationId;
                return eTime_ExecuteScalarStr(Qry);
            }
            else
            {
                return "";
            }

        }
        /// <summary>
        /// Returns the grade's GradeCode column for a numeric id; blank or non-numeric input gives
        /// "".
        /// </summary>
        public string GetGradeByGradeId(string GradeId)
        {
            if (!string.IsNullOrWhiteSpace(GradeId))
            {
                string Qry;

                if (!CommonFunction.IsValidNumeric(GradeId))
                {
                    return "";
                }
                Qry = "select GradeCode from Grade where GradeId=" + GradeId;
                return eTime_ExecuteScalarStr(Qry);
            }
            else
            {
                return "";
            }

        }
        /// <summary>
        /// Returns the employment type name for a numeric id; blank or non-numeric input gives "".
        /// </summary>
        public string GetEmploymentTypeByEmploymentTypeId(string EmploymentTypeId)
        {
            if (!string.IsNullOrWhiteSpace(EmploymentTypeId))
            {
                string Qry;

                if (!CommonFunction.IsValidNumeric(EmploymentTypeId))
                {
                    return "";
                }
                Qry = "select EmploymentTypeName from EmploymentType where EmploymentTypeId=" + EmploymentTypeId;
                return eTime_ExecuteScalarStr(Qry);
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Maps a designation name to its id as a string. A blank name, or a result of 0 or less,
        /// gives "", which AddDesignation and DeleteDesignation use as the not-found signal.
        /// </summary>
        public string GetDesignationnIdByDesignationName(string DesignationsName)
        {
            if (!string.IsNullOrWhiteSpace(DesignationsName))
            {
                string Qry;

                Qry = "select DesignationId from Designations where DesignationsName=@DesignationsName";
                int designationId = eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@DesignationsName", DesignationsName) });
                return designationId > 0 ? designationId.ToString() : "";
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Despite the method name, maps an employment type name to its id string. Blank input, or
        /// a result of 0 or less, gives "".
        /// </summary>
        public string GetEmploymentTypeNameByEmploymentTypeId(string EmploymentTypeName)
        {
            if (!string.IsNullOrWhiteSpace(EmploymentTypeName))
            {
                string Qry;

                Qry = "select EmploymentTypeId from EmploymentType where EmploymentTypeName=@EmploymentTypeName";
                int employmentTypeId = eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@EmploymentTypeName", EmploymentTypeName) });
                return employmentTypeId > 0 ? employmentTypeId.ToString() : "";
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Returns the OdApprovalWorkFlowId column of the location with this name, as text; a null
        /// name is looked up as "".
        /// </summary>
        public string GetOdApprovalWorkFlowId(string LocationsName)
        {
            string Qry;
            Qry = "Select OdApprovalWorkFlowId from Locations where LocationName=@LocationName";
            return eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@LocationName", LocationsName ?? "") }).ToString();
        }

        /// <summary>
        /// Returns the AttRegAppWorkFlowId column of the location with this name, as text; a null
        /// name is looked up as "".
        /// </summary>
        public string GetAttRegularizeApprovalWorkFlowId(string LocationsName)
        {
            string Qry;
            Qry = "Select AttRegAppWorkFlowId from Locations where LocationName=@LocationName";
            return eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@LocationName", LocationsName ?? "") }).ToString();
        }

        /// <summary>
        /// Returns all columns for active (RecordStatus=1), working employees whose ids appear in
        /// EmployeeIds. EmployeeIds is a comma-separated list pasted inside IN ( ), so "3,8"
        /// becomes EmployeeId in (3,8).
        /// </summary>
        public DataTable GetEmployeeDetailsByEmpIds(string EmployeeIds)
        {
            DataTable DT = new DataTable();
            string Qry;

            Qry = "Select * from Employees where EmployeeId in (" + EmployeeIds + ") and RecordStatus=1 and Status='Working'";
            eTime_FillDataTable(Qry, "", DT);

            return DT;
        }

        /// <summary>
        /// FilterExpression is a bare WHERE condition joined with "and", so it must not start with
        /// "where" or "and". A blank filter returns the id, code and name of every active working
        /// employee.
        /// </summary>
        public DataTable GetEmployeeDetailsByFilterExpression(string FilterExpression)
        {
            DataTable DT = new DataTable();
            string Qry;

            Qry = "Select EmployeeId,EmployeeCode,EmployeeName from Employees where   RecordStatus=1 and Status='Working'";
            if (!string.IsNullOrWhiteSpace(FilterExpression))
            {
                Qry = "Select EmployeeId,EmployeeCode,EmployeeName from Employees where   RecordStatus=1 and Status='Working' and " + FilterExpression;
            }
            eTime_FillDataTable(Qry, "", DT);

            return DT;
        }

        /// <summary>
        /// Returns the same columns as the filter version. A blank list returns all active working
        /// employees rather than none.
        /// </summary>
        public DataTable GetEmployeeDetailsByEmployeeIds(string EmployeeIds)
        {
            DataTable DT = new DataTable();
            string Qry;

            Qry = "Select EmployeeId,EmployeeCode,EmployeeName from Employees where   RecordStatus=1 and Status='Working'";
            if (!string.IsNullOrWhiteSpace(EmployeeIds))
            {
                Qry = "Select EmployeeId,EmployeeCode,EmployeeName from Employees where   RecordStatus=1 and Status='Working' and EmployeeId in (" + EmployeeIds + ")";
            }

            eTime_FillDataTable(Qry, "", DT);

            return DT;
        }
        /// <summary>
        /// Uses the caller's condition as the whole WHERE clause, with no RecordStatus or Status
        /// filter added. The EmployeeId column is flattened into one comma-separated string through
        /// CommonFunction. The condition must be non-empty, since "where " is always written.
        /// </summary>
        public string GetEmployeeEmployeeIdsByFilterExpression(string FilterExpression, string AccountName = "")
        {
            string Qry;

            Qry = "select EmployeeId from Employees where " + FilterExpression;
            return CommonFunction.GetCommaSepratedValues(eTime_ReturnDataTable(Qry), true);
        }
        /// <summary>
        /// Builds a display string with one "Name(Code);" entry per active working employee, so two
        /// rows give "A(E01);B(E02);" with a trailing semicolon. A blank id list returns "" without
        /// querying.
        /// </summary>
        public string GetEmployeeCodeNameDetailsByEmpIds(string EmployeeIds)
        {
            string Details = "";
            if (!string.IsNullOrWhiteSpace(EmployeeIds))
            {
                DataTable DT = new DataTable();
                string Qry;

                Qry = "Select * from Employees where EmployeeId in (" + EmployeeIds + ") and RecordStatus=1 and Status='Working'";
                eTime_FillDataTable(Qry, "", DT);

                foreach (DataRow DR in DT.Rows)
                {
                    Details = Details + DR["EmployeeName"]?.ToString() + "(" + DR["EmployeeCode"]?.ToString() + ");";
                }
            }
            return Details;
        }

        /// <summary>
        /// Returns the LeaveApprovalWorkFlowId of the location with this name as text. The "0"
        /// start value is always replaced by the query result.
        /// </summary>
        public string GetLeaveApprovalWorkFlowId(string LocationsName)
        {
            string Qry;
            string result = "0";
            Qry = "Select LeaveApprovalWorkFlowId from Locations where LocationName=@LocationName";
            result = eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                new System.ValueTuple<string, object>("@LocationName", LocationsName ?? "") }).ToString();
            return result;
        }

        /// <summary>
        /// Returns the id, department and device code of active employees on 'Single Shift in a
        /// Day', after the employment-type condition has been added to the filter.
        /// </summary>
        public List<ReportEmployee> GetEmployeeIdsDepartmentIds_List(string filterExpression)
        {
            // Must run first, because it may turn an empty filter into a non-empty one and it
            // carries any order-by through.
            filterExpression = GetFilterExptressionCalculateAttendanceAsPerEmploymentType(filterExpression);
            List<ReportEmployee> employeeIds = new List<ReportEmployee>();
            string Qry = string.Empty;
            if (filterExpression != "")
            {
                // The query reads Employees alone, so "Departments." prefixes in the filter are
                // removed before it is appended.
                Qry = "select EmployeeId,DepartmentId,EmployeeCodeInDevice from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression.Replace("Departments.", "");
            }
            else
            {
                Qry = "select EmployeeId,DepartmentId,EmployeeCodeInDevice from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day'";
            }
            DataTable data = eTime_ReturnDataTable(Qry);

            foreach (DataRow row in data.Rows)
            {
                ReportEmployee employeeTeam = new ReportEmployee
                {
                    EmployeeId = row["EmployeeId"].ToString(),
                    DepartmentId = row["DepartmentId"].ToString(),
                    EmployeeCodeInDevice = row["EmployeeCodeInDevice"].ToString()
                };
                employeeIds.Add(employeeTeam);
            }
            // The rows have already been copied into ReportEmployee objects, so the table is
            // released before returning.
            data.Dispose();
            return employeeIds;
        }

        /// <summary>
        /// When the MasterSettings flag IsCalcAttByEmployementType is on, adds a condition that
        /// keeps only employees whose employment type has IsCalculateAttendance = 1. Otherwise the
        /// filter is returned unchanged.
        /// </summary>
        public string GetFilterExptressionCalculateAttendanceAsPerEmploymentType(string filterExpression, string AccountName = "")
        {
            string ExpressionWithEmployementType = "";

            SettingsDAL objSetting = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (objSetting.GetSettingsScalerTryCatchBool(eTimeMate_Enums.SetttingPageGroup.MasterSettings.ToString(), "IsCalcAttByEmployementType", AccountName))
            {
                string orderby = "";
              
                //Start to handle the order by manually
                if (filterExpression.ToLower().Contains("order by"))
                {
                    // The last "order by" (in any case) and everything after it is cut off and
                    // kept, so the new condition can be joined before it and the clause re-added
                    // at the end. Example: "Team=3 ORDER BY EmployeeCode" leaves "Team=3 " with
                    // orderby "ORDER BY EmployeeCode".
                    orderby = filterExpression.Substring(filterExpression.ToLower().LastIndexOf("order by"));
                    filterExpression = filterExpression.Remove(filterExpression.ToLower().LastIndexOf("order by"));
                }
                //End to handle the order by manually
                string Qry1 = "SELECT STRING_AGG(concat('''',EmploymentTypeId,''''), ',') as EmploymentTypeIds  FROM EmploymentType where IsCalculateAttendance = 1";

                // STRING_AGG wraps each id in single quotes and joins them with commas. For
                // example, ids 1 and 3 give "'1','3'", which yields EmployementType in ('1','3').
                string result1 = eTime_ExecuteScalarStr(Qry1, AccountName);

                ExpressionWithEmployementType = "EmployementType in (" + result1 + ")";

                // An empty filter becomes just the employment-type condition, so no leading "and"
                // is produced.
                if (!string.IsNullOrWhiteSpace(filterExpression))
                {
                    filterExpression = filterExpression + " and " + ExpressionWithEmployementType;
                }
                else
                {
                    filterExpression = ExpressionWithEmployementType;
                }

                //Added orderby
                if (!string.IsNullOrWhiteSpace(orderby))
                {
                    // A space is added so the clause does not run into the condition's closing
                    // parenthesis.
                    filterExpression = filterExpression + " " + orderby;
                }
            }
            return filterExpression;
        }

        /// <summary>
        /// Narrows a caller's filter to what the session user may see, and always appends
        /// Employees.RecordStatus=1. For non-admin web users with company ids, non-managers are
        /// limited by company, then by department and location lists, while managers are limited to
        /// the employees they report on. Admins, non-web use, and users without company ids get
        /// only the status conditions. A lowercase trailing "order by " is detached first and put
        /// back at the very end.
        /// </summary>
        public string GetSystemUserfilterExpression(string FilterExpression,bool IsShowWorkingEmployeesOnly=false)
        {
            string orderby = "";

            // Matching here is case-sensitive, so an uppercase ORDER BY stays in FilterExpression.
            // The lowercased " order by" searches below then insert the new conditions ahead of
            // it.
            if (FilterExpression.Contains("order by "))
            {


                orderby = FilterExpression.Substring(FilterExpression.LastIndexOf("order by "));

                FilterExpression = FilterExpression.Remove(FilterExpression.LastIndexOf("order by "));

            }
            string combinedFilterExpression = "";
            // Every scope rule needs a web user; admins and users with no company list skip them
            // all.
            if (IsWebApplication && !Convert.ToBoolean(objSessionSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds))
            {
                if (!Convert.ToBoolean(objSessionSystemUser.IsManager))
                {
                    combinedFilterExpression = "Employees.CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    // Conditions go in front of any remaining order-by, so it stays the final
                    // clause.
                    if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                    {
                        int orderbypos = FilterExpression.ToLower().IndexOf(" order by");
                        FilterExpression = FilterExpression.Insert(orderbypos, " and " + combinedFilterExpression);
                        // Triggered when the filter began with the order-by clause. Replace
                        // removes every " and " occurrence from the text.
                        if (FilterExpression.StartsWith(" and "))
                        {
                            FilterExpression = FilterExpression.Replace(" and ", "");
                        }
                    }
                    else if (FilterExpression != "")
                    {
                        FilterExpression = FilterExpression + " and " + combinedFilterExpression;
                    }
                    else
                    {
                        FilterExpression = combinedFilterExpression;
                    }

                    // Department ids are added after the company condition, so FilterExpression is
                    // already non-empty here.
                    if (!string.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
                    {
                        string deptCondition = "Employees.DepartmentId in (" + objSessionSystemUser.DepartmentIds + ")";
                        if (FilterExpression.ToLower().IndexOf(" order by") >= 0 && !string.IsNullOrWhiteSpace(deptCondition))
                        {
                            int orderbypos = FilterExpression.ToLower().IndexOf(" order by");
                            FilterExpression = FilterExpression.Insert(orderbypos, " and " + deptCondition);

                        }
                        else if (FilterExpression != "" && !string.IsNullOrWhiteSpace(deptCondition))
                        {
                            FilterExpression = FilterExpression + " and " + deptCondition;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds) && !Convert.ToBoolean(objSessionSystemUser.IsManager))
                    {
                        // The session's LocationIds are a comma-separated id list compared with
                        // Employees.Location.
                        string locationCondition = objSessionSystemUser.LocationIds;
                        if (!string.IsNullOrWhiteSpace(locationCondition))
                        {
                            locationCondition = "Employees.Location in (" + locationCondition + ")";
                        }
                        if (FilterExpression.ToLower().IndexOf(" order by") >= 0 && !string.IsNullOrWhiteSpace(locationCondition))
                        {
                            int orderbypos = FilterExpression.ToLower().IndexOf(" order by");
                            FilterExpression = FilterExpression.Insert(orderbypos, " and " + locationCondition);
                        }
                        else if (FilterExpression != "" && !string.IsNullOrWhiteSpace(locationCondition))
                        {
                            FilterExpression = FilterExpression + " and " + locationCondition;
                        }
                    }

                }


                // Managers are limited to the EmployeeIds listed under their UserId in
                // EmployeeReportingManagers. If none are listed, the ids come from the grid
                // records call for "Employee" instead.
                if (Convert.ToBoolean(objSessionSystemUser.IsManager))
                {
                    DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
                    string qry = "select EmployeeId from EmployeeReportingManagers  where userid=" + objSessionSystemUser.UserId.ToString();
                    DataTable dtEmpId = new DataTable();
                    dtEmpId = objDataGridDAL.getDataGridRecordsWithSQL(qry);
                    if (dtEmpId.Rows.Count == 0)
                    {
                        dtEmpId = objDataGridDAL.getDataGridRecordsWithMaxRecords("Employee", "", 0);
                    }
                    StringBuilder combinedEmployeeIds = new StringBuilder();
                    StringBuilder combinedEmployeeCodes = new StringBuilder();
                    foreach (DataRow row in dtEmpId.Rows)
                    {
                        
                        combinedEmployeeIds.Append(row["EmployeeId"].ToString() + ",");

                       
                    }
                    // A trailing 0 closes the list after the last comma and keeps IN ( ) valid
                    // when no rows came back. For example, ids 12 and 15 give "12,15,0".
                    combinedEmployeeIds.Append("0");

                    // Joined with "and" to whatever the earlier steps produced; an empty filter
                    // becomes just the id list.
                    if (!string.IsNullOrWhiteSpace(FilterExpression))
                    {
                        FilterExpression = FilterExpression + " and EmployeeId in (" + combinedEmployeeIds.ToString() + ")";
                    }
                    else
                    {
                        FilterExpression = " EmployeeId in (" + combinedEmployeeIds.ToString() + ") ";
                    }

                }
            }
            // Optional extra condition that limits results to Status='Working'.
            if (IsShowWorkingEmployeesOnly)
            {
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                {
                    FilterExpression += " and Status='Working'";
                }
                else
                {
                    FilterExpression = " Status='Working'";
                }

            }
            // RecordStatus=1 is added on every path, so the result is never empty.
            if (!string.IsNullOrWhiteSpace(FilterExpression))
            {
                FilterExpression += " and Employees.RecordStatus=1";
            }
            else
            {
                FilterExpression = " Employees.RecordStatus=1";
            }




                // The order-by detached at the start is restored after every added condition.
                return FilterExpression + orderby;

        }

        /// <summary>
        /// Returns the company short names, location names and department names that scope a
        /// non-admin, non-manager web user, in that tuple order (Item1 companies, Item2 locations,
        /// Item3 departments). Each item is "" when the user is unscoped or has no ids of that
        /// kind.
        /// </summary>
        public Tuple<string, string, string> GetAvailableClassifiedMaster()
        {
            string companiesList = "";
            string locationList = "";
            string deptList = "";
            string combinedFilterExpression = "";
           
            if (IsWebApplication && !Convert.ToBoolean(objSessionSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds) && !Convert.ToBoolean(objSessionSystemUser.IsManager))
                {
                    // Unlike GetSystemUserfilterExpression, these conditions have no Employees.
                    // prefix, because each one runs against its own master table.
                    combinedFilterExpression = "CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
                    CompanyDAL objCompanyDAL = new CompanyDAL(_tenantDbContext, objSessionSystemUser);
                    companiesList = objCompanyDAL.getCommaSepratedCompanySNameByFilterExpression(combinedFilterExpression);
                    if (!string.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
                    {
                        string deptCondition = "DepartmentId in (" + objSessionSystemUser.DepartmentIds + ")";

                        DepartmentManagement objDepartmentManagement = new DepartmentManagement(_tenantDbContext, objSessionSystemUser);
                        deptList = objDepartmentManagement.getCommaSepratedDepartmentSNameByFilterExpression(deptCondition);


                    }
                    if (!string.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds) && !Convert.ToBoolean(objSessionSystemUser.IsManager))
                    {
                        // The session's LocationIds are wrapped into a LocationId IN condition for
                        // the Locations table.
                        string locaIds = objSessionSystemUser.LocationIds;
                        if (!string.IsNullOrWhiteSpace(locaIds))
                        {
                            locaIds = "LocationId in (" + locaIds + ")";
                        }

                        locationList = getCommaSepratedLocationNameByFilterExpression(locaIds);

                    }
            }

            return Tuple.Create(companiesList,locationList,deptList);


        }
        /// <summary>
        /// Returns the location names matching a WHERE condition as one comma-separated string. The
        /// condition is required, because "where " is always written.
        /// </summary>
        public string getCommaSepratedLocationNameByFilterExpression(string FilterExpression)
        {
            string Qry;

            Qry = "select LocationName from Locations where " + FilterExpression;
            return CommonFunction.ConvertColumnsToCommaSeprateString(eTime_ReturnDataTable(Qry));
        }


        /// <summary>
        /// Collects the Team value of every employee matching the filter into a comma list for use
        /// in IN ( ). Rows are not de-duplicated, null teams become "0", and a final 0 is appended,
        /// so teams 4, null and 4 give "4,0,4,0".
        /// </summary>
        public string GetDistinctTeamId(string filterExpression)
        {
            string Qry = "select Team from Employees where  " + filterExpression;

            DataTable dt = new DataTable();
            eTime_FillDataTable(Qry, "", dt);
            string teamids = "";
            foreach (DataRow row in dt.Rows)
            {
                string teamid = row["Team"] == DBNull.Value ? "0" : row["Team"].ToString();
                teamids += teamid + ",";
            }
            teamids += "0";
            return teamids;
        }


        /// <summary>
        /// Returns the Email column for a numeric employee id, or "" for a non-numeric one.
        /// AccountName is passed through to the scalar helper.
        /// </summary>
        public string GetEmployeeeMailByEmployeeId(string EmployeeId, string AccountName = "")
        {
            Staff obj = new Staff();

            string Qry = string.Empty;
            if (!CommonFunction.IsValidNumeric(EmployeeId))
            {
                return "";
            }
            Qry = "select Email from Employees where EmployeeId=" + EmployeeId;
            return eTime_ExecuteScalarStr(Qry, AccountName);
        }
        /// <summary>
        /// Inserts an EmployeeDocuments row built from the hashtable by generateInsertCommand, logs
        /// it, and returns the new row's id. The hashtable must hold EmployeeId and UploadedDate; a
        /// missing key gives null, and ToString then throws.
        /// </summary>
        public string AddEditDocument(Hashtable objHashtable)
        {
            string Qry;
            Qry = generateInsertCommand("EmployeeDocuments", objHashtable);
            eTime_ExecuteNonQuery(Qry);

            objLoggingManagement.InserLog("Added Employee Documents for -" + objHashtable["EmployeeId"].ToString(), objHashtable["EmployeeId"].ToString(), "0");

            // The id is found by matching UploadedDate in a #...# date literal, so the upload time
            // is what links the insert to this lookup. Any other row with the same UploadedDate
            // would match too.
            Qry = "select EmployeeDocumentId from EmployeeDocuments where UploadedDate=#" + objHashtable["UploadedDate"].ToString() + "#;";
            return eTime_ExecuteScalar(Qry).ToString();
        }
        /// <summary>
        /// Strips leading and trailing spaces from the panno of every employee.
        /// </summary>
        public void RemoveSpaceFromPanNo()
        {
            string Qry = "update employees set panno=ltrim(rtrim(panno))";
            eTime_ExecuteNonQuery(Qry);
        }

        /// <summary>
        /// Sets the login name and encrypted password for the active employee with EmployeeCode,
        /// returning "" on success or a message naming the code otherwise. When
        /// IsValidateEmpcodeByLocation is set, Location is a location code that is turned into an
        /// id, and the employee must also be at that location.
        /// </summary>
        public string UpdateEmployeeLoginDetails(string EmployeeCode, string LoginName, string LoginPassword, string Location, bool IsValidateEmpcodeByLocation)
        {

            string Qry = "";
            int EmployeeId = 0;
            System.ValueTuple<string, object>[] QryParams;
            if (IsValidateEmpcodeByLocation)
            {
                Qry = "Select LocationId from Locations where LocationCode=@LocationCode";
                int LocationId = eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@LocationCode", Location ?? "") });

                // Employees.Location is compared with the location id as text.
                Qry = "Select EmployeeId from employees where EmployeeCode=@EmployeeCode and Location=@Location and recordstatus=1";
                QryParams = new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@EmployeeCode", EmployeeCode.Trim()),
                    new System.ValueTuple<string, object>("@Location", LocationId.ToString()) };
            }
            else
            {
                Qry = "Select EmployeeId from employees where EmployeeCode=@EmployeeCode and recordstatus=1";
                QryParams = new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@EmployeeCode", EmployeeCode.Trim()) };

            }
            // Both branches leave their query and parameters in Qry and QryParams for this single
            // call.
            EmployeeId = eTime_ExecuteScalarInt_Parameterize(Qry, "", QryParams);

            // A found employee with a blank password also falls through to the "is not exists"
            // message.
            if (EmployeeId > 0 && !string.IsNullOrWhiteSpace(LoginPassword))
            {
                // Login names must be unique among active employees other than this one.
                Qry = "Select COUNT(*) from Employees where Loginname=@LoginName and EmployeeId <>" + EmployeeId.ToString() + "   and recordstatus=1";
                if (eTime_ExecuteScalarInt_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                    new System.ValueTuple<string, object>("@LoginName", LoginName ?? "") }) == 0)
                {
                    // The trimmed password is encrypted by CommonFunction.Encrypt before it is
                    // stored.
                    LoginPassword = CommonFunction.Encrypt(LoginPassword.Trim());

                    Qry = "Update Employees set LoginName=@LoginName, LoginPassword=@LoginPassword where EmployeeId=" + EmployeeId.ToString();
                    eTime_ExecuteNonQuery_Parameterize(Qry, "", new System.ValueTuple<string, object>[] {
                        new System.ValueTuple<string, object>("@LoginName", LoginName.Trim()),
                        new System.ValueTuple<string, object>("@LoginPassword", LoginPassword.Trim()) });
                }
                else
                {
                    return "EmployeeCode - " + EmployeeCode + " (Loginname already exists for another employee)";
                }
                return "";
            }
            else
            {
                return "EmployeeCode - " + EmployeeCode + " is not exists";
            }

        }

        public void FlushSharedingValues()
        {
        }
        /// <summary>
        /// Sets the year on leave history rows where it is null, for the current and the previous attendance year.
        /// </summary>
        public void UpdateYearNullValue()
        {
            // Any exception, such as an AttendanceYearStartOn value that cannot be converted, is
            // swallowed, and the updates not yet run are skipped.
            try
            {
                SettingsDAL objSettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                var AttendanceYearStartOn = Convert.ToDateTime(objSettings.GetSettingsScaler(eTimeMate_Enums.SetttingPageGroup.MasterSettings.ToString(), "AttendanceYearStartOn"));
                //Current year and next year
                string Year, StartDate, EndDate;
                string Qry;

                Year = DateTime.Now.Year.ToString();
                // Each window starts on the first day of the configured start month and ends one
                // year later. With a start month of 4 in year Y, the window runs from Y-4-01 to
                // (Y+1)-04-01, and BETWEEN includes both ends.
                StartDate = Year + "-" + AttendanceYearStartOn.Month + "-01";
                DateTime EnDateTime = Convert.ToDateTime(StartDate);

                EnDateTime = EnDateTime.AddYears(1);
                EndDate = EnDateTime.ToString("yyyy-MM-dd");
                // All three history tables get the same window, written as #...# date literals.
                Qry = "update EmployeeLeaveCreditHistory  set LeaveAllotYear=" + Year + " where LeaveAllotYear is null and CreditedCycle between #" + StartDate + "# and #" + EndDate + "#";
                eTime_ExecuteNonQuery(Qry);
                Qry = "update EmpAutoLeaveAllotHistory  set LeaveAutoAllotYear=" + Year + " where LeaveAutoAllotYear is null and AutoAllotedOn between #" + StartDate + "# and #" + EndDate + "#";
                eTime_ExecuteNonQuery(Qry);
                Qry = "update EmployeeLeaveManualEntry  set LeaveManualYear=" + Year + " where LeaveManualYear is null and CreditedCycle between #" + StartDate + "# and #" + EndDate + "#";
                eTime_ExecuteNonQuery(Qry);

                //Last year and current year
                Year = (DateTime.Now.Year - 1).ToString();
                // The current-year pass runs first, so a row dated exactly on the shared boundary
                // already has its year set. The previous-year pass touches only null years, so it
                // leaves that row alone.
                StartDate = Year + "-" + AttendanceYearStartOn.Month + "-01";
                EnDateTime = Convert.ToDateTime(StartDate);

                EnDateTime = EnDateTime.AddYears(1);
                EndDate = EnDateTime.ToString("yyyy-MM-dd");
                Qry = "update EmployeeLeaveCreditHistory  set LeaveAllotYear=" + Year + " where LeaveAllotYear is null and CreditedCycle between #" + StartDate + "# and #" + EndDate + "#";
                eTime_ExecuteNonQuery(Qry);
                Qry = "update EmpAutoLeaveAllotHistory  set LeaveAutoAllotYear=" + Year + " where LeaveAutoAllotYear is null and AutoAllotedOn between #" + StartDate + "# and #" + EndDate + "#";
                eTime_ExecuteNonQuery(Qry);
                Qry = "update EmployeeLeaveManualEntry  set LeaveManualYear=" + Year + " where LeaveManualYear is null and CreditedCycle between #" + StartDate + "# and #" + EndDate + "#";
                eTime_ExecuteNonQuery(Qry);
            }
            catch (Exception)
            {

            }


        }
        //Set classified values where NULL
        public void UpdateClassifiedNullValues()
        {
            // Companies without a zone are given ZoneId 1.
            string Qry = "update Companies  set ZoneId=1 where ZoneId is null";
            eTime_ExecuteNonQuery(Qry);
            Qry = "select  DesignationId from designations where designationcode='None'";
            // Finds the designation whose code is 'None'. Employees still holding the text 'None'
            // are switched to that id only when such a designation exists.
            int DesignationId = eTime_ExecuteScalarInt(Qry);
            if(DesignationId>0)
            {
                Qry = "Update Employees set designation='" + DesignationId.ToString() + "' where designation='None'";
                eTime_ExecuteNonQuery(Qry);
            }
        }

    }
}
