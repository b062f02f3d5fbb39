namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Ensure that the manual assignment of numeric values remains meaningful
    public enum PointerAdjustManualSequencialMode
    {
        /// <summary>
        /// Manual is 0 and is the default value.
        /// </summary>
        Manual = 0,
        SequencialMode = 1
    }
}
