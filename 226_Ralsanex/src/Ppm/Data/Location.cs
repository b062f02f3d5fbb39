using Ralsanex.Ppm.Common;

namespace Ralsanex.Ppm.Data
{
    /// <summary>
    /// Location
    /// </summary>
    public enum Location : byte
    {
        /// <summary>
        /// Optical Line Terminator (OLT)
        /// </summary>
        [Description("OLT")]
        Olt,

        /// <summary>
        /// Optical Network Terminator (ONT)
        /// </summary>
        [Description("ONT")]
        Ont,
    }
}
