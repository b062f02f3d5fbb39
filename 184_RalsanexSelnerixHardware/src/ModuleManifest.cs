/*
 * Holds one module's details for callers: its id, dotted address, names, serial number, running
 * flags and component names. Public getters only read the fields, while the internal constructor
 * and Set methods let only code in this assembly, such as Catalog.GetCatalog, create and fill an
 * instance. It is marked serializable so it can be returned from the remotable catalog.
 */
using System;
using Ralsanex.Selnerix.Hardware;

namespace Ralsanex.Selnerix.Hardware
{
	[Serializable()]
	public class ModuleManifest
	{
		#region class-wide Instance variables

		/// <summary>
		/// String fields start as String.Empty, so a getter returns empty text until its setter
		/// runs.
		/// </summary>
		private string m_id = String.Empty;
		private string m_address = String.Empty;
		private string m_shortName = String.Empty;
		private string m_longName = String.Empty;
		private string m_serialNumber = String.Empty;
		private bool m_isRemotable = false;
		private bool m_isAlwaysRunning = false;
		private bool m_isCurrentlyRunning = false;
		/// <summary>
		/// Unlike the strings, Components starts null and stays null when no list is set.
		/// </summary>
		private string[] m_components = null;

		#endregion class-wide Instance variables




		/// <summary>
		/// Summary description for ModuleManifest.
		/// </summary>
		internal ModuleManifest()
		{
		
		}

		/// <summary>
		/// Lists that display a manifest show its short name.
		/// </summary>
		public override string ToString()
		{
			return m_shortName;
		}

		#region Properties

		public string Id
		{
			get
			{
				return this.m_id;
			}

		}
		internal void SetId(string newValue)
		{
			m_id = newValue;
		}

		public string Address
		{
			get
			{
				return this.m_address;
			}
		}
		internal void SetAddress(string newValue)
		{
			m_address = newValue;
		}

		public string ShortName
		{
			get
			{
				return this.m_shortName;
			}
		}
		internal void SetShortName(string newValue)
		{
			m_shortName = newValue;
		}

		public string LongName
		{
			get
			{
				return this.m_longName;
			}
		}
		internal void SetLongName(string newValue)
		{
			m_longName = newValue;
		}

		public string SerialNumber
		{
			get
			{
				return this.m_serialNumber;
			}
			
		}
		internal void SetSerialNumber(string newValue)
		{
			m_serialNumber = newValue;
		}


		public bool RemoteEnabled
		{
			get
			{
				return this.m_isRemotable;
			}
		}
		internal void SetRemoteEnabled(bool newValue)
		{
			m_isRemotable = newValue;
		}

		public bool AlwaysRunningEnabled
		{
			get
			{
				return this.m_isAlwaysRunning;
			}
		}
		internal void SetAlwaysRunningEnabled(bool newValue)
		{
			m_isAlwaysRunning = newValue;
		}

		public bool IsCurrentlyRunning
		{
			get
			{
				return this.m_isCurrentlyRunning;
			}
		}
		internal void SetIsCurrentlyRunning(bool newValue)
		{
			m_isCurrentlyRunning = newValue;
		}


		public string[] Components
		{
			get
			{
				return m_components;
			}
		}
		/// <summary>
		/// The array is stored as given, so later changes to it show through Components.
		/// </summary>
		internal void SetComponents(string[] newValue)
		{
			m_components = newValue;
		}

		#endregion Properties
		
	}
}
