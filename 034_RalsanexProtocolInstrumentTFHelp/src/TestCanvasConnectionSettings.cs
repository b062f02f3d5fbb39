namespace Ralsanex.Protocol.Instrument.TFHelperDsnPattern
{
    /// <summary>
    /// Instance counts of the test canvas links this helper adds: a wired link carries one instance of its
    /// child.
    /// </summary>
    public static class TestCanvasConnectionSettings
    {
        public const int Wired = 1;
    }
}
