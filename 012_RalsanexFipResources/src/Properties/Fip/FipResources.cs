/*
 * Resolves one culture from the settable Locale and uses it for every string lookup from embedded
 * resource tables. The culture is built lazily, once, so Locale must be set before the first
 * lookup. Creating a manager through CreateResourceManager also pushes that culture onto the Base,
 * Optical and Fip Resources classes.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using ResourcesBase = Ralsanex.Fip.Resources.Properties.Base.Resources;
using ResourcesOptical = Ralsanex.Fip.Resources.Properties.Optical.Resources;

namespace Ralsanex.Fip.Resources.Properties.Fip
{
    public static class FipResources
    {
        public static string Locale { get; set; }
        private static string DefaultLocale = "en-US";
        public static string TwoLetterLocale
        {
            // Keeps only the lowercased text before the first hyphen, so "en-US" gives "en". A
            // null Locale uses the default instead.
            get { return (Locale ?? DefaultLocale).Split('-')[0].ToLower(); }
        }

        private static ResourceManager _manager;
        /// <summary>
        /// This runs only on first access, so later changes to Locale leave the built culture
        /// unchanged.
        /// </summary>
        private static readonly Lazy<CultureInfo> _cultureInfo = new Lazy<CultureInfo>(() =>
        {
            try
            {
                if (string.IsNullOrEmpty(Locale))
                    Locale = DefaultLocale;
                switch (TwoLetterLocale)
                {
                    // Chinese maps to the Simplified script culture rather than to the bare "zh"
                    // name.
                    case "zh":
                        return InitCultureInfo("zh-hans");
                    default:
                        return InitCultureInfo(TwoLetterLocale);
                }

            }
            catch
            {
                // Any failure, such as an unrecognized language name, falls back to the en-US
                // culture.
                return InitCultureInfo(DefaultLocale);
            }
        });

        private static CultureInfo InitCultureInfo(string name)
        {
            return new CultureInfo(name);
        }

        public static CultureInfo CultureInformation
        {
            get { return _cultureInfo.Value; }
        }

        private static ResourceManager Manager()
        {
            return _manager ??
                   (_manager = CreateResourceManager("Ralsanex.Fip.Resources.Properties.Fip.Resources",
                                                     typeof(FipResources).Assembly));
        }
        
        public static ResourceManager CreateResourceManager(String baseName, Assembly assembly)
        {
            var manager = new ResourceManager(baseName, assembly);
            // Reading CultureInformation here makes the lazy culture resolve if nothing has done
            // so yet.
            var cultureInfo = CultureInformation;
            ResourcesOptical.Culture = cultureInfo;
            ResourcesBase.Culture = cultureInfo;
            Resources.Culture = cultureInfo;
            return manager;
        }

        public static String Get(String key)
        {
            return Get(key, Manager());
        }

        public static String Get(String key, ResourceManager manager)
        {
            var cultureInfo = CultureInformation;
            // GetString returns null for a missing key, and that null reaches the caller
            // unchanged.
            var result = manager.GetString(key, cultureInfo);
            return result;
        }
    }
}
