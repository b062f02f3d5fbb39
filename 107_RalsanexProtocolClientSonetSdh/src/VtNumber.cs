namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// The text form of a VT number: the VTG and VT fields joined by '.'.
    /// </summary>
    // Declared nowhere; written from VtNumberEditionControl, with the separator VtNumberEditionControlPresenter splits on.
    internal static class VtNumber
    {
        public const char SplitCharacterAsChar = '.';
    }
}
