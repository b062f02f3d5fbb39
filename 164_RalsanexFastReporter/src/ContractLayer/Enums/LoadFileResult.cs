namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Explicit values keep each result's number fixed when members are added.
    /// </summary>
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
        NotSupportedOn64BitBuild = 8,
        // The results of the CD and PMD plug-ins (155, 156) under the names they give them.
        Success = LoadedSuccessfully, SuccessfullyLoaded = LoadedSuccessfully, SuccesswithSecondarydirection = LoadedSuccessfully,
        PartialSuccess = PartiallyLoaded, NotOfInterest = UnrecognizedFile, UnsupportedFile = UnrecognizedFile,
        UndeterminedFailure = InSufficientRightsToOpen, Not64BitSupported = NotSupportedOn64BitBuild,
        UnauthorizedFileAccess = InSufficientRightsToOpen, UnsupportedLowEndProductFor200100ItemsFile = NotSupportedOn64BitBuild
    }
}
