using System;

namespace Ralsanex.Protocol.Electrical.Instrument
{
    /// <summary>
    /// Object Id
    /// </summary>
    public class MemberIdsElectrical
    {
        #region Electrical
        /// <summary>
        /// "ErrorBpv"
        /// </summary>
        public const string ErrorBpv = "ErrorBpv";

        /// <summary>
        /// "ErrorCv"
        /// </summary>
        public const string ErrorCv = "ErrorCv";

        /// <summary>
        /// "ErrorExz"
        /// </summary>
        public const string ErrorExz = "ErrorExz";

        /// <summary>
        /// "CrossoverStatus"
        /// </summary>
        public const string CrossoverStatus = "CrossoverStatus";

        /// <summary>
        /// "Amplitude"
        /// </summary>
        public const string Amplitude = "Amplitude";

        /// <summary>
        /// "LiveAmplitude"
        /// </summary>
        public const string LiveAmplitude = "LiveAmplitude";

        /// <summary>
        /// Crossover mode id
        /// </summary>
        public const string CrossoverMode = "CrossoverMode";

        /// <summary>
        /// Detected line coding id
        /// </summary>
        public const string DetectedLineCoding = "DetectedLineCoding";

        /// <summary>
        /// Cabling mode id
        /// </summary>
        public const string CablingMode = "CablingMode";
        #endregion
    }
}
