/*
 * Holds one default-setting entry as text: a name, a type tag, a persistency flag and a value,
 * fixed at construction and exposed through read-only properties.
 */
namespace Ralsanex.Protocol.SonetSdh.Sui8100.Definitions
{
	public class KeySettingData
	{
		private string	m_keySetting;
		private string	m_keySettingsPersistencyFlag;
		private string	m_keySettingsType;
		private string	m_keySettingsValue;

		/// <summary>
		/// Parameters come in the order name, type, flag, value, and call sites must follow that
		/// order.
		/// </summary>
		public KeySettingData(string keySetting, string keySettingTypeValue, string keySettingspersistencyFlag, string keySettingsValue)
		{
			m_keySetting				= keySetting;
			m_keySettingsType			= keySettingTypeValue;
			m_keySettingsValue			= keySettingsValue;
			m_keySettingsPersistencyFlag= keySettingspersistencyFlag;
		}

		public string KeySetting			{ get { return m_keySetting; } }
		public string KeyType				{ get { return m_keySettingsType; } }
		public string KeyValue				{ get { return m_keySettingsValue; } }
		public string KeyPersistencyFlag	{ get { return m_keySettingsPersistencyFlag; } }
	}
}
