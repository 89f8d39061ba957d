/*
 * Holds only a constructor that passes the tenant to DatabaseGlobal and keeps the tenant and
 * session user in fields; it defines no queries.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class MigrationDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        public MigrationDAL(TenantDbContext tenant,SystemUser objSystemUser):base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }
    }
}
