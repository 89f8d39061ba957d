// Stand-in for System.Device.Location.GeoCoordinate of .NET Framework's System.Device.dll, which
// Mono does not ship; written for this project with only the members its code calls.
using System;

namespace System.Device.Location
{
    public class GeoCoordinate
    {
        const double EarthRadiusMetres = 6376500.0;

        public GeoCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        /// <summary>Great-circle distance in metres (haversine formula).</summary>
        public double GetDistanceTo(GeoCoordinate other)
        {
            double lat1 = Latitude * Math.PI / 180.0, lat2 = other.Latitude * Math.PI / 180.0;
            double dLat = lat2 - lat1, dLon = (other.Longitude - Longitude) * Math.PI / 180.0;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLon / 2), 2);
            return EarthRadiusMetres * 2.0 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1.0 - a));
        }
    }
}
