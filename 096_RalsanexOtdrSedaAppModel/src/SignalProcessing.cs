/*
 * Builds the relative group delay table shown for a single-ended CD measurement, either the
 * measured points or points resampled onto a regular grid. For the grid modes it runs a CD
 * analysis on a clone of the measurement and generates grid wavelengths between the analysis range
 * bounds. It then fills each point's dispersion and fitted relative group delay from the analysis
 * at those wavelengths.
 */
using System;
using Ralsanex.Otdr.CD;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.SignalProcessing;
using static Ralsanex.Otdr.Seda.AppModel.Setup;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public static class SignalProcessing
    {
        /// <summary>
        /// Any display value not listed falls through to the measured data.
        /// </summary>
        public static RgdDataCollection GetRgdDatas(SingleEndedCD measure, SetupApplication.DispalyCd cDDisplayWavelength)
        {
            switch (cDDisplayWavelength)
            {
                case SetupApplication.DispalyCd.MeasuredWavelength:
                    return measure.RgdDatas;
                case SetupApplication.DispalyCd.ITU_50:
                case SetupApplication.DispalyCd.ITU_100:
                case SetupApplication.DispalyCd.ITU_200:
                    return GetRgdDatasByItu(measure, measure.AnalysisRangeFirstWavelength, measure.AnalysisRangeLastWavelength, cDDisplayWavelength);
                case SetupApplication.DispalyCd.Each_nm:
                    return GetRgdDatasByNm(measure, measure.AnalysisRangeFirstWavelength, measure.AnalysisRangeLastWavelength, cDDisplayWavelength);
            }
            return measure.RgdDatas;
        }

        private static RgdDataCollection GetRgdDatasByItu(SingleEndedCD measure, double firstWavelength, double secondWavelength, SetupApplication.DispalyCd cDDisplayWavelength)
        {
            RgdDataCollection rgdDatas = new RgdDataCollection();
            CDAnalysis cdAnalysis = new CDAnalysis();
            // The analysis runs on measure.Clone() rather than on the caller's measure.
            cdAnalysis.SingleEndedCDData = (SingleEndedCD)measure.Clone();
            cdAnalysis.DoChromaticDispersionAnalysis();
            // Both bounds are converted with Convert.ToUnit into the Unit.Wave domain, where the
            // ITU steps below are added evenly.
            double first = Convert.ToUnit(firstWavelength, Unit.None, Ralsanex.Kernos.Unit.Wave);
            double second = Convert.ToUnit(secondWavelength, Unit.None, Ralsanex.Kernos.Unit.Wave);
            long ituCommun = 0;
            if (cDDisplayWavelength == SetupApplication.DispalyCd.ITU_50)
            {
                ituCommun = 50000000000;
            }
            else if (cDDisplayWavelength == SetupApplication.DispalyCd.ITU_100)
            {
                ituCommun = 100000000000;
            }
            else if (cDDisplayWavelength == SetupApplication.DispalyCd.ITU_200)
            {
                ituCommun = 200000000000;
            }
            // Conversion can reverse the order of the bounds, so they are swapped when needed to
            // keep first <= second for the loop below.
            if (first>=second)
            {
                if(first>second)
                {
                    second = Convert.ToUnit(firstWavelength, Unit.None, Ralsanex.Kernos.Unit.Wave);
                    first = Convert.ToUnit(secondWavelength, Unit.None, Ralsanex.Kernos.Unit.Wave);  
                }
            }
            // Truncating the quotient snaps the start to the grid point at or below first; e.g.
            // first = 191.23E12 with a step of 100E9 gives 1912 * 100E9 = 191.2E12, which the loop
            // skips, so 191.3E12 is the first point added.
            long modulo = (long)(first / ituCommun);
            modulo = modulo*ituCommun;
            if(cDDisplayWavelength == SetupApplication.DispalyCd.ITU_200)
            {
               // For ITU_200 the grid is shifted by half a step, so its points sit at odd
               // multiples of 100E9 instead of multiples of 200E9.
               modulo = modulo-(ituCommun/2);         
            }
            while (modulo <= second)
            {
                if (modulo >= first)
                {
                    RgdData data = new RgdData();
                    data.Wavelength = Convert.ToUnit((double)modulo, Unit.Wave, Unit.None);
                    rgdDatas.Add(data);
                }
                modulo = modulo+ituCommun;
            }
            // Points were added in rising Unit.Wave order; reading them back to front reverses the
            // order of the wavelength list passed to the analysis.
            double[] waveLength = new double[rgdDatas.Count];
            for (int i = 0; i < waveLength.Length; i++)
            {
                waveLength[i] = rgdDatas[waveLength.Length-i-1].Wavelength;
            }
            double[] cd = cdAnalysis.ComputeChromaticDispersion(waveLength);
            double[] rgd = cdAnalysis.ComputeRelativeGroupDelay(waveLength);

            // Each entry is relabelled with the wavelength at the same index of the reversed list,
            // so the stored wavelength, dispersion and delay of each entry refer to the same
            // point; an empty grid gives an empty collection.
            for (int i = 0; i < cd.Length; i++)
            {
                rgdDatas[i].Dispersion.Value = cd[i];
                rgdDatas[i].FittedRelativeGroupDelay.Value = rgd[i];
                rgdDatas[i].Wavelength = waveLength[i];
            }
            return rgdDatas;
        }

        public static RgdDataCollection GetRgdDatasByNm(SingleEndedCD measure, double firstWavelength, double secondWavelength, SetupApplication.DispalyCd cDDisplayWavelength)
        {
            RgdDataCollection rgdDatas = new RgdDataCollection();
            CDAnalysis cdAnalysis = new CDAnalysis();
            cdAnalysis.SingleEndedCDData = (SingleEndedCD)measure.Clone();
            cdAnalysis.DoChromaticDispersionAnalysis();
            // This variant stays in meters and steps by whole nanometers.
            double nanometer = 1E-9;
            // Truncation snaps to the whole nanometer at or below the first bound, e.g. 1530.4E-9
            // gives 1530E-9, which is skipped, so points run 1531E-9, 1532E-9 and so on.
            double modulo = (long)(firstWavelength / nanometer);
            modulo = modulo*nanometer;
            // The extra 0.2E-9 absorbs the rounding error built up by repeated += 1E-9, so a bound
            // that is itself a whole nanometer still gets its point; first 1530.4E-9 and second
            // 1565E-9 give 35 points.
            while (modulo <= secondWavelength + 0.2E-9)
            {
                if (modulo >= firstWavelength)
                {
                    RgdData data = new RgdData();
                    data.Wavelength = modulo;
                    rgdDatas.Add(data);
                }
                modulo += nanometer;
            }
            // The order is kept as generated, unlike the ITU path.
            double[] waveLength = new double[rgdDatas.Count];
            for (int i = 0; i < waveLength.Length; i++)
            {
                waveLength[i] = rgdDatas[i].Wavelength;
            }
            double[] cd = cdAnalysis.ComputeChromaticDispersion(waveLength);
            double[] rgd = cdAnalysis.ComputeRelativeGroupDelay(waveLength);

            for (int i = 0; i < cd.Length; i++)
            {
                rgdDatas[i].Dispersion.Value = cd[i];
                rgdDatas[i].FittedRelativeGroupDelay.Value = rgd[i];
                rgdDatas[i].Wavelength = waveLength[i];
            }
            return rgdDatas;
        }
    }
}
