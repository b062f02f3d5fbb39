using Com.Dorlerex.Models.SedaX.Converters;
using Ralsanex.Kernos;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
namespace Com.Dorlerex.Models.SedaX.Measurement.CD
{
    /// <summary>
    /// Represent a Row of the Graph
    /// </summary>
    [Serializable]
    [DataContract(Name = "Graph Row")]
    public class GrapAxis
    {
        /// <summary>
        /// Gets or sets Name of the Axis
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets Position of the Axis
        /// </summary>
        [DataMember]
        public string Position { get; set; }

        /// <summary>
        /// Gets or sets Unit of the Axis
        /// </summary>
        [DataMember]
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets Axis Min Values
        /// </summary>
        [DataMember]
        public string Min { get; set; }

        /// <summary>
        /// Gets or sets Axis Max Values
        /// </summary>
        [DataMember]
        public string Max { get; set; }

        /// <summary>
        /// Gets or sets Axis Steps Values
        /// </summary>
        [DataMember]
        public string Steps { get; set; }

        /// <summary>
        /// Gets or sets Axis Increment Values
        /// </summary>
        [DataMember]
        public string Increment { get; set; }

        /// <summary>
        /// Gets or sets Axis Values encoded in Base64 string
        /// </summary>
        [DataMember]
        public string Base64 { get; set; }

