namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A public holiday as the holiday screens read it: name, date, type and the group and
    /// company it belongs to.
    /// </summary>
    public class PublicHoliday
    {
        public int PublicHolidayId { get; set; }
        public string PublicHolidayName { get; set; }
        public string PublicHolidayDate { get; set; }
        /// <summary>
        /// "Restricted" for an optional holiday; IsRestrictedHoliday or IsMandatoryHoliday is set
        /// from it.
        /// </summary>
        public string PublicHolidayType { get; set; }
        public bool IsRestrictedHoliday { get; set; }
        public bool IsMandatoryHoliday { get; set; }
        public string Remarks { get; set; }
        public int CompanyId { get; set; }
        public int HolidayGroupId { get; set; }
        public int DocumentTemplateId { get; set; }
        public bool IsRestrictCompOffGrant { get; set; }
        public bool IsComplainceFree { get; set; }
    }
}
