/*
 * Models for Form 24Q challan settings, challan records, included employees, returns and employer
 * details, plus a WebClient subclass that carries cookies between requests. WebClientCookies
 * routes every HTTP request it creates and every response it receives through one CookieContainer,
 * so cookies set by one response go out with later requests made through the same container.
 * ChallanQuery stores its values in private fields behind change-checking setters.
 * Form24QChallanDetails nests a list of Form24QChallanIncludedEmployeeDetails, and the other types
 * are independent property bags.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// WebClient itself keeps no cookies between calls. This subclass attaches its container to
    /// each HttpWebRequest it creates and copies each HttpWebResponse's cookies back into that
    /// container.
    /// </summary>
    public class WebClientCookies : WebClient
    {
        /// <summary>
        /// The new container made here is replaced straight away by the constructor's argument. If
        /// null is passed, HTTP requests go out with no container and ReadCookies throws
        /// NullReferenceException on the first HTTP response.
        /// </summary>
        private CookieContainer container = new CookieContainer();
        /// <summary>
        /// Swapping the container affects only requests made afterwards. Cookies held in the old
        /// container are not carried over.
        /// </summary>
        public CookieContainer CookieContainer
        {
            get { return container; }
            set { container = value; }
        }
        /// <summary>
        /// This is the only constructor, so the caller always supplies the container. The caller
        /// can then share it among several clients or read the collected cookies afterwards.
        /// </summary>
        public WebClientCookies(CookieContainer container)
        {
            this.container = container;
        }
        /// <summary>
        /// The as-cast leaves non-HTTP requests untouched. Only an HttpWebRequest gets the shared
        /// container.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest r = base.GetWebRequest(address);
            var request = r as HttpWebRequest;
            if (request != null)
            {
                request.CookieContainer = container;
            }
            return r;
        }
        /// <summary>
        /// Overriding both GetWebResponse forms means cookies are recorded whether the client
        /// downloads synchronously or asynchronously.
        /// </summary>
        protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
        {
            WebResponse response = base.GetWebResponse(request, result);
            ReadCookies(response);
            return response;
        }
        protected override WebResponse GetWebResponse(WebRequest request)
        {
            WebResponse response = base.GetWebResponse(request);
            ReadCookies(response);
            return response;
        }
        /// <summary>
        /// Responses that are not HttpWebResponse carry no cookie collection here and are skipped.
        /// </summary>
        private void ReadCookies(WebResponse r)
        {
            var response = r as HttpWebResponse;
            if (response != null)
            {
                CookieCollection cookies = response.Cookies;
                container.Add(cookies);
            }
        }
    }
    /// <summary>
    /// Settings for one challan setup: the deductor's address and contact, a second Person-prefixed
    /// block for a named person with designation, PAN and mobile added, and independent option
    /// flags that all default to false.
    /// </summary>
    public class Form24QChallanSettings
    {
        /// <summary>
        /// Stored as a plain int. Its format is not defined or checked here.
        /// </summary>
        public int FinancialYear { get; set; }
        public int Form24QChallanSettingId { get; set; }
        public string Deductor { get; set; }
        public string SectionCode { get; set; }
        public string LastReturn { get; set; }
        public string Division { get; set; }
        public string FlatNo { get; set; }
        public string Building { get; set; }
        public string Location { get; set; }
        public string City { get; set; }
        public string Street { get; set; }
        public string State { get; set; }
        public string PINCode { get; set; }
        public string Email { get; set; }
        public string STDCode { get; set; }
        public string TelephoneNo { get; set; }
        public string Name { get; set; }
        public string GstNumber { get; set; }
        public string PersonLocation { get; set; }
        public string PersonDesignation { get; set; }
        public string PersonCity { get; set; }
        public string PersonFlatNo { get; set; }
        public string PersonState { get; set; }
        public string PersonBuilding { get; set; }
        public string PersonPINCode { get; set; }
        public string PersonStreet { get; set; }
        public string PersonEmail { get; set; }
        public string PersonSTDCode { get; set; }
        public string PersonTelephoneNo { get; set; }
        public string PersonLastReturn { get; set; }
        public string PersonPANNo { get; set; }
        public string PersonMobileNo { get; set; }
        public string DeductorName { get; set; }
        /// <summary>
        /// Each flag is read independently. Nothing here prevents contradictory combinations, such
        /// as both including and excluding zero-tax rows.
        /// </summary>
        public bool IsWithPreviousEmployment { get; set; }
        public bool IsForm24Q { get; set; }

        public bool IsSuppressZeroGrossIncome { get; set; }
        public bool IsForm24QAnnexure1 { get; set; }
        public bool IsSuppressZeroITinAnnexureI { get; set; }
        public bool IsForm24QAnnexure2 { get; set; }

        public bool IsSuppressAddressinAnnexureII { get; set; }
        public bool IsSuppressZeroITinAnnexureII { get; set; }
        public bool IsIncludeZeroITineTds { get; set; }
        public bool IsExcludeEmployeesWithoutPANandZeroITineTds { get; set; }

        public bool IsForm27A { get; set; }
    }

    /// <summary>
    /// One challan record, mixing payment details (deposit amounts, dates, bank and BSR codes,
    /// voucher and acknowledgement numbers) with employee summary fields and a status string.
    /// </summary>
    public class Form24QChallanDetails
    {
        public int Form24QChallanDetailsId { get; set; }
        public int Form24QChallanEmployeeId { get; set; }
        public int Form24QChallanSettingId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string CategorySName { get; set; }
        public string DepartmentSName { get; set; }
        public decimal TotalTaxDeducted { get; set; }
        public decimal NetEarning { get; set; }
        public decimal GrossTotal { get; set; }
        public DateTime PayrollMonth { get; set; }
        public decimal AmountDeposited { get; set; }
        public decimal TDS { get; set; }
        public decimal EducationCess { get; set; }
        public decimal Others { get; set; }
        public DateTime PaymentDate { get; set; }
        public string ACKNo { get; set; }
        public string BranchCode { get; set; }
        public string VoucherNo { get; set; }
        public DateTime VoucherDate { get; set; }
        public string BankDetails { get; set; }
        public decimal Surcharge { get; set; }
        public decimal Interest { get; set; }
        public string ChequeOrDDNo { get; set; }
        public DateTime DeductionDate { get; set; }
        public string MinorHeadCode { get; set; }
        public decimal LatePayFee { get; set; }
        public string Form24QChallanDetailsCode { get; set; }
        public string Form24QChallanDetailsName { get; set; }

        public decimal AmtwithInterestPenaltityOther { get; set; }
        public string BSRCode { get; set; }
        /// <summary>
        /// A string copy of the month next to the PayrollMonth DateTime. The two are not kept in
        /// step.
        /// </summary>
        public string PayrollMonthStr { get; set; }

        /// <summary>
        /// Has no initializer, so it is null until assigned. Callers must check it before
        /// iterating, unlike HoldEmployeesSalary.EmployeeList, which starts empty.
        /// </summary>
        public List<Form24QChallanIncludedEmployeeDetails> objForm24QChallanIncludedEmployeeDetailsList { get; set; }

        /// <summary>
        /// These challan-level totals are separate fields from TotalTaxDeducted and GrossTotal
        /// above. Nothing here derives one from the other.
        /// </summary>
        public decimal TotalTaxDeductedChallan { get; set; }
        public decimal GrossSalaryChallan { get; set; }

        public string Status { get; set; }
    }

    /// <summary>
    /// One employee counted in a challan, with PAN details and that employee's share of tax,
    /// surcharge, cess and gross salary.
    /// </summary>
    public class Form24QChallanIncludedEmployeeDetails
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string PanNo { get; set; }
        public string PanStatus { get; set; }
        public decimal TotalTaxDeducted { get; set; }
        public decimal CurrentMonthSurcharge { get; set; }
        public decimal CurentMonthEducationCess { get; set; }
        public decimal CurentMonthRawTax { get; set; }
        public decimal GrossSalaryChallan { get; set; }
    }

    /// <summary>
    /// The same four tax amounts as the included-employee type, without any employee identity.
    /// </summary>
    public class Form24QChallanFiling
    {
        public decimal TotalTaxDeducted { get; set; }
        public decimal CurrentMonthSurcharge { get; set; }
        public decimal CurentMonthEducationCess { get; set; }
        public decimal CurentMonthRawTax { get; set; }
    }

    /// <summary>
    /// One filed return, keyed by FinancialYear and Quarter. Neither value is range-checked here.
    /// </summary>
    public class Form24QReturn
    {
        public int Form24QReturnId { get; set; }
        public int FinancialYear { get; set; }
        public int Quarter { get; set; }
        public string AckNo { get; set; }
        public string ReceiptNo { get; set; }
        public DateTime SubmittedDate { get; set; }
    }

    /// <summary>
    /// Query values kept as strings, except Message, which is typed enmChallanStatus. Each setter
    /// assigns only when the value differs; since an equal value leaves the stored content
    /// unchanged anyway, the result matches a plain setter, and no change notification is raised.
    /// </summary>
    public class ChallanQuery
    {

        /// <summary>
        /// Every string field is null until set. strMessage holds the enum's zero value by default,
        /// even though its prefix suggests a string.
        /// </summary>
        private string strTAN;
        private string strFromDate;
        private string strToDate;
        private string strBSRCode;
        private string strChallanDate;
        private string strChallanSerialNo;
        /// <summary>
        /// Field and property names differ: strAmouint backs ChallanAmount, strChallanSerialNo
        /// backs ChallanNo, and strMessage backs Message.
        /// </summary>
        private string strAmouint;
        private enmChallanStatus strMessage;
        private string strAmountID;

        public string AmountID
        {
            get
            {
                return this.strAmountID;
            }
            set
            {
                if (value != this.strAmountID)
                {
                    this.strAmountID = value;
                }
            }
        }
        public string BSRCode
        {
            get
            {
                return this.strBSRCode;
            }
            set
            {
                if (value != this.strBSRCode)
                {
                    this.strBSRCode = value;
                }
            }
        }
        /// <summary>
        /// The amount is kept as text and never parsed, so numeric checks are left to whoever reads
        /// it.
        /// </summary>
        public string ChallanAmount
        {
            get
            {
                return this.strAmouint;
            }
            set
            {
                if (value != this.strAmouint)
                {
                    this.strAmouint = value;
                }
            }
        }
        /// <summary>
        /// ChallanDate, FromDate and ToDate are free-form strings. No date format is enforced here.
        /// </summary>
        public string ChallanDate
        {
            get
            {
                return this.strChallanDate;
            }
            set
            {
                if (value != this.strChallanDate)
                {
                    this.strChallanDate = value;
                }
            }
        }
        public string ChallanNo
        {
            get
            {
                return this.strChallanSerialNo;
            }
            set
            {
                if (value != this.strChallanSerialNo)
                {
                    this.strChallanSerialNo = value;
                }
            }
        }
        public string FromDate
        {
            get
            {
                return this.strFromDate;
            }
            set
            {
                if (value != this.strFromDate)
                {
                    this.strFromDate = value;
                }
            }
        }
        public enmChallanStatus Message
        {
            get
            {
                return this.strMessage;
            }
            set
            {
                // Written as a negated equality test, but it behaves the same as the != checks in
                // the other setters.
                if (!(value == this.strMessage))
                {
                    this.strMessage = value;
                }
            }
        }
        public string TAN
        {
            get
            {
                return this.strTAN;
            }
            set
            {
                if (value != this.strTAN)
                {
                    this.strTAN = value;
                }
            }
        }
        public string ToDate
        {
            get
            {
                return this.strToDate;
            }
            set
            {
                if (value != this.strToDate)
                {
                    this.strToDate = value;
                }
            }
        }
    }
    /// <summary>
    /// Employer and responsible-person address blocks side by side. The HasAddressChanged fields
    /// are strings rather than bools, so any text is accepted.
    /// </summary>
    public class Form24QEmployerDetails
    {
        public int Id { get; set; }
        public string TypeOfDeductor { get; set; }
        public string EmployerPaymentSectioncode { get; set; }
        public string EmployerHasAddresschanged { get; set; }
        public string EmployerFlatNo { get; set; }
        public string EmployerBuildingName { get; set; }
        public string EmployerArea { get; set; }
        public string EmployerCity { get; set; }
        public string EmployerRoad { get; set; }
        public string EmployerState { get; set; }
        public string EmployerPinCode { get; set; }
        public string EmployerEMail { get; set; }
        public string EmployerSTDCode { get; set; }
        public string EmployerPhonenumber { get; set; }      
        public string ResponsiblePerName { get; set; }
        public string ResponsiblePerArea { get; set; }
        public string ResponsiblePerDesignation { get; set; }
        public string ResponsiblePerCity { get; set; }
        public string ResponsiblePerFlatNo { get; set; }
        public string ResponsiblePerState { get; set; }
        public string ResponsiblePerBuildingName { get; set; }
        public string ResponsiblePerPinCode { get; set; }
        public string ResponsiblePerStreet { get; set; }
        public string ResponsiblePerEMail { get; set; }
        public string ResponsiblePerSTDCode { get; set; }
        public string ResponsiblePerTelephoneNo { get; set; }
        public string ResponsiblePerMobilenumber { get; set; }
        public string ResponsiblePerHasAddressChanged { get; set; }
    }
}
