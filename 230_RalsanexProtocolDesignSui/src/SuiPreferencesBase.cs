/*
 * Holds three display preferences (time format, time zone and test-time display mode) as
 * SettingSUIPreferences entries in a Hashtable, keyed by an enum and stored under paths built from
 * the application XML path. The getters read the stored integer and fall back to ISO or zero. The
 * setters act only on a real change: they store the value, save through m_suiPreferencesMgr,
 * update or rebuild the time formatter and raise TimeDisplayOptionsChanged. Serialize replaces the
 * whole preferences node with every setting, and Deserialize loads each one back.
 */
namespace Ralsanex.Protocol.Design.Sui
{
	using System;
	using System.Collections;
	using Ralsanex.Kernos.Globalization;
	using Ralsanex.Protocol.Services.Persistency;
	using Ralsanex.Protocol.Services.Presentation;

	public class SuiPreferencesBase : ISerializableDataContainer
	{
		#region protected members

		protected enum SuiPreferencesIndexBase
		{
			TimeFormat               = 0x0000,
			Timezone                 = 0x0001,
			TestTimeDisplayMode      = 0x0002,
			MaxSuiPreferencesIndexBase    = 1000
		}
		/// <summary>
		/// Must be assigned before any setter changes a value, since each setter calls Save on it.
		/// </summary>
		protected SuiPreferencesMgr m_suiPreferencesMgr;
		protected string m_xmlPreferencesPath;
		protected Hashtable m_arSUIPreferences;
		#endregion //protected Members
		
		#region public members

		public event TimeDisplayOptionsEventHandler TimeDisplayOptionsChanged;

		#endregion //public members

		#region protected members

		protected FormatterDisplayTime m_formatterDisplayTime = null;
		
		#endregion // protected members

		#region constructor/destroctor

		public SuiPreferencesBase()
		{
			// With an application path P, the settings live at P.SUIPREFERENCES.TimeFormat,
			// P.SUIPREFERENCES.Timezone and P.SUIPREFERENCES.TestTimeDisplayMode.
			this.m_xmlPreferencesPath = SuiBase.Instance.XMLApplicationPath + ".SUIPREFERENCES";
			this.m_arSUIPreferences = new Hashtable();

			SettingSUIPreferences tempestPreferences = null;
			// The defaults are ISO for the time format and zero for the time zone and test-time
			// mode; Hashtable.Add throws on a duplicate key, so each key is registered exactly
			// once.
			tempestPreferences = new SettingSUIPreferences(this.m_xmlPreferencesPath + ".TimeFormat", (int)(TimeFormatType.ISO));
			this.m_arSUIPreferences.Add(SuiPreferencesIndexBase.TimeFormat, tempestPreferences);
			tempestPreferences = new SettingSUIPreferences(this.m_xmlPreferencesPath + ".Timezone", 0);
			this.m_arSUIPreferences.Add(SuiPreferencesIndexBase.Timezone, tempestPreferences);
			tempestPreferences = new SettingSUIPreferences(this.m_xmlPreferencesPath + ".TestTimeDisplayMode", 0);
			this.m_arSUIPreferences.Add(SuiPreferencesIndexBase.TestTimeDisplayMode, tempestPreferences);

			// Create the FormatterDisplayTime object
			InitializeFormatedDisplay();
		}

		#endregion // constructor/destroctor

		#region public methods

		public SuiPreferencesMgr SuiPreferencesMgr 
		{
			get { return this.m_suiPreferencesMgr; }
		}
		public FormatterDisplayTime FormatterDisplayTimeInstance
		{
			get { return this.m_formatterDisplayTime; }
		}

