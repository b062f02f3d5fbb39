/*
 * Holds the settings kept for one module under its serial number: its ports with their
 * wavelengths, the selected port, custom ranges and durations, source-mode and extended
 * acquisition parameters, and a channel filter type. It saves and loads through ISerializableInfo
 * keys and deep-copies through Clone. It raises SelectedPortChanged when a different port is
 * selected and when RefreshConfiguration is called. ReorderByPortByWavelength rebuilds the port
 * list sorted by port mode and each port's wavelength list sorted by wavelength.
 */
using System;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    using Ralsanex.Kernos;
    using Ralsanex.Otdr;
    using Models.Instrument;

    [Serializable]
    public class ModuleConfiguration : ISerializableInfo, ICloneable
    {
        #region Private Fields
        /// <summary>
        /// Matched by ModuleConfigurationCollection.FindBySerialNumber to pick this entry.
        /// </summary>
        private string serialNumber;
        /// <summary>
        /// Refers to an item of ports; Clone remaps it by position into the cloned list.
        /// </summary>
        private Port selectedPort;
        private PortCollection ports;
        private CustomRangesCollection customRangesCollection;
        private CustomDurations customDurations;
        private SourceModeParameters sourceModeParameters;
        private ChannelsFilterType selectedChannelFilterType = ChannelsFilterType.All;
        private ExtendedAcquisitionParameters extendedAcquisitionParameters;
        #endregion

        #region Constructors
        /// <summary>
        /// Every reference member except selectedPort starts as a fresh empty object, so a new
        /// configuration has no selected port and uses the All filter.
        /// </summary>
        public ModuleConfiguration(string serialNumber)
        {
            this.serialNumber = serialNumber;
            sourceModeParameters = new SourceModeParameters();
            customRangesCollection = new CustomRangesCollection();
            extendedAcquisitionParameters = new ExtendedAcquisitionParameters();
            customDurations = new CustomDurations();
            ports = new PortCollection();
        }

        [CLSCompliant(false)]
        protected ModuleConfiguration(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

           // A missing key ends the read silently; every later reference field keeps the default
           // set here and the filter type keeps All.
           sourceModeParameters = new SourceModeParameters();
           customRangesCollection = new CustomRangesCollection();
           extendedAcquisitionParameters = new ExtendedAcquisitionParameters();
           customDurations = new CustomDurations();
           ports = new PortCollection();
           try
            {
                // The serial number is read first, so data holding only that key still loads the
                // module's identity, with every other setting at its default.
                serialNumber = info.GetString("serialNumber");
                ports = (PortCollection)info.GetValue("portCollection", typeof(PortCollection));
                selectedPort = (Port)info.GetValue("selectedPort", typeof(Port));
                customRangesCollection = (CustomRangesCollection)info.GetValue("customRangesCollection", typeof(CustomRangesCollection));
                customDurations = (CustomDurations)info.GetValue("customDurations", typeof(CustomDurations));
                extendedAcquisitionParameters = (ExtendedAcquisitionParameters)info.GetValue("extendedAcquisitionParameters", typeof(ExtendedAcquisitionParameters));
                sourceModeParameters = (SourceModeParameters)info.GetValue("sourceModeParameters", typeof(SourceModeParameters));
                // The filter type is stored as an int and cast back; any stored number is accepted
                // by the cast.
                selectedChannelFilterType =(ChannelsFilterType) info.GetInt32("selectedChannelFilterType");
            }
           catch (System.Runtime.Serialization.SerializationException) { }
        }
        #endregion

        #region Events
        public event EventHandler<EventArgs> SelectedPortChanged;
        #endregion

        #region Public Methods

        /// <summary>
        /// Writes the keys the protected constructor reads; the event subscribers are not written.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("serialNumber", serialNumber);
            info.AddValue("selectedPort", selectedPort);
            info.AddValue("portCollection", ports);
            info.AddValue("customRangesCollection", customRangesCollection);
            info.AddValue("customDurations", customDurations);
            info.AddValue("sourceModeParameters", sourceModeParameters);
            info.AddValue("extendedAcquisitionParameters", extendedAcquisitionParameters);
            info.AddValue("selectedChannelFilterType", (int)selectedChannelFilterType);
        }

        /// <summary>
        /// This method is call to reorder the Ports and wavelength collections by number
        /// </summary>
        public void ReorderByPortByWavelength()
        {
            // Sorts by insertion into a fresh collection: each port goes before the first placed
            // port with a strictly greater PortMode, so ports with equal modes keep their original
            // order. For example, modes 2, 1, 2 give [2], then [1, 2], then [1, 2, 2], with the
            // first 2 still ahead of the second.
            PortCollection storedPorts = ports;

            // The field now holds a new collection, so a caller still holding the earlier Ports
            // collection keeps the old order; the Port objects themselves are reused, not copied.
            ports = new PortCollection();

            foreach (Port port in storedPorts)
            {
                int portIndex;
                for (portIndex = 0; portIndex < ports.Count; portIndex++)
                {
                    if (port.PortMode < ports[portIndex].PortMode)
                        break;
                }

                WavelengthCollection storedWavelengths = port.Wavelengths;

                // Each port's wavelengths are rebuilt the same way, ordered by
                // Wavelength.CompareTo, with equal wavelengths kept in their original order; the
                // WavelengthInfo items are reused.
                port.Wavelengths = new WavelengthCollection();

                foreach (WavelengthInfo wavelength in storedWavelengths)
                {
                    int wavelengthIndex;
                    for (wavelengthIndex = 0; wavelengthIndex < port.Wavelengths.Count; wavelengthIndex++)
                    {
                        if (wavelength.Wavelength.CompareTo(port.Wavelengths[wavelengthIndex].Wavelength) < 0)
                            break;
                    }

                    port.Wavelengths.Insert(wavelengthIndex, wavelength);
                }

                // When no placed port has a greater mode, portIndex equals Count and the insert
                // appends.
                ports.Insert(portIndex, port);
            }
        }
        #endregion

        #region Properties
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public PortCollection Ports
        {
            get { return ports; }
        }

        /// <summary>
        /// The event fires only when the new value differs from the current one by !=; setting the
        /// same port again raises nothing.
        /// </summary>
        public Port SelectedPort
        {
            get { return selectedPort; }
            set
            {
                if (selectedPort != value)
                {
                    selectedPort = value;
                    OnSelectedPortChanged();
                }
            }
        }

        public CustomRangesCollection CustomRangesCollection
        {
            get { return customRangesCollection; }
        }

        public CustomDurations CustomDurations
        {
            // An empty duration list is replaced on read by the defaults from
            // Default.DefaultValues. The replacement stays in the field, so later reads and
            // GetObjectData see the defaults.
            get
            {
                if (customDurations.CustomDurationList.Count <= 0)
                    customDurations = Default.DefaultValues.GetDefaultCustomDuration();

                return customDurations;
            }
        }

        public SourceModeParameters SourceModeParameters
        {
            get { return sourceModeParameters; }
            set { sourceModeParameters = value; }
        }

        public ChannelsFilterType ChannelsFilterType
        {
            get{ return selectedChannelFilterType; }
            set { selectedChannelFilterType = value; }
        }
            
        public ExtendedAcquisitionParameters ExtendedAcquisitionParameters
        {
            get { return extendedAcquisitionParameters; }
            set { extendedAcquisitionParameters = value; }
        }
        
        /// <summary>Create a deep copy of this object.</summary>
        /// <returns>The result of the cloning is a deep copy of this object.</returns>
        public virtual object Clone()
        {
            // The clone starts without event subscribers, and its SelectedPort is the item at the
            // same position in its cloned ports.
            ModuleConfiguration clone = (ModuleConfiguration)MemberwiseClone();
            // MemberwiseClone copies the event field too, so clearing it keeps the original's
            // handlers from firing for changes made on the clone.
            clone.SelectedPortChanged = null;
            clone.CloneReferenceMembers();
            // If the selected port is not found among ports by reference, the loop ends without a
            // match and the clone keeps the Port instance copied by MemberwiseClone.
            if (ports != null && clone.ports != null)
            {
                for (int i = 0; i < ports.Count && i < clone.ports.Count; i++)
                {
                    if (object.ReferenceEquals(ports[i], selectedPort))
                    {
                        clone.selectedPort = clone.ports[i];
                        break;
                    }
                }
            }
            return clone;
        }
        /// <summary>Clones all reference members of this object when the MemberwiseClone method is invoked to construct a clone of the object.</summary>
        protected virtual void CloneReferenceMembers()
        {
            // The serial number, selectedPort and the filter type are not handled here: the string
            // and the enum need no copy, and Clone remaps selectedPort afterwards.
            ICloneable cloneable;
            cloneable = ports;
            if (cloneable != null) { ports = (PortCollection)cloneable.Clone(); }
            cloneable = customRangesCollection;
            if (cloneable != null) { customRangesCollection = (CustomRangesCollection)cloneable.Clone(); }
            cloneable = customDurations;
            if (cloneable != null) { customDurations = (CustomDurations)cloneable.Clone(); }
            cloneable = sourceModeParameters;
            if (cloneable != null) { sourceModeParameters = (SourceModeParameters)cloneable.Clone(); }
            cloneable = extendedAcquisitionParameters;
            if (cloneable != null) { extendedAcquisitionParameters = (ExtendedAcquisitionParameters)cloneable.Clone(); }
        }
        #endregion

        #region OnEvents
        /// <summary>
        /// Method to be called when the property SelectedPort have changed
        /// </summary>
        protected virtual void OnSelectedPortChanged()
        {
            // Handlers receive null as the EventArgs, not EventArgs.Empty.
            if (SelectedPortChanged != null)
                SelectedPortChanged(this, null);
        }
        #endregion

        /// <summary>
        /// Raises SelectedPortChanged although the port is unchanged; the same handlers run as for
        /// a real selection change.
        /// </summary>
        public void RefreshConfiguration()
        {
            OnSelectedPortChanged();
        }

    }
}
