/*
 * Holds a client account's domain, customer id, creation value, contact number, official e-mail,
 * status and dealer code, with the last login time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Client
    {
        public string DomainName { get; set; }
        public string CustomerId { get; set; }
        /// <summary>
        /// Creation is a string while LastLogin is a DateTime, and the status property is spelt in
        /// lower case.
        /// </summary>
        public string Creation { get; set; }
        public string MobileNumber { get; set; }
        public string OfficialEMail { get; set; }
        public string status { get; set; }
        public string DealerCode { get; set; }
        public DateTime LastLogin { get; set; }
    }
}
