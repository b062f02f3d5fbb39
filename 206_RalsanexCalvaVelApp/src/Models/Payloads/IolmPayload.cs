/*
 * Defines the IOLM test request and its default values. IolmPayload holds test identity, fiber
 * lengths, OTDR fiber parameters and a Thresholds block. Thresholds holds the top-level
 * link-length limits and one Otdr entry per fiber type; each entry carries many Threshold pairs
 * made of an Applicable flag and a Fail limit. Every default is built by a property initializer,
 * so each new payload gets its own lists and threshold objects, and changing one instance leaves
 * the others untouched.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos;

namespace Ralsanex.CalvaVel.App.Models.Payloads;

[ExcludeFromCodeCoverage]
public class IolmPayload
{
    /// <summary>
    /// ID and Comment start as empty strings rather than null, while PortId and MeasurementType
    /// start as null.
    /// </summary>
    public string ID { get; set; } = string.Empty;
    public string? PortId { get; set; }
    public string Comment { get; set; } = string.Empty;
    public TestMetadata? TestMetadata { get; set; }
    public List<object> ExpectedLinkElements { get; set; } = [];
    public double LaunchFiberLength { get; set; }
    public double ReceiveFiberLength { get; set; }
    public bool GenerateReportingTraces { get; set; } = true;
    public string RootTestName { get; set; } = "DefaultSetup";
    public string? MeasurementType { get; set; }
    /// <summary>
    /// Starts with a single OS1 parameter set. Its wavelength of 1.55E-06 is distinct from the
    /// 1.65E-06 default of the Otdr threshold entries, and its HelixFactor and StartPosition are
    /// left at 0.
    /// </summary>
    public List<OtdrParameter> OtdrParameters { get; set; } = new()
    {
        new()
        {
            PhysicalFiberCharacteristics = new()
            {
                new()
                {
                    FiberAttenution = new()
                    {
                        Maximum = 0.0005,
                        Typical = 0.0002,
                        Minimum = 0.0001
                    },
                    FiberCode = "B",
                    FiberTypes = "OS1",
                    Ior = 1.468325,
                    Rbs = -81.866
                }
            },
            Wavelength = 1.55E-06
        }
    };
    public string OtdrTraceType { get; set; } = "Normal";
    public GeoCoordinate? GeoPosition { get; set; }
    public long OverviewLength { get; set; }
    /// <summary>
    /// Each payload gets a fresh Thresholds, so subclasses such as FeederCalibrationPayload can
    /// edit it in their constructors.
    /// </summary>
    public Thresholds Thresholds { get; set; } = new Thresholds();

    public List<double> WavelengthsUsed { get; set; } = [];
}

public class OtdrParameter
{
    public List<PhysicalFiberCharacteristic> PhysicalFiberCharacteristics { get; set; } = [];
    public double Wavelength { get; set; }
}

public class PhysicalFiberCharacteristic
{
    public FiberAttenution FiberAttenution { get; set; } = new();
    public string FiberCode { get; set; } = string.Empty;
    public string FiberTypes { get; set; } = string.Empty;
    public long HelixFactor { get; set; }
    public double Ior { get; set; }
    public double Rbs { get; set; }
    public long StartPosition { get; set; }
}

/// <summary>
/// Holds minimum, typical and maximum attenuation; all start at 0 unless set, as they are in the
/// OtdrParameters default.
/// </summary>
public class FiberAttenution
{
    public double Minimum { get; set; }
    public double Typical { get; set; }
    public double Maximum { get; set; }
}

/// <summary>
/// Wraps a list of name/value pairs; both strings start empty and are never null unless assigned.
/// </summary>
public class TestMetadata
{
    public List<CustomField> CustomFields { get; set; } = [];
}

public class CustomField
{
    public string Name { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;
}

/// <summary>
/// Enabled starts true, but each top-level Threshold starts with Applicable false; the Otdr list
/// holds one OS1 and one OS2 entry by default.
/// </summary>
public class Thresholds
{
    public bool Enabled { get; set; } = true;
    public Threshold MaximumLinkLength { get; set; } = new() { Applicable = false, Fail = 80000};
    public List<object> Macrobend { get; set; } = [];
    public Threshold MinimumLinkLength { get; set; } = new() { Applicable = false, Fail = 0 };
    public string Name { get; set; } = string.Empty;
    public List<string> Names { get; set; } = [];
    public List<Otdr> Otdr { get; set; } = [new Otdr("OS1"), new Otdr("OS2")];
    public object? LossBudget { get; set; }
    public object? Monitoring { get; set; }
}

/// <summary>
/// Pairs an Applicable switch, which is false unless set, with a Fail limit value.
/// </summary>
public class Threshold
{
    public bool Applicable { get; set; } 
    public double Fail { get; set; }
}

/// <summary>
/// Has no parameterless constructor, so every entry is created with its fiber types given;
/// FiberCode starts as "Unknown".
/// </summary>
public class Otdr
{
    public Otdr(string fiberTypes)
    {
        FiberTypes = fiberTypes;
    }
    public double Wavelength { get; set; } = 1.65E-06;
    public string FiberCode { get; set; } = "Unknown";
    public string? FiberTypes { get; set; }
    public long MinimumFiberSectionLength { get; set; }
    public bool IncludeFiberAttenuationInDynamicLossBudget { get; set; } = false;
    /// <summary>
    /// Every threshold below starts with Applicable false but a preset Fail value, so switching
    /// Applicable on by itself uses these numbers. FeederCalibrationPayload does this for length,
    /// loss and last connector.
    /// </summary>
    public Threshold ConnectorLoss { get; set; } = new() { Applicable = false, Fail = 0.75 };
    public Threshold FirstConnectorLoss { get; set; } = new() { Applicable = false, Fail = 1 };
    /// <summary>
    /// Reflectance limits are negative values (-50, -40), while LinkOrl uses a positive 28.
    /// </summary>
    public Threshold FirstConnectorReflectance { get; set; } = new() { Applicable = false, Fail = -50 };
    public Threshold LastConnectorLoss { get; set; } = new() { Applicable = false, Fail = 1 };
    public Threshold LastConnectorReflectance { get; set; } = new() { Applicable = false, Fail = -50 };
    public Threshold LinkOrl { get; set; } = new() { Applicable = false, Fail = 28 };
    public Threshold MaximumLinkLength { get; set; } = new() { Applicable = false, Fail = 35000 };
    public Threshold MaximumLinkLoss { get; set; } = new() { Applicable = false, Fail = 15 };
    public Threshold MinimumLinkLength { get; set; } = new() { Applicable = false, Fail = 50 };
    public Threshold MinimumLinkLoss { get; set; } = new() { Applicable = false, Fail = 0 };
    public List<object> NamedConnectorLoss { get; set; } = [];
    public List<object> NamedCouplerLoss { get; set; } = [];
    public List<object> NamedCouplerReflectance { get; set; } = [];
    public List<object> NamedReflectance { get; set; } = [];
    public List<object> NamedSpliceLoss { get; set; } = [];
    public List<object> NamedSplitterLoss { get; set; } = [];
    public List<object> NamedSplitterReflectance { get; set; } = [];
    public Threshold Reflectance { get; set; } = new() { Applicable = false, Fail = -50 };
    public Threshold SpliceLoss { get; set; } = new() { Applicable = false, Fail = 0.50 };
    public Threshold SplitterReflectance { get; set; } = new() { Applicable = false, Fail = -40 };
    public Threshold DynamicLossBudget { get; set; } = new() { Applicable = false, Fail = 0 };
    public double FiberAttenuationDynamicLossBudget { get; set; } = 0.001;
    public Threshold FiberSectionAttenuation { get; set; } = new() { Applicable = false, Fail = 0.001 };
    public List<object> SplitterTypes { get; set; } = [];
    public List<object> TwoByNSplitterTypes { get; set; } = [];
    public object? SpanAverageLoss { get; set; }
    public object? SwitchLoss { get; set; }
    public object? TamLoss { get; set; }
}
