using System;
using System.Reflection;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Serialization;
using System.IO;

namespace Ralsanex.Umm.Factory.Loader
{
	/// <summary>
	/// Reads and writes the SerializeLight format; a Uri set through SetUri takes precedence over a
	/// plain path.
	/// </summary>
	public class SerializeLightFactory : IOpticalFileFactory
	{
		private Uri uri;
		private string filePath;

		/// <summary>The file the factory loads or saves (the PPM/OPM plug-in, 154, calls it on the class).</summary>
		public void SetFilePath(string pFilePath)
		{
			((IOpticalFileFactory)this).SetFilePath(pFilePath);
		}

		/// <summary>Saves a file where SetFilePath points (the PPM/OPM plug-in, 154, calls it on the class).</summary>
		public bool SaveOpticalFile(IOpticalFile pFile)
		{
			return ((IOpticalFileFactory)this).SaveOpticalFile(pFile);
		}

		void IOpticalFileFactory.SetUri(Uri pUri)
		{
			uri = pUri;
		}

		void IOpticalFileFactory.SetFilePath(string pFilePath)
		{
			filePath = pFilePath;
		}

		IOpticalFile IOpticalFileFactory.CreateOpticalFile()
		{
			var loader = CreateSerializeLightFile();
			var file = loader.Load(uri == null ? filePath : uri.LocalPath);
			return file as IOpticalFile;
		}

		bool IOpticalFileFactory.SaveOpticalFile(IOpticalFile pFile)
		{
			if (pFile == null) {
				throw new ArgumentNullException("pFile");
			}
			var filePath = uri == null ? this.filePath : uri.LocalPath;
			// The data is written to a temporary file first and only then replaces the existing file.
			var tempPath = filePath + ".tmp";
			if (File.Exists(tempPath)) {
				File.Delete(tempPath);
			}
			var service = CreateSerializeLightFile();
			service.Save(tempPath, pFile);
			if (File.Exists(filePath)) {
				File.Delete(filePath);
			}
			File.Move(tempPath, filePath);
			return true;
		}

		private static SerializeLight CreateSerializeLight()
		{
			var res = new SerializeLight() {
				Binder = new Binder()
			};
			return res;
		}

		private static SerializeLightFile CreateSerializeLightFile()
		{
			var res = new SerializeLightFile() {
				Binder = new Binder()
			};
			return res;
		}

		internal class Binder : SerializeLightBinder
		{
			private bool fixBindVersion;
			private string MscorlibAssemblyName;
			private string RalsanexKernosAssemblyName;
			private string RalsanexUmmOlts;

			public Binder()
			{
				// Backward compatibility:
				//    - No conversion applied while file version is 2.0.0.0
				//    - Conversion on open & save while file version is not 2.0.0.0
				fixBindVersion =
					typeof (OpticalData).Assembly.FullName.IndexOf("Version=2.0.0.0", StringComparison.Ordinal) < 0;
			}

			public override Type BindToType(string assemblyName, string typeName)
			{
				if (fixBindVersion) {
					if (assemblyName.StartsWith("Ralsanex.Kernos, Version=2.0.0.0", StringComparison.Ordinal)) {
						assemblyName = typeof (Measure).Assembly.FullName;
						// Compatibility file 2.0.0.0 with objet 2.1.0.0
					}
					if (assemblyName.StartsWith("Ralsanex.Umm.Olts, Version=1.0.0.0", StringComparison.Ordinal)) {
						assemblyName = typeof (FasTestMeasure).Assembly.FullName;
						// Compatibility file 2.0.0.0 with objet 2.1.0.0
					}
				}
				// Unknown types resolve to null instead of throwing, leaving the serializer to
				// handle it.
				var res = Type.GetType(typeName + ", " + assemblyName, false);
				return res;
			}

			public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
			{
				// Assembly names written to disk are pinned to the old versions so older readers
				// can still open saved files; each name is computed once and cached per binder.
				typeName = serializedType.FullName;
				if (serializedType.Assembly.FullName.StartsWith("mscorlib", StringComparison.Ordinal)) {
					if (MscorlibAssemblyName == null) {
						var name = serializedType.Assembly.GetName();
						name.Version = new System.Version(2, 0, 0, 0); // Compatibilité des fichiers format 2.0.0.0
						MscorlibAssemblyName = name.FullName;
					}
					assemblyName = MscorlibAssemblyName;
					return;
				}
				if (serializedType.Assembly.FullName.StartsWith("Ralsanex.Kernos", StringComparison.Ordinal)) {
					if (RalsanexKernosAssemblyName == null) {
						var name = serializedType.Assembly.GetName();
						name.Version = new System.Version(2, 0, 0, 0); // Compatibilité des fichiers format 2.0.0.0
						RalsanexKernosAssemblyName = name.FullName;
					}
					assemblyName = RalsanexKernosAssemblyName;
					return;
				}
				if (serializedType.Assembly.FullName.StartsWith("Ralsanex.Umm.Olts", StringComparison.Ordinal)) {
					if (RalsanexUmmOlts == null) {
						var name = serializedType.Assembly.GetName();
						name.Version = new System.Version(1, 0, 0, 0); // Compatibilité des fichiers format 2.0.0.0
						RalsanexUmmOlts = name.FullName;
					}
					assemblyName = RalsanexUmmOlts;
					return;
				}
				assemblyName = serializedType.Assembly.FullName;
			}
		}
	}
}
