/*
 * Which reading is meant: live, minimum, maximum or held value.
 */
namespace Com.Dorlerex.Models.Opm
{
    public enum ReadingKind
    {
        Live,
        Min,
        Max,
        Hold
    }
}
