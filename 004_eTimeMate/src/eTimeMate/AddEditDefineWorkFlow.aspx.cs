namespace eTimeMate
{
    using System;
    using System.Web;
    using eTimeMate_Library.Data_Access_Layler;
    using eTimeMate_Library.ClassObj;

    // The add/edit popup that DefineWorkFlow.aspx opens (AddEditDefineWorkFlow.aspx?ApprovalWorkFlowId=, 0 for a new work flow).
    public partial class AddEditDefineWorkFlow : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LoadRoleGroups();
                if (Request.QueryString["ApprovalWorkFlowId"] != "0")
                {
                    LoadWorkFlowDetails(Convert.ToInt32(Request.QueryString["ApprovalWorkFlowId"]));
                }
            }
        }

        private void LoadRoleGroups()
        {
            ListDAL objListDAL = new ListDAL(tenant: null, objSystemUser: (SystemUser)HttpContext.Current.Session["objSystemUser"]);
            objListDAL.GetItems_ComboBox("RoleGroup", drp_RoleGroup1, "", false, "", isNonetoAdd: true);
            objListDAL.GetItems_ComboBox("RoleGroup", drp_RoleGroup2, "", false, "", isNonetoAdd: true);
            objListDAL.GetItems_ComboBox("RoleGroup", drp_RoleGroup3, "", false, "", isNonetoAdd: true);
        }

        protected void btn_Save_OnClick(object sender, EventArgs e)
        {
            ApprovalWorkFlow objApprovalWorkFlow = new ApprovalWorkFlow();
            objApprovalWorkFlow.ApprovalWorkFlowId = Convert.ToInt32(Request.QueryString["ApprovalWorkFlowId"]);
            objApprovalWorkFlow.WorkFlowName = txt_WorkFlowName.Text.Trim();
            objApprovalWorkFlow.WorkFlowDescription = txt_WorkFlowDescription.Text.Trim();
            objApprovalWorkFlow.RoleGroup1Id = Convert.ToInt32(drp_RoleGroup1.SelectedValue);
            objApprovalWorkFlow.RoleGroup2Id = Convert.ToInt32(drp_RoleGroup2.SelectedValue);
            objApprovalWorkFlow.RoleGroup3Id = Convert.ToInt32(drp_RoleGroup3.SelectedValue);
            objApprovalWorkFlow.EntityType = drp_EntityType.SelectedValue;
            string result = new DefineWorkFlowDAL().AddorEditWorkFlow(objApprovalWorkFlow);
            if (!result.ToLower().Contains("success"))
            {
                MessageBox(result, "Failure");
                return;
            }
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
        }

        private void LoadWorkFlowDetails(int ApprovalWorkFlowId)
        {
            ApprovalWorkFlow objApprovalWorkFlow = new DefineWorkFlowDAL().GetApprovalWorkFlowDetails(ApprovalWorkFlowId);
            txt_WorkFlowName.Text = objApprovalWorkFlow.WorkFlowName;
            txt_WorkFlowDescription.Text = objApprovalWorkFlow.WorkFlowDescription;
            drp_RoleGroup1.SelectedValue = objApprovalWorkFlow.RoleGroup1Id.ToString();
            drp_RoleGroup2.SelectedValue = objApprovalWorkFlow.RoleGroup2Id.ToString();
            drp_RoleGroup3.SelectedValue = objApprovalWorkFlow.RoleGroup3Id.ToString();
            drp_EntityType.SelectedValue = objApprovalWorkFlow.EntityType;
        }

        private void MessageBox(string str, string InformationIcon = "Failure")
        {
            if (str.Contains("Success")) { InformationIcon = "Success"; }
            if (InformationIcon == "Failure")
            {
                this.RadWindowManager1.RadAlert(str, 400, 40, "Define Work Flow", "");
            }
            else
            {
                this.RadWindowManager1.RadAlert(str, 400, 40, "Define Work Flow", "", "Images//success.png");
            }
        }
    }
}
