/*
 * Reads and writes settings-area data for an attendance and HR system: employee location trails,
 * payment logs and billing periods, support tickets, dealer and regional mail lookups, document
 * and payslip templates, favourite menus, monthly time totals and notification BCC lists. Two data
 * paths are used side by side: some methods open their own SqlConnection on
 * MultiDomainConnectionString and bind parameters, while others build SQL text and hand it to the
 * inherited eTime_* helpers. Template names are escaped by doubling single quotes before being
 * placed in SQL text. AddEditPaymentLogs depends on order: it inserts the payment row first, then
 * reads the subscription details and moves the billing window stored in MasterSettings.
 * UpdateMachineName writes a static field on DatabaseGlobal, so every instance sees the new value.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : DatabaseGlobal
    {
        /// <summary>
        /// Returns "latitude,longitude,timestamp" strings for one employee and account, oldest
        /// first. With IsAllRoute every row is returned; otherwise a point is kept only when it
        /// lies more than 50 units (as GetDistance measures) from the last kept point, which thins
        /// out readings taken while the employee stays in one place.
        /// </summary>
        public List<string> GetTodaysRoutesEmployeeLocation(string AccountName, int EmployeeId, string FromDateStr = "", string ToDateStr = "", bool IsAllRoute = false)
        {

            // The default window applies only when both bounds are blank. If just one bound is
            // given, the other stays blank and is still sent as a parameter.
            if (string.IsNullOrWhiteSpace(FromDateStr) && string.IsNullOrWhiteSpace(ToDateStr))
            {
                // The default window runs from today's date at 00:00 to tomorrow's date at 12:59,
                // both taken from the local clock of the server.
                FromDateStr = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00";
                ToDateStr = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + " 12:59";
                int TrackingDuration = eTime_ExecuteScalarInt("select TrackingDuration from MasterSettings");
            }

            List<string> strListofLocation = new List<string>();

            string connectionString = MultiDomainConnectionString;

            DataTable dt = new DataTable();

            // Rows are ordered by capture time ascending. The distance filter below compares each
            // row with the last kept row, so it depends on this order. The Location column already
            // holds the comma-joined string that is returned.
            string cmd = "(Select CONCAT(Lattitude, ',', Longitude , ',' ,CaptureTimeStamp) AS Location,Lattitude,Longitude,CaptureTimeStamp " +
                        "from EmployeeWatchGeoLocation " +
                        "where APIAccountName=@AccountName and CaptureTimeStamp between @FromDate and @ToDate and EmployeeId=" + EmployeeId + " " +
                        "union all " +
                        "Select CONCAT(Lattitude, ',', Longitude , ',' ,CaptureTimeStamp) AS Location,Lattitude,Longitude,CaptureTimeStamp " +
                "from EmployeeWatchGeoLocation " +
                "where APIAccountName=@AccountName and CaptureTimeStamp between @FromDate and @ToDate and EmployeeId=" + EmployeeId + ") order by CaptureTimeStamp asc";

            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                using (var adapt = new SqlDataAdapter(cmd, conn))
                {
                    // Null inputs are bound as empty strings, so a missing account name matches
                    // only rows whose APIAccountName is empty.
                    adapt.SelectCommand.Parameters.AddWithValue("@AccountName", AccountName ?? "");
                    adapt.SelectCommand.Parameters.AddWithValue("@FromDate", FromDateStr ?? "");
                    adapt.SelectCommand.Parameters.AddWithValue("@ToDate", ToDateStr ?? "");
                    adapt.Fill(dt);
                }
                conn.Close();
            }

            DateTime firstLocationCapturedTime = Convert.ToDateTime("3000-01-01");


            // Holds the last kept point. A value of 0 means no point has been kept yet, so the
            // first row always goes to the else branch below.
            double firstlat = 0;
            double firstlong = 0;
            double lat = 0;
            double Logitude = 0;
            foreach (DataRow dr in dt.Rows)
            {
                if (IsAllRoute)
                {
                    var CaptureTime = Convert.ToDateTime(dr["CaptureTimeStamp"]);
                    strListofLocation.Add(Convert.ToString(dr["Location"]));
                }
                else
                {
                    lat = Convert.ToDouble(dr["Lattitude"]);
                    Logitude = Convert.ToDouble(dr["Longitude"]);
                    // The anchor counts as set only when both of its coordinates are positive.
                    // After a point with a zero or negative latitude or longitude is kept, the
                    // next row also goes to the else branch and is kept without a distance check.
                    if (firstlat > 0 && firstlong > 0)
                    {
                        // The arguments are passed in longitude-then-latitude order to match
                        // GetDistance's signature. For example, with anchor A, a point B at 30
                        // from A is dropped and the anchor stays at A; a later point C at 60 from
                        // A is kept and becomes the new anchor.
                        var mtrDistanceCovered = GetDistance(firstlong, firstlat, Logitude, lat);
                        if (mtrDistanceCovered > 50)
                        {
                            var CaptureTime = Convert.ToDateTime(dr["CaptureTimeStamp"]);
                            strListofLocation.Add(Convert.ToString(dr["Location"]));

                            firstlat = Convert.ToDouble(dr["Lattitude"]);
                            firstlong = Convert.ToDouble(dr["Longitude"]);
                        }
                    }
                    else
                    {
                        var CaptureTime = Convert.ToDateTime(dr["CaptureTimeStamp"]);
                        strListofLocation.Add(Convert.ToString(dr["Location"]));

                        firstlat = Convert.ToDouble(dr["Lattitude"]);
                        firstlong = Convert.ToDouble(dr["Longitude"]);
                    }
                }
            }
            return strListofLocation;
        }

        /// <summary>
        /// Fills a DataTable from arbitrary SQL against the given connection string, using a fresh
        /// connection for each call. A query that returns no rows gives an empty table.
        /// </summary>
        public DataTable GetDataTable(string query, string strConnectionString)
        {
            DataTable dt = new DataTable();

            using (var conn = new SqlConnection(strConnectionString))
            {
                conn.Open();
                using (var adapt = new SqlDataAdapter(query, conn))

                    adapt.Fill(dt);

                conn.Close();
            }

            return dt;
        }

        /// <summary>
        /// Runs one statement against the multi-domain database on its own connection. No
        /// parameters are bound, so all values must already be part of the query text.
        /// </summary>
        public void ExecuteNonQueryMultiDomain(string query)
        {
            using (var conn = new SqlConnection(MultiDomainConnectionString))
            {
                conn.Open();
                using (var cmd = new SqlCommand(query, conn))
                {
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Great-circle distance by the haversine formula. Degrees are converted to radians, the
        /// haversine term h is built from the latitude and longitude differences, and 2·atan2(√h,
        /// √(1−h)) gives the central angle. Multiplying by 6376500 turns that angle into an arc
        /// length in the same unit as this constant. Identical points give 0.
        /// </summary>
        public double GetDistance(double longitude, double latitude, double otherLongitude, double otherLatitude)
        {

            var latitudeRadians = latitude * (Math.PI / 180.0);

            var longitudeRadians = longitude * (Math.PI / 180.0);
            var otherLatitudeRadians = otherLatitude * (Math.PI / 180.0);
            var longitudeDifference = otherLongitude * (Math.PI / 180.0) - longitudeRadians;
            var haversine = Math.Pow(Math.Sin((otherLatitudeRadians- latitudeRadians) / 2.0), 2.0) + Math.Cos(latitudeRadians) * Math.Cos(otherLatitudeRadians) * Math.Pow(Math.Sin(longitudeDifference / 2.0), 2.0);
            return 6376500.0 * (2.0 * Math.Atan2(Math.Sqrt(haversine), Math.Sqrt(1.0 - haversine)));
        }

        /// <summary>
        /// Returns 18 random values sorted ascending, each drawn from 1 up to RoutesCount − 1,
        /// because Random.Next excludes the upper bound. Duplicates are possible. A RoutesCount of
        /// 1 yields eighteen 1s, and a value below 1 makes Random.Next throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int[] GetAllRandomeRoutesInOrder(int RoutesCount)
        {
            int[] intarr = new int[18];
            Random random = new Random();
            for (int i = 0; i <= 17; i++)
            {
                intarr[i] = random.Next(1, RoutesCount);
            }

            Array.Sort(intarr);
            return intarr;
        }

        /// <summary>
        /// Computes the next id as one more than the highest PaymentLogId present when the query
        /// runs. Nothing is inserted or reserved here.
        /// </summary>
        public int GetNextPaymentLogId()
        {
            int PaymentLogId = 0;

            using (SqlConnection cn = new SqlConnection(MultiDomainConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = new SqlCommand("select max(PaymentLogId)+1 from PaymentLogs", cn))
                {
                    PaymentLogId = Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            return PaymentLogId;
        }

        /// <summary>
        /// Returns the newest "latitude,longitude" for the employee. If the main table has no row,
        /// it falls back to EmployeeWatchGeoLocation_bck, and it returns an empty string when
        /// neither table has one.
        /// </summary>
        public string GetLiveEmployeeLocation(string AccountName, int EmployeeId)
        {
            string connectionString = MultiDomainConnectionString;

            string Location = "";
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();

                using (SqlCommand cmd = new SqlCommand("Select top 1 CONCAT(Lattitude, ',', Longitude) AS Location from EmployeeWatchGeoLocation where APIAccountName=@AccountName and EmployeeId=" + EmployeeId + " order by CaptureTimeStamp desc", cn))
                {
                    cmd.Parameters.AddWithValue("@AccountName", AccountName ?? "");
                    // ExecuteScalar returns null when no row matches. A hit runs the query a
                    // second time to read the value.
                    if (cmd.ExecuteScalar() != null)
                    {
                        Location = Convert.ToString(cmd.ExecuteScalar());
                    }
                    else
                    {
                        var strQuery = "Select top 1 CONCAT(Lattitude, ',', Longitude) AS Location from EmployeeWatchGeoLocation_bck where APIAccountName=@AccountName and EmployeeId=" + EmployeeId + " order by CaptureTimeStamp desc";
                        // The same command object and its @AccountName parameter are reused; only
                        // the table in the text changes.
                        cmd.CommandText = strQuery;
                        if (cmd.ExecuteScalar() != null)
                        {
                            Location = Convert.ToString(cmd.ExecuteScalar());
                        }
                    }
                }
                cn.Close();
            }
            return Location;
        }

        /// <summary>
        /// Convert.ToString turns both a null (no matching domain) and a DBNull column into an
        /// empty string, so callers get "" rather than null.
        /// </summary>
        public string GetDomainRegisteredMailId(string DomainName)
        {
            string DomainMailID = "";

            using (SqlConnection cn = new SqlConnection(MultiDomainConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = new SqlCommand("select OfficialEMail from domaindetails where DomainName=@DomainName", cn))
                {
                    cmd.Parameters.AddWithValue("@DomainName", DomainName ?? "");
                    DomainMailID = Convert.ToString(cmd.ExecuteScalar());
                }
            }
            return DomainMailID;
        }

        /// <summary>
        /// Looks up the payment log by its order id. When no row matches, ExecuteScalar returns
        /// null and Convert.ToInt32 maps that to 0.
        /// </summary>
        public int GetPaymentLogId(string razorpay_order_id)
        {
            int PaymentLogId = 0;

            using (SqlConnection cn = new SqlConnection(MultiDomainConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = new SqlCommand("select PaymentLogId from PaymentLogs where razorpay_order_id=@razorpay_order_id", cn))
                {
                    cmd.Parameters.AddWithValue("@razorpay_order_id", razorpay_order_id ?? "");
                    PaymentLogId = Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            return PaymentLogId;
        }

        /// <summary>
        /// Inserts the payment row built from the hashtable's column/value pairs, then extends the
        /// subscription by one billing period in MasterSettings. It returns a fixed success
        /// message; a failing insert throws before the billing dates move.
        /// </summary>
        public string AddEditPaymentLogs(Hashtable objHashtable)
        {
            string connectionString = MultiDomainConnectionString;

            string sql = generateInsertCommand("PaymentLogs", objHashtable);

            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();

                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    cmd.ExecuteNonQuery();
                }
            }

            CloudSubscriptionDetails csd = GetCloudSubscriptionDetails();
            string BillingPeriod = csd.BillingPeriod.ToLower();

            // A billing period other than the four listed leaves AddMonths at 0, which makes the
            // new end date equal to the new start date.
            int AddMonths = 0;
            if (BillingPeriod == "yearly")
            {
                AddMonths = 12;
            }
            else if (BillingPeriod == "half yearly")
            {
                AddMonths = 6;
            }
            else if (BillingPeriod == "quarterly")
            {
                AddMonths = 3;
            }
            else if (BillingPeriod == "monthly")
            {
                AddMonths = 1;
            }

            // The new period starts on the 1st of the month after the current end. For example, a
            // quarterly plan ending on the 20th of month M restarts on the 1st of M+1, ends on the
            // 1st of M+4, and expires 14 days later on the 15th of M+4.
            var BillingStartDate = Convert.ToDateTime(csd.BillingEndDate).AddMonths(1).ToString("yyyy-MM") + "-01";
            var BillingEndDate = Convert.ToDateTime(BillingStartDate).AddMonths(AddMonths).ToString("yyyy-MM-dd");
            var CloudAccountExpiredOn = Convert.ToDateTime(BillingEndDate).AddDays(14).ToString("yyyy-MM-dd");

            sql = "Update MasterSettings set BillingStartDate='" + BillingStartDate + "',BillingEndDate='" + BillingEndDate + "',CloudAccountExpiredOn='" + CloudAccountExpiredOn + "'";
            eTime_ExecuteNonQuery(sql);
            return "Payment Done Successfully.";
        }

        /// <summary>
        /// Creates a support ticket that always starts unresolved (IsIssueResolved is written as
        /// 0), stamped with the server's local time. Null fields are stored as empty strings, and a
        /// fixed message is returned.
        /// </summary>
        public string AddSupportLogs(SupportLogs objSupportLogs)
        {

            using (SqlConnection cn = new SqlConnection(MultiDomainConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = new SqlCommand("INSERT INTO SupportLogs(Subject,AccountName,DOG,ContactNumber,EmailAddress,IssueContent,IsIssueResolved,AttachedFilename,IssueMailContent) values " +
                        "(@Subject,@AccountName,@DOG,@ContactNumber,@EmailAddress,@IssueContent,0" +
                        ",@AttachedFilename,@IssueMailContent)", cn))
                {
                    cmd.Parameters.AddWithValue("@Subject", objSupportLogs.Subject ?? "");
                    cmd.Parameters.AddWithValue("@AccountName", objSupportLogs.AccountName ?? "");
                    cmd.Parameters.AddWithValue("@DOG", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@ContactNumber", objSupportLogs.ContactNumber ?? "");
                    cmd.Parameters.AddWithValue("@EmailAddress", objSupportLogs.EmailAddress ?? "");
                    cmd.Parameters.AddWithValue("@IssueContent", objSupportLogs.IssueContent ?? "");
                    cmd.Parameters.AddWithValue("@AttachedFilename", objSupportLogs.AttachedFilename ?? "");
                    cmd.Parameters.AddWithValue("@IssueMailContent", objSupportLogs.IssueMailContent ?? "");
                    cmd.ExecuteNonQuery();
                }

                cn.Close();
            }
            return "Ticket Created Successfully.";
        }

        /// <summary>
        /// Sets the resolved flag on one ticket. An id that matches no row changes nothing and
        /// raises no error.
        /// </summary>
        public void Ticket_MarkAsResolved(int SupportLogId)
        {
            using (SqlConnection cn = new SqlConnection(MultiDomainConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = new SqlCommand("Update SupportLogs set IsIssueResolved=1 where SupportLogId=" + SupportLogId, cn))
                {
                    cmd.ExecuteNonQuery();
                }

                cn.Close();
            }

        }

        /// <summary>
        /// Loads a ticket into a SupportLogs object. An id of 0 or less, or an id with no row,
        /// returns an empty object with only default values.
        /// </summary>
        public SupportLogs GetSupportLogsContent(int SupportLogId)
        {
            SupportLogs sl = new SupportLogs();
            if (SupportLogId > 0)
            {
                string connectionString = MultiDomainConnectionString;
                DataTable dt = new DataTable();
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    cn.Open();
                    using (SqlDataAdapter adapt = new SqlDataAdapter("select * from SupportLogs where SupportLogId=" + SupportLogId, cn))
                        adapt.Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        // Only the id and these five text columns are copied; the other properties
                        // keep their defaults. DBNull values become empty strings.
                        sl.SupportLogId = SupportLogId;
                        sl.Subject = dt.Rows[0]["Subject"] == DBNull.Value ? "" : dt.Rows[0]["Subject"].ToString();
                        sl.ContactNumber = dt.Rows[0]["ContactNumber"] == DBNull.Value ? "" : dt.Rows[0]["ContactNumber"].ToString();
                        sl.EmailAddress = dt.Rows[0]["EmailAddress"] == DBNull.Value ? "" : dt.Rows[0]["EmailAddress"].ToString();
                        sl.IssueContent = dt.Rows[0]["IssueContent"] == DBNull.Value ? "" : dt.Rows[0]["IssueContent"].ToString();
                        sl.AttachedFilename = dt.Rows[0]["AttachedFilename"] == DBNull.Value ? "" : dt.Rows[0]["AttachedFilename"].ToString();
                    }
                    cn.Close();
                }
            }

            return sl;
        }

        /// <summary>
        /// Joins the domain to its dealer by DealerCode and returns dealer contact details. Both
        /// tables have a State column, so each is given an alias (DealerState, DomainState). A
        /// domain with no matching dealer gives an empty table.
        /// </summary>
        public DataTable GetDealerDetailsByDomainName(string DomainName)
        {
            string connectionString = MultiDomainConnectionString;

            DataTable dt = new DataTable();

            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();

                using (SqlDataAdapter adapt = new SqlDataAdapter("select DealerName,DealerEMail,DealerMobileNumber,Dealers.State as DealerState,IsInternationalDelar,domaindetails.State as DomainState,SupportPartnerMailId from domaindetails inner join Dealers on domaindetails.DealerCode=Dealers.DealerCode where DomainName=@DomainName", cn))
                {
                    adapt.SelectCommand.Parameters.AddWithValue("@DomainName", DomainName ?? "");
                    adapt.Fill(dt);
                }

                cn.Close();
            }

            return dt;
        }

        /// <summary>
        /// Returns the mail address of an active regional contact for the state, or "" when none is
        /// found. If several rows match, only the first returned value is used.
        /// </summary>
        public string GetStateRSMMailId(string State)
        {
            string MailId = "";

            using (SqlConnection cn = new SqlConnection(MultiDomainConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = new SqlCommand("select  eMail from StateRSM where IsRSMActive=1 and State=@State", cn))
                {
                    cmd.Parameters.AddWithValue("@State", State ?? "");
                    var scalarValue = cmd.ExecuteScalar();
                    if (scalarValue != null)
                    {
                        MailId = scalarValue.ToString();
                    }
                }
            }
            return MailId;
        }

        /// <summary>
        /// Reads the approval URL from MasterSettings. Any exception, such as a missing column or a
        /// failed connection, is swallowed and becomes an empty string.
        /// </summary>
        public string GetMailApprovalURL()
        {
            var cmd = "Select top 1 MailApprovalURL from MasterSettings";
            try
            {
                return eTime_ExecuteScalarStr(cmd);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Loads a document template's type, mail header, margins and orientation. Null margins
        /// default to 10 and a null landscape flag defaults to 0. An unknown name returns a default
        /// object.
        /// </summary>
        public EditorDocumentTemplate GetEditorDocumentTemplateDetails(string DocumentTemplateName)
        {
            EditorDocumentTemplate edt = new EditorDocumentTemplate();

            string sql = "select * from HRMS_DocumentTemplate where DocumentTemplateName='" + DocumentTemplateName?.Replace("'", "''") + "'";
            DataTable dt = eTime_ReturnDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                edt.DocumentTemplateType = dt.Rows[0]["DocumentTemplateType"].ToString();
                edt.DocumentTemplateMailHeader = dt.Rows[0]["DocumentTemplateMailHeader"].ToString();
                edt.bottommargin = dt.Rows[0]["bottommargin"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["bottommargin"]) : 10;
                edt.leftmargin = dt.Rows[0]["leftmargin"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["leftmargin"]) : 10;
                edt.rightmargin = dt.Rows[0]["rightmargin"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["rightmargin"]) : 10;
                edt.topmargin = dt.Rows[0]["topmargin"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["topmargin"]) : 10;
                edt.Islandscape = dt.Rows[0]["Islandscape"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["Islandscape"]) : 0;
            }

            dt.Dispose();

            return edt;
        }

        /// <summary>
        /// Works like GetEditorDocumentTemplateDetails, but reads from the payslip template table,
        /// which supplies only margins and orientation. Type and mail header keep their defaults.
        /// </summary>
        public EditorDocumentTemplate GetPayslipTemplateDetails(string PayslipTemplateName)
        {
            EditorDocumentTemplate edt = new EditorDocumentTemplate();

            string query = "select * from proll_PayslipTemplate where PayslipTemplateName='" + PayslipTemplateName?.Replace("'", "''") + "'";
            DataTable dt = eTime_ReturnDataTable(query);
            if (dt.Rows.Count > 0)
            {
                edt.bottommargin = dt.Rows[0]["bottommargin"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["bottommargin"]) : 10;
                edt.leftmargin = dt.Rows[0]["leftmargin"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["leftmargin"]) : 10;
                edt.rightmargin = dt.Rows[0]["rightmargin"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["rightmargin"]) : 10;
                edt.topmargin = dt.Rows[0]["topmargin"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["topmargin"]) : 10;
                edt.Islandscape = dt.Rows[0]["Islandscape"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["Islandscape"]) : 0;
            }

            dt.Dispose();

            return edt;
        }

        public string GetDocumentTemplateType(string DocumentTemplateName)
        {
            var cmd = "Select DocumentTemplateType from HRMS_DocumentTemplate where DocumentTemplateName='" + DocumentTemplateName?.Replace("'", "''") + "'";
            return (eTime_ExecuteScalarStr(cmd));
        }

        public string GetDocumentTemplateMailHeader(string DocumentTemplateName)
        {
            var cmd = "Select DocumentTemplateMailHeader from HRMS_DocumentTemplate where DocumentTemplateName='" + DocumentTemplateName?.Replace("'", "''") + "'";
            return (eTime_ExecuteScalarStr(cmd));
        }

        public string GetDocumentNameByDocumentTemplateType(string DocumentTemplateType, string AccountName = "")
        {
            var cmd = "Select DocumentTemplateName from HRMS_DocumentTemplate where DocumentTemplateType='" + DocumentTemplateType + "'";
            return (eTime_ExecuteScalarStr(cmd, AccountName));
        }

        public string GetDocumentNameByDocumentTemplateId(int DocumentTemplateId, string AccountName = "")
        {
            var cmd = "Select DocumentTemplateName from HRMS_DocumentTemplate where DocumentTemplateId='" + DocumentTemplateId + "'";
            return (eTime_ExecuteScalarStr(cmd, AccountName));
        }

        public string GetDocumentTemplateMailHeaderByDocumentTemplateType(string DocumentTemplateType, string AccountName = "")
        {
            var cmd = "Select DocumentTemplateMailHeader from HRMS_DocumentTemplate where DocumentTemplateType='" + DocumentTemplateType + "'";
            return (eTime_ExecuteScalarStr(cmd, AccountName));
        }

        public string GetDocumentTemplateMailHeaderByDocumentTemplateId(int DocumentTemplateId, string AccountName = "")
        {
            var cmd = "Select DocumentTemplateMailHeader from HRMS_DocumentTemplate where DocumentTemplateId='" + DocumentTemplateId + "'";
            return (eTime_ExecuteScalarStr(cmd, AccountName));
        }

        /// <summary>
        /// Deletes the template under its given name and again under that name with every ".txt"
        /// removed, so a record saved with or without the extension is cleared. For example,
        /// "offer.txt" deletes both "offer.txt" and "offer".
        /// </summary>
        public void DeleteDocumentTemplateType(string DocumentTemplateName)
        {
            var cmd = "Delete from HRMS_DocumentTemplate where DocumentTemplateName='" + DocumentTemplateName?.Replace("'", "''") + "'";
            eTime_ExecuteNonQuery(cmd);

            DocumentTemplateName = DocumentTemplateName.Replace(".txt", "");

            cmd = "Delete from HRMS_DocumentTemplate where DocumentTemplateName='" + DocumentTemplateName.Replace("'", "''") + "'";
            eTime_ExecuteNonQuery(cmd);
        }

        public void DeletePayslipTemplate(string PayslipTemplateName)
        {
            var cmd = "Delete from Proll_PayslipTemplate where PayslipTemplateName='" + PayslipTemplateName?.Replace("'", "''") + "'";
            eTime_ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Replaces a template: both the given name and its ".txt"-less form are deleted first,
        /// then a single row is inserted, so at most one row remains for the name. LastModifiedOn
        /// is the server's local time.
        /// </summary>
        public void AddDocumentTemplate(string DocumentTemplateName, string DocumentTemplateType, string DocumentTemplateMailHeader, int bottommargin, int leftmargin, int rightmargin, int topmargin, int Islandscape, string LastModifiedBy)
        {
            var cmd = "Delete from HRMS_DocumentTemplate where DocumentTemplateName in ('" + DocumentTemplateName.Replace("'", "''") + "','" + DocumentTemplateName.Replace(".txt", "").Replace("'", "''") + "')";
            eTime_ExecuteNonQuery(cmd);

            cmd = "INSERT INTO HRMS_DocumentTemplate (DocumentTemplateName, DocumentTemplateType, DocumentTemplateMailHeader, bottommargin, leftmargin, rightmargin, topmargin, Islandscape, LastModifiedOn, LastModifiedBy) " +
                  string.Format("SELECT '{0}', '{1}', '{2}', {3}, {4}, {5}, {6}, {7}, '{8:yyyy-MM-dd HH:mm:ss}', '{9}'",
                                DocumentTemplateName.Replace("'", "''"), DocumentTemplateType?.Replace("'", "''"), DocumentTemplateMailHeader?.Replace("'", "''"), bottommargin, leftmargin, rightmargin, topmargin, Islandscape, DateTime.Now, LastModifiedBy?.Replace("'", "''"));

            eTime_ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Replaces a payslip template by deleting any row with the same name and then inserting
        /// the new margins and orientation.
        /// </summary>
        public void AddPayslipTemplate(string PayslipTemplateName, int bottommargin, int leftmargin, int rightmargin, int topmargin, int Islandscape)
        {
            var cmd = "Delete from Proll_PayslipTemplate where PayslipTemplateName='" + PayslipTemplateName?.Replace("'", "''") + "'";
            eTime_ExecuteNonQuery(cmd);

            cmd = "Insert into Proll_PayslipTemplate(PayslipTemplateName,bottommargin,leftmargin,rightmargin,topmargin,Islandscape) select '" + PayslipTemplateName?.Replace("'", "''") + "','" + bottommargin.ToString() + "','" + leftmargin.ToString() + "'," + rightmargin.ToString() + "," + topmargin.ToString() + "," + Islandscape.ToString();
            eTime_ExecuteNonQuery(cmd);
        }

        public string GetPayslipTemplateNameByPayslipTemplateId(int PayslipTemplateId)
        {
            var cmd = string.Format("Select  PayslipTemplateName from Proll_PayslipTemplate where PayslipTemplateId={0}", PayslipTemplateId);

            return (eTime_ExecuteScalarStr(cmd));
        }

        public string GetFileNameByDocumentTemplateId(string DocumentTemplateId)
        {
            var cmd = "select DocumentTemplateName from HRMS_DocumentTemplate where DocumentTemplateId='" + DocumentTemplateId + "'";
            return (eTime_ExecuteScalarStr(cmd));
        }

        /// <summary>
        /// Writes the static DatabaseGlobal.MachineName, which is shared by every instance in the
        /// process, upper-cased from the host's name.
        /// </summary>
        public void UpdateMachineName()
        {
            DatabaseGlobal.MachineName = Environment.MachineName.ToUpper();
        }

        /// <summary>
        /// Inserts the settings row when ParallelDatabaseExportDetails is empty and updates it
        /// otherwise; an empty third argument is passed to generateUpdateCommand. The attendance
        /// update runs before the settings statement is executed, so it sees the settings as they
        /// stood before this call.
        /// </summary>
        public string UpdateParallelSettings(Hashtable objHashtable, string TableName)
        {
            string Query;
            var cmd1 = "select count(*) from ParallelDatabaseExportDetails";

            if (eTime_ExecuteScalarInt(cmd1) == 0)
            {
                Query = generateInsertCommand(TableName, objHashtable);
            }
            else
            {
                Query = generateUpdateCommand(TableName, objHashtable, "");
            }


            var AttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            AttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();

            eTime_ExecuteNonQuery(Query);

            return "Details Updated Successfully.";
        }

        public void UpdateLicenseKey(string LiecenceKey)
        {
            var cmd = "Update MasterSettings set LiecenceKey='" + LiecenceKey + "'";
            eTime_ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// True when a favourite row exists for this screen, action and controller triple.
        /// </summary>
        public bool IsSetAsFavourite(string ScreenName, string ActionMethod, string ControllerName)
        {
            var cmd = "Select 1 from  MyFavoriteMenus where ScreenName='" + ScreenName?.Replace("'", "''") + "' and ActionMethod='" + ActionMethod?.Replace("'", "''") + "' and ControllerName='" + ControllerName?.Replace("'", "''") + "'";

            return eTime_ExecuteScalarbool(cmd);
        }

        /// <summary>
        /// Toggles a favourite: adds it and returns true when absent, removes it and returns false
        /// when present. Inputs are escaped once here, so the count, insert and delete statements
        /// all use the same text.
        /// </summary>
        public bool SaveFavoriteMenues(string ScreenName, string ActionMethod, string ControllerName)
        {
            ScreenName = ScreenName?.Replace("'", "''");
            ActionMethod = ActionMethod?.Replace("'", "''");
            ControllerName = ControllerName?.Replace("'", "''");
            var cmd = "Select count(*) from  MyFavoriteMenus where ScreenName='" + ScreenName + "' and ActionMethod='" + ActionMethod + "' and ControllerName='" + ControllerName + "'";

            if (eTime_ExecuteScalarInt(cmd) == 0)
            {
                cmd = "INSERT INTO MyFavoriteMenus (ScreenName, ActionMethod, ControllerName) VALUES ('" + ScreenName + "', '" + ActionMethod + "', '" + ControllerName + "')";
                eTime_ExecuteScalarStr(cmd);
                return true;
            }
            else
            {
                cmd = "Delete from  MyFavoriteMenus  where  ScreenName='" + ScreenName + "'and  ActionMethod='" + ActionMethod + "' and ControllerName='" + ControllerName + "'";
                eTime_ExecuteScalarStr(cmd);
                return false;
            }

        }

        /// <summary>
        /// Sums the overtime column over rows matching the caller's filter and divides by 60. The
        /// table name and filter text are placed into the SQL unchanged. Any exception leaves the
        /// result at 0.
        /// </summary>
        public long GetMonthlyOverTime(string TableName, string FilterExpression)
        {
            long MonlthlyOverTime = 0;
            try
            {
                var sql = "select sum(overtime) from " + TableName + " where " + FilterExpression;
                MonlthlyOverTime = Convert.ToInt64(eTime_ExecuteScalarInt(sql) / 60);

            }
            catch (Exception)
            {

            }
            return MonlthlyOverTime;
        }

        /// <summary>
        /// Same pattern as GetMonthlyOverTime, applied to the LateBy column; any error gives 0.
        /// </summary>
        public long GetMonthlyLateBy(string TableName, string FilterExpression)
        {
            long MonthlyLateBy = 0;
            try
            {
                var sql = "select sum(LateBy) from " + TableName + " where " + FilterExpression;
                MonthlyLateBy = Convert.ToInt64(eTime_ExecuteScalarInt(sql) / 60);

            }
            catch (Exception)
            {

            }
            return MonthlyLateBy;
        }

        /// <summary>
        /// Same pattern as GetMonthlyOverTime, applied to the EarlyBy column; any error gives 0.
        /// </summary>
        public long GetMonthlyEarlyBy(string TableName, string FilterExpression)
        {
            long MonthlyEarlyBy = 0;
            try
            {
                var sql = "select sum(EarlyBy) from " + TableName + " where " + FilterExpression;
                MonthlyEarlyBy = Convert.ToInt64(eTime_ExecuteScalarInt(sql) / 60);

            }
            catch (Exception)
            {

            }
            return MonthlyEarlyBy;
        }

        /// <summary>
        /// Picks the configured BCC scope for the notification type, then returns a comma-separated
        /// list of e-mail addresses of working, active employees within that scope. "None", an
        /// unknown notification type or an unknown scope produces no query and returns "".
        /// </summary>
        public string GetBCCMailIdByClassification(DataCollectorService objDataCollectorService, string NotificationType, string CompanyId, string DepartmentId, string Location, string Designation, string Grade, string Team)
        {
            string cmd = "";
            string Classification = "";
            if (NotificationType == "Birthday" && objDataCollectorService.BirthdayMailBCCclassification != "None")
            {
                Classification = objDataCollectorService.BirthdayMailBCCclassification;
            }
            else if (NotificationType == "Probation" && objDataCollectorService.ProbationMailBCCclassification != "None")
            {
                Classification = objDataCollectorService.ProbationMailBCCclassification;
            }
            else if (NotificationType == "Anniversary" && objDataCollectorService.AnnivarsaryMailBCCclassification != "None")
            {
                Classification = objDataCollectorService.AnnivarsaryMailBCCclassification;
            }
            else if (NotificationType == "WeddingAnniversary" && objDataCollectorService.WeddingAnniversaryMailBCC != "None")
            {
                Classification = objDataCollectorService.WeddingAnniversaryMailBCC;
            }

            if (Classification == "All")
            {
                // STUFF with FOR XML PATH('') joins the addresses and removes the leading comma.
                // For example, two addresses produce ",e1,e2", which becomes "e1,e2".
                cmd = "SELECT  STUFF((SELECT  ',' + EMail " +
                         "FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>''  " +
                         "FOR XML PATH('')), 1, 1, '')";
            }
            else if (Classification == "Company")
            {
                cmd = "SELECT  STUFF((SELECT  ',' + EMail " +
                         "FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>'' and CompanyId=" + CompanyId + " " +
                         "FOR XML PATH('')), 1, 1, '')";
            }
            else if (Classification == "Department")
            {
                cmd = "SELECT  STUFF((SELECT  ',' + EMail " +
                         "FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>'' and DepartmentId=" + DepartmentId + " " +
                         "FOR XML PATH('')), 1, 1, '')";
            }
            else if (Classification == "Location")
            {
                cmd = "SELECT  STUFF((SELECT  ',' + EMail " +
                         "FROM Employees where   status='Working' and recordstatus=1 and EMail is not null and Email<>'' and Location='" + Location + "' " +
                         "FOR XML PATH('')), 1, 1, '')";
            }
            else if (Classification == "Designation")
            {
                cmd = "SELECT  STUFF((SELECT  ',' + EMail " +
                         "FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>'' and Designation='" + Designation + "' " +
                         "FOR XML PATH('')), 1, 1, '')";
            }
            else if (Classification == "Grade")
            {
                cmd = "SELECT  STUFF((SELECT  ',' + EMail " +
                         "FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>'' and Grade='" + Grade + "' " +
                         "FOR XML PATH('')), 1, 1, '')";
            }
            else if (Classification == "Team")
            {
                cmd = "SELECT  STUFF((SELECT  ',' + EMail " +
                         "FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>'' and Team='" + Team + "' " +
                         "FOR XML PATH('')), 1, 1, '')";
            }

            if (!string.IsNullOrWhiteSpace(cmd))
            {
                // The query is run for the service's cloud account name.
                return eTime_ExecuteScalarStr(cmd, objDataCollectorService.CloudAccountName);
            }
            return "";
        }
    }
}
