/*
 * Decides, for a list of claims or advances shown to one manager, which items that manager sees
 * and what status each one shows. It uses the approval workflow set up for the entity type and the
 * per-approver rows in a multi-approver table. GetEntityApproverStatus first checks that a
 * workflow of that type exists and works out the manager's roles. For each item it then builds a
 * WHERE clause that finds the item's approval rows and folds those rows into approved and rejected
 * flags per approver level. Those flags, and whether the workflow is level-based, set each item's
 * status text, IsApproved and DeleteStatus, and items marked DeleteStatus 1 are filtered out
 * before return; SqlNumber turns the manager id into a numeric SQL literal for every query that
 * uses it.
 */
using System.Web.Mvc;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using System.Data;
using log4net;
using eTimeMate_Library;
using MoreLinq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// A dll that represents an Employee Management class
    /// </summary>
    public partial class EmployeeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns objList unchanged when no workflow of EntityType exists; otherwise returns a new
        /// list of the matching concrete type without the items marked DeleteStatus 1. objList must
        /// hold the item type its EntityType maps to (EmployeeExpenseClaim,
        /// AdvanceExpenseClaimDetails, EmployeeExpenseAdvanceReceipt or EmployeeAdvance), because
        /// item fields are read dynamically and the list is cast back for filtering; with another
        /// list type the as-cast gives null and the LINQ Where throws.
        /// </summary>
        public object GetEntityApproverStatus(dynamic objList, string EntityType, string MultiApproverTableName, string ManagerId, bool IsShowPendingEntries)
        {
            // Step 1 : Get Workflow
            string qry = "select count(*) from ApprovalWorkFlow where WorkFlowType='" + EscapeSqlLiteral(EntityType) + "'";
            // Counts workflows for this entity type across all categories; the query inside the
            // loop narrows this to the employee's category.
            var CountofWorkFlow = SmartOfficePayroll_ExecuteScalarInt(qry);
            // With no workflow at all, no item is read or changed and the caller's list is
            // returned as given.
            if (CountofWorkFlow > 0)
            {
                // Both head checks depend only on ManagerId, so they run once before the loop. If
                // ManagerId is not a whole number, SqlNumber gives NULL, the comparison matches no
                // row and the manager counts as neither head.
                qry = "select count(*) from Employees where EmployeeId=" + SqlNumber(ManagerId) + " and IsCompnayHead=1";
                bool IsCompayHead = SmartOfficePayroll_ExecuteScalarBool(qry);
                qry = "select count(*) from Employees where EmployeeId=" + SqlNumber(ManagerId) + " and IsDepartmentHead=1";
                bool IsDeptHead = SmartOfficePayroll_ExecuteScalarBool(qry);
                // get employee category id
                EmployeeManagement employee = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // Each item is handled on its own: its category, workflow row, reporting-manager
                // relation and approval rows are looked up, and the result is written back onto
                // the item's properties.
                foreach (var emp in objList)
                {
                    string EmployeeId = emp.EmployeeId.ToString();
                    // Looked up through the second EmployeeManagement instance built just above
                    // from the same tenant context and session user.
                    var CategoryId = employee.GetCategoryIdByEmployeeId(EmployeeId);
                    // Stays empty for any EntityType other than the four handled below; each
                    // branch builds the column conditions that find this item's rows in
                    // MultiApproverTableName.
                    string fetchquery = "";
                    if (EntityType == "ExpenseClaim")
                    {
                        // Each branch reads the fields that identify one approval record of that
                        // type; if the dynamic item lacks such a property, the runtime binder
                        // throws.
                        string ExpenseSubCategoryId = emp.ExpenseSubCategoryId.ToString();
                        string InvoiceNumber = emp.InvoiceNumber.ToString();
                        string Amount = emp.Amount.ToString();
                        string InvoiceDate = emp.InvoiceDate.ToString("yyyy-MM-dd");
                        // Amount is compared as quoted text produced by ToString in the current
                        // culture, so a decimal 150.50 gives Amount='150.50', and the match
                        // depends on the database converting that text to the column's type.
                        fetchquery = "EmployeeId=" + EmployeeId + " and ExpenseSubCategoryId=" + ExpenseSubCategoryId + " and InvoiceNumber='" + EscapeSqlLiteral(InvoiceNumber) + "' and Amount='" + Amount + "' and InvoiceDate='" + InvoiceDate + "'";
                    }
                    else if (EntityType == "SalaryAdvance")
                    {
                        string AdvanceId = emp.AdvanceId.ToString();
                        string PrincipalAmount = emp.PrincipalAmount.ToString();
                        string IssueDate = emp.IssueDate.ToString("yyyy-MM-dd");
                        string RecoverFrom = emp.RecoverFrom.ToString("yyyy-MM-dd");
                        // A salary advance is matched by employee, advance id, principal amount,
                        // issue date and recovery start date, with both dates in yyyy-MM-dd.
                        fetchquery = "EmployeeId=" + EmployeeId + " and AdvanceId=" + AdvanceId + " and PrincipalAmount='" + PrincipalAmount + "' and IssueDate='" + IssueDate + "' and RecoverFrom='" + RecoverFrom + "'";
                    }
                    else if (EntityType == "AdvanceExpenseClaim")
                    {
                        string EmployeeTravelRequestID = emp.EmployeeTravelRequestID.ToString();
                        string AdvanceType = emp.AdvanceType.ToString();
                        string Amount = emp.Amount.ToString();
                        // An advance expense claim is matched by employee, travel request, advance
                        // type and amount, with no date condition.
                        fetchquery = "EmployeeId=" + EmployeeId + " and EmployeeTravelRequestID=" + EmployeeTravelRequestID + " and AdvanceType='" + EscapeSqlLiteral(AdvanceType) + "' and Amount='" + Amount + "'";
                    }
                    else if (EntityType == "AdvanceExpenseClaimReceipt")
                    {
                        string EmployeeExpenseAdvanceId = emp.EmployeeExpenseAdvanceId.ToString();
                        string Amount = emp.Amount.ToString();
                        // The date is turned into text with the default format and parsed back by
                        // Convert.ToDateTime before reformatting, so this round trip uses the
                        // current culture both ways.
                        string InvoiceDate = emp.InvoiceDate.ToString();
                        // Unlike the other branches, this one does not filter on EmployeeId; the
                        // receipt is found by its advance id, amount and date.
                        fetchquery = "EmployeeExpenseAdvanceId=" + EmployeeExpenseAdvanceId + " and Amount='" + Amount + "' and InvoiceDate='" + Convert.ToDateTime(InvoiceDate).ToString("yyyy-MM-dd") + "'";
                    }
                    // query to get the  workflow status
                    qry = "select * from ApprovalWorkFlow where WorkFlowType='" + EscapeSqlLiteral(EntityType) + "' and CategoryId in (0," + CategoryId + ")";
                    // Workflows of this type whose CategoryId is 0 or the employee's category;
                    // only the first returned row sets the level flags below.
                    DataTable dtWorkFlow = SmartOfficePayroll_ReturnDataTable(qry);

                    // All level flags default to false, so when no workflow row matches, the item
                    // is treated as not level-based and the manager as neither primary nor
                    // secondary approver.
                    bool IsLevelBasedWorkFlow = false; bool IsPrimaryManager = false; bool IsSecondaryManager = false; bool IsCompanyHead = false; bool IsDepartmentHead = false;
                    bool IsPrimaryManagerApprover = false; bool IsSecondaryManagerApprover = false;

                    // if workflow found ,get the status details of primary,secondary,company,department head approver.


                    if (dtWorkFlow.Rows.Count > 0)
                    {
                        DataRow dr = dtWorkFlow.Rows[0];
                        IsLevelBasedWorkFlow = Convert.ToBoolean(dr["IsLevelBasedWorkFlow"]);
                        IsPrimaryManager = Convert.ToBoolean(dr["IsPrimaryManager"]);
                        IsSecondaryManager = Convert.ToBoolean(dr["IsSecondaryManager"]);
                        IsCompanyHead = Convert.ToBoolean(dr["IsCompanyHead"]);
                        IsDepartmentHead = Convert.ToBoolean(dr["IsDepartmentHead"]);

                        // GEt the approver level
                        qry = "select count(*) from EmployeeReportingManagers where ReportingManagerId=" + SqlNumber(ManagerId) + " and EmployeeId=" + EmployeeId + " and ManagerLevel='Primary'";
                        // True when ManagerId is this employee's Primary reporting manager; the
                        // Secondary check follows. Both checks run only when a workflow row
                        // exists.
                        IsPrimaryManagerApprover = SmartOfficePayroll_ExecuteScalarBool(qry);

                        qry = "select count(*) from EmployeeReportingManagers where ReportingManagerId=" + SqlNumber(ManagerId) + " and EmployeeId=" + EmployeeId + " and ManagerLevel='Secondary'";
                        IsSecondaryManagerApprover = SmartOfficePayroll_ExecuteScalarBool(qry);
                    }

                    // get the approval status details

                    qry = "select   * from " + MultiApproverTableName + " where " + fetchquery;

                    // Loads every approval row for the item; zero rows leave all approved and
                    // rejected flags false.
                    DataTable dtApprovalDetails = SmartOfficePayroll_ReturnDataTable(qry);

                    // A level's rejected flag is set when its status column holds 2 in any row,
                    // and its approved flag when the column holds 1.
                    bool IsUserRequestRejectedByPrimaryApprover = false;
                    bool IsUserRequestRejectedBySecondaryApprover = false;
                    bool IsUserRequestRejectedByCompanyHeadApprover = false;
                    bool IsUserRequestRejectedByDeptHeadApprover = false;


                    bool IsUserRequestApprovedByPrimaryApprover = false;
                    bool IsUserRequestApprovedBySecondaryApprover = false;
                    bool IsUserRequestApprovedByCompanyHeadApprover = false;
                    bool IsUserRequestApprovedByDeptHeadApprover = false;
                    // The flags are OR-ed across rows: once any row shows a level approved or
                    // rejected, the flag stays set. With two rows where the primary column is 1 in
                    // one and 2 in the other, both the primary approved and primary rejected flags
                    // end up true.
                    foreach (DataRow dr in dtApprovalDetails.Rows)
                    {
                        // A NULL status column is read as 0, which counts as neither approved nor
                        // rejected.
                        int primaryapproverstatus = dr["IsPrimaryManagerApproved"] == DBNull.Value ? 0 : Convert.ToInt16(dr["IsPrimaryManagerApproved"]);
                        int secondaryapproverstatus = dr["IsSecondaryApproved"] == DBNull.Value ? 0 : Convert.ToInt16(dr["IsSecondaryApproved"]);
                        int companyapproverstatus = dr["IsCompanyHeadApproved"] == DBNull.Value ? 0 : Convert.ToInt16(dr["IsCompanyHeadApproved"]);
                        int deptapproverstatus = dr["IsDepartmentHeadApproved"] == DBNull.Value ? 0 : Convert.ToInt16(dr["IsDepartmentHeadApproved"]);
                        if (primaryapproverstatus == 1)
                            IsUserRequestApprovedByPrimaryApprover = true;
                        // A rejection at any level sets Decline at once on expense and
                        // advance-expense claims, or on receipts, but not on salary advances;
                        // later steps can overwrite it with Approved or Applied.
                        if (primaryapproverstatus == 2)
                        {
                            if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                emp.EmployeeClaimStatus = "Decline";
                            else if (EntityType == "AdvanceExpenseClaimReceipt")
                                emp.ReceiptClaimStatus = "Decline";
                            IsUserRequestRejectedByPrimaryApprover = true;

                        }
                        if (secondaryapproverstatus == 1)
                            IsUserRequestApprovedBySecondaryApprover = true;
                        if (secondaryapproverstatus == 2)
                        {
                            if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                emp.EmployeeClaimStatus = "Decline";
                            else if (EntityType == "AdvanceExpenseClaimReceipt")
                                emp.ReceiptClaimStatus = "Decline";
                            IsUserRequestRejectedBySecondaryApprover = true;
                        }
                        if (companyapproverstatus == 1)
                            IsUserRequestApprovedByCompanyHeadApprover = true;
                        if (companyapproverstatus == 2)
                        {
                            if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                emp.EmployeeClaimStatus = "Decline";

                            else if (EntityType == "AdvanceExpenseClaimReceipt")
                                emp.ReceiptClaimStatus = "Decline";
                            IsUserRequestRejectedByCompanyHeadApprover = true;
                        }
                        if (deptapproverstatus == 1)
                            IsUserRequestApprovedByDeptHeadApprover = true;
                        if (deptapproverstatus == 2)
                        {
                            if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                emp.EmployeeClaimStatus = "Decline";
                            else if (EntityType == "AdvanceExpenseClaimReceipt")
                                emp.ReceiptClaimStatus = "Decline";
                            IsUserRequestRejectedByDeptHeadApprover = true;
                        }
                        // Remarks shown to the manager come from PrimaryManagerRemarks when the
                        // manager is the employee's primary reporting manager and the workflow has
                        // a primary level, and from SecondaryManagerRemarks under the other three
                        // conditions. Because this runs for each row, the last row that meets a
                        // condition decides the remarks.
                        if (IsPrimaryManagerApprover & IsPrimaryManager)
                            emp.ManagerRemarks = dr["PrimaryManagerRemarks"] == DBNull.Value ? "" : dr["PrimaryManagerRemarks"].ToString();
                        else if (IsSecondaryManagerApprover & IsSecondaryManager)
                            emp.ManagerRemarks = dr["SecondaryManagerRemarks"] == DBNull.Value ? "" : dr["SecondaryManagerRemarks"].ToString();
                        else if (IsUserRequestApprovedByCompanyHeadApprover & IsCompanyHead)
                            emp.ManagerRemarks = dr["SecondaryManagerRemarks"] == DBNull.Value ? "" : dr["SecondaryManagerRemarks"].ToString();
                        else if (IsDeptHead & IsDepartmentHead)
                            emp.ManagerRemarks = dr["SecondaryManagerRemarks"] == DBNull.Value ? "" : dr["SecondaryManagerRemarks"].ToString();
                    }
                    // In level-based mode the manager's role is checked in a fixed order: primary
                    // reporting manager, secondary reporting manager, department head, company
                    // head. Only the first role that applies decides the item, and if none applies
                    // the item is left as the row loop set it.
                    if (IsLevelBasedWorkFlow)
                    {
                        if (IsPrimaryManagerApprover)// IsPrimaryManagerApprover
                        {
                            // The manager is this employee's primary manager but the workflow has
                            // no primary level, so the item is hidden from this manager.
                            if (!IsPrimaryManager)
                            {
                                // workflow has no primary level
                                emp.DeleteStatus = 1;// delete the eneity
                            }
                            else if (IsPrimaryManager && IsUserRequestApprovedByPrimaryApprover)
                            {
                                // Approved at the manager's own level: the item shows as Approved
                                // and is removed when only pending entries are wanted.
                                emp.IsApproved = true;
                                if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                    emp.EmployeeClaimStatus = "Approved";
                                else if (EntityType == "AdvanceExpenseClaimReceipt")
                                    emp.ReceiptClaimStatus = "Approved";
                                else if (EntityType == "SalaryAdvance")
                                    emp.ApprovalStatus = "Approved";

                                if (IsShowPendingEntries)
                                    emp.DeleteStatus = 1;
                            }
                            else if (IsPrimaryManager && IsUserRequestRejectedByPrimaryApprover)
                            {
                                // Rejected at this level: the status is whatever the row loop left
                                // (Decline for claims and receipts), and the item is removed when
                                // only pending entries are wanted.
                                if (IsShowPendingEntries)
                                    emp.DeleteStatus = 1;
                            }
                            else
                            {
                                // The primary level has not decided yet, so the item is pending
                                // with this manager: it is marked Applied and IsApproved is set to
                                // true.
                                emp.IsApproved = true;
                                if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                    emp.EmployeeClaimStatus = "Applied";
                                else if (EntityType == "AdvanceExpenseClaimReceipt")
                                    emp.ReceiptClaimStatus = "Applied";
                                else if (EntityType == "SalaryAdvance")
                                    emp.ApprovalStatus = "Applied";
                            }

                        }
                        else if (IsSecondaryManagerApprover)//IsSecondaryManagerApprover
                        {
                            // The secondary branch applies only when the manager is not also the
                            // employee's primary reporting manager, since that case is caught
                            // first.
                            if (!IsSecondaryManager)
                            {
                                // workflow has no secondary level
                                emp.DeleteStatus = 1;// delete the eneity
                            }
                            else if (IsSecondaryManager && IsUserRequestApprovedBySecondaryApprover)
                            {
                                emp.IsApproved = true;
                                if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                    emp.EmployeeClaimStatus = "Approved";
                                else if (EntityType == "AdvanceExpenseClaimReceipt")
                                    emp.ReceiptClaimStatus = "Approved";
                                else if (EntityType == "SalaryAdvance")
                                    emp.ApprovalStatus = "Approved";
                                if (IsShowPendingEntries)
                                    emp.DeleteStatus = 1;
                            }
                            else if (IsSecondaryManager && IsUserRequestRejectedBySecondaryApprover)
                            {
                                if (IsShowPendingEntries)
                                    emp.DeleteStatus = 1;
                            }
                            else if (IsSecondaryManager && !IsUserRequestApprovedBySecondaryApprover && IsPrimaryManager && !IsUserRequestApprovedByPrimaryApprover)
                            {
                                // primary level has not approved yet
                                emp.DeleteStatus = 1;
                            }
                            else
                            {
                                // Reached when the secondary level has not decided and either the
                                // workflow has no primary level or the primary level has approved;
                                // the branch above hides the item while a configured primary level
                                // has not approved. For example, with primary configured and
                                // approved and secondary undecided, the item shows as Applied to
                                // the secondary manager.
                                emp.IsApproved = true;
                                if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                    emp.EmployeeClaimStatus = "Applied";
                                else if (EntityType == "AdvanceExpenseClaimReceipt")
                                    emp.ReceiptClaimStatus = "Applied";
                                else if (EntityType == "SalaryAdvance")
                                    emp.ApprovalStatus = "Applied";
                            }
                        }
                        else if (IsDeptHead)
                        {
                            // The department-head branch applies only when the manager is not the
                            // employee's primary or secondary reporting manager, and it hides the
                            // item when the workflow has no department-head level.
                            if (!IsDepartmentHead)
                            {
                                emp.DeleteStatus = 1;
                            }
                            else if (IsDepartmentHead && IsUserRequestApprovedByDeptHeadApprover)
                            {
                                emp.IsApproved = true;
                                if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                    emp.EmployeeClaimStatus = "Approved";
                                else if (EntityType == "AdvanceExpenseClaimReceipt")
                                    emp.ReceiptClaimStatus = "Approved";
                                else if (EntityType == "SalaryAdvance")
                                    emp.ApprovalStatus = "Approved";
                                if (IsShowPendingEntries)
                                    emp.DeleteStatus = 1;
                            }
                            else if (IsDepartmentHead && IsUserRequestRejectedByDeptHeadApprover)
                            {
                                if (IsShowPendingEntries)
                                    emp.DeleteStatus = 1;
                            }
                            else if (IsDepartmentHead && !IsUserRequestApprovedByDeptHeadApprover && IsPrimaryManager && !IsUserRequestApprovedByPrimaryApprover)
                            {
                                // The item is hidden while a configured primary level has not
                                // approved; the next check does the same for a configured
                                // secondary level.
                                emp.DeleteStatus = 1;
                            }
                            else if (IsDepartmentHead && !IsUserRequestApprovedByDeptHeadApprover && IsSecondaryManager && !IsUserRequestApprovedBySecondaryApprover)
                            {
                                emp.DeleteStatus = 1;
                            }
                            else if (IsDepartmentHead && !IsUserRequestApprovedByDeptHeadApprover)
                            {
                                // Reached only when every configured lower level (primary,
                                // secondary) has approved and the department head has not decided,
                                // so the item is pending with the department head.
                                emp.IsApproved = true;
                                if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                    emp.EmployeeClaimStatus = "Applied";
                                else if (EntityType == "AdvanceExpenseClaimReceipt")
                                    emp.ReceiptClaimStatus = "Applied";
                                else if (EntityType == "SalaryAdvance")
                                    emp.ApprovalStatus = "Applied";
                            }
                        }
                        else if (IsCompayHead)
                        {
                            // The company-head branch is used only when the manager matched none
                            // of the earlier roles. It waits on the primary, secondary and
                            // department-head levels in turn before showing the item as pending.
                            if (!IsCompanyHead)
                            {
                                emp.DeleteStatus = 1;
                            }
                            else if (IsCompanyHead && IsUserRequestApprovedByCompanyHeadApprover)
                            {
                                emp.IsApproved = true;
                                if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                    emp.EmployeeClaimStatus = "Approved";
                                else if (EntityType == "AdvanceExpenseClaimReceipt")
                                    emp.ReceiptClaimStatus = "Approved";
                                else if (EntityType == "SalaryAdvance")
                                    emp.ApprovalStatus = "Approved";
                                if (IsShowPendingEntries)
                                    emp.DeleteStatus = 1;
                            }

                            else if (IsCompanyHead && IsUserRequestRejectedByCompanyHeadApprover)
                            {
                                if (IsShowPendingEntries)
                                    emp.DeleteStatus = 1;
                            }
                            else if (IsCompanyHead && !IsUserRequestApprovedByCompanyHeadApprover && IsPrimaryManager && !IsUserRequestApprovedByPrimaryApprover)
                            {
                                // Each of these three checks hides the item while one configured
                                // lower level has not approved, so they are tested in the order
                                // primary, secondary, department head.
                                emp.DeleteStatus = 1;
                            }
                            else if (IsCompanyHead && !IsUserRequestApprovedByCompanyHeadApprover && IsSecondaryManager && !IsUserRequestApprovedBySecondaryApprover)
                            {
                                emp.DeleteStatus = 1;
                            }
                            else if (IsCompanyHead && !IsUserRequestApprovedByCompanyHeadApprover && IsDepartmentHead && !IsUserRequestApprovedByDeptHeadApprover)
                            {
                                emp.DeleteStatus = 1;
                            }
                            else if (IsCompanyHead && !IsUserRequestApprovedByCompanyHeadApprover)
                            {
                                // Every configured lower level has approved and the company head
                                // has not decided, so the item shows as Applied.
                                emp.IsApproved = true;

                                if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                    emp.EmployeeClaimStatus = "Applied";
                                else if (EntityType == "AdvanceExpenseClaimReceipt")
                                    emp.ReceiptClaimStatus = "Applied";
                                else if (EntityType == "SalaryAdvance")
                                    emp.ApprovalStatus = "Applied";
                            }
                        }
                    }
                    else
                    {

                        // if any one user approved , means direct approved for all using multiapprover table

                        if (IsPrimaryManagerApprover && IsUserRequestApprovedByPrimaryApprover ||// if primary approver approved the request
                            IsSecondaryManagerApprover && IsUserRequestApprovedBySecondaryApprover ||// if seconday approver approved the request
                            IsCompayHead && IsUserRequestApprovedByCompanyHeadApprover ||// if company head approved the request
                            IsDeptHead && IsUserRequestApprovedByDeptHeadApprover// if department approved the request
                            )
                        {
                            // Non-level mode never sets DeleteStatus, so it hides nothing. An item
                            // is Approved as soon as any level the manager holds for this employee
                            // has approved; otherwise it keeps whatever the row loop set.
                            emp.IsApproved = true;
                            if (EntityType == "ExpenseClaim" || EntityType == "AdvanceExpenseClaim")
                                emp.EmployeeClaimStatus = "Approved";
                            else if (EntityType == "AdvanceExpenseClaimReceipt")
                                emp.ReceiptClaimStatus = "Approved";
                            else if (EntityType == "SalaryAdvance")
                                emp.ApprovalStatus = "Approved";
                        }
                    }
                }
                // Delete those entries from display
                if (EntityType == "ExpenseClaim")
                    objList = (objList as List<EmployeeExpenseClaim>).Where(obj => obj.DeleteStatus != 1).ToList();
                else if (EntityType == "AdvanceExpenseClaim")
                    objList = (objList as List<AdvanceExpenseClaimDetails>).Where(obj => obj.DeleteStatus != 1).ToList();
                else if (EntityType == "AdvanceExpenseClaimReceipt")
                    objList = (objList as List<EmployeeExpenseAdvanceReceipt>).Where(obj => obj.DeleteStatus != 1).ToList();
                else if (EntityType == "SalaryAdvance")
                    objList = (objList as List<EmployeeAdvance>).Where(obj => obj.DeleteStatus != 1).ToList();


            }

            // Before this return, items with DeleteStatus 1 were removed by casting objList back
            // to the list type for its EntityType; an EntityType outside the four names leaves the
            // list unfiltered.
            return objList;
        }


        /// <summary>
        /// Turns a string into a decimal integer literal for concatenation into SQL, or into the
        /// text NULL when it is not a whole number within long range.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            // long.TryParse with default styles accepts surrounding whitespace and a leading sign,
            // so " 42 " gives 42 and "-7" gives -7, while "4.2", "abc", null or a value beyond
            // long range gives NULL. A column compared with NULL matches no row, so the count
            // queries that use it return 0.
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }
    }
}
