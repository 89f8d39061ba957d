using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Routing;
using System.Net.Http.Formatting;
using System.Web.Http;
using log4net;
using System.Configuration;
using System.Threading.Tasks;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

namespace ASP
{
    public class global_asax : HttpApplication
    {
        private static readonly ILog log = LogManager.GetLogger("SOApplicationLogs");

        void Application_Start(object sender, EventArgs e)
        {
            // Code that runs on application startup
            System.Web.Helpers.AntiForgeryConfig.SuppressXFrameOptionsHeader = true;
            WriteLog(" Application_Start ");

            Application["IsTriledVersion"] = true;
            Application["IsValidLicenseKey"] = true;
            Application["IsValidEmployeeCount"] = true;
            Application["IsValidDeviceCount"] = true;
            Application["IsValidESSEmployeeCount"] = true;
            Application["IsValidMobilePunchGPSEmployeeCount"] = true;

            log4net.Config.XmlConfigurator.Configure();
            RegisterRoutes(RouteTable.Routes);



            SettingsDAL objSettingsDAL = new SettingsDAL(null, null);
            // Three blocks: the database settings, the routes with the push-service keys, and the
            // settings read from the database with the push collector start. A step that throws
            // skips the steps after it in its block only; the error is logged, and startup still
            // finishes.
            try
            {
                objSettingsDAL.SetIsWebApplication();
                objSettingsDAL.SetIsWebAttendance();
                objSettingsDAL.SetWebAppSqlClientSetting();
                new SmartOfficeStoreProcedureLibrary.DataAccessLayer.DatabaseSettingsManagement(null, null).SetWebAppSqlClientSetting();
                objSettingsDAL.SetDatabaseTypeSQLServer();
                objSettingsDAL.SetIsUsePushDataCollectorService();
                objSettingsDAL.SetEmployeePhotoCloudPath();
            }
            catch (Exception EX)
            {
                WriteLog("Error at application_Start-->" + EX.Message + Environment.NewLine + EX.StackTrace);
            }
            try
            {

                // Web API routes are matched in the order they are added. RestAPIRoute must stay
                // ahead of DefaultApi, and DefaultApi ahead of the shorter AIDeviceRoute, or
                // "api/v2/..." paths would bind to the wrong controller.
                System.Web.Http.RouteCollectionExtensions.MapHttpRoute(RouteTable.Routes,
              name: "RestAPIRoute",
              routeTemplate: "api/v2/WebAPI/{action}/{id}",
              defaults: new { controller = "WebApi1", id = RouteParameter.Optional }
               );
                System.Web.Http.RouteCollectionExtensions.MapHttpRoute(RouteTable.Routes,
                 name: "DefaultApi",
                 routeTemplate: "api/{controller}/{action}/{id}",
                 defaults: new { id = RouteParameter.Optional }
                  );

                System.Web.Http.RouteCollectionExtensions.MapHttpRoute(RouteTable.Routes,
             name: "AIDeviceRoute",
             routeTemplate: "api/{controller}/{id}",
             defaults: new { id = RouteParameter.Optional }
               );
                // The MVC controllers (021, the employee self-service), after the Web API routes so
                // that "api/..." stays theirs; no default controller, so "/" stays Default.aspx.
                // The devices' extension-less iclock URLs stay with their handlers (web.config).
                RouteTable.Routes.Ignore("iclock/{*pathInfo}");
                System.Web.Mvc.RouteCollectionExtensions.MapRoute(RouteTable.Routes, "Default", "{controller}/{action}/{id}",
                    new { action = "Index", id = System.Web.Mvc.UrlParameter.Optional });
                // Removing every formatter and adding back only the JSON one makes the API always
                // answer in JSON, whatever the client's Accept header asks for.
                GlobalConfiguration.Configuration.Formatters.Clear();
                GlobalConfiguration.Configuration.Formatters.Add(new JsonMediaTypeFormatter());

                #region "for PushService"
                // Each of these keys is applied only when it is present. Convert.ToBoolean throws
                // on a value that is not a boolean, which sends control to the catch.
                if (ConfigurationManager.AppSettings["IsShowPushDataCollectorLogs"] != null)
                {
                    objSettingsDAL.SetIsShowPushDataCollectorLogs(Convert.ToBoolean(ConfigurationManager.AppSettings["IsShowPushDataCollectorLogs"]));
                }
                if (ConfigurationManager.AppSettings["PushLogsDevices"] != null)
                {
                    objSettingsDAL.SetPushLogsDevices(Convert.ToString(ConfigurationManager.AppSettings["PushLogsDevices"]));
                }
                if (ConfigurationManager.AppSettings["IsBBSingleApp"] != null)
                {
                    objSettingsDAL.SetBBSingleApp(Convert.ToBoolean(ConfigurationManager.AppSettings["IsBBSingleApp"]));
                }
                if (ConfigurationManager.AppSettings["RootAllAccountAppFolder"] != null)
                {
                    objSettingsDAL.SetRootAllAccountAppFolder(Convert.ToString(ConfigurationManager.AppSettings["RootAllAccountAppFolder"]));
                }
                if (ConfigurationManager.AppSettings["ClientName"] != null)
                {
                    objSettingsDAL.SetClientName(Convert.ToString(ConfigurationManager.AppSettings["ClientName"]));
                }
                #endregion
            }
            catch (Exception EX)
            {
                WriteLog("Error at application_Start-->" + EX.Message + Environment.NewLine + EX.StackTrace);
            }
            try
            {
                objSettingsDAL.SetIsSaveAttendancePhoto();
                objSettingsDAL.SetIIsSaveUnauthorizeLogs();
                objSettingsDAL.SetGlobalMasterDetails();
                // A missing IsRunPushService key converts to false, so the collector starts only
                // when the key is set to true. It runs on a task started here and is never
                // awaited.
                if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsRunPushService"]))
                {
                    Task.Factory.StartNew(() => {
                        PushDataCollector_Service objLocal = new PushDataCollector_Service();
                        objLocal.OnRestart();
                    });
                }
            }
            catch (Exception EX)
            {
                WriteLog("Error at application_Start-->" + EX.Message + Environment.NewLine + EX.StackTrace);
            }

        }
        private void WriteLog(string Error)
        {
            log.Info(" Global.asax--->" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "--->" + Error);


        }
        void Application_End(object sender, EventArgs e)
        {
            //  Code that runs on application shutdown

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
              string CurUrl = HttpContext.Current.Request.Url.AbsolutePath.ToLower();
            // Clock-device uploads (iclock, hdata, aidata) and every /api/ path skip
            // RequestInspector, so only ordinary page requests are screened. The match is on
            // the first segment of the app-relative path, without path info.
            if (!IsExemptPath(HttpContext.Current.Request))
            {
                RequestInspector.BeginRequest(HttpContext.Current);
            }

        }

