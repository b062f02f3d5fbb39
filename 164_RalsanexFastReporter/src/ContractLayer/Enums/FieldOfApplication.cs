using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Application area a measurement belongs to.
    /// </summary>
    public enum FieldOfApplication
    {
        [Description("Not Available")]
        None,
        [Description("Broadband")]
        BroadBand,
        [Description("FttX")]
        Fttx,
        [Description("Certification")]
        Certification,
        // The field of the CD plug-in (155): single mode fibres.
        [Description("Single Mode")]
        SingleMode,
        // The fields of the OFM plug-in (172): business and property (premises) networks.
        [Description("Business")]
        Business = 5,
        [Description("Property")]
        Property = 6,
        // The field of the PMD plug-in (156).
        [Description("Passive")]
        Passive = 7,
        // The field of the OTDR/OLM measurements (175).
        [Description("Optical Fiber")]
        OpticalFiber = 8,
        // The fields of the OTDR measurements (174): PON networks, confirmation tests and transmission experiments.
        [Description("PON")]
        Pon = 9,
        [Description("Confirmation Test")]
        ConfirmationTest = 10,
        [Description("Transmission Experiment")]
        TransmissionExperiment = 11,
        // The fields of the PPM/OPM plug-in (154): data centre links and network benchmarking.
        [Description("DataCom")]
        DataCom = 201,
        [Description("Benchmarking of network elements")]
        Benchmarkingofnetworkelements = 202,
        // The FIP plug-in (158): inspections of WDM components and amplifiers.
        [Description("WDM Components")]
        Wdm_Components = 203,
        [Description("Amplifier")]
        Amplifier = 204,
        // The fields the iOLM plug-in (157) supports: wireline and FTA.
        [Description("Wireline")]
        Wireline = 205,
        [Description("FTA")]
        FTA = 206
    }
}
