/*
 * Holds one customer row as plain properties with no logic; each comma-separated id string sits
 * beside a list form, and no code in this class links the two.
 */
using System;
using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A customer visited by the sales staff (table HRMS_Customers); the id lists hold the comma-
    /// separated ids split up.
    /// </summary>
    public class HRMS_Customers
    {
        public string CustomerFullAddress { get; set; }
        public int CustomerId { get; set; }
        public string CustomerMapURL { get; set; }
        public string CustomerName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// EmployeeIds and EmployeeIdsList are separate, so setting one does not update the other,
        /// and the list stays null until assigned.
        /// </summary>
        public string EmployeeIds { get; set; }
        public List<string> EmployeeIdsList { get; set; }
        public string LastUpdatedBy { get; set; }
        public DateTime LastUpdatedOn { get; set; }
        /// <summary>
        /// Lattitude and Longitude are strings here, so they are not parsed or range-checked.
        /// </summary>
        public string Lattitude { get; set; }
        public string Longitude { get; set; }
        public string ResponsiblePerson1EmailId { get; set; }
        public string ResponsiblePerson1MobileNumber { get; set; }
        public string ResponsiblePerson1Name { get; set; }
        public string ResponsiblePerson2EmailId { get; set; }
        public string ResponsiblePerson2MobileNumber { get; set; }
        public string ResponsiblePerson2Name { get; set; }
        public string VisibleToCompanyIds { get; set; }
        public List<string> VisibleToCompanyIdsList { get; set; }
        public string VisibleToLocationIds { get; set; }
        public List<string> VisibleToLocationIdsList { get; set; }
    }
}
