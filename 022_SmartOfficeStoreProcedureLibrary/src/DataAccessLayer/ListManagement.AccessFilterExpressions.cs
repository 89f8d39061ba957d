/*
 * Builds SQL condition fragments that limit employees, companies, departments and locations to
 * those the session user may see. Admins are never restricted by id lists. Non-admins are
 * restricted by the comma-separated id lists on the user. An optional ORDER BY clause is appended
 * at the end, so a fragment built with it must come last in the statement.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using static SmartOfficeStoreProcedureLibrary.Models.FilterModel;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class ListManagement : DatabaseGlobal
    {

        /// <summary>
        /// By default only active, working employees are kept; passing false keeps non-working ones
        /// too.
        /// </summary>
        public string GetEmployeeAccessFilterExpression(bool IsShowWorkingEmployee = true)
        {
            string FilterExpression = "RecordStatus=1";
            if(IsShowWorkingEmployee == true)
                FilterExpression += " and Status='Working'";
            // strCompanyIds is inserted as-is, so it must already be a valid comma-separated id
            // list.
            if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                FilterExpression += " and CompanyId in(" + objSessionSystemUser.strCompanyIds + ")";
            return FilterExpression;
        }

        /// <summary>
        /// The result always starts with RecordStatus=1, whether or not a company filter follows.
        /// </summary>
        public string GetAllowedCompaniesAccessFilterExpression(bool IsUseOrderBy)
        {
            string FilterExpression = "RecordStatus=1";
            if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                FilterExpression += " and CompanyId in(" + objSessionSystemUser.strCompanyIds + ") ";
            if(IsUseOrderBy == true)
                FilterExpression += " order by CompanySName";
            return FilterExpression;
        }

        /// <summary>
        /// Blank entries are dropped from DepartmentIds. If none remain, no department condition is
        /// added, and the user is not restricted by department.
        /// </summary>
        public string GetAllowedDepartmentAccessFilterExpression(bool IsUseOrderBy)
        {
            string FilterExpression = "RecordStatus=1";
            if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSessionSystemUser.DepartmentIds))
            {
                string DepartmentIds = "";
                // Whitespace-only items are skipped; other items are kept untrimmed. For example,
                // "3,,5," becomes "3,5,".
                foreach (string Id in objSessionSystemUser.DepartmentIds.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(Id))
                        DepartmentIds += Id + ",";
                }
                if (!string.IsNullOrWhiteSpace(DepartmentIds) && DepartmentIds.EndsWith(","))
                {
                    // Removes the trailing comma, so "3,5," becomes "3,5".
                    DepartmentIds = DepartmentIds.Remove(DepartmentIds.LastIndexOf(","));
                    FilterExpression += " and DepartmentId in (" + DepartmentIds + ") ";
                }
            }
            if (IsUseOrderBy == true)
                FilterExpression += " order by DepartmentSName";
            return FilterExpression;
        }

        /// <summary>
        /// Works like the department filter, but starts empty and has no RecordStatus condition.
        /// </summary>
        public string GetAllowedLocationAccessFilterExpression(bool IsUseOrderBy)
        {
            // For admins, or when no usable location ids remain, the result is empty or just the
            // ORDER BY clause.
            string FilterExpression = "";
            if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSessionSystemUser.LocationIds))
            {
                string LocationIds = "";
                foreach (string Id in objSessionSystemUser.LocationIds.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(Id))
                        LocationIds += Id + ",";
                }
                if (!string.IsNullOrWhiteSpace(LocationIds) && LocationIds.EndsWith(","))
                {
                    LocationIds = LocationIds.Remove(LocationIds.LastIndexOf(","));
                    FilterExpression = "LocationId in (" + LocationIds + ") ";
                }
            }

            // When there is no location condition, the result begins with " order by LocationName"
            // and holds no condition at all.
            if (IsUseOrderBy == true)
                FilterExpression += " order by LocationName";
            return FilterExpression;
        }
    }

}
