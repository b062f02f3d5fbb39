/*
 * Declares the base for report generators: subclasses produce reports from a test file or one
 * measurement, either as keyed byte arrays or written to a path in one of the ReportType formats.
 * The protected helpers turn application settings into report-module metadata: a culture into an
 * ELanguage, a distance Unit into an EDistanceUnit, and the current culture's time and date
 * patterns into format strings. GetArtifacts wraps a builder's aggregated artifacts in a provider.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos;
using Ralsanex.Report.Module.Common.Metadata;
using Ralsanex.Report.Module.Common.Providers;
using Ralsanex.Mxp.Module.Common;
using System.Collections.Generic;
using System.Globalization;
using EDistanceUnit = Ralsanex.Report.Module.Common.Metadata.EDistanceUnit;

namespace Ralsanex.FastReporter.Common.UI.Controls.Forms
{
    public abstract class StandardReportGenerator
    {

        /// <summary>
        /// Output formats a subclass may be asked to write; the test-file path overload defaults to
        /// Pdf, the measurement one has no default.
        /// </summary>
        public enum ReportType
        {
            Pdf,
            Mhtml,
            Xml,
            Txt,
            Csv
        }

        /// <summary>
        /// Returns generated content keyed by string; each subclass decides the keys.
        /// </summary>
        public abstract Dictionary<string, byte[]> GenerateReport(ITestFile testFile);

        public abstract Dictionary<string, byte[]> GenerateReport(IMeasurement measurement);

        public abstract Dictionary<string, byte[]> GenerateReport(IMeasurement measurement, string pdfFileName);

        public abstract void GenerateReport(ITestFile testFile, string filePath, ReportType type = ReportType.Pdf);

        public abstract void GenerateReport(IMeasurement measurement, string filePath, ReportType type);

        /// <summary>
        /// Maps the chosen UI culture to a report language by its parent culture's name, so "fr-CA"
        /// maps through "fr"; unlisted languages and a null culture fall back to English.
        /// </summary>
        protected ELanguage GetLanguage(IApplicationSetting applicationSetting)
        {
            CultureInfo cultureInfo = GetCultureInfo(applicationSetting);
            ELanguage eLanguage = ELanguage.en;

            if (cultureInfo != null)
            {
                // A neutral culture such as "fr" has the invariant culture as parent, whose name
                // is empty, so it falls to the default and gives English; both legacy and current
                // Chinese script names are accepted below.
                string cultureCurrentParent = cultureInfo.Parent.Name;
                switch (cultureCurrentParent)
                {
                    case "en":
                        eLanguage = ELanguage.en;
                        break;
                    case "fr":
                        eLanguage = ELanguage.fr;
                        break;
                    case "ru":
                        eLanguage = ELanguage.ru;
                        break;
                    case "zh-CHS":
                    case "zh-Hans":
                        eLanguage = ELanguage.zhCHS;
                        break;
                    case "es":
                        eLanguage = ELanguage.es;
                        break;
                    case "de":
                        eLanguage = ELanguage.de;
                        break;
                    case "it":
                        eLanguage = ELanguage.it;
                        break;
                    case "zh-CHT":
                    case "zh-Hant":
                        eLanguage = ELanguage.zhCHT;
                        break;
                    case "ja":
                        eLanguage = ELanguage.ja;
                        break;
                    default:
                        break;
                }
            }
            return eLanguage;
        }

        /// <summary>
        /// When UseSystemLanguage is set the thread's UI culture is used and CurrentCultureInfo is
        /// ignored.
        /// </summary>
        private static CultureInfo GetCultureInfo(IApplicationSetting applicationSetting)
        {
            CultureInfo cultureInfo;

            if (applicationSetting.UseSystemLanguage)
            {
                cultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
            }
            else
            {
                cultureInfo = applicationSetting.CurrentCultureInfo;
            }
            return cultureInfo;
        }

        /// <summary>
        /// Units not matched below fall back to Km, the same result as Unit.km.
        /// </summary>
        protected EDistanceUnit GetUnit(Unit unit)
        {
            EDistanceUnit eDistanceUnit = EDistanceUnit.Km;

            if (unit == Unit.km)
            {
                eDistanceUnit = EDistanceUnit.Km;
            }
            // The application's fifth distance unit is kilofeet (Unit.kft), the report's Kft.
            else if (unit == Unit.kft)
            {
                eDistanceUnit = EDistanceUnit.Kft;
            }
            else if (unit == Unit.mi)
            {
                eDistanceUnit = EDistanceUnit.Mi;
            }
            else if (unit == Unit.m)
            {
                eDistanceUnit = EDistanceUnit.M;
            }
            else if (unit == Unit.ft)
            {
                eDistanceUnit = EDistanceUnit.Ft;
            }

            return eDistanceUnit;
        }

        /// <summary>
        /// Both format helpers read the thread's CurrentCulture, not the UI culture GetLanguage may
        /// use, so the report language and its date and time formats can come from different
        /// cultures.
        /// </summary>
        protected string GetTimeFormat()
        {
            return System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongTimePattern;
        }

        protected string GetDateFormat()
        {
            return System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }

        /// <summary>
        /// A new aggregator and provider are created on each call, taking the builder's artifacts
        /// as they are at that moment.
        /// </summary>
        protected ArtifactsProvider GetArtifacts(ArtifactsBuilder artifactsBuilder)
        {
            return new ArtifactsProvider(new ArtifactsAggregator(artifactsBuilder).Artifacts);
        }
    }
}
