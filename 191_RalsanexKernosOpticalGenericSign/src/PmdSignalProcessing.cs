using System;
using System.Collections.ObjectModel;
using Ralsanex.Pmd.PmdB;
using Ralsanex.Pmd.PmdB.Results5500B.Interop;

namespace Ralsanex.Kernos.Optical.GenericSignalProcessing
{
    /// <summary>
    /// Provides Optical Signal processing for PMD measurement
    /// </summary>
    public class PmdSignalProcessing
    {
        /// <summary>
        /// Operation def : change the fiber length of a PMD-B measure (make real computation instead of simple ratio)
        /// </summary>
        /// <param name="measure">Measure to change the fiber length</param>
        /// <param name="length">New fiber length (fiberlength Dunit = m)</param>
        public static void ChangeFiberLength(PmdMeasure measure, double length)
        {
            // Only PmdB measures can be recomputed; any other type falls through to the exception
            // below.
            if (measure is Ralsanex.Pmd.PmdB.PmdB)
            {
                // The length must be set before FillValue runs, because the coefficient is
                // recomputed from the measure's current fiber length.
                measure.FiberLength.Value = length;
                Inspection inspection = new InspectionClass();
                MeasureCollection wavesCollection = new MeasureCollection();
                wavesCollection.Add(measure);
                Kernos.Optical.FileConverter.PmdBWriter.FillValue(wavesCollection, inspection);
                // Only one measure was added, so the result is read from the first acquisition of
                // the first inspection entry.
                Acquisition subInspection = inspection[0][0];
                measure.Coefficient.Value = subInspection.PMDCoefficient;

                //rapport entre CD PDisp et CD PMD
                double ratioLengthMeter = (Convert.ToUnit(1, Unit.m, Unit.Tm)); //du coefficient de PMD
                double ratioLengthKM = (Convert.ToUnit(1, Unit.km, Unit.m)); //de la longueur de fibre

                // Telecom (random) coupling scales with the square root of length, so the length ratio goes
                // under Math.Sqrt; other couplings scale linearly with length.
                if (measure.FiberCouplingType == FiberCouplingType.Telecom)
                {
                    measure.Coefficient.Value = subInspection.PMDCoefficient * (ratioLengthMeter / System.Math.Sqrt(ratioLengthKM)) * 1e12;
                    // If reading the second-order coefficient throws, PmdSecondOrder is set to NaN
                    // and SecondOrderCoefficient keeps its previous value.
                    try
                    {
                        measure.SecondOrderCoefficient.Value = subInspection.SecondPMDCoefficient / 1e6;
                    }
                    catch (System.SystemException) { measure.PmdSecondOrder.Value = double.NaN; }
                }

                else
                {
                    measure.Coefficient.Value = subInspection.PMDCoefficient * (ratioLengthMeter / ratioLengthKM) * 1e12;
                }
            }
            else
            {
                throw new SignalProcessingException(Properties.Resources.errorChangeFiberLengthNotSupported);
            }
        } //ChangeFiberLength

        #region ComputeStatistics
        /// <summary>
        /// Compute a mean of PMD given measures in parameter.
        /// </summary>
        /// <param name="collection">PMD measures</param>
        /// <returns>The PMD mean. If there are no value to take in account, the function returns Double.NaN</returns>
        private static double ComputeMeanPmd(PmdMeasureCollection collection)
        {
            int realMeasure = 0; // number of measure
            double mean = 0;

            foreach (PmdMeasure item in collection)
            {
                if ((item is Ralsanex.Pmd.PmdB.PmdB) && (item.UseForStatistics))
                {
                    mean += item.Pmd.Value;
                    realMeasure++;
                }
            }

            if (realMeasure > 0)
            {// test can we make a mean
                mean /= realMeasure;
            }
            else
            {
                mean = Double.NaN;
            }

            return mean;
        }

        /// <summary> Statistic given PMD measure</summary>
        public class StatisticFields
        {
            #region Fields
            /// <summary> mesure min</summary>
            public double minimum;
            /// <summary> mesure max</summary>
            public double maximum;
            /// <summary> mean = moyenne</summary>
            public double mean;
            /// <summary> ecart-type</summary>
            public double standardDeviation;
            #endregion

            /// <summary> constructeur </summary>
            public StatisticFields()
            {
                minimum = Double.NaN;
                mean = Double.NaN;
                maximum = Double.NaN;
                standardDeviation = Double.NaN;
            }
        }

