/*
 * Reference cord grades, explicitly numbered, with Undetermined as the zero default.
 */
namespace Com.Dorlerex.Models.Opm
{
    public enum ReferenceCordType
    {
        Undetermined = 0,
        Standard = 1,
        ReferenceGrade = 2,
        LowAttenuationGrade = 3
    }
}
