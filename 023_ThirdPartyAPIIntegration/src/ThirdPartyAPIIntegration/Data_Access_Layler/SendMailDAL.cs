/*
 * Sends email over several transports and fills in missing addresses on device log records. A send
 * is routed in a fixed order: when SettingsDAL reports a cloud app, the fields are posted as JSON
 * to a remote relay through SendMail_API; otherwise a host whose lowercased name contains
 * "office365" goes through MailKit with STARTTLS; any other host goes through System.Net.Mail
 * SmtpClient. Depending on the method, the result is a bool, a (success, detail) tuple, or a
 * status string that carries the exception text on failure. FillBlankLocation is the one instance
 * method. It uses the tenant context and session user from the constructor to query one month of
 * device logs and reverse-geocode each row through GetAddressFromCoordinates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using MailKit.Security;
using MimeKit;
using Newtonsoft.Json;
using RestSharp;

namespace ThirdPartyAPIIntegration.Data_Access_Layler
{
    /// <summary>
    /// Passes the tenant context to the shared database base class. Every mail method is static and
    /// works without an instance or a database context.
    /// </summary>
    public class SendMailDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// The tenant context and session user are kept only so FillBlankLocation can build
        /// DeviceDAL, DataGridDAL and SettingsDAL for the same tenant and user.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        public SendMailDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// Selects one month of the organisation device's logs that have latitude and longitude but
        /// a null or empty location. It looks up an address for each row and writes it back to that
        /// month's log table. The result is a status string, not an exception: success text, a "no
        /// records" text, or the message of the first exception raised.
        /// </summary>
        public string FillBlankLocation(string Month, string Year, string AccountName = "")
        {
            var objProductData = new eTimeMate_Library.Data_Access_Layler.DeviceDAL(_tenantDbContext, objSessionSystemUser);
            // This device id limits the grid filter below to logs from this one device.
            var orgDeviceid = objProductData.GetMEDeviceId();
            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // A blank month or year falls back to the current date's value, formatted as a
            // two-digit month such as "03" and a four-digit year.
            if (string.IsNullOrWhiteSpace(Month))
                Month = DateTime.Now.ToString("MM");
            if (string.IsNullOrWhiteSpace(Year))
                Year = DateTime.Now.ToString("yyyy");
            try
            {
                // Month is used as given, so "3" and "03" both work here. A non-numeric month or
                // year makes Convert.ToInt16 throw, and the outer catch returns that message.
                // DaysInMonth sets the last day of the range: for Month "02" the range ends on day
                // 29 in a leap year and on day 28 otherwise, at 23:59.
                string FromDate = Year + "-" + Month.ToString() + "-01" + " 00:00";
                string ToDate = Year + "-" + Month.ToString() + "-" + DateTime.DaysInMonth(Convert.ToInt16(Year), Convert.ToInt16(Month.ToString())).ToString() + " 23:59"; ;
                // This filter is sent as query text to the grid. It keeps the month range, this
                // device, a location that is null or empty, and coordinates that are neither null
                // nor empty, ordered newest first.
                string GridCondition = "LogDate between '" + FromDate + "' and '" + ToDate + "' and Devices.DeviceId=" + orgDeviceid.ToString() + " and (LogRecordLocation is  null or LogRecordLocation='') " +
                    " and Lattitude is not null and  Longitude <>'' and  Lattitude <> '' and  Longitude is not null order by LogDate desc";
                // The table name is rebuilt from the parsed start date, so the month loses any
                // leading zero. Month "03" gives DeviceLogs_3_ followed by the year, and the
                // update below writes to that table.
                string OutPutLogTable = "DeviceLogs_" + Convert.ToDateTime(FromDate).Month.ToString() + "_" + Convert.ToDateTime(FromDate).Year.ToString();
                var dataGridRecordsWithMaxRecords = objDataGridDAL.getDataGridRecordsWithMaxRecords("DeviceLogCloud", GridCondition, 0, FromDate, ToDate, AccountName);
                SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                // An empty result returns its own message, so callers can tell "nothing to fill"
                // apart from a completed run.
                if (dataGridRecordsWithMaxRecords.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in dataGridRecordsWithMaxRecords.Rows)
                    {
                        try
                        {
                            var RecordAddress = GetAddressFromCoordinates(Convert.ToDouble(dataRow["Lattitude"]), Convert.ToDouble(dataRow["Longitude"]));
                            // Single quotes are stripped from the address before it is stored.
                            RecordAddress = RecordAddress.Replace("'", "");
                            var BiometricLogId = dataRow["BiometricLogId"].ToString();
                            objProductData.UpdateDeviceLogRecordLocation(BiometricLogId, OutPutLogTable, RecordAddress,AccountName);
                        }
                        catch (Exception ex)
                        {
                            // Returning here stops the loop. Rows handled before the failing row
                            // keep their new location, and later rows stay blank until the next
                            // run.
                            return ex.Message;

                        }
                    }

                    return "Device Log Record Update Successfully.";
                }
                else
                {
                    return "No Log Record Exists with blank location.";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Sends a GET to the geocoding service with latitude and longitude as query parameters and
        /// reads the "address" field of the JSON reply. Every exception, such as a null or non-JSON
        /// body or a failed dynamic lookup, is swallowed and the method returns an empty string.
        /// Callers therefore cannot tell a failed lookup from an empty address.
        /// </summary>
        public static string GetAddressFromCoordinates(double latitude, double longitude)
        {
            string Address = "";
            // ServicePointManager.SecurityProtocol is process-wide. Setting TLS 1.2 here also
            // affects every later connection in the process that relies on it.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var client = new RestClient("https://geo-api.example");
            var request = new RestRequest("/api/mobileapp/GetAddress");
            try
            {
                request.Method = Method.Get;
                request.AddParameter("latitude", latitude);
                request.AddParameter("longitude", longitude);
                // DeserializeObject throws on a null Content, and the catch below absorbs that
                // exception.
                dynamic data = JsonConvert.DeserializeObject(client.Execute(request).Content);
                Address = data["address"];
            }
            catch (Exception ex)
            {
            }
            return Address;
        }


        /// <summary>
        /// Sends one message and reports only a bool. The cloud-app flag is checked first, then the
        /// office365 host test, and only then does the direct SMTP path in this method run.
        /// </summary>
        public static bool SendMail(string FromMailId, string SMTPHost, string Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent,bool IsBodyHtml, string CloudAccountName)
        {
            // SettingsDAL is created with null tenant and user only to read the cloud-app flag.
            // This is why a static method can make the check.
            var settingsDAL= new SettingsDAL(null, null);

            if (settingsDAL.GetCloudApp())
            {
                // Empty strings fill the BCC, attachment, file name, display name and CC slots.
                // IsOffice is false, so the general relay endpoint is used, and only the success
                // flag of the tuple is returned.
                return SendMail_API(FromMailId, SMTPHost, Port, EnableSSL, SMTPUserName, SMTPPassword, toMailId, "", Subject, BodyContent, IsBodyHtml, "", "", "",false,"", CloudAccountName).Item1;
            }
            else if (SMTPHost.ToLower().Contains("office365"))
            {
                return SendMail_Office365(FromMailId, SMTPHost, Port, EnableSSL, SMTPUserName, SMTPPassword, toMailId, Subject, BodyContent, IsBodyHtml, CloudAccountName);
            }
            else
            {
                try
                {

                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    MailMessage msg = new MailMessage(FromMailId, toMailId, Subject, BodyContent);
                    msg.IsBodyHtml = IsBodyHtml;
                    // Port is parsed before the zero check, so a Port that is not numeric throws
                    // and the method returns false. A port of 0 replaces the client with one built
                    // from the host alone, which falls back to the default SMTP port.
                    SmtpClient client = new SmtpClient(SMTPHost, Convert.ToInt32(Port));
                    if (Convert.ToInt32(Port)==0)
                    {
                        client = new SmtpClient(SMTPHost);
                    }
                    client.EnableSsl = EnableSSL;

                    System.Net.NetworkCredential credentials = new NetworkCredential(SMTPUserName, SMTPPassword);
                    client.Credentials = credentials;
                    // Every failure, including a malformed address in the MailMessage constructor,
                    // becomes false with no detail kept.
                    client.Send(msg);
                }
                catch (Exception ex)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Copies every argument into a MailContent object and POSTs it as JSON to the mail relay,
        /// then returns (success, detail). Success is decided from the reply body, not the HTTP
        /// status. The detail is empty on success and carries the parsed or raw reply otherwise.
        /// </summary>
        public static Tuple<bool, string> SendMail_API(string FromMailId, string SMTPHost, string Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string BCCMailId, string Subject, string BodyContent, bool IsBodyHtml, string AttachmentContentBase, string FileName, string DisplayName, bool IsOffice, string CCMailId, string CloudAccountName)
        {
            var MailContent = new eTimeMate_Library.ClassObj.MailContent();
            MailContent.FromMailId = FromMailId;
            MailContent.SMTPHost = SMTPHost;
            MailContent.Port = Port;
            MailContent.EnableSSL = EnableSSL;
            MailContent.SMTPUserName = SMTPUserName;
            MailContent.SMTPPassword = SMTPPassword;
            MailContent.toMailId = toMailId;
            MailContent.BCCMailId = BCCMailId;
            MailContent.CCMailId = CCMailId;
            MailContent.Subject = Subject;
            MailContent.BodyContent = BodyContent;
            MailContent.IsBodyHtml = IsBodyHtml;
            MailContent.AttachmentContentBase = AttachmentContentBase;
            MailContent.FileName = FileName;
            MailContent.DisplayName = DisplayName;
            MailContent.CloudAccountName = CloudAccountName;
            var jsonmailcontent = JsonConvert.SerializeObject(MailContent);
            string APIURL = "https://mail-relay.example/api/ListnerAPI/SendMail";
            // IsOffice selects the relay's Office365 endpoint. A fixed machine name then overrides
            // both choices with a local endpoint, so on that machine IsOffice has no effect.
            if (IsOffice)
            {
                APIURL = "https://mail-relay.example/api/ListnerAPI/SendmailString_Office365"; ;
            }
            if (Environment.MachineName == "devbox.example")
            {
                APIURL = "http://localhost:99/api/ListnerAPI/SendMail";
            }
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var client = new RestClient(APIURL);
            var request = new RestRequest();
            request.Method = Method.Post;
            request.AddJsonBody(MailContent);
            // The request runs synchronously before the try, so only the reading of the reply body
            // is covered by the catch below.
            RestResponse response = client.Execute(request);
            try
            {
                dynamic data = JsonConvert.DeserializeObject(response.Content);
                // A reply that parses to a blank value counts as success. Otherwise, a body
                // containing the whole word "id", in any case, also counts as success; for example
                // a reply such as {"id":"x1"} passes the regex.
                if (data != null && string.IsNullOrWhiteSpace(data))
                {
                    return Tuple.Create(true, "");
                }
                else if (!string.IsNullOrWhiteSpace(response.Content) && System.Text.RegularExpressions.Regex.IsMatch(response.Content, @"\bid\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    return Tuple.Create(true, "");
                }
                else
                {
                    // Any other reply is a failure, and the parsed reply is returned as the
                    // detail.
                    return Tuple.Create(false, data);
                }
            }
            catch (Exception ex)
            {
                // A parse or dynamic-binding failure hands the raw body to writeLogFile and
                // returns it as the failure detail.
                writeLogFile(response.Content);
                return Tuple.Create(false, response.Content);
            }
        }

        /// <summary>
        /// Runs the same cloud-app check as SendMail, but calls the relay with IsOffice true.
        /// Without the cloud flag it builds a MimeKit message and sends it through MailKit,
        /// returning false on any exception and true otherwise.
        /// </summary>
        public static bool SendMail_Office365(string FromMailId, string SMTPHost, string Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, bool IsBodyHtml, string CloudAccountName)
        {
            try
            {

                var settingsDAL = new SettingsDAL(null, null);


                if (settingsDAL.GetCloudApp())
                {
                    return SendMail_API(FromMailId, SMTPHost, Port, EnableSSL, SMTPUserName, SMTPPassword, toMailId, "", Subject, BodyContent, IsBodyHtml, "", "", "", true, "", CloudAccountName).Item1;
                }
                else
                {
                    var message = new MimeMessage();
                    // Each address is used as its own display name, for both the sender and the
                    // recipient.
                    message.From.Add(new MailboxAddress(FromMailId, FromMailId));
                    message.To.Add(new MailboxAddress(toMailId, toMailId));
                    message.Subject = Subject;

                    // Create the email body
                    var bodyBuilder = new BodyBuilder
                    {
                        TextBody = BodyContent
                    };
                    message.Body = bodyBuilder.ToMessageBody();

                    // Create an SMTP client and connect to the Outlook SMTP server
                    using (var client = new MailKit.Net.Smtp.SmtpClient())
                    {
                        // The connection always asks for STARTTLS on the given port. A non-numeric
                        // Port throws here, so the method returns false before any connection is
                        // made.
                        client.Connect(SMTPHost, Convert.ToInt32(Port), SecureSocketOptions.StartTls);
                        client.Authenticate(SMTPUserName, SMTPPassword);

                        // Send the email
                        client.Send(message);
                        // Disconnect(true) sends QUIT to the server before the using block
                        // disposes the client.
                        client.Disconnect(true);
                    }
                }

            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends through MailKit and returns a status string instead of a bool. On failure, the
        /// stack trace and message are passed to logwriteMailError, and the message, the inner
        /// exception text when present, and the stack trace are returned joined by newlines.
        /// </summary>
        public static string SendmailString_Office365(string FromMailId,
      string SMTPHost, int Port, bool EnableSSL, string SMTPUserName,
      string SMTPPassword, string toMailId, string Subject, string BodyContent,string DisplayName, bool IsHTML = true, bool IsHighPriority = false)
        {
            try
            {

                // Create the email message
                var message = new MimeMessage();
                // A blank DisplayName makes the sender address serve as its own display name.
                // Otherwise DisplayName is shown with the sender address.
                if (string.IsNullOrWhiteSpace(DisplayName))
                {
                    message.From.Add(new MailboxAddress(FromMailId, FromMailId));
                }
                else
                {
                    message.From.Add(new MailboxAddress(DisplayName, FromMailId));
                }
                
                message.To.Add(new MailboxAddress(toMailId, toMailId));
                
                message.Subject = Subject;
                
                // Create the email body
                var bodyBuilder = new BodyBuilder
                {
                    TextBody = BodyContent
                };
                message.Body = bodyBuilder.ToMessageBody();
                
                // Create an SMTP client and connect to the Outlook SMTP server
                using (var client = new MailKit.Net.Smtp.SmtpClient())
                {
                    client.Connect(SMTPHost, Convert.ToInt32(Port), SecureSocketOptions.StartTls);
                    client.Authenticate(SMTPUserName, SMTPPassword);
                    
                    // Send the email
                    client.Send(message);
                    client.Disconnect(true);
                }
            }
            catch (Exception ex)
            {

                logwriteMailError(ex.StackTrace);
                logwriteMailError(ex.Message);

                if (ex.InnerException != null)
                {
                    return ex.Message + Environment.NewLine + ex.InnerException.ToString() + Environment.NewLine + ex.StackTrace;
                }
                return ex.Message + Environment.NewLine + ex.StackTrace;
            }
            return "Test Mail Sent Successfully.";
        }


        /// <summary>
        /// Sends through System.Net.Mail with optional CC, BCC and Reply-To, and returns a status
        /// string. Before each stage it sends a numbered marker to logwrite. On failure it returns
        /// the same message, inner exception and stack trace text as SendmailString_Office365.
        /// </summary>
        public static string SendmailStringWithReplyTo(string ReplyTo,string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, string CCMailId = "", string BccMailId = "", bool IsHTML = true, bool IsHighPriority = false)
        {
            try
            {
               
                // This connection summary masks the password with asterisks, but it includes the
                // recipient, the subject and the full body.
                logwrite(FromMailId + "---" + SMTPHost + "---" + Port.ToString() + "---" + EnableSSL.ToString() + "---" + SMTPUserName + "---" + "****" + "---" + toMailId + "---" + Subject + "---" + BodyContent);

                SmtpClient smtpClient = new SmtpClient(SMTPHost, Port);
                // Port 0 means the client is rebuilt from the host alone and uses the default SMTP
                // port.
                if (Port == 0)
                {
                    smtpClient = new SmtpClient(SMTPHost);
                }
                smtpClient.EnableSsl = EnableSSL;
                logwrite("enter 1");
                NetworkCredential loginInfo = new NetworkCredential(SMTPUserName, SMTPPassword);
                smtpClient.UseDefaultCredentials = false;

                smtpClient.Credentials = loginInfo;
                // A 10000 ms timeout bounds the synchronous Send. When it is exceeded the send
                // throws, and the catch below reports the error text.
                smtpClient.Timeout = 10000;
                logwrite("enter 2");

                MailMessage msg = new MailMessage(FromMailId, toMailId);
                if (!string.IsNullOrWhiteSpace(CCMailId))
                {
                    // Addresses are split on ';' only and are not trimmed. An empty entry, such as
                    // one after a trailing semicolon, makes Add throw, which aborts the whole send
                    // and returns the error text.
                    foreach (var mailid in CCMailId.Split(';'))
                    {
                        msg.CC.Add(mailid);
                    }
                }

                if (!string.IsNullOrWhiteSpace(BccMailId))
                {
                    foreach (var mailid in BccMailId.Split(';'))
                    {
                        msg.Bcc.Add(mailid);
                    }
                }
                logwrite("enter 3");

                msg.Subject = Subject;
                msg.Body = BodyContent;
                msg.IsBodyHtml = IsHTML;
                if (!string.IsNullOrWhiteSpace(ReplyTo))
                {
                    // The Reply-To address always gets the fixed display name "reply-to".
                    msg.ReplyToList.Add(new MailAddress(ReplyTo, "reply-to"));
                }

                logwrite("enter 4");
                if (IsHighPriority)
                {
                    msg.Priority = MailPriority.High;
                }
                else
                {
                    msg.Priority = MailPriority.Normal;
                }
                logwrite("enter 4a");
                smtpClient.Send(msg);
                logwrite("enter 5");
                msg.Dispose();
                logwrite("enter 6");
            }
            catch (Exception ex)
            {
                logwriteMailError(ex.StackTrace);
                logwriteMailError(ex.Message);

                if (ex.InnerException != null)
                {
                    return ex.Message + Environment.NewLine + ex.InnerException.ToString() + Environment.NewLine + ex.StackTrace;
                }
                return ex.Message + Environment.NewLine + ex.StackTrace;
            }
            return "Mail Sent Successfully.";
        }

        /// <summary>
        /// Sends synchronously and returns a status string. An office365 host is handed to
        /// SendmailString_Async_Office365; any other host goes through System.Net.Mail here. Unlike
        /// SendmailStringWithReplyTo, a failure returns only the exception message.
        /// </summary>
        public static string SendmailString_Async(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject,  string BodyContent, bool IsHTML = true, bool IsHighPriority = false)
        {

           
            if (SMTPHost.ToLower().Contains("office365"))
            {
                return SendmailString_Async_Office365(FromMailId, SMTPHost, Port, EnableSSL, SMTPUserName, SMTPPassword, toMailId, Subject, BodyContent, IsHTML, IsHighPriority);
            }

            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                SmtpClient smtpClient = new SmtpClient(SMTPHost, Port);
                // A port of 0 switches to a client built from the host alone, which uses the
                // default SMTP port.
                if (Convert.ToInt32(Port) == 0)
                {
                    smtpClient = new SmtpClient(SMTPHost);
                }
                smtpClient.EnableSsl = EnableSSL;

                NetworkCredential loginInfo = new NetworkCredential(SMTPUserName, SMTPPassword);
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = loginInfo;

                MailMessage msg = new MailMessage(FromMailId, toMailId);
                msg.Subject = Subject;
                msg.Body = BodyContent;



                msg.IsBodyHtml = IsHTML;
                if (IsHighPriority)
                {
                    msg.Priority = MailPriority.High;
                }
                else
                {
                    msg.Priority = MailPriority.Normal;
                }
                // Send blocks until the server accepts the message or an exception is thrown, and
                // the catch turns that exception into the returned message.
                smtpClient.Send(msg);

                msg.Dispose();

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "Test Mail Sent Successfully.";
        }

        /// <summary>
        /// The MailKit counterpart of SendmailString_Async. IsHTML chooses whether the content goes
        /// into HtmlBody or TextBody, so exactly one body part is filled. It returns the exception
        /// message on failure.
        /// </summary>
        public static string SendmailString_Async_Office365(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, bool IsHTML = true, bool IsHighPriority = false)
        {
            try
            {

                // Create the email message
                var message = new MimeMessage();
                message.From.Add(new MailboxAddress(FromMailId, FromMailId));
                message.To.Add(new MailboxAddress(toMailId, toMailId));
                message.Subject = Subject;

                // Create the email body
                var bodyBuilder = new BodyBuilder();
                if (IsHTML)
                {
                    bodyBuilder.HtmlBody = BodyContent;
                }
                else
                {
                    bodyBuilder.TextBody = BodyContent;
                }

                message.Body = bodyBuilder.ToMessageBody();

                // Create an SMTP client and connect to the Outlook SMTP server
                using (var client = new MailKit.Net.Smtp.SmtpClient())
                {
                    // The connection asks for STARTTLS on the integer port, the same as the other
                    // MailKit paths.
                    client.Connect(SMTPHost, Port, SecureSocketOptions.StartTls);
                    client.Authenticate(SMTPUserName, SMTPPassword);

                    // Send the email
                    client.Send(message);
                    client.Disconnect(true);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "Test Mail Sent Successfully.";
        }

        //Sending Mail with Attachment
        public static string SendmailWithAttachment(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, Stream objStream, string FileName, string DisplayName, bool IsHTML, bool IsHighPriority, string CCMailId, string BccMailId, string CloudAccountName)
        {
            // Routes a message with one optional attachment, using the same order as SendMail.
            // With the cloud-app flag set, the attachment goes through SendMail_API as Base64; an
            // office365 host goes to SendmailWithAttachment_Office365; otherwise it is sent
            // through System.Net.Mail below.
            var settingsDAL = new SettingsDAL(null, null);

            if (settingsDAL.GetCloudApp())
            {
                // The stream takes precedence over FileName. It is rewound to position 0, so it
                // must be seekable, and it is copied whole into memory before Base64 encoding.
                // Without a stream, FileName is read as a path; a missing file throws here and,
                // with no try around it, the exception propagates to the caller.
                string attbase64 = "";
                // Use inner block to ensure disposal after conversion
                if (objStream != null)
                {
                    using (var memStream = new MemoryStream())
                    {
                        objStream.Position = 0;
                        objStream.CopyTo(memStream);
                        attbase64 = Convert.ToBase64String(memStream.ToArray());
                    }
                }
                else if (!string.IsNullOrWhiteSpace(FileName))
                {
                    attbase64 = Convert.ToBase64String(File.ReadAllBytes(FileName));
                }

                // FileName is also sent as the attachment name, CC is forwarded, and the BCC slot
                // is sent empty. A relay success maps to a fixed success text, and a failure
                // returns the relay's detail string.
                var response = SendMail_API(FromMailId, SMTPHost, Port.ToString(), EnableSSL, SMTPUserName, SMTPPassword, toMailId, "", Subject, BodyContent, IsHTML, attbase64, FileName, DisplayName, false, CCMailId, CloudAccountName);


                if (response.Item1)
                {
                    return "Mail Sent Successfully";
                }
                else
                {
                    return response.Item2;
                }

            }
            else if (SMTPHost.ToLower().Contains("office365"))
            {
                return SendmailWithAttachment_Office365(FromMailId, SMTPHost, Port, EnableSSL, SMTPUserName, SMTPPassword, toMailId, Subject, BodyContent, objStream, FileName, DisplayName, IsHTML, IsHighPriority, CCMailId, BccMailId);
            }
            else
            {

                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    SmtpClient smtpClient = new SmtpClient(SMTPHost, Port);
                    if (Convert.ToInt32(Port) == 0)
                    {
                        smtpClient = new SmtpClient(SMTPHost);
                    }
                    smtpClient.EnableSsl = EnableSSL;

                    // The stream wins again here, with FileName only naming it. Without a stream,
                    // the file is attached only if it exists; otherwise the mail goes out with no
                    // attachment and no error.
                    Attachment SendAttachment = null;
                    if (objStream != null)
                    {
                        SendAttachment = new Attachment(objStream, FileName);
                    }
                    else if (!string.IsNullOrWhiteSpace(FileName) && File.Exists(FileName))
                    {
                        SendAttachment = new Attachment(FileName);
                    }
                    NetworkCredential loginInfo = new NetworkCredential(SMTPUserName, SMTPPassword);
                    smtpClient.Credentials = loginInfo;

                    MailMessage msg = new MailMessage(FromMailId, toMailId);
                    if (!string.IsNullOrWhiteSpace(CCMailId))
                    {
                        // Splitting on ';' without trimming means an empty entry makes Add throw,
                        // which returns that exception message and sends nothing.
                        foreach (var mailid in CCMailId.Split(';'))
                        {
                            msg.CC.Add(mailid);
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(BccMailId))
                    {
                        foreach (var mailid in BccMailId.Split(';'))
                        {
                            msg.Bcc.Add(mailid);
                        }
                    }

                    msg.Subject = Subject;
                    msg.Body = BodyContent;
                    msg.IsBodyHtml = IsHTML;
                    if (SendAttachment != null)
                    {
                        msg.Attachments.Add(SendAttachment);
                    }
                    if (IsHighPriority)
                    {
                        msg.Priority = MailPriority.High;
                    }
                    else
                    {
                        msg.Priority = MailPriority.Normal;
                    }

                    if (!string.IsNullOrWhiteSpace(DisplayName))
                    {
                        // Assigning From after construction replaces the sender with the same
                        // address shown under DisplayName.
                        msg.From = new MailAddress(FromMailId, DisplayName);
                    }
                    smtpClient.Send(msg);
                    msg.Dispose();
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
                return "Test Mail Sent Successfully.";
            }
        }

        /// <summary>
        /// Sends through MailKit with CC, BCC and at most one attachment, and returns a status
        /// string. Any exception after the recipient check comes back prefixed with "Error: ".
        /// </summary>
        public static string SendmailWithAttachment_Office365(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, Stream objStream, string FileName, string DisplayName, bool IsHTML = true, bool IsHighPriority = false, string CCMailId = "", string BccMailId = "")
        {
            try
            {
                // A recipient that is blank or has no '@' is rejected before any message is built,
                // and the method returns a plain message instead of throwing.
                if (string.IsNullOrWhiteSpace(toMailId) || !toMailId.Contains("@"))
                {
                    return "Invalid recipient email.";
                }

                var message = new MimeMessage();
                message.From.Add(new MailboxAddress(DisplayName, FromMailId));
                // MailboxAddress.Parse throws on an address it cannot parse, and the catch below
                // reports that exception.
                message.To.Add(MailboxAddress.Parse(toMailId));
                message.Subject = Subject;

                // Optional: Add CC
                if (!string.IsNullOrWhiteSpace(CCMailId))
                {
                    // Unlike the System.Net.Mail paths, CC and BCC accept both ',' and ';' as
                    // separators, drop empty entries and trim each one. For example, two addresses
                    // joined by "; " with a trailing comma yield two recipients.
                    foreach (var ccMail in CCMailId.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (!string.IsNullOrWhiteSpace(ccMail))
                        {
                            message.Cc.Add(MailboxAddress.Parse(ccMail.Trim()));
                        }
                    }
                }

                // Optional: Add BCC
                if (!string.IsNullOrWhiteSpace(BccMailId))
                {
                    foreach (var bccMail in BccMailId.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (!string.IsNullOrWhiteSpace(bccMail))
                        {
                            message.Bcc.Add(MailboxAddress.Parse(bccMail.Trim()));
                        }
                    }
                }

                // Body and Attachment
                var bodyBuilder = new BodyBuilder
                {
                    HtmlBody = IsHTML ? BodyContent : null,
                    TextBody = !IsHTML ? BodyContent : null
                };

                // Add attachment from file or stream
                if (!string.IsNullOrWhiteSpace(FileName) && File.Exists(FileName))
                {
                    // An existing file path wins over the stream here, which is the reverse of the
                    // order in SendmailWithAttachment. If FileName is not an existing file and a
                    // stream is given, the stream is attached under FileName, or under
                    // "Attachment" when FileName is null.
                    bodyBuilder.Attachments.Add(FileName);
                }
                else if (objStream != null)
                {
                    bodyBuilder.Attachments.Add(FileName ?? "Attachment", objStream);
                }

                // ToMessageBody combines the single text or HTML part with any attachment into the
                // MIME body.
                message.Body = bodyBuilder.ToMessageBody();

                // SMTP send using MailKit
                using (var client = new MailKit.Net.Smtp.SmtpClient())
                {
                    // The connection always asks for STARTTLS on the given port. Connect,
                    // authentication and send failures all surface through the "Error: " text
                    // below.
                    client.Connect(SMTPHost, Port, MailKit.Security.SecureSocketOptions.StartTls);

                    client.Authenticate(SMTPUserName, SMTPPassword);
                    client.Send(message);
                    client.Disconnect(true);
                }
                return "Test Mail Sent Successfully.";
            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }
            
        }

        static void logwrite(string strmessage)
        {
        }

        static void logwriteMailError(string strmessage)
        {
        }

        public static void writeLogFile(string strMessage)
        {
        }
    }
}
