using System;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// keySettingElement class.
	/// </summary>
	public class KeySettingElement
	{
		// settings key.
		private string m_keySetting;

		// settings persistency flag.
		private uint m_keySettingsPersistencyFlag;

		// settings keyType.
		private KeySettingType m_PageSettingsKeyType;

		// settings key value which can be of type double.
		private double m_keySettingsNumericValue = Double.NaN;

		// settings key value which can be of type string.
		private string m_keySettingsStringValue = String.Empty;      
		
		/// <summary>
		/// Constructor for double type.
		/// </summary>
		/// <param> key
		/// <param> keyType
		/// <param> persistency flag
		/// <param> numeric key value
		public KeySettingElement(string keySetting,KeySettingType keySettingTypeValue,
			uint persistencyFlag, double doubleValue)
		{
			// Only the numeric value is set here, so KeyStringValue stays String.Empty for
			// elements built by this constructor.
			m_keySetting                = keySetting;
			m_PageSettingsKeyType       = keySettingTypeValue;
			m_keySettingsNumericValue   = doubleValue;
			m_keySettingsPersistencyFlag= persistencyFlag;
		}

		/// <summary>
		/// Constructor for string type.
		/// </summary>
		/// <param> key
		/// <param> keyType
		/// <param> persistency flag
		/// <param> string key value
		public KeySettingElement(string keySetting,KeySettingType keySettingTypeValue,uint persistencyFlag, 
			string stringValue)
		{
			// Only the string value is set here, so KeyNumericValue stays NaN; comparing it with
			// == is always false.
			m_keySetting                = keySetting;
			m_PageSettingsKeyType       = keySettingTypeValue;
			m_keySettingsStringValue    = stringValue;
			m_keySettingsPersistencyFlag= persistencyFlag;
		}

		/// <summary>
		/// key get.
		/// </summary>
		public string KeySetting
		{
			get
			{
				return m_keySetting;
			}
		}

		/// <summary>
		/// keyType get.
		/// </summary>
		public KeySettingType KeyType
		{
			get
			{
				return m_PageSettingsKeyType;
			}
		}

		/// <summary>
		/// numeric key value get.
		/// </summary>
		public double KeyNumericValue
		{
			get
			{
				return m_keySettingsNumericValue;
			}
		}

		/// <summary>
		/// string key value get.
		/// </summary>
		public string KeyStringValue
		{
			get
			{
				return m_keySettingsStringValue;
			}
		}

		/// <summary>
		/// persistency flag value get.
		/// </summary>
		public uint PersistencyFlag
		{
			get
			{
				return m_keySettingsPersistencyFlag;
			}
		}
	}
}
