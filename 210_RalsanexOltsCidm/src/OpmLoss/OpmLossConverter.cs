namespace Ralsanex.Olts.Cidm.OpmLoss
{
    using System.Globalization;
    using System.Linq;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Opm.Cidm;
    using Ralsanex.Opm.Cidm.OpmLoss;

    /// <summary>
    /// Converts a power meter measure of losses (powers relative to a reference) into the CIDM model of an OPM loss
    /// measurement (214): the reference power of each wavelength, and a link result a wavelength with its loss in dB
    /// and verdict. Written from its caller (Converter.ToOpticalMeasurementJsonObject).
    /// </summary>
    public static class OpmLossConverter
    {
        /// <summary>The CIDM loss measurement of the measure; null when it holds no loss.</summary>
        public static OpmLossOpticalMeasurement ToOpticalMeasurement(PMMeasure measure)
        {
            var losses = measure?.Measures?.Cast<PMMeasureData>()
                .Where(d => d.MeasurementMode == PMMeasurementMode.RelativePower || d.MeasurementMode == PMMeasurementMode.InsertionLoss).ToList();
            if (losses == null || losses.Count == 0)
            {
                return null;
            }

            var opticalMeasurement = new OpmLossOpticalMeasurement
            {
                Measurement = new OpmLossMeasurement
                {
                    __type = "OpmLoss",
                    DetectorType = measure.DetectorType.ToString(),
                    SignalType = measure.SignalType,
                },
                LinkResults = new LinkResults(),
                LinkThresholds = new LinkThresholds(),
            };
            OpmPower.CidmMeasurementInformation.Fill(opticalMeasurement, measure, losses.Select(d => d.MeasureState));
            foreach (PMMeasureData data in losses)
            {
                string wavelength = OpmPower.CidmMeasurementInformation.FormatWavelength(data.Wavelength);
                opticalMeasurement.Measurement.OpmResults.Results.Add(new OpmLossResult
                {
                    Wavelength = wavelength,
                    Reference = data.ReferencePower != null ? OpmPower.CidmMeasurementInformation.ToDbm(data.ReferencePower).ToString("0.00", CultureInfo.InvariantCulture) : null,
                });
                double? loss = data.InsertionLoss != null && !double.IsNaN(data.InsertionLoss.Value) ? data.InsertionLoss.Value : (double?)null;
                opticalMeasurement.LinkResults.Results.Add(new LinkResult
                {
                    Wavelength = wavelength,
                    Loss = loss.HasValue ? loss.Value.ToString("0.00", CultureInfo.InvariantCulture) : null,
                    LossVerdict = OpmPower.CidmMeasurementInformation.GetVerdict(data.MeasureState).ToString(),
                });
            }

            return opticalMeasurement;
        }
    }
}
