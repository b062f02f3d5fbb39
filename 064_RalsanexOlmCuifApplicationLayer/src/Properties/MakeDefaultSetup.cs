// Generator of DefaultSetup.iolm (run once, not part of the build): an OLM setup saved by 207's OlmStorage, with the
// thresholds of 207's Settings.DefaultValues and three identifiers, read by OLMAppModel.DefaultOlmData.
// In 064's folder, after its build: b=bin/Debug/net48; mcs -out:$b/MakeDefaultSetup.exe -r:$b/Ralsanex.Olm.dll
//     -r:$b/Ralsanex.Otdr.dll -r:$b/Ralsanex.Kernos.dll src/Properties/MakeDefaultSetup.cs
//     && mono $b/MakeDefaultSetup.exe src/Properties/DefaultSetup.iolm && rm $b/MakeDefaultSetup.exe
using System.IO;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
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
        thresholds.Otdr.Add(new BasicThreshold
        {
            Wavelength = 1550e-9,
            SpliceLoss = Value(defaults.DefaultSmSpliceLoss),
            ConnectorLoss = Value(defaults.DefaultSmConnectorLoss),
            Reflectance = Value(defaults.DefaultSmConnectorReflectance),
            SpanOrl = Value(defaults.DefaultSmMaximumLinkOrl),
            MinimumSpanLoss = Value(defaults.DefaultSmMinimumLinkLoss),
            MaximumSpanLoss = Value(defaults.DefaultSmMaximumLinkLoss),
        });
        thresholds.MinimumLinkLength = Value(defaults.DefaultMinimumLinkLength);
        thresholds.MaximumLinkLength = Value(defaults.DefaultMaximumLinkLength);
        var measure = new OlmMeasurement();
        measure.Thresholds = thresholds;
        string[] names = { "Cable ID", "Fiber ID", "Location" };
        for (int level = 0; level < names.Length; level++)
        {
            measure.CustomIDConfigurationList.Add(new CustomIDConfiguration
            {
                Name = names[level], Level = level, IncrementStart = -1, IncrementStop = -1, IncrementStep = -1
            });
        }
        var data = new OlmData();
        data.OlmMeasures.Add(measure);
        using (var file = File.Create(args[0]))
        {
            OlmStorage.Save(data, file);
        }
    }
}
