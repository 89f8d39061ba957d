using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Counts of multi shifts that 007's MultiShiftPresentAbsentCountReport reads, written for this
    /// build from that page: how many shift slots a day has.
    /// </summary>
    public class MultiShiftDAL : DatabaseGlobal
    {
        public MultiShiftDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
        }

        /// <summary>The usable multi shifts (the rows of vw_MultiShift).</summary>
        public int GetMultiShiftCount()
        {
            return eTime_ExecuteScalarInt_Parameterize("select count(*) from MultiShifts where RecordStatus=1 and IsNonUsableMultiShift=0", "");
        }

        /// <summary>The slots (MultiShiftId1..9) that hold a shift in the employee's latest multi-shift assignment; 0 without one.</summary>
        public int GetMultiShiftCountByEmployeeId(int EmployeeId)
        {
            DataTable dt = eTime_ExecuteDataTable_Parameterize("select * from MultiShiftEmployeeShift where EmployeeId=@EmployeeId order by MultiShiftEmployeeShiftId desc", "", ("@EmployeeId", EmployeeId));
            int count = 0;
            if (dt.Rows.Count > 0)
            {
                for (int k = 1; k <= 9; k++)
                {
                    if (dt.Rows[0]["MultiShiftId" + k] != DBNull.Value && Convert.ToInt32(dt.Rows[0]["MultiShiftId" + k]) > 0) count++;
                }
            }
            return count;
        }
    }
}
