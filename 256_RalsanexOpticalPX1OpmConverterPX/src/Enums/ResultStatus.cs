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
        Undetermined,
        // Statuses the OLTS file model (173) gives a PX reading with no threshold or no value (not applicable) and a
        // status not defined; each with a code of its own, as it tells them apart from Undetermined.
        NotApplicable = 5, NotDefined = 6
    }
}
