namespace Ralsanex.Catalog.Optical.Cuif.Views.AutoNaming
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using Ralsanex.Catalog.Optical.Model.AutoNaming;
    using Ralsanex.Catalog.Optical.Properties;
    using Ralsanex.Catalog.Optical.Services;

    class AutoNamingConfigDisplay
    {
        private string _increment;
        private string _incrementStart;
        private string _incrementStop;

        /// <summary>
        /// Config ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Name of the custom field.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// User value of the custom field.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// User value of the custom field 2.
        /// </summary>
        public string Value2 { get; set; }

        /// <summary>
        /// Increment to use.
        /// </summary>
        public string Increment
        {
            get
            {
                int i;
                // Text that does not parse as an Int32, including null or empty, is returned
                // unchanged so the user's entry still shows.
                if (!Int32.TryParse(_increment, out i))
                {
                    return _increment;
                }
                // A numeric value is re-rendered with IncrementFormat after each placeholder
                // symbol becomes "0", so every placeholder pads with a leading zero. With a
                // four-symbol format, a stored 7 reads as "0007".
                return string.Format("{0:" + IncrementFormat.Replace(Resources.InvariantSymbolDieze, "0") + "}", i);
            }
            set { _increment = value; }
        }

        /// <summary>
        /// Include value in filename auto generation.
        /// </summary>
        public bool IncludeInGeneration { get; set; }

        /// <summary>
        /// Value is read only.
        /// </summary>
        public bool ReadOnlyValue { get; set; }

        /// <summary>
        /// Don't allow changes to increment value.
        /// </summary>
        public bool ReadOnlyIncrement { get; set; }

        /// <summary>
        /// Increment is supported
        /// </summary>
        public bool SupportIncrement { get; set; }

        /// <summary>
        /// Increment is automatic
        /// </summary>
        public bool AutoIncrement { get; set; }

        /// <summary>
        /// Include in filename checkbox is read only.
        /// </summary>
        public bool ReadOnlyIncludeInFilename { get; set; }

        /// <summary>
        /// UI Should use a ComboBox for value textbox.
        /// </summary>
        public bool UseComboBoxInValueField { get; set; }

        /// <summary>
        /// Contains the ComboBox items.
        /// </summary>
        public List<object> ValueFieldObjectData { get; set; }

        /// <summary>
        /// System does not support custom name, custom fields have fixed names (like CWL).
        /// </summary>
        public bool ReadOnlyName { get; set; }

        /// <summary>
        /// UI Should use a ComboBox for name field.
        /// </summary>
        public bool UseComboBoxInNameField { get; set; }

        /// <summary>
        /// All alternative names.
        /// </summary>
        public List<object> NameFieldObjectData { get; set; }

        /// <summary>
        /// Max length of custom name string.
        /// </summary>
        public int MaxNameLength { get; set; }

        /// <summary>
        /// Internal or external custom field icon.
        /// </summary>
        public Bitmap CustomFieldImage
        {
            get
            {
                // The icon depends only on ReadOnlyName.
                return ReadOnlyName ? Cuif.Properties.Resources.NoCustomFieldEdit : Cuif.Properties.Resources.CustomFieldEdit;
            }
        }

        /// <summary>
        /// Increment start value
        /// </summary>
        public string IncrementStart
        {
            get
            {
                int i;
                if (!Int32.TryParse(_incrementStart, out i))
                {
                    return _incrementStart;
                }
                // This uses the same padding rule as Increment, so start, stop and current value
                // have the same width in the grid.
                return string.Format("{0:" + IncrementFormat.Replace(Resources.InvariantSymbolDieze, "0") + "}", i);
            }
            set { _incrementStart = value; }
        }
        /// <summary>
        /// Increment stop value
        /// </summary>
        public string IncrementStop
        {
            get
            {
                int i;
                if (!Int32.TryParse(_incrementStop, out i))
                {
                    return _incrementStop;
                }
                // This uses the same padding rule as Increment. Values outside the Int32 range
                // fail to parse and are shown raw.
                return string.Format("{0:" + IncrementFormat.Replace(Resources.InvariantSymbolDieze, "0") + "}", i);
            }
            set { _incrementStop = value; }
        }
        /// <summary>
        /// Increment step value
        /// </summary>
        public string IncrementStep { get; set; }

        /// <summary>
        /// custom increment format string.
        /// </summary>
        public string IncrementFormat { get; set; }

        /// <summary>
        /// Max length of custom field value (string only).
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// Displayable contents of custom name.
        /// </summary>
        public string IndentedName
        {
            get
            {
                string sIndented = string.Empty;
                
                // Two spaces are added per indent level. A level of zero or a negative level adds
                // none.
                for (int i = 0; i < AutoIncrementIndentLevel; i++)
                {
                    sIndented += "  ";
                }
                sIndented += DisplayName;

                return sIndented;
            }
        }
        

        /// <summary>
        /// AutoIncrement config view row indent level.
        /// </summary>
        public int AutoIncrementIndentLevel { get; set; }

        /// <summary>
        /// Displayable contents of custom name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // A None field displays the localized None text instead of its raw name.
                return IsNoneName() ? Resources.AutoNamingNone : Name;
            }
            set
            {
                Name = AutoNamingService.ConvertNoneName(value);
            }
        }

        /// <summary>
        /// The value as it should be known according to custom field set.
        /// </summary>
        public string NameAwareValue
        {
            get
            {
                // While the field is None, its value reads as empty and writes are ignored, so the
                // stored Value stays as it is.
                return IsNoneName() ? string.Empty : Value;
            }
            set
            {
                if (!IsNoneName())
                {
                    Value = value;
                }
            }
        }

        /// <summary>
        /// The value 2 as it should be known according to custom field set.
        /// </summary>
        public string NameAwareValue2
        {
            get
            {
                return IsNoneName() ? string.Empty : Value2;
            }
            set
            {
                if (!IsNoneName())
                {
                    Value2 = value;
                }
            }
        }

        /// <summary>
        /// The increment as it should be known according to custom field set.
        /// </summary>
        public string NameAwareIncrement
        {
            get
            {
                // Reads go through the formatted Increment getter.
                return IsNoneName() ? string.Empty : Increment;
            }
            set
            {
                if (!IsNoneName())
                {
                    Increment = value;
                }
            }
        }

        /// <summary>
        /// The inclusion in generation as it should be known according to custom field set.
        /// </summary>
        public bool NameAwareIncludeInGeneration
        {
            get
            {
                // A None field is never reported as included, whatever the stored flag says.
                return !IsNoneName() && IncludeInGeneration;
            }
            set
            {
                if (!IsNoneName())
                {
                    IncludeInGeneration = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether the custom field is None or not.
        /// </summary>
        /// <returns></returns>
        public bool IsNoneName()
        {
            return AutoNamingService.IsNoneName(Name);
        }

        /// <summary>
        /// Creates the display object list.
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public static List<AutoNamingConfigDisplay> CreateConfigDisplayList(AutoNamingCustomIDConfigurationList configuration)
        {
            var displayList = new List<AutoNamingConfigDisplay>();
            foreach (var config in configuration.AutoNamingCustomIDConfigurations)
            {
                // None-named fields are dropped only when the configuration asks for it. Otherwise
                // they stay in the list and display as the localized None text.
                if (configuration.HideNoneNames && AutoNamingService.IsNoneName(((Ralsanex.Kernos.Optical.CustomID)config.CustomIDConfiguration).Name))
                {
                    continue;
                }

                var item =
                    CreateItem(
                        config,
                        configuration.AutoNamingCustomIDConfigurationsLists.Count > 1
                            ? configuration.AutoNamingCustomIDConfigurationsLists[1].Find(c => c.ID == config.ID)
                            : null);

                displayList.Add(item);
            }
            return displayList;
        }

        /// <summary>
        /// Create increment config display list.
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public static List<AutoNamingConfigDisplay> CreateConfigDisplayIncrementList(AutoNamingCustomIDConfigurationList configuration)
        {
            var displayList = new List<AutoNamingConfigDisplay>();
            // Only fields that support incrementing are listed.
            foreach (var config in configuration.AutoNamingCustomIDConfigurations.Where(c => c.SupportIncrement))
            {
                // None-named fields are skipped here unless their name is fixed. Fixed-name fields
                // stay even when named None.
                if (!config.ReadOnlyName && AutoNamingService.IsNoneName(((Ralsanex.Kernos.Optical.CustomID)config.CustomIDConfiguration).Name))
                {
                    continue;
                }

                var item =
                    CreateItem(
                        config,
                        configuration.AutoNamingCustomIDConfigurationsLists.Count > 1
                            ? configuration.AutoNamingCustomIDConfigurationsLists[1].Find(c => c.ID == config.ID)
                            : null);

                displayList.Add(item);
            }
            return displayList;
        }

        /// <summary>
        /// Create an item from a config.
        /// </summary>
        /// <param name="config"></param>
        /// <param name="config2"></param>
        /// <returns></returns>
        private static AutoNamingConfigDisplay CreateItem(AutoNamingCustomIDConfiguration config, AutoNamingCustomIDConfiguration config2)
        {
            // Every increment value is converted with the invariant culture so that Int32.TryParse
            // in the getters reads it back. A value formatted with the user's culture might fail
            // to parse and would then show unpadded.
            var item = new AutoNamingConfigDisplay
                           {
                               ID = config.ID,
                               DisplayName = ((Ralsanex.Kernos.Optical.CustomID)config.CustomIDConfiguration).Name,
                               Value = ((Ralsanex.Kernos.Optical.CustomID)config.CustomIDConfiguration).Value,
                               Value2 = config2 == null ? null : ((Ralsanex.Kernos.Optical.CustomID)config2.CustomIDConfiguration).Value,
                               IncludeInGeneration = config.IncludeInFileNameGeneration,
                               ReadOnlyValue = config.ReadOnlyValue,
                               ReadOnlyIncrement = config.ReadOnlyIncrement,
                               SupportIncrement = config.SupportIncrement,
                               AutoIncrement = config.CustomIDConfiguration.AutoIncrement,
                               ReadOnlyIncludeInFilename = config.ReadOnlyIncludeInFilename,
                               UseComboBoxInValueField = config.UseComboBoxInValueField,
                               ValueFieldObjectData = (List<object>)config.ValueFieldObjectData,
                               IncrementStart = config.CustomIDConfiguration.IncrementStart.ToString(CultureInfo.InvariantCulture),
                               IncrementStop = config.CustomIDConfiguration.IncrementStop.ToString(CultureInfo.InvariantCulture),
                               IncrementStep = config.CustomIDConfiguration.IncrementStep.ToString(CultureInfo.InvariantCulture),
                               IncrementFormat = config.IncrementFormat,
                               MaxLength = config.MaxValueLength,
                               ReadOnlyName = config.ReadOnlyName,
                               UseComboBoxInNameField = config.UseComboBoxInNameField,
                               NameFieldObjectData = (List<object>)config.NameFieldObjectData,
                               MaxNameLength = config.MaxNameLength
                           };

            // A read-only increment is blanked, which the Increment getter passes through
            // unformatted. Otherwise the current counter is stored as invariant text so the getter
            // can parse it back and pad it.
            item.Increment = config.ReadOnlyIncrement ? string.Empty : config.CurrentIncrement.ToString(CultureInfo.InvariantCulture);

            return item;
        }
    }
}
