using System;
using System.Collections;

using Ralsanex.Protocol.Services.Persistency;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Holds the setting elements of a page.
	/// </summary>
	public class PageSettings:IDisposable
	{
	#region Member Variables
		private string m_Path;
		private Hashtable m_PageSettingsMap = new Hashtable();
	#endregion

	#region Constructors

		/// <summary>
		/// Class constructor
		/// </summary>
		public PageSettings()
		{
			m_Path = String.Empty;
		}


		/// <summary>
		/// Copy constructor: the path is set before copying so the cloned elements get paths under
		/// parentPath.
		/// </summary>
		public PageSettings(PageSettings pageSettings, string parentPath)
		{
			m_Path = parentPath;
			copyPageSettingsMap(pageSettings.m_PageSettingsMap);
		}

		#endregion

	#region Properties
		/// <summary>
		/// Access to Folder's Page Full Path Property
		/// </summary>
		/// <returns>Folder's Page Full Path</returns>
		public string Path
		{
			get
			{
				return m_Path;
			}
			set
			{
				// Paths are rebuilt only on a real change; each element becomes
				// "<path>.Setting[<key>]", e.g. "Top.Page.Setting[Color]".
				if (m_Path != value)
				{
					m_Path = value;

					IDictionaryEnumerator enumerator = m_PageSettingsMap.GetEnumerator();

					while (enumerator.MoveNext())
					{
						SettingElement settingElement = (SettingElement)enumerator.Value;
						// Keys must be strings, or the cast throws.
						if (settingElement != null)
						{
							settingElement.Path = String.Format("{0}.Setting[{1}]", m_Path, ((string)enumerator.Key).ToString());
						}
					}
				}
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Sets the setting element
		/// </summary>
		/// <param name="key">Key identifying the setting element to store</param>
		/// <param name="settingElementValue">item to store</param>
		public void SetSettingElement(string key, SettingElement settingElementValue)
		{
			SettingElement	setting;

			setting = GetSettingElement(key);
			if (setting != null)
			{
				// The indexer below would replace the entry anyway; removing first has no further
				// effect.
				m_PageSettingsMap.Remove(key);
			}

			m_PageSettingsMap[key] = settingElementValue;
		}
		
		/// <summary>
		/// Gets the setting element
		/// </summary>
		/// <param name="key">Key identifying the setting element</param>
		/// <returns>The setting element</returns>
		public SettingElement GetSettingElement(string key)
		{
			SettingElement settingElement = null;

			if (m_PageSettingsMap.ContainsKey(key))
			{
				settingElement = (SettingElement)m_PageSettingsMap[key];
			}

			return settingElement;
		}

		/// <summary>
		/// Stores settings
		/// </summary>
		/// <param name="dataModel">Data model in which settings are stored</param>
		/// <returns>Store status</returns>
		public bool Serialize(DataModelWriter dataModel)
		{
            IDictionaryEnumerator enumerator = m_PageSettingsMap.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SettingElement settingElement = (SettingElement)enumerator.Value;
                // Null entries are skipped here, as in Deserialize below.
                if (settingElement != null)
                {
                    settingElement.Store(dataModel);
                }
            }

			// Always reports success; errors from Store are not caught and propagate.
			return(true);
		}

		/// <summary>
		/// Retrieves settings
		/// </summary>
		/// <param name="dataModel">Data model from which settings are retrieved</param>
		/// <returns>Restore status</returns>
		public ushort Deserialize(DataModelReader dataModel)
		{
			IDictionaryEnumerator enumerator = m_PageSettingsMap.GetEnumerator();

			while (enumerator.MoveNext())
            {
                SettingElement settingElement = (SettingElement)enumerator.Value;

                if (settingElement != null)
                {
                    settingElement.Restore(dataModel);
                }
            }	
			// Always returns 1 when no exception occurs.
			return(1);
		}

		#region IDisposable Members

		/// <summary>
		/// Clear the content of Page settings list
		/// </summary>
		public void Dispose()
		{
			m_PageSettingsMap.Clear();			
		}

		#endregion

		#endregion

		#region Private Methods

		/// <summary>
		/// Copy the page settings map
		/// </summary>
		private void copyPageSettingsMap(Hashtable pageSettingsMap)
		{
			m_PageSettingsMap.Clear();
			IDictionaryEnumerator enumerator = pageSettingsMap.GetEnumerator();

			while (enumerator.MoveNext())
			{
				SettingElement settingElement  = (SettingElement)enumerator.Value;
				if (settingElement == null)
				{
					SetSettingElement((string)enumerator.Key, null);
					continue;
				}
				// Each element is cloned, so the copy and the source do not share setting objects.
				SettingElement clonedElement   = settingElement.Clone();

				clonedElement.Path = String.Format("{0}.Setting[{1}]", m_Path, enumerator.Key.ToString());
				SetSettingElement((string)enumerator.Key, clonedElement);
			}
		}
		#endregion
	}
}
