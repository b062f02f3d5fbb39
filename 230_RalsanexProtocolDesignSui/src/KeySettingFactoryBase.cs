using System;
using System.Windows.Forms;
using System.Collections;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// KeySettingFactoryBase.
	/// </summary>
	public class KeySettingFactoryBase
	{
		// instance of this class so that only one instance of this exists.
		protected static KeySettingFactoryBase s_Instance = null;

		// Hashtable holding the keysetting elements for all pages.
		protected static MultipleMap s_pageSettingData = new MultipleMap();
		
		/// <summary>
		/// Constructor.
		/// </summary>
		protected KeySettingFactoryBase()
		{
			
		}

		/// <summary>
		/// This funtion will return the instance of this class.
		/// </summary> 
		/// <returns>
		/// return class instance.
		/// </returns>
		public static KeySettingFactoryBase Instance()
		{
			// Returns null until a derived factory assigns s_Instance; this base class never sets
			// it, so callers must check for null.
			return s_Instance;
		}

		/// <summary>
		/// This function will create and return a pageSetting object 
		/// given the pageType. It will create this pageSetting object 
		/// from the default data available for that page.
		/// </summary>
		/// <param name="pageType"> pageType.</param>
		/// <returns>
		/// Returns the pageSettings object with all the keySetting.
		/// </returns>
		public PageSettings GetDefaultPageSettings(int pageType)
		{			
			PageSettings pageSettings      = null;

			// An empty map skips the lookup entirely and the method returns null, the same result
			// as a page type with no entries.
			if(s_pageSettingData.KeyCount != 0)
			{
				// even if this page doesnot exist return value will be null.
				ArrayList keySettingElementList = (ArrayList) s_pageSettingData[pageType.ToString()];

				// null check of the returned array list
				if(keySettingElementList != null)
				{
					// this function will do the operation where all the keySetting for a page-
					// is converted into a pageSetting class.
					pageSettings = createPageSettingsList(keySettingElementList);
				}
			}
			// return back the pageSettings
			return pageSettings;
		}

		/// <summary>
		/// This function will create and return a pageSetting object 
		/// given the keySetting Element Array List. It will create this pageSetting object 
		/// from the default data available for that page.
		/// </summary>
		/// <param name="keySettingElementList"> keySettingElementList.</param>
		/// <returns>
		/// Returns the pageSettings object with all the keySetting.
		/// </returns>
		protected virtual PageSettings createPageSettingsList(ArrayList keySettingElementList)
		{
			// The base returns an empty PageSettings; derived factories override this to fill it
			// from the element list.
			return new PageSettings();
		}

		/// <summary>
		/// This function will return back the default setting available for the key setting string
		/// passed for this page.
		/// </summary>
		/// <param name="key">key setting string.</param>
		/// <returns>
		/// Returns back the defaultSetting for the key.
		/// </returns>
		public virtual SettingElement GetDefaultKeySetting(string key)
		{
			// The base has no defaults for any key and always returns null.
			return null;
		}
		
		/// <summary>
		/// This function will take the keySetting element passed and create a settings element out of this,
		/// such that it can be stored in persistency.
		/// </summary>
		/// <param name="keySettingElement">keySettingsElement.</param>
		/// <returns>
		/// Returns back the SettingElement for the key.
		/// </returns>
		protected virtual SettingElement createKeySetting(KeySettingElement keySettingElement)
		{
			// Unknown key types fall through to the default case and yield null, so callers must
			// check the result.
			SettingElement setting = null;

			// this is the key type
			switch(keySettingElement.KeyType)
			{
				case KeySettingType.LONG :
					// The double value is truncated toward zero by the int cast, e.g. 3.9 becomes
					// 3; a NaN or out-of-range value gives an unspecified int rather than an
					// error.
					setting = new SettingElementLong(keySettingElement.PersistencyFlag,(int) keySettingElement.KeyNumericValue);
				break;

				case KeySettingType.BOOL :
					// Bool and double settings receive the numeric value uncast, leaving the
					// conversion to their constructors.
					setting = new SettingElementBool(keySettingElement.PersistencyFlag,keySettingElement.KeyNumericValue);           
				break;

				case KeySettingType.STRING	:
					setting = new SettingElementString(keySettingElement.PersistencyFlag,keySettingElement.KeyStringValue);
				break;

				case KeySettingType.DOUBLE:
					setting = new SettingElementDouble(keySettingElement.PersistencyFlag,keySettingElement.KeyNumericValue);           
				break;
					
				case KeySettingType.INT64 :
					// Casting to Int64 truncates the same way, e.g. -2.7 becomes -2.
					setting = new SettingElementInt64(keySettingElement.PersistencyFlag,(Int64) keySettingElement.KeyNumericValue);           
				break;
							
				default:
	                setting = null;
				break;
			}
			return setting;
		}
	}
}
