/*
 * Reads, looks up and soft-deletes attendance categories for a tenant. GetCategoryDetails fills
 * AttSettings in two passes. A reflection pass copies every int, double or string property whose
 * name matches a non-null column. A fixed list of columns named differently in the table is then
 * mapped through GetCategoryInt and GetCategoryString, which fall back to 0 or "" when a column is
 * missing or null. DeleteCategory runs two count checks before its update and logs only when the
 * update runs.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Reflection;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// The categories (attendance policies, table Categories) that employees are assigned to.
    /// </summary>
    public class CategoryDAL : DatabaseGlobal
    {
        /// <summary>
        /// Built in the constructor with the same tenant and user; DeleteCategory uses it to log.
        /// </summary>
        LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        /// <summary>
        /// Both arguments default to null, so the class can be built with no tenant or user; the
        /// same values are handed to the base class and to LoggingDAL.
        /// </summary>
        public CategoryDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>
        /// Reads the category row into AttSettings. Columns named as the properties are copied as
        /// they are; the weekly-off and overtime columns, named otherwise in the table, are
        /// mapped by hand. A category that does not exist gives an AttSettings with its defaults.
        /// </summary>
        public AttSettings GetCategoryDetails(int CategoryId, string AccountName = "")
        {
            AttSettings objAttSettings = new AttSettings();
            DataTable dt = eTime_ExecuteDataTable_Parameterize("select * from Categories where CategoryId=@CategoryId", AccountName, ("@CategoryId", CategoryId));
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // This pass skips properties of any type other than int, double and string,
                // including nullable ints. Such properties keep their defaults unless the hand
                // mapping below sets them.
                foreach (PropertyInfo objProperty in typeof(AttSettings).GetProperties())
                {
                    // A null column leaves the property at its default instead of going through a
                    // conversion that would fail.
                    if (!dt.Columns.Contains(objProperty.Name) || dr[objProperty.Name] == DBNull.Value)
                        continue;
                    object Value = dr[objProperty.Name];
                    if (objProperty.PropertyType == typeof(int))
                        objProperty.SetValue(objAttSettings, Convert.ToInt32(Value));
                    else if (objProperty.PropertyType == typeof(double))
                        objProperty.SetValue(objAttSettings, Convert.ToDouble(Value));
                    else if (objProperty.PropertyType == typeof(string))
                        objProperty.SetValue(objAttSettings, Value.ToString());
                }

                // These assignments run after the reflection pass, so they overwrite any value
                // that pass set for the same property. A missing or null column gives 0 or ""; for
                // example, a table with no IsWeeklyOff2 column leaves IsWO2 at 0.
                objAttSettings.IsWO1 = GetCategoryInt(dr, "IsWeeklyOff1");
                objAttSettings.WO1Day = GetCategoryString(dr, "WeeklyOff1Day");
                objAttSettings.IsWO2 = GetCategoryInt(dr, "IsWeeklyOff2");
                objAttSettings.WO2Day = GetCategoryString(dr, "WeeklyOff2Day");
                objAttSettings.WO2Days = GetCategoryString(dr, "WeeklyOff2Days");
                objAttSettings.Is_ComplainceFreeWO1 = GetCategoryInt(dr, "IsWeeklyOff1_ComplainceFree");
                objAttSettings.WO_ComplainceFree1Day = GetCategoryString(dr, "WeeklyOff1Day_ComplainceFree");
                objAttSettings.Is_ComplainceFreeWO2 = GetCategoryInt(dr, "IsWeeklyOff2_ComplainceFree");
                objAttSettings.WO_ComplainceFree2Day = GetCategoryString(dr, "WeeklyOff2Day_ComplainceFree");
                objAttSettings.WO_ComplainceFree2Days = GetCategoryString(dr, "WeeklyOff2Days_ComplainceFree");
                objAttSettings.OverTimeFormula = GetCategoryString(dr, "OTFormula");
                objAttSettings.MinOverTime = GetCategoryString(dr, "MinOT");
                objAttSettings.IsMaximumOverTime = GetCategoryInt(dr, "IsMaxOT");
                objAttSettings.MaximumOvertime = GetCategoryString(dr, "MaxOT");
                objAttSettings.IsCalculateDayFirstLastPunch = GetCategoryInt(dr, "IsConsiderFirstAndLastPunch");
                objAttSettings.ApplicableGraceLateBy = GetCategoryString(dr, "GraceTimeForLateComing");
                objAttSettings.ApplicableGraceEarlyBy = GetCategoryString(dr, "GraceTimeForEarlyGoing");
                objAttSettings.IsDiscardLastInPunch = GetCategoryInt(dr, "IsNeglectLastInPunch");
                objAttSettings.IsEarlyComingPunchApplicable = GetCategoryInt(dr, "IsConsiderEarlyComingPunch");
                objAttSettings.IsLateGoingPunchApplicable = GetCategoryInt(dr, "IsConsiderLateGoingPunch");
            }
            dt.Dispose();
            return objAttSettings;
        }

        /// <summary>
        /// Checks that the column exists before reading it, so a table that lacks the column still
        /// loads instead of throwing.
        /// </summary>
        private static int GetCategoryInt(DataRow dr, string ColumnName)
        {
            return (!dr.Table.Columns.Contains(ColumnName) || dr[ColumnName] == DBNull.Value) ? 0 : Convert.ToInt32(dr[ColumnName]);
        }

        private static string GetCategoryString(DataRow dr, string ColumnName)
        {
            return (!dr.Table.Columns.Contains(ColumnName) || dr[ColumnName] == DBNull.Value) ? "" : dr[ColumnName].ToString();
        }

        /// <summary>
        /// The OD types the category allows, as stored: "All" or a comma separated list; "" when
        /// none is set.
        /// </summary>
        public string GetCategoryApplicableOdTypesListByCategoryId(string CategoryId)
        {
            // CategoryId is converted to int before the query, so non-numeric text throws a
            // FormatException before the database is reached.
            return eTime_ExecuteScalarString_Parameterize("select ApplicableODType from Categories where CategoryId=@CategoryId", "", ("@CategoryId", Convert.ToInt32(CategoryId)));
        }

        /// <summary>
        /// The id of the active category with this short name, 0 when there is none.
        /// </summary>
        public int GetCategoryIdByCategorySName(string CategorySName)
        {
            // A blank or null name returns 0 without a query; other names are trimmed, and only
            // categories with RecordStatus 1 match.
            if (string.IsNullOrWhiteSpace(CategorySName))
                return 0;
            return eTime_ExecuteScalarInt_Parameterize("select CategoryId from Categories where RecordStatus=1 and CategorySName=@CategorySName", "", ("@CategorySName", CategorySName.Trim()));
        }

        /// <summary>
        /// Marks the category deleted (RecordStatus 0, name prefixed Del_) unless it is the
        /// default category or active employees are still assigned to it.
        /// </summary>
        public string DeleteCategory(int CategoryId)
        {
            // The default-category check runs first, so a default category that still has
            // employees gets the default-category message.
            if (eTime_ExecuteScalarInt_Parameterize("select count(*) from Categories where IsDefaultCategory=1 and CategoryId=@CategoryId", "", ("@CategoryId", CategoryId)) > 0)
            {
                return "Default Category cannot be deleted.";
            }
            // Only active employees (RecordStatus 1) block the delete; inactive employees still
            // pointing at the category do not.
            if (eTime_ExecuteScalarInt_Parameterize("select count(*) from Employees where CategoryId=@CategoryId and RecordStatus=1", "", ("@CategoryId", CategoryId)) > 0)
            {
                return "Employee exists in this category, You can not delete";
            }
            // The row is kept. The Del_ prefix changes its short name so it no longer equals the
            // original, and RecordStatus 0 keeps it out of GetCategoryIdByCategorySName.
            eTime_ExecuteNonQuery_Parameterize("update Categories set CategorySName='Del_'+CategorySName, RecordStatus=0 where CategoryId=@CategoryId", "", ("@CategoryId", CategoryId));
            // The log records the category id, not its name.
            objLoggingManagement.InserLog(" Category Deleted -" + CategoryId.ToString(), "0", "0", "");
            return "Category Deleted Successfully.";
        }
    }
}
