// Stand-in for the GeoLocation web service reference (the SOAP proxy class GeoLocation.WebService)
// that 010's GeoDistanceBetweenInout page calls and that no file of the project holds: the service
// itself cannot be had, so its one called member is written here and computes locally.
using System;
using System.Globalization;

namespace GeoLocation
{
    public class WebService
    {
        const double EarthRadiusKilometres = 6371.0;

        /// <summary>Great-circle (haversine) distance between two GPS points given as "latitude,longitude"
        /// in decimal degrees, in kilometres rounded to two places (the library's other distances,
        /// e.g. DistanceTraveledKM, are kilometres too).</summary>
        public decimal GetGPSDistanceBetweenTwoPoint(string FromPoint, string ToPoint)
        {
            double[] from = Point(FromPoint), to = Point(ToPoint);
            double lat1 = from[0] * Math.PI / 180.0, lat2 = to[0] * Math.PI / 180.0;
            double dLat = lat2 - lat1, dLon = (to[1] - from[1]) * Math.PI / 180.0;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLon / 2), 2);
            double km = EarthRadiusKilometres * 2.0 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1.0 - a));
            return Math.Round((decimal)km, 2);
        }

        static double[] Point(string point)
        {
            string[] parts = point.Split(',');
            return new[] { double.Parse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture),
                           double.Parse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture) };
        }
    }
}
