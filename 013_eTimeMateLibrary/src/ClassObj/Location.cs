namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A work location (table Locations); latitude, longitude and radius are kept as text.
    /// </summary>
    public class Location
    {
        public int LocationId { get; set; }
        public string LocationName { get; set; }
        public string LocationCode { get; set; }
        public string LocationLattitude { get; set; }
        public string LocationLongitude { get; set; }
        public string Radius { get; set; }
        public string eMail { get; set; }
        public string LocationFullAddress { get; set; }
    }
}
