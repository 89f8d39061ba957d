/*
 * Reads, writes and deletes HRMS_BroadcastMessage rows. Each SQL statement is built as text and
 * run through the eTime_ helpers inherited from the base class. GetBroadcastMessage joins the
 * lookup tables to get display names. It then turns each message's comma-separated
 * SelectedEmployeeIds into names, one EmployeeDAL lookup per id. AddorEditBroadcastMessage updates
 * when the id is positive and inserts otherwise, and GetBroadcastMessageDetails loads a single row
 * back into a BroadcastMessage. The tenant context and session user given to the constructor are
 * kept so that helper DALs work against the same tenant and user.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class BroadcastMessageDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Created in the constructor and used by DeleteBroadcastMessage to record a deletion.
        /// </summary>
        LoggingDAL objLoggingManagement;
        /// <summary>
        /// Kept, together with objSessionSystemUser, so GetBroadcastMessage can build an
        /// EmployeeDAL for the same tenant and user.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// base(tenant) gives the inherited query helpers their tenant; the logging helper gets the
        /// same tenant and user pair.
        /// </summary>
        public BroadcastMessageDAL(TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
        /// O'Brien becomes O''Brien. Null stays null, and concatenating null into the statement
        /// then gives an empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public List<BroadcastMessage> GetBroadcastMessage()
        {
            DataTable dtt = new DataTable();
            // Only the template join is INNER, so a message whose DocumentTemplateId has no
            // template row is left out. The other lookups are LEFT joins, so a message still
            // appears, with null names, when its company, department, category, location,
            // designation or employment type has no match. The most recently modified messages
            // come first.
            string HQLString = "SELECT       HRMS_BroadcastMessage.*,CompanySName,DepartmentSName,CategorySName,LocationName, EmploymentTypeName,DesignationsName,DocumentTemplateName " +
                               "FROM            HRMS_BroadcastMessage INNER JOIN " +
                                               "HRMS_DocumentTemplate ON HRMS_BroadcastMessage.DocumentTemplateId = HRMS_DocumentTemplate.DocumentTemplateId LEFT OUTER JOIN " +
                                               "Designations ON HRMS_BroadcastMessage.DesignationId = Designations.DesignationId LEFT OUTER JOIN " +
                                               "EmploymentType ON HRMS_BroadcastMessage.EmploymentTypeId = EmploymentType.EmploymentTypeId LEFT OUTER JOIN " +
                                               "Departments ON HRMS_BroadcastMessage.DepartmentId = Departments.DepartmentId LEFT OUTER JOIN " +
                                                "Locations ON HRMS_BroadcastMessage.LocationId = Locations.LocationId LEFT OUTER JOIN " +
                                               "Companies ON HRMS_BroadcastMessage.CompanyId = Companies.CompanyId LEFT OUTER JOIN " +
                                               "Categories ON HRMS_BroadcastMessage.CategoryId = Categories.CategoryId order by HRMS_BroadcastMessage.LastModifiedDate desc ";
            eTime_FillDataTable(HQLString, "", dtt);
            // Turns each filled row into one BroadcastMessage, keeping the query's order.
            List<BroadcastMessage> list = CommonFunction.ConvertDataTable<BroadcastMessage>(dtt);
            // One EmployeeDAL is created and reused for every id lookup across all messages.
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            foreach (BroadcastMessage item in list)
            {
                string SelectedEmployeeNames = "";
                // Null or blank id lists skip the lookups and leave the names as an empty string.
                if (!string.IsNullOrWhiteSpace(item.SelectedEmployeeIds))
                {
                    // For "12,,15" the empty middle piece is skipped and names are looked up for
                    // 12 and 15, giving "NameA,NameB," with a trailing comma. That means one
                    // database lookup per id per message.
                    foreach(string Ids in item.SelectedEmployeeIds.Split(','))
                    {
                        if (!string.IsNullOrWhiteSpace(Ids))
                        {
                            string name = objEmployeeDAL.GetEmployeeNameByEmployeeId(Ids);
                            SelectedEmployeeNames = SelectedEmployeeNames + name + ",";
                        }
                    }
                }
                // Always assigned, so a message with no selected employees gets an empty string
                // rather than null.
                item.SelectedEmployeeNames = SelectedEmployeeNames;
            }
            return list;
        }
        public List<EmployeeBroadcastMessage> GetEmployeeBroadcastMessage()
        {
            DataTable dtt = new DataTable();
            // Every join is INNER, including the nested Locations and Designations joins whose ON
            // clauses close at the end. A read record is listed only if its employee, company,
            // department, location, designation, message and template rows all match. Rows come
            // newest message first, one per employee-message record, with MessageReadOn.
            string HQLString = "SELECT     Departments.DepartmentSName, Companies.CompanySName, Employees.EmployeeName, Employees.EmployeeCode, Locations.LocationName, Designations.DesignationsName, HRMS_DocumentTemplate.DocumentTemplateId, HRMS_DocumentTemplate.DocumentTemplateName, " +
                                   "HRMS_EmployeeBroadcastMessage.MessageReadOn FROM  " +
                                  "Designations INNER JOIN " +
                                  "Locations INNER JOIN " +
                                  "HRMS_EmployeeBroadcastMessage INNER JOIN " +
                                  "Employees ON HRMS_EmployeeBroadcastMessage.EmployeeId = Employees.EmployeeId INNER JOIN " +
                                  "Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN " +
                                  "Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN " +
                                  "HRMS_BroadcastMessage ON HRMS_EmployeeBroadcastMessage.BroadcastMessageId = HRMS_BroadcastMessage.BroadcastMessageId INNER JOIN " +
                                  "HRMS_DocumentTemplate ON HRMS_BroadcastMessage.DocumentTemplateId = HRMS_DocumentTemplate.DocumentTemplateId ON Locations.LocationId = Employees.Location ON Designations.DesignationId = Employees.Designation  ORDER BY HRMS_BroadcastMessage.LastModifiedDate DESC ";
            eTime_FillDataTable(HQLString, "", dtt);
            List<EmployeeBroadcastMessage> list = CommonFunction.ConvertDataTable<EmployeeBroadcastMessage>(dtt);
            return list;
        }
        public string AddorEditBroadcastMessage(BroadcastMessage objBroadcastMessage)
        {
            string strSave = "";
            // A positive id means update; zero or a negative id means insert.
            if (objBroadcastMessage.BroadcastMessageId > 0)
            {
                // When SelectedEmployeeIds is blank, the update leaves the stored column unchanged
                // instead of clearing it. The start date gets 00:00 and the end date 23:59, so the
                // range covers both whole days. LastModifiedDate is the server's local time, and
                // it drives the ordering of both list queries.
                if(!string.IsNullOrWhiteSpace(objBroadcastMessage.SelectedEmployeeIds))
                strSave = "Update HRMS_BroadcastMessage set CompanyId=" + objBroadcastMessage.CompanyId.ToString() + ",DepartmentId=" + objBroadcastMessage.DepartmentId.ToString() + ",CategoryId=" + objBroadcastMessage.CategoryId.ToString() + ",LocationId=" + objBroadcastMessage.LocationId.ToString() + ",DesignationId=" + objBroadcastMessage.DesignationId.ToString() + ",EmploymentTypeId=" + objBroadcastMessage.EmploymentTypeId.ToString() + ",SelectedEmployeeIds='" + EscapeSql(objBroadcastMessage.SelectedEmployeeIds) + "',DocumentTemplateId=" + objBroadcastMessage.DocumentTemplateId.ToString() + ",TriggerMessageStartDate='" + EscapeSql(objBroadcastMessage.TriggerMessageStartDate) + " 00:00',TriggerMessageEndDate='" + EscapeSql(objBroadcastMessage.TriggerMessageEndDate) + " 23:59',LastModifiedDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where BroadcastMessageId=" + objBroadcastMessage.BroadcastMessageId.ToString();
                else
                    strSave = "Update HRMS_BroadcastMessage set CompanyId=" + objBroadcastMessage.CompanyId.ToString() + ",DepartmentId=" + objBroadcastMessage.DepartmentId.ToString() + ",CategoryId=" + objBroadcastMessage.CategoryId.ToString() + ",LocationId=" + objBroadcastMessage.LocationId.ToString() + ",DesignationId=" + objBroadcastMessage.DesignationId.ToString() + ",EmploymentTypeId=" + objBroadcastMessage.EmploymentTypeId.ToString() + ",DocumentTemplateId=" + objBroadcastMessage.DocumentTemplateId.ToString() + ",TriggerMessageStartDate='" + EscapeSql(objBroadcastMessage.TriggerMessageStartDate) + " 00:00',TriggerMessageEndDate='" + EscapeSql(objBroadcastMessage.TriggerMessageEndDate) + " 23:59',LastModifiedDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where BroadcastMessageId=" + objBroadcastMessage.BroadcastMessageId.ToString();
                eTime_ExecuteNonQuery(strSave);
                return "BroadcastMessage Updated Successfully.";
            }
            else
            {
                // The insert always writes SelectedEmployeeIds, storing an empty literal when the
                // value is null. The date suffixes and the LastModifiedDate format match the
                // update branch.
                strSave = "insert into HRMS_BroadcastMessage(CompanyId,DepartmentId,CategoryId,LocationId,DesignationId,EmploymentTypeId,SelectedEmployeeIds,DocumentTemplateId,TriggerMessageStartDate,TriggerMessageEndDate,LastModifiedDate) values(" + objBroadcastMessage.CompanyId.ToString() + "," + objBroadcastMessage.DepartmentId.ToString() + "," + objBroadcastMessage.CategoryId.ToString() + "," + objBroadcastMessage.LocationId.ToString() + "," + objBroadcastMessage.DesignationId.ToString() + "," + objBroadcastMessage.EmploymentTypeId.ToString() + ",'" + EscapeSql(objBroadcastMessage.SelectedEmployeeIds) + "'," + objBroadcastMessage.DocumentTemplateId.ToString() + ",'" + EscapeSql(objBroadcastMessage.TriggerMessageStartDate) + " 00:00','" + EscapeSql(objBroadcastMessage.TriggerMessageEndDate) + " 23:59','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                eTime_ExecuteNonQuery(strSave);
                return "BroadcastMessage Saved Successfully.";
            }
        }
        /// <summary>
        /// Removes the message row by id and writes a log entry through LoggingDAL. The returned
        /// text is fixed.
        /// </summary>
        public string DeleteBroadcastMessage(Int32 BroadcastMessageId)
        {
            string Result = string.Empty;

            string Qry1 = "SELECT Count(*) from HRMS_EmployeeBroadcastMessage where BroadcastMessageId=" + BroadcastMessageId.ToString();

            eTime_ExecuteScalarInt(Qry1);
            string strSave = "Delete from HRMS_BroadcastMessage where BroadcastMessageId=" + BroadcastMessageId.ToString();
            eTime_ExecuteNonQuery(strSave);
            objLoggingManagement.InserLog(" HRMS_EmployeeBroadcastMessage Deleted", "0", "0");
            Result = "BroadcastMessage Deleted Successfully.";
            return Result;
        }
        /// <summary>
        /// Returns a new, empty BroadcastMessage with zero ids when no row matches, never null.
        /// </summary>
        public BroadcastMessage GetBroadcastMessageDetails(int BroadcastMessageId)
        {
            BroadcastMessage broadcast = new BroadcastMessage();
            string HQLString = "select * from HRMS_BroadcastMessage where BroadcastMessageId=" + BroadcastMessageId.ToString();
            DataTable myDataTable = eTime_ReturnDataTable(HQLString);
            if (myDataTable.Rows.Count > 0)
            {
                // Each id column goes through ToString and then Convert.ToInt32. A DBNull column
                // becomes "" and makes Convert.ToInt32 throw, so these columns must be non-null.
                broadcast.CompanyId = Convert.ToInt32(myDataTable.Rows[0]["CompanyId"].ToString());
                broadcast.DepartmentId = Convert.ToInt32(myDataTable.Rows[0]["DepartmentId"].ToString());
                broadcast.CategoryId = Convert.ToInt32(myDataTable.Rows[0]["CategoryId"].ToString());
                broadcast.LocationId = Convert.ToInt32(myDataTable.Rows[0]["LocationId"].ToString());
                broadcast.DesignationId = Convert.ToInt32(myDataTable.Rows[0]["DesignationId"].ToString());
                broadcast.EmploymentTypeId = Convert.ToInt32(myDataTable.Rows[0]["EmploymentTypeId"].ToString());
                broadcast.DocumentTemplateId = Convert.ToInt32(myDataTable.Rows[0]["DocumentTemplateId"].ToString());
                broadcast.SelectedEmployeeIds = myDataTable.Rows[0]["SelectedEmployeeIds"].ToString();
                // The stored dates are reformatted as dd-MMM-yyyy text, which drops the time of
                // day.
                broadcast.TriggerMessageStartDate = Convert.ToDateTime(myDataTable.Rows[0]["TriggerMessageStartDate"]).ToString("dd-MMM-yyyy");
                broadcast.TriggerMessageEndDate = Convert.ToDateTime(myDataTable.Rows[0]["TriggerMessageEndDate"]).ToString("dd-MMM-yyyy");
                // This parses that text back, so both _DateTime properties hold midnight. A stored
                // end of 23:59 therefore becomes 00:00 of the same day here.
                broadcast.TriggerMessageStartDate_DateTime = Convert.ToDateTime(broadcast.TriggerMessageStartDate);
                broadcast.TriggerMessageEndDate_DateTime = Convert.ToDateTime(broadcast.TriggerMessageEndDate);
            }
            // The table is disposed only after every value has been copied out.
            myDataTable.Dispose();
            return broadcast;
        }
    }
}
