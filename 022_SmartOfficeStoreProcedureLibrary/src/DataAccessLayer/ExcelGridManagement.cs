/*
 * Stores, reads and lists the header-cell formatting of customizable payroll reports in the
 * PayrollCustomizeReport_Header table, using the connection and query helpers that come from
 * DatabaseGlobal. Each public method opens the connection, runs SQL built by string concatenation,
 * and closes the connection in a finally block, so it closes even when a query throws. Text values
 * go through EscapeSql before being placed inside quoted literals. Numeric and boolean values are
 * appended directly. Reads map row columns onto KendoExcelCell properties, by hand for a single
 * report or through a generic converter for the full list.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class ExcelGridManagement : DatabaseGlobal
    {
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// The tenant is handed to the base class, which owns the connection used by OpenConnection
        /// and the query helpers.
        /// </summary>
        public ExcelGridManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal, so O'Neil
        /// becomes O''Neil. A null input returns null, which concatenates as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }
        /// <summary>
        /// Runs two statements in order on one opened connection: a delete filtered by
        /// PayrollCustomizeReportId, then an insert of a single row built from the cell.
        /// </summary>
        public void AddUpdateExcelCell(KendoExcelCell objKendoExcelCell)
        {
            try
            {
                OpenConnection();
                string strquery;

                strquery = "Delete from PayrollCustomizeReport_Header where PayrollCustomizeReportId= " + objKendoExcelCell.PayrollCustomizeReportId;
                SmartOfficePayroll_ExecuteNonQueryWithoutFilter(strquery, "");

                // Bold and italic become 0 or 1 through Convert.ToInt16 and are written as quoted
                // strings. IsShowBorder is written as an unquoted 1 or 0.
                strquery = " INSERT INTO PayrollCustomizeReport_Header (CustomizePayrollReportId, HeaderType, CellNumber, CellValue, CellFontSize, CellMergeColumns,CellTextAlign,CellHeight,bold,italic,color,background,fontName,hAlign,vAlign,IsShowBorder,HeaderTypeTextField) " +
                    "Values ( '" + objKendoExcelCell.CustomizePayrollReportId.ToString() + "', '" + EscapeSql(objKendoExcelCell.HeaderType) + "', '" + objKendoExcelCell.CellNumber + "', '" + EscapeSql(objKendoExcelCell.value) + "', '" + objKendoExcelCell.fontSize + "', '" + objKendoExcelCell.colSpan + "', '" + EscapeSql(objKendoExcelCell.textAlign) + "', '" + objKendoExcelCell.CellHeight + "', '" + Convert.ToInt16(objKendoExcelCell.bold) + "', '" + Convert.ToInt16(objKendoExcelCell.italic) + "', '" + EscapeSql(objKendoExcelCell.color) + "', '" + EscapeSql(objKendoExcelCell.background) + "', '" + EscapeSql(objKendoExcelCell.fontName) + "', '" + EscapeSql(objKendoExcelCell.hAlign) + "','" + EscapeSql(objKendoExcelCell.vAlign) + "'," + (objKendoExcelCell.IsShowBorder ? 1 : 0) + ",'" + EscapeSql(objKendoExcelCell.HeaderTypeTextField) + "') ";
                SmartOfficePayroll_ExecuteNonQueryWithoutFilter(strquery, "");


            }
            finally
            {
                CloseConnection();
            }

        }
        /// <summary>
        /// Returns a cell whose PayrollCustomizeReportId stays 0 when no row matches, so callers
        /// can test that field for "not found".
        /// </summary>
        public KendoExcelCell GetExcelCell(int PayrollCustomizeReportId)
        {
            KendoExcelCell objKendoExcelCell = new KendoExcelCell { PayrollCustomizeReportId = 0 };
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();
                string strquery = "SELECT * FROM   PayrollCustomizeReport_Header  WHERE PayrollCustomizeReportId = " + PayrollCustomizeReportId.ToString();
                SmartOfficePayroll_FillDataset(strquery, "", ds, "");
                // When several rows match, only the first row is read.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objKendoExcelCell.PayrollCustomizeReportId = PayrollCustomizeReportId;
                    objKendoExcelCell.CustomizePayrollReportId = Convert.ToInt16(ds.Tables[0].Rows[0]["CustomizePayrollReportId"]);
                    objKendoExcelCell.HeaderType = ds.Tables[0].Rows[0]["HeaderType"].ToString();
                    // Convert.ToInt16 throws on DBNull, so a null in any of these numeric columns
                    // fails the call. Convert.ToString turns a null text column into an empty
                    // string.
                    objKendoExcelCell.CellNumber = Convert.ToInt16(ds.Tables[0].Rows[0]["CellNumber"]);
                    objKendoExcelCell.value = ds.Tables[0].Rows[0]["CellValue"].ToString();
                    objKendoExcelCell.fontSize = Convert.ToInt16(ds.Tables[0].Rows[0]["CellFontSize"]);
                    objKendoExcelCell.colSpan = Convert.ToInt16(ds.Tables[0].Rows[0]["CellMergeColumns"]);
                    objKendoExcelCell.textAlign = Convert.ToString(ds.Tables[0].Rows[0]["CellTextAlign"]);
                    objKendoExcelCell.CellHeight = Convert.ToInt16(ds.Tables[0].Rows[0]["CellHeight"]);
                    objKendoExcelCell.bold = Convert.ToBoolean(ds.Tables[0].Rows[0]["bold"]);
                    objKendoExcelCell.italic = Convert.ToBoolean(ds.Tables[0].Rows[0]["italic"]);
                    objKendoExcelCell.color = Convert.ToString(ds.Tables[0].Rows[0]["color"]);
                    objKendoExcelCell.background = Convert.ToString(ds.Tables[0].Rows[0]["background"]);
                    objKendoExcelCell.fontName = Convert.ToString(ds.Tables[0].Rows[0]["fontName"]);
                    objKendoExcelCell.hAlign = Convert.ToString(ds.Tables[0].Rows[0]["hAlign"]);
                    objKendoExcelCell.vAlign = Convert.ToString(ds.Tables[0].Rows[0]["vAlign"]);
                    // This is the only column checked for DBNull: a null value gives false instead
                    // of an exception.
                    objKendoExcelCell.IsShowBorder = ds.Tables[0].Rows[0]["IsShowBorder"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsShowBorder"]);
                }
            }
            finally
            {
                // The dataset is disposed before the object is returned, which works because every
                // value has already been copied into the cell.
                ds.Dispose();
                CloseConnection();
            }
            return objKendoExcelCell;
        }
        public void DeleteKendoExcelCell(int PayrollCustomizeReportId)
        {
            try
            {
                OpenConnection();
                string strquery = " DELETE   FROM   PayrollCustomizeReport_Header WHERE  PayrollCustomizeReportId = " + PayrollCustomizeReportId.ToString();
                // Uses SmartOfficePayroll_ExecuteNonQuery, unlike the WithoutFilter variant that
                // AddUpdateExcelCell uses.
                SmartOfficePayroll_ExecuteNonQuery(strquery, "");

            }
            finally
            {

                CloseConnection();
            }
        }
        /// <summary>
        /// Lists every stored header cell across all reports, each carrying its report's
        /// CustomizeFormatName.
        /// </summary>
        public List<KendoExcelCell> GetKendoExcelCell()
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();
                // The inner join leaves out header rows whose CustomizePayrollReportId has no
                // matching PRoll_CustomizePayrollReport row. Results are sorted by HeaderType,
                // then CellNumber.
                string strquery = "SELECT PayrollCustomizeReport_Header.*,CustomizeFormatName FROM   PayrollCustomizeReport_Header inner join PRoll_CustomizePayrollReport on PayrollCustomizeReport_Header.CustomizePayrollReportId=PRoll_CustomizePayrollReport.CustomizePayrollReportId order by HeaderType,CellNumber";
                SmartOfficePayroll_FillDataset(strquery, "", ds, "");
                List<KendoExcelCell> objKendoExcelCell = new List<KendoExcelCell>();
                // Maps the rows of the first result table onto KendoExcelCell objects through
                // CommonFunction.ConvertDataTable.
                objKendoExcelCell = CommonFunction.ConvertDataTable<KendoExcelCell>(ds.Tables[0]);
                return objKendoExcelCell;
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
        }
    }
}
