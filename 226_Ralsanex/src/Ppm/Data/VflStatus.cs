namespace Ralsanex.Ppm.Data
{
    /// <summary>
    /// VFL Status
    /// </summary>
    public enum VflStatus : byte
    {
        /// <summary>
        /// Zero is Disabled here, so an unset value means off, not Undefined.
        /// </summary>
        Disabled = 0,
        Cw = 1,
        Burst = 2,
        Undefined = 3,
    }
}
