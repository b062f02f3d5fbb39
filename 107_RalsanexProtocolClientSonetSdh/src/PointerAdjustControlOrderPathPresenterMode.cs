namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Ensure that the manual assignment of numeric values remains meaningful
    public enum PointerAdjustControlOrderPathPresenterMode
    {
        /// <summary>
        /// Ho is 0 and is the default value.
        /// </summary>
        Ho = 0,
        Lo = 1
    }
}
