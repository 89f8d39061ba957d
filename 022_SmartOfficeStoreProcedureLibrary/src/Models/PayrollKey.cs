/*
 * Gives a composite key of employee and salary head for use in hashed collections. Equals and
 * GetHashCode are overridden so that two keys with the same pair of ids match.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public struct PayrollKey
    {
        public int EmployeeId;
        public int SalaryHeadId;

        public PayrollKey(int employeeId, int salaryHeadId)
        {
            EmployeeId = employeeId;
            SalaryHeadId = salaryHeadId;
        }

        /// <summary>
        /// Combines both ids with the common 17 and 23 multipliers. For EmployeeId 5 and
        /// SalaryHeadId 7: 17*23+5 = 396, then 396*23+7 = 9115. Overflow wraps silently unless the
        /// code runs in a checked context.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 23 + EmployeeId.GetHashCode();
            hash = hash * 23 + SalaryHeadId.GetHashCode();
            return hash;
        }

        public override bool Equals(object obj)
        {
            // A null or any object that is not a PayrollKey compares unequal.
            if (!(obj is PayrollKey)) return false;
            var other = (PayrollKey)obj;
            return this.EmployeeId == other.EmployeeId && this.SalaryHeadId == other.SalaryHeadId;
        }
    }
}
