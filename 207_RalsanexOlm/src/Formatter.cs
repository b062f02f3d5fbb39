namespace Ralsanex.Olm
{
    /// <summary>
    /// Formats the distances and losses that the link reports write into their descriptions, with the current OTDR
    /// formatter (its distance unit and precision).
    /// </summary>
    public static class Formatter
    {
        public static string FormatDistance(double distance, bool withUnit)
        {
            return Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatDistance(distance, withUnit);
        }

        public static string FormatLoss(double loss, bool withUnit)
        {
            return Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatLoss(loss, false, withUnit);
        }
    }
}
