/*
 * Static helpers used around report generation: scanning texts for character groups, mapping a
 * Unit to an EDistanceUnit, reading date, time and language settings from the thread's UI culture,
 * and reducing paths to bare file names. The culture helpers share CurrentCultureInfo, which turns
 * a neutral culture into a specific one. Of these helpers, only CurrentLanguageId also uses
 * CustomCultureInfo when it is set. The file-name helpers catch any exception and return an empty
 * string for that entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Ralsanex.Kernos;

namespace Ralsanex.Report.Module.Common.Metadata
{
    public static class Services
    {
        public const string ASIAN_CATEGORY_KEY = "asian";
        public const string CYRILLIC_CATEGORY_KEY = "cyrillic";

        /// <summary>
        /// Returns both keys, each true once any character of any input matched it. A category
        /// already found is not tested again, so one hit stays true for the rest of the scan. An
        /// empty list or empty strings leave both false, and a null string in the list throws
        /// NullReferenceException at input.Length.
        /// </summary>
        public static Dictionary<string, bool> DetectCharactersCategory(List<string> textInputs)
        {
            var detectedCharactersCategories = new Dictionary<string, bool>
            {
                {ASIAN_CATEGORY_KEY, false},
                {CYRILLIC_CATEGORY_KEY, false}
            };

            foreach (string input in textInputs)
            {
                for (int i = 0; i < input.Length; i++)
                {
                    var character = input[i];
                    if (!CategoryDetected(detectedCharactersCategories, ASIAN_CATEGORY_KEY))
                    {
                        detectedCharactersCategories[ASIAN_CATEGORY_KEY] = AsianCharactersDetected(character);
                    }
                    if (!CategoryDetected(detectedCharactersCategories, CYRILLIC_CATEGORY_KEY))
                    {
                        detectedCharactersCategories[CYRILLIC_CATEGORY_KEY] = CyrillicCharactersDetected(character);
                    }
                }
            }

            return detectedCharactersCategories;
        }

        /// <summary>
        /// True for any character in the Unicode OtherLetter category, letters without case such as
        /// ideographs; Latin letters are cased and give false.
        /// </summary>
        private static bool AsianCharactersDetected(char character)
        {
            return char.GetUnicodeCategory(character) ==
                   UnicodeCategory.OtherLetter;
        }

        private static bool CyrillicCharactersDetected(char character)
        {
            // Tests a single character against a fixed class of lowercase letters. The match is
            // case-sensitive, so uppercase forms return false.
            return Regex.IsMatch((character).ToString(), "[абвгдѓежзѕијклљмнњопрстќуфхцчџш]");
        }

        /// <summary>
        /// A missing key returns false, since TryGetValue leaves the bool at its default.
        /// </summary>
        private static bool CategoryDetected(Dictionary<string, bool> detectedCharactersCategories, string category)
        {
            bool categoryIsDetected;
            detectedCharactersCategories.TryGetValue(category, out categoryIsDetected);
            return categoryIsDetected;
        }

        /// <summary>
        /// Unit values other than m, mi, kft and ft, including units that are not distances, map to
        /// Km.
        /// </summary>
        public static EDistanceUnit GetDistanceUnit(Unit unitDistance)
        {
            switch (unitDistance)
            {
                case Unit.m:
                    return EDistanceUnit.M;
                case Unit.mi:
                    return EDistanceUnit.Mi;
                case Unit.kft:
                    return EDistanceUnit.Kft;
                case Unit.ft:
                    return EDistanceUnit.Ft;
                default:
                    return EDistanceUnit.Km;
            }
        }

        /// <summary>
        /// For a UTC or unspecified 12:00 with a local offset of +2 hours, ToLocalTime gives 14:00
        /// and the result is 02:00. A DateTime already marked Local comes back unchanged from
        /// ToLocalTime, so the result is zero.
        /// </summary>
        public static TimeSpan CurrentTimezoneSpan(DateTime dateTime)
        {
            return dateTime.ToLocalTime().Subtract(dateTime);
        }

        /// <summary>
        /// Short date pattern of the UI culture, e.g. "dd/MM/yyyy" under fr-FR; any exception while
        /// resolving the culture falls back to "M/d/yyyy".
        /// </summary>
        public static string CurrentDateFormat
        {
            get
            {
                try
                {
                    return CurrentCultureInfo.DateTimeFormat.ShortDatePattern;
                }
                catch (Exception)
                {
                    return "M/d/yyyy";
                }
            }
        }

        public static string CurrentTimeFormat
        {
            get
            {
                try
                {
                    return CurrentCultureInfo.DateTimeFormat.ShortTimePattern;
                }
                catch (Exception)
                {
                    return "h:mm tt";
                }
            }
        }

        /// <summary>
        /// Reads the thread's UI culture, not CurrentCulture, and does not consult
        /// CustomCultureInfo.
        /// </summary>
        private static CultureInfo CurrentCultureInfo
        {
            get
            {
                CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;
                // If the current culture is neutral(2 chars), then get the specific culture code(5 chars), 
                if (currentCulture.IsNeutralCulture)
                {
                    // For example "fr" becomes "fr-FR", which supplies the date and time patterns
                    // read above.
                    currentCulture =
                        CultureInfo.CreateSpecificCulture(currentCulture.Name);
                }
                return currentCulture;
            }
        }

        /// <summary>
        /// Setting this value will override currentCulture info
        /// Set this param if you run the application from command line, otherwise keep it null
        /// </summary>
        public static CultureInfo CustomCultureInfo { get; set; }

        /// <summary>
        /// Tries the culture's own name against the table with an exact, case-sensitive comparison,
        /// then its parent's name, then falls back to en. For example, "de-AT" has no entry, so its
        /// parent "de" gives ELanguage.de, while "pt-PT" and its parent "pt" are both absent and
        /// give en. The table is rebuilt on every read.
        /// </summary>
        public static ELanguage CurrentLanguageId
        {
            get
            {
                var cultureCodes = new Dictionary<string, ELanguage>()
                {
                    {"en", ELanguage.en},
                    {"cs", ELanguage.cs},
                    {"de", ELanguage.de},
                    {"es", ELanguage.es},
                    {"fi", ELanguage.fi},
                    {"fi-FI", ELanguage.fi},
                    {"fr", ELanguage.fr},
                    {"hu", ELanguage.hu},
                    {"it", ELanguage.it},
                    {"nb", ELanguage.no},
                    {"nb-NO", ELanguage.no},
                    {"no", ELanguage.no},
                    {"pl", ELanguage.pl},
                    {"pt-BR", ELanguage.ptBR},
                    {"ru", ELanguage.ru},
                    {"sv", ELanguage.sv},
                    {"zh-CHS", ELanguage.zhCHS},
                    {"zh-CHT", ELanguage.zhCHT},
                    {"zh-Hant", ELanguage.zhCHT},
                    {"zh-CN", ELanguage.zhCHS},
                    {"zh-HK", ELanguage.zhCHT},
                    {"zh-MO", ELanguage.zhCHT},
                    {"zh-SG", ELanguage.zhCHS},
                    {"zh-TW", ELanguage.zhCHT},
                    {"ko", ELanguage.ko},
                    {"ja", ELanguage.ja},
                    {"tr", ELanguage.tr}
                };

                CultureInfo currentCulture = CurrentCultureInfo;
                // CustomCultureInfo replaces the UI culture here and is used as given, without the
                // neutral-to-specific step.
                if (CustomCultureInfo != null)
                {
                    currentCulture = CustomCultureInfo;
                }

                foreach (var cultureCode in cultureCodes)
                {
                    if (String.CompareOrdinal(cultureCode.Key, currentCulture.Name) == 0)
                    {
                        return cultureCode.Value;
                    }
                }

                foreach (var cultureCode in cultureCodes)
                {
                    if (String.CompareOrdinal(cultureCode.Key, currentCulture.Parent.Name) == 0)
                    {
                        return cultureCode.Value;
                    }
                }

                return ELanguage.en;
            }
        }

        /// <summary>
        /// Returns the last path segment, e.g. "a.txt" for folder\a.txt. Null, empty or otherwise
        /// rejected paths give an empty string instead of throwing.
        /// </summary>
        public static string GetFilename(string filename)
        {
            try
            {
                var fileinfo = new FileInfo(filename);
                return fileinfo.Name;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Keeps every key and maps each value by the same rule as GetFilename, so one bad path
        /// empties only its own entry; a null dictionary still throws.
        /// </summary>
        public static Dictionary<int, string> GetFilenameList(Dictionary<int, string> filenameList)
        {
            var result = new Dictionary<int, string>();
            foreach (var ele in filenameList)
            {
                try
                {
                    var fileinfo = new FileInfo(ele.Value);
                    result.Add(ele.Key, fileinfo.Name);
                }
                catch (Exception)
                {
                    result.Add(ele.Key, string.Empty);
                }
            }
            return result;
        }

        /// <summary>
        /// Same mapping for string keys; the result dictionary uses the default comparer, whatever
        /// comparer the input has.
        /// </summary>
        public static Dictionary<string, string> GetFilenameList(Dictionary<string, string> filenameList)
        {
            var result = new Dictionary<string, string>();
            foreach (var ele in filenameList)
            {
                try
                {
                    var fileinfo = new FileInfo(ele.Value);
                    result.Add(ele.Key, fileinfo.Name);
                }
                catch (Exception)
                {
                    result.Add(ele.Key, string.Empty);
                }
            }
            return result;
        }
    }
}
