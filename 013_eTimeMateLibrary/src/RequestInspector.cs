/*
 * Screens each incoming ASP.NET request before a page handles it: an optional rate limit, then
 * path and file-name exemptions, then content checks on GET query strings and on urlencoded or
 * JSON POST bodies. BeginRequest decodes the text, strips Telerik/Kendo framework names with
 * SanitizeTelerikKendoNoise, and passes it to IsMalicious. IsMalicious splits the text into
 * field/value pairs, from a JSON object, a JSON array of objects or &-separated pairs, and judges
 * each one through ContenctCheck and IsMaliciousPattern. A hit or an exception ends the request
 * through RejectRequest with a JSON message and a 400, 403, 429 or 500 status. Rate-limit counts
 * live in the static RateLimitTracker dictionary, keyed by GetRateLimitKey and shared by all
 * requests.
 */
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace eTimeMate_Library
{
    /// <summary>
    /// Every member is static, so the rate-limit dictionary and flags here are shared by every
    /// request in the application domain.
    /// </summary>
    public static class RequestInspector
    {
        /// <summary>
        /// Named logger used by writelog for detection messages.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger("SOApplicationLogs");

        /// <summary>
        /// The limit BeginRequest enforces per key and window: the 101st request inside one window
        /// gets a 429.
        /// </summary>
        public const int MaxRequestsPerWindow = 100;
        public static readonly int MaxRequestsPerMinute = 20;

        public static readonly object _rateLock = new object();
        /// <summary>
        /// Keyed by the ip_session_path string from GetRateLimitKey. BeginRequest updates each
        /// entry's Count and WindowStart in place and removes stale entries.
        /// </summary>
        public static readonly ConcurrentDictionary<string, RateLimitEntry> RateLimitTracker = new ConcurrentDictionary<string, RateLimitEntry>();
        /// <summary>
        /// Length of one counting window. Entries older than this plus one minute (six minutes) are
        /// pruned.
        /// </summary>
        public static readonly TimeSpan RateLimitWindow = TimeSpan.FromMinutes(5);
        /// <summary>
        /// False by default. While false, the tracker is never read or written.
        /// </summary>
        public static bool IsEnableRateLimit = false;
        /// <summary>
        /// Runs the checks in a fixed order: rate limit, path exemptions, file-name exemptions,
        /// then body inspection. Because the rate limit comes first, static-file requests also
        /// count toward it when it is enabled. The method returns without writing anything when the
        /// request passes.
        /// </summary>
        public static void BeginRequest(HttpContext context)
        {
            var request = context?.Request;
            var response = context?.Response;

            // A missing context, request or response skips every check.
            if (request == null || response == null) return;

            // Lowercased last path segment, e.g. "/App/Employee.aspx" gives "employee.aspx". It is
            // used for the file-name exemption and as the page key for IsMalicious.
            var fileName = Path.GetFileName(request.Url.AbsolutePath.ToLowerInvariant());

            // Exceptions from reading streams or from the rate-limit code land in the catch below
            // and produce a 500. IsMalicious handles its own parse errors.
            try
            {
                if (IsEnableRateLimit)
                {
                    var ip = GetRateLimitKey(request);
                    if (RateLimitTracker.TryGetValue(ip, out var entry))
                    {
                        // Inside the window the count keeps rising even after the limit is passed.
                        // With Count at 100, the next request makes it 101 and is rejected, as is
                        // every later one until the window expires.
                        if (DateTime.UtcNow - entry.WindowStart <= RateLimitWindow)
                        {
                            if (++entry.Count > MaxRequestsPerWindow)
                            {
                                RejectRequest(response, "Rate limit exceeded. Please try again later.", 429);
                                return;
                            }
                        }
                        else
                        {
                            // Window expired: counting restarts, with this request as the first.
                            entry.Count = 1;
                            entry.WindowStart = DateTime.UtcNow;
                        }
                    }
                    else
                    {
                        // First request for this key starts a new window.
                        RateLimitTracker[ip] = new RateLimitEntry { Count = 1, WindowStart = DateTime.UtcNow };
                    }

                    // Cleanup stale entries
                    var staleKeys = RateLimitTracker
                        .Where(kvp => DateTime.UtcNow - kvp.Value.WindowStart > RateLimitWindow.Add(TimeSpan.FromMinutes(1)))
                        .Select(kvp => kvp.Key)
                        .ToList();

                    // The whole dictionary is scanned on every rate-limited request, so cleanup
                    // cost grows with the number of tracked keys.
                    foreach (var staleKey in staleKeys)
                    {
                        RateLimitTracker.TryRemove(staleKey, out _);
                    }
                }

                // request.Path lowercased for the substring and suffix tests below.
                var path = request.Path.ToLowerInvariant();

                // A path containing any of these fragments skips all content checks. The matching
                // is substring-based, so "/formula/" exempts every path under that folder.
                var ignoredPathFragments = new[]
                {
                    ".axd", ".ashx", "webresource.axd", "scriptresource.axd","messagesettings.aspx", "mailsettings.aspx",
                    "telerik.web.ui.webresource.axd", "telerik.web.ui.progresshandler.ashx", "telerik.raduploadprogresshandler.ashx",
                    "trace.axd", "elmah.axd", "telerik.radscriptmanager", "telerik.scriptmanager","/formula/", "employeesalarysheet.aspx"
                };

                // Suffix matches on the lowercased path for static assets.
                var ignoredExtensions = new[]
                {
                    ".js", ".css", ".png", ".jpg", ".jpeg", ".gif", ".svg", ".woff", ".woff2", ".ttf", ".ico", ".eot", ".map", ".mp4", ".webm"
                };

                if (ignoredPathFragments.Any(h => path.Contains(h)) || ignoredExtensions.Any(ext => path.EndsWith(ext)))
                    return;

                var ignoredFileNames = new[]
                {
                    "approvedeclinependingapproval" // Allow special characters on this page
                };

                // fileName keeps its extension (for example "approvedeclinependingapproval.aspx"),
                // so this exact-match lookup compares the name without its extension.
                if (Array.IndexOf(ignoredFileNames, Path.GetFileNameWithoutExtension(fileName)) >= 0)
                    return;

                // Special check for Telerik Web Resource (.axd)
                if (path.EndsWith(".axd"))
                {
                    var allowedParams = new[] { "d", "t", "key", "v", "url" };

                    foreach (var keyParam in allowedParams)
                    {
                        var value = request.QueryString[keyParam];
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (!IsValidToken(value) || HasRedirectPattern(value))
                            {
                                RejectRequest(response, "Forbidden", 403);
                                return;
                            }
                        }
                    }

                    return; // Skip other checks for Telerik AXD
                }

                // QueryString.ToString() gives the encoded form of the collection, so the text is
                // URL-decoded here. IsMalicious decodes each value once more. Because of this
                // first decode, an encoded & or = inside a value becomes a real separator when the
                // pairs are split.
                if (request.HttpMethod == "GET" && request.QueryString.HasKeys())
                {
                    var queryString = SanitizeTelerikKendoNoise(
                        HttpUtility.UrlDecode(request.QueryString.ToString())
                    );
                    if (IsMalicious(queryString, fileName))
                    {
                        RejectRequest(response, "Malicious content detected in query string.", 400);
                        return;
                    }
                }
                else if (request.HttpMethod == "POST" && request.ContentLength > 0)
                {
                    if (request.ContentType != null && request.ContentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
                    {
                        // The stream is rewound before and after reading so the page handler can
                        // still read the body. The final true (leaveOpen) keeps the stream open
                        // when the reader is disposed.
                        request.InputStream.Position = 0;
                        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8, true, 1024, true))
                        {
                            string body = reader.ReadToEnd();
                            request.InputStream.Position = 0;

                            // The urlencoded body is decoded once here and again per value inside
                            // IsMalicious.
                            if (IsMalicious(
                                SanitizeTelerikKendoNoise(
                                    HttpUtility.UrlDecode(body)
                                ), fileName
                            ))
                            {
                                RejectRequest(response, "Malicious content detected in form data.", 400);
                                return;
                            }
                        }
                    }
                    else if (request.ContentType?.Contains("application/json") ?? false)
                    {
                        request.InputStream.Position = 0;
                        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8, true, 1024, true))
                        {
                            string body = reader.ReadToEnd();
                            request.InputStream.Position = 0;

                            // JSON bodies are not URL-decoded, only stripped of framework names.
                            if (IsMalicious(SanitizeTelerikKendoNoise(body), fileName))
                            {
                                RejectRequest(response, "Malicious content detected in JSON payload.", 400);
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any unexpected failure ends the request with a generic 500 JSON message.
                RejectRequest(response, "Error processing request.", 500);
            }
        }
        /// <summary>
        /// Case-insensitive substring test for URLs, location writes, "redirect", script tags,
        /// data:text/html and eval(. For example, "ReturnRedirect" returns true.
        /// </summary>
        public static bool HasRedirectPattern(string input)
        {
            if (string.IsNullOrEmpty(input))
                return false;

            var lower = input.ToLowerInvariant();

            return lower.Contains("http://")
                || lower.Contains("https://")
                || lower.Contains("window.location")
                || lower.Contains("document.location")
                || lower.Contains("redirect")
                || lower.Contains("<script")
                || lower.Contains("data:text/html")
                || lower.Contains("eval(");
        }

        /// <summary>
        /// Returns the first entry of X-Forwarded-For, e.g. "a, b" gives "a", otherwise
        /// REMOTE_ADDR. GetRateLimitKey reads REMOTE_ADDR directly instead.
        /// </summary>
        public static string GetClientIp(HttpRequest request)
        {
            string ip = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (!string.IsNullOrEmpty(ip))
                return ip.Split(',')[0];
            return request.ServerVariables["REMOTE_ADDR"];
        }
        /// <summary>
        /// Clears any buffered output and writes {"Message":...} as JSON. The callers here never
        /// pass statusDescription, so it stays "Bad Request" even with 403, 429 or 500.
        /// CompleteRequest goes through HttpContext.Current rather than the given response and
        /// skips the rest of the pipeline up to EndRequest.
        /// </summary>
        public static void RejectRequest(HttpResponse response, string message, int statusCode, string statusDescription = "Bad Request")
        {
            response.Clear();
            response.Cache.SetCacheability(HttpCacheability.NoCache);
            response.StatusCode = statusCode;
            response.StatusDescription = statusDescription;
            response.ContentType = "application/json";
            // Asks IIS not to replace this JSON body with its own custom error page.
            response.TrySkipIisCustomErrors = true;
            response.Write(JsonConvert.SerializeObject(new { Message = message }));
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }

        /// <summary>
        /// Prefixes a local timestamp and a fixed tag, then logs at Info level.
        /// </summary>
        private static void writelog(string strMessage)
        {
            var str = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "-->RequestInspector-->" + strMessage;
            log.Info(str);
        }
        /// <summary>
        /// Returns true when any field/value pair in input is judged malicious. url is the
        /// lowercased file name from BeginRequest. Blank input is accepted.
        /// </summary>
        public static bool IsMalicious(string input, string url)
        {
            if (string.IsNullOrWhiteSpace(input))
                return false;

            input = input.Trim();

            // Field-level whitelist by screen
            var screenFieldWhitelist = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
            {
                ["employeeitsummarydetails.aspx"] = new[] { "txt_Description", "txt_Remarks" },
            };

            // If the raw text mentions any listed field name anywhere, the whole input is
            // accepted, not just that field. On employeeitsummarydetails.aspx, any body containing
            // "txt_Description" skips every check.
            if (screenFieldWhitelist.TryGetValue(url, out var allowedFields))
            {
                foreach (var field in allowedFields)
                {
                    if (input.IndexOf(field, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return false; // Skip checking this value
                    }
                }
            }

          

            // Exact field names, after lowercasing, that ContenctCheck skips entirely.
            var knownSafeBlobFields = new[] {
                    "metadata", "token", "signature", "keydata","importdialog_c_fleup_path", "dlfilename", "uploadedfiles", "radwindow_importleaves_c_fleup_path"
                };
            // Also exact-name matches that ContenctCheck skips entirely.
            var FullSafeFields = new[] {
                    "btn_deleteduplicatevalue","2_tssm","1_tssm","tssm", "documenttemplate","apiprivatekey","expression","locationfulladdress","formulaexpression","permanentaddress",
                    "residentialaddress","txt_lemp","title","btn_deleteallselected","fieldname","documenttitle","youtubelink","mailapprovalurl","exitanswerlink",
                    "mailsettingsdialog$c$txt_username", "hdn_allserialnumber", "objperform_reviewformquestionairelist",
            
                };
            var whitelistFields = new[] { 
                "description", "remarks","reason","managerremarks","scriptmanager1",
                    "scriptmanager", "radscriptmanager1", "radscriptmanager", "hdn_actionname", "__combinedscripts_","password", "pass", "pwd", "sqlpass", "txt_sqlpass",
                    "oraclepassword", "email", "metadata", "personalemail", "personalemailid", "officialemail", "workemail", "address", "employeename",
                    "escalationmailids", "accountholder", "esidispensary", "ifsccode", "nameonaadhar", "nameasperaadhar", "lastname", "loginname", "staffname",
                    "staffcode", "employeecode", "fathername", "mothername", "spousename", "txt_pemp", "txt_personalmailid", "mailid", "testmailid", "txt_login",
                    "txt_mailid","departmentsname"
            };

            // If a value mentions one of these grid-state names and contains nothing from
            // patterns2, the field is skipped.
            var TelerikGridUIStateFields = new[]{
                "resizedcolumns", "resizedcontrol", "selectedindexes", "selectedcellsindexes",
                    "unselectableitemsindexes", "hidedcolumns", "showedcolumns", "groupcolsstate", "lastselecteditemindex", "selectedtogglestateindex"
            };

            // Prefix matches. The "_" entry alone exempts every field whose name starts with an
            // underscore, including "__viewstate".
            var safeFrameworkFields = new[] {
                "__viewstate", "__eventvalidation", "__combinedscripts_", "__requestverificationtoken",
                    "scriptmanager1", "scriptmanager", "_", "__eventtarget", "__eventargument", "1_tssm",  "_"
            };

            // Checked as plain substrings anywhere in a value. A single apostrophe, ";", "&", "@"
            // or "|" is therefore enough to reach IsMaliciousPattern.
            var SQLSpecialKeywords = new[]
            {
                // SQL Server / MySQL version detection & introspection
                "version()", "user()", "database()", "@@version", "@@servername", "db_name()", ".system","'" , "sh -", "/bin/sh", "bash -", "/bin/bash",
                    "|", "&", "&&", "||","`", "$(", "${", "sleep(", "benchmark(", "if(", "while(", "loop(", "ping -", "system(", "include(", "require(", "load_file(", "file_get_contents(", "base64_decode(","--" , ";--" , ";" ,"'--" , "/*" , "*/" , "@@" , "@" , "char(" , "nchar(" , "varchar(" , "nvarchar(" , "cast("
           };

            // Checked only as whole space-separated tokens. "select" in "please select one"
            // matches, but "selected" does not.
            var patterns = new[] {
                    "<script", "javascript:", "onerror=", "onload=", "<iframe", "<object", "<embed",
                    "<img", "<svg", "<link", "<style", "<body", "<base", "document.cookie", "document.write",
                    "window.location", "eval(", "alert(", "prompt(", "confirm(","--" , ";--" , ";" ,"'--" , "/*" , "*/" , "@@" , "@" , "char(" , "nchar(" , "varchar(" , "nvarchar(" , "cast(" , 
                     "sys." , "sysobjects" , "syscolumns" , "table" , "union select" , "waitfor delay" , "sp_configure" , "xp_cmdshell" , "dbcc" , "'" ,
                     "cmd.exe" , "powershell" , "/bin/sh" , "/bin/bash","|", "&", "&&", "||","`", "$(", "${",
                     "wget", "curl", "netcat", "nmap", "sleep(", "sleep ", "benchmark(", "if(", "while(", "loop(", "nslookup", "system(", "include(", "require(", "load_file(", "file_get_contents(", "base64_decode(",
                     "sh", "bash", "ping", "alter", "create", "declare", "delete", "drop", "execute", "cursor","exec", "fetch",  "insert", "kill", "open", "select", "update", "nslookup"
                };
            // Same list without the bare SQL and shell words. It is used as a substring test for
            // the Telerik-state and apostrophe-with-tilde exemptions.
            var patterns2 = new[] {
                    "<script", "javascript:", "onerror=", "onload=", "<iframe", "<object", "<embed",
                    "<img", "<svg", "<link", "<style", "<body", "<base", "document.cookie", "document.write",
                    "window.location", "eval(", "alert(", "prompt(", "confirm(","--" , ";--" , ";" ,"'--" , "/*" , "*/" , "@@" , "@" , "char(" , "nchar(" , "varchar(" , "nvarchar(" , "cast(" , 
                     "sys." , "sysobjects" , "syscolumns" , "table" , "union select" , "waitfor delay" , "sp_configure" , "xp_cmdshell" , "dbcc" , "'" ,
                     "cmd.exe" , "powershell" , "/bin/sh" , "/bin/bash","|", "&", "&&", "||","`", "$(", "${",
                     "wget", "curl", "netcat", "nmap", "sleep(", "sleep ", "benchmark(", "if(", "while(", "loop(", "nslookup", "system(", "include(", "require(", "load_file(", "file_get_contents(", "base64_decode("
                };

            try
            {
                // 🔍 JSON-style payload
                if ((input.StartsWith("{") && input.EndsWith("}")) || (input.StartsWith("[") && input.EndsWith("]")))
                {
                    // Only arrays that start with "[{" are read as a list of objects. Another
                    // array such as "[1,2]" fails to deserialize as a dictionary and is rejected
                    // through the catch.
                    if (input.StartsWith("[{"))
                    {
                        var dictArr = JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(input);
                        foreach (var dict in dictArr)
                        {
                            foreach (var kvp in dict)
                            {
                                // Nested objects and arrays arrive as Json.NET tokens, and their
                                // ToString() JSON text is checked as one value.
                                if (string.IsNullOrWhiteSpace(kvp.Key) || kvp.Value == null) continue;

                                if (ContenctCheck(kvp.Key, kvp.Value.ToString(), false, ref patterns, ref patterns2, ref whitelistFields, ref safeFrameworkFields, ref knownSafeBlobFields, ref FullSafeFields, ref SQLSpecialKeywords, in TelerikGridUIStateFields))
                                {
                                    writelog("kvp.Key-->" + kvp.Key);
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        var dict = JsonConvert.DeserializeObject<Dictionary<string, object>>(input);
                        foreach (var kvp in dict)
                        {
                            if (string.IsNullOrWhiteSpace(kvp.Key) || kvp.Value == null) continue;

                            if (ContenctCheck(kvp.Key, kvp.Value.ToString(), false, ref patterns, ref patterns2, ref whitelistFields, ref safeFrameworkFields, ref knownSafeBlobFields, ref FullSafeFields, ref SQLSpecialKeywords, in TelerikGridUIStateFields))
                            {
                                writelog("kvp.Key-->" + kvp.Key);
                                return true;
                            }
                        }
                    }
                    // Parsed JSON with no flagged pair is accepted here without the key=value pass
                    // below.
                    return false; // valid JSON and not malicious
                }

                // 🔍 Key=value pair payload (e.g. form fields, query string)
                var rawPairs = input.Split('&');
                foreach (var pair in rawPairs)
                {
                    // Splits at the first '=' only, so "a=b=c" gives field "a" and value "b=c".
                    // Pieces without '=' are ignored.
                    var kv = pair.Split(new[] { '=' }, 2);
                    if (kv.Length == 2)
                    {
                        var field = kv[0];
                        var value = HttpUtility.UrlDecode(kv[1] ?? "");
                        // isQueryString is true for every non-JSON input, so form bodies also get
                        // the open-redirect check.
                        if (ContenctCheck(field, value, true, ref patterns, ref patterns2, ref whitelistFields, ref safeFrameworkFields, ref knownSafeBlobFields, ref FullSafeFields, ref SQLSpecialKeywords, in TelerikGridUIStateFields))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the input length is logged. Any parse or check failure counts as malicious.
                writelog("Error occured-->" + ex.Message + " and Input length-->" + input.Length);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Decides one field/value pair. Both are lowercased and trimmed, and SQL block comments
        /// are removed from the value first. Exemptions are then tried in order, followed by the
        /// redirect, whole-token and substring checks.
        /// </summary>
        private static bool ContenctCheck(string field, string value, bool isQueryString, ref string[] patterns, ref string[] patterns2, ref string[] whitelistFields, ref string[] safeFrameworkFields, ref string[] knownSafeBlobFields, ref string[] FullSafeFields, ref string[] SQLSpecialKeywords, in string[] TelerikGridUIStateFields)
        {
            field = field?.ToLowerInvariant()?.Trim();
            value = NormalizeForSqlInjection(value?.ToLowerInvariant()?.Trim());
            if (string.IsNullOrWhiteSpace(field))
                return false;

            if (string.IsNullOrWhiteSpace(value))
                return false;

            // Skip dynamic or known safe fields
            if (safeFrameworkFields.Any(f => field.StartsWith(f)) || field.Contains("updatepanel"))
                return false;

            if (knownSafeBlobFields.Contains(field))
                return false;

            if (FullSafeFields.Contains(field))
                return false;

            // 🔐 Skip Telerik hidden state fields
            if (TelerikGridUIStateFields.Any(f => value.IndexOf(f, StringComparison.OrdinalIgnoreCase) >= 0)
                && !patterns2.Any(p => value.Contains(p)))
                return false;

            if (field == "btn_deleteduplicatevalue" || field == "2_tssm")
                return false;
            // 🔐 Skip known long encrypted/base64 strings

            if (value.Length > 200 && Regex.IsMatch(value, @"^([a-zA-Z0-9+/= \t\r\n\.:,_-]+)$"))
            {
                if (field == "_" || field == "1_TSSM" || field.StartsWith("__combinedscripts") || field.Contains("scriptmanager"))
                    return false;
            }
            // Basic open redirect protection
            if (field != "hdn_serverurl" && isQueryString && ContainsOpenRedirectPattern(value)
                && !field.Contains("returnurl") && !field.Contains("next") && !field.Contains("redirect"))
            {
                writelog("field-->" + field);
                return true;
            }

            // Splits on single spaces only, so tabs and newlines stay inside tokens and can hide a
            // whole-word pattern.
            var valueTokens = value.Split(' ');
            // Check suspicious patterns
            foreach (var pattern in patterns)
            {
               
                // The first matching pattern decides the outcome. No later pattern is tried
                // whatever IsMaliciousPattern returns.
                if (valueTokens.Contains(pattern)) // matched exact word, avoid false positives like 'table'
                {
                    return IsMaliciousPattern(field, value, pattern, ref patterns2, ref whitelistFields, ref safeFrameworkFields);
                }
            }
            // Reached only when no whole-token pattern matched. Again the first substring hit
            // decides the outcome.
            foreach (var pattern in SQLSpecialKeywords)
            {
                if (value.Contains(pattern))
                {
                    return IsMaliciousPattern(field, value, pattern, ref patterns2, ref whitelistFields, ref safeFrameworkFields);
                }
            }
            return false;
        }
        /// <summary>
        /// Makes the final call once a pattern matched. It returns false only for the specific
        /// exemptions below, otherwise it logs and returns true.
        /// </summary>
        private static bool IsMaliciousPattern(string field, string value, string pattern, ref string[] patterns2, ref string[] whitelistFields, ref string[] safeFrameworkFields)
        {
            // An apostrophe is allowed when it is the only patterns2 hit and the value also has a
            // "~". For example, "x'y~z" passes.
            if (pattern == "'" && patterns2.Count(p => value.Contains(p)) == 1 && value.Contains("~"))
            {
                return false;
            }
            // IsSqlKeyword lists words with a trailing space and ignores it when comparing, so
            // patterns from the whole-token loop also match.
            bool sqlKeywords = IsSqlKeyword(pattern);
            // Only these operator patterns and IsSqlKeyword words can be excused by a whitelisted
            // field. "please select one" in "txt_remarks" passes, while "<script" in the same
            // field does not.
            bool sqlSpecialKeywords = pattern == "|" || pattern == "&&" || pattern == "||"
                || pattern == "@" || pattern == "#" || pattern == "$" || pattern == "if(";
            // Substring match on the whitelist, prefix match on framework fields, plus ViewBag and
            // the delete-all button.
            bool isSafeField = whitelistFields.Any(w => field.Contains(w)) ||
                               safeFrameworkFields.Any(f => field.StartsWith(f)) ||
                               field.Contains("viewbag") || value.Contains("@viewbag") || // Skip ViewBag
                               field.Contains("btn_deleteallselected"); // Skip field


            if ((sqlKeywords || sqlSpecialKeywords) && isSafeField)
            {
                return false;
            }

            // Special allowance: approval remarks
            if (value.Contains("---") && field == "remarks" && HttpContext.Current.Request.Url.AbsoluteUri.Contains("ApproveDeclinePendingApproval") && !value.Contains(";"))
            {
                return false; // ApproveDeclinePendingApproval - remarks
            }

            // Formula-like fields may contain brace expressions as long as there is no semicolon.
            if ((field.Contains("formula") || field.Contains("expression") || field.Contains("component")))
            {
                if (value.Contains("{") && value.Contains("}") && !value.Contains(";"))
                {
                    return false; // Formula Screen
                }
            }
            // Values of fields whose names contain "pass" or "pwd" are masked as *** in the log.
            writelog("pattern-->" + pattern + " and value-->" + (field.Contains("pass") || field.Contains("pwd") ? "***" : value));
            return true;
        }
        /// <summary>
        /// Returns true for values of at least 80 characters that look like base64, three
        /// dot-separated segments, 64 or more hex digits, or a Telerik-style blob with whitespace.
        /// Shorter values always return false.
        /// </summary>
        public static bool IsLikelySafeEncodedBlob(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            if (value.Length < 80)
                return false;

            // Regex checks for Base64, JWT, and hex blobs
            bool isBase64 = Regex.IsMatch(value, @"^[a-zA-Z0-9+/=]{80,}$");
            bool isJwt = Regex.IsMatch(value, @"^[a-zA-Z0-9-_]+\.[a-zA-Z0-9-_]+\.[a-zA-Z0-9-_]+$");
            bool isHex = Regex.IsMatch(value, @"^[a-fA-F0-9]{64,}$");
            bool isTelerikBlob = Regex.IsMatch(value, @"^[a-zA-Z0-9_\-\/+=\s]{80,}$"); // spaces matter!

            return isBase64 || isJwt || isHex || isTelerikBlob;
        }

        public static string NormalizeForSqlInjection(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return input;

            // Remove SQL block comments
            input = Regex.Replace(input, @"/\*.*?\*/", "", RegexOptions.Singleline);

            return input;
        }
        /// <summary>
        /// Trims each listed word before comparing, so "select" and "ping" match. The array is
        /// rebuilt on every call.
        /// </summary>
        public static bool IsSqlKeyword(string pattern)
        {
            return new[] { "alter ", "create ", "declare ", "delete ", "drop ", "execute ", "fetch ", "insert ", "kill ", "open ", "select ", "update ", "|", "&&", "||", "ping " }.Any(k => k.TrimEnd() == pattern);
        }
        /// <summary>
        /// Removes the listed framework names, case-insensitively and as literal text, wherever
        /// they occur. "__VIEWSTATE=abc" becomes "=abc", which IsMalicious then skips because its
        /// field name is empty.
        /// </summary>
        public static string SanitizeTelerikKendoNoise(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return input;

            // Remove known Telerik/Kendo auto-generated field tokens
            var tokenRegex = new[]
            {
                @"RadScriptManager1", @"__VIEWSTATE", @"__EVENTVALIDATION",
                @"__EVENTTARGET", @"__EVENTARGUMENT", @"__ASYNCPOST",
                @"RadWindowManager", @"_ClientState", @"RadStyleSheetManager",
                @"TSM", @"telerik.web.ui",
                "FilterTextBox",
            };

            foreach (var ignoredToken in tokenRegex)
            {
                input = Regex.Replace(input, Regex.Escape(ignoredToken), "", RegexOptions.IgnoreCase);
            }

            return input;
        }
        /// <summary>
        /// Lowercases the value, then tests fixed substrings and the pattern "return" or "redirect"
        /// followed by optional whitespace and "=".
        /// </summary>
        public static bool ContainsOpenRedirectPattern(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            var normalized = value.ToLowerInvariant();

            return normalized.Contains("http://")
                || normalized.Contains("https://")
                || normalized.Contains("window.location")
                || normalized.Contains("document.location")
                || normalized.Contains("location.replace")
                || normalized.Contains("location.href")
                || normalized.Contains("url=")
                || Regex.IsMatch(normalized, @"(return|redirect)[\s]*=", RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Builds REMOTE_ADDR, session id (or "nosession") and lowercased path into one key, so
        /// each session is limited separately on each page.
        /// </summary>
        public static string GetRateLimitKey(HttpRequest request)
        {
            var ip = request.ServerVariables["REMOTE_ADDR"];

            var sessionId = HttpContext.Current?.Session?.SessionID ?? "nosession";
            var path = request.Url.AbsolutePath.ToLowerInvariant();

            return $"{ip}_{sessionId}_{path}";
        }
        /// <summary>
        /// Accepts 10 to 200 characters of letters, digits, underscore or hyphen. A 9-character
        /// token, or any token containing "+", fails.
        /// </summary>
        public static bool IsValidToken(string token)
        {
            return Regex.IsMatch(token, @"^[a-zA-Z0-9_\-]{10,200}$");
        }
    }
}
