/*
 * Reads and writes the assignments of asset items to employees in PRoll_EmployeeAssetItem, and
 * derives per-type stock counts from them. Most public methods call OpenConnection, build a SQL
 * string by concatenation, hand it to an inherited SmartOfficePayroll_* helper, and call
 * CloseConnection in a finally block. Text values go through EscapeSql before they are quoted, and
 * numbers and dates are written with ToString. A ReturnDate of 1900-01-01 means "not yet returned"
 * in three places: the insert and update date checks, the detail formatter and the stock counts.
 * The list reader narrows its rows with a filter from an EmployeeManagement built from the stored
 * tenant and session user.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Data;
using eTimeMate_Library.ClassObj;

using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Connection handling and the SmartOfficePayroll_* query helpers come from DatabaseGlobal,
    /// which gets the same tenant context that is kept here.
    /// </summary>
    public class EmployeeAssetItemManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so that list queries can build an EmployeeManagement for the same tenant.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Passed with the tenant to EmployeeManagement when the access-wise filter is requested.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        public EmployeeAssetItemManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a '...' SQL literal, for example
        /// it's becomes it''s. Null stays null, and C# concatenation turns null into nothing, so a
        /// null field is written as the empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Validates the assignment, then inserts one row. No new id is read back, so callers that
        /// need it must query again.
        /// </summary>
        public void AddEmployeeAssetItem(EmployeeAssetItem objEmployeeAssetItem )
        {
            
            try
            {
                OpenConnection();
                
                // An EmployeeId of 0 means no employee was chosen. The throw happens after
                // OpenConnection, so the finally block still closes the connection.
                if (objEmployeeAssetItem.EmployeeId == 0)
                    throw new System.Exception("please select the Employee. 18, 0");
                // Rejects an issue date later than the return date, but only when the return date
                // is after 1901-01-01. A 1900-01-01 or DateTime.MinValue return date means not
                // returned and skips the check. Example: issue on the 10th and return on the 5th
                // of the same month throws; the same issue date with return 1900-01-01 passes.
                if(objEmployeeAssetItem.IssueDate.Date>objEmployeeAssetItem.ReturnDate.Date && objEmployeeAssetItem.ReturnDate.Date > Convert.ToDateTime("1901-01-01"))
                {
                    throw new System.Exception("Item EntryDate should not be greater than IssueDate. 18, 0");

                }
                // Dates are written as quoted yyyy-MM-dd, so any time part is dropped. The three
                // text columns are escaped, and the two ids are plain integers.
                string SQLSuppy ="INSERT INTO PRoll_EmployeeAssetItem " +
                    "(EmployeeId, AssetItemId, IssueDate, ReturnDate, IssueRemarks, ReturnRemarks,EmployeeAssetImage) Values " +
                    "(" + objEmployeeAssetItem.EmployeeId.ToString() + ", " +
                            "" + objEmployeeAssetItem.AssetItemId.ToString() + ", " +
                            "'" + objEmployeeAssetItem.IssueDate.ToString("yyyy-MM-dd") + "', " +
                            "'" + objEmployeeAssetItem.ReturnDate.ToString("yyyy-MM-dd") + "', " +
                            "'" + EscapeSql(objEmployeeAssetItem.IssueRemarks) + "', " +
                            "'" + EscapeSql(objEmployeeAssetItem.ReturnRemarks) + "'," +
                            "'" + EscapeSql(objEmployeeAssetItem.EmployeeAssetImage) +
                        "' ) ";
                SmartOfficePayroll_ExecuteNonQuery(SQLSuppy, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Applies the same issue/return rule as the insert, plus a check against the item's entry
        /// date, and then overwrites the stored row.
        /// </summary>
        public void UpdateEmployeeAssetItem(EmployeeAssetItem objEmployeeAssetItem)
        {
            
            try
            {
                OpenConnection();

                // Same issue-versus-return rule as AddEmployeeAssetItem, including the skip for a
                // 1900-01-01 return date.
                if (objEmployeeAssetItem.IssueDate.Date > objEmployeeAssetItem.ReturnDate.Date && objEmployeeAssetItem.ReturnDate.Date > Convert.ToDateTime("1901-01-01"))
                {
                    throw new System.Exception("IssueDate should not be greater than ReturnDate.', 18, 0");

                }

                //Pick the Item_Entry date
                DateTime Item_EntryDate = System.DateTime.MinValue; 
                // Reads the item's EntryDate so that an assignment cannot start before the item
                // was entered. This query and its check run before the UPDATE, so a failed check
                // leaves the row unchanged.
                string SQLItemEntryDate = "select  EntryDate from PRoll_AssetItem where AssetItemId=" + objEmployeeAssetItem.AssetItemId.ToString();
                Item_EntryDate = SmartOfficePayroll_ExecuteScalarDateTime(SQLItemEntryDate, "");
                // Example: an item entered on the 20th with an issue date of the 15th of the same
                // month throws. An issue date on or after the 20th passes.
                if (Item_EntryDate.Date > objEmployeeAssetItem.IssueDate.Date)
                {
                    throw new System.Exception("Item EntryDate should not be greater than IssueDate.', 18, 0");
                }

                // Rewrites every column of the row matched by EmployeeAssetItemId, including
                // EmployeeId and AssetItemId. If no row has that id, the UPDATE affects nothing.
                string SQLSupply = "UPDATE  PRoll_EmployeeAssetItem SET " +
                "EmployeeId = " + objEmployeeAssetItem.EmployeeId.ToString() + ", " +
                "AssetItemId=" + objEmployeeAssetItem.AssetItemId.ToString() + " , " +
                "IssueDate='" + objEmployeeAssetItem.IssueDate.ToString("yyyy-MM-dd") + "', " +
                "ReturnDate=  '" + objEmployeeAssetItem.ReturnDate.ToString("yyyy-MM-dd") + "', " +
                "IssueRemarks= '" + EscapeSql(objEmployeeAssetItem.IssueRemarks) + "', " +
                "ReturnRemarks = '" + EscapeSql(objEmployeeAssetItem.ReturnRemarks) + "'," +
                "EmployeeAssetImage='" + EscapeSql(objEmployeeAssetItem.EmployeeAssetImage) + "' " +
                " WHERE  EmployeeAssetItemId = " + objEmployeeAssetItem.EmployeeAssetItemId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQLSupply, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns a new object whose EmployeeAssetItemId stays 0 when no row matches, so callers
        /// test that field rather than null.
        /// </summary>
        public EmployeeAssetItem GetEmployeeAssetItemDetails(int EmployeeAssetItemId)
        {
            DataSet ds = new DataSet();
            EmployeeAssetItem objEmployeeAssetItem = new EmployeeAssetItem();
            objEmployeeAssetItem.EmployeeAssetItemId = 0;

            try
            {
                OpenConnection();
                string SQLSupply = " SELECT * FROM  PRoll_EmployeeAssetItem " +
                                 " WHERE  EmployeeAssetItemId = " + EmployeeAssetItemId.ToString() + " ";
                SmartOfficePayroll_FillDataset(SQLSupply, "", ds, "");
                // The connection is released right after the fill. The mapping below works only on
                // the in-memory DataSet.
                CloseConnection();
                // Only the first returned row is mapped.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objEmployeeAssetItem.EmployeeAssetItemId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeAssetItemId"]);
                    objEmployeeAssetItem.EmployeeId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeeAssetItem.AssetItemId = Convert.ToInt32(ds.Tables[0].Rows[0]["AssetItemId"]);
                    objEmployeeAssetItem.IssueDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["IssueDate"]);
                    objEmployeeAssetItem.ReturnDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["ReturnDate"]);
                    objEmployeeAssetItem.IssueRemarks = Convert.ToString(ds.Tables[0].Rows[0]["IssueRemarks"]);
                    objEmployeeAssetItem.ReturnRemarks = Convert.ToString(ds.Tables[0].Rows[0]["ReturnRemarks"]);
                    // A database null image becomes an empty string. The remark fields use
                    // Convert.ToString, which also turns DBNull into an empty string.
                    objEmployeeAssetItem.EmployeeAssetImage = ds.Tables[0].Rows[0]["EmployeeAssetImage"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["EmployeeAssetImage"]);

                    // dd-MMM-yyyy takes its month abbreviation from the current culture.
                    objEmployeeAssetItem.IssueDateStr = objEmployeeAssetItem.IssueDate.ToString("dd-MMM-yyyy");
                    // The 1900-01-01 marker is shown as a blank return date. Any real date is
                    // formatted like the issue date.
                    if (objEmployeeAssetItem.ReturnDate.ToString("yyyy-MM-dd")=="1900-01-01")
                        objEmployeeAssetItem.ReturnDateStr ="";
                    else
                        objEmployeeAssetItem.ReturnDateStr = objEmployeeAssetItem.ReturnDate.ToString("dd-MMM-yyyy");
                    
                }
                return objEmployeeAssetItem;
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
        }
       
        /// <summary>
        /// Looks up an item id by exact serial number, with the escaped value quoted. What comes
        /// back for an unknown serial is decided by SmartOfficePayroll_ExecuteScalarInt.
        /// </summary>
        public int GetAssetItemIdBySerialNumber(string SerialNumber)
        {
            string SQLSuppy = "select AssetItemId from PRoll_AssetItem where SerialNumber='" + EscapeSql(SerialNumber) + "'";
            return SmartOfficePayroll_ExecuteScalarInt(SQLSuppy, "");
        }
        /// <summary>
        /// Selects the constant 1 for any row with this employee and item pair, and
        /// ExecuteScalarBool turns that result into the answer. Return dates are not considered, so
        /// a returned item still counts as existing.
        /// </summary>
        public bool IsAssetItemIdExistsByEmployeeId(int EmployeeId, int AssetItemId) 
        {
            string SQLSuppy = string.Format("select 1 from PRoll_EmployeeAssetItem where AssetItemId={0} and EmployeeId={1}", AssetItemId, EmployeeId);
            return SmartOfficePayroll_ExecuteScalarBool(SQLSuppy, "");
        }
        /// <summary>
        /// Lists assignments together with the item serial number, asset type name and employee
        /// details. The inner joins drop any assignment whose item, type or employee row is
        /// missing.
        /// </summary>
        public List<EmployeeAssetItem> GetEmployeeAssetItems()
        {
            DataSet ds = new DataSet();
            List<EmployeeAssetItem> lstEmployeeAssetItem = new List<EmployeeAssetItem>();
            try
            {

                OpenConnection();

                string SQLSuppy = " SELECT PRoll_EmployeeAssetItem.IssueRemarks,PRoll_EmployeeAssetItem.ReturnRemarks,PRoll_EmployeeAssetItem.EmployeeAssetImage,PRoll_EmployeeAssetItem.EmployeeAssetItemId, PRoll_EmployeeAssetItem.EmployeeId, PRoll_EmployeeAssetItem.AssetItemId,PRoll_EmployeeAssetItem.IssueDate, PRoll_EmployeeAssetItem.ReturnDate, PRoll_EmployeeAssetItem.IssueRemarks, PRoll_EmployeeAssetItem.ReturnRemarks," +
                                    "PRoll_AssetItem.SerialNumber, PRoll_AssetType.AssetTypeName, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode, Employees.Designation " +
                                     "FROM   PRoll_EmployeeAssetItem " +
                                     "INNER JOIN  PRoll_AssetItem ON PRoll_EmployeeAssetItem.AssetItemId = PRoll_AssetItem.AssetItemId " +
                                     "INNER JOIN PRoll_AssetType ON PRoll_AssetItem.AssetTypeId = PRoll_AssetType.AssetTypeId " +
                                     "INNER JOIN Employees ON PRoll_EmployeeAssetItem.EmployeeId = Employees.EmployeeId ";
                EmployeeManagement objemployee = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
				// The access-wise filter is fetched on each call. When it is blank, every joined
				// row is returned; otherwise it becomes the query's only WHERE clause.
				string searchval = objemployee.GetEmployeeAccessWiseFilterExpression("", "");
				if (!String.IsNullOrWhiteSpace(searchval))
					SQLSuppy += " where " + searchval;
				SmartOfficePayroll_FillDataset(SQLSuppy, "", ds, "");
                
                // CommonFunction.ConvertDataTable turns the first table's rows into
                // EmployeeAssetItem objects.
                lstEmployeeAssetItem = CommonFunction.ConvertDataTable<EmployeeAssetItem>(ds.Tables[0]);


            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return lstEmployeeAssetItem;
        }

        /// <summary>
        /// Returns the same joined columns as GetEmployeeAssetItems as a raw DataTable. The joins
        /// are nested in parentheses and no access filter is applied, so every joined assignment is
        /// included.
        /// </summary>
        public DataTable GetEmployeeAssetItemsDataTable()
        {
            DataSet ds = new DataSet();
            List<EmployeeAssetItem> lstEmployeeAssetItem = new List<EmployeeAssetItem>();
            try
            {

                OpenConnection();

                string SQLSuppy = " SELECT PRoll_EmployeeAssetItem.EmployeeAssetImage,PRoll_EmployeeAssetItem.EmployeeAssetItemId, PRoll_EmployeeAssetItem.EmployeeId, PRoll_EmployeeAssetItem.AssetItemId,PRoll_EmployeeAssetItem.IssueDate, PRoll_EmployeeAssetItem.ReturnDate, PRoll_EmployeeAssetItem.IssueRemarks, PRoll_EmployeeAssetItem.ReturnRemarks," +
                                    "PRoll_AssetItem.SerialNumber, PRoll_AssetType.AssetTypeName, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode, Employees.Designation " +
                                     "FROM   (( PRoll_EmployeeAssetItem " +
                                     "INNER JOIN  PRoll_AssetItem ON PRoll_EmployeeAssetItem.AssetItemId = PRoll_AssetItem.AssetItemId ) " +
                                     "INNER JOIN PRoll_AssetType ON PRoll_AssetItem.AssetTypeId = PRoll_AssetType.AssetTypeId ) " +
                                     "INNER JOIN Employees ON PRoll_EmployeeAssetItem.EmployeeId = Employees.EmployeeId " +
                        " ";

                SmartOfficePayroll_FillDataset(SQLSuppy, "", ds, "");

            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }


        /// <summary>
        /// Builds one stock row per asset type by merging two grouped queries in memory: the total
        /// items of each type, and the open assignments of each type. Available is total minus
        /// allotted.
        /// </summary>
        public List<AssetStock> GetAssetStock()
        {
            DataSet ds = new DataSet();
            List<AssetStock> lstAssetStock = new List<AssetStock>();
            DataTable dt = new DataTable();
            dt.Columns.Add("AssetTypeName", typeof(string));
            dt.Columns.Add("TotalAsset", typeof(int));
            dt.Columns.Add("AllotedAsset", typeof(int));
            dt.Columns.Add("AvailableAsset", typeof(int));
            try
            {
                OpenConnection();

                //Alloted Assets
                string SQLSuppy = "SELECT AssetTypeName,COUNT(*) as AllotedAsset FROM ( PRoll_EmployeeAssetItem INNER JOIN PRoll_AssetItem ON PRoll_EmployeeAssetItem.AssetItemId = PRoll_AssetItem.AssetItemId ) INNER JOIN PRoll_AssetType ON PRoll_AssetItem.AssetTypeId = PRoll_AssetType.AssetTypeId where (ReturnDate is null or ReturnDate>#" + System.DateTime.Now.ToString("yyyy-MM-dd") + "# or ReturnDate=#1900-01-01# ) group by AssetTypeName";
                // The query above counts assignment rows per type whose ReturnDate is null, later
                // than today, or the 1900-01-01 marker. A return date equal to today no longer
                // counts as allotted. Today's date is written in the #yyyy-MM-dd# literal form
                // that the query uses.
                DataTable dtAllotedAsset = new DataTable(); 
                SmartOfficePayroll_FillDataTable(SQLSuppy, "", dtAllotedAsset, "");
                // Total Assets
                string query = "select AssetTypeName, COUNT(*) as TotalAsset from PRoll_AssetItem inner join PRoll_AssetType on PRoll_AssetItem.AssetTypeId=PRoll_AssetType.AssetTypeId group by AssetTypeName";
                // Counts every item per type, whether assigned or not. Every type in the allotted
                // table also appears here, because the allotted query joins through the same item
                // and type tables.
                DataTable dtTotalAsset = new DataTable(); 
                SmartOfficePayroll_FillDataTable(query, "", dtTotalAsset, "");
                //Merge 2 tables banane ka code 
                foreach (DataRow tr in dtTotalAsset.Rows)
                {
                    //current AssetType
                    string type = tr["AssetTypeName"].ToString();
                    // Example: a type with 10 items and 3 open assignments gives total 10,
                    // allotted 3, available 7. A type with no lookup match keeps allotted 0 and
                    // available equal to its total.
                    int total = Convert.ToInt16(tr["TotalAsset"]);
                    //Alloted
                    int Allotedtotal = 0;
                    int available = total;
                    // In this DataTable.Select filter the name's quotes are doubled, so a type
                    // name that contains ' still forms a valid expression. Grouping by name leaves
                    // at most one match, and only drr[0] is read.
                    DataRow[] drr = dtAllotedAsset.Select("AssetTypeName='" + type.Replace("'", "''") + "'");
                    if (drr.Length > 0)
                    {
                        Allotedtotal = Convert.ToInt16(drr[0]["AllotedAsset"]);
                        available = available - Allotedtotal;
                    }
                    dt.Rows.Add(type, total, Allotedtotal, available);
                }
                // Converts the merged typed table into AssetStock objects, one per row of the
                // total query.
                lstAssetStock = CommonFunction.ConvertDataTable<AssetStock>(dt);
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return lstAssetStock;
        }

        /// <summary>
        /// Performs the same merge as GetAssetStock but returns the table itself. Columns added
        /// without a type default to string, so the counts are stored as text.
        /// </summary>
        public DataTable GetAssetStockDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("AssetTypeName");
            dt.Columns.Add("TotalAsset");
            dt.Columns.Add("AllotedAsset");
            dt.Columns.Add("AvailableAsset");
            
            try
            {
                OpenConnection();

                //Alloted Assets
                string SQLSuppy = "SELECT AssetTypeName,COUNT(*) as AllotedAsset FROM ( PRoll_EmployeeAssetItem INNER JOIN PRoll_AssetItem ON PRoll_EmployeeAssetItem.AssetItemId = PRoll_AssetItem.AssetItemId ) INNER JOIN PRoll_AssetType ON PRoll_AssetItem.AssetTypeId = PRoll_AssetType.AssetTypeId where (ReturnDate is null or ReturnDate>#" + System.DateTime.Now.ToString("yyyy-MM-dd") + "# or ReturnDate=#1900-01-01# ) group by AssetTypeName";
                DataTable dtAllotedAsset = new DataTable();
                SmartOfficePayroll_FillDataTable(SQLSuppy, "", dtAllotedAsset, "");
                // Total Assets
                string query = "SELECT AssetTypeName, COUNT(*) as TotalAsset FROM PRoll_AssetItem "+
                    " INNER JOIN PRoll_AssetType ON PRoll_AssetItem.AssetTypeId = PRoll_AssetType.AssetTypeId "+
                    " group by AssetTypeName";
                DataTable dtTotalAsset = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dtTotalAsset, "");
                //Merge 2 tables banane ka code 
                foreach (DataRow tr in dtTotalAsset.Rows)
                {
                    //current AssetType
                    string type = tr["AssetTypeName"].ToString();
                    int total = Convert.ToInt16(tr["TotalAsset"]);
                    //Alloted
                    int Allotedtotal = 0;
                    int available = total;
                    DataRow[] drr = dtAllotedAsset.Select("AssetTypeName='" + type.Replace("'", "''") + "'");
                    if (drr.Length > 0)
                    {
                        Allotedtotal = Convert.ToInt16(drr[0]["AllotedAsset"]);
                        available = available - Allotedtotal;
                    }
                    // The counts are written as strings to match the untyped columns above.
                    dt.Rows.Add(type, total.ToString(), Allotedtotal.ToString(), available.ToString());
                }

            }
            finally
            {
                CloseConnection();
            }
            return dt;
        }
        /// <summary>
        /// Deletes one assignment by id. An id with no row deletes nothing.
        /// </summary>
        public void DeleteEmployeeAssetItem(int EmployeeAssetItemId)
        {
            try
            {
                OpenConnection();
                string SQLSuppy = "DELETE FROM PRoll_EmployeeAssetItem WHERE  EmployeeAssetItemId = " + EmployeeAssetItemId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQLSuppy, "");
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
