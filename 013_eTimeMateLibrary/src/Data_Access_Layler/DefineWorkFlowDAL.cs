/*
 * Adds, updates, deletes and loads ApprovalWorkFlow rows by building SQL text and passing it to
 * the helpers inherited from eTimeMate.DatabaseGlobal. AddorEditWorkFlow first calls
 * validateWorkFlow and writes only when that returns an empty string; otherwise it hands the
 * validation message back. Outcomes are reported as user-facing message strings. Text values pass
 * through SqlQuote, which doubles single quotes, before they go inside quoted SQL literals.
 */
using System;
using System.Data.OleDb;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class DefineWorkFlowDAL : eTimeMate.DatabaseGlobal
    {

        public string AddorEditWorkFlow(eTimeMate_Library.ClassObj.ApprovalWorkFlow objApprovalWorkFlow)
        {

            // The workflow's own id is passed in, so when editing, its own row is left out of the
            // duplicate-name count.
            string strTemp = validateWorkFlow(objApprovalWorkFlow.ApprovalWorkFlowId.ToString(), objApprovalWorkFlow.WorkFlowName);
            string strCmd = "";

            if (strTemp == "")
            {

                // An id above zero selects an update of that row; zero or a negative id selects an
                // insert.
                if (Convert.ToInt32(objApprovalWorkFlow.ApprovalWorkFlowId) > 0)
                {
                    strCmd = "Update ApprovalWorkFlow set WorkFlowName='" + SqlQuote(objApprovalWorkFlow.WorkFlowName) + "',WorkFlowDescription='" + SqlQuote(objApprovalWorkFlow.WorkFlowDescription) + "',RoleGroup1Id=" + objApprovalWorkFlow.RoleGroup1Id + ",RoleGroup2Id=" + objApprovalWorkFlow.RoleGroup2Id + ",RoleGroup3Id=" + objApprovalWorkFlow.RoleGroup3Id + ",EntityType='" + SqlQuote(Convert.ToString(objApprovalWorkFlow.EntityType)) + "' where ApprovalWorkFlowId=" + objApprovalWorkFlow.ApprovalWorkFlowId;
                    eTime_ExecuteNonQuery(strCmd);
                    return "Work Flow Updated Successfully.";
                }
                else
                {
                    strCmd = "Insert into ApprovalWorkFlow(WorkFlowName,WorkFlowDescription,RoleGroup1Id,RoleGroup2Id,RoleGroup3Id,EntityType) values('" + SqlQuote(objApprovalWorkFlow.WorkFlowName) + "','" + SqlQuote(objApprovalWorkFlow.WorkFlowDescription) + "','" + objApprovalWorkFlow.RoleGroup1Id + "','" + objApprovalWorkFlow.RoleGroup2Id + "','" + objApprovalWorkFlow.RoleGroup3Id + "','" + SqlQuote(Convert.ToString(objApprovalWorkFlow.EntityType)) + "')";
                    eTime_ExecuteNonQuery(strCmd);
                    return "Work Flow Added Successfully.";
                }
            }
            else
            {
                return strTemp;
            }


            
        }

        public string validateWorkFlow(string ApprovalWorkFlowId, string WorkFlowName)
        {
            // A null name throws NullReferenceException here before any query runs, and a name of
            // only spaces is rejected.
            if (WorkFlowName.Trim() == "")
            {
                return "Please enter the WorkFlowName.";
            }

            // Example: editing id 5 named Payroll counts the other rows named Payroll whose id is
            // not 5. The untrimmed name is compared, so " Payroll" and "Payroll" count as
            // different names.
            string strCmd = "SELECT Count(*) from ApprovalWorkFlow where WorkFlowName='" + SqlQuote(WorkFlowName) + "' and ApprovalWorkFlowId<>" + ApprovalWorkFlowId;

            int IntCaptured = Convert.ToInt32(eTime_ExecuteScalar(strCmd));

            if (IntCaptured > 0)
            {
                return "WorkFlowName is already exists";
            }

            return "";
        }


        /// <summary>
        /// The success message is returned whether or not any row had this id.
        /// </summary>
        public string DeleteWorkFlow(int ApprovalWorkFlowId)
        {

            string strCmd = "Delete from ApprovalWorkFlow where ApprovalWorkFlowId=" + ApprovalWorkFlowId;
            eTime_ExecuteNonQuery(strCmd);
            return "Work Flow Deleted Successfully.";
        }


        /// <summary>
        /// If no row matches, the new object is returned with its default values.
        /// ApprovalWorkFlowId is never assigned on the result, even when a row is found.
        /// </summary>
        public eTimeMate_Library.ClassObj.ApprovalWorkFlow GetApprovalWorkFlowDetails(int ApprovalWorkFlowId)
        {
            eTimeMate_Library.ClassObj.ApprovalWorkFlow rObjApprovalWorkFlow = new eTimeMate_Library.ClassObj.ApprovalWorkFlow();
            string strCmd = "select * from ApprovalWorkFlow where ApprovalWorkFlowId=" + ApprovalWorkFlowId;
            System.Data.DataTableReader odr = eTime_ReturnDataTable(strCmd).CreateDataReader();
            if (odr.Read())
            {
                rObjApprovalWorkFlow.WorkFlowName = odr["WorkFlowName"].ToString();
                rObjApprovalWorkFlow.WorkFlowDescription = odr["WorkFlowDescription"].ToString();
                // Convert.ToInt16 throws on a DBNull value or on a value outside -32768 to 32767.
                rObjApprovalWorkFlow.RoleGroup1Id = Convert.ToInt16(odr["RoleGroup1Id"]);
                rObjApprovalWorkFlow.RoleGroup2Id = Convert.ToInt16(odr["RoleGroup2Id"]);
                rObjApprovalWorkFlow.RoleGroup3Id = Convert.ToInt16(odr["RoleGroup3Id"]);
                rObjApprovalWorkFlow.EntityType = odr["EntityType"].ToString();
            }
            // The row was read into a DataTable, so closing the reader only releases the reader.
            odr.Close();

            return rObjApprovalWorkFlow;
        }

        /// <summary>
        /// Example: O'Brien becomes O''Brien. Null is returned as null, and when null is joined
        /// into the SQL string it adds nothing, so the literal becomes ''.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }

}
