/*
 * Extends CultureInfo to list the interface languages the application ships and to show a
 * localized name for each. The list comes from scanning the application folder for satellite
 * resource assemblies, always starts with en-US, and is cached in a static field.
 * AllSupportedCultureInfoList builds that cache on first access from the startup path and the
 * product name. DisplayName swaps the framework name for a resource string when the culture name
 * is known.
 */
using Ralsanex.FastReporter.Common.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// UICulture
    /// </summary>
    public class UICulture : CultureInfo
    {
        /// <summary>
        /// Stays null until the first scan; each call to GetSupportedCultureInfo replaces it with a
        /// new list.
        /// </summary>
        private static List<UICulture> cultureInfoList;

        /// <summary>
        /// UICulture
        /// </summary>
        /// <param name="name"></param>
        public UICulture(string name) : base(name)
        {
        }

        /// <summary>
        /// GetAllSupportedCultureInfo
        /// </summary>
        public static List<UICulture> GetSupportedCultureInfo(string applicationPath, string productName)
        {
            cultureInfoList = new List<UICulture>();
            var directoryInfo = new DirectoryInfo(applicationPath);
            // Satellite assemblies sit in folders named after cultures, so each match's parent
            // folder name becomes a culture name. A folder name that is not a valid culture makes
            // the constructor throw CultureNotFoundException.
            var fileInfos = directoryInfo.GetFiles(productName + ".resources.dll", SearchOption.AllDirectories);
            // en-US is added without a matching file, so the list is never empty; an en-US folder
            // found on disk would add a second entry.
            cultureInfoList.Add(new UICulture("en-US"));

            foreach (var cultureInfo in fileInfos.Select(fileInfo => new DirectoryInfo(fileInfo.DirectoryName))
               .Select(directory => new UICulture(directory.Name))) 
            {
                // Uses the overridden DisplayName, so a plain "ru" folder resolves to the Russian
                // resource string and is left out.
                if (cultureInfo.DisplayName.Contains(Resources.Language_Russian) && cultureInfo.Name.Contains("ru"))
                    continue;

                cultureInfoList.Add(cultureInfo);
            }

            return cultureInfoList;
        }

        public static List<UICulture> AllSupportedCultureInfoList
        {
            get
            {
                // The return value is ignored because the call also stores the list in the static
                // field.
                if (cultureInfoList == null)
                    GetSupportedCultureInfo(Application.StartupPath, Application.ProductName);

                return cultureInfoList;
            }
        }

        public override string ToString()
        {
            // Calls the base property, so this returns the framework name, not the localized one
            // from the override.
            return base.DisplayName;
        }

        /// <summary>
        /// Gets the full language name
        /// </summary>
        public override string DisplayName
        {
            get
            {
                var fullLanguageName = base.DisplayName;

                // Matching is exact and case-sensitive, so "de-DE" or "EN-US" keep the framework
                // name.
                switch (Name)
                {
                    case "en-US":
                        fullLanguageName = Resources.Language_English;
                        break;
                    case "es":
                        fullLanguageName = Resources.Language_Spanish;
                        break;
                    case "de":
                        fullLanguageName = Resources.Language_German;
                        break;
                    case "fr":
                        fullLanguageName = Resources.Language_French;
                        break;
                    case "ru":
                        fullLanguageName = Resources.Language_Russian;
                        break;
                    case "zh-CHS":
                        fullLanguageName = Resources.Language_Chinese;
                        break;
                    case "it":
                        fullLanguageName = Resources.Language_Italian;
                        break;
                    case "zh-Hant":
                        fullLanguageName = Resources.Language_Chinese_Traditional;
                        break;
                    case "ja":
                        fullLanguageName = Resources.Language_Japanese;
                        break;
                }

                return fullLanguageName;
            }
        }
    }
}
