/*
 * Gives typed access to localized WIS display strings: each property or method hands a fixed or
 * composed key to the base StringLoader's GetString, along with a language ID. Most keys are
 * looked up under LanguageWis.ID, while shared words such as seconds, count, alarms, errors and
 * the WIS result heading use LanguageDesign.ID. Each property access performs a fresh GetString
 * call rather than reading a stored field.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Wis.Presentation
{
    public class WisStringLoader : StringLoader, IWisStringLoader
    {
        /// <summary>
        /// Holds no state of its own; the globalization services are passed straight to
        /// StringLoader, which does every lookup.
        /// </summary>
        public WisStringLoader(IGlobalizationServices globalizationServices) : base(globalizationServices)
        {
            
        }

        public string Sef
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmTypeSef"); }
        }

        public string Lof
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmTypeLof"); }
        }

        public string AisL
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmTypeAisL"); }
        }

        public string RdiL
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmTypeRdiL"); }
        }

        public string AisP
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmTypeAisP"); }
        }
        /// <summary>
        /// Seconds and Alarms, like Errors and Count below, read design-wide keys under
        /// LanguageDesign.ID instead of the WIS language ID.
        /// </summary>
        public string Seconds
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Seconds"); }
        }
        public string Alarms
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Alarms"); }
        }

        public string RdiP
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmTypeRdiP"); }
        }
        public string LcdP
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmTypeLcdP"); }
        }
        public string LopP
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmTypeLopP"); }
        }
        public string PlmP
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmTypePlmP"); }
        }
        public string UneqP
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmTypeUneqP"); }
        }
        public string ErdiP
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmTypeErdiP"); }
        }
        /// <summary>
        /// Although the property is named Wis, it reads the link-down alarm key.
        /// </summary>
        public string Wis
        {
            get { return GetString(LanguageWis.ID, "Wis.Alarms.WisAlarmLinkDown");}
        }
        public string Errors
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Errors"); }
        }
        public string Count
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Count"); }
        }
        public string B1
        {
            get { return GetString(LanguageWis.ID, "Wis.Errors.WisErrorTypeB1"); }
        }
        public string B2
        {
            get { return GetString(LanguageWis.ID, "Wis.Errors.WisErrorTypeB2"); }
        }
        public string B3
        {
            get { return GetString(LanguageWis.ID, "Wis.Errors.WisErrorTypeB3"); }
        }
        public string ReiL
        {
            get { return GetString(LanguageWis.ID, "Wis.Errors.WisErrorTypeReiL"); }
        }
        public string ReiP
        {
            get { return GetString(LanguageWis.ID, "Wis.Errors.WisErrorTypeReiP"); }
        }


        /// <summary>
        /// Returns the label text for the PLM-P/UNEQ-P monitoring setting; the key carries no
        /// per-value suffix.
        /// </summary>
        public string PlmUneqMonitoringStatus
        {
            get { return GetString(LanguageWis.ID, "Wis.PlmpUneqp"); }
        }

        /// <summary>
        /// Returns the fixed C2 heading text, whereas GetPathSignalLabel below translates a
        /// particular label value.
        /// </summary>
        public string PathSignalLabel
        {
            get { return GetString(LanguageWis.ID, "Wis.PathSignalLabelC2"); }
        }

        /// <summary>
        /// Builds the key from the given value, so "2" looks up "Wis.PathSignalLabel.2"; a null
        /// argument is formatted as empty, giving "Wis.PathSignalLabel.".
        /// </summary>
        public string GetPathSignalLabel(string pathSignalLabel)
        {
            return GetString(LanguageWis.ID, string.Format("Wis.PathSignalLabel.{0}", pathSignalLabel));
        }

        public string J0Trace
        {
            get { return GetString(LanguageWis.ID, "Wis.J0Trace"); }
        }

        public string J1Trace
        {
            get { return GetString(LanguageWis.ID, "Wis.J1Trace"); }
        }

        /// <summary>
        /// Reads the same Design.Common.WisResult key that the WIS report section uses for its
        /// title.
        /// </summary>
        public string WISTraceLabel
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.WisResult"); }
        }

        /// <summary>
        /// Composes the key the same way as GetPathSignalLabel, e.g. "None" becomes
        /// "Wis.Padding.None".
        /// </summary>
        public string GetPaddingItem(string padding)
        {
            return GetString(LanguageWis.ID, string.Format("Wis.Padding.{0}", padding));
        }
    }
}
