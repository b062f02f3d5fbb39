/*
 * Looks up localized strings by keyword from resources in an assembly file, using a chosen
 * culture. The constructor resolves the assembly path, trying culture-named subfolders when the
 * given file is missing, and binds a ResourceManager to it. Each GetString call reads the current
 * Culture and DebugMode. In debug mode, missing keywords or lookup failures become a visible
 * marker instead of an exception.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;

namespace Ralsanex.Kernos.Globalization
{
    // A class which provides access to locale-dependent strings.
    public class Translator
    {
        /// <summary>
        /// Culture passed with every lookup, so changing it affects later GetString calls without
        /// rebuilding the ResourceManager.
        /// </summary>
        private CultureInfo m_culture;
        private ResourceManager m_resManager;
        /// <summary>
        /// False by default, so missing keywords throw until DebugMode is enabled.
        /// </summary>
        private bool m_debugMode = false;

        // Create the class and load the resources specified at the provided
        // namespace using the specified culture (locale).
        public Translator(string assemblyFilename, string resourceNamespace, CultureInfo newCulture)
        {
            m_culture = newCulture;
            string asmName = assemblyFilename;
            // Falls back to a satellite-style path, first the full culture name and then the
            // two-letter language. For example, "bin/App.dll" with fr-FR tries
            // "bin/fr-FR/App.resources.dll", then "bin/fr/App.resources.dll".
            if (!File.Exists(asmName))
            {
                string asmDir = Path.GetDirectoryName(asmName);
                string asmFile = Path.GetFileName(asmName);
                string testDir = newCulture.Name;
                string testDirPath = Path.Combine(asmDir, testDir);
                string testPath = Path.Combine(testDirPath, Path.GetFileNameWithoutExtension(asmFile) + ".resources" + Path.GetExtension(asmFile));
                if (File.Exists(testPath))
                {
                    asmName = testPath;
                }
                else
                {
                    testDir = newCulture.TwoLetterISOLanguageName;
                    testDirPath = Path.Combine(asmDir, testDir);
                    testPath = Path.Combine(testDirPath, Path.GetFileNameWithoutExtension(asmFile) + ".resources" + Path.GetExtension(asmFile));
                    if (File.Exists(testPath))
                        asmName = testPath;
                    else
                        asmName = string.Empty;
                }
            }

            if (asmName.Length > 0)
            {
                Assembly asm = Assembly.LoadFrom(asmName);
                // resourceNamespace is the base name of the resources to read from the loaded
                // assembly.
                m_resManager = new ResourceManager(resourceNamespace, asm);
            }
            else
            {
                throw new FileNotFoundException("The specified assembly filename, " + assemblyFilename + ", cannot be found.");
            }
        }

        // Get a locale-dependent translation using a keyword specified as an object.
        public string GetString(object source)
        {
            string result = string.Empty;
            try
            {
                // The keyword is the object's ToString text, so the lookup matches the string
                // overload for the same text.
                result = m_resManager.GetString(source.ToString(), m_culture);
                // ResourceManager returns null when the keyword is absent for this culture and its
                // fallbacks.
                if (result == null)
                {
                    if (m_debugMode)
                    {
                        result = "[?:" + source.ToString() + "]";
                    }
                    else
                    {
                        throw new Exception("The keyword \"" + source.ToString() + "\" was not found.");
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch also receives the not-found exception thrown above, so both paths
                // apply the same debug-mode choice.
                if (m_debugMode)
                {
                    // Marker embeds the keyword, e.g. "Save" becomes "[?:Save]", so untranslated
                    // text stands out on screen.
                    result = "[?:" + source.ToString() + "]";
                }
                else
                {
                    throw ex;
                }
            }
            return result;
        }

        // Get a locale-dependent translation using a keyword specified as a string.
        public string GetString(string keyword)
        {
            string result = string.Empty;
            try
            {
                // Same lookup and marker rules as the object overload, but the keyword is used as
                // given.
                result = m_resManager.GetString(keyword, m_culture);
                if (result == null)
                {
                    if (m_debugMode)
                    {
                        result = "[?:" + keyword + "]";
                    }
                    else
                    {
                        throw new Exception("The keyword \"" + keyword + "\" was not found.");
                    }
                }
            }
            catch (Exception ex)
            {
                if (m_debugMode)
                {
                    result = "[?:" + keyword + "]";
                }
                else
                {
                    throw ex;
                }
            }
            return result;
        }

        // Get and set the current culture (locale).
        public CultureInfo Culture
        {
            get { return m_culture; }
            // Takes effect on the next lookup; the assembly chosen in the constructor is not
            // reloaded.
            set { m_culture = value; }
        }

        // Get and set flag which toggles display of obviously missing localization strings
        public bool DebugMode
        {
            get { return m_debugMode; }
            set { m_debugMode = value; }
        }
    }
}
