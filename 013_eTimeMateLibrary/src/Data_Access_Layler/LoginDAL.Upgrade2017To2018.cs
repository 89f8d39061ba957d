/*
 * Upgrades a database whose stored version is Smart Office Suite 20.17 to 20.18 by changing its
 * schema and then recording the new version. OfficueSuite2017to2018 picks its DDL statements from
 * the global DatabaseType and runs each statement separately. It adds SQL Server index rebuilds
 * only when IsCloudApp is true. It then writes the new version to MasterSettings and copies it
 * into the caller's MasterDetail through the ref parameter, so a later upgrade step sees 20.18.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using eTimeMate;
using Newtonsoft.Json;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        private string OfficueSuite2017to2018(ref ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string str = string.Empty;

            // The check uses Contains rather than equality, so any stored version text that holds
            // the 20.17 marker qualifies. Once the version reads 20.18, this block is skipped on a
            // rerun.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.17"))
            {
                // The Access and SQL Server branches compare DatabaseType case-sensitively, while
                // the Oracle branch lowercases it first. A type that matches none of them gets no
                // schema change but is still stamped 20.18 below.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    str = "alter table Employees add IsInternationalWorker  int";
                    base.eTime_ExecuteNonQueryWithTryCatch(str);
                    str = "alter table PRoll_ExpenseSubCategory add IsSystemGenerated  int";
                    base.eTime_ExecuteNonQueryWithTryCatch(str);
                    str = "alter table DeviceLogs add Temperature  int";
                    base.eTime_ExecuteNonQueryWithTryCatch(str);
                    str = "alter table DeviceLogs add TemperatureState  int";
                    base.eTime_ExecuteNonQueryWithTryCatch(str);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    str = "alter table PRoll_ExpenseSubCategory drop column IsSingleLevelApproval";
                    base.eTime_ExecuteNonQueryWithTryCatch(str);
                    str = "alter table PRoll_ExpenseSubCategory add IsSystemGenerated  int";
                    base.eTime_ExecuteNonQueryWithTryCatch(str);
                    //Changes for cloud app only - Indexes not created in local app
                    if (IsCloudApp)
                    {
                        // Each batch drops the named index and recreates it under the same name.
                        // Because the options set DROP_EXISTING = OFF, the CREATE would collide
                        // with an index of that name that still existed, so the DROP comes first
                        // in the same string.
                        str = "DROP INDEX [IX_EmployeeId_AttendanceDate] ON [dbo].[PreserveEmployeeAttendance];" +
                        "CREATE NONCLUSTERED INDEX [IX_EmployeeId_AttendanceDate] ON [dbo].[PreserveEmployeeAttendance](" +
                        "\t[EmployeeId] ASC," +
                        "\t[AttendanceDate] DESC)" +
                        "INCLUDE([AttStatus],[ToDate]) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                        eTime_ExecuteNonQueryWithTryCatch(str);
                        str = "DROP INDEX [IX_EmployeeId_SpecialEntryDate_ToDate] ON [dbo].[EmployeeSpecialEntries];" +
                        "CREATE NONCLUSTERED INDEX [IX_EmployeeId_SpecialEntryDate_ToDate] ON [dbo].[EmployeeSpecialEntries](" +
                        "[EmployeeId] ASC," +
                        "\t[SpecialEntryDate] DESC," +
                        "\t[ToDate] DESC)" +
                        "INCLUDE([EmployeeSpecialEntryId],[Duration],[BeginTime],[EndTime],[IsApproved],[ApprovedBy],[Remarks],[LastModifiedBy],[ApplicableSession],[ODApplicationStatus],[OutDoorType]) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                        eTime_ExecuteNonQueryWithTryCatch(str);
                        str = "DROP INDEX [IX_EmployeeId_LeaveDate_ToDate] ON [dbo].[EmployeeLeaveEntries];" +
                        "CREATE NONCLUSTERED INDEX [IX_EmployeeId_LeaveDate_ToDate] ON [dbo].[EmployeeLeaveEntries](" +
                        "[EmployeeId] ASC,[LeaveDate] DESC,[ToDate] DESC)" +
                        "INCLUDE([LeaveTypeId],[LeaveStatus],[LeaveDuration],[ApplicableSession]) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                        eTime_ExecuteNonQueryWithTryCatch(str);
                    }
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // On Oracle the only schema change is one MasterSettings column, typed
                    // NUMBER(10,0).
                    str = "alter table MASTERSETTINGS ADD (ISKEEPWOPCOUNTINPRESENTCOUNT NUMBER(10,0))";
                    base.eTime_ExecuteNonQueryWithTryCatch(str);
                }

                // This runs through eTime_ExecuteNonQuery rather than the try-catch variant used
                // for the DDL. It has no WHERE clause, so every MasterSettings row gets the new
                // version.
                str = "Update MasterSettings set Version='Smart Office Suite 20.18'";
                base.eTime_ExecuteNonQuery(str);
                // Updating the caller's object through ref keeps the in-memory version in step
                // with the database without re-reading it.
                objMasterDetail.Version = "Smart Office Suite 20.18";
            }

            // Returns an empty string on every path, whether or not the upgrade ran.
            return "";
        }

    }

}
