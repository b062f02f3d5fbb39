namespace Ralsanex.Kernos.Annotations
{
    /// <summary>
    /// The texts a unit of the exchange data model is written with.
    /// </summary>
    public static class UnitCodes
    {
        public const string Meter = "m";
        public const string Foot = "ft";
        public const string Kilometer = "km";
    }
}
