/*
 * Holds the OTDR data for one test configuration and keeps its power-meter thresholds in step with
 * the shared main configuration from the context's ConfigurationStorageService. The constructor
 * resolves that service first, then installs fresh OtdrData. If that data has no PM measure yet,
 * the constructor seeds one with the main configuration's threshold group.
 * UpdateThresholdInOtdrData later points the first measure at the main threshold group, building
 * per-wavelength defaults when that group has no elements, and UpdateMainConfigurationPMThreshold
 * copies the first measure's thresholds back. Replacing OtdrData raises OtdrDataConfigChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Catalog.Otdr.Services;
using Ralsanex.Catalog.OtdrInstrument;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr
{
    /// <summary>
    /// Store all information about measurements and instruments setup
    /// for a test configuration.
    /// </summary>
    public class OtdrTestConfiguration : ISerializableInfo, ICloneable
    {
        #region Variables membres
        private OtdrData otdrData;
        private readonly ConfigurationStorageService configurationStorageService;
        private readonly BasicPMThresholdGroup pmthresholdConfiguration;
        #endregion Variables membres

        #region Evenements publics

        public event EventHandler OtdrDataConfigChanged;

        #endregion Evenements publics


        #region Propriétés publiques
        public string MetadataID
        {
            get;
            set;
        }

        #endregion Propriétés publiques

        #region Constructeurs et destructeur

        public OtdrTestConfiguration()
        {
            // Must come first, because UpdateConfigurationPMThreshold below reads the main
            // configuration through this service.
            configurationStorageService = Context.Get<ConfigurationStorageService>();
            OtdrData = new OtdrData();
            UpdateConfigurationPMThreshold();
        }

        #endregion Constructeurs et destructeur

        #region Propriétés OtdrData

        /// <summary>
        /// Get and set the data for the actions.
        /// </summary>
        public OtdrData OtdrData
        {
            get
            {
                return otdrData;
            }
            set
            {
                otdrData = value;
                // Fires on every assignment, even when the same instance is assigned again.
                FireOtdrDataConfigChanged();
            }
        }
        #endregion Propriétés OtdrData

        #region OtdrData

        private void FireOtdrDataConfigChanged()
        {
            if (OtdrDataConfigChanged != null)
                OtdrDataConfigChanged.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Clone
        /// <summary>
        /// MemberwiseClone shares the storage service and copies the event's subscriber list. Only
        /// OtdrData is deep-cloned, and it is assigned to the field directly, so creating the clone
        /// raises no OtdrDataConfigChanged.
        /// </summary>
        public object Clone()
        {
            OtdrTestConfiguration clone = (OtdrTestConfiguration) this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        #endregion Clone
        #region ISerializable Members

        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
        }


        #endregion ISerializable Members
        protected virtual void CloneReferenceMembers()
        {
            if (otdrData != null)
                otdrData = (OtdrData)otdrData.Clone();
        }

        /// <summary>
        /// Indicate if trace has threshold elements
        /// </summary>
        public bool HasThresholdElements
        {
            get
            {
                // Expects at least one PM measure with a non-null threshold group. It reports only
                // whether the element collection exists, not whether it has entries.
                return otdrData.PMMeasures[0].Thresholds.Elements != null;
            }
        }

        public void UpdateMainConfigurationPMThreshold()
        {
            if (otdrData.PMMeasures.FirstOrDefault().Thresholds != null)
                configurationStorageService.MainConfiguration.PMThreshold = otdrData.PMMeasures.FirstOrDefault().Thresholds;
        }

        public void UpdateThresholdInOtdrData(List<double> wavelengths)
        {
            if (!OtdrData.PMMeasures.Any())
                OtdrData.PMMeasures.Add(new PMMeasure());

            // Assigns the main configuration's group object itself, so later edits made through
            // either side are seen by both.
            OtdrData.PMMeasures[0].Thresholds = GetBasicPMThreshold(wavelengths);
        }

        private BasicPMThresholdGroup GetBasicPMThreshold(List<double> wavelengths)
        {

            // An empty wavelength list yields a group with an empty but non-null collection, which
            // this check then leaves in place on later calls.
            if (configurationStorageService.MainConfiguration.PMThreshold.Elements == null )
            {
              configurationStorageService.MainConfiguration.PMThreshold =  GetDefaultPM(wavelengths).Thresholds;
            }
            return configurationStorageService.MainConfiguration.PMThreshold;
        }

        private void UpdateConfigurationPMThreshold()
        {
            if (configurationStorageService.MainConfiguration.PMThreshold != null)
                if (!otdrData.PMMeasures.Any())
                    otdrData.PMMeasures.Add(new PMMeasure { Thresholds = configurationStorageService.MainConfiguration.PMThreshold});
        }

        private PMMeasure GetDefaultPM(List<double> wavelengths)
        {

            // Each wavelength in the list gets one threshold entry with its wavelength set and
            // with applicable minimum and maximum power fail limits; duplicate wavelengths in the
            // list give duplicate entries.
            PMMeasure tempPMMeasure = new PMMeasure { Thresholds = new BasicPMThresholdGroup { Elements = new BasicPMThresholdCollection() } };
            foreach (var wavelength in wavelengths)
            {
                var bbpth = new BasicPMThreshold();
                tempPMMeasure.Thresholds.Elements.Add(bbpth);
                bbpth.Wavelength = wavelength;
                bbpth.MinimumPower = new ThresholdValue { Fail = 0.0000000316227766016838, Applicable = true, Id = "MinimumPower" };
                bbpth.MaximumPower = new ThresholdValue { Fail = 0.031622776601683793, Applicable = true, Id = "MaximumPower" };
            }
            tempPMMeasure.DetectorType = DetectorType.Large;
            return tempPMMeasure;
        }
    }
}
