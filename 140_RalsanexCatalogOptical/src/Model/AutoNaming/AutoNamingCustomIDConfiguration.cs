using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Catalog.Optical.Properties;

namespace Ralsanex.Catalog.Optical.Model.AutoNaming
{
    /// <summary>
    /// Provide configuration of a main field for auto-naming
    /// </summary>
    [Serializable]
    public class AutoNamingCustomIDConfiguration : ISerializableInfo, ICloneable
    {
        #region Fields
        private int _currentIncrement;
        /// <summary>
        /// With the default format the increment is written without padding.
        /// </summary>
        private string _incrementFormat = Resources.InvariantSymbolDieze;
        private bool _editableName;
        private CustomIDConfiguration _customConfig;
        /// <summary>
        /// Combo box contents are not saved and are null after loading.
        /// </summary>
        [NonSerialized]
        private List<object> _valueFieldObjectData;
        [NonSerialized]
        private List<object> _nameFieldObjectData;
        #endregion

        #region Constructor
        public AutoNamingCustomIDConfiguration()
        {
        }

        public AutoNamingCustomIDConfiguration(CustomIDConfiguration customIDConfiguration, bool includeInFileNameGeneration)
        {
            CustomIDConfiguration = customIDConfiguration;
            IncludeInFileNameGeneration = includeInFileNameGeneration;
            DefaultIncludeInFileNameGeneration = includeInFileNameGeneration;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The linked custom id configuration.
        /// </summary>
        /// <remarks>
        /// Setting it brings the current increment back into the configured increment range.
        /// </remarks>
        public CustomIDConfiguration CustomIDConfiguration
        {
            get
            { 
                return _customConfig;
            }
            set
            {
                _customConfig = value;
                // Needs a non-null configuration, since the range check reads its start and stop
                // values.
                ValidateCurrentIncrement();
            }
        }

        /// <summary>
        /// True if the field is included in the file name generation (auto naming)
        /// </summary>
        public bool IncludeInFileNameGeneration { get; set; }

        /// <summary>
        /// Used to indicate the task or other entity related to this configuration
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// The readonly property for the item value. See <see cref="ReadOnlyName"/> if the name field readonly property is required.
        /// </summary>
        public bool ReadOnlyValue { get; set; }

        /// <summary>
        /// The readonly property for the item increment
        /// </summary>
        public bool ReadOnlyIncrement { get; set; }

        /// <summary>
        /// The readonly property for <see cref="IncludeInFileNameGeneration"/>
        /// </summary>
        public bool ReadOnlyIncludeInFilename { get; set; }

        /// <summary>
        /// The maximum size of the item value.
        /// </summary>
        public int MaxValueLength { get; set; }

        /// <summary>
        /// The current value of the auto increment (ignored when auto increment is disabled).
        /// </summary>
        public int CurrentIncrement
        {
            // Setting this directly does no range check; only assigning CustomIDConfiguration
            // brings it back into range.
            get
            {
                return _currentIncrement;
            }
            set
            {
                _currentIncrement = value;
            }
        }

        /// <summary>
        /// True to use a combo box for the edition of the item value.
        /// </summary>
        /// <remarks>
        /// If true, you must also provide the <see cref="ValueFieldObjectData"/> object which contain
        /// objects to add in the combo box.
        /// </remarks>
        public bool UseComboBoxInValueField { get; set; }

        /// <summary>
        /// List of object to add in the combo box, if <see cref="UseComboBoxInValueField"/> is true.
        /// </summary>
        public List<object> ValueFieldObjectData
        {
            get { return _valueFieldObjectData; }
            set { _valueFieldObjectData = value; }
        }

        /// <summary>
        /// Indicates if the name field readonly property.
        /// </summary>
        /// <remarks>
        /// Always true if the auto naming custom id configuration does not support the name customizing.
        /// </remarks>
        public bool ReadOnlyName
        {
            get
            {
                if (!IsCustomizableNameField)
                {
                    return true;
                }

                // The editable flag is stored inverted, so a new object starts editable when the
                // name is customizable.
                return !_editableName;
            }
            set 
            {
                _editableName = !value;
            }
        }

        /// <summary>
        /// <see langword="true"/> if the name of this custom id configuration can be customized
        /// </summary>
        public bool IsCustomizableNameField { get; set; }

        /// <summary>
        /// List of object to add in the combo box, if <see cref="UseComboBoxInNameField"/> is true.
        /// </summary>
        public List<object> NameFieldObjectData
        {
            get { return _nameFieldObjectData; }
            set { _nameFieldObjectData = value; }
        }

        /// <summary>
        /// True to use a combo box for the edition of the item name.
        /// </summary>
        /// <remarks>
        /// If true, you must also provide the <see cref="NameFieldObjectData"/> object which contain
        /// objects to add in the combo box.
        /// If set to false the TextBox will be used
        /// </remarks>
        public bool UseComboBoxInNameField 
        {
            // A combo box is used only for an editable, customizable name that has at least one
            // choice; otherwise a text box is used.
            get { return IsCustomizableNameField && _editableName && _nameFieldObjectData != null && _nameFieldObjectData.Count > 0; }
        }

        public int MaxNameLength { get; set; }
        #endregion

        #region Non-modifying property
        /// <summary>
        /// ID of this custom id config.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// True if the list support automatic increment.
        /// </summary>
        public bool SupportIncrement { get; set; }

        /// <summary>
        /// The default custom id configuration to apply when a new setup is made.
        /// </summary>
        /// <remarks>This is set by the system.
        /// This property is used to restore original config when a new setup is made or when
        /// user choose to use default config.</remarks>
        public CustomIDConfiguration DefaultCustomIDConfiguration { get; private set; }

        /// <summary>
        /// Defaut include in file name generation
        /// </summary>
        public bool DefaultIncludeInFileNameGeneration { get; private set; }

        /// <summary>
        /// This property use to model the increment. Ex: If you define IncrementFormat = "0##"
        /// and CurrentIncrement = 2 then your number will be model to 002. 
        /// If this property is not define and CurrentIncrement = 2 your number will not be model.
        /// </summary>
        public string IncrementFormat
        {
            get { return _incrementFormat; }
            // Null or empty falls back to the default format, so the format is never empty.
            set { _incrementFormat = String.IsNullOrEmpty(value) ? Resources.InvariantSymbolDieze : value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns the value, with the formatted increment appended only when the caller asks, the
        /// list supports increments and auto increment is on.
        /// </summary>
        public string GetValue(bool applyIncrement, bool padIncrement)
        {
            if (applyIncrement && SupportIncrement && CustomIDConfiguration.AutoIncrement)
            {
                string increment = CreateFormattedIncrement();
                
                // A one-character format, the default among them, is never padded; an empty
                // increment stays empty.
                if (padIncrement && IncrementFormat.Length != 1 && !string.IsNullOrEmpty(increment))
                {
                    // Pad the increment with '0' on the left up to the number of figures of the
                    // largest increment value, so that all generated values have the same size.
                    int incrementMaxValue = Math.Max(CustomIDConfiguration.IncrementStart, CustomIDConfiguration.IncrementStop);
                    // With start 1 and stop 99, pad size is 2, so increment 5 becomes "05" and the
                    // value "A" gives "A05".
                    int padSize = incrementMaxValue.ToString(CultureInfo.InvariantCulture).Length;

                    increment = increment.PadLeft(padSize, '0');
                }

                return CustomIDConfiguration.Value + increment;
            }
            
            return CustomIDConfiguration.Value;
        }

        private string CreateFormattedIncrement()
        {
            // Increments below 1 add nothing to the name.
            if (CurrentIncrement < 1)
                return string.Empty;

            // Each default format symbol becomes a zero digit placeholder: "0##" gives "000", so 2
            // gives "002".
            string format = IncrementFormat.Replace(Resources.InvariantSymbolDieze, "0");
            const string fullformat = "{0:#FORMAT#}";
            string customFormat = fullformat.Replace("#FORMAT#", format);
            // Invariant culture keeps the digits the same whatever the regional settings.
            string incrementString = string.Format(CultureInfo.InvariantCulture, customFormat, CurrentIncrement);
            return incrementString;
        }

        /// <summary>
        /// Copies only the default configuration and the default include flag; the other settings
        /// are kept.
        /// </summary>
        public void SetDefaultFieldsConfiguration(AutoNamingCustomIDConfiguration defaultConfig)
        {
            // Throws if the source configuration is not a CustomID; cloning keeps later edits to
            // the source out of the default.
            DefaultCustomIDConfiguration = (CustomIDConfiguration)((CustomID)defaultConfig.CustomIDConfiguration).Clone();
            DefaultIncludeInFileNameGeneration = defaultConfig.IncludeInFileNameGeneration;
        }

        public void SetDefaultConfiguration(AutoNamingCustomIDConfiguration defaultConfig)
        {
            DefaultCustomIDConfiguration = (CustomIDConfiguration)((CustomID)defaultConfig.CustomIDConfiguration).Clone();
            DefaultIncludeInFileNameGeneration = defaultConfig.IncludeInFileNameGeneration;
            MaxValueLength = defaultConfig.MaxValueLength;
            ReadOnlyIncludeInFilename = defaultConfig.ReadOnlyIncludeInFilename; 
            ReadOnlyIncrement = defaultConfig.ReadOnlyIncrement;
            ReadOnlyValue = defaultConfig.ReadOnlyValue; 
            SupportIncrement = defaultConfig.SupportIncrement;
            Tag = defaultConfig.Tag;
            UseComboBoxInValueField = defaultConfig.UseComboBoxInValueField;
            // Combo box lists are shared with the source, not copied.
            ValueFieldObjectData = defaultConfig.ValueFieldObjectData; 
            IsCustomizableNameField = defaultConfig.IsCustomizableNameField;
            // Assigned after IsCustomizableNameField so the editable flag copies from the source's
            // effective read-only state.
            ReadOnlyName = defaultConfig.ReadOnlyName;
            NameFieldObjectData = defaultConfig.NameFieldObjectData;
            MaxNameLength = defaultConfig.MaxNameLength;
            IncrementFormat = defaultConfig.IncrementFormat;
        }
        #endregion

        #region Serialisation
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        protected AutoNamingCustomIDConfiguration(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // On the first missing entry the rest are skipped and keep their defaults.
            try
            {
                CustomIDConfiguration = (CustomIDConfiguration)info.GetValue("customIDConfiguration", typeof(CustomIDConfiguration));
                IncludeInFileNameGeneration = info.GetBoolean("includeInFileNameGeneration");
                CurrentIncrement = info.GetInt32("currentIncrement");
                ID = info.GetInt32("id");
                // Set through the field, so a stored null or empty format is kept as is.
                _incrementFormat = info.GetString("incrementFormat");
                SupportIncrement = info.GetBoolean("supportIncrement");
            }
            catch (SerializationException) { }
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("customIDConfiguration", CustomIDConfiguration);
            info.AddValue("includeInFileNameGeneration", IncludeInFileNameGeneration);
            info.AddValue("currentIncrement", CurrentIncrement);
            info.AddValue("id", ID);
            info.AddValue("incrementFormat", _incrementFormat);
            info.AddValue("supportIncrement", SupportIncrement);
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Clone this object
        /// </summary>
        /// <returns>A cloned object</returns>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual object Clone()
        {
            var clone = (AutoNamingCustomIDConfiguration) MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
            // The cast throws if the configuration does not implement ICloneable; a null
            // configuration skips cloning.
            var cloneable = (ICloneable)CustomIDConfiguration;
            if (cloneable != null)
            {
                CustomIDConfiguration = (CustomIDConfiguration)cloneable.Clone();
            }
        }
        #endregion

        #region Static methods
        public static AutoNamingCustomIDConfiguration CreateDefault(string configName, int maxValueLenght)
        {
            var config = new CustomIDConfiguration { Name = configName };
            // The field is left out of file names by default and cannot be incremented.
            return new AutoNamingCustomIDConfiguration(config, false)
            {
                ReadOnlyIncrement = true,
                SupportIncrement = false,
                MaxValueLength = maxValueLenght
            };
        }

        public static AutoNamingCustomIDConfiguration CreateWithDefaultIncrement(string configName, int maxValueLenght, bool autoIncrement)
        {
            // The range runs 1 to 99 in steps of 1, and the field is included in names only when
            // auto increment is on.
            var config = new CustomIDConfiguration
            {
                Name = configName,
                AutoIncrement = autoIncrement,
                IncrementStart = 1,
                IncrementStop = 99,
                IncrementStep = 1,
                Value = string.Empty
            };

            return new AutoNamingCustomIDConfiguration(config, autoIncrement)
            {
                ReadOnlyIncrement = false,
                SupportIncrement = true,
                MaxValueLength = maxValueLenght
            };
        }

        public static AutoNamingCustomIDConfiguration CreateReadOnly(string configName)
        {
            // Zero maximum value length, since the value cannot be edited.
            var config = CreateDefault(configName, 0);
            config.ReadOnlyValue = true;
            return config;
        }

        /// <summary>
        /// Brings the increment back to the start when it lies outside the range; start and stop
        /// can come in either order.
        /// </summary>
        private void ValidateCurrentIncrement()
        {
            if (CustomIDConfiguration.IncrementStart < CustomIDConfiguration.IncrementStop)
            {
                if (CurrentIncrement < CustomIDConfiguration.IncrementStart 
                    || CurrentIncrement > CustomIDConfiguration.IncrementStop)
                {
                    CurrentIncrement = CustomIDConfiguration.IncrementStart;
                }
            }
            else
            {
                // Descending range: valid values lie from stop up to start.
                if (CurrentIncrement > CustomIDConfiguration.IncrementStart
                    || CurrentIncrement < CustomIDConfiguration.IncrementStop)
                {
                    CurrentIncrement = CustomIDConfiguration.IncrementStart;
                }
            }
        }
        #endregion
    }
}
