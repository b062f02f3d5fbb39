/*
 * Serves as the base for report sections that read page models and write values into the test
 * summary. The constructor stores the page model provider and the common services once, and
 * derived sections use them from their own constructors, where all of their extraction work
 * happens. The helpers give localized text pinned to en-US, verdict text for a ResultStatus,
 * invariant-culture numeric text, and conversion of elapsed-time text such as "2d 01:02:03" to a
 * count of seconds.
 */
using System;
using System.Globalization;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Design.DataExtractor
{
    public class DataExtractorSection
    {
        /// <summary>
        /// These separators are used only by GetSecondsForDateString: a space splits the day part
        /// from the time part, and a colon splits hours, minutes and seconds.
        /// </summary>
        private const char ONE_SPACE_SEPARTR = ' ';
        private const char COLON_SEPARTR = ':';
        private readonly Ralsanex.Protocol.Design.Presentation.IPageModelProvider m_provider;

        public DataExtractorSection(Presentation.IPageModelProvider provider, Presentation.ICommonServicesProvider servicesProvider)
        {
            // Both arguments go through Guard before anything is assigned. Derived constructors,
            // which run after this one, can therefore read PageModelProvider and Services straight
            // away.
            Guard.ThrowIfParamNull(provider, "provider");
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");

            m_provider = provider;

            Services = servicesProvider;
        }

        /// <summary>
        /// The setter is protected, so a derived class can replace the services, and that changes
        /// what GetString and GetResult return afterwards.
        /// </summary>
        protected ICommonServicesProvider Services { get; set; }

        protected string GetString(string languageID, string key)
        {
            // The culture is fixed to en-US whatever the current UI culture is. GetResult calls
            // the overload without a culture, so the two helpers can resolve text differently.
            return Services.Globalization.GetString(languageID, key, CultureInfo.GetCultureInfo("en-US"));
        }

        protected IPageModelProvider PageModelProvider
        {
            get 
            {
                return m_provider;
            }
        }

        protected string GetResult(ResultStatus result)
        {
            // Any ResultStatus value other than PASS, FAIL or NONE matches no case and yields an
            // empty string.
            string resultString = string.Empty;

            switch (result)
            {
                case ResultStatus.PASS:
                    resultString = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.Verdict.VerdictPass");
                    break;
                case ResultStatus.FAIL:
                    resultString = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.Verdict.VerdictFail");
                    break;
                case ResultStatus.NONE:
                    // NONE is mapped to a crossing-indication key rather than a verdict key.
                    resultString = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.CrossingIndication.CrossingIndicationNone");
                    break;
            }

            return resultString;
        }

        /// Converts the string returned by the GUI into a normalized string compatible for XmlParser 
        protected static string GetValidNumericValue(string paramValue)
        {
            // Null or empty input is handed back unchanged, so callers can receive null and must
            // tolerate it.
            if (String.IsNullOrEmpty(paramValue))
            {
                return paramValue;
            }

            // Parsing uses the current culture; formatting uses the invariant culture. Text that is not a number throws
            // FormatException. Example: "1.50E+1" becomes "15.0".
            return decimal.Parse(paramValue, NumberStyles.Float).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns elapsed time as whole seconds in text. For example "2d 01:02:03" splits on the
        /// space into day "2" and "01:02:03", then into hour 1, minute 2 and second 3, giving 3 +
        /// 2*60 + 1*3600 + 2*86400 = 176523. A null argument throws NullReferenceException at the
        /// first Contains call.
        /// </summary>
        protected static string GetSecondsForDateString(string dt)
        {
            string[] strArray;

            string day = string.Empty;
            string hour = string.Empty;
            string minute = string.Empty;
            string secs = string.Empty;
            long totalSeconds = 0;

            // Text with neither a space nor a colon is taken to be seconds already and is returned
            // as it is, so "45" stays "45".
            if ((!dt.Contains(ONE_SPACE_SEPARTR.ToString())) && (!dt.Contains(COLON_SEPARTR.ToString())))
            {
                return dt;
            }

            if (dt.Contains(ONE_SPACE_SEPARTR.ToString()))
            {
                // Empty entries are dropped, so repeated spaces are harmless. Only the first two
                // tokens are used, and every "d" is stripped from the first, so "2d" becomes day
                // "2".
                strArray = dt.Split(new char[] { ONE_SPACE_SEPARTR },
                    StringSplitOptions.RemoveEmptyEntries);
                day = strArray[0];
                day = day.Replace("d", String.Empty);
                dt = strArray[1];
            }

            if (dt.Contains(COLON_SEPARTR.ToString()))
            {
                strArray = dt.Split(new char[] { COLON_SEPARTR },
                    StringSplitOptions.RemoveEmptyEntries);
                int cnt = strArray.Length;

                // Only three-part and four-part colon splits are handled, and each assigns seconds
                // directly to totalSeconds. Minutes, hours and days are added after the switch.
                switch (cnt)
                {
                    case 4:
                        // must be day hour:min:secs. Earlier day hour min sec are combined
                        if (strArray[0].Contains("d"))
                        {
                            day = strArray[0];
                            day = day.Replace("d", String.Empty);
                            hour = strArray[1];
                            minute = strArray[2];
                            totalSeconds = int.Parse(strArray[3]);
                        }
                        else
                        {
                            hour = strArray[0];
                            minute = strArray[1];
                            totalSeconds = int.Parse(strArray[2]);
                        }
                        break;
                    case 3:
                        hour = strArray[0];
                        minute = strArray[1];
                        totalSeconds = int.Parse(strArray[2]);
                        break;
                }
            }

            // int.Parse throws FormatException on a non-numeric part, so an unexpected format
            // fails here instead of producing a partial total.
            if (!string.IsNullOrEmpty(minute))
            {
                totalSeconds += (int.Parse(minute) * 60);
            }

            if (!string.IsNullOrEmpty(hour))
            {
                totalSeconds += (int.Parse(hour) * 60 * 60);
            }

            if (!string.IsNullOrEmpty(day))
            {
                totalSeconds += (int.Parse(day) * 60 * 60 * 24);
            }

            return totalSeconds.ToString();
        }
    }
}
