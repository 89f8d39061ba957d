using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Globalization;
using System.Linq;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryDAL : DatabaseGlobal
    {
        #region Credit Employee Leave

        public void CreditEmployeeLeaveBalanceByEmployeeId(string EmployeeId, string LeaveTypeId, double LeaveBalance, string Year1, string AutoAllotedOn, string CreditedCycle, string AccountName = "", bool IsCheckforPreviousYear = false)
        {
            LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
            eTimeMate_Library.ClassObj.LeaveType objLeaveTypeInfo = objLeaveTypeDAL.GetLeaveTypeDetails(Convert.ToInt32(LeaveTypeId), AccountName);

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (objLeaveTypeInfo.IsAutoCredit_Leave != true)
            {
                return;
            }

            var AttendanceYearStartOn = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", AccountName));

            if (AttendanceYearStartOn.Month != 1)
            {
                if (DateTime.Now.Month < AttendanceYearStartOn.Month)
                {
                    Year1 = (Convert.ToInt16(Year1) - 1).ToString();
                }
            }

            if (IsCheckforPreviousYear == true)
            {
                Year1 = (Convert.ToInt16(Year1) - 1).ToString();
                AutoAllotedOn = CreditedCycle;
            }

            if (Convert.ToBoolean(objLeaveTypeInfo.IsEarnedLeave) == true)
            {
                return;
            }
            string strCommand = "select LeaveBalance from OveEmpLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle=#" + CreditedCycle + "#";
            var result = eTime_ExecuteScalar(strCommand, AccountName);
            if (result != null)
            {
                LeaveBalance = Convert.ToDouble(result);
            }

            strCommand = "select count(*) from EmployeeLeaveCreditHistory where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle=#" + CreditedCycle + "# and LeaveAllotYear is null";
            int Count = Convert.ToInt16(eTime_ExecuteScalar(strCommand, AccountName));

            if (Count == 0)
            {
                strCommand = "select count(*) from EmployeeLeaveCreditHistory where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle=#" + CreditedCycle + "# and LeaveAllotYear=" + Year1;
                Count = Convert.ToInt16(eTime_ExecuteScalar(strCommand, AccountName));
            }

            if (Count == 0)
            {
                strCommand = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year1;
                Count = Convert.ToInt16(eTime_ExecuteScalar(strCommand, AccountName));
                if (Count == 0)
                {
                    strCommand = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance.ToString() + "'," + Year1 + ",0)";
                    eTime_ExecuteNonQuery(strCommand, AccountName);
                }
                else
                {
                    strCommand = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveBalance.ToString() + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year1;
                    eTime_ExecuteNonQuery(strCommand, AccountName);
                }

                strCommand = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,LeaveAllotYear)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + CreditedCycle + "#," + LeaveBalance.ToString() + "," + Year1 + ")";
                eTime_ExecuteNonQuery(strCommand, AccountName);

                strCommand = "select count(*) from EmpAutoLeaveAllotHistory where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
                Count = Convert.ToInt16(eTime_ExecuteScalar(strCommand, AccountName));
                if (Count == 0)
                {
                    strCommand = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn,LeaveAutoAllotYear)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + AutoAllotedOn + "#," + Year1 + ")";
                    eTime_ExecuteNonQuery(strCommand, AccountName);
                }
                else
                {
                    strCommand = "Update  EmpAutoLeaveAllotHistory set AutoAllotedOn=#" + AutoAllotedOn + "#,LeaveAutoAllotYear=" + Year1 + " where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
                    eTime_ExecuteNonQuery(strCommand, AccountName);
                }
            }
        }

        #endregion Credit Employee Leave

        public void UpdateEmployeeLeaveBalanceByEmployeeIds(string EmployeeIds, string LeaveTypeId, double LeaveBalance, string Year)
        {
            string strCommand = "";

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            string attendenceYearStartValue = objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", "");
            DateTime AttendanceYearStartOn = string.IsNullOrWhiteSpace(attendenceYearStartValue) ? DateTime.Parse("1900-01-01") : Convert.ToDateTime(attendenceYearStartValue);

            if (AttendanceYearStartOn.Month > 1)
            {
                if (DateTime.Now.Month < AttendanceYearStartOn.Month && DateTime.Now.Year <= Convert.ToInt32(Year))
                {
                    Year = (Convert.ToInt32(Year) - 1).ToString();
                }
            }

            foreach (var EmployeeId in EmployeeIds.Split(','))
            {
                strCommand = "Select Count(*) From EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
                if (Convert.ToInt16(eTime_ExecuteScalar(strCommand, "")) > 0)
                {
                    strCommand = "Update EmployeesLeavesBalance set LeaveBalance=" + LeaveBalance.ToString() + " where LeaveTypeId in (" + LeaveTypeId + ") and EmployeeId in (" + EmployeeId + ") and LeaveYear=" + Year;
                    eTime_ExecuteNonQuery(strCommand, "");
                }
                else
                {
                    strCommand = "Insert Into EmployeesLeavesBalance(EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear) values(" + EmployeeId + "," + LeaveTypeId + "," + LeaveBalance.ToString() + "," + Year + ")";
                    eTime_ExecuteNonQuery(strCommand, "");
                }

                strCommand = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,LeaveAllotYear)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + "," + Year + ")";
                eTime_ExecuteNonQuery(strCommand, "");
                strCommand = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,Remarks,LeaveManualYear)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ",'Edit Leave Balance'," + Year + ")";
                eTime_ExecuteNonQuery(strCommand, "");
            }
        }

        #region Deduct Leave Balance

        public void DeductEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, string LeaveBalance, double LeaveLapse, string Year)
        {
            string strCommand = "";
            string EmployeeId = "";
            strCommand = "SELECT EmployeeId from Employees where EmployeeCode='" + EscapeSqlText(EmployeeCode) + "'" + " and Status='Working'";
            EmployeeId = eTime_ExecuteScalar(strCommand, "").ToString();
            strCommand = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year;
            if (Convert.ToInt16(eTime_ExecuteScalar(strCommand, "")) == 0)
            {
                strCommand = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)"; ;
                eTime_ExecuteNonQuery(strCommand, "");
            }
            else
            {

                strCommand = strCommand = string.Format("UPDATE EmployeesLeavesBalance " +
                "SET LeaveBalance = CASE WHEN LeaveBalance >= {0} THEN LeaveBalance - {1} ELSE 0 END, LeaveLapse = {2}, IsLeaveCarryForwarded = 1 " +
                "WHERE EmployeeId = {3} AND LeaveTypeId = {4} AND LeaveYear = {5}",
                LeaveBalance.ToString(CultureInfo.InvariantCulture),
                LeaveBalance.ToString(CultureInfo.InvariantCulture), LeaveLapse, EmployeeId, LeaveTypeId, Year);
                eTime_ExecuteNonQuery(strCommand, "");
            }
        }
        public void ZeroEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string Year)
        {
            string strCommand = "";
            strCommand = "Update EmployeesLeavesBalance set LeaveBalance=0 where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
            eTime_ExecuteNonQuery(strCommand, "");
            strCommand = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,LeaveAllotYear)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,0," + Year + ")";
            eTime_ExecuteNonQuery(strCommand, "");
        }


        public void DeductEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string LeaveBalance, string Year, string DeductFunctioName, string AccountName = "")
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            var AttendanceYearStartOn = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", AccountName));
            if (AttendanceYearStartOn.Month != 1)
            {
                if (DateTime.Now.Month < AttendanceYearStartOn.Month)
                {
                    Year = (Convert.ToInt16(Year) - 1).ToString();
                }
            }

            string strCommand = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year;
            if (Convert.ToInt16(eTime_ExecuteScalar(strCommand, AccountName)) == 0)
            {
                strCommand = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','-" + LeaveBalance + "'," + Year + ",0)"; ;
                eTime_ExecuteNonQuery(strCommand, AccountName);
            }
            else
            {
                strCommand = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
                eTime_ExecuteNonQuery(strCommand, AccountName);
            }

            strCommand = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,LeaveAllotYear,DeductFunctioName)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,-" + LeaveBalance.ToString() + "," + Year + ",'" + EscapeSqlText(DeductFunctioName) + "')";
            eTime_ExecuteNonQuery(strCommand, AccountName);
        }

        #endregion

        public void UpdateIsBackgroundLeaveRunning(string IsBackgroundLeaveRunning)
        {
            string strCommand = "Update MasterSettings set IsBackgroundLeaveRunning=" + IsBackgroundLeaveRunning;
            eTime_ExecuteNonQuery(strCommand, "");
        }

        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
