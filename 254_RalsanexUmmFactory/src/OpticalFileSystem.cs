/*
 * Picks the factory that can load or create a given optical file. GetFactory first tries the
 * factory chosen by the file extension. If that one is rejected or there is none, it tries each
 * factory in allFactories and keeps the first one FactoryValid accepts. FactoryValid builds the
 * factory and gives it a Uri when the name contains "://", or a plain path otherwise. It accepts
 * the factory when the file does not exist yet or the factory can read it. GetFileFormat maps the
 * type of the chosen factory to a FileFormat. A single shared instance is reached through
 * Instance.
 */
using System;
using System.Globalization;
using System.IO;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Serialization;
using Ralsanex.Umm.Factory.Loader;
using Ralsanex.Umm.Factory.Results3930;

namespace Ralsanex.Umm.Factory
{
	public class OpticalFileSystem
	{
		#region Delegates

		private delegate IOpticalFileFactory NewFactory();

		#endregion

		private const string ExtOltsx = ".oltsx";
		private const string ExtOlts = ".olts";
		private const string ExtOlts2 = ".olts2";
		private const string ExtPpm = ".ppm";
		private const string ExtPmv = ".pmv";
		private const string ExtDat = ".dat";
		private const string SerializeLightHeaderId = "Ralsanex.Kernos.Serialization.SerializeLight";

		/// <summary>
		/// The fallback list holds only the three OLTS-family factories, so PPM, PMV and DAT files
		/// are matched only through their extension.
		/// </summary>
		private NewFactory[] allFactories;

		#region Factories

		private NewFactory OltsxFactory = () => new SerializeLightFactory();
		private NewFactory OltsFactory = () => new OltsConverter(FileFormat.OLTS);
		private NewFactory Olts2Factory = () => new OltsConverter(FileFormat.OLTS2);
		private NewFactory PpmFactory = () => new PpmLoader();
		private NewFactory PmvFactory = () => new PmvConverter();
		private NewFactory DatFactory = () => new DatConverter();

		#endregion

		private static OpticalFileSystem INSTANCE = new OpticalFileSystem();

		private OpticalFileSystem()
		{
			// Instance field initializers run before this body, so the factory delegates are
			// already set when the array is built.
			allFactories = new []
			{
				OltsxFactory, OltsFactory, Olts2Factory,
			};
		}

		public IOpticalFileFactory GetFactory(string pFileName)
		{
			if (pFileName == null) {
				throw new ArgumentNullException("pFileName");
			}
			// ".oltsx" is tested before ".olts". With the checks in this order, "a.oltsx" selects
			// the OLTSX factory and not the OLTS one.
			var fn = pFileName.ToLower(CultureInfo.CurrentCulture);
			NewFactory first;
			if (fn.EndsWith(ExtOltsx)) {
				first = OltsxFactory;
			}
			else if (fn.EndsWith(ExtOlts)) {
				first = OltsFactory;
			}
			else if (fn.EndsWith(ExtOlts2)) {
				first = Olts2Factory;
			}
			else if (fn.EndsWith(ExtPpm)) {
				// A pointer size of 4 means a 32-bit process. In a 64-bit process, PPM, PMV and
				// DAT files get no first factory and go straight to the fallback list.
				if (IntPtr.Size == 4) {
					first = PpmFactory;
				}
				else {
					first = null;
				}
			}
			else if (fn.EndsWith(ExtPmv)) {
				if (IntPtr.Size == 4) {
					first = PmvFactory;
				}
				else {
					first = null;
				}
			}
			else if (fn.EndsWith(ExtDat)) {
				// Le format DAT est un format de "Load" aucune sauvegarde n'est possible.
				if (IntPtr.Size == 4) {
					first = DatFactory;
				}
				else {
					first = null;
				}
			}
			else {
				first = null;
			}
			var res = first != null ? FactoryValid(first, pFileName) : null;
			if (res == null) {
				// Fallback skips the factory already tried. For example, "x.abc" that does not
				// exist yet has no first factory, and OltsxFactory is accepted, because
				// FactoryValid takes any factory for a missing file.
				foreach (var factory in allFactories) {
					if (factory != first) {
						res = FactoryValid(factory, pFileName);
						if (res != null) {
							break;
						}
					}
				}
			}
			return res;
		}

		public FileFormat GetFileFormat(string pFileName)
		{
			// The file must exist, so a missing file is reported before the accept-missing-file
			// rule in FactoryValid can pick a factory.
			if (!File.Exists(pFileName)) {
				throw new FileNotFoundException();
			}
			var factory = GetFactory(pFileName);
			if (factory == null) {
				throw new Exception("Unsupported File Format");
			}
			if (factory is OltsConverter) {
				var res = (OltsConverter) factory;
				return res.SpecificFileFormat;
			}
			if (factory is SerializeLightFactory) {
				return FileFormat.OLTSX;
			}
			// DAT, HHDT, PMV and PPM are recognised only in a 32-bit process. In any other case an
			// unmatched factory gives Other.
			if (IntPtr.Size == 4) {
				if (factory is DatConverter) {
					return FileFormat.DAT;
				}
				if (factory is HhdtConverter) {
					return FileFormat.HHDT;
				}
				if (factory is PmvConverter) {
					return FileFormat.PMV;
				}
				if (factory is PpmLoader) {
					return FileFormat.PPM;
				}
			}
			return FileFormat.Other;
		}

		public static OpticalFileSystem Instance
		{
			get { return INSTANCE; }
		}

		/// <summary>
		/// Any exception from building, configuring or probing the factory is swallowed, and the
		/// result is null.
		/// </summary>
		private static IOpticalFileFactory FactoryValid(NewFactory pFactory, string pFileName)
		{
			try {
				var localPath = String.Empty;
				var factory = pFactory();
				if (factory != null) {
					if (pFileName.Contains("://")) {
						var uri = new Uri(pFileName);
						localPath = uri.LocalPath;
						factory.SetUri(uri);
					}
					else {
						localPath = pFileName;
						factory.SetFilePath(pFileName);
					}
				}
				// localPath stays empty when the delegate returns null, and such a factory is
				// never returned.
				if (localPath.Length > 0) {
					// A missing file is accepted so the factory can be used to create that file.
					if (!File.Exists(localPath) || FactorySupportFile(factory, localPath)) {
						return factory;
					}
				}
			}
			catch (Exception) {
			}
			return null;
		}

		private static bool FactorySupportFile(IOpticalFileFactory pFactory, string pLocalPath)
		{
			// SerializeLight files are checked by their header alone. Every other factory is
			// checked by loading the whole file and seeing whether a file comes back.
			var serializeLight = pFactory as SerializeLightFactory;
			if (serializeLight != null) {
				return IsSerializeLightFormat(pLocalPath);
			}
			var file = pFactory.CreateOpticalFile();
			return file != null;
		}

		private static bool IsSerializeLightFormat(string pLocalPath)
		{
			using (var stream = File.Open(pLocalPath, FileMode.Open, FileAccess.Read)) {
				// The file must be strictly longer than the header. Each header character is
				// compared with the byte at the same position.
				if (stream.CanRead && stream.Length > SerializeLightHeaderId.Length) {
					var header = SerializeLightHeaderId.ToCharArray();
					var testByte = new byte[SerializeLightHeaderId.Length];
					stream.Read(testByte, 0, SerializeLightHeaderId.Length);
					// Verifie le Header du format SerializeLight
					for (int i = 0; i < SerializeLightHeaderId.Length; i++) {
						if (header[i] != testByte[i]) {
							return false;
						}
					}
					return true;
				}
				return false;
			}
		}
	}
}
