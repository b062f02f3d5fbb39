namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Ensure that the manual assignment of numeric values remains meaningful
    public enum OhSdhPageLopMode
    {
        /// <summary>
        /// NoLop is 0 and is the default value.
        /// </summary>
        NoLop = 0,
        TuLop = 1,
        Tu3Lop = 2
    }
}
