/*
 * Stores and reads one set of Form24Q employer and responsible-person details through three stored
 * procedures, using the OleDb connection inherited from DatabaseGlobal. The insert and update
 * methods copy the properties of a Form24QEmployerDetails object into command parameters and run
 * the procedure without reading anything back. The select method fills a DataSet and maps the
 * first returned row into a new object. Each method opens the shared connection itself and closes
 * it in a finally block, so callers need no setup beyond the constructor.
 */
using SmartOfficeStoreProcedureLibrary.Models;
using System.Data;
using System.Data.OleDb;
using System.Web;
using eTimeMate_Library.ClassObj;
using System;



namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Data-access class bound to one tenant. The base constructor receives the same
    /// TenantDbContext, and the connection members used below (objOleDbConnection, OpenConnection,
    /// CloseConnection) come from that base class, not from this one.
    /// </summary>
    public class Form24QEmployerDetailsManagement : DatabaseGlobal
    {

        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user supplied by the caller. The constructor also hands it to the audit log
        /// manager.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        
        /// <summary>
        /// Both arguments go to the base class and to a new AuditLogManagement, so an instance is
        /// tied to one tenant and one user for its lifetime. Create a new instance when either
        /// changes.
        /// </summary>
        public Form24QEmployerDetailsManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }


        /// <summary>
        /// Add Form24QEmployerDetails
        /// </summary>
        /// <param name="objForm24QEmployerDetails"></param>
        public void AddForm24QEmployerDetails(Form24QEmployerDetails objForm24QEmployerDetails)
        {
            // This is try/finally with no catch. Any database error propagates to the caller
            // unchanged, and the connection is still closed.
            try
            {
                // Opened inside the try so that the finally block also runs CloseConnection if
                // opening or building the parameters throws.
                OpenConnection();
                // The procedure name is the command text. The CommandType set below makes the
                // provider run it as a procedure call rather than as SQL text.
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_Form24QEmployerDetailsInsert", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;                    
                    // OleDb binds parameters by position rather than by their @ names, so the
                    // order of these AddWithValue calls must match the procedure's parameter list.
                    // AddWithValue infers each parameter's type from the runtime value of the
                    // property.
                    cmd.Parameters.AddWithValue("@TypeOfDeductor", objForm24QEmployerDetails.TypeOfDeductor);
                    cmd.Parameters.AddWithValue("@EmployerPaymentSectioncode", objForm24QEmployerDetails.EmployerPaymentSectioncode);                    
                    cmd.Parameters.AddWithValue("@EmployerHasAddresschanged", objForm24QEmployerDetails.EmployerHasAddresschanged);
                    cmd.Parameters.AddWithValue("@EmployerFlatNo", objForm24QEmployerDetails.EmployerFlatNo);
                    cmd.Parameters.AddWithValue("@EmployerBuildingName", objForm24QEmployerDetails.EmployerBuildingName);
                    cmd.Parameters.AddWithValue("@EmployerArea", objForm24QEmployerDetails.EmployerArea);
                    cmd.Parameters.AddWithValue("@EmployerCity", objForm24QEmployerDetails.EmployerCity);
                    cmd.Parameters.AddWithValue("@EmployerRoad", objForm24QEmployerDetails.EmployerRoad);
                    cmd.Parameters.AddWithValue("@EmployerState", objForm24QEmployerDetails.EmployerState);
                    cmd.Parameters.AddWithValue("@EmployerPinCode", objForm24QEmployerDetails.EmployerPinCode);
                    cmd.Parameters.AddWithValue("@EmployerEMail", objForm24QEmployerDetails.EmployerEMail);
                    cmd.Parameters.AddWithValue("@EmployerSTDCode", objForm24QEmployerDetails.EmployerSTDCode);
                    cmd.Parameters.AddWithValue("@EmployerPhonenumber", objForm24QEmployerDetails.EmployerPhonenumber);
                    cmd.Parameters.AddWithValue("@ResponsiblePerName", objForm24QEmployerDetails.ResponsiblePerName);
                    cmd.Parameters.AddWithValue("@ResponsiblePerArea", objForm24QEmployerDetails.ResponsiblePerArea);                    
                    cmd.Parameters.AddWithValue("@ResponsiblePerDesignation", objForm24QEmployerDetails.ResponsiblePerDesignation);
                    cmd.Parameters.AddWithValue("@ResponsiblePerCity", objForm24QEmployerDetails.ResponsiblePerCity);
                    cmd.Parameters.AddWithValue("@ResponsiblePerFlatNo", objForm24QEmployerDetails.ResponsiblePerFlatNo);
                    cmd.Parameters.AddWithValue("@ResponsiblePerState", objForm24QEmployerDetails.ResponsiblePerState);
                    cmd.Parameters.AddWithValue("@ResponsiblePerBuildingName", objForm24QEmployerDetails.ResponsiblePerBuildingName);
                    cmd.Parameters.AddWithValue("@ResponsiblePerPinCode", objForm24QEmployerDetails.ResponsiblePerPinCode);
                    cmd.Parameters.AddWithValue("@ResponsiblePerStreet", objForm24QEmployerDetails.ResponsiblePerStreet);
                    cmd.Parameters.AddWithValue("@ResponsiblePerEMail", objForm24QEmployerDetails.ResponsiblePerEMail);
                    cmd.Parameters.AddWithValue("@ResponsiblePerSTDCode", objForm24QEmployerDetails.ResponsiblePerSTDCode);
                    cmd.Parameters.AddWithValue("@ResponsiblePerTelephoneNo", objForm24QEmployerDetails.ResponsiblePerTelephoneNo);
                    cmd.Parameters.AddWithValue("@ResponsiblePerMobilenumber", objForm24QEmployerDetails.ResponsiblePerMobilenumber);
                    // The insert and update lists use the same order, except that update puts @Id
                    // first. Any added field must go into both methods at the matching position.
                    cmd.Parameters.AddWithValue("@ResponsiblePerHasAddressChanged", objForm24QEmployerDetails.ResponsiblePerHasAddressChanged);
                    
                    // ExecuteNonQuery returns the affected-row count, which is discarded here. A
                    // call that changes no rows therefore finishes without any signal to the
                    // caller.
                    cmd.ExecuteNonQuery();

                }
            }
            finally
            {
                // Runs whether the insert succeeded or threw, and releases the connection opened
                // above.
                CloseConnection();
            }
        }

        /// <summary>
        /// Update Form24QEmployerDetails
        /// </summary>
        /// <param name="objForm24QEmployerDetails"></param>
        public void UpdateForm24QEmployerDetails(Form24QEmployerDetails objForm24QEmployerDetails)
        {
            // Same connection handling as the insert: errors propagate, and the finally block
            // closes the connection.
            try
            {
                OpenConnection();
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_Form24QEmployerDetailsUpdate", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    
                    // @Id is the first parameter, so the update procedure's parameter list must
                    // start with the key. The remaining parameters follow the insert's order
                    // exactly.
                    cmd.Parameters.AddWithValue("@Id", objForm24QEmployerDetails.Id);
                    cmd.Parameters.AddWithValue("@TypeOfDeductor", objForm24QEmployerDetails.TypeOfDeductor);
                    cmd.Parameters.AddWithValue("@EmployerPaymentSectioncode", objForm24QEmployerDetails.EmployerPaymentSectioncode);                    
                    cmd.Parameters.AddWithValue("@EmployerHasAddresschanged", objForm24QEmployerDetails.EmployerHasAddresschanged);
                    cmd.Parameters.AddWithValue("@EmployerFlatNo", objForm24QEmployerDetails.EmployerFlatNo);
                    cmd.Parameters.AddWithValue("@EmployerBuildingName", objForm24QEmployerDetails.EmployerBuildingName);
                    cmd.Parameters.AddWithValue("@EmployerArea", objForm24QEmployerDetails.EmployerArea);
                    cmd.Parameters.AddWithValue("@EmployerCity", objForm24QEmployerDetails.EmployerCity);
                    cmd.Parameters.AddWithValue("@EmployerRoad", objForm24QEmployerDetails.EmployerRoad);
                    cmd.Parameters.AddWithValue("@EmployerState", objForm24QEmployerDetails.EmployerState);
                    cmd.Parameters.AddWithValue("@EmployerPinCode", objForm24QEmployerDetails.EmployerPinCode);
                    cmd.Parameters.AddWithValue("@EmployerEMail", objForm24QEmployerDetails.EmployerEMail);
                    cmd.Parameters.AddWithValue("@EmployerSTDCode", objForm24QEmployerDetails.EmployerSTDCode);
                    cmd.Parameters.AddWithValue("@EmployerPhonenumber", objForm24QEmployerDetails.EmployerPhonenumber);
                    cmd.Parameters.AddWithValue("@ResponsiblePerName", objForm24QEmployerDetails.ResponsiblePerName);
                    cmd.Parameters.AddWithValue("@ResponsiblePerArea", objForm24QEmployerDetails.ResponsiblePerArea);                    
                    cmd.Parameters.AddWithValue("@ResponsiblePerDesignation", objForm24QEmployerDetails.ResponsiblePerDesignation);
                    cmd.Parameters.AddWithValue("@ResponsiblePerCity", objForm24QEmployerDetails.ResponsiblePerCity);
                    cmd.Parameters.AddWithValue("@ResponsiblePerFlatNo", objForm24QEmployerDetails.ResponsiblePerFlatNo);
                    cmd.Parameters.AddWithValue("@ResponsiblePerState", objForm24QEmployerDetails.ResponsiblePerState);
                    cmd.Parameters.AddWithValue("@ResponsiblePerBuildingName", objForm24QEmployerDetails.ResponsiblePerBuildingName);
                    cmd.Parameters.AddWithValue("@ResponsiblePerPinCode", objForm24QEmployerDetails.ResponsiblePerPinCode);
                    cmd.Parameters.AddWithValue("@ResponsiblePerStreet", objForm24QEmployerDetails.ResponsiblePerStreet);
                    cmd.Parameters.AddWithValue("@ResponsiblePerEMail", objForm24QEmployerDetails.ResponsiblePerEMail);
                    cmd.Parameters.AddWithValue("@ResponsiblePerSTDCode", objForm24QEmployerDetails.ResponsiblePerSTDCode);
                    cmd.Parameters.AddWithValue("@ResponsiblePerTelephoneNo", objForm24QEmployerDetails.ResponsiblePerTelephoneNo);
                    cmd.Parameters.AddWithValue("@ResponsiblePerMobilenumber", objForm24QEmployerDetails.ResponsiblePerMobilenumber);
                    cmd.Parameters.AddWithValue("@ResponsiblePerHasAddressChanged", objForm24QEmployerDetails.ResponsiblePerHasAddressChanged);
                    
                    // As with the insert, the row count is ignored, so updating an Id that matches
                    // no row is silent.
                    cmd.ExecuteNonQuery();

                }
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Get Form24QEmployerDetails Details
        /// </summary>
        public Form24QEmployerDetails GetForm24QEmployerDetailsDetails()
        {
            DataSet ds = new DataSet();
            // Id starts at 0, so when the select returns no rows the caller gets an object with Id
            // 0 and every other property at its default. Callers can test for this to tell that
            // nothing was loaded.
            Form24QEmployerDetails _form24QEmployerDetails = new Form24QEmployerDetails { Id = 0 };

            try
            {
                OpenConnection();
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_Form24QEmployerDetailsSelect", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;                    
                    // The adapter runs the command and fills ds, creating one DataTable for each
                    // result set the procedure returns.
                    IDataAdapter da = new OleDbDataAdapter(cmd);
                    da.Fill(ds);
                }
                
                // The connection is released as soon as the data is in memory, before any mapping.
                // The finally block calls CloseConnection again, so it also runs when Fill throws.
                CloseConnection();
                
                // Only Tables[0] is read, so the procedure must return at least one result set or
                // this indexer throws. When the table holds several rows, only the first is mapped
                // and the rest are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Id goes through Convert.ToInt16, so the stored value must be non-null and
                    // fit in a short. A DBNull here throws InvalidCastException. For example, a
                    // stored Id of 42 maps to 42.
                    _form24QEmployerDetails.Id = Convert.ToInt16(ds.Tables[0].Rows[0]["Id"]);
                    // Convert.ToString turns a DBNull column into an empty string, so null text
                    // columns come back as "" rather than null. Each column name must match
                    // exactly, or the DataRow indexer throws ArgumentException.
                    _form24QEmployerDetails.TypeOfDeductor = Convert.ToString(ds.Tables[0].Rows[0]["TypeOfDeductor"]);
                    _form24QEmployerDetails.EmployerPaymentSectioncode = Convert.ToString(ds.Tables[0].Rows[0]["EmployerPaymentSectioncode"]);
                    _form24QEmployerDetails.EmployerHasAddresschanged = Convert.ToString(ds.Tables[0].Rows[0]["EmployerHasAddresschanged"]);
                    _form24QEmployerDetails.EmployerFlatNo = Convert.ToString(ds.Tables[0].Rows[0]["EmployerFlatNo"]);
                    _form24QEmployerDetails.EmployerBuildingName = Convert.ToString(ds.Tables[0].Rows[0]["EmployerBuildingName"]);
                    _form24QEmployerDetails.EmployerArea = Convert.ToString(ds.Tables[0].Rows[0]["EmployerArea"]);
                    _form24QEmployerDetails.EmployerCity = Convert.ToString(ds.Tables[0].Rows[0]["EmployerCity"]);
                    _form24QEmployerDetails.EmployerRoad = Convert.ToString(ds.Tables[0].Rows[0]["EmployerRoad"]);
                    _form24QEmployerDetails.EmployerState = Convert.ToString(ds.Tables[0].Rows[0]["EmployerState"]);
                    _form24QEmployerDetails.EmployerPinCode = Convert.ToString(ds.Tables[0].Rows[0]["EmployerPinCode"]);
                    _form24QEmployerDetails.EmployerEMail = Convert.ToString(ds.Tables[0].Rows[0]["EmployerEMail"]);
                    _form24QEmployerDetails.EmployerSTDCode = Convert.ToString(ds.Tables[0].Rows[0]["EmployerSTDCode"]);
                    _form24QEmployerDetails.EmployerPhonenumber = Convert.ToString(ds.Tables[0].Rows[0]["EmployerPhonenumber"]);
                    _form24QEmployerDetails.ResponsiblePerName = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerName"]);
                    _form24QEmployerDetails.ResponsiblePerArea = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerArea"]);
                    _form24QEmployerDetails.ResponsiblePerDesignation  = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerDesignation"]);
                    _form24QEmployerDetails.ResponsiblePerCity = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerCity"]);
                    _form24QEmployerDetails.ResponsiblePerFlatNo = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerFlatNo"]);
                    _form24QEmployerDetails.ResponsiblePerState = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerState"]);
                    _form24QEmployerDetails.ResponsiblePerBuildingName = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerBuildingName"]);
                    _form24QEmployerDetails.ResponsiblePerPinCode = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerPinCode"]);
                    _form24QEmployerDetails.ResponsiblePerStreet = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerStreet"]);
                    _form24QEmployerDetails.ResponsiblePerEMail = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerEMail"]);
                    _form24QEmployerDetails.ResponsiblePerSTDCode = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerSTDCode"]);
                    _form24QEmployerDetails.ResponsiblePerTelephoneNo = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerTelephoneNo"]);
                    _form24QEmployerDetails.ResponsiblePerMobilenumber = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerMobilenumber"]);
                    _form24QEmployerDetails.ResponsiblePerHasAddressChanged = Convert.ToString(ds.Tables[0].Rows[0]["ResponsiblePerHasAddressChanged"]);                    
                }
            }
            finally
            {
                // The DataSet is disposed on every path. The returned object holds its own
                // converted values rather than references into ds, so it stays usable afterwards.
                ds.Dispose();
                CloseConnection();
            }
            // Reached only when no exception occurred. It returns either the mapped first row or
            // the default object with Id 0.
            return _form24QEmployerDetails;
        }
    }
}
