/*
 * Reads and writes whole files with SerializeLight, handing the configured Binder to each
 * serializer it creates.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;


namespace Ralsanex.Kernos.Serialization {
#pragma warning disable 612,618

	[ComVisible(true), Guid("DA9867B9-2A80-48D5-9E58-CF8B715E9D82")]
	public class SerializeLightFile {
		private SerializeLightBinder binder;

		public SerializeLightFile() {
		}

		public SerializeLightBinder Binder {
			get { return binder; }
			set { binder = value; }
		}


		[return: MarshalAs(UnmanagedType.IDispatch)]
		public object Load(string fileName) {
			using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
				SerializeLight serializer = new SerializeLight();
				serializer.Binder = binder;
				return serializer.Deserialize(fileStream);
			}
		}

		/// <summary>
		/// With overwrite false, FileMode.CreateNew throws if the file already exists. Data is
		/// serialized into memory first and copied with Length as the count, since GetBuffer may
		/// return a longer array. If that runs out of memory, a collection is forced and the data
		/// is serialized straight into the file.
		/// </summary>
		public void Save(string fileName, object data, bool overwrite) {
			using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite)) {
				SerializeLight serializer = new SerializeLight();
				serializer.Binder = binder;

				try {
					using (MemoryStream memoryStream = new MemoryStream()) {
						serializer.Serialize(memoryStream, data);

						fileStream.Write(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

					}
				}
				catch (OutOfMemoryException) {
					GC.Collect();
					serializer.Serialize(fileStream, data);
				}
			}
		}

		public void Save(string fileName, object data) {
			Save(fileName, data, false);
		}
	}

#pragma warning restore 612,618
}
