namespace Ralsanex.Olts.Cidm.OpmPower
{
    using System.Globalization;
    using System.Linq;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Opm.Cidm;
    using Ralsanex.Opm.Cidm.OpmPower;

    /// <summary>
    /// Converts a power meter measure of absolute powers into the CIDM model of an OPM power measurement (214): one
    /// result a wavelength with its power in dBm and verdict, the test date, job and unit of the measure. Written from
    /// its caller (Converter.ToOpticalMeasurementJsonObject, which the PPM plug-in, 154, sends to the exchange).
    /// </summary>
    public static class OpmPowerConverter
    {
        /// <summary>The CIDM power measurement of the measure; null when it holds no absolute power.</summary>
        public static OpmPowerOpticalMeasurement ToOpticalMeasurement(PMMeasure measure)
        {
            var powers = measure?.Measures?.Cast<PMMeasureData>().Where(d => d.MeasurementMode == PMMeasurementMode.AbsolutePower).ToList();
            if (powers == null || powers.Count == 0)
            {
                return null;
            }

            var opticalMeasurement = new OpmPowerOpticalMeasurement
            {
                Measurement = new OpmPowerMeasurement
                {
                    __type = "OpmPower",
                    DetectorType = measure.DetectorType.ToString(),
                    SignalType = measure.SignalType,
                },
            };
            CidmMeasurementInformation.Fill(opticalMeasurement, measure, powers.Select(d => d.MeasureState));
            foreach (PMMeasureData data in powers)
            {
                opticalMeasurement.Measurement.OpmResults.Results.Add(new OpmPowerResult
                {
                    Wavelength = CidmMeasurementInformation.FormatWavelength(data.Wavelength),
                    Power = data.Power != null ? CidmMeasurementInformation.ToDbm(data.Power).ToString("0.00", CultureInfo.InvariantCulture) : null,
                    PowerVerdict = CidmMeasurementInformation.GetVerdict(data.MeasureState).ToString(),
                });
            }

            return opticalMeasurement;
        }

    }
}