		public TimeFormatType TimeFormat 
		{ 
			get
			{
				int timeFormat = (int)(TimeFormatType.ISO);

				// Falls back to ISO when the key is missing or its setting is null;
				// Convert.ToInt32 turns whatever object Value holds into the enum's integer.
				if (this.m_arSUIPreferences.ContainsKey(SuiPreferencesIndexBase.TimeFormat))
				{
					SettingSUIPreferences setting = (SettingSUIPreferences) this.m_arSUIPreferences[SuiPreferencesIndexBase.TimeFormat];
					if (setting != null)
					{
						timeFormat = Convert.ToInt32(setting.Value);
					}
				}

				return (TimeFormatType)timeFormat;
			}	

			set
			{
				// Comparing with the stored value means an unchanged assignment neither saves nor
				// fires the event.
				if (TimeFormat != value)
				{
					SettingSUIPreferences setting = (SettingSUIPreferences) this.m_arSUIPreferences[SuiPreferencesIndexBase.TimeFormat];
					// The value is stored before InitializeFormatedDisplay runs, because that
					// method reads TimeFormat back from the table to pick the formatter.
					setting.Value = (int)value;

					this.m_suiPreferencesMgr.Save();

					// Re-create the FormatterDisplayTime object and fire the event to parent views using it
					InitializeFormatedDisplay();
					this.fireTimeDisplayOptionsEvent();
				}
			}
		}
		public TimeZoneType Timezone 
		{ 
			get
			{
				int timezone = 0;

				if (this.m_arSUIPreferences.ContainsKey(SuiPreferencesIndexBase.Timezone))
				{
					SettingSUIPreferences setting = (SettingSUIPreferences) this.m_arSUIPreferences[SuiPreferencesIndexBase.Timezone];
					if (setting != null)
					{
						timezone = Convert.ToInt32(setting.Value);
					}
				}

				return (TimeZoneType)timezone;
			}

			set
			{
				if (Timezone != value)
				{
					SettingSUIPreferences setting = (SettingSUIPreferences) this.m_arSUIPreferences[SuiPreferencesIndexBase.Timezone];
					// Unlike TimeFormat, a time zone change only updates the existing formatter
					// and does not recreate it.
					setting.Value = (int)value;

					this.m_suiPreferencesMgr.Save();

					// Update current formatter
					if (this.m_formatterDisplayTime != null)
					{
						this.m_formatterDisplayTime.TimeZoneDisplay = value;
					}

					// fire event to views
					this.fireTimeDisplayOptionsEvent();
				}
			}
		}
		public TestTimeDisplayType TestTimeDisplayMode 
		{ 
			get
			{
				int iValue = 0;

				if (this.m_arSUIPreferences.ContainsKey(SuiPreferencesIndexBase.TestTimeDisplayMode))
				{
					SettingSUIPreferences setting = (SettingSUIPreferences) this.m_arSUIPreferences[SuiPreferencesIndexBase.TestTimeDisplayMode];
					if (setting != null)
					{
						iValue = Convert.ToInt32(setting.Value);
					}
				}

				return (TestTimeDisplayType)iValue;
			}

			set
			{
				if (TestTimeDisplayMode != value)
				{
					SettingSUIPreferences setting = (SettingSUIPreferences) this.m_arSUIPreferences[SuiPreferencesIndexBase.TestTimeDisplayMode];
					// Same order as Timezone: store, save, patch the current formatter, then
					// notify.
					setting.Value = (int)value;

					this.m_suiPreferencesMgr.Save();

					// Update current formatter
					if (this.m_formatterDisplayTime != null)
					{
						this.m_formatterDisplayTime.TestTimeDisplayMode = value;
					}

					// fire event to views
					this.fireTimeDisplayOptionsEvent();
				}
			}
		}

		#endregion //public methods

		#region protected methods
		/// <summary>
		/// Rebuilds the formatter for the current TimeFormat, then copies Timezone and
		/// TestTimeDisplayMode onto it, so the new formatter reflects all three stored preferences.
		/// </summary>
		protected void InitializeFormatedDisplay()
		{
			// Create the FormatterDisplayTime object
			this.createFormatterDisplayTime(this.TimeFormat);

			// Set TimeZone and TestTimeDisplayMode on Formatter object
			if (this.m_formatterDisplayTime != null)
			{
				this.m_formatterDisplayTime.TimeZoneDisplay = this.Timezone;
				this.m_formatterDisplayTime.TestTimeDisplayMode = this.TestTimeDisplayMode;
			}
		}

