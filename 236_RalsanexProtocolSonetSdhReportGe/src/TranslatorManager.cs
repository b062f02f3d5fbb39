/*
 * Supplies the three translators the report sections use, one per language assembly, through a
 * lazily created shared instance. The first GetTranslatorManager call builds the instance, which
 * loads all three translators for the shell's configured language. Later calls return the same
 * object until DestroyInstance drops it, and the next call after that builds a new one.
 */
using System.IO;
using System.Globalization;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Kernos.Shell;
using Ralsanex.Kernos.Shell.Configuration.Compatibility;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Summary description for TranslatorManager.
	/// </summary>
	public class TranslatorManager
	{
		#region Constructor

		private TranslatorManager()
		{
			// All three language assemblies are expected in the dictionary directory taken from
			// the folders configuration.
			FoldersConfiguration folders = new FoldersConfiguration();

			string directory = folders.DictionaryPath;
			
			string libraryPathApplication	= System.IO.Path.Combine(directory, @"Ralsanex.Protocol.SonetSdh.Sui8100.Language.dll");
			string classPathApplication		= "Ralsanex.Protocol.SonetSdh.Sui8100.Language.Application8100Language";
			
			string libraryPathSdh			= System.IO.Path.Combine(directory, @"Ralsanex.Protocol.SonetSdh.Language.dll");
			string classPathSdh				= "Ralsanex.Protocol.SonetSdh.Language.SonetSdhLanguage";
			
			string libraryPathPresentation  = System.IO.Path.Combine(directory, @"Ralsanex.Protocol.Services.Presentation.Language.dll");
			string classPathPresentation	= "Ralsanex.Protocol.Services.Presentation.Language.PresentationLanguage";

			ShellConfiguration shellConfig = new ShellConfiguration();
			// Built outside the try, so a language name CultureInfo rejects raises CultureInfo's
			// own exception, not ReportGenerationException.
			CultureInfo culture = new CultureInfo (shellConfig.LanguageShortName);

			// Any exception from the three Translator constructors is replaced by a
			// ReportGenerationException carrying a fixed message, and the original exception is
			// not passed on. The static field then stays null, so the next GetTranslatorManager
			// call tries again.
			try
			{
				m_applicationTranslator			= new Translator(libraryPathApplication, classPathApplication, culture);
				m_sonetTranslator				= new Translator(libraryPathSdh,  classPathSdh, culture);
				m_presentationTranslator		= new Translator(libraryPathPresentation,  classPathPresentation, culture);
			}
			catch
			{
				ReportGenerationException exception = new ReportGenerationException("TranslatorManager", "The specified file does not exist.");
				throw exception;
			}
			

		}

		#endregion
		
		#region Fields

		private Translator				m_sonetTranslator;
		private Translator				m_applicationTranslator;
		private Translator				m_presentationTranslator;

		/// <summary>
		/// Holds the shared instance. It is null before the first GetTranslatorManager call and
		/// after DestroyInstance.
		/// </summary>
		private static TranslatorManager m_tranlatorManager;

		#endregion

		#region Properties

		public Translator SonetTranslator
		{
			get {return m_sonetTranslator;}
		}

		public Translator ApplicationTranslator
		{
			get {return m_applicationTranslator;}
		}

		public Translator PresentationTranslator
		{
			get {return m_presentationTranslator;}
		}
		#endregion
	
		#region Public Methods

		public static TranslatorManager GetTranslatorManager()
		{
			if(m_tranlatorManager==null)
			{
				m_tranlatorManager = new TranslatorManager();
			}

			return TranslatorManager.m_tranlatorManager;
		}

		public static void DestroyInstance()
		{
			if(m_tranlatorManager!=null)
			{
				m_tranlatorManager.Dispose();
				m_tranlatorManager = null;
			}
		}

		/// <summary>
		/// Only drops the three translator references, so afterwards the properties return null on
		/// any instance a caller still holds.
		/// </summary>
		public void Dispose()
		{
			m_applicationTranslator				= null;
			m_presentationTranslator			= null;
			m_sonetTranslator					= null;
		}

		#endregion
	}
}
