/*
 * Names three read modes; Default is zero, the value when unset.
 */
namespace Ralsanex.Fip.Serialization
{
    public enum FileReadType
    {
        Default,
        FilePreview,
        ProbeAnalysis
    }
}
