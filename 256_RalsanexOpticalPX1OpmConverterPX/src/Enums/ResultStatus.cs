using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    /// <summary>
    /// Result statuses, each mapped to a verdict of the same name.
    /// </summary>
    public enum ResultStatus
    {
        None,
        Pass,
        Fail,
        Unknown,
        Undetermined
    }
}
