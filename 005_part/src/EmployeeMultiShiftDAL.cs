// Written for part 005 from its caller (AssignEmployeeMultiShift.aspx.cs): a multi-shift pattern
// (up to nine shifts of MultiShifts) given to employees from Shiftdate to ToDate, one row a
// employee in MultiShiftEmployeeShift (the table that DataGridDAL's vw_MultiShiftEmployeeShift reads).
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using eTimeMate;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Holds one assignment request: a list of employees plus one date range and nine shift ids
    /// that are copied unchanged into every row AssignEmployeeMultiShift inserts.
    /// </summary>
    public class MultiShiftEmployeeShift
    {
        public int MultiShiftEmployeeShiftId { get; set; }
        /// <summary>
        /// Elements are untyped and each goes through Convert.ToInt32, so ints or numeric strings
        /// both work; a null list makes the foreach throw before anything is written.
        /// </summary>
        public ArrayList EmployeeIds { get; set; }
        /// <summary>
        /// Shiftdate and ToDate reach the query as string parameters, so any conversion to a date
        /// happens on the database side.
        /// </summary>
        public string Shiftdate { get; set; }
        public string ToDate { get; set; }
        public string LastModifiedBy { get; set; }
        /// <summary>
        /// A shift id left unset stays 0 and is still written, because all nine columns always get
        /// a value.
        /// </summary>
        public int MultiShiftId1 { get; set; }
        public int MultiShiftId2 { get; set; }
        public int MultiShiftId3 { get; set; }
        public int MultiShiftId4 { get; set; }
        public int MultiShiftId5 { get; set; }
        public int MultiShiftId6 { get; set; }
        public int MultiShiftId7 { get; set; }
        public int MultiShiftId8 { get; set; }
        public int MultiShiftId9 { get; set; }
    }
}

namespace eTimeMate_Library.Data_Access_Layler
{
    using eTimeMate_Library.ClassObj;

    public class EmployeeMultiShiftDAL : DatabaseGlobal
    {
        private readonly SystemUser objSessionSystemUser;

        public EmployeeMultiShiftDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>Stores the pattern for each employee of EmployeeIds; AccountName as in the other DALs.</summary>
        public void AssignEmployeeMultiShift(MultiShiftEmployeeShift objShift, string AccountName)
        {
            // One insert per element. An empty list writes nothing, and a repeated id gets a
            // second row. For example, three ids give three inserts with the same nine shift ids.
            foreach (object employeeId in objShift.EmployeeIds)
            {
                // Null becomes DBNull.Value because ADO.NET treats a parameter whose Value is null
                // as not supplied.
                var parameters = new List<SqlParameter>
                {
                    new SqlParameter("@EmployeeId", System.Convert.ToInt32(employeeId)),
                    new SqlParameter("@Shiftdate", objShift.Shiftdate),
                    new SqlParameter("@ToDate", objShift.ToDate),
                    new SqlParameter("@LastModifiedBy", (object)objShift.LastModifiedBy ?? System.DBNull.Value),
                };
                int[] ids = { objShift.MultiShiftId1, objShift.MultiShiftId2, objShift.MultiShiftId3, objShift.MultiShiftId4, objShift.MultiShiftId5,
                    objShift.MultiShiftId6, objShift.MultiShiftId7, objShift.MultiShiftId8, objShift.MultiShiftId9 };
                // Index i maps to @MultiShiftId(i+1), so 0 gives 1 and 8 gives 9, matching the
                // VALUES list in order.
                for (int i = 0; i < ids.Length; i++) parameters.Add(new SqlParameter("@MultiShiftId" + (i + 1), ids[i]));
                eTime_ExecuteParametrizeQuery_Cloud("insert into MultiShiftEmployeeShift(EmployeeId, Shiftdate, ToDate, LastModifiedBy, MultiShiftId1, MultiShiftId2, MultiShiftId3, MultiShiftId4, MultiShiftId5, MultiShiftId6, MultiShiftId7, MultiShiftId8, MultiShiftId9) " +
                    "values(@EmployeeId, @Shiftdate, @ToDate, @LastModifiedBy, @MultiShiftId1, @MultiShiftId2, @MultiShiftId3, @MultiShiftId4, @MultiShiftId5, @MultiShiftId6, @MultiShiftId7, @MultiShiftId8, @MultiShiftId9)", parameters, AccountName);
            }
        }
    }
}
