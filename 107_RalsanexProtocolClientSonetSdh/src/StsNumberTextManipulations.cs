namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// The text form of an STS number: its fields joined by '.'.
    /// </summary>
    // Declared nowhere; written from StsNumberEditionControl, with the separator StsNumberEditionControlPresenter splits on.
    internal static class StsNumberTextManipulations
    {
        public const char StsNumberEntryTokens = '.';
    }
}