        private static bool IsExemptPath(HttpRequest request)
        {
            string[] segments = request.AppRelativeCurrentExecutionFilePath.ToLower().TrimStart('~', '/').Split('/');
            string first = System.IO.Path.GetFileNameWithoutExtension(segments[0]);
            return first == "iclock" || first == "hdata" || first == "aidata" || (segments[0] == "api" && segments.Length > 1);
        }

        void Application_Error(object sender, EventArgs e)
        {
            // Code that runs when an unhandled error occurs
            bool IsShowError = false;
            if (ConfigurationManager.AppSettings["IsShowError"] != null)
            {
                IsShowError = Convert.ToBoolean(ConfigurationManager.AppSettings["IsShowError"]);
            }
            // An empty session here is taken to mean the session has timed out, so the page's
            // null-reference failure comes from session data that has gone.
            if (HttpContext.Current.Session != null)
                if (HttpContext.Current.Session.Count == 0)
                {
                    if (IsShowError == false)
                    {
                        Exception lastError = Server.GetLastError();
                        // Only a null-reference error wrapped as an inner exception, raised while
                        // the session is empty and IsShowError is off, leads to the login
                        // redirect; every other error goes on to normal error handling.
                        if (lastError != null && lastError.InnerException != null && lastError.InnerException.Message.ToUpper().Contains("OBJECT REFERENCE NOT SET TO AN INSTANCE OF AN OBJECT"))
                        {
                            // Builds the application root URL from the request's own scheme, host
                            // and path; the port is left out only when it is 80, so an https
                            // request on 443 gets ":443" written into the URL.
                            string _url = String.Format("{0}://{1}{2}{3}/Default.aspx", HttpContext.Current.Request.Url.Scheme,
                                               HttpContext.Current.Request.Url.Host,
                                               HttpContext.Current.Request.Url.Port == 80 ? string.Empty : ":" + HttpContext.Current.Request.Url.Port,
                                               HttpContext.Current.Request.ApplicationPath);

                            // The closing tag is split as "<" + "/script>" so that the string
                            // never holds a literal closing script tag.
                            string script = "<script type='text/javascript'>" +

                                            "window.top.location.href='" + _url + "'<" +

                                            "/script>";
                              // The session is abandoned and the error cleared, so the browser
                              // receives only the redirect script instead of an error page.
                              Session.Abandon();
                            Response.Write(script);
                            Server.ClearError();

                        }
                    }
                }
        }

        void Session_Start(object sender, EventArgs e)
        {
            // Any value, even "false", turns on Lax SameSite, because only the key's presence is
            // tested.
            if (System.Configuration.ConfigurationManager.AppSettings["IsCheckSameSiteMode"] != null)
            {
                SetSessionCookieSameSiteLax();
            }
            // The Secure flag is added only for HTTPS requests, so the session cookie still works
            // over plain HTTP.
            if(Request.IsSecureConnection)
            {
                Response.Cookies["ASP.NET_SessionId"].Secure = true;
            }
            // Code that runs when a new session is started
        }

        // On its own so that Session_Start runs where System.Web has no SameSiteMode (Mono): only a
        // call of this method needs the type.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetSessionCookieSameSiteLax()
        {
            Response.Cookies["ASP.NET_SessionId"].SameSite = SameSiteMode.Lax;
        }

        void Session_End(object sender, EventArgs e)
        {
            // Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.

        }
        private void RegisterRoutes(RouteCollection routes)
        {
            // Lets "CompanyName/{ClientName}" URLs serve Default.aspx, with the client name
            // carried as a route value.
            routes.MapPageRoute("", "CompanyName/{ClientName}", "~/Default.aspx");
        }
    }
}
