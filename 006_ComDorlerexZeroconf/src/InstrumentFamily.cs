/*
 * Constant instrument family code strings with no logic of their own.
 */
namespace Com.Dorlerex.Zeroconf
{
    public static class InstrumentFamily
    {
        public const string FIP500 = "FIP5";
        public const string OX1 = "OX1";
    }
}
