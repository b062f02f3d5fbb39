/*
 * Holds a software package's name and version as two settable strings; the constructor starts both
 * as empty strings instead of null, and the type is marked Serializable.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	[Serializable]
	public class SoftwarePackageContainer : ISoftwarePackageContainer
	{
		string m_name;
		string m_version;

		#region Constructors
		public SoftwarePackageContainer()
		{
			m_name = string.Empty;
			m_version = string.Empty;
		}
		#endregion // Constructors

		#region ISoftwarePackageContainer implementation
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public string Version
		{
			get { return m_version; }
			set { m_version = value; }
		}
		#endregion // ISoftwarePackageContainer implementation
	}
}
