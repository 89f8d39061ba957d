using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Comp-off jobs that the data collector runs for one tenant.
    /// </summary>
    public class LeaveEmployeeCompOffDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        public LeaveEmployeeCompOffDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// Lapses the approved comp-offs whose lapse days are over, then records the run in
        /// MasterSettings.LastCompOffLapseUpdatedOn so that the collector starts it once a day.
        /// </summary>
        public void ExecuteLapseCompOffProcedure()
        {
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            objEmployeeDAL.LapseCompOffExceedDate(0, "");

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            objSettingsDAL.UpdateSettingsScaler("MasterSettings", "LastCompOffLapseUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
        }
    }
}