        /// <summary>
        /// ecart-type est calculè en divisant par n-1 et pas n(param free kernos et otdr)
        /// </summary>
        public class PmdStatistics
        {
            #region Fields
            /// <summary>mesures relevèes</summary>
            public StatisticFields pmd;
            /// <summary>valeur theorique</summary>
            public StatisticFields coefficient;
            #endregion

            /// <summary> constructeur </summary>
            public PmdStatistics()
            {
                pmd = new StatisticFields();
                coefficient = new StatisticFields();
            }
        }

        /// <summary>
        /// Compute the statistics of given measure
        /// </summary>
        /// <param name="collection"> Collection of PMD Measures </param>
        /// <returns> PMD Measures Statistics </returns>
        public static PmdStatistics ComputeStatistics(PmdMeasureCollection collection)
        {
            int realMeasure = 0;
            PmdStatistics stat = new PmdStatistics();

            // The mean must be known before the loop, because each squared deviation is taken from
            // it.
            stat.pmd.mean = ComputeMeanPmd(collection); //update Measure params

            double length = 0;

            // sigma = somme[(stat-moyenne)^2]
            foreach (PmdMeasure item in collection)
            {
                if ((item is Ralsanex.Pmd.PmdB.PmdB) && (item.UseForStatistics))
                {
                    // The first counted measure seeds min, max and the deviation sum, so later
                    // comparisons never run against NaN. Its fiber length is used for all
                    // coefficient statistics.
                    if (realMeasure == 0)
                    {
                        stat.pmd.standardDeviation = 0;
                        length = item.FiberLength.Value;
                        stat.pmd.minimum = item.Pmd.Value;
                        stat.pmd.maximum = item.Pmd.Value;
                    }

                    if (item.Pmd.Value < stat.pmd.minimum)
                    {
                        stat.pmd.minimum = item.Pmd.Value;
                    }

                    if (item.Pmd.Value > stat.pmd.maximum)
                    {
                        stat.pmd.maximum = item.Pmd.Value;
                    }

                    // This accumulates the sum of squared deviations; it becomes the standard
                    // deviation only after the division and square root below.
                    stat.pmd.standardDeviation += Math.Pow(item.Pmd.Value - stat.pmd.mean, 2);
                    realMeasure++;
                }

            }

            if (realMeasure > 0)
            {// test can we make a mean

                // The coupling type is read from collection[0], even if that item was not counted
                // in the statistics.
                if (collection[0].FiberCouplingType == FiberCouplingType.Telecom)
                {
                   
                    if (realMeasure == 1)
                    {
                        stat.pmd.standardDeviation = 0;
                    }
                    else
                    {
                        stat.pmd.standardDeviation /= realMeasure - 1;
                        stat.pmd.standardDeviation = Math.Sqrt(stat.pmd.standardDeviation); // ecart-type
                    }

                    // With single coupling, the coefficient is PMD divided by sqrt(km). Example:
                    // 0.4 ps over 4 km gives 0.2. A length of 0 gives Infinity or NaN.
                    stat.coefficient.minimum = stat.pmd.minimum / Math.Sqrt(length); //coefficient : fiberlength dunit = km
                    stat.coefficient.maximum = stat.pmd.maximum / Math.Sqrt(length);
                    stat.coefficient.mean = stat.pmd.mean / Math.Sqrt(length);
                    stat.coefficient.standardDeviation = stat.pmd.standardDeviation / Math.Sqrt(length);
                }

                else
                {
                    if (realMeasure == 1)
                    {
                        stat.pmd.standardDeviation = 0;
                    }
                    else
                    {
                        stat.pmd.standardDeviation /= realMeasure - 1;
                        stat.pmd.standardDeviation = Math.Sqrt(stat.pmd.standardDeviation); // ecart-type
                    }

                    //coefficient : fiberlength dunit = km
                    stat.coefficient.minimum = stat.pmd.minimum / length;
                    stat.coefficient.maximum = stat.pmd.maximum / length;
                    stat.coefficient.mean = stat.pmd.mean / length;
                    stat.coefficient.standardDeviation = stat.pmd.standardDeviation / length;
                }
            }
            else
            { // calc impossible -> NaN
                // With no usable measures, the coefficient statistics stay NaN from the
                // constructor.
                stat.pmd.standardDeviation = Double.NaN;
            }

            return stat;
        }
        #endregion
    }
}
