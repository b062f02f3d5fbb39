namespace Ralsanex.Olts.Cidm.OpmPower
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Opm.Cidm;

    /// <summary>
    /// What the OPM power and loss converters write alike in a CIDM measurement: date, test name, job, unit,
    /// identifiers and global verdict of the measure; the wavelength text ("1310", nm) and the verdict of a state.
    /// </summary>
    internal static class CidmMeasurementInformation
    {
        internal static void Fill(CidmOpticalMeasurement opticalMeasurement, PMMeasure measure, IEnumerable<MeasureState> states)
        {
            opticalMeasurement.JsonVersion = "1.0";
            opticalMeasurement.TestDateTime = measure.DateTime;
            opticalMeasurement.LastChangeDate = measure.DateTime;
            opticalMeasurement.MeasurementId = measure.Link.ToString();
            opticalMeasurement.TestConfigName = measure.TestName;
            var verdicts = states.Select(GetVerdict).ToList();
            opticalMeasurement.GlobalVerdict = (verdicts.Contains(Verdict.Fail) ? Verdict.Fail
                : verdicts.Count > 0 && verdicts.All(v => v == Verdict.Pass) ? Verdict.Pass : Verdict.Unknown).ToString();
            opticalMeasurement.Identification = new Ralsanex.Opm.Cidm.OpmPower.Identification
            {
                JobId = measure.JobInformation?.Id,
                CompanyName = measure.JobInformation?.CompanyName,
                CustomerName = measure.JobInformation?.CustomerName,
                OperatorA = measure.OperatorA,
                Comment = measure.Comment,
            };
            opticalMeasurement.Hardware = new HardwareInformation
            {
                UnitA = new Ralsanex.Opm.Cidm.UnitInformation { ModelName = measure.UnitA?.ModelName, SerialNumber = measure.UnitA?.SerialNumber },
            };
            opticalMeasurement.Identifiers = new IdentifierCollection();
            if (!string.IsNullOrEmpty(measure.CableInformation?.Id))
            {
                opticalMeasurement.Identifiers.Add(new Identifier { Level = 0, Name = "Cable", Value = measure.CableInformation.Id });
            }
        }

        /// <summary>A power in dBm: held in watts unless its unit says dBm.</summary>
        internal static double ToDbm(PMMeasureValue power)
        {
            return power.PowerUnit == Ralsanex.Umm.PowerUnit.dBm ? power.Value : 10 * System.Math.Log10(power.Value * 1000);
        }

        internal static string FormatWavelength(double wavelength)
        {
            // Wavelengths are held in meters.
            return (wavelength * 1e9).ToString("0.#", CultureInfo.InvariantCulture);
        }

        internal static Verdict GetVerdict(MeasureState state)
        {
            switch (state)
            {
                case MeasureState.Pass:
                case MeasureState.Passed:
                case MeasureState.Ok:
                case MeasureState.Success:
                    return Verdict.Pass;
                case MeasureState.Fail:
                case MeasureState.Failed:
                case MeasureState.Failure:
                    return Verdict.Fail;
                case MeasureState.NotTested:
                case MeasureState.NoData:
                    return Verdict.NotMeasured;
                default:
                    return Verdict.Unknown;
            }
        }
    }
}
