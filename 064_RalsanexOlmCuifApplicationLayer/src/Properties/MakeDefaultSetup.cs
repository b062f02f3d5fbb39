// Generator of DefaultSetup.iolm (run once, not part of the build): an OLM setup saved by 207's OlmStorage, with the
// thresholds of 207's Settings.DefaultValues (splitters 1:2 to 1:128), three identifiers, the single-mode fiber's index
// and backscatter at 1550 nm (as 064's TestConfigValidations gives a setup without them) and a power meter measure holding its limits at 1550 nm, read by OLMAppModel.DefaultOlmData.
// In 064's folder, after its build: b=bin/Debug/net48; mcs -out:$b/MakeDefaultSetup.exe -r:$b/Ralsanex.Olm.dll
//     -r:$b/Ralsanex.Otdr.dll -r:$b/Ralsanex.Kernos.dll src/Properties/MakeDefaultSetup.cs
//     && mono $b/MakeDefaultSetup.exe src/Properties/DefaultSetup.iolm && rm $b/MakeDefaultSetup.exe
using System.IO;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;

static class MakeDefaultSetup
{
    static ThresholdValue Value(double fail)
    {
        return new ThresholdValue { Fail = fail, Applicable = true };
    }

    static void Main(string[] args)
    {
        var defaults = new DefaultValues();
        var thresholds = new Thresholds();
        var otdr = new BasicThreshold
        {
            Wavelength = 1550e-9,
            SpliceLoss = Value(defaults.DefaultSmSpliceLoss),
            ConnectorLoss = Value(defaults.DefaultSmConnectorLoss),
            Reflectance = Value(defaults.DefaultSmConnectorReflectance),
            SpanOrl = Value(defaults.DefaultSmMaximumLinkOrl),
            MinimumSpanLoss = Value(defaults.DefaultSmMinimumLinkLoss),
            MaximumSpanLoss = Value(defaults.DefaultSmMaximumLinkLoss),
            MinimumSpanLength = Value(defaults.DefaultMinimumLinkLength),
            MaximumSpanLength = Value(defaults.DefaultMaximumLinkLength),
        };
        double[] splitterLosses =
        {
            defaults.DefaultSplitterLoss1By2, defaults.DefaultSplitterLoss1By4, defaults.DefaultSplitterLoss1By8,
            defaults.DefaultSplitterLoss1By16, defaults.DefaultSplitterLoss1By32, defaults.DefaultSplitterLoss1By64,
            defaults.DefaultSplitterLoss1By128
        };
        for (int i = 0; i < splitterLosses.Length; i++)
        {
            otdr.SplitterTypes.Add(new SplitterThreshold { Ratio = 2 << i, Loss = Value(splitterLosses[i]) });
        }
        thresholds.Otdr.Add(otdr);
        thresholds.MinimumLinkLength = Value(defaults.DefaultMinimumLinkLength);
        thresholds.MaximumLinkLength = Value(defaults.DefaultMaximumLinkLength);
        var measure = new OlmMeasurement();
        measure.Thresholds = thresholds;
        var otdrParameters = new OtdrParameters();
        otdrParameters.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(1.55e-6, FiberCode.SMF));
        measure.OtdrParameters.Add(otdrParameters);
        string[] names = { "Cable ID", "Fiber ID", "Location" };
        for (int level = 0; level < names.Length; level++)
        {
            measure.CustomIDConfigurationList.Add(new CustomIDConfiguration
            {
                Name = names[level], Level = level, IncrementStart = -1, IncrementStop = -1, IncrementStep = -1
            });
        }
        // The power meter plug-in's limits at 1550 nm: the bounds OLM's builder puts back when a stored one is out of range.
        var pmThreshold = new BasicPMThreshold
        {
            Wavelength = 1550e-9, MinimumPower = Value(3.16227766016838e-08), MaximumPower = Value(0.03162277660168379)
        };
        var pmMeasure = new PMMeasure();
        pmMeasure.Thresholds = new BasicPMThresholdGroup { Elements = new BasicPMThresholdCollection { pmThreshold } };
        // Measured A to B, as the trial files made from this setup (tests/Olm.Tests/Data) are.
        measure.FiberInformation.LocationsDirection = pmMeasure.FiberInformation.LocationsDirection = LocationsDirection.AToB;
        var data = new OlmData();
        data.OlmMeasures.Add(measure);
        data.PMMeasures.Add(pmMeasure);
        using (var file = File.Create(args[0]))
        {
            OlmStorage.Save(data, file);
        }
    }
}
