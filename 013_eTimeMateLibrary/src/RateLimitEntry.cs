using System;

namespace eTimeMate_Library
{
    /// <summary>
    /// Requests counted for one rate-limit key in the current fixed window.
    /// </summary>
    public class RateLimitEntry
    {
        public int Count { get; set; }
        public DateTime WindowStart { get; set; }
    }
}
