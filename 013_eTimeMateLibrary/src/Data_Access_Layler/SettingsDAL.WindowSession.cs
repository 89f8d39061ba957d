using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    // Called by 021's FilterDateController (a Web API call that names its account) and in no file:
    // written from that caller. The account's session lasts from CreateOtherWindowSession to
    // RemoveSession, for this object's calls only.
    public partial class SettingsDAL
    {
        /// <summary>
        /// The calls that follow go to the database of the account APIAccountName names (the
        /// cloud's account database; outside the cloud there is one database and the name changes
        /// nothing). An empty name keeps the object's own tenant.
        /// </summary>
        public void CreateOtherWindowSession(string APIAccountName)
        {
            if (!string.IsNullOrWhiteSpace(APIAccountName))
                UseTenant(new TenantDbContext { DatabaseName = APIAccountName.ToLower(), RequestCameFrom = "API" });
        }

        /// <summary>Ends the account's session: the calls go to the object's own tenant again.</summary>
        public void RemoveSession()
        {
            UseTenant(_tenantDbContext);
        }
    }
}
