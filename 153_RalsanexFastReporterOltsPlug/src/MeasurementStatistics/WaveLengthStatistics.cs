using Ralsanex.Kernos.DynamicFormatting;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;
using Ralsanex.Umm.Asms;
using Ralsanex.Umm.Asms.Otdr;
using Ralsanex.Umm.Olts.Duplex;
using Ralsanex.Umm.Orl;
using Ralsanex.Umm.PM;
using Ralsanex.Umm.PM.Duplex;

namespace Ralsanex.FastReporter.OltsPlug.MeasurementStatistics
{
    /// <summary>
    /// WaveLengthStatistics class holds the statistics of one wavelength.
    /// Statistics for a single measurement type is measured value(s) and its status.
    /// Measurement values are: see below
    /// Infinity is used to represet a null (IL and Orl).
    /// See also: <see cref="LossBA"/>
    ///           <see cref="LossAB"/>
    ///           <see cref="LossMeasurementWindowAverage"/>
    ///           <see cref="OrlB"/>
    ///           <see cref="OrlA"/>
    ///           <see cref="RefAB"/>
    ///           <see cref="RefBA"/>
    /// </summary>
    public class WaveLengthStatistics
    {
        /// <summary>
        /// NegativeInfinity marks every value that has not been set yet. The summaries say
        /// Infinity, but the fields start at NegativeInfinity.
        /// </summary>
        private double waveLength = double.NegativeInfinity;

        private double lossAB = double.NegativeInfinity;
        private string lossABDisplayValue = string.Empty;
        private string refABDisplayValue = string.Empty;
        private double lossBA = double.NegativeInfinity;
        private double lossMeasurementWindowAverage = double.NegativeInfinity;
        private double refAB = double.NegativeInfinity;
        private double refBA = double.NegativeInfinity;
        private double orlA = double.NegativeInfinity;
        private double orlB = double.NegativeInfinity;
        private string orlAPrefix = string.Empty;
        private string orlBPrefix = string.Empty;

        /// <summary>
        /// 3 is the starting status. The PM statistics set the A-B loss status to 0 or 1.
        /// </summary>
        private ushort lossABStatus = 3;
        private ushort lossBAStatus = 3;
        private ushort lossAverageStatus = 3;
        private ushort orlAStatus = 3;
        private ushort orlBStatus = 3;

        /// <summary>
        /// IL A-B Status.
        /// </summary>
        public ushort LossABStatus
        {
            get { return lossABStatus; }
            set { lossABStatus = value; }
        }
        /// <summary>
        /// IL B-A Status.
        /// </summary>
        public ushort LossBAStatus
        {
            get { return lossBAStatus; }
            set { lossBAStatus = value; }
        }
        public ushort LossAverageStatus
        {
            get { return lossAverageStatus; }
            set { lossAverageStatus = value; }
        }
        public ushort OrlAStatus
        {
            get { return orlAStatus; }
            set { orlAStatus = value; }
        }
        public ushort OrlBStatus
        {
            get { return orlBStatus; }
            set { orlBStatus = value; }
        }

        /// <summary>
        /// Counts the LossAB and LossBA assignments. It wraps past ushort.MaxValue.
        /// </summary>
        private ushort count;

        /// <summary>
        /// Goes true on any ORL or loss assignment, even a NaN one. Reference and average
        /// assignments do not change it.
        /// </summary>
        private bool waveLengthHasStatistics = false;
        private bool isLossAB = false;
        private bool isLossBA = false;
        private bool isOrla = false;
        private bool isOrlb = false;
        private bool isRefAB = false;
        private bool isRefBA = false;

        /// <summary>
        /// Statistics are available.
        /// </summary>
        public bool WaveLengthHasStatistics
        {
            get { return waveLengthHasStatistics; }
        }
        /// <summary>
        /// Value IL A-B is available.
        /// </summary>
        public bool IsLossAB
        {
            get { return isLossAB; }
        }
        /// <summary>
        /// Value IL B-A is available.
        /// </summary>
        public bool IsLossBA
        {
            get { return isLossBA; }
        }
        /// <summary>
        /// Value Orl A is available.
        /// </summary>
        public bool IsOrla
        {
            get { return isOrla; }
        }
        /// <summary>
        /// Value Orl B is available.
        /// </summary>
        public bool IsOrlb
        {
            get { return isOrlb; }
        }
        /// <summary>
        /// Value Reference A-B is available.
        /// </summary>
        public bool IsRefAB
        {
            get { return isRefAB; }
        }
        /// <summary>
        /// Value Reference B-A is available.
        /// </summary>
        public bool IsRefBA
        {
            get { return isRefBA; }
        }

