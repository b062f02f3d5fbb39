/*
 * Loads and saves a Calibration tree as XML, through a file path or a caller's stream. It uses one
 * XmlSerializer that is built on first use and kept in a static field.
 */
using System.IO;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	public class EepromStorage
	{
		#region Xml
		#region XmlLoad
		public static Calibration XmlLoad(string filename)
		{
			using(FileStream fileStream = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
			{
				return XmlLoad(fileStream);
			}
		}
		public static Calibration XmlLoad(Stream calibrationStream)
		{
			System.Xml.Serialization.XmlSerializer serializer = CreateXmlSerializer();
			return (Calibration)serializer.Deserialize(calibrationStream);
		}
		#endregion

		#region XmlSave
		public static void XmlSave(Calibration calibrationData, string filename, bool overwrite)
		{
			// With overwrite false, CreateNew makes the call throw if the file already exists;
			// Create truncates an existing file.
			using(FileStream fileStream = new FileStream(filename, overwrite ? System.IO.FileMode.Create : System.IO.FileMode.CreateNew, System.IO.FileAccess.Write, System.IO.FileShare.None))
			{
				System.Xml.Serialization.XmlSerializer serializer = CreateXmlSerializer();
				serializer.Serialize(fileStream, calibrationData);
			}
		}
		/// <summary>
		/// The stream is left open, and disposing it is the caller's job.
		/// </summary>
		public static void XmlSave(Calibration calibration, System.IO.Stream calibrationStream)
		{
			System.Xml.Serialization.XmlSerializer serializer = CreateXmlSerializer();
			serializer.Serialize(calibrationStream, calibration);
		}
		#endregion

		#region CreateXmlSerializer
		private static System.Xml.Serialization.XmlSerializer CreateXmlSerializer()
		{
			if(XmlSerializer == null)
			{
				string path = Directory.GetCurrentDirectory();
				// The serializer is built while the temp folder is the process's current
				// directory, and the finally restores the previous directory even if construction
				// throws.
				try
				{
					Directory.SetCurrentDirectory(Path.GetTempPath());
					XmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(Calibration));
				}
				finally
				{
					Directory.SetCurrentDirectory(path);
				}
			}
			return XmlSerializer;
		}
		private static System.Xml.Serialization.XmlSerializer XmlSerializer;
		#endregion
		#endregion
	}
}
