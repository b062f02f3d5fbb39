namespace Ralsanex.Protocol.Ethernet.Framework
{
    // Declared nowhere; the name the director installer gives its selection unit, "Director" as 095's director
    // installer names it.
    public static class UnitPresentationExtensions
    {
        public const string ANG_DIRECTOR = "Director";
    }
}
