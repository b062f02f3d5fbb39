// Named by a using alias of OpmPpmOlmFileProcessing.cs (this part) and declared nowhere in the tree; no file uses a
// member of it, so it is declared with none.
namespace Ralsanex.FastReporter.ElvoNix.Structures.OpticalPowerMeter
{
    public enum ReferenceModeType
    {
    }
}
