/*
 * Outcome codes for loading a file. Explicit values 0 to 8 keep each number fixed even if members
 * are reordered.
 */
namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    public enum LoadFileResult
    {
        None=0,
        UnrecognizedFile=1,
        LoadedSuccessfully=2,
        PartiallyLoaded=3,
        AlreadyOpened=4,
        InSufficientRightsToOpen=5,
        RecognizedInvalid=6,
        SorFixCursorNeeded = 7,
        NotSupportedOn64BitBuild = 8
    }
}
