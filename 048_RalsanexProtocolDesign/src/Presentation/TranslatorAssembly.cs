using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Container for all languages supported for a given assembly it contains a Translator
    /// for each language supported by the assembly.
    /// </summary>
    class TranslatorAssembly
    {
        private readonly Assembly m_assembly;
        private CultureInfo m_currentCultureInfo;
        private readonly Dictionary<string, TranslatorDescriptor> m_languageId;

        /// <summary>
        /// Indexes every type that carries StringTableAttribute, keyed by its LanguageID. Only the
        /// first, non-inherited attribute of each type counts. Two types sharing a LanguageID make
        /// Add throw ArgumentException. GetTypes throws ReflectionTypeLoadException if any type
        /// fails to load.
        /// </summary>
        public TranslatorAssembly(Assembly assembly, CultureInfo cultureInfo)
        {
            m_languageId = new Dictionary<string, TranslatorDescriptor>();
            // The dictionary must exist before this assignment, because the CurrentCulture setter
            // walks its values.
            CurrentCulture = cultureInfo;
            m_assembly = assembly;
            //needs to load every StringTable in this assembly
            Type[] types = m_assembly.GetTypes();
            foreach (Type type in types)
            {
                StringTableAttribute[] atts = (StringTableAttribute[])type.GetCustomAttributes(typeof(StringTableAttribute), false);
                if (atts.Length != 0)
                {
                    m_languageId.Add(atts[0].LanguageID, new TranslatorDescriptor(type.FullName));
                }
            }
        }

        /// <summary>
        /// Builds the table from an explicit map of language ID to full class name instead of
        /// scanning the assembly. Duplicate keys cannot occur, since the source is itself a
        /// dictionary.
        /// </summary>
        public TranslatorAssembly(Assembly assembly, CultureInfo cultureInfo, Dictionary<string, string> languageId)
        {
            m_languageId = new Dictionary<string, TranslatorDescriptor>();
            CurrentCulture = cultureInfo;
            m_assembly = assembly;
            foreach (KeyValuePair<string, string> entry in languageId)
            {
                m_languageId.Add(entry.Key, new TranslatorDescriptor(entry.Value));
            }
        }

        public Assembly CurrentAssembly
        {
            get
            {
                return m_assembly;
            }
        }

        public CultureInfo CurrentCulture
        {
            get
            {
                return m_currentCultureInfo;
            }
            set
            {
                // Translators that have not been created yet receive this culture later, when
                // GetTranslator creates them.
                m_currentCultureInfo = value;
                //propagate the CultureInfo to currently loaded Translators
                foreach (TranslatorDescriptor descriptor in m_languageId.Values)
                {
                    if (descriptor.Translator!= null)
                    {
                        descriptor.Translator.Culture = m_currentCultureInfo;
                    }
                }
            }
        }

        public ReadOnlyCollection<string> LanguageId
        {
            get
            {
                // Returns a snapshot, so callers cannot alter the registered IDs.
                List<string> languages = new List<string>(m_languageId.Keys.Count);
                foreach (string language in m_languageId.Keys)
                {
                    languages.Add(language);
                }
                return new ReadOnlyCollection<string>(languages);
            }
        }

        /// <summary>
        /// returns the desired string from this <code>TranslatorAssembly</code>
        /// </summary>
        public string GetString(string languageID, string Key)
        {
            return GetTranslator(languageID).GetString(Key);
        }

        /// <summary>
        /// returns the desired string from this <code>TranslatorAssembly</code>
        /// using the specified <code>CultureInfo</code>.
        /// </summary>
        public string GetString(string languageID, string key, CultureInfo cultureInfo)
        {
            // This sets the culture on the shared Translator for this call only; afterwards it
            // returns to CurrentCulture.
            Translator resources = GetTranslator(languageID);
            resources.Culture = cultureInfo;
            try
            {
                return resources.GetString(key);
            }
            finally
            {
                resources.Culture = m_currentCultureInfo;
            }
        }

        /// <summary>
        /// returns the desired <code>Translator</code> instance.
        /// </summary>
        public Translator GetTranslator(string languageID)
        {
            // An unregistered languageID throws KeyNotFoundException.
            TranslatorDescriptor translatorDescriptor = m_languageId[languageID];
            //now load the required Translator if not already loaded
            if (translatorDescriptor.Translator == null)
            {
                translatorDescriptor.Translator = new Translator(m_assembly, translatorDescriptor.FullClassName, m_currentCultureInfo);
            }
            return translatorDescriptor.Translator;
        }
        #region Object Method

        public override bool Equals(object obj)
        {
            // Two instances are equal when they wrap the same assembly, whatever their culture.
            if (obj is TranslatorAssembly)
            {
                TranslatorAssembly Translator = obj as TranslatorAssembly;
                return CurrentAssembly.Equals(Translator.CurrentAssembly);
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }
}