		#endregion // protected methods

		#region private methods

		private void fireTimeDisplayOptionsEvent()
		{
			// Does nothing when no handler is attached; otherwise each field of the args is filled
			// from the table.
			if (this.TimeDisplayOptionsChanged != null)
			{
				TimeDisplayOptionsEventArgs args = new TimeDisplayOptionsEventArgs();

				// TimeFormat
				SettingSUIPreferences setting = (SettingSUIPreferences) this.m_arSUIPreferences[SuiPreferencesIndexBase.TimeFormat];
				if (setting != null)
				{
					// Enum.Parse on the value's string accepts a numeric string such as "1" or a
					// member name, matched case-sensitively because ignoreCase is false.
					args.TimeFormat = (TimeFormatType)Enum.Parse(typeof(TimeFormatType), setting.Value.ToString(), false);
				}

				// TimeZone
				setting = (SettingSUIPreferences)this.m_arSUIPreferences[SuiPreferencesIndexBase.Timezone];
				if (setting != null)
				{
					args.Timezone = (TimeZoneType)Enum.Parse(typeof(TimeZoneType), setting.Value.ToString(), false);
				}

				// TestTimeDisplayMode
				setting = (SettingSUIPreferences) this.m_arSUIPreferences[SuiPreferencesIndexBase.TestTimeDisplayMode];
				if (setting != null)
				{
					args.TestTimeDisplayMode = (TestTimeDisplayType)Enum.Parse(typeof(TestTimeDisplayType), setting.Value.ToString(), false);
				}

				// fire event
				this.TimeDisplayOptionsChanged(this, args);
			}
		}

		private void createFormatterDisplayTime(TimeFormatType timeFormat)
		{
			// ISO gets the ISO formatter, while USA or any other value falls to the USA formatter,
			// so an unexpected stored number such as 7 still yields a formatter.
			this.m_formatterDisplayTime = null;

			switch(timeFormat)
			{
				case TimeFormatType.ISO:
					this.m_formatterDisplayTime = new FormatterDisplayTimeISO();
					break;
				case TimeFormatType.USA:
				default:
					this.m_formatterDisplayTime = new FormatterDisplayTimeUSA();
					break;
			}
		}

		/// <summary>
		/// Saves to the DataModel object
		/// </summary>
		/// <param name="dataModel">The DataModel object to save to.</param>
		/// <returns>Returns true if successful.</returns>
		public bool Serialize(DataModelWriter dataModel)
		{
			// Remove the existing preferences node.
			if (dataModel.FindNodeFromRoot(this.m_xmlPreferencesPath))
			{
				// Deleting the old node first means the settings are written back into a fresh
				// node rather than merged with earlier contents.
				dataModel.DeleteCurrentNode();
			}

			// Save each setting
			foreach(SettingSUIPreferences setting in this.m_arSUIPreferences.Values)
			{
				setting.Serialize(dataModel);
			}

			// Always reports success; exceptions from setting.Serialize are not caught here.
			return true;
		}		

		
		/// <summary>
		/// Loads data from the DataModel object
		/// </summary>
		/// <param name="dataModel">The DataModel object to load from.</param>
		/// <returns>Returns 1 if successful.</returns>
		public ushort Deserialize(DataModelReader dataModel)
		{
			// Load each setting
			foreach(SettingSUIPreferences setting in this.m_arSUIPreferences.Values)
			{
				setting.Deserialize(dataModel);
			}
			// Returns 1 whatever each setting loaded.
			return 1;
		}

		#endregion // private methods

	}
}
