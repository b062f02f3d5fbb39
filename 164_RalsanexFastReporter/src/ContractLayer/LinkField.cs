using System.Globalization;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// A geolocation field: latitude and longitude, shown as "latitude, longitude" and opened as a map address.
    /// </summary>
    public class LinkField : Field
    {
        public LinkField(string name, string caption, double? latitude, double? longitude)
            : base(name, caption)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public LinkField(string name, string caption, object value, object value2)
            : this(name, caption, ToDouble(value), ToDouble(value2))
        {
        }

        public double? Latitude { get; set; }
        public double? Longitude { get; set; }

        public override object Value
        {
            get { return Latitude.HasValue && Longitude.HasValue ? string.Format(CultureInfo.InvariantCulture, "{0}, {1}", Latitude, Longitude) : string.Empty; }
            set { }
        }

        public string Url
        {
            get { return Latitude.HasValue && Longitude.HasValue ? string.Format(CultureInfo.InvariantCulture, "https://www.google.com/maps?q={0},{1}", Latitude, Longitude) : string.Empty; }
        }

        private static double? ToDouble(object value)
        {
            double number;
            return TryGetDouble(value is string text ? text.Replace(',', '.') : value, out number) ? number : (double?)null;
        }
    }
}
