// Written for part 005 from its caller (ProjectMaster.aspx.cs): the data layer of the attendance
// projects (table AttProjects, listed through DataGridDAL "AttProjects", model ClassObj.AttProject).
using System.Collections.Generic;
using System.Data.SqlClient;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class AttProjectDAL : DatabaseGlobal
    {
        private readonly SystemUser objSessionSystemUser;

        public AttProjectDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            objSessionSystemUser = objSystemUser;
        }

        public string DeleteProject(int ProjectId)
        {
            eTime_ExecuteParametrizeQuery_Cloud("Delete From AttProjects where ProjectId=@ProjectId",
                new List<SqlParameter> { new SqlParameter("@ProjectId", ProjectId) });
            return "Project Deleted Successfully.";
        }
    }
}
