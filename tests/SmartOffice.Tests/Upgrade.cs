using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

// Tests begin behind the licence check: a licensed login would run LoginDAL's upgrade steps, so
// the tests run those same steps, in the order the login calls them (read from LoginDAL.UserLogin.cs),
// on the seeded base schema. No licence is made or passed.
public static class Upgrade
{
    static readonly object Gate = new object();
    static bool done;

    public static void UseTestDatabase()
    {
        var settings = new SettingsDAL(null, null);
        settings.SetIsWebApplication();
        settings.SetWebAppSqlClientSetting(DatabaseFixture.ConnectionString);
    }

    public static void EnsureCurrent()
    {
        lock (Gate)
        {
            if (done) return;
            UseTestDatabase();
            var login = new LoginDAL(new TenantDbContext(), new SystemUser());
            var md = new MasterDetail { Version = new SettingsDAL(null, null).GetSettingsScalerStr("MasterSettings", "Version", "") };
            string source = File.ReadAllText(Path.Combine(DatabaseFixture.RepoRoot, "013_eTimeMateLibrary/src/Data_Access_Layler/LoginDAL.UserLogin.cs"));
            string chain = source.Substring(source.IndexOf("#region Update Queries"));
            chain = chain.Substring(0, chain.IndexOf("#endregion"));
            foreach (Match m in Regex.Matches(chain, @"\b(Offic\w*Suite\w+)\("))
            {
                MethodInfo step = typeof(LoginDAL).GetMethod(m.Groups[1].Value, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                object[] args = step.GetParameters().Select(p => p.ParameterType == typeof(bool) ? (object)false
                    : p.ParameterType == typeof(string) ? "" : (object)md).ToArray();
                object result = step.Invoke(login, args);
                if (result is Task task)
                {
                    task.GetAwaiter().GetResult();
                    result = task.GetType().GetProperty("Result").GetValue(task);
                    var tuple = result.GetType();
                    md = (MasterDetail)tuple.GetField("Item2").GetValue(result);
                    result = tuple.GetField("Item1").GetValue(result);
                }
                else if (args.Length > 0 && args[0] is MasterDetail) md = (MasterDetail)args[0];
                if (!string.IsNullOrEmpty((string)result)) throw new Exception(step.Name + ": " + result);
            }
            done = true;
        }
    }
}
