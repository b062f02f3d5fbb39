/*
 * Doubles the frequency sampling of each SOP's acquisition list. Each original point is kept at
 * even index 2i, and a point at the frequency midpoint is inserted at odd index 2i+1, so N points
 * become 2N−1. All the work runs in the constructor: ResamplePxPyData first fills five parallel
 * arrays, then GenerateResampledSopAcquisitions wraps them into new acquisition objects.
 * PopulateResampledSopDatas creates a fresh resampler for every SOP and collects the results.
 */
namespace Ralsanex.Seda.SignalProcessing
{
    internal class PmdSopResampler
    {
        private double[] ResampledFrequency { get; set; }
        private double[] ResampledPx1Data { get; set; }
        private double[] ResampledPy1Data { get; set; }
        private double[] ResampledPx2Data { get; set; }
        private double[] ResampledPy2Data { get; set; }
        private PmdAcquisitionDataCollection ResampledPmdAcquisitions { get; set; }

        private PmdSopResampler(PmdAcquisitionDataCollection sopAcquisitions)
        {
            this.ResampledPmdAcquisitions = new PmdAcquisitionDataCollection();
            // All five arrays have length 2N−1. With an empty acquisition list the length is −1,
            // and the allocation throws.
            this.ResampledFrequency = new double[2 * sopAcquisitions.Count - 1];

            this.ResampledPx1Data = new double[2 * sopAcquisitions.Count - 1];
            this.ResampledPx2Data = new double[2 * sopAcquisitions.Count - 1];

            this.ResampledPy1Data = new double[2 * sopAcquisitions.Count - 1];
            this.ResampledPy2Data = new double[2 * sopAcquisitions.Count - 1];

            ResamplePxPyData(sopAcquisitions);
            GenerateResampledSopAcquisitions();
        }

        private void ResamplePxPyData(PmdAcquisitionDataCollection sopAcquisitions)
        {
            // The loop stops one short of Count because each step needs the right-hand neighbour
            // j. For example, frequencies 100, 110 and 130 fill indices 0 to 4 with 100, 105, 110,
            // 120 and 130.
            for (int i = 0; i < sopAcquisitions.Count - 1; i++)
            {
                int j = i + 1;
                int ii = 2 * i;
                int ip = 2 * i + 1;
                PmdAcquisitionData a = sopAcquisitions[i];
                PmdAcquisitionData b = sopAcquisitions[j];

                this.ResampledFrequency[ii] = sopAcquisitions[i].Frequency;
                this.ResampledFrequency[ip] = 0.5 * (sopAcquisitions[i].Frequency + sopAcquisitions[j].Frequency);

                this.ResampledPx1Data[ii] = sopAcquisitions[i].Px1.PeakPower;
                // The odd slot's power comes from DspTools.InterpolationLineaire. It is given both
                // neighbours' frequency and power and the midpoint frequency just stored at ip.
                // The same pattern repeats for each of the four power channels.
                this.ResampledPx1Data[ip] = DspTools.InterpolationLineaire(a.Frequency, a.Px1.PeakPower, b.Frequency, b.Px1.PeakPower, this.ResampledFrequency[ip]);

                this.ResampledPx2Data[ii] = sopAcquisitions[i].Px2.PeakPower;
                this.ResampledPx2Data[ip] = DspTools.InterpolationLineaire(a.Frequency, a.Px2.PeakPower, b.Frequency, b.Px2.PeakPower, this.ResampledFrequency[ip]);

                this.ResampledPy1Data[ii] = sopAcquisitions[i].Py1.PeakPower;
                this.ResampledPy1Data[ip] = DspTools.InterpolationLineaire(a.Frequency, a.Py1.PeakPower, b.Frequency, b.Py1.PeakPower, this.ResampledFrequency[ip]);

                this.ResampledPy2Data[ii] = sopAcquisitions[i].Py2.PeakPower;
                this.ResampledPy2Data[ip] = DspTools.InterpolationLineaire(a.Frequency, a.Py2.PeakPower, b.Frequency, b.Py2.PeakPower, this.ResampledFrequency[ip]);
            }

            // The last original point has no right neighbour, so the loop never writes it. It is
            // copied here to index 2N−2. When N is 1 the loop does not run, and this single point
            // is the whole output.
            int iLast = 2 * sopAcquisitions.Count - 2;
            this.ResampledFrequency[iLast] = sopAcquisitions[sopAcquisitions.Count - 1].Frequency;

            this.ResampledPx1Data[iLast] = sopAcquisitions[sopAcquisitions.Count - 1].Px1.PeakPower;
            this.ResampledPx2Data[iLast] = sopAcquisitions[sopAcquisitions.Count - 1].Px2.PeakPower;
            this.ResampledPy1Data[iLast] = sopAcquisitions[sopAcquisitions.Count - 1].Py1.PeakPower;
            this.ResampledPy2Data[iLast] = sopAcquisitions[sopAcquisitions.Count - 1].Py2.PeakPower;
        }

        private void GenerateResampledSopAcquisitions()
        {
            // The Px1 array's length stands in for all five, which the constructor allocates with
            // the same size.
            for (int i = 0; i < this.ResampledPx1Data.Length; i++)
            {
                PmdAcquisitionData pmdAcquisitionData = new PmdAcquisitionData();
                pmdAcquisitionData.Frequency = this.ResampledFrequency[i];
                pmdAcquisitionData.Px1 = new PolarizationData();
                pmdAcquisitionData.Px2 = new PolarizationData();
                pmdAcquisitionData.Py1 = new PolarizationData();
                pmdAcquisitionData.Py2 = new PolarizationData();

                pmdAcquisitionData.Px1.PeakPower = this.ResampledPx1Data[i];
                pmdAcquisitionData.Px2.PeakPower = this.ResampledPx2Data[i];
                pmdAcquisitionData.Py1.PeakPower = this.ResampledPy1Data[i];
                pmdAcquisitionData.Py2.PeakPower = this.ResampledPy2Data[i];

                // Only frequency and peak powers are carried over. The transmittance fields are
                // zeroed, to be computed later from the resampled powers.
                pmdAcquisitionData.Transmittance1 = 0.0;
                pmdAcquisitionData.Transmittance2 = 0.0;
                pmdAcquisitionData.CorrectedTransmittance1 = 0.0;
                pmdAcquisitionData.CorrectedTransmittance2 = 0.0;

                ResampledPmdAcquisitions.Add(pmdAcquisitionData);
            }
        }

        /// <summary>
        /// Produces one output SOP per input, in the same order. Rejected SOPs are still resampled,
        /// and their IsRejected flag is copied across.
        /// </summary>
        internal static SopAcquisitionCollection PopulateResampledSopDatas(SopAcquisitionCollection acquisitions)
        {
            SopAcquisitionCollection resampledScanAcquisitions = new SopAcquisitionCollection();

            for (int i = 0; i < acquisitions.Count; i++)
            {
                PmdSopResampler pmdSopResampler = new PmdSopResampler(acquisitions[i].PmdAcquisitionDatas);
                SopAcquisition sopAcquisition = new SopAcquisition();
                sopAcquisition.IsRejected = acquisitions[i].IsRejected;
                sopAcquisition.PmdAcquisitionDatas = pmdSopResampler.ResampledPmdAcquisitions;
                resampledScanAcquisitions.Add(sopAcquisition);
            }

            return resampledScanAcquisitions;
        }
    }
}
