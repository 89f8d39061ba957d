// Control fields of the page (its markup is web/EditEmployeeDetails.aspx).
public partial class EditEmployeeDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadDatePicker DTP_DOB;

    protected global::Telerik.Web.UI.RadDatePicker DTP_DOC;

    protected global::Telerik.Web.UI.RadDatePicker DTP_DOJ;

    protected global::Telerik.Web.UI.RadDatePicker DTP_DOR;

    protected global::System.Web.UI.WebControls.Image PCB_Photo;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsContractEmployeeAtt;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsEmpFaceAvailable;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsEnableFacePunch;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsFingerPrintIssue;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsIgnoreIMEIValidation;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsMarkAndroidWebAttendance;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsMarkWebAttendance;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsReceiveNotification;

    protected global::Telerik.Web.UI.RadAsyncUpload dlFileName;

    protected global::System.Web.UI.WebControls.DropDownList drp_Category;

    protected global::System.Web.UI.WebControls.DropDownList drp_Company;

    protected global::System.Web.UI.WebControls.DropDownList drp_Department;

    protected global::System.Web.UI.WebControls.DropDownList drp_Designation;

    protected global::System.Web.UI.WebControls.DropDownList drp_EmployeeLocation;

    protected global::System.Web.UI.WebControls.DropDownList drp_EmploymentType;

    protected global::System.Web.UI.WebControls.DropDownList drp_Grade;

    protected global::System.Web.UI.WebControls.DropDownList drp_HolidayGroup;

    protected global::System.Web.UI.WebControls.DropDownList drp_LocationGroup;

    protected global::System.Web.UI.WebControls.DropDownList drp_MultiShiftGroup;

    protected global::System.Web.UI.WebControls.DropDownList drp_Nationality;

    protected global::System.Web.UI.WebControls.DropDownList drp_ResignationReason;

    protected global::System.Web.UI.WebControls.DropDownList drp_ShiftGroup;

    protected global::System.Web.UI.WebControls.DropDownList drp_ShiftRoster;

    protected global::System.Web.UI.WebControls.DropDownList drp_ShiftType;

    protected global::System.Web.UI.WebControls.DropDownList drp_Status;

    protected global::System.Web.UI.WebControls.DropDownList drp_Supervisors;

    protected global::System.Web.UI.WebControls.DropDownList drp_SystemUsers;

    protected global::System.Web.UI.WebControls.DropDownList drp_Team;

    protected global::Telerik.Web.UI.RadDatePicker dtp_DurationOfEmpFromDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_DurationOfEmpToDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_FRINExpireOn;

    protected global::Telerik.Web.UI.RadDatePicker dtp_LeaveDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_PassportExpireOn;

    protected global::Telerik.Web.UI.RadDatePicker dtp_TransferDate;

    protected global::System.Web.UI.WebControls.HiddenField hdn_IsSameCode;

    protected global::System.Web.UI.WebControls.Label lbl_Category;

    protected global::System.Web.UI.WebControls.Label lbl_Company;

    protected global::System.Web.UI.WebControls.Label lbl_Department;

    protected global::System.Web.UI.WebControls.Label lbl_Designation;

    protected global::System.Web.UI.WebControls.Label lbl_EmployeeCode;

    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;

    protected global::System.Web.UI.WebControls.Label lbl_EmploymentType;

    protected global::System.Web.UI.WebControls.Label lbl_Grade;

    protected global::System.Web.UI.WebControls.Label lbl_OldDeviceCode;

    protected global::System.Web.UI.WebControls.Label lbl_PANNo;

    protected global::System.Web.UI.WebControls.Label lbl_SuperVisor;

    protected global::System.Web.UI.WebControls.Label lbl_SystemUsers;

    protected global::System.Web.UI.WebControls.Label lbl_Team;

    protected global::System.Web.UI.WebControls.Label lbl_UID;

    protected global::System.Web.UI.WebControls.Label lbl_VoterId;

    protected global::System.Web.UI.WebControls.RadioButtonList rbtnlst_Gender;

    protected global::System.Web.UI.WebControls.TextBox txt_AndroidDeviceIMEINo;

    protected global::System.Web.UI.WebControls.TextBox txt_AndroidDeviceIMEINo_NewApp;

    protected global::System.Web.UI.WebControls.TextBox txt_BiometricCardNumber;

    protected global::System.Web.UI.WebControls.TextBox txt_BiometricQRCode;

    protected global::System.Web.UI.WebControls.TextBox txt_BirthPlace;

    protected global::System.Web.UI.WebControls.TextBox txt_BloodGroup;

    protected global::System.Web.UI.WebControls.TextBox txt_ContactNumber;

    protected global::System.Web.UI.WebControls.TextBox txt_DeviceCode;

    protected global::System.Web.UI.WebControls.TextBox txt_DutiesAndResponsibilities;

    protected global::System.Web.UI.WebControls.TextBox txt_EmpCode;

    protected global::System.Web.UI.WebControls.TextBox txt_EmpName;

    protected global::System.Web.UI.WebControls.TextBox txt_Extension;

    protected global::System.Web.UI.WebControls.TextBox txt_FatherNme;

    protected global::System.Web.UI.WebControls.TextBox txt_LEmp;

    protected global::System.Web.UI.WebControls.TextBox txt_MailId;

    protected global::System.Web.UI.WebControls.TextBox txt_MotherName;

    protected global::System.Web.UI.WebControls.TextBox txt_Nominee1;

    protected global::System.Web.UI.WebControls.TextBox txt_Nominee2;

    protected global::System.Web.UI.WebControls.TextBox txt_OfficialMobile;

    protected global::System.Web.UI.WebControls.TextBox txt_OfficialPhone;

    protected global::System.Web.UI.WebControls.TextBox txt_PANNo;

    protected global::System.Web.UI.WebControls.TextBox txt_PEmp;

    protected global::System.Web.UI.WebControls.TextBox txt_PermentAddress;

    protected global::System.Web.UI.WebControls.TextBox txt_PersonalMailId;

    protected global::System.Web.UI.WebControls.TextBox txt_ResidentialAddress;

    protected global::System.Web.UI.WebControls.TextBox txt_UID_No;

    protected global::System.Web.UI.WebControls.TextBox txt_VoterId;
}
