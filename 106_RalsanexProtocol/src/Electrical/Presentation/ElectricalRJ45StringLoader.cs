using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Electrical.Presentation
{
    /// <summary>
    /// ElectricalRJ45 string loader.
    /// </summary>
    public class ElectricalRJ45StringLoader : StringLoader, IElectricalRJ45StringLoader
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElectricalRJ45StringLoader"/> class.
        /// </summary>
        /// <param name="globalizationServices">GlobalizationServices</param>
        public ElectricalRJ45StringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        /// <summary>
        /// Gets the CableMode LabelValue.
        /// </summary>
        public string CableMode
        {
            get
            {
                // The cable mode label comes from the Ethernet electrical language set, while the
                // frequency label below comes from the general electrical set.
                return GetString(
                    LanguageElectrical_Ethernet.ID,
                    "Electrical.CableMode");
            }
        }

        /// <summary>
        /// Gets the Frequency LabelValue.
        /// </summary>
        public string Frequency
        {
            get
            {
                return GetString(
                    LanguageElectrical.ID,
                    "Electrical.Alarms.ElectConnAlarmTypeRxFrequency");
            }
        }

        /// <summary>
        /// Gets the Frequency LabelValue (in MHz).
        /// </summary>
        public string FrequencyMHz
        {
            get
            {
                // Combines the frequency label with the MHz unit, e.g. "Frequency" and "MHz" give
                // "Frequency (MHz)".
                return string.Format(
                    "{0} ({1})",
                    Frequency,
                    GetString(
                        LanguageDesign.ID,
                        "Design.Unit.MHz"));
            }
        }

        /// <summary>
        /// Gets the <see cref="IElectricalRJ45StringLoader.Alarms"/> LabelValue.
        /// </summary>
        public string Alarms
        {
            get
            {
                return GetString(
                    LanguageDesign.ID,
                    "Design.Common.Alarms");
            }
        }

        /// <summary>
        /// Gets the <see cref="IElectricalRJ45StringLoader.Seconds"/> LabelValue.
        /// </summary>
        public string Seconds
        {
            get
            {
                return GetString(
                    LanguageDesign.ID,
                    "Design.Statistics.Seconds");
            }
        }

        /// <summary>
        /// Gets the localized cable mode detection type.
        /// </summary>
        /// <param name="isAutoDectectionEnabled">True if auto detection is enabled</param>
        /// <returns>Localized cable mode detection type</returns>
        public string GetAutoDetectionCableModeItem(bool isAutoDectectionEnabled)
        {
            // The key is built as "Electrical.CableModeDetection.AutoDetection" or
            // "Electrical.CableModeDetection.Manual", so both keys must exist in the language set.
            return GetString(LanguageElectrical_Ethernet.ID, string.Format("Electrical.CableModeDetection.{0}", isAutoDectectionEnabled ? "AutoDetection" : "Manual"));
        }

        /// <summary>
        /// Gets the localized cable mode type.
        /// </summary>
        /// <param name="isCrossoverMode">True if is crossover mode</param>
        /// <returns>localized cable mode type</returns>
        public string GetCableModeTypeItem(bool isCrossoverMode)
        {
            // true maps to "Electrical.CableMode.Mdix" and false to "Electrical.CableMode.Mdi".
            return GetString(LanguageElectrical_Ethernet.ID, string.Format("Electrical.CableMode.{0}", isCrossoverMode ? "Mdix" : "Mdi"));
        }

        /// <summary>
        /// Gets the localized cable mode type.
        /// </summary>
        /// <param name="cablingMode">the cable mode type</param>
        /// <returns>localized cable mode type</returns>
        public string GetCableModeTypeItem(EElectricalRj45CablingMode cablingMode)
        {
            // Only the Mdix value maps to the Mdix key; every other cabling mode value is shown as
            // Mdi.
            return GetString(LanguageElectrical_Ethernet.ID, string.Format("Electrical.CableMode.{0}", cablingMode  == EElectricalRj45CablingMode.ElectricalRj45CablingModeMdix ? "Mdix" : "Mdi"));
        }
    }
}