        /// <summary>
        /// Orl B prefix ">".
        /// </summary>
        public string OrlBPrefix
        {
            get { return orlBPrefix; }
            set { orlBPrefix = value; }
        }
        /// <summary>
        /// Orl A prefix ">".
        /// </summary>
        public string OrlAPrefix
        {
            get { return orlAPrefix; }
            set { orlAPrefix = value; }
        }

        /// <summary>
        /// Orl value B.
        /// Infinity is set when value is not available.
        /// </summary>
        public double OrlB
        {
            get { return orlB; }
            set 
            { 
                // The value is stored as given; NaN or an infinity still marks it as present.
                orlB = value;
                isOrlb = true;
                waveLengthHasStatistics = true;
            }
        }
        /// <summary>
        /// Orl value A.
        /// Infinity is set when value is not available.
        /// </summary>
        public double OrlA
        {
            get { return orlA; }
            set 
            { 
                orlA = value;
                isOrla = true;
                waveLengthHasStatistics = true;
            }
        }

        /// <summary>
        /// WaveLength unit nm.
        /// </summary>
        public double WaveLength
        {
            get { return waveLength; }
        }

        /// <summary>
        /// IL A-B value.
        /// Infinity is set when value is not available.
        /// </summary>
        public double LossAB
        {
            get { return lossAB; }
            set
            {
                lossAB = value;
                isLossAB = true;
                waveLengthHasStatistics = true;
                // Counted on every assignment, so setting LossAB twice makes the count 2 for one
                // value.
                count++;
            }
        }
        /// <summary>
        /// IL A-B display value.
        /// The formatted IL A-B value is returned when no display value is set.
        /// </summary>
        public string LossABDisplayValue
        {
            get 
            {
                // An empty display text falls back to formatting the numeric value, which may
                // still be NegativeInfinity.
                if (string.IsNullOrEmpty(lossABDisplayValue))
                {
                    return PMFormatter.CurrentFormatter.FormatThresholdLoss(lossAB);
                }
                return lossABDisplayValue;
            }
            set { lossABDisplayValue = value; }
        }
        /// <summary>
        /// IL B-A value.
        /// Infinity is set when value is not available.
        /// </summary>
        public double LossBA
        {
            get { return lossBA; }
            set
            {
                lossBA = value;
                isLossBA = true;
                waveLengthHasStatistics = true;
                count++;
            }
        }
        /// <summary>
        /// IL average value.
        /// Infinity is set when value is not available.
        /// </summary>
        public double LossMeasurementWindowAverage
        {
            get { return lossMeasurementWindowAverage; }
            set 
            { lossMeasurementWindowAverage = value; }
        }

        /// <summary>
        /// REF A-B value.
        /// Infinity is set when value is not available.
        /// </summary>
        public double RefAB
        {
            get { return refAB; }
            set
            {
                // Setting NaN also marks the reference as present; check the value itself, not
                // just IsRefAB.
                refAB = value;
                isRefAB = true;
            }
        }
        /// <summary>
        /// REF A-B display value.
        /// The formatted REF A-B value is returned when no display value is set.
        /// </summary>
        public string RefABDisplayValue
        {
            get
            {
                // The REF value is shown through the same formatter as a loss.
                if(string.IsNullOrEmpty(refABDisplayValue))
                {
                    return PMFormatter.CurrentFormatter.FormatThresholdLoss(refAB);
                }
                return refABDisplayValue;
            }
            set { refABDisplayValue = value; }
        }
        /// <summary>
        /// REF B-A value.
        /// Infinity is set when value is not available.
        /// </summary>
        public double RefBA
        {
            get { return refBA; }
            set 
            { 
                refBA = value;
                isRefBA = true;
            }
        }

        /// <summary>
        ///WaveLengthStatistics ctor creates the instance with a wavelength unit nm.
        /// </summary>
        /// <param name="waveLength">Wavelength unit nm.</param>
        public WaveLengthStatistics(double waveLength)
        {
            this.waveLength = waveLength;
        }

        /// <summary>
        /// Private and not called from within this class.
        /// </summary>
        private void CalculateLossWAverage()
        {
            if(count > 0)
            {
                if(!double.IsNaN(lossAB) && !double.IsNaN(lossBA) && !double.IsInfinity(lossAB) && !double.IsInfinity(lossBA))
                {
                    // Dividing by count is the mean only when count is 2. For example, 0.4 and 0.6
                    // with count 2 give 0.5, but with count 3 they give 0.333.
                    lossMeasurementWindowAverage = (lossAB + lossBA) / count;
                }
                else if (!double.IsNaN(lossAB) && !double.IsInfinity(lossAB))
                {
                    lossMeasurementWindowAverage = lossAB;
                }
                else if (!double.IsNaN(lossBA) && !double.IsInfinity(lossBA))
                {
                    lossMeasurementWindowAverage = lossBA;
                }
            }
        }
    }
}
