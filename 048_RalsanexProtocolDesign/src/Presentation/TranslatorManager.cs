/*
 * Acts as a single shared registry of translation resources, keyed by language ID, with each ID
 * mapped to the TranslatorAssembly that loaded it. Loading an assembly registers all its IDs, and
 * GetString looks up the ID and delegates to that assembly. Changing the current culture pushes
 * the new culture into every registered assembly and then raises TranslatorCultureChanged. Dispose
 * empties the registry and drops all subscribers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.UI;
using Ralsanex.Protocol.Design.Presentation;


namespace Ralsanex.Protocol.Design.Presentation
{
    public sealed class TranslatorManager : ITranslatorManager, IDisposable, IGlobalizationServices
    {
        private event EventHandler<SingleItemEventArgs<CultureInfo>> m_translatorCultureChanged;
        /// <summary>
        /// Typed as the interface so that Instance can set CurrentCultureInfo, which is implemented
        /// only explicitly.
        /// </summary>
        private static ITranslatorManager s_instance = null;

        private readonly Dictionary<string, TranslatorAssembly> m_allTransAssembly = new Dictionary<string, TranslatorAssembly>();
        private CultureInfo m_currentCultureInfo = CultureInfo.CurrentUICulture;

        #region Constructor

        private TranslatorManager()
        {
            // Hide constructor for singleton pattern
        }

        #endregion // Constructor

        #region Properties

        public static TranslatorManager Instance
        {
            get
            {
                // Created on first access. The initial culture assignment passes the value the
                // field already starts with, so when it is the same object the setter returns
                // early and no event fires.
                if (s_instance == null)
                {
                    s_instance = new TranslatorManager();
                    s_instance.CurrentCultureInfo = CultureInfo.CurrentUICulture;
                }

                return (TranslatorManager)s_instance;
            }
        }

        CultureInfo ITranslatorManager.CurrentCultureInfo
        {
            get { return m_currentCultureInfo; }
            set
            {
                // CultureInfo does not overload ==, so this is a reference check. Only a different
                // object triggers the update, even if it names the same culture.
                if (m_currentCultureInfo == value)
                    return;

                m_currentCultureInfo = value;
                // An assembly registered under several IDs appears once per ID in Values, so it
                // receives the culture that many times.
                foreach (TranslatorAssembly translatorAssembly in m_allTransAssembly.Values)
                {
                    translatorAssembly.CurrentCulture = m_currentCultureInfo;
                }

                FireTranslatorCultureChanged(m_currentCultureInfo);
            }
         }

        #endregion // Properties

        #region Operations

        void ITranslatorManager.LoadDesignAssembly()
        {
			// Both IDs are registered against the one assembly that contains LanguageDesign, each
			// paired with its resource base name.
			Dictionary<string, string> dictionaryOfIds = new Dictionary<string, string>() 
			{ 
				{ LanguageDesign.ID,            LanguageDesign.ResourceManager.BaseName            },
				{ LanguageReportGeneration.ID,  LanguageReportGeneration.ResourceManager.BaseName  }
			};
 
			(this as ITranslatorManager).LoadAssembly(typeof(LanguageDesign).Assembly, dictionaryOfIds);
        }

        void ITranslatorManager.LoadAssembly(Assembly assemblyToLoad)
        {
            TranslatorAssembly translatorAssembly = new TranslatorAssembly(assemblyToLoad, (this as ITranslatorManager).CurrentCultureInfo);
            // Skipped when an equal TranslatorAssembly is already a value. Otherwise each ID is
            // added, and Dictionary.Add throws ArgumentException if another assembly already holds
            // that ID, leaving earlier IDs of this one registered.
            if (!m_allTransAssembly.ContainsValue(translatorAssembly))
            {
                foreach (String lgId in translatorAssembly.LanguageId)
	            {
                    m_allTransAssembly.Add(lgId, translatorAssembly);
	            }
            }
        }

        void ITranslatorManager.LoadAssembly(Assembly assemblyToLoad, Dictionary<string, String> languageIds)
        {
            TranslatorAssembly translatorAssembly = new TranslatorAssembly(assemblyToLoad, (this as ITranslatorManager).CurrentCultureInfo, languageIds);
            if (!m_allTransAssembly.ContainsValue(translatorAssembly))
            {
                foreach (String lgId in translatorAssembly.LanguageId)
                {
                    m_allTransAssembly.Add(lgId, translatorAssembly);
                }
            }
        }

        #endregion

        void IDisposable.Dispose()
        {
            // After this the registry is empty, so every GetString throws until assemblies are
            // loaded again. The singleton instance itself is kept.
            m_allTransAssembly.Clear();
            m_translatorCultureChanged = null;
        }

        private void FireTranslatorCultureChanged(CultureInfo newCulture)
        {
            // With no subscribers the delegate is null, and this check avoids a
            // NullReferenceException.
            if (m_translatorCultureChanged != null)
            {
                m_translatorCultureChanged(this, new SingleItemEventArgs<CultureInfo>(newCulture));
            }
        }

        string IGlobalizationServices.GetString(string languageID, string key)
        {
            return GetString(languageID, key);
        }

        public string GetString(string languageID, string key)
        {
            // An unknown ID throws ArgumentOutOfRangeException, with the parameter name and the
            // message passed separately.
            if (!m_allTransAssembly.ContainsKey(languageID))
                throw new ArgumentOutOfRangeException("languageID", string.Format("The specified Language ID, {0}, cannot be found.", languageID));
            else
                return m_allTransAssembly[languageID].GetString(languageID, key);
        }

        public string GetString(string languageID, string key, CultureInfo cultureInfo)
        {
            // Same lookup, but the given culture is used for this call instead of the current one.
            if (!m_allTransAssembly.ContainsKey(languageID))
                throw new ArgumentOutOfRangeException("languageID", string.Format("The specified Language ID, {0}, cannot be found.", languageID));
            else
                return m_allTransAssembly[languageID].GetString(languageID, key, cultureInfo);
        }

        event EventHandler<SingleItemEventArgs<CultureInfo>> ITranslatorManager.TranslatorCultureChanged
        {
            add { m_translatorCultureChanged += value; }
            remove { m_translatorCultureChanged -= value; }
        }
    }
}
