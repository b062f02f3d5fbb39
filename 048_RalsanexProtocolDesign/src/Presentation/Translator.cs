using System;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Diagnostics;

namespace Ralsanex.Protocol.Design.Presentation
{
	/// <summary>
	/// Wrapper class to the resource manager.
	/// </summary>
	/// <remarks><p>
	/// Wrapper class to the resource manager. In addition to managing
	/// changes in the thread's culture info, sets translator behavior
	/// concerning resource lookups, such as re-throwing exceptions.</p></remarks>
	public class Translator
	{
		#region Local Data

		// Culture for which translation is desired.
		private CultureInfo		m_culture;

		// Instance of actual resource manager. 
		private ResourceManager	m_resManager;

		// Flag indicates desired error behavior.
		private bool m_debugMode = true;

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor loads the named assembly and uses the
		/// resource manager for translation. Use this when the
		/// assembly is in a different folder.
		/// </summary>
		/// <param name="assemblyFilename">Name of assembly.</param>
		/// <param name="resourceNamespace">Name of resources.</param>
		/// <param name="newCulture">Culture info.</param>
		public Translator(string assemblyFilename, string resourceNamespace, CultureInfo newCulture) 
		{
			// The setter maps a specific culture to its parent, for example fr-FR to fr, except
			// pt-BR.
			this.Culture = newCulture;
			string fileName = assemblyFilename;
		    // When the path does not exist, looks for the satellite assembly under a folder named
		    // for the full culture, then for its two-letter language, for example de-DE and then
		    // de\X.resources.dll.
		    if (!File.Exists(fileName))
		    {
		        string assemblyPath = Path.GetDirectoryName(fileName);
		        string assemblyFile = Path.GetFileName(fileName);
		        string language = newCulture.Name;
		        string translationPath = Path.Combine(assemblyPath, language);
		        string translationFile = Path.Combine(translationPath, Path.GetFileNameWithoutExtension(assemblyFile) + ".resources" + Path.GetExtension(assemblyFile));
		        if (File.Exists(translationFile))
		            fileName = translationFile;
		        else
		        {
		            language = newCulture.TwoLetterISOLanguageName;
		            translationPath = Path.Combine(assemblyPath, language);
		            translationFile = Path.Combine(translationPath, Path.GetFileNameWithoutExtension(assemblyFile) + ".resources" + Path.GetExtension(assemblyFile));
		            fileName = File.Exists(translationFile) ? translationFile : string.Empty;
		        }
		    }

		    // An empty name means neither satellite location exists.
		    if(fileName.Length <= 0)
            {
                throw new FileNotFoundException("The specified assembly filename, " + assemblyFilename + ", cannot be found.");
            }
			
			// Load the assembly into memory
			Assembly assembly = Assembly.LoadFrom(fileName);
			
			// Set up the resource manager to allow fetching resources from cultures.
			m_resManager = new ResourceManager(resourceNamespace, assembly);
		}

		/// <summary>
		/// Constructor uses the passed assembly to obtain resources
		/// during translation.
		/// </summary>
		/// <param name="assembly">Translated resources from this assembly.</param>
		/// <param name="resourceNamespace">Resournce file name.</param>
		/// <param name="newCulture">Initial culture</param>
		public Translator(Assembly	assembly,
						  string	resourceNamespace,
						  CultureInfo		newCulture) 
		{
			this.Culture = newCulture;
			if (assembly != null) 
			{
				// Create resource manager
				m_resManager = new ResourceManager(resourceNamespace, assembly);
			} 
			else 
			{
				// A null assembly raises NullReferenceException, not ArgumentNullException.
				throw new NullReferenceException("The assembly file is null.");
			}
		}

		#endregion
		#region Methods
		
		/// <summary>
		/// Obtain a translated string from the current resource.
		/// </summary>
		/// <param name="source">Key to lookup.</param>
		/// <returns>Translated string.</returns>
		public string GetString(object source) 
		{
			string result;

			try 
			{
				result = m_resManager.GetString(source.ToString(), m_culture);
				// In debug mode a missing key gives "[?:key]" instead of an exception, so gaps
				// show in the UI.
				if (result == null) 
				{
					Debug.WriteLine(source + " not found in " + m_resManager.BaseName);
					if (m_debugMode) 
					{
						result = "[?:" + source + "]";
					} 
					else
					{
						throw new Exception("The keyword \"" + source + "\" was not found.");
					}
				}
			} 
			catch (Exception) 
			{
				if (m_debugMode) 
				{
					result = "[?:" + source + "]";
				}
				else 
				{
					throw;
				}
			}
			return result;
		}

		/// <summary>
		/// Provides key-lookup support for the current culture's language (locale).
		/// </summary>
		/// <param name="keyword">Keyword to translate.</param>
		/// <returns>Translated string.</returns>
		public  string GetString(string keyword) 
		{
			return GetString(keyword, m_culture);
		}

		/// <summary>
		/// Provides key-lookup support for the selected culture's language (locale).
		/// </summary>
		/// <param name="keyword">Keyword to translate.</param>
		/// <param name="cultureInfo">Specify culture to use for this translation, null means use current culture.</param>
		/// <returns>Translated string.</returns>
		public string GetString(string keyword, CultureInfo cultureInfo) 
		{
			string	result	= string.Empty;

			// Null means the translator's own culture, not the thread culture.
			if (cultureInfo == null)
				cultureInfo = m_culture;
			
			try 
			{
				result = m_resManager.GetString(keyword, cultureInfo);
				if (result == null) 
				{
					Debug.WriteLine(keyword + " not found in " + m_resManager.BaseName);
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
				Debug.WriteLine(ex.Message);
				if (m_debugMode) 
				{
					result = "[?:" + keyword + "]";
				} 
				else 
				{
					throw;
				}
			}
			return result;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Provides access to the application current culture. Settable.
		/// </summary>
		/// <remarks>Culture fallback: any specific culture other than pt-BR uses its parent culture.</remarks>
		public CultureInfo Culture
		{
			get { return m_culture; }
			set
			{
                // A null value throws NullReferenceException.
                if (!value.IsNeutralCulture && value.Name != "pt-BR")
				{
					m_culture = value.Parent;
				}
				else
				{
					m_culture = value;
				}
			}
		}

		/// <summary>
		/// Get and set the debugging mode token.
		/// </summary>
		/// <value>If true, uses verbose debug info otherwise throws exceptions.</value>
		/// <remarks>Deprecated property. It's opposite would be TRUE to throw exceptions.</remarks>
		[Obsolete("Use AllowThrowExceptions instead.")]
		public bool DebugMode
		{
			get { return m_debugMode; }
			set { m_debugMode = value; }
		}

		/// <summary>
		/// Get and set the debugging mode token, opposite of debug mode.
		/// </summary>
		/// <value>If true, throws exceptions, otherwise uses verbose debug info.</value>
		/// <remarks>Debug flag is negated, default is not to throw exceptions.</remarks>
		public bool AllowThrowExceptions
		{
			get { return !m_debugMode; }
			set { m_debugMode = !value; }
		}

		#endregion
	}
}
