/*
 * How files are matched: by information in the file, by file name, or not at all.
 */
namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    public enum FileMatchingRule
    {
        ByInformationPresentInFile,
        ByFileName,
        None
    }
}
