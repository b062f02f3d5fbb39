/*
 * Supplies the no-traffic page's texts by calling the base GetString with a language set ID and a
 * key. The alarm label comes from the pattern language set, and the Alarms and Seconds headings
 * come from the shared design set. Each property performs a new lookup every time it is read and
 * caches nothing.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Pattern.Presentation
{
    public class PatternNoTrafficStringLoader : StringLoader, IPatternNoTrafficStringLoader
    {
        #region Constructor

        public PatternNoTrafficStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        #endregion

        #region IPatternNoTrafficStringLoader Members

        /// <see cref="IPatternNoTrafficStringLoader.NoTraffic"/>
        public string NoTraffic
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Alarm.PatternAlarmTypeNoTraffic"); }
        }

        public string Alarms
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Alarms"); }
        }

        public string Seconds
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Seconds"); }
        }
        #endregion
    }
}
