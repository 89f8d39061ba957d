using System;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Recomputes and stores the salary heads of every active employee on the salary structure
        /// for each month from MainEffectiveFrom to MainEffectiveTo, one employee at a time through
        /// AllotAmountToSalaryHeadsByEmployeeId. A FilterExpression narrows the employees further.
        /// </summary>
        public void AllotAmountToSalaryHeadsBySalaryStructureId(int SalaryStructureId, DateTime MainEffectiveFrom, DateTime MainEffectiveTo, String ScreenName, decimal SalaryCalendarDays = 0, bool IsCalculateEarnedGross = false, string FilterExpression = "")
        {
            string EmployeeFilter = "SalaryStructureId=" + SalaryStructureId.ToString() + " and RecordStatus=1";
            if (!string.IsNullOrWhiteSpace(FilterExpression))
                EmployeeFilter = EmployeeFilter + " and (" + FilterExpression + ")";

            foreach (string EmployeeId in GetEmployeeIdsByFilterExpression(EmployeeFilter).Split(','))
            {
                if (!string.IsNullOrWhiteSpace(EmployeeId))
                    AllotAmountToSalaryHeadsByEmployeeId(Convert.ToInt32(EmployeeId), MainEffectiveFrom, MainEffectiveTo, ScreenName, SalaryCalendarDays, decimal.Zero, IsCalculateEarnedGross);
            }
        }
    }
}