        /// <summary>
        /// Gets or sets Input double array as List
        /// </summary>
        [DataMember]
        public List<double> Values { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GrapAxis" /> class.
        /// </summary>
        /// <param name="position">Position of the Axis</param>
        /// <param name="name">name of the Axis</param>
        /// <param name="unit">Unit of the Axis</param>
        public GrapAxis(string position, string name, string unit)
        {
            // Values, Min, Max, Steps and Increment stay null until one of the Add methods fills
            // them.
            Name = name;
            Position = position;
            Unit = unit;
        }

        /// <summary>
        /// Compute the Base64 string if the Values is not null or empty, and then clear the list as Variable from
        /// upload format cannot be computed with "Values.Count" as conditions.
        /// </summary>
        internal void ComputeBase64()
        {
            // An empty or null list leaves Base64 unchanged.
            if (Values != null && Values.Count > 0)
                Base64 = Base64Encoder.ToBase64(Values.ToArray());

            if (Values != null)
                Values.Clear();

            // Values is always null after this, even when nothing was encoded. A serialized axis
            // therefore carries either Base64 or nothing, never both.
            Values = null;
        }

        /// <summary>
        /// Computes min, max, increment and number of steps from a group of points
        /// </summary>
        /// <param name="ArrayOfData">group of points</param>
        private void ComputeMinMaxStep(double[] ArrayOfData)
        {
            // Min and Max throw InvalidOperationException on an empty array, so the fitted range
            // must give at least one point.
            double minValue = ArrayOfData.Min(x => x);
            double maxValue = ArrayOfData.Max(x => x);
            // The span is divided by the interval count, one less than the point count. For example,
            // 1500 to 1600 nm over 101 points gives 100/100 = 1. A single point gives 0.
            var incrementValue = ArrayOfData.Length > 1 ? (maxValue - minValue) / (ArrayOfData.Length - 1) : 0;

            this.Min = Math.Round(minValue, 0).ToString(CultureInfo.InvariantCulture);
            this.Max = Math.Round(maxValue, 0).ToString(CultureInfo.InvariantCulture);
            // The " nm" suffix is appended whatever the axis unit is. Min and Max are rounded to
            // whole units.
            this.Increment = Math.Round(incrementValue, 0).ToString(CultureInfo.InvariantCulture) + " nm";
            // Steps is the number of intervals, one less than the number of points.
            this.Steps = (ArrayOfData.Length - 1).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Add Bottom Axis data after computing datas
        /// </summary>
        /// <param name="fittedWavelengths">Computed Wavelengths</param>
        internal void AddBottomAxis(double[] fittedWavelengths)
        {
            // This overwrites the caller's array with nm values rounded to integers, so the caller
            // sees the converted wavelengths afterwards.
            for (int i = 0; i < fittedWavelengths.Length; i++)
                fittedWavelengths[i] = Math.Round(ConvertWavelengthUnit((double)fittedWavelengths[i]), 0);

            ComputeMinMaxStep(fittedWavelengths);
        }

        /// <summary>
        /// Recompute data to fit the graph, then add Left Axis A data and Write the Values output
        /// </summary>
        /// <param name="fittedChromaticDispersion">Collection of Chormatic Dispersion</param>
        internal void AddLeftAxisA(double[] fittedChromaticDispersion)
        {
            Values = new List<double>();

            for (int i = 0; i < fittedChromaticDispersion.Length; i++)
                Values.Add(Math.Round(ConvertDispersionUnitForGraph((double)fittedChromaticDispersion[i]), 3));
        }

        /// <summary>
        /// Recompute data and then add Left Axis B data and Write the Values output
        /// </summary>
        /// <param name="fittedChromaticDispersion">Collection of Chormatic Dispersion</param>
        /// <param name="FiberLengthInkilometers">Fiber length in kilometers</param>
        internal void AddLeftAxisB(double[] fittedChromaticDispersion, double FiberLengthInkilometers)
        {
            Values = new List<double>();
            // Divides by the fibre length before the unit conversion. Because the conversion is a
            // pure scale factor, the order does not change the result.
            fittedChromaticDispersion = DiviseAllItemsBySpecificNumber(fittedChromaticDispersion.ToList(), FiberLengthInkilometers).ToArray();

            for (int i = 0; i < fittedChromaticDispersion.Length; i++)
                Values.Add(Math.Round(ConvertDispersionUnitForGraph((double)fittedChromaticDispersion[i]), 4));
        }

        /// <summary>
        /// Recompute data and then add Rigth Axis A data and Write the Values output
        /// </summary>
        /// <param name="FittedRgd">Collection of Modelized RGD Worked</param>
        /// <param name="referenceGroupDelay">ReferenceGroupDelay</param>
        internal void AddRightAxisA(double[] FittedRgd, double referenceGroupDelay)
        {
            Values = new List<double>();
            // RebalanceAtCenterForFitted returns the values unchanged, because the fitted delays
            // are already relative to 1550 nm.
            FittedRgd = RebalanceAtCenterForFitted(referenceGroupDelay, FittedRgd.ToList()).ToArray();

            for (int i = 0; i < FittedRgd.Length; i++)
                Values.Add(Math.Round(RgdConverter((double)FittedRgd[i]), 3));
        }

        /// <summary>
        /// Recompute data and then add Right Axis B data and Write the Values output
        /// </summary>
        /// <param name="FittedRgd">Collection of Modelized RGD Worked</param>
        /// <param name="referenceGroupDelay">ReferenceGroupDelay</param>
        /// <param name="FiberLengthInkilometers">Fiber length in kilometers</param>
        internal void AddRightAxisB(double[] FittedRgd, double referenceGroupDelay, double FiberLengthInkilometers)
        {
            Values = new List<double>();
            // Divides by the length first, then converts s to ns. The result is rounded to 6
            // places because the per-km values are small.
            FittedRgd = DiviseAllItemsBySpecificNumber(FittedRgd.ToList(), FiberLengthInkilometers).ToArray();
            FittedRgd = RebalanceAtCenterForFitted(referenceGroupDelay, FittedRgd.ToList()).ToArray();

            for (int i = 0; i < FittedRgd.Length; i++)
                Values.Add(Math.Round(RgdConverter((double)FittedRgd[i]), 6));
        }

        /// <summary>
        /// Recompute data and then add Right Axis B data and Write the Markers Output
        /// </summary>
        /// <param name="RawRgd">Collection of RGD Raw Input Data</param>
        /// <param name="ReferenceGroupDelay">ReferenceGroupDelay</param>
        internal void AddMarkers(double[] RawRgd, double ReferenceGroupDelay)
        {
            Values = new List<double>();

            // Converts the caller's array to ns in place, before the reference delay is
            // subtracted.
            for (int i = 0; i < RawRgd.Length; i++)
                RawRgd[i] = RgdConverter(RawRgd[i]);

            RawRgd = RebalanceAtCenterForRaw(ReferenceGroupDelay, RawRgd.ToList()).ToArray();

            for (int i = 0; i < RawRgd.Length; i++)
                Values.Add(Math.Round(RawRgd[i], 1));
        }

        /// <summary>
        /// Recompute data and then add Right Axis B data and Write the Markers Output
        /// </summary>
        /// <param name="RawRgd">Collection of RGD Raw Input Data</param>
        /// <param name="ReferenceGroupDelay">ReferenceGroupDelay</param>
        /// <param name="FiberLengthInkilometers">FiberLengthInkilometers</param>
        internal void AddFittedMarkers(double[] RawRgd, double ReferenceGroupDelay, double FiberLengthInkilometers)
        {
            Values = new List<double>();

            for (int i = 0; i < RawRgd.Length; i++)
                RawRgd[i] = RgdConverter(RawRgd[i]);

            RawRgd = DiviseAllItemsBySpecificNumber(RawRgd.ToList(), FiberLengthInkilometers).ToArray();
            // Uses the same zero-length rule as DiviseAllItemsBySpecificNumber, so the center
            // value and the raw points stay on the same scale.
            double centerGroupDelay = FiberLengthInkilometers == 0 ? ReferenceGroupDelay : ReferenceGroupDelay / FiberLengthInkilometers;
            RawRgd = RebalanceAtCenterForRaw(centerGroupDelay, RawRgd.ToList()).ToArray();

            for (int i = 0; i < RawRgd.Length; i++)
                Values.Add(Math.Round(RawRgd[i], 6));
        }

        /// <summary>
        /// Convert Wavelength from its current unit to nm
        /// </summary>
        /// <param name="value">Value as double to convert</param>
        /// <returns>The converted value</returns>
        private static double ConvertWavelengthUnit(double value)
        {
            return Ralsanex.Kernos.Convert.ToUnit(Converter.ExtractDouble((object)value), Ralsanex.Kernos.Unit.m, Ralsanex.Kernos.Unit.nm);
        }

        /// <summary>
        /// Convert the dispersion value to ps/nm for graph
        /// </summary>
        /// <param name="ret"> value targeted for convertion</param>
        /// <returns>value converted</returns>
        private static double ConvertDispersionUnitForGraph(double ret)
        {
            // Both factors are recomputed on every call. The returned value is the input scaled by
            // their ratio.
            double unitToPs = Ralsanex.Kernos.Convert.ToUnit(1.0, (Ralsanex.Kernos.Unit)36000, Ralsanex.Kernos.Unit.ps);
            double unitMToNm = Ralsanex.Kernos.Convert.ToUnit(1.0, Ralsanex.Kernos.Unit.m, Ralsanex.Kernos.Unit.nm);

            // The ratio turns a per-metre dispersion value into a per-nanometre display value.
            return ret * (unitToPs / unitMToNm);
        }

        /// <summary>
        /// Convert RGD from its current unit to the selected one. (ns default)
        /// </summary>
        /// <param name="ret">RGD targeted for convertion</param>
        /// <returns>The Value Converted in ns by default</returns>
        private static double RgdConverter(double ret)
        {
            return (Ralsanex.Kernos.Convert.ToUnit(ret, Ralsanex.Kernos.Unit.s, Ralsanex.Kernos.Unit.ns));
        }

        /// <summary>
        /// We take the CenterWavelength, and substract it to all the other wavelength values
        /// </summary>
        /// <param name="CenterWave">Center wavelength to determine the movment</param>
        /// <param name="ListOfRGDs">List of all relative group delay to be balances</param>
        /// <returns>Balanced RGD</returns>
        private static List<double> RebalanceAtCenterForRaw(double CenterWave, List<double> ListOfRGDs)
        {
            // Subtracts in place and returns the same list instance, not a copy.
            for (int i = 0; i < ListOfRGDs.Count; i++)
                ListOfRGDs[i] -= CenterWave;

            return ListOfRGDs;
        }

        /// <summary>
        /// Returns the fitted RGD as they are, since they are already relative to the center
        /// </summary>
        /// <param name="CenterWave">Center group delay</param>
        /// <param name="ListOfRGDs">List of all fitted RGD</param>
        /// <returns>Fitted RGD</returns>
        private static List<double> RebalanceAtCenterForFitted(double CenterWave, List<double> ListOfRGDs)
        {
            for (int i = 0; i < ListOfRGDs.Count; i++)
                ListOfRGDs[i] = ListOfRGDs[i];

            return ListOfRGDs;
        }

        /// <summary>
        /// Takes all item in the list and divide them by the specificNumber
        /// </summary>
        /// <param name="AlItems">Item to be divided</param>
        /// <param name="SpecificNumber">Number use to divide</param>
        /// <returns>Balanced list</returns>
        private static List<double> DiviseAllItemsBySpecificNumber(List<double> AlItems, double SpecificNumber)
        {
            // A zero divisor returns the list unchanged instead of producing infinities.
            if (SpecificNumber == 0)
                return AlItems;

            for (int i = 0; i < AlItems.Count; i++)
                AlItems[i] /= SpecificNumber;

            return AlItems;
        }
    }
}
