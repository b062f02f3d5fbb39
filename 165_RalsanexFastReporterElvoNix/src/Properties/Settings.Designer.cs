// The EC browser's user settings (the generated Settings.Designer.cs is not in the tree): the names its browser and
// filters read and write, typed as their callers use them (column widths as ints, selections as string lists), with
// plain defaults for a first start.
namespace Ralsanex.FastReporter.ElvoNix.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        // Mono writes a setting still at its default as an empty value, which a string setting then reads back as ""
        // (a filter's operators, parameter and limits): such values are handed their default again so that it is written.
        protected override void OnSettingsSaving(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            foreach (global::System.Configuration.SettingsPropertyValue value in PropertyValues)
            {
                // Reading the value first is what marks it as the default.
                if (value.Property.PropertyType == typeof(string) && value.PropertyValue != null && value.UsingDefaultValue)
                    value.PropertyValue = value.PropertyValue;
            }
            base.OnSettingsSaving(sender, e);
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection BUSelection
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["BUSelection"])); }
            set { this["BUSelection"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int BusinessUnitColWidth
        {
            get { return ((int)(this["BusinessUnitColWidth"])); }
            set { this["BusinessUnitColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string CDMaxvalue
        {
            get { return ((string)(this["CDMaxvalue"])); }
            set { this["CDMaxvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string CDMinvalue
        {
            get { return ((string)(this["CDMinvalue"])); }
            set { this["CDMinvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string CDOperator1
        {
            get { return ((string)(this["CDOperator1"])); }
            set { this["CDOperator1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string CDOperator2
        {
            get { return ((string)(this["CDOperator2"])); }
            set { this["CDOperator2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string CDparameters
        {
            get { return ((string)(this["CDparameters"])); }
            set { this["CDparameters"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int CheckInCommentColWidth
        {
            get { return ((int)(this["CheckInCommentColWidth"])); }
            set { this["CheckInCommentColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int CheckOutToColWidth
        {
            get { return ((int)(this["CheckOutToColWidth"])); }
            set { this["CheckOutToColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int ContractorColWidth
        {
            get { return ((int)(this["ContractorColWidth"])); }
            set { this["ContractorColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int CustomerColWidth
        {
            get { return ((int)(this["CustomerColWidth"])); }
            set { this["CustomerColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int DirectionColWidth
        {
            get { return ((int)(this["DirectionColWidth"])); }
            set { this["DirectionColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection ECBrowColumnOrder
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["ECBrowColumnOrder"])); }
            set { this["ECBrowColumnOrder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ECUser
        {
            get { return ((string)(this["ECUser"])); }
            set { this["ECUser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExportPath
        {
            get { return ((string)(this["ExportPath"])); }
            set { this["ExportPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("=")]
        public string FIPOperator
        {
            get { return ((string)(this["FIPOperator"])); }
            set { this["FIPOperator"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Global Pass/Fail")]
        public string FIPParameter
        {
            get { return ((string)(this["FIPParameter"])); }
            set { this["FIPParameter"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Pass")]
        public string FIPStatus
        {
            get { return ((string)(this["FIPStatus"])); }
            set { this["FIPStatus"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string FasTestMaxvalue
        {
            get { return ((string)(this["FasTestMaxvalue"])); }
            set { this["FasTestMaxvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string FasTestMinvalue
        {
            get { return ((string)(this["FasTestMinvalue"])); }
            set { this["FasTestMinvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string FasTestOperator1
        {
            get { return ((string)(this["FasTestOperator1"])); }
            set { this["FasTestOperator1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string FasTestOperator2
        {
            get { return ((string)(this["FasTestOperator2"])); }
            set { this["FasTestOperator2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("All")]
        public string FasTestWavelength
        {
            get { return ((string)(this["FasTestWavelength"])); }
            set { this["FasTestWavelength"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string FasTestparameters
        {
            get { return ((string)(this["FasTestparameters"])); }
            set { this["FasTestparameters"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int FileNameColWidth
        {
            get { return ((int)(this["FileNameColWidth"])); }
            set { this["FileNameColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string ILMaxvalue
        {
            get { return ((string)(this["ILMaxvalue"])); }
            set { this["ILMaxvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string ILMinvalue
        {
            get { return ((string)(this["ILMinvalue"])); }
            set { this["ILMinvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string ILOperator1
        {
            get { return ((string)(this["ILOperator1"])); }
            set { this["ILOperator1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string ILOperator2
        {
            get { return ((string)(this["ILOperator2"])); }
            set { this["ILOperator2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("All")]
        public string ILWavelength
        {
            get { return ((string)(this["ILWavelength"])); }
            set { this["ILWavelength"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string ILparameters
        {
            get { return ((string)(this["ILparameters"])); }
            set { this["ILparameters"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Identifier1NameColWidth
        {
            get { return ((int)(this["Identifier1NameColWidth"])); }
            set { this["Identifier1NameColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Identifier1ValueColWidth
        {
            get { return ((int)(this["Identifier1ValueColWidth"])); }
            set { this["Identifier1ValueColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Identifier2NameColWidth
        {
            get { return ((int)(this["Identifier2NameColWidth"])); }
            set { this["Identifier2NameColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Identifier2ValueColWidth
        {
            get { return ((int)(this["Identifier2ValueColWidth"])); }
            set { this["Identifier2ValueColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Identifier3NameColWidth
        {
            get { return ((int)(this["Identifier3NameColWidth"])); }
            set { this["Identifier3NameColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Identifier3ValueColWidth
        {
            get { return ((int)(this["Identifier3ValueColWidth"])); }
            set { this["Identifier3ValueColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Identifier4NameColWidth
        {
            get { return ((int)(this["Identifier4NameColWidth"])); }
            set { this["Identifier4NameColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Identifier4ValueColWidth
        {
            get { return ((int)(this["Identifier4ValueColWidth"])); }
            set { this["Identifier4ValueColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Identifier5NameColWidth
        {
            get { return ((int)(this["Identifier5NameColWidth"])); }
            set { this["Identifier5NameColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Identifier5ValueColWidth
        {
            get { return ((int)(this["Identifier5ValueColWidth"])); }
            set { this["Identifier5ValueColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int JobIDColWidth
        {
            get { return ((int)(this["JobIDColWidth"])); }
            set { this["JobIDColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection MeasurementSelection
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["MeasurementSelection"])); }
            set { this["MeasurementSelection"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int ModifiedByColWidth
        {
            get { return ((int)(this["ModifiedByColWidth"])); }
            set { this["ModifiedByColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string OPMMaxvalue
        {
            get { return ((string)(this["OPMMaxvalue"])); }
            set { this["OPMMaxvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string OPMMinvalue
        {
            get { return ((string)(this["OPMMinvalue"])); }
            set { this["OPMMinvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string OPMOperator1
        {
            get { return ((string)(this["OPMOperator1"])); }
            set { this["OPMOperator1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string OPMOperator2
        {
            get { return ((string)(this["OPMOperator2"])); }
            set { this["OPMOperator2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("All")]
        public string OPMWavelength
        {
            get { return ((string)(this["OPMWavelength"])); }
            set { this["OPMWavelength"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string OPMparameters
        {
            get { return ((string)(this["OPMparameters"])); }
            set { this["OPMparameters"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string ORLMaxvalue
        {
            get { return ((string)(this["ORLMaxvalue"])); }
            set { this["ORLMaxvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string ORLMinvalue
        {
            get { return ((string)(this["ORLMinvalue"])); }
            set { this["ORLMinvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string ORLOperator1
        {
            get { return ((string)(this["ORLOperator1"])); }
            set { this["ORLOperator1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string ORLOperator2
        {
            get { return ((string)(this["ORLOperator2"])); }
            set { this["ORLOperator2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("All")]
        public string ORLWavelength
        {
            get { return ((string)(this["ORLWavelength"])); }
            set { this["ORLWavelength"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string ORLparameters
        {
            get { return ((string)(this["ORLparameters"])); }
            set { this["ORLparameters"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("All")]
        public string OTDRDirection
        {
            get { return ((string)(this["OTDRDirection"])); }
            set { this["OTDRDirection"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string OTDRMaxvalue
        {
            get { return ((string)(this["OTDRMaxvalue"])); }
            set { this["OTDRMaxvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string OTDRMinvalue
        {
            get { return ((string)(this["OTDRMinvalue"])); }
            set { this["OTDRMinvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string OTDROperator1
        {
            get { return ((string)(this["OTDROperator1"])); }
            set { this["OTDROperator1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string OTDROperator2
        {
            get { return ((string)(this["OTDROperator2"])); }
            set { this["OTDROperator2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("All")]
        public string OTDRWavelength
        {
            get { return ((string)(this["OTDRWavelength"])); }
            set { this["OTDRWavelength"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string OTDRparameters
        {
            get { return ((string)(this["OTDRparameters"])); }
            set { this["OTDRparameters"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int OperatorAColWidth
        {
            get { return ((int)(this["OperatorAColWidth"])); }
            set { this["OperatorAColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string PMDMaxvalue
        {
            get { return ((string)(this["PMDMaxvalue"])); }
            set { this["PMDMaxvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string PMDMinvalue
        {
            get { return ((string)(this["PMDMinvalue"])); }
            set { this["PMDMinvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string PMDOperator1
        {
            get { return ((string)(this["PMDOperator1"])); }
            set { this["PMDOperator1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string PMDOperator2
        {
            get { return ((string)(this["PMDOperator2"])); }
            set { this["PMDOperator2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string PMDparameters
        {
            get { return ((string)(this["PMDparameters"])); }
            set { this["PMDparameters"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SortByColumn
        {
            get { return ((string)(this["SortByColumn"])); }
            set { this["SortByColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int StatusColWidth
        {
            get { return ((int)(this["StatusColWidth"])); }
            set { this["StatusColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int TestTypeColWidth
        {
            get { return ((int)(this["TestTypeColWidth"])); }
            set { this["TestTypeColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TimePeriod
        {
            get { return ((string)(this["TimePeriod"])); }
            set { this["TimePeriod"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int TimeStampColWidth
        {
            get { return ((int)(this["TimeStampColWidth"])); }
            set { this["TimeStampColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int WaveLengthColWidth
        {
            get { return ((int)(this["WaveLengthColWidth"])); }
            set { this["WaveLengthColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("All")]
        public string iOLMDirection
        {
            get { return ((string)(this["iOLMDirection"])); }
            set { this["iOLMDirection"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string iOLMMaxvalue
        {
            get { return ((string)(this["iOLMMaxvalue"])); }
            set { this["iOLMMaxvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string iOLMMinvalue
        {
            get { return ((string)(this["iOLMMinvalue"])); }
            set { this["iOLMMinvalue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string iOLMOperator1
        {
            get { return ((string)(this["iOLMOperator1"])); }
            set { this["iOLMOperator1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string iOLMOperator2
        {
            get { return ((string)(this["iOLMOperator2"])); }
            set { this["iOLMOperator2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string iOLMparameters
        {
            get { return ((string)(this["iOLMparameters"])); }
            set { this["iOLMparameters"] = value; }
        }
    }
}
