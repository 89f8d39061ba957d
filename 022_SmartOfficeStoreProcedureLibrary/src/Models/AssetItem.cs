/*
 * Describes one physical asset of a given AssetTypeId, with its condition, serial number, purchase
 * and entry dates, cost, maker details and an image. It also carries names and date strings for
 * display.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class AssetItem
    {
        

        public int AssetItemId { get; set; }
        public int AssetTypeId { get; set; }
        public string Condition { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Both dates are non-nullable DateTime values, so an unset date reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime PurchaseDate { get; set; }
        public DateTime EntryDate { get; set; }
        public decimal Cost { get; set; }
        public string Manufacture { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// The type name, employee name and photo version sit beside the raw AssetTypeId. Code in
        /// this class does not keep them in step.
        /// </summary>
        public string AssetTypeName { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string PurchaseDateStr { get; set; }
        public string EntryDateStr { get; set; }
        public string AssetImage { get; set; }
    }
}
