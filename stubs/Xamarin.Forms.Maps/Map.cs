// Stand-in for Xamarin.Forms.Maps (not served): the members the app calls. A map is a Xamarin.Forms
// view holding its visible region, its pins and its options; with no native map it draws no tiles.
using System.Collections.Generic;

namespace Xamarin.Forms.Maps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public sealed class MapSpan
    {
        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Position Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }
    }

    public enum PinType
    {
        Generic,
        Place,
        SavedPin,
        SearchResult
    }

    public enum MapType
    {
        Street,
        Satellite,
        Hybrid
    }

    public class Pin : Element
    {
        public string Label { get; set; }
        public PinType Type { get; set; }
        public Position Position { get; set; }
    }

    public class Map : View
    {
        public Map(MapSpan region)
        {
            VisibleRegion = region;
        }

        public MapSpan VisibleRegion { get; }
        public IList<Pin> Pins { get; } = new List<Pin>();
        public MapType MapType { get; set; }
        public bool IsShowingUser { get; set; }
    }
}
