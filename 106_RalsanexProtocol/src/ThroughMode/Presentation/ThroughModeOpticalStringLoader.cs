using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    /// <summary>
    /// Concrete <see cref="IStringLoader"/> implementation for the Through Mode w/ Optics page
    /// </summary>
    public class ThroughModeOpticalStringLoader : StringLoader, IThroughModeOpticalStringLoader
    {
        /// <summary>
        /// Constructs a <see cref="ThroughModeOpticalStringLoader"/>.
        /// </summary>
        public ThroughModeOpticalStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        /// <summary>
        /// Gets the result power level string.
        /// </summary>
        /// <value>The result power level.</value>
        public string PowerLevel
        {
            // Comes from the shared design language table, while Frequency and LOS come from the
            // optical table.
            get { return GetString(LanguageDesign.ID, @"Design.Statistics.PowerLevel"); }
        }

        /// <summary>
        /// Gets the result Frequency string.
        /// </summary>
        /// <value>The result Frequency</value>
        public string Frequency
        {
            // Uses the text of the receive frequency alarm, so the frequency value and its alarm
            // share one label.
            get { return GetString(LanguageOptical.ID, @"Optical.Alarms.OptConnAlarmTypeRxFrequency"); }
        }

        /// <summary>
        /// Gets the result LOS string.
        /// </summary>
        /// <value>The result LOS.</value>
        public string LOS
        {
            get { return GetString(LanguageOptical.ID, @"Optical.Alarms.OptConnAlarmTypeRxLos"); }
        }
    }
}
