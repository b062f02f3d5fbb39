using System.Collections.Generic;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// opm hashing
    /// </summary>
    /// <seealso cref="System.Collections.Generic.IEqualityComparer&lt;Ralsanex.FastReporter.PPMPlug350.OpmHashKey&gt;" />
    internal class OpmHashing : IEqualityComparer<OpmHashKey>
    {
        #region Implementation of IEqualityComparer<in OpmHashKey>

        /// <summary>
        /// Keys are equal when file name and wavelength both match; this comparer takes no account
        /// of null keys.
        /// </summary>
        public bool Equals(OpmHashKey x, OpmHashKey y)
        {
            if (x.FileName == y.FileName && x.WaveLength == y.WaveLength)
                return true;

            return false;
        }

        public int GetHashCode(OpmHashKey obj)
        {
            // Throws on a null file name; summing hashes means swapped values can collide, which
            // only costs speed.
            return obj.FileName.GetHashCode() + obj.WaveLength.GetHashCode();
        }

        #endregion
    }

    /// <summary>
    /// opm hash key
    /// </summary>
    internal class OpmHashKey
    {
        /// <summary>
        /// Read-only after construction, so a key's hash cannot change while it is stored in a
        /// dictionary.
        /// </summary>
        public double WaveLength
        {
            get;
        }

        public string FileName
        {
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpmHashKey"/> class.
        /// </summary>
        /// <param name="waveLength">Length of the wave.</param>
        /// <param name="fileName">Name of the file name.</param>
        public OpmHashKey(double waveLength, string fileName)
        {
            this.WaveLength = waveLength;
            this.FileName = fileName;
        }
    }

    /// <summary>
    /// ppm hashing
    /// </summary>
    /// <seealso cref="System.Collections.Generic.IEqualityComparer&lt;Ralsanex.FastReporter.PPMPlug350.PpmHashKey&gt;" />
    internal class PpmHashing : IEqualityComparer<PpmHashKey>
    {
        #region Implementation of IEqualityComparer<in PPMHashKey> 

        public bool Equals(PpmHashKey x, PpmHashKey y)
        {
            // Wavelength is compared as an exact double, so values that differ only by rounding
            // form separate groups.
            if (x.MeasurementId == y.MeasurementId && x.WaveLength == y.WaveLength)
                return true;

            return false;
        }

        public int GetHashCode(PpmHashKey obj)
        {
            // MeasurementId's hash is the id itself, added to the wavelength's hash.
            return obj.MeasurementId.GetHashCode() + obj.WaveLength.GetHashCode();
        }

        #endregion
    }

    /// <summary>
    /// ppm hash key
    /// </summary>
    internal class PpmHashKey
    {
        public double WaveLength
        {
            get;
        }

        public int MeasurementId
        {
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PpmHashKey"/> class.
        /// </summary>
        /// <param name="waveLength">Length of the wave.</param>
        /// <param name="measurementId">The measurement identifier.</param>
        public PpmHashKey(double waveLength, int measurementId)
        {
            this.WaveLength = waveLength;
            this.MeasurementId = measurementId;
        }
    }


}
