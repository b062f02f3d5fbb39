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
        UnauthorizedFileAccess = InSufficientRightsToOpen, UnsupportedLowEndProductFor200100ItemsFile = NotSupportedOn64BitBuild,
        // The results of the PPM/OPM plug-in (154): a file of another kind (the next reader tries it), a file it failed to
        // read, one it may not open, one with no measurement, one loaded beside files already open.
        Skipped = UnrecognizedFile, Error = RecognizedInvalid, Unauthorized = InSufficientRightsToOpen,
        Empty = RecognizedInvalid, SuccessWithOtherFilesExisting = LoadedSuccessfully,
        // The results of the FIP plug-in (158): not a file it reads (the next reader tries it), a file it may not open, a
        // FIP file, a file holding power-meter or OTDR measures beside its inspections, a file with measures left unread.
        NoFile = UnrecognizedFile, WrongFileType = UnrecognizedFile, AccessDenied = InSufficientRightsToOpen, CorrectFileType = LoadedSuccessfully,
        PMType = PartiallyLoaded, AtLeastOneMeasurementNotRead = PartiallyLoaded
    }
}
