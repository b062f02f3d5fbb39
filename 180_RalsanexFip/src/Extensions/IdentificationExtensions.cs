using System.Linq;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Utility;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Extensions
{
    /// <summary>
    /// Extensions used to update the identification, data and configurations,
    /// and their interaction.
    /// </summary>
    public static class IdentificationExtensions
    {
        /// <summary>
        /// These are the minimum counts needed to keep existing identification data; each matches
        /// the five fields that UpdateCustomIDCollections builds.
        /// </summary>
        internal const int NB_MIN_CUSTOM_IDS = 5;
        internal const int NB_MIN_CUSTOM_ID_CONFIGS = 5;

        private static readonly string CableIdName;
        private static readonly string FiberIdName;
        private static readonly string LocationAName;
        private static readonly string LocationBName;
        private static readonly string ConnectorIdName;

        /// <summary>
        /// Field names are read from resources once per process, so a culture change after first
        /// use does not update them.
        /// </summary>
        static IdentificationExtensions()
        {
            CableIdName = Resources.Properties.Base.Resources.FieldNameCableID;
            FiberIdName = Resources.Properties.Base.Resources.FieldNameFiberID;
            LocationAName = Resources.Properties.Base.Resources.FieldNameLocationA;
            LocationBName = Resources.Properties.Base.Resources.FieldNameLocationB;
            ConnectorIdName = Resources.Properties.Base.Resources.FieldNameConnectorID;
        }

        /// <summary>
        /// Update all none field names in the custom ID data.
        /// </summary>
        public static void UpdateNoneField(this CmaxV2Measure measure)
        {
            UpdateNoneField<CmaxV2Measure>(measure);
        }

        /// <summary>
        /// Update all none field names in the custom ID data.
        /// </summary>
        public static void UpdateNoneField(this CmaxV2MultiMeasures3Images measure)
        {
            UpdateNoneField<CmaxV2MultiMeasures3Images>(measure);
        }

        /// <summary>
        /// Update all none field names in the custom ID data.
        /// </summary>
        public static void UpdateNoneField<T>(this T measure) where T : Measure, ICmaxMeasureInformation
        {
            // The configuration list is read here but not updated; only the custom ID names are
            // replaced.
            var ids = measure.CustomIDConfigurationList;
            foreach (var data in measure.CustomIDList)
            {
                // Names matching a placeholder name are replaced with the localized "none"
                // auto-naming text.
                if (NoneNames.ContainsNonEmpty(data.Name))
                {
                    data.Name = Resources.Properties.Fip.Resources.AutoNamingNone;
                }
            }
        }

        /// <summary>
        /// Update all custom ID and configuration based objects to the new default settings. While updating, if
        /// Atleast the minimum number of custom IDs and configs are found, the identification values will be
        /// preserved.
        /// </summary>
        public static void UpdateCustomIDCollections(this CmaxV2Measure measure)
        {
            UpdateCustomIDCollections<CmaxV2Measure>(measure);
        }

        /// <summary>
        /// Update all custom ID and configuration based objects to the new default settings. While updating, if
        /// Atleast the minimum number of custom IDs and configs are found, the identification values will be
        /// preserved.
        /// </summary>
        public static void UpdateCustomIDCollections(this CmaxV2MultiMeasures3Images measure)
        {
            UpdateCustomIDCollections<CmaxV2MultiMeasures3Images>(measure);
        }

        /// <summary>
        /// Update all custom ID and configuration based objects to the new default settings. While updating, if
        /// Atleast the minimum number of custom IDs and configs are found, the identification values will be
        /// preserved.
        /// </summary>
        public static void UpdateCustomIDCollections<T>(this T measure) where T : Measure, ICmaxMeasureInformation
        {
            if (measure.CustomIDList != null && measure.CustomIDConfigurationList != null)
            {
                int count = measure.CustomIDList.OfType<FipCustomID>().Count();
                int config = measure.CustomIDConfigurationList.OfType<FipCustomIDConfiguration>().Count();
                // Existing identification data is kept only when both lists hold at least five
                // entries and at least five of each are the FIP types. A list with five entries of
                // another type still gets rebuilt.
                if (measure.CustomIDList.Count >= NB_MIN_CUSTOM_IDS && measure.CustomIDConfigurationList.Count >= NB_MIN_CUSTOM_ID_CONFIGS
                    && count >= NB_MIN_CUSTOM_IDS && config >= NB_MIN_CUSTOM_ID_CONFIGS)
                {
                    // The kept collections only have their placeholder names cleared to empty.
                    ClearNoneNames<T>(measure);
                    return;
                }
            }
            // From here on, any existing IDs and configurations are discarded and rebuilt from the
            // cable, fiber and connector information.
            measure.CustomIDList = new CustomIDCollection();
            measure.CustomIDConfigurationList = new CustomIDConfigurationCollection();

            // The five fields are added in a fixed order, with indexes 0 to 4 and original fields
            // 6 to 9 plus the connector field. Missing cable or fiber information gives empty
            // values.
            AddCustomID<T>(measure, new FipCustomIDConfiguration(CableIdName, measure.CableInformation != null ? measure.CableInformation.Id : string.Empty, 0, 6), false);
            // The fiber ID is the only field with an incrementer, counting from 1 by 1 up to 999.
            // AddCustomID can raise this stop to fit the fiber suffix.
            AddCustomID<T>(measure, new FipCustomIDConfiguration(FiberIdName, measure.FiberInformation != null ? measure.FiberInformation.Id : string.Empty, 1, 7, readOnlyName: false, autoIncrement: true, start: 1, step: 1, stop: 999), false);
            AddCustomID<T>(measure, new FipCustomIDConfiguration(LocationAName, measure.FiberInformation != null ? measure.FiberInformation.LocationA : string.Empty, 2, 8), false);
            AddCustomID<T>(measure, new FipCustomIDConfiguration(LocationBName, measure.FiberInformation != null ? measure.FiberInformation.LocationB : string.Empty, 3, 9), false);
            AddCustomID<T>(measure, new FipCustomIDConfiguration(ConnectorIdName, measure.ConnectorId, 4, FipAutoNamingField.ConnectorId.ToAppSpecificField()), false);
        }

        private static void AddCustomID(this CmaxV2Measure measure, FipCustomIDConfiguration config, bool configOnly)
        {
            AddCustomID<CmaxV2Measure>(measure, config, configOnly);
        }
        
        private static void AddCustomID(this CmaxV2MultiMeasures3Images measure, FipCustomIDConfiguration config, bool configOnly)
        {
            AddCustomID<CmaxV2MultiMeasures3Images>(measure, config, configOnly);
        }

        private static void AddCustomID<T>(this T measure, FipCustomIDConfiguration config, bool configOnly) where T : Measure, ICmaxMeasureInformation
        {
            // When configOnly is true, only the configuration is stored and no matching custom ID
            // is created.
            if (!configOnly)
            {
                measure.CustomIDList.Add(new FipCustomID(config));
            }
            // Only the fiber field (original field 7) carries the fiber suffix, and only when both
            // its value and the suffix are non-empty.
            if (config.OriginalField == 7 && !string.IsNullOrEmpty(config.Value) && !string.IsNullOrEmpty(measure.FiberSuffix))
            {
                // We need to update the suffix to not contain it since it was added as part of the template process.  We need to use the value
                // that is in the template to do that and if the value is bigger, we need to make sure the stop is accurate.  The user can
                // override the value easier after the template instead of having to try and change the value but not the incrementer.
                config.Value = config.Value.Replace(measure.FiberSuffix, string.Empty);

                int val;
                // A suffix that does not parse leaves val at 0, so the increment stop is kept as
                // is.
                int.TryParse(measure.FiberSuffix.Trim().TrimStart('0'), out val);
                // Each pass appends a 9 to the stop, widening it by one digit. For example, a
                // suffix of "01234" parses to 1234, so the stop of 999 grows to 9999.
                while (val > config.IncrementStop)
                {
                    config.IncrementStop = (config.IncrementStop * 10) + 9;
                }
            }
            measure.CustomIDConfigurationList.Add(config);
        }

        private static void ClearNoneNames(this CmaxV2Measure measure)
        {
            ClearNoneNames<CmaxV2Measure>(measure);
        }

        private static void ClearNoneNames(this CmaxV2MultiMeasures3Images measure)
        {
            ClearNoneNames<CmaxV2MultiMeasures3Images>(measure);
        }

        private static void ClearNoneNames<T>(this T measure) where T : Measure, ICmaxMeasureInformation
        {
            // Placeholder names are blanked in both the ID list and the configuration list.
            foreach (var data in measure.CustomIDList)
            {
                if (NoneNames.ContainsNonEmpty(data.Name))
                {
                    data.Name = string.Empty;
                }
            }
            foreach (var id in measure.CustomIDConfigurationList)
            {
                if (NoneNames.ContainsNonEmpty(id.Name))
                {
                    id.Name = string.Empty;
                }
            }
        }
    }
}
