/*
 * Builds the single-ended CD graph as a list of seven axes. The constructor refits the dispersion
 * curve over the analysis range, makes the fitted group delays relative to the reference group
 * delay, and keeps only the raw RGD samples inside that range. Each GrapAxis then converts and
 * rounds its own share of the data. On request, every axis that holds values is encoded in Base64
 * and its list dropped.
 */
using Ralsanex.Kernos;
using Ralsanex.Seda;
using Ralsanex.Seda.SignalProcessing;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
namespace Com.Dorlerex.Models.SedaX.Measurement.CD
{
    /// <summary>
    /// Represent a Graphic
    /// </summary>
    [Serializable]
    [DataContract(Name = "Graphic")]
    public class Graph
    {
        /// <summary>
        /// Gets or sets the Graph axis
        /// </summary>
        [DataMember]
        public List<GrapAxis> Axis { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Graph" /> class from the single ended CD results.
        /// </summary>
        /// <param name="data">Measurement data</param>
        /// <param name="ForceBase64">Encode the axis values in Base64</param>
        public Graph(SedaData data, bool ForceBase64)
        {
            // Without data or a single-ended CD result, the graph is left empty and Axis stays
            // null, so readers must handle a null Axis.
            if (data == null || data.SingleEndedCD == null)
                return;

            Axis = new List<GrapAxis>();

            List<double> rawRgd = new List<double>();
            double referenceGroupDelay;
            double targetWavelength = 1.55e-6;
            double[] fitCoefficients = data.SingleEndedCD.Fit.Coefficients;
            double firstWavelength = (double)data.SingleEndedCD.AnalysisRangeFirstWavelength.Value;
            double lastWavelength = (double)data.SingleEndedCD.AnalysisRangeLastWavelength.Value;

            double[] fittedWavelengths;
            double[] fittedGroupDelay;
            double[] fittedChromaticDispersion;

            // The refit fills the wavelength, group delay and dispersion arrays and the reference
            // group delay used below. Its two other outputs are discarded.
            CDGraphTools.RecomputeFitSellmeier(fitCoefficients, firstWavelength, lastWavelength, 1e-9, out fittedWavelengths, out fittedGroupDelay, out fittedChromaticDispersion, out referenceGroupDelay, out double _, out double _, targetWavelength);

            double[] fittedRelativeGroupDelay = ConvertGroupDelayToRelaiveGroupdelay(fittedGroupDelay, referenceGroupDelay);

            // Keep only the raw RGD inside the analysis range
            Collection<RgdData> rgdDatas = data.SingleEndedCD.RgdDatas;
            for (int i = 0; i < rgdDatas.Count; i++)
            {
                // Both bounds are inclusive. With a range of 1.50e-6 to 1.60e-6, a sample at
                // exactly 1.60e-6 is kept and one at 1.61e-6 is dropped.
                if (rgdDatas[i].Wavelength >= firstWavelength && rgdDatas[i].Wavelength <= lastWavelength)
                    rawRgd.Add(rgdDatas[i].RelativeGroupDelay.Value);
            }

            // bottom axis
            GrapAxis bottomAxis = new GrapAxis(position: "Bottom Axis", name: "Wavelength", unit: "nm");

            // Left axis
            GrapAxis leftAxisA = new GrapAxis(position: "Left Axis A", name: "Fitted Dispersion", unit: "ps/nm");
            GrapAxis leftAxisB = new GrapAxis(position: "Left Axis B", name: "Fitted Dispersion Coefficient", unit: "ps/(nm.km)");

            // Right axis
            GrapAxis rightAxisA = new GrapAxis(position: "Right Axis A", name: "Fitted Relative Group Delay", unit: "ns");
            GrapAxis rightAxisB = new GrapAxis(position: "Right Axis B", name: "Fitted Normalized RGD", unit: "ns/km");
            GrapAxis rawMarkers = new GrapAxis(position: "Right Axis markers", name: "Raw RGD", unit: "ns");
            GrapAxis normalizedMarkers = new GrapAxis(position: "Right Axis markers", name: "Normalized Raw RGD", unit: "ns/km");

            // This length divides the B axes and the normalized markers. A length of zero leaves
            // their values undivided, so there is no division by zero.
            double fiberLength = (double)data.FiberLength.Value;

            // This call overwrites fittedWavelengths in place with rounded nm values. It sets only
            // Min, Max, Increment and Steps, so the bottom axis carries no Values and gets no
            // Base64.
            bottomAxis.AddBottomAxis(fittedWavelengths);
            leftAxisA.AddLeftAxisA(fittedChromaticDispersion);
            leftAxisB.AddLeftAxisB(fittedChromaticDispersion, fiberLength);
            rightAxisA.AddRightAxisA(fittedRelativeGroupDelay, referenceGroupDelay);
            rightAxisB.AddRightAxisB(fittedRelativeGroupDelay, referenceGroupDelay, fiberLength);
            // Each marker call gets its own ToArray copy. Both methods overwrite the array they
            // receive, so sharing one array would convert the second set twice.
            rawMarkers.AddMarkers(rawRgd.ToArray(), referenceGroupDelay);
            normalizedMarkers.AddFittedMarkers(rawRgd.ToArray(), referenceGroupDelay, fiberLength);

            this.Axis.Add(bottomAxis);
            this.Axis.Add(leftAxisA);
            this.Axis.Add(leftAxisB);
            this.Axis.Add(rightAxisA);
            this.Axis.Add(rightAxisB);
            this.Axis.Add(rawMarkers);
            this.Axis.Add(normalizedMarkers);

            if (ForceBase64)
            {
                // ComputeBase64 also sets Values to null, so afterwards the axis data exist only
                // as Base64.
                foreach (GrapAxis grapAxis in Axis)
                    grapAxis.ComputeBase64();
            }
        }

        /// <summary>
        /// Subtracts the reference group delay from every fitted group delay
        /// </summary>
        /// <param name="fittedGroupDelay">Fitted group delays</param>
        /// <param name="referenceGroupDelay">Reference group delay</param>
        /// <returns>Relative group delays</returns>
        private static double[] ConvertGroupDelayToRelaiveGroupdelay(double[] fittedGroupDelay, double referenceGroupDelay)
        {
            double[] ret = new double[fittedGroupDelay.Length];

            // For example, a fitted delay of 5.2e-9 with a reference of 5.0e-9 gives 0.2e-9. An
            // empty input returns an empty array.
            for (int i = 0; i < fittedGroupDelay.Length; i++)
                ret[i] = fittedGroupDelay[i] - referenceGroupDelay;

            return ret;
        }

        private static double RgdConverter(double ret)
        {
            return (Ralsanex.Kernos.Convert.ToUnit(ret, Unit.s, Unit.ns));
        }
    }
}
