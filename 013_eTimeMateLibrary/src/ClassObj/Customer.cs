namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A customer that projects are run for (table Customers).
    /// </summary>
    public class Customer
    {
        public int CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string Description { get; set; }
    }
}
