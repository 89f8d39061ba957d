/*
 * Adds, updates, deletes and loads customer rows. AddorEditCustomer validates first, including a
 * database check that no other customer has the same name. It then builds an insert or update from
 * the caller's key/value table after taking out the id. DeleteCustomer refuses when any project
 * still points at the customer.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Data;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Data access for the customers that projects are run for (table Customers).
    /// </summary>
    public class CustomerDAL : DatabaseGlobal
    {
        #region Variable Declration

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        #endregion Variable Declration

        #region Constructor

        public CustomerDAL(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        #endregion Constructor

        #region Customer Details

        /// <summary>
        /// Adds the customer when CustomerId is 0, otherwise updates the rows that
        /// FilterExpression selects. Returns the message to show.
        /// </summary>
        public string AddorEditCustomer(Hashtable objHashtable, string FilterExpression)
        {
            // Validation runs before the id key is removed, because validateCustomer needs
            // CustomerId to leave the customer's own row out of its duplicate check.
            string msg = validateCustomer(objHashtable);
            string cmdstrsave = "";
            if (msg == "")
            {
                if (Convert.ToInt32(objHashtable["CustomerId"]) > 0)
                {
                    // Removing the key also changes the caller's Hashtable, so it no longer holds
                    // CustomerId after the save.
                    objHashtable.Remove("CustomerId");
                    cmdstrsave = generateUpdateCommand("Customers", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "Customer Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("CustomerId");
                    cmdstrsave = generateInsertCommand("Customers", objHashtable);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "Customer Added Successfully.";
                }
            }
            else
            {
                return msg;
            }
        }

        public string validateCustomer(Hashtable objHashtable)
        {
            string CustomerName = Convert.ToString(objHashtable["CustomerName"]).Trim();
            if (CustomerName == "")
            {
                return "Please enter the Customer name.";
            }
            // The trimmed name is compared in SQL, leaving out the row with this id. For a new
            // customer the id is 0 (a missing key converts to 0), so saving "North" when a
            // customer "North" exists returns the duplicate message.
            int Count = eTime_ExecuteScalarInt_Parameterize("SELECT Count(*) from Customers where CustomerName=@CustomerName and CustomerId<>@CustomerId", "",
                ("@CustomerName", CustomerName),
                ("@CustomerId", Convert.ToInt32(objHashtable["CustomerId"])));
            if (Count > 0)
            {
                return "Customer Name is already exists";
            }
            return "";
        }

        public string DeleteCustomer(int CustomerId)
        {
            // Any project row referencing the customer blocks the delete; otherwise the row is
            // removed outright rather than flagged.
            if (eTime_ExecuteScalarInt_Parameterize("SELECT Count(*) from Projects where CustomerId=@CustomerId", "", ("@CustomerId", CustomerId)) > 0)
            {
                return "Projects exists for this Customer, You can not delete";
            }
            eTime_ExecuteNonQuery_Parameterize("Delete from Customers where CustomerId=@CustomerId", "", ("@CustomerId", CustomerId));
            return "Customer Deleted Successfully.";
        }

        public Customer GetCustomerDetails(int CustomerId)
        {
            Customer objCustomer = new Customer();
            // When no row matches, the Customer keeps its default values; only the id, name and
            // description are read.
            DataTable dtfillData = eTime_ExecuteDataTable_Parameterize("select * from Customers where CustomerId=@CustomerId", "", ("@CustomerId", CustomerId));
            if (dtfillData.Rows.Count > 0)
            {
                objCustomer.CustomerId = Convert.ToInt32(dtfillData.Rows[0]["CustomerId"]);
                objCustomer.CustomerName = dtfillData.Rows[0]["CustomerName"].ToString();
                objCustomer.Description = dtfillData.Rows[0]["Description"].ToString();
            }
            dtfillData.Dispose();
            return objCustomer;
        }

        #endregion Customer Details
    }
}
