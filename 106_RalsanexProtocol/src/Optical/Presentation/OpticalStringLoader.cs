using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Optical.Presentation
{
    /// <summary>
    /// Loads the strings for the Optical page
    /// </summary>
    public class OpticalStringLoader : StringLoader, IOpticalStringLoader
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public OpticalStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        #endregion Constructor

        #region IOpticalStringLoader Members

        /// <summary>
        /// Returns the value for Laser.
        /// </summary>
        public string Laser
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Laser"); }
        }
        
        /// <summary>
        /// Returns the value for LOS.
        /// </summary>
        public string LOS
        {
            get { return GetString(LanguageOptical.ID, "Optical.Alarms.OptConnAlarmTypeRxLos"); }
        }
        
        /// <summary>
        /// Returns the value for Frequency.
        /// </summary>
        public string Frequency
        {
            get { return GetString(LanguageOptical.ID, "Optical.Alarms.OptConnAlarmTypeRxFrequency"); }
        }
        
        /// <summary>
        /// Returns the value for FrequencyMbps.
        /// </summary>
        public string FrequencyMbps
        {
            // Builds on the Frequency label, e.g. "<Frequency> (<Mbps>)", so translating Frequency
            // also changes this label.
            get { return string.Format("{0} ({1})", Frequency, GetString(LanguageDesign.ID, "Design.Unit.Mbps")); }
        }

        /// <summary>
        /// Returns the value for Alarms.
        /// </summary>
        public string Alarms
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Alarms"); }
        }

        /// <summary>
        /// Returns the value for Seconds.
        /// </summary>
        public string Seconds
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Seconds"); }
        }

        /// <summary>
        /// Returns the value for Power Level.
        /// </summary>
        public string PowerLevel
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.PowerLevel"); }
        }

        /// <summary>
        /// Returns the value for Power Level in decible-milliwatts.
        /// </summary>
        public string dBm
        {
            get { return GetString(LanguageDesign.ID, "Design.Unit.dBm"); }
        }
        #endregion IOpticalStringLoader Members
    }
}
