/*
 * Severity of a diagnostic, with Undetermined at zero as the default.
 */
namespace Com.Dorlerex.Models.Opm
{
    public enum DiagnosticLevel
    {
        Undetermined = 0,
        Error = 1,
        Warning = 2,
        Info = 3
    }
}
