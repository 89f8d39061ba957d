using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryDAL : DatabaseGlobal
    {
        public void DeleteoverrideEmployeeLeaveBalance(string OveEmpLeavesBalanceId)
        {
            string SQLstr = "Delete from OveEmpLeavesBalance where OveEmpLeavesBalanceId=" + OveEmpLeavesBalanceId;
            eTime_ExecuteNonQuery(SQLstr);
        }

        public ClassObj.OverrideEmpLeaveBalance GetoverrideEmployeeLeaveBalance(string OveEmpLeavesBalanceId)
        {
            string SQLstr = "Select * from OveEmpLeavesBalance where OveEmpLeavesBalanceId=" + OveEmpLeavesBalanceId;
            DataTable dt = eTime_ReturnDataTable(SQLstr);
            ClassObj.OverrideEmpLeaveBalance objOverrideEmpLeaveBalance = new ClassObj.OverrideEmpLeaveBalance();
            if (dt.Rows.Count > 0)
            {
                DataRow dr=dt.Rows[0];
                objOverrideEmpLeaveBalance.OveEmpLeavesBalanceId = Convert.ToInt16(dr["OveEmpLeavesBalanceId"]);
                objOverrideEmpLeaveBalance.LeaveBalance = dr["LeaveBalance"].ToString();
                objOverrideEmpLeaveBalance.CreditedCycle = dr["CreditedCycle"].ToString();
                objOverrideEmpLeaveBalance.EmployeeId = dr["EmployeeId"].ToString();
                objOverrideEmpLeaveBalance.LeaveTypeId = dr["LeaveTypeId"].ToString();
                objOverrideEmpLeaveBalance.Remarks = dr["Remarks"].ToString();
            }
            dt.Dispose();
        
            return objOverrideEmpLeaveBalance;
        }
  

        public void DeleteEmployeeLeaveManualEntry(int EmployeeLeaveManualEntryId, int LeaveTypeId, int EmployeeId, double Credited, int Year)
        {
            string SQLstr = string.Empty;

            SQLstr = "DELETE FROM EmployeeLeaveManualEntry where EmployeeLeaveManualEntryId=" + EmployeeLeaveManualEntryId.ToString();
            eTime_ExecuteNonQuery(SQLstr);

            SQLstr = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + Credited.ToString() + " where LeaveTypeId=" + LeaveTypeId.ToString() + " and EmployeeId=" + EmployeeId.ToString() + " and LeaveYear=" + Year.ToString();
            eTime_ExecuteNonQuery(SQLstr);
        }

        public void DeleteEmployeeLeaveManualEntry(string EmployeeLeaveManualEntryId)
        {
            string SQLstr = string.Empty;

            SQLstr = "Select * FROM EmployeeLeaveManualEntry where EmployeeLeaveManualEntryId=" + EmployeeLeaveManualEntryId;
            DataTable dt = eTime_ReturnDataTable(SQLstr);

            SQLstr = "DELETE FROM EmployeeLeaveManualEntry where EmployeeLeaveManualEntryId=" + EmployeeLeaveManualEntryId;
            eTime_ExecuteNonQuery(SQLstr);

            if (dt.Rows.Count > 0)
            {
                double Credited = Convert.ToDouble(dt.Rows[0]["Credited"]);
                int LeaveTypeId = Convert.ToInt32(dt.Rows[0]["LeaveTypeId"]);
                int EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"]);
                int Year = Convert.ToInt32(dt.Rows[0]["LeaveManualYear"]);

                SQLstr = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + Credited.ToString() + " where LeaveTypeId=" + LeaveTypeId.ToString() + " and EmployeeId=" + EmployeeId.ToString() + " and LeaveYear=" + Year.ToString();
                eTime_ExecuteNonQuery(SQLstr);
            }
        }

        public void UpdateManualEmployeeLeaveAssignment(string EmployeeId, string LeaveTypeId, int LeaveManualYear,bool IsUpdateLeaveManualentry=true)
        {
            string SQLstr = "select * from EmployeeLeaveManualEntry where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveManualYear=" + LeaveManualYear.ToString();
            DataTable dt = new DataTable();
            eTime_FillDataTable(SQLstr, "", dt);

            double Credited = 0;

            foreach (DataRow dr in dt.Rows)
            {
                
                Credited = Credited + Convert.ToDouble(dr["Credited"]);
            }

            if (Credited > 0)
            {
                EmployeeDAL objEmployeeManagement = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                string EmployeeCode = objEmployeeManagement.GetEmployeeCodeByEmployeeId(EmployeeId);

                ImportEmployeeLeaveBalance(EmployeeCode, LeaveTypeId, Credited, LeaveManualYear.ToString(), false, IsUpdateLeaveManualentry);
            }
        }

        public DataTable GetApproverDetails(string EntityType)
        {
            string SQLstr="";
            if(EntityType=="Leave")
            {
                 SQLstr = "SELECT Employees.EmployeeName, Employees.EmployeeCode, LeaveTypes.LeaveTypeCode, Companies.CompanySName, Departments.DepartmentSName, EmployeeLeaveApprovers.FromDate, EmployeeLeaveApprovers.ToDate, EmployeeLeaveApprovers.IsApproved, EmployeeLeaveApprovers.LastModifiedDate, EmployeeLeaveApprovers.Remarks, Employees_1.EmployeeCode as ManagerCode FROM ((((EmployeeLeaveApprovers INNER JOIN Employees ON EmployeeLeaveApprovers.EmployeeId = Employees.EmployeeId) INNER JOIN LeaveTypes ON EmployeeLeaveApprovers.LeaveTypeId = LeaveTypes.LeaveTypeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Employees AS Employees_1 ON EmployeeLeaveApprovers.ManagerId = Employees_1.EmployeeId";
            
            }
            if (EntityType == "OutDoor")
            {
                SQLstr = "SELECT Employees.EmployeeName, Employees.EmployeeCode, Employees.Location, Companies.CompanySName, Departments.DepartmentSName, Employees_1.EmployeeCode as ManagerCode, EmployeeODApprovers.FromDate, EmployeeODApprovers.ToDate, EmployeeODApprovers.BeginTime, EmployeeODApprovers.EndTime, EmployeeODApprovers.IsApproved, EmployeeODApprovers.LastModifiedDate, EmployeeODApprovers.Remarks FROM (((EmployeeODApprovers INNER JOIN Employees ON EmployeeODApprovers.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Employees AS Employees_1 ON EmployeeODApprovers.ManagerId = Employees_1.EmployeeId";

            }
            if (EntityType == "AttRegularize")
            {
                SQLstr = "SELECT Employees.EmployeeCode, Employees.EmployeeName, Departments.DepartmentSName, Companies.CompanySName, EmpAttRegularizeApprovers.LogDateTime, EmpAttRegularizeApprovers.Direction, EmpAttRegularizeApprovers.IsApproved, Employees_1.EmployeeCode as ManagerCode, EmpAttRegularizeApprovers.LastModifiedDate, EmpAttRegularizeApprovers.Remarks FROM (((EmpAttRegularizeApprovers INNER JOIN Employees ON EmpAttRegularizeApprovers.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Employees AS Employees_1 ON EmpAttRegularizeApprovers.ManagerId = Employees_1.EmployeeId";

            }

            DataTable dt = new DataTable();
            eTime_FillDataTable(SQLstr, "", dt);

            return dt;
        }

        public DataTable GetEmployeeAppliedLeave(string EmployeeIds, string AccountName = "")
        {
            if (!string.IsNullOrWhiteSpace(EmployeeIds))
            {
                if (EmployeeIds.EndsWith(","))
                {
                    EmployeeIds = EmployeeIds + "0";
                }
            }
            DataTable dt = new DataTable();
            string SQLstr = "Select EmployeeLeaveEntries.*,EmployeeCode,EmployeeName from EmployeeLeaveEntries INNER JOIN Employees ON EmployeeLeaveEntries.EmployeeId = Employees.EmployeeId where Employees.EmployeeId in (" + EmployeeIds + ") and LeaveApplicationStatus='Applied'";
            eTime_FillDataTable(SQLstr, "", dt,AccountName);
            return dt;
        }
        public DataTable GetEmployeeAppliedLeaveBwFromToDate(string EmployeeFilterExpression, string FromDate, string ToDate, string AccountName = "", int TotalRows = 0)
        {
            DataTable dt = new DataTable();
            string SQLstr = "";
            if (!string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                SQLstr = string.Format(@"WITH    CTE1   AS (  select top {0} LeaveApplicationStatus,LeaveStatus,EmployeeId,LeaveTypeId,LeaveDate,ToDate,EmployeeLeaveEntryId,Remarks,ApplicableSession,AppliedDate,LeaveAppliedBy,AttachmentFileName from EmployeeLeaveEntries where EmployeeId in (Select EmployeeId From Employees where {1}) and LeaveDate between '{2}' and '{3}'   and (LeaveApplicationStatus='Applied' or LeaveApplicationStatus='Cancel') ),  CTE2     AS (        select EmployeeId,EmployeeCode,EmployeeName,EmployeePhotoVersion,CompanyId,DepartmentId,Location from employees where  RecordStatus=1 and {4}) SELECT CTE1.*, CTE2.EmployeeCode, CTE2.EmployeeName,CTE2.EmployeePhotoVersion,Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName, LeaveTypes.LeaveTypeCode FROM (CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId) INNER JOIN LeaveTypes ON CTE1.LeaveTypeId = LeaveTypes.LeaveTypeId INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId   INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON CTE2.Location = Locations.LocationId   order by LeaveDate desc", TotalRows, EmployeeFilterExpression, FromDate, ToDate, EmployeeFilterExpression);
            }
            else
            {
                SQLstr = string.Format(@"WITH    CTE1   AS (  select top {0} LeaveApplicationStatus,LeaveStatus,EmployeeId,LeaveTypeId,LeaveDate,ToDate,EmployeeLeaveEntryId,Remarks,ApplicableSession,AppliedDate,LeaveAppliedBy,AttachmentFileName from EmployeeLeaveEntries where LeaveDate between '{1}' and '{2}'  and (LeaveApplicationStatus='Applied' or LeaveApplicationStatus='Cancel')   ),  CTE2     AS (select EmployeeId,EmployeeCode,EmployeeName,EmployeePhotoVersion,CompanyId,DepartmentId,Location from employees where  RecordStatus=1 and Status='Working') SELECT CTE1.*, CTE2.EmployeeCode, CTE2.EmployeeName, CTE2.EmployeePhotoVersion,Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName, LeaveTypes.LeaveTypeCode FROM (CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId) INNER JOIN LeaveTypes ON CTE1.LeaveTypeId = LeaveTypes.LeaveTypeId INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId   INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON CTE2.Location = Locations.LocationId   order by LeaveDate desc", TotalRows, FromDate, ToDate);
            }
            SQLstr = SQLstr.Replace("top 0 ", " ");
            eTime_FillDataTable(SQLstr, "", dt, AccountName);

            return dt;
        }
        public int GetEmployeeAppliedLeaveBwFromToDateCount(string EmployeeFilterExpression, string FromDate, string ToDate, string AccountName = "")
        {
            string SQLstr = "";
            if (!string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                SQLstr = "Select count(*) from EmployeeLeaveEntries where LeaveDate between '" + FromDate + "' and '" + ToDate + "' and EmployeeId in (Select EmployeeId From Employees where " + EmployeeFilterExpression + ")  and (LeaveApplicationStatus='Applied' or LeaveApplicationStatus='Cancel')";
            }
            else
            {
                SQLstr = "Select count(*) from EmployeeLeaveEntries where LeaveDate between '" + FromDate + "' and '" + ToDate + "'  and (LeaveApplicationStatus='Applied' or LeaveApplicationStatus='Cancel')";
            }

            return eTime_ExecuteScalarInt(SQLstr, AccountName);
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");

        private void WriteLog(string strMessage)
        {
            SettingsDAL objSettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (objSettingsManagement.GetShowLogs())
            {
                log.Info("{" + DateTime.Now.ToString() + "}" + strMessage);
            }
        }

        public string GetEmployeeLeaveEntryIdByDateEmployeeId(string EmployeeId, string LeaveDate, string ToDate)
        {
            string EmployeeLeaveEntryId = "0";

            try
            {
                string SQLstr = "SELECT EmployeeLeaveEntryId FROM EmployeeLeaveEntries where EmployeeId=" + EmployeeId + " and LeaveDate=#" + LeaveDate + "# and ToDate= #" + ToDate + "#";

                EmployeeLeaveEntryId = eTime_ExecuteScalarInt(SQLstr).ToString();
            }
            catch (Exception)
            {

            }

            return EmployeeLeaveEntryId;
        }

        public double GetBetweenDaysCount(string EmployeeId, string LeaveDate, string ToDate, string LeaveTypeId)
        {
            string SQLstr = "";
            if (DatabaseType == "Oracle")
            {
                SQLstr = "Select BetweenDaysCount from EmployeeLeaveEntries where LeaveDate=#" + LeaveDate + "# and ToDate=#" + ToDate + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            }
            else
            {
                SQLstr = "Select top 1 BetweenDaysCount from EmployeeLeaveEntries where LeaveDate=#" + LeaveDate + "# and ToDate=#" + ToDate + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            }

            return Convert.ToDouble(eTime_ExecuteScalarDouble(SQLstr));
        }

        public void UpdateEmployeeCompOffRequestEntries(string WOP_HPDate, string LeaveTakenOn, int IsLeaveTaken, int IsApplied,string EmployeeId,string CloudAccountName)
        {
            AttMonthDAL objAttMonthManagement = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            if(objAttMonthManagement.IsAttendanceLockedByEmployeeId(LeaveTakenOn,LeaveTakenOn, Convert.ToInt32(EmployeeId), CloudAccountName))
            {
                return;    
            }

            string SQLstr = "Update EmployeeCompOffRequest set IsLeaveTaken=" + IsLeaveTaken.ToString() + ", IsApplied=" + IsApplied.ToString() + ",LeaveTakenOn=#" + LeaveTakenOn + "# where EmployeeId=" + EmployeeId + " and WOP_HPDate=#" + WOP_HPDate + "#";
            eTime_ExecuteNonQuery(SQLstr, CloudAccountName);
        }
        public void UpdateDeclineEmployeeCompOffRequestEntries(string LeaveTakenOn,string EmployeeId)
        {
            
            string SQLstr = "Update EmployeeCompOffRequest set IsLeaveTaken=0, IsApplied=0,LeaveTakenOn='1900-01-01' where EmployeeId=" + EmployeeId + " and LeaveTakenOn=#" + LeaveTakenOn + "#";
            eTime_ExecuteNonQuery(SQLstr);
        }
        

        public string CreditEarnedLeaveBalance(List<string> EmployeeIds, string PayrollMonthId, string PayrollToMonthId, double CreditPerDay, string Remarks, double MinPresentDay, double MaxPresentDay, double MaxLeaveToBeCredited, int LeaveTypeId)
        {
            StringBuilder resultLeaveNotCreditedDetails = new StringBuilder();

            SettingsDAL objSettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            int CreditDay = 0;

            CreditDay = objSettingsManagement.GetSettingsScalerInt("MasterSettings","LeaveCreditDay");
            if (CreditDay == 0)
            {
                CreditDay = 1;
            }
            if (LeaveTypeId == 0)
            {
                return "There is no leave marked as Earned Leave";
            }

            string PayrollMonth = "";
            string PayrollOrgBeginDate = "";
            string PayrollOrgEndDate = "";

            string SQLstr = "SELECT * FROM PRoll_Month WHERE PayrollMonthId=" + PayrollMonthId + " AND IsAttendanceLocked=1";
            DataTable dt = eTime_ReturnDataTable(SQLstr);
            if (dt.Rows.Count == 0)
            {
                return "One or all of the Payroll months are not locked";
            }

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                PayrollMonth = dr["PayrollMonth"] == DBNull.Value ? " " : dr["PayrollMonth"].ToString();
                PayrollOrgBeginDate = dr["PayrollBeginDate"] == DBNull.Value ? " " : dr["PayrollBeginDate"].ToString();
                PayrollOrgEndDate = dr["PayrollEndDate"] == DBNull.Value ? " " : dr["PayrollEndDate"].ToString();
            }
            dt.Dispose();
            if (string.IsNullOrWhiteSpace(PayrollOrgBeginDate) || string.IsNullOrWhiteSpace(PayrollOrgEndDate))
            {
                return "PayrollBeginDate or PayrollEndDate Should not be blank";
            }


            string PayrollMonthToDate = "";
            string PayrollOrgToBeginDate = "";
            string PayrollOrgToEndDate = "";

             SQLstr = "SELECT * FROM PRoll_Month WHERE PayrollMonthId=" + PayrollToMonthId + " AND IsAttendanceLocked=1";
             DataTable dtTo = eTime_ReturnDataTable(SQLstr);
            if (dtTo.Rows.Count == 0)
            {
                return "One or all of the Payroll months are not locked";
            }
            if (dtTo.Rows.Count > 0)
            {
                DataRow dr = dtTo.Rows[0];
                PayrollMonthToDate = dr["PayrollMonth"] == DBNull.Value ? " " : dr["PayrollMonth"].ToString();
                PayrollOrgToBeginDate = dr["PayrollBeginDate"] == DBNull.Value ? " " : dr["PayrollBeginDate"].ToString();
                PayrollOrgToEndDate = dr["PayrollEndDate"] == DBNull.Value ? " " : System.Convert.ToDateTime(dr["PayrollEndDate"]).ToString("yyyy-MM-dd");
            }
            dtTo.Dispose();
            if (string.IsNullOrWhiteSpace(PayrollOrgToBeginDate) || string.IsNullOrWhiteSpace(PayrollOrgToEndDate))
            {
                return "PayrollToMonthBeginDate or PayrollToMonthEndDate Should not be blank";
            }

            string AttTablename = "AttendanceLogs";
            bool IsSingleAttTable = objSettingsManagement.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable");
            foreach (string strEmployeeId in EmployeeIds)
            {
                EmployeeDAL objEmployeeManagement = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                string EmployeeCodeWithName = objEmployeeManagement.GetEmployeeCodeWithNameByEmployeeId(strEmployeeId);

                //Present Count calculation start
                double TotalPresentCount = 0;
                double ActualPresentCount = 0;
                DateTime BeginDate = Convert.ToDateTime(PayrollOrgBeginDate);
                DateTime EndDate = Convert.ToDateTime(PayrollOrgEndDate);
                DateTime BeginMonthDate = Convert.ToDateTime(Convert.ToDateTime(PayrollOrgBeginDate).ToString("yyyy-MM") + "-01");
                DateTime EndMonthDate = Convert.ToDateTime(Convert.ToDateTime(PayrollOrgToEndDate).ToString("yyyy-MM") + "-01");

               


                if (!IsSingleAttTable)
                {
                    while (BeginMonthDate <= EndMonthDate)
                    {
                        AttTablename = "AttendanceLogs_" + BeginMonthDate.ToString("M_yyyy");
                        SQLstr = "SELECT SUM(Present) FROM " + AttTablename + " WHERE EmployeeId=" + strEmployeeId + " AND AttendanceDate Between #" + BeginDate.ToString("yyyy-MM-dd") + "# and #" + PayrollOrgToEndDate + "#";
                        ActualPresentCount = ActualPresentCount + eTime_ExecuteScalarDouble(SQLstr);
                        BeginMonthDate = BeginMonthDate.AddMonths(1);
                    }
                }
                else
                {
                    SQLstr = "SELECT SUM(Present) FROM " + AttTablename + " WHERE EmployeeId=" + strEmployeeId + " AND AttendanceDate Between #" + BeginDate.ToString("yyyy-MM-dd") + "# and #" + PayrollOrgToEndDate + "#";
                    ActualPresentCount = eTime_ExecuteScalarDouble(SQLstr);
                }
                if (ActualPresentCount > MaxPresentDay && MaxPresentDay > 0)
                {
                    ActualPresentCount = MaxPresentDay;
                }
                if (ActualPresentCount >= MinPresentDay)
                {
                    TotalPresentCount = ActualPresentCount * CreditPerDay;

                    if(TotalPresentCount > MaxLeaveToBeCredited && MaxLeaveToBeCredited > 0)
                    {
                        TotalPresentCount = MaxLeaveToBeCredited;
                    }
                    //Present Count calculation end

                   var Username = "";
                    SQLstr = "Insert into  CreditEarnedLeaveHistory(EmployeeId,TotalPresentDays,LeaveCreditPerPresentDay,PayrollToMonth,PayrollMonth,Remarks,UpdatedOn,UpdatedBy,MinPresentDay,MaxPresentDay,MaxLeaveToBeCredited,LeaveTypeId)" +
                        " values('" + strEmployeeId + "','" + ActualPresentCount.ToString() + "','" + CreditPerDay.ToString() + "','" + Convert.ToDateTime(PayrollMonthToDate).ToString("yyyy-MM-dd") + "'" +
                        ",'" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "','" + (Remarks ?? "").Replace("'", "''") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + Username + "'," + MinPresentDay.ToString() + "," + MaxPresentDay.ToString() + "," + MaxLeaveToBeCredited.ToString() + "," + LeaveTypeId.ToString() + ")";
                    eTime_ExecuteNonQuery(SQLstr);

                    string CreditCycle = Convert.ToDateTime(PayrollMonthToDate).ToString("yyyy-MM") + "-" + CreditDay.ToString();

                    SQLstr = "SELECT OveEmpLeavesBalanceId FROM OveEmpLeavesBalance WHERE EmployeeId=" + strEmployeeId + " AND LeaveTypeId=" + LeaveTypeId.ToString() + " AND CreditedCycle=#" + CreditCycle + "#";
                    int OveEmpLeavesBalanceId = eTime_ExecuteScalarInt(SQLstr);

                    SQLstr = "Update OveEmpLeavesBalance set LeaveBalance=0 WHERE OveEmpLeavesBalanceId=" + OveEmpLeavesBalanceId.ToString();
                    eTime_ExecuteNonQuery(SQLstr);

                    //Logging Start

                    objLoggingManagement.InserLog(" CreditEarnedLeaveBalance for EmployeeId" + strEmployeeId + " and LeaveTypeId=" + LeaveTypeId.ToString() + " and LeaveBalance -" + TotalPresentCount.ToString(), strEmployeeId, "0", "");

                    //Logging End
                    overrideEmployeeLeaveBalance(OveEmpLeavesBalanceId.ToString(), TotalPresentCount.ToString(), CreditCycle, strEmployeeId, LeaveTypeId.ToString(), Remarks);
                }
                else
                {
                    resultLeaveNotCreditedDetails.AppendLine("Min Present days expected is " + MinPresentDay.ToString() + ", where as Actual total present count is " + ActualPresentCount.ToString() + " for EmployeeCode-" + EmployeeCodeWithName);
                }
            }
            return resultLeaveNotCreditedDetails.ToString().Trim() + Environment.NewLine + "Remaining Employees Leave Credited Successfully.";
        }

        public double GetActualPresentCount(int EmployeeId, int PayrollMonthId, int PayrollToMonthId)
        {
            string PayrollOrgBeginDate = "";

            string SQLstr = "SELECT * FROM PRoll_Month WHERE PayrollMonthId=" + PayrollMonthId.ToString() + " AND IsAttendanceLocked=1";
            DataTable dt = eTime_ReturnDataTable(SQLstr);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                PayrollOrgBeginDate = dr["PayrollBeginDate"] == DBNull.Value ? " " : dr["PayrollBeginDate"].ToString();
            }
            dt.Dispose();



            string PayrollOrgToEndDate = "";

            SQLstr = "SELECT * FROM PRoll_Month WHERE PayrollMonthId=" + PayrollToMonthId.ToString() + " AND IsAttendanceLocked=1";
            DataTable dtTo = eTime_ReturnDataTable(SQLstr);
            if (dtTo.Rows.Count > 0)
            {
                DataRow dr = dtTo.Rows[0];
                PayrollOrgToEndDate = dr["PayrollEndDate"] == DBNull.Value ? " " : Convert.ToDateTime(dr["PayrollEndDate"]).ToString("yyyy-MM-dd");
            }
            dtTo.Dispose();

            
            //Present Count calculation start
            double ActualPresentCount = 0;
            DateTime BeginDate = Convert.ToDateTime(PayrollOrgBeginDate);
            DateTime BeginMonthDate = Convert.ToDateTime(Convert.ToDateTime(PayrollOrgBeginDate).ToString("yyyy-MM") + "-01");
            DateTime EndMonthDate = Convert.ToDateTime(Convert.ToDateTime(PayrollOrgToEndDate).ToString("yyyy-MM") + "-01");

            var AttTablename = "AttendanceLogs";
            SettingsDAL objSettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (!objSettingsManagement.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable"))
            {

                while (BeginMonthDate <= EndMonthDate)
                {
                    AttTablename = "AttendanceLogs_" + BeginMonthDate.ToString("M_yyyy");
                    SQLstr = "SELECT SUM(Present) FROM " + AttTablename + " WHERE EmployeeId=" + EmployeeId.ToString() + " AND AttendanceDate Between #" + BeginDate.ToString("yyyy-MM-dd") + "# and #" + PayrollOrgToEndDate + "#";
                    ActualPresentCount = ActualPresentCount + eTime_ExecuteScalarDouble(SQLstr);
                    BeginMonthDate = BeginMonthDate.AddMonths(1);
                }
            }
            else
            {
                SQLstr = "SELECT SUM(Present) FROM " + AttTablename + " WHERE EmployeeId=" + EmployeeId.ToString() + " AND AttendanceDate Between #" + BeginDate.ToString("yyyy-MM-dd") + "# and #" + PayrollOrgToEndDate + "#";
                ActualPresentCount = eTime_ExecuteScalarDouble(SQLstr);
            }


            return ActualPresentCount;

        }

        public double GetEarnedBalance(string EmployeeId, string WOPHOPPresentDay)
        {
            if (!string.IsNullOrWhiteSpace(WOPHOPPresentDay))
            {
                string SQLstr = "SELECT LeaveStatus FROM EmployeeCompOffRequest WHERE WOP_HPDate= '" + Convert.ToDateTime(WOPHOPPresentDay).ToString("yyyy-MM-dd") + "' and EmployeeId=" + EmployeeId;
                return eTime_ExecuteScalarDouble(SQLstr);
            }
            else
            {
                return 0;
            }
        }


      

        public string ApplyCompOff_Click(string EmployeeId,string LeaveTypeId,string FromDate,string ToDate,string LeaveStatus,string LeaveBalance,string Remarks,string WOP_HPDate,int IsApproved, string ApplicableSession)
        {

            ToDate = FromDate;
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            return objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntryView("", 0, Convert.ToInt32(EmployeeId), GetCoffLeaveLeaveTypeId().ToString(), FromDate, ToDate, LeaveStatus, Remarks, ApplicableSession, IsApproved, Remarks, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 0, WOP_HPDate);

        }
    }
}
