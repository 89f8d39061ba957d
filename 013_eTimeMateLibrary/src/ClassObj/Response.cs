using System.Collections.Generic;
using Newtonsoft.Json;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A small JSON reply. Device endpoints answer with result alone, serialized as
    /// {"result":true}; the reply to an attendance event upload carries an overall status and
    /// message and, per employee code, the status of each posted event by the refId it was sent
    /// with. Unset members of the second kind are left out when serializing.
    /// </summary>
    public class Response
    {
        public bool result { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string status { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string message { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, AttendanceStatus> attendance_status { get; set; }

        public class AttendanceStatus
        {
            public string ref_id { get; set; }
            public string status { get; set; }
            public string message { get; set; }
        }
    }
}
