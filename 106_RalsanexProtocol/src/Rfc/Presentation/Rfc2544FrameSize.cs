namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Rfc 2544 frame sizes
    /// </summary>
    public enum Rfc2544FrameSize
    {
        /// <summary>
        /// Rfc2544 frame size 1.
        /// </summary>
        FrameSize1,

        /// <summary>
        /// Rfc2544 frame size 2
        /// </summary>
        FrameSize2,

        /// <summary>
        /// Rfc2544 frame size 3
        /// </summary>
        FrameSize3,

        /// <summary>
        /// Rfc2544 frame size 4
        /// </summary>
        FrameSize4,

        /// <summary>
        /// Rfc2544 frame size 5
        /// </summary>
        FrameSize5,

        /// <summary>
        /// Rfc2544 frame size 6
        /// </summary>
        FrameSize6,

        /// <summary>
        /// Rfc2544 frame size 7
        /// </summary>
        FrameSize7
    }
}
