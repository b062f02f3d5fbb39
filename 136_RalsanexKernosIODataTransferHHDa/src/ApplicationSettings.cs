/*
 * Holds the main window's position, size and state, the last-used folder and the downloaded-files
 * list, and saves them in two ways. The XmlElement attributes name the XML elements that the
 * public properties map to, while GetObjectData and the internal constructor implement
 * ISerializable with a stored major/minor version. The versioned path writes version 1.1 and can
 * read both 1.0 data, which carries no file dates, and later data with the same major version.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Ralsanex.Kernos.IO.DataTransfer.HHDataTransfer
{
	/// <summary>
	/// Persisted user settings of the application.
	/// </summary>
	[Serializable(), XmlRootAttribute("applicationSettings")]
	public class ApplicationSettings : ISerializable
	{
		/// <summary>
		/// Written into every ISerializable stream; on load, a stream with a higher major version
		/// than this is rejected.
		/// </summary>
		private const int VERSION_MAJOR = 1;
		private const int VERSION_MINOR = 1;

		/// <summary>
		/// Minor version whose streams are read without a "mruFileDates" entry.
		/// </summary>
		private const int VERSION_MINOR_0 = 0;

		private const string TAG_VERSION_MAJOR = "versionMajor";
		private const string TAG_VERSION_MINOR = "versionMinor";

		private Point location;
		private Size windowSize;
		private string mruFolder;
		private FormWindowState windowState;

		private DownloadedFiles downloadedFiles;

		/// <summary>
		/// Defaults: window at (10,10), sized 660 by 500, in Normal state, with an empty file list;
		/// mruFolder stays null.
		/// </summary>
		public ApplicationSettings()
		{
			location = new Point(10, 10);
			windowSize = new Size(660, 500);

			windowState = FormWindowState.Normal;
			
			downloadedFiles = new DownloadedFiles();
		}

		[XmlElementAttribute("downloadedFiles")]
		public DownloadedFiles DownloadedFiles
		{
			get { return downloadedFiles; }
			set { downloadedFiles = value; }
		}

		[XmlElementAttribute("windowState")]
		public FormWindowState WindowState
		{
			get { return windowState; }
			set { windowState = value; }
		}

		[XmlElementAttribute("location")]
		public Point Location
		{ 
			get { return location; }
			set { location = value; }
		} 

		[XmlElementAttribute("windowSize")]
		public Size WindowSize
		{ 
			get { return windowSize; }
			set { windowSize = value; }
		}

		[XmlElementAttribute("mruFolder")]
		public string MruFolder
		{ 
			get { return mruFolder; }
			set { mruFolder = value; }
		}

		internal ApplicationSettings(SerializationInfo info, StreamingContext context)
		{
			int majorVersion = info.GetInt32(TAG_VERSION_MAJOR);
			int minorVersion = info.GetInt32(TAG_VERSION_MINOR);

			// A stream tagged 2.0 throws, with a message formatted from the stored 2.0 and the
			// supported 1.1; any 1.x stream continues.
			if (majorVersion > VERSION_MAJOR)
			{
				throw new Exception(string.Format(
					StringTable.GetString("message.NotSupportedVersion"),
					majorVersion, minorVersion, VERSION_MAJOR, VERSION_MINOR)); 
			}

			location = (Point) info.GetValue("location", typeof(Point));
			windowSize = (Size) info.GetValue("windowSize", typeof(Size));
			mruFolder = info.GetString("mruFolder");
			windowState = (FormWindowState) info.GetValue(
				"windowState", typeof(FormWindowState));

			// Only minor 0 is read without dates, and null is passed to DownloadedFiles; any other
			// minor, such as 1 or 2, reads "mruFileDates" as well.
			if (minorVersion == VERSION_MINOR_0)
			{
				downloadedFiles = new DownloadedFiles(
					(string[]) info.GetValue("mruFiles", typeof(string[])), 
					null);
			}
			else
			{
				downloadedFiles = new DownloadedFiles(
					(string[]) info.GetValue("mruFiles", typeof(string[])), 
					(DateTime[]) info.GetValue("mruFileDates", typeof(DateTime[])));
			}
		}

		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(TAG_VERSION_MAJOR, VERSION_MAJOR);
			info.AddValue(TAG_VERSION_MINOR, VERSION_MINOR);

			info.AddValue("location", location, typeof(Point));
			info.AddValue("windowSize", windowSize, typeof(Size));
			info.AddValue("mruFolder", mruFolder);
			info.AddValue("windowState", windowState, typeof(FormWindowState));
			
			// File names and dates are written as two separate arrays taken from DownloadedFiles,
			// and the constructor pairs them again on load.
			info.AddValue("mruFiles", downloadedFiles.GetFileNamesList(), typeof(string[]));
			info.AddValue("mruFileDates", downloadedFiles.GetFileDatesList(), typeof(DateTime[]));
		}

		#endregion
	}
}
