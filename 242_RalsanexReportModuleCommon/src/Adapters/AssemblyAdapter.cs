/*
 * Serves embedded resources and localized resource managers for one loaded assembly. The
 * constructor hands the assembly's simple name and manifest resource names to AssemblyAdapterBase,
 * which indexes them, and GetStream there calls back into GetResourceStream here.
 * CreateResourceManager picks a per-language resources file embedded in the same assembly when one
 * exists. It wraps that file in a LanguageResourceManager pinned to the language's culture, so
 * every lookup ignores the culture a caller passes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using Ralsanex.Report.Module.Common.Interfaces;
using Ralsanex.Report.Module.Common.Metadata;

namespace Ralsanex.Report.Module.Common.Adapters
{
    public class AssemblyAdapter : AssemblyAdapterBase
    {
        private readonly Assembly assembly;

        /// <summary>
        /// The simple assembly name doubles as the namespace prefix. For an assembly named Reports,
        /// PrefixNamespace("Properties.Resources") gives "Reports.Properties.Resources".
        /// </summary>
        public AssemblyAdapter(Assembly assembly)
            : base(assembly.GetName().Name, assembly.GetManifestResourceNames())
        {
            this.assembly = assembly;
        }

        /// <summary>
        /// GetManifestResourceStream returns null when the assembly has no resource of exactly that
        /// name, and GetStream passes that null on.
        /// </summary>
        protected override Stream GetResourceStream(string fullResourceName)
        {
            return assembly.GetManifestResourceStream(fullResourceName);
        }
        
        public override ResourceManager CreateResourceManager(MetaData metadata)
        {
            string resourceManagerName = PrefixNamespace("Properties.Resources");

            // First check if the translated resource file exists.
            string suffix = GetLanguageResourcesSuffix(metadata.Language);
            // An empty suffix (en and every member after tr) skips the probe and keeps the default
            // base name. For de it probes "Reports.Properties.Resources_de.resources"; if that
            // exists, the base name becomes "Reports.Properties.Resources_de".
            if (!string.IsNullOrEmpty(suffix))
            {
                // The stream is opened only to test whether the file exists and is disposed at
                // once; a using block accepts a null stream.
                using (Stream resourceManagerStream = assembly.GetManifestResourceStream(resourceManagerName + suffix + ".resources"))
                {
                    if (resourceManagerStream != null)
                    {
                        resourceManagerName += suffix;
                    }
                }
            }

            // The culture is set even when no translated file was found. Lookups then fall back
            // through the culture's parents to the neutral resources under whichever base name was
            // chosen.
            return new LanguageResourceManager(resourceManagerName, assembly, metadata.Language);
        }

        /// <summary>
        /// The metadata is not read here; the manager uses the untranslated file with the invariant
        /// culture.
        /// </summary>
        public override ResourceManager CreateDefaultResourceManager(MetaData metadata)
        {
            return new LanguageResourceManager(PrefixNamespace("Properties.Resources"), assembly);
        }

        /// <summary>
        /// Each listed language maps to "_" followed by its member name. en and all later members,
        /// such as Arabic or mi, get an empty string, which means there is no translated file.
        /// </summary>
        private static string GetLanguageResourcesSuffix(ELanguage language)
        {
            switch (language)
            {
                case ELanguage.cs:
                    return "_cs";
                case ELanguage.de:
                    return "_de";
                case ELanguage.es:
                    return "_es";
                case ELanguage.fi:
                    return "_fi";
                case ELanguage.fr:
                    return "_fr";
                case ELanguage.hu:
                    return "_hu";
                case ELanguage.it:
                    return "_it";
                case ELanguage.no:
                    return "_no";
                case ELanguage.pl:
                    return "_pl";
                case ELanguage.ptBR:
                    return "_ptBR";
                case ELanguage.ru:
                    return "_ru";
                case ELanguage.sv:
                    return "_sv";
                case ELanguage.zhCHS:
                    return "_zhCHS";
                case ELanguage.zhCHT:
                    return "_zhCHT";
                case ELanguage.ko:
                    return "_ko";
                case ELanguage.ja:
                    return "_ja";
                case ELanguage.tr:
                    return "_tr";
            }
            return string.Empty;
        }

        /// <summary>
        /// A resource manager that answers every lookup in one culture, fixed at construction. It
        /// replaces the culture argument of GetObject, GetString and GetResourceSet with that
        /// culture.
        /// </summary>
        internal class LanguageResourceManager : ResourceManager
        {
            /// <summary>
            /// Set once by a constructor; InvariantCulture selects the neutral resources.
            /// </summary>
            private System.Globalization.CultureInfo resourceCulture;

            public LanguageResourceManager(string baseName, Assembly assembly)
                : base(baseName, assembly)
            {
                this.resourceCulture = CultureInfo.InvariantCulture;
            }

            /// <summary>
            /// Most languages map to neutral culture names, but fi, no and ptBR use fi-FI, nb-NO
            /// and pt-BR, and the Chinese variants use zh-Hans and zh-Hant. Any member without a
            /// case, including en, gets InvariantCulture.
            /// </summary>
            public LanguageResourceManager(string baseName, Assembly assembly, ELanguage language)
                : base(baseName, assembly)
            {
                switch (language)
                {
                    case ELanguage.cs:
                        this.resourceCulture = new System.Globalization.CultureInfo("cs");
                        return;
                    case ELanguage.de:
                        this.resourceCulture = new System.Globalization.CultureInfo("de");
                        return;
                    case ELanguage.es:
                        this.resourceCulture = new System.Globalization.CultureInfo("es");
                        return;
                    case ELanguage.fi:
                        this.resourceCulture = new System.Globalization.CultureInfo("fi-FI");
                        return;
                    case ELanguage.fr:
                        this.resourceCulture = new System.Globalization.CultureInfo("fr");
                        return;
                    case ELanguage.hu:
                        this.resourceCulture = new System.Globalization.CultureInfo("hu");
                        return;
                    case ELanguage.it:
                        this.resourceCulture = new System.Globalization.CultureInfo("it");
                        return;
                    case ELanguage.no:
                        this.resourceCulture = new System.Globalization.CultureInfo("nb-NO");
                        return;
                    case ELanguage.pl:
                        this.resourceCulture = new System.Globalization.CultureInfo("pl");
                        return;
                    case ELanguage.ptBR:
                        this.resourceCulture = new System.Globalization.CultureInfo("pt-BR");
                        return;
                    case ELanguage.ru:
                        this.resourceCulture = new System.Globalization.CultureInfo("ru");
                        return;
                    case ELanguage.sv:
                        this.resourceCulture = new System.Globalization.CultureInfo("sv");
                        return;
                    case ELanguage.zhCHS:
                        this.resourceCulture = new System.Globalization.CultureInfo("zh-Hans");
                        return;
                    case ELanguage.zhCHT:
                        this.resourceCulture = new System.Globalization.CultureInfo("zh-Hant");
                        return;
                    case ELanguage.ko:
                        this.resourceCulture = new System.Globalization.CultureInfo("ko");
                        return;
                    case ELanguage.ja:
                        this.resourceCulture = new System.Globalization.CultureInfo("ja");
                        return;
                    case ELanguage.tr:
                        this.resourceCulture = new System.Globalization.CultureInfo("tr");
                        return;
                    default:
                        this.resourceCulture = CultureInfo.InvariantCulture;
                        return;
                }
            }

            /// <summary>
            /// The one-argument overloads also pass resourceCulture, so the thread's UI culture
            /// never chooses the language.
            /// </summary>
            public override Object GetObject(string name) { return base.GetObject(name, resourceCulture); }
            public override Object GetObject(string name, System.Globalization.CultureInfo culture) { return base.GetObject(name, resourceCulture); }
            public override string GetString(string name) { return base.GetString(name, resourceCulture); }
            public override string GetString(string name, System.Globalization.CultureInfo culture) { return base.GetString(name, resourceCulture); }
            public override System.Resources.ResourceSet GetResourceSet(System.Globalization.CultureInfo culture, bool createIfNotExists, bool tryParents) { return base.GetResourceSet(resourceCulture, createIfNotExists, tryParents); }
        }
    }
}
