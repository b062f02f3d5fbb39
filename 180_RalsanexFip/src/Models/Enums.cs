/*
 * Defines the enumerations that describe connectors, probes, analysis setup and auto-naming
 * fields, plus the interface holding a measure's identifying information. Members without explicit
 * values are numbered from zero in declaration order, so inserting one shifts every later value;
 * members with explicit values keep their numbers wherever they sit.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Ralsanex.Fip.Models
{
    public enum ConnectorSubType
    {
        MpoMtp,
        Optitip,
        QOdc,
    }

    /// <summary>
    /// Not the FiberType in Ralsanex.Fip.Device, which lists core layouts with other members and
    /// values; code importing both namespaces must qualify the name.
    /// </summary>
    public enum FiberType
    {
        NotDefined,
        SingleMode,
        MultipleMode,
    }

    public enum ConnectorType
    {
        NotDefined,
        SingleFiber,
        MultipleFiber,
        FiberStub,
        ThreeCapturesMultipleFibers,
        MultiFiberStub,
    }

    /// <summary>
    /// Values are explicit and not in declaration order (Probe415B, listed after Probe410B = 2, is
    /// 7), so a new model takes the next free number, 14, not its position.
    /// </summary>
    public enum ProbeType
    {
        ProbeDisconnected = 0,
        Probe400 = 1, 
        Probe410B = 2,
        Probe415B = 7,
        Probe420B = 3,
        Probe430B = 4,
        Probe425B = 5,
        Probe435B = 6,
        // Later probe models the extensions name (auto-centering, high-contrast imaging).
        Probe430A = 8,
        Probe400D3I = 9,
        Probe430AHCI = 10,
        Probe430BHCI = 11,
        // A probe of no listed model, as the MXP FIP export (202) tags the measures it converts.
        INSPECTION = 12,
        // The probe the FIP plug-in (158) names when it converts a cmax (version 1) file.
        Cmax1 = 13
    }

    /// <summary>
    /// Bits combine; the multi-fiber GetGlobalPassFail tests each one separately, and a value with
    /// none of the three bits makes it return null.
    /// </summary>
    [Flags]
    public enum AnalysisConfiguration
    {
        None = 0x0,
        ContinuityAnalysis = 0x1,
        PolarityAnalysis = 0x2,
        InspectionAnalysis = 0x4
    }

    public enum PolishingType
    {
        NotDefined,
        AnglePhysicalContact,
        PhysicalContact,
        UltraPhysicalContact,
    }

    /// <summary>
    /// Unknown, value 0, as PolarityExpected turns off the polarity check in the multi-fiber
    /// GetGlobalPassFail.
    /// </summary>
    public enum Polarity
    {
        Unknown,
        A,
        B,
        C,
        D
    }

    public enum AdaptorType
    {
        NotDefined,
        Male,
        Female,
    }

    public enum FipThresholdStandard
    {
        Unknown = 0,
        IecEd3 = 3
    }

    public enum ImageEncoding
    {
        Debug,
        ImagesAndIndividualFiber,
        ReconstitutedImageAndIndividualFiber,
        /// <summary>
        /// None is listed last and so is 3, while a default-initialized value is Debug.
        /// </summary>
        None
    }

    public enum AnalysisSensitivityMode
    {
        Manufacturing,
        OutsidePlant,
        Production,
        // The FIP plug-in (158) shows no analysis mode for a factory-calibrated setup.
        FactoryCalibrated
    }

    public enum OpticalAutoNamingField
    {
        JobId = 0,
        Company = 1,
        Customer = 2,
        OperatorA = 3,
        OperatorB = 4,
        Comment = 5,
        CableId = 6,
        FiberId = 7,
        LocationA = 8,
        LocationB = 9,
        Direction = 10,
        Custom = 11,
        Wavelengths = 12,
        Pulse = 13,
        Duration = 14,
        ModuleSerialNumber = 15,
        ModuleCalibrationDate = 16,
        ModuleModelType = 17,
        /// <summary>
        /// Sits apart from the contiguous 0 to 17 values, leaving 18 to 99 unused.
        /// </summary>
        AppSpecific = 100
    }

    public enum FipAutoNamingField
    {
        ConnectorId = 0,
        Frame = 1,
        HostSerialNumber = 2,
        FipModel = 3,
        FipSerialNumber = 4,
        InspectionDate = 5,
        AnalysisDate = 6,
        AnalysisSoftwareVersion = 7,
        FipFirmwareversion = 8,
        PowerMeterModel = 9,
        PowerMeterSerialNumber = 10,
        Geolocation = 11
    }

    public enum FocusLikeliness
    {
        Nominal,
        Marginal,
        Weak
    }

    public enum ImagePosition
    {
        Left,
        Middle,
        Right,
        All
    }

    /// <summary>
    /// Gathers the probe, connector and analysis identity fields with their custom ID lists, all
    /// read-write.
    /// </summary>
    public interface ICmaxMeasureInformation
    {
        UnitInformationProbe UnitInformationProbe { get; set; }

        String ConnectorId { get; set; }

        string Frame { get; set; }

        DateTime AnalysisDate { get; set; }

        string AnalysisSoftwareVersion { get; set; }

        List<FipCustomID> FipCustomIDList { get; set; }

        List<FipCustomIDConfiguration> FipCustomIDConfigurationList { get; set; }
        string FiberSuffix { get; set; }
    }
}
