/*
 * Stores, validates and reads asset items in the PRoll_AssetItem table by building SQL text and
 * running it through the connection helpers inherited from DatabaseGlobal. Each public method
 * opens the connection, runs its statements and closes the connection in a finally block, so every
 * call is self-contained and leaves the connection closed. Text values pass through SqlValue
 * before they are concatenated into a statement. Add and update first check that the purchase date
 * is not after the entry date, then that the serial number is unique, and only then write. Reads
 * map rows to AssetItem objects or return them as a DataTable, and delete refuses items still
 * allotted to an employee.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Security;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// OpenConnection, CloseConnection and the SmartOfficePayroll_* helpers are members of the
    /// DatabaseGlobal chain, so every query here runs against the tenant passed to the constructor.
    /// </summary>
    public class AssetItemManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        public AssetItemManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant; objSessionSystemUser = objSystemUser; objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Turns null into an empty string and doubles each single quote so the value fits inside a
        /// quoted SQL literal; for example O'Brien becomes O''Brien.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Checks run in a fixed order: the date rule, then the serial-number count, then the
        /// insert. A failing check throws before anything is written.
        /// </summary>
        public void AddAssetItem(AssetItem objAssetItem)
        {

            try
            {
                OpenConnection();
                // Only the calendar dates are compared, so times on the same day never trip the
                // check. A purchase on the 10th with an entry on the 9th throws; both on the 9th
                // passes.
                if (objAssetItem.PurchaseDate.Date > objAssetItem.EntryDate.Date)
                {
                    throw new Exception(" PurchaseDate should not be greater than EntryDate., 18, 0");
                }
                // The count covers every existing row, so any existing item with the same serial
                // blocks the insert.
                string strQuery = "SELECT COUNT(*) FROM PRoll_AssetItem where SerialNumber='" + SqlValue(objAssetItem.SerialNumber) + "'";
                int Count = Convert.ToInt32(SmartOfficePayroll_ExecuteScalarInt(strQuery));
                if (Count > 0)
                {
                    throw new Exception("SerialNumber is already exists., 18, 0");
                }
                // Both dates are written as yyyy-MM-dd text. AssetTypeId goes in unquoted as a
                // number, while Cost is wrapped in quotes like the text columns.
                strQuery = @"INSERT INTO PRoll_AssetItem (AssetTypeId, Condition, SerialNumber, PurchaseDate, EntryDate, Cost, Manufacture, Brand, Model, Remarks,AssetImage) Values (" + objAssetItem.AssetTypeId + ", '" + SqlValue(objAssetItem.Condition) + "', '" + SqlValue(objAssetItem.SerialNumber) + "', '" + objAssetItem.PurchaseDate.ToString("yyyy-MM-dd") + "', '" + objAssetItem.EntryDate.ToString("yyyy-MM-dd") + "', '" + objAssetItem.Cost + "', '" + SqlValue(objAssetItem.Manufacture) + "', '" + SqlValue(objAssetItem.Brand) + "', '" + SqlValue(objAssetItem.Model) + "', '" + SqlValue(objAssetItem.Remarks) + "','" + SqlValue(objAssetItem.AssetImage) + "')";
                SmartOfficePayroll_ExecuteNonQuery(strQuery);
            }
            finally
            {
                // Runs after the validation exceptions as well, so a rejected add still closes the
                // connection.
                CloseConnection();
            }
        }

        /// <summary>
        /// Follows the same order as AddAssetItem. Here the full DateTime values are compared, so
        /// on the same day a purchase time later than the entry time throws.
        /// </summary>
        public void UpdateAssetItem(AssetItem objAssetItem)
        {
            try
            {
                OpenConnection();
                if (objAssetItem.PurchaseDate > objAssetItem.EntryDate)
                {
                    throw new Exception(" PurchaseDate should not be greater than EntryDate., 18, 0");
                }
                // The row being edited is excluded by its own AssetItemId, so saving an item with
                // its unchanged serial number passes the check.
                string strQuery = "SELECT COUNT(*) FROM PRoll_AssetItem where SerialNumber= '" + SqlValue(objAssetItem.SerialNumber) + "' and AssetItemId<>" + objAssetItem.AssetItemId + " ";
                int Count = Convert.ToInt32(SmartOfficePayroll_ExecuteScalarInt(strQuery));
                if (Count > 0)
                {
                    throw new Exception("SerialNumber is already exists., 18, 0");
                }
                // Every column is overwritten from the passed object, so fields the caller left
                // unset are written as they stand.
                strQuery = @"UPDATE PRoll_AssetItem SET  AssetTypeId = " + objAssetItem.AssetTypeId + ", Condition = '" + SqlValue(objAssetItem.Condition) + "', SerialNumber = '" + SqlValue(objAssetItem.SerialNumber) + "', PurchaseDate = '" + objAssetItem.PurchaseDate + "', EntryDate = '" + objAssetItem.EntryDate + "', Cost = '" + objAssetItem.Cost + "', Manufacture = '" + SqlValue(objAssetItem.Manufacture) + "', Brand = '" + SqlValue(objAssetItem.Brand) + "', Model = '" + SqlValue(objAssetItem.Model) + "', Remarks = '" + SqlValue(objAssetItem.Remarks) + "',AssetImage='" + SqlValue(objAssetItem.AssetImage) + "' WHERE  AssetItemId = " + objAssetItem.AssetItemId + " ";
                SmartOfficePayroll_ExecuteNonQuery(strQuery);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns an AssetItem whose AssetItemId stays 0 when no row matches, which gives callers
        /// a not-found marker without an exception.
        /// </summary>
        public AssetItem GetAssetItemDetails(int AssetItemId)
        {
            DataSet dt = new DataSet();
            AssetItem objResult = new AssetItem { AssetItemId = 0 };

            try
            {
                OpenConnection();

                string strQuery = @"SELECT AssetImage,AssetItemId, AssetTypeId, Condition, SerialNumber, PurchaseDate, EntryDate, Cost, Manufacture, Brand, Model, Remarks FROM  PRoll_AssetItem  WHERE  (AssetItemId = " + AssetItemId + " )";
                SmartOfficePayroll_FillDataset(strQuery, "", dt);
                // The connection is closed as soon as the data is in the DataSet, before mapping.
                // The finally block calls CloseConnection again on every path.
                CloseConnection();

                if (dt.Tables[0].Rows.Count > 0)
                {
                    // Both ids go through Convert.ToInt16, which throws OverflowException for
                    // values above 32767.
                    objResult.AssetItemId = Convert.ToInt16(dt.Tables[0].Rows[0]["AssetItemId"]);
                    objResult.AssetTypeId = Convert.ToInt16(dt.Tables[0].Rows[0]["AssetTypeId"]);
                    objResult.Condition = Convert.ToString(dt.Tables[0].Rows[0]["Condition"]);
                    objResult.SerialNumber = Convert.ToString(dt.Tables[0].Rows[0]["SerialNumber"]);
                    objResult.PurchaseDate = Convert.ToDateTime(dt.Tables[0].Rows[0]["PurchaseDate"]);
                    objResult.EntryDate = Convert.ToDateTime(dt.Tables[0].Rows[0]["EntryDate"]);
                    objResult.Cost = Convert.ToDecimal(dt.Tables[0].Rows[0]["Cost"]);
                    objResult.Manufacture = Convert.ToString(dt.Tables[0].Rows[0]["Manufacture"]);
                    objResult.Brand = Convert.ToString(dt.Tables[0].Rows[0]["Brand"]);
                    objResult.Model = Convert.ToString(dt.Tables[0].Rows[0]["Model"]);
                    objResult.Remarks = Convert.ToString(dt.Tables[0].Rows[0]["Remarks"]);
                    // Display copies of the dates use the dd-MMM-yyyy pattern, formatted under the
                    // current culture.
                    objResult.PurchaseDateStr = objResult.PurchaseDate.ToString("dd-MMM-yyyy");
                    objResult.EntryDateStr = objResult.EntryDate.ToString("dd-MMM-yyyy");
                    // A database NULL image becomes an empty string.
                    objResult.AssetImage = dt.Tables[0].Rows[0]["AssetImage"] == DBNull.Value ? "" : Convert.ToString(dt.Tables[0].Rows[0]["AssetImage"]);

                }
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return objResult;
        }

        /// <summary>
        /// Looks up a type by exact name and returns 0 when no row matches. No OpenConnection call
        /// is made here, so the scalar helper runs on whatever connection state DatabaseGlobal
        /// provides.
        /// </summary>
        public int GetAssetTypeIdByAssetType(string AssetTypeName)
        {
            var objResult = SmartOfficePayroll_ExecuteScalar(@"select AssetTypeId from PRoll_AssetType where AssetTypeName='" + SqlValue(AssetTypeName) + "'");
            if (objResult != null)
                return Convert.ToInt16(objResult);
            else
                return 0;
        }
        /// <summary>
        /// The right outer join keeps every item that has a matching asset type, whether or not it
        /// is allotted. Unallotted items carry null employee columns, and an item with several
        /// allotment rows appears once per row.
        /// </summary>
        public List<AssetItem> GetAssetItems()
        {
            DataSet dt = new DataSet();
            List<AssetItem> ListAssetItem = new List<AssetItem>();
            try
            {
                OpenConnection();

                string strQuery = @"SELECT PRoll_AssetItem.AssetImage,PRoll_AssetItem.AssetItemId, PRoll_AssetItem.AssetTypeId, PRoll_AssetItem.Condition, PRoll_AssetItem.SerialNumber, PRoll_AssetItem.PurchaseDate,PRoll_AssetItem.EntryDate, PRoll_AssetItem.Cost, PRoll_AssetItem.Manufacture, PRoll_AssetItem.Brand, PRoll_AssetItem.Model, PRoll_AssetItem.Remarks,PRoll_AssetType.AssetTypeName, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode FROM Employees INNER JOIN PRoll_EmployeeAssetItem ON Employees.EmployeeId = PRoll_EmployeeAssetItem.EmployeeId RIGHT OUTER JOIN  PRoll_AssetItem INNER JOIN  PRoll_AssetType ON PRoll_AssetItem.AssetTypeId = PRoll_AssetType.AssetTypeId ON PRoll_EmployeeAssetItem.AssetItemId = PRoll_AssetItem.AssetItemId ";

                SmartOfficePayroll_FillDataset(strQuery, "", dt);
                // Rows are mapped to AssetItem objects by CommonFunction.ConvertDataTable, so the
                // selected column names must match the model's members.
                ListAssetItem = CommonFunction.ConvertDataTable<AssetItem>(dt.Tables[0]);
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return ListAssetItem;
        }

        /// <summary>
        /// Unlike GetAssetItems, this uses an inner join with no employee columns. Each item with a
        /// matching type appears once, and items whose AssetTypeId has no type row are left out.
        /// </summary>
        public DataTable GetAssetItemsDataTable()
        {
            DataSet dt = new DataSet();
            try
            {
                OpenConnection();

                string strQuery = @"SELECT PRoll_AssetItem.AssetImage,PRoll_AssetItem.AssetItemId, PRoll_AssetItem.AssetTypeId, PRoll_AssetItem.Condition, PRoll_AssetItem.SerialNumber, PRoll_AssetItem.PurchaseDate, PRoll_AssetItem.EntryDate, PRoll_AssetItem.Cost, PRoll_AssetItem.Manufacture, PRoll_AssetItem.Brand, PRoll_AssetItem.Model, PRoll_AssetItem.Remarks, PRoll_AssetType.AssetTypeName FROM PRoll_AssetItem INNER JOIN PRoll_AssetType ON PRoll_AssetItem.AssetTypeId = PRoll_AssetType.AssetTypeId";

                SmartOfficePayroll_FillDataset(strQuery, "", dt);
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return dt.Tables[0];
        }
        /// <summary>
        /// Reports the outcome as a message string instead of throwing.
        /// </summary>
        public string DeleteAssetItem(int AssetItemId)
        {
            try
            {
                OpenConnection();
                // Only allotment rows with EmployeeId above 0 block the delete, so rows with
                // EmployeeId 0 or below do not stop it.
                string strSQL = @"select 1   FROM PRoll_EmployeeAssetItem WHERE  EmployeeId>0 and AssetItemId = " + AssetItemId + " ";
                int Count = Convert.ToInt32(SmartOfficePayroll_ExecuteScalarInt(strSQL));
                if (Count > 0)
                    return "This Asset item has been allotted to employee.";
                // Only the item row is deleted. Allotment rows in PRoll_EmployeeAssetItem are not
                // touched here.
                strSQL = @"DELETE  FROM PRoll_AssetItem WHERE  AssetItemId = " + AssetItemId + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSQL);
                return " Asset Deleted Successfully.";
            }
            finally
            {
                CloseConnection();
            }
        }

    }
}
