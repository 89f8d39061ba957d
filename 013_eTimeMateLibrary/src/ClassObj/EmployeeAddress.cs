/*
 * A flat holder of one address with its owner's id; no member is checked or derived.
 */
namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An address of an employee (table proll_EmployeeAddress).
    /// </summary>
    public class EmployeeAddress
    {
        public int EmployeeAddressId { get; set; }
        public int EmployeeId { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// AddressType is a free string, and this class does not limit it to a set of values.
        /// </summary>
        public string AddressType { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string Pincode { get; set; }
    }
}
