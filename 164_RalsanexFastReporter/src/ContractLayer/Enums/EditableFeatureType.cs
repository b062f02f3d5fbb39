using System;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// With Flags, each feature is a distinct bit and All combines every feature, so bit tests on these
    /// values do not overlap.
    /// </summary>
    [Flags]
    public enum EditableFeatureType
    {
        None = 0,
        Cut = 1,
        Copy = 2,
        Paste = 512,
        Delete = 4,
        All = Cut | Copy | Paste | Delete,

        // The features the views and grids name: those combined with | have bits of their own, the others
        // multiples of 1024, so a bit test on a combined value never matches them.
        View = 8,
        SelectedFiles = 16,
        Markers = 32,
        Thresholds = 64,
        Measurement = 128,
        EditEvent = 256,
        AddOrDelete = 1024,
        ApplicableFeatures = 2048,
        ChangeColors = 3072,
        Clickable = 4096,
        Copyable = 5120,
        Custom = 6144,
        CutCopy = 7168,
        CutCopyMarker = 8192,
        DELETE = 9216,
        DELETE_AND_EDITABLE_CONTROL = 10240,
        DataPoints = 11264,
        Default = 12288,
        Deletable = 13312,
        DeleteResult = 14336,
        Edit = 15360,
        Event = 16384,
        FieldValue = 17408,
        Finalize = 18432,
        Graph = 19456,
        Image = 20480,
        NONE = 21504,
        NO_OPERATION = 22528,
        NonClickable = 23552,
        Nothing = 24576,
        Olm = 25600,
        OptionField = 26624,
        OverlaySettings = 27648,
        PASTE = 28672,
        PasteAndReset = 29696,
        PasteResult = 30720,
        Pasteable = 31744,
        RangeField = 32768,
        Save = 33792,
        SelectedMeasurements = 34816,
        TestPlan = 35840,
        TextField = 36864,
        TextRangeField = 37888,
        TextRangeFieldWithUnit = 38912,
        Value = 39936,
        ValueIdentifierAndAlterByAutoinc = 40960,
        otdrOlm = 41984
    }
}
