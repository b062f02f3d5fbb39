/*
 * Builds a five-column serializable table of chromatic dispersion results from a SedaData
 * measurement. The constructor refits the Sellmeier curve over the analysis range to get a center
 * value. It then converts each raw relative group delay, rebalances the delays around that center
 * and writes them onto a cloned copy of the RGD records. Finally it sorts the records by
 * wavelength and fills each column through a converter, so row j of every column describes the
 * same record. TableColumn holds one numbered column of values.
 */
using Com.Dorlerex.Models.SedaX.Converters;
using Ralsanex.Seda;
using Ralsanex.Seda.SignalProcessing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace Com.Dorlerex.Models.SedaX.Measurement.CD
{
    [Serializable]
    [DataContract(Name = "CD Wavelength List (Measured wavelength)")]
    public class RgdDataTable
    {
        [DataMember]
        public string[] Headers { get; set; }
        [DataMember]
        public TableColumn[] Columns { get; set; }

        public RgdDataTable(SedaData data)
        {
            double referenceWavelength = 1.55e-6;
            double[] coefficients = data.SingleEndedCD.Fit.Coefficients;
            double lmin = (double)data.SingleEndedCD.AnalysisRangeFirstWavelength.Value;
            double lmax = (double)data.SingleEndedCD.AnalysisRangeLastWavelength.Value;
            double lcenter;
            double[] wl, d, Sd;
            double cMax, cMin;
            // Of the refit's outputs, lcenter is what feeds the rest of this constructor, after
            // conversion on the next line, as the point the raw delays are rebalanced around.
            CDAnalysis.RecomputeFitSellmeier(coefficients, lmin, lmax, 1e-9, out wl, out d, out Sd, out lcenter, out cMin, out cMax, referenceWavelength);
            lcenter = Com.Dorlerex.Models.SedaX.Converters.Converter.RgdConverter(lcenter);

            // Holds the converted raw delay of each record in the original record order, so index
            // i matches collection[i] further down.
            List<double> SnrsTemp = new List<double>();
            for (int i = 0; i < data.SingleEndedCD.RgdDatas.Count; i++)
            {
                SnrsTemp.Add(Com.Dorlerex.Models.SedaX.Converters.Converter.RgdConverter(data.SingleEndedCD.RgdDatas[i].RelativeGroupDelay.Value));
            }
            SnrsTemp = Converter.RebalanceAtCenterForRaw(lcenter, SnrsTemp);

            // The rebalanced values go onto the clone's records, relying on the clone keeping
            // RgdDatas' count and order so that index i lines up.
            RgdDataCollection collection = (RgdDataCollection)data.SingleEndedCD.RgdDatas.Clone();
            for (int i = 0; i < collection.Count; ++i)
            {
                // Snr is reused to carry the rebalanced delay, which column 4 reads back.
                collection[i].Snr = SnrsTemp[i];
            }

            // Sorting happens after the assignment so each value moves with its record; OrderBy is
            // stable, so equal wavelengths keep their collection order.
            var items = collection.OrderBy(x => x.Wavelength).ToArray();

            Columns = new TableColumn[5];
            Headers = new string[5];
            Headers[0] = "Wavelength (nm)";
            Headers[1] = "Dispersion (ps/nm)";
            Headers[2] = "Coefficient (ps/(nm.km))";
            Headers[3] = "Delay (ns)";
            Headers[4] = "RGD Data (ns)";

            for (int i = 0; i < 5; i++)
            {

                Columns[i] = new TableColumn();
                // Column numbers are 1-based, so index 0 becomes Column 1.
                Columns[i].Column = i + 1;
                Columns[i].Values = new double[items.Length];

                switch (i)
                {
                    case 0:
                        {
                            for (int j = 0; j < items.Length; j++)
                            {
                                Columns[i].Values[j] = Converter.WavelengthConverterDouble(items[j].Wavelength, 2);
                            }

                            break;
                        }

                    case 1:
                        for (int j = 0; j < items.Length; j++)
                        {
                            Columns[i].Values[j] = Converter.DispersionConverterDouble(items[j].Dispersion.Value);
                        }

                        break;

                    case 2:
                        for (int j = 0; j < items.Length; j++)
                        {
                            double output;
                            // Unlike column 1, this value also depends on the fiber length,
                            // matching the per-km unit in its header.
                            Converter.CoefficientConverterDouble(items[j].Dispersion.Value, (double)data.FiberLength.Value, out output);
                            Columns[i].Values[j] = output;
                        }

                        break;

                    case 3:
                        for (int j = 0; j < items.Length; j++)
                        {
                            double value = Converter.FitConverterDouble(items[j].FittedRelativeGroupDelay.Value, 3);
                            Columns[i].Values[j] = value;
                        }

                        break;

                    case 4:
                        for (int j = 0; j < items.Length; j++)
                        {
                            double doubleValue = Converter.ExtractDouble(items[j].Snr);
                            // The rebalanced delay is rounded to two decimals here rather than in
                            // the converter.
                            Columns[i].Values[j] = Math.Round(doubleValue, 2);
                        }

                        break;

                    // Unreachable, since the loop index only runs from 0 to 4.
                    default:
                        break;
                }
            }

        }

    }


    [Serializable]
    [DataContract(Name = "Table Column")]
    public class TableColumn
    {        

        [DataMember]
        public int Column { get; set; }
        [DataMember]
        public double[] Values { get; set; }

        /// <summary>
        /// Values stays null until a caller assigns it.
        /// </summary>
        public TableColumn()
        {           
        }
    }
}
