/*
 * Holds a source's modulation settings and its laser, and raises SettingChanged when one of them
 * changes or when any port's selected channel changes. The modulation fields can only be written
 * together through SetModulation. That method validates and compares each value and raises at most
 * one event per call. SelectedChannel stores nothing of its own: it finds the port for SourceLaser
 * in the current module configuration, which is fetched lazily from Context, and reads or writes
 * that port's channel. GetObjectData and the serialization constructor must use the same five
 * keys.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Catalog.Otdr.Services;
using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    [Serializable]
    public class SourceModeParameters : ISerializableInfo, ICloneable
    {
        /// <summary>
        /// Raised with null EventArgs, so handlers must not dereference e.
        /// </summary>
        public event EventHandler<EventArgs> SettingChanged;

        private bool sourceBlinkModulation = false;
        private double sourceBlinkModulationValue = 1.0;
        private bool sourceModulation = false;
        private double sourceModulationValue = 0;
        /// <summary>
        /// May be null until it is set; SelectedChannel looks up its port with this value.
        /// </summary>
        private Laser sourceLaser;

        private ConfigurationStorageService configStorageSvc;

        #region Construction

        public SourceModeParameters()
        {
            this.InitilizeEvents();
        }

        /// <summary>
        /// Both constructors call this. Clone runs no constructor, so a clone gets no subscription
        /// of its own, though it copies the original's SettingChanged handlers.
        /// </summary>
        private void InitilizeEvents()
        {
            WavelengthInfo.SelectedChannelChanged += new EventHandler<EventArgs>(WavelengthInfo_SelectedChannelChanged);
        }

        /// <summary>
        /// Raises SettingChanged for every channel change that WavelengthInfo reports, whatever the
        /// sender, because the handler doesn't check which port changed.
        /// </summary>
        private void WavelengthInfo_SelectedChannelChanged(object sender, EventArgs e)
        {
            this.OnSettingChanged();
        }

        #endregion

        /// <summary>
        /// Resolved from Context on first use and then cached; if Context returns null, the lookup
        /// runs again on the next access.
        /// </summary>
        private ConfigurationStorageService ConfigurationStorageService
        {
            get
            {
                if (this.configStorageSvc == null)
                {
                    this.configStorageSvc = Context.Get<ConfigurationStorageService>();
                }

                return this.configStorageSvc;
            }
        }

        #region Serialization + Clone

        [CLSCompliant(false)]
        protected SourceModeParameters(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Keys are read in this order, and a missing key's SerializationException is
            // swallowed. Fields read before the missing key keep the stored values, and later
            // fields keep their initializers. Example: a stream without "sourceModulation" yields
            // the stored blink settings, sourceModulation false, value 0 and a null laser.
            try
            {
                this.sourceBlinkModulation = info.GetBoolean("sourceBlinkModulation");
                this.sourceBlinkModulationValue = info.GetDouble("sourceBlinkModulationValue");
                this.sourceModulation = info.GetBoolean("sourceModulation");
                this.sourceModulationValue = info.GetDouble("sourceModulationValue");
                this.sourceLaser = (Laser)info.GetValue("sourceLaser", typeof(Laser));
            }
            catch (SerializationException)
            {
            }
            
            // Subscribed after the fields are read, so a deserialized object also reports channel
            // changes.
            this.InitilizeEvents();
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            
            // These key names must match the ones read by the serialization constructor.
            info.AddValue("sourceBlinkModulation", this.sourceBlinkModulation);
            info.AddValue("sourceBlinkModulationValue", this.sourceBlinkModulationValue);
            info.AddValue("sourceModulation", this.sourceModulation);
            info.AddValue("sourceModulationValue", this.sourceModulationValue);
            info.AddValue("sourceLaser", this.sourceLaser);
        }

        protected virtual void OnSettingChanged()
        {
            if (this.SettingChanged != null)
            {
                this.SettingChanged(this, null);
            }
        }

        /// <summary>
        /// Computed on every access, going from the configuration service to the current module's
        /// ports and then to the port found for SourceLaser.
        /// </summary>
        public Channel SelectedChannel
        {
            get
            {
                WavelengthInfo port = this.ConfigurationStorageService.MainConfiguration.CurrentModuleConfiguration.Ports.FindByLaser(this.SourceLaser);
                return port.SelectedChannel;
            }

            set
            {
                // Assigns only when the channel differs from the port's current one, so setting
                // the same channel again does nothing.
                if (!value.Equals(this.ConfigurationStorageService.MainConfiguration.CurrentModuleConfiguration.Ports.FindByLaser(this.SourceLaser).SelectedChannel))
                {
                    this.ConfigurationStorageService.MainConfiguration.CurrentModuleConfiguration.Ports.FindByLaser(this.SourceLaser).SelectedChannel = value;
                }
            }
        }
        
        /// <summary>
        /// Each flag is assigned on change before the value next to it is checked. A negative value
        /// therefore throws after earlier fields may already be updated, and no SettingChanged is
        /// raised. Example: (true, -1, ...) on an object whose sourceModulation is false sets it
        /// true and then throws. Zero is accepted.
        /// </summary>
        public void SetModulation(bool sourceModulation, double sourceModulationValue, bool sourceBlinkModulation, double sourceBlinkModulationValue)
        {
            Boolean needEvent = false;

            if (this.sourceModulation != sourceModulation)
            {
                this.sourceModulation = sourceModulation;
                needEvent = true;
            }
            if (sourceModulationValue < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            if (this.sourceModulationValue != sourceModulationValue)
            {
                this.sourceModulationValue = sourceModulationValue;
                needEvent = true;
            }

            if (this.sourceBlinkModulation != sourceBlinkModulation)
            {
                this.sourceBlinkModulation = sourceBlinkModulation;
                needEvent = true;
            }
            if (sourceBlinkModulationValue < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            if (this.sourceBlinkModulationValue != sourceBlinkModulationValue)
            {
                this.sourceBlinkModulationValue = sourceBlinkModulationValue;
                needEvent = true;
            }

            // Raises one event however many fields changed, and none when all four already
            // matched.
            if (needEvent)
            {
                this.OnSettingChanged();
            }
        }
        
        public bool SourceBlinkModulation
        {
            get
            {
                return this.sourceBlinkModulation;
            }
        }
        [Unit((Unit)150000)]
        public double SourceBlinkModulationValue
        {
            get
            {
                return this.sourceBlinkModulationValue;
            }
        }
        public bool SourceModulation
        {
            get
            {
                return this.sourceModulation;
            }
        }
        [Unit((Unit)150000)]
        public double SourceModulationValue
        {
            get
            {
                return this.sourceModulationValue;
            }
        }
        public Laser SourceLaser
        {
            get
            {
                return this.sourceLaser;
            }
            set
            {
                // When the current laser is null, any assignment, null included, is stored and
                // raises SettingChanged. Otherwise Equals on the current laser decides.
                if (this.sourceLaser == null || !this.sourceLaser.Equals(value))
                {
                    this.sourceLaser = value;
                    this.OnSettingChanged();
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2214")]
        public virtual object Clone()
        {
            // MemberwiseClone copies the SettingChanged delegate, the cached service and the laser
            // reference. The clone therefore notifies the original's subscribers and shares its
            // laser.
            SourceModeParameters result = (SourceModeParameters)this.MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        /// <summary>
        /// Runs on the clone; empty here, so no member gets a copy of its own.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion
    }
}
