namespace Ralsanex.Kernos.SoftwareOptions
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Represent the option and its current state.
    /// </summary>
    [Serializable]
    public class ExpiringOptionInformation : OptionInformation
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Ralsanex.Kernos.SoftwareOptions.ExpiringOptionInformation"/> class.
        /// </summary>
        public ExpiringOptionInformation()
        {
            // Already set defaults.   
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Ralsanex.Kernos.SoftwareOptions.ExpiringOptionInformation"/> class
        /// using the specified parameters.
        /// </summary> 
        /// <param name="startDate">The option's start date, based on system date.</param>
        /// <param name="initialDuration">Initial duration at the time of install/last time track date updated.</param>
        /// <param name="state">Determines state of the SW Licensing option.</param>
        public ExpiringOptionInformation(DateTime startDate, TimeSpan initialDuration, ExpiringOptionState state)
        {
            // Name, DisplayName and Description keep the empty defaults set by the base
            // parameterless constructor.
            this.Initialize(startDate, initialDuration, state);
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Ralsanex.Kernos.SoftwareOptions.ExpiringOptionInformation"/> class
        /// using the specified parameters.
        /// </summary>
        /// <param name="name">The internal name of the option.</param>
        /// <param name="displayName">The name used for display purposes.</param>
        /// <param name="description">A short description of the option.</param>
        /// <param name="visible">Indicates whether option is to be displayed.</param>
        /// <param name="enabled">Indicates whether the option's functionality should apply.</param>
        /// <param name="startDate">The option's start date, based on system date.</param>
        /// <param name="initialDuration">Initial duration at the time of install / last time track date updated.</param>
        /// <param name="state">Determines state of the SW Licensing option.</param>
        public ExpiringOptionInformation(
            string name, 
            string displayName, 
            string description, 
            bool enabled, 
            bool visible,
            DateTime startDate, 
            TimeSpan initialDuration, 
            ExpiringOptionState state) 
                : base(name, displayName, description, enabled, visible)
        {
            this.Initialize(startDate, initialDuration, state);
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Ralsanex.Kernos.SoftwareOptions.ExpiringOptionInformation"/> class.
        /// </summary>
        /// <param name="softwareOption">
        /// The softwareOption with which to initialize the new instance.
        /// </param>
        public ExpiringOptionInformation(ExpiringOptionInformation softwareOption)
            : base(softwareOption)
        {
            if (softwareOption != null)
            {
                this.Initialize(
                    softwareOption.StartDate,
                    softwareOption.InitialDuration,
                    softwareOption.State);
            }
            else
            {
                // Unlike the base copy constructor, a null source throws, but only after the base
                // has already run with the null.
                throw new ArgumentNullException("softwareOption");
            }
        }

        /// <summary>
        /// Gets or sets the option's start date, based on system date at time of install/time track date updated.
        /// <para>Indicates the start date of an option.</para>
        /// </summary>
        public DateTime StartDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets initial duration value at time of install/time track date updated.
        /// <para>Indicates the duration of an option.</para>
        /// </summary>
        [XmlIgnore]
        public TimeSpan InitialDuration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the state of the SW Licensing option.
        /// <para>Determines state of the SW Licensing option.</para>
        /// </summary>
        public ExpiringOptionState State
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the option's expiration date.
        /// </summary>
        [XmlIgnore]
        public DateTime EndDate
        {
            get
            {
                // Example: a start of 1 March plus a 30 day duration gives an end of 31 March at
                // the same time of day.
                return this.StartDate.Add(this.InitialDuration);
            }
        }

        /// <summary>
        /// Gets the remaining duration of the option based on the current date.
        /// </summary>
        /// <returns>TimeSpan value indicating remaining duration.</returns>
        [XmlIgnore]
        public TimeSpan RemainingDuration
        {
            // Two separate reads of DateTime.Now mean the result can differ slightly from the
            // moment of the check, and is never negative.
            get
            {
                // Is license expired?
                if (this.EndDate < DateTime.Now)
                {
                    return TimeSpan.Zero;
                }

                // Determine remaining time before expiration
                return this.EndDate - DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets the option's initial duration, in ticks.
        /// <para>
        /// Indicates the initial duration of an option, in ticks,
        /// used for serialization.
        /// </para>
        /// </summary>
        [XmlElement("InitialDuration")]
        public long InitialDurationTicks
        {
            get
            {
                // InitialDuration itself is excluded from XML because a TimeSpan does not
                // round-trip there; the tick count is serialized under its name instead.
                return this.InitialDuration.Ticks;
            }

            set
            {
                this.InitialDuration = new TimeSpan(value);
            }
        }

        /// <summary>
        /// Updates the enabled flag and state of an expiring option based on current dates.
        /// </summary>
        /// <param name="trackDate">Represents the last system date updated at start up or user logged after period of inactivity.</param>
        /// <param name="systemDate">Represents the current system date.</param>
        /// <returns>true if the state of the option has changed; otherwise, false.</returns>
        public bool UpdateOptionStatus(DateTime trackDate, DateTime systemDate)
        {
            bool stateChanged = false;
            ExpiringOptionState oldState = this.State;

            // Initialize to undefined.
            this.State = ExpiringOptionState.Undefined;

            // Disable Option.
            this.Enabled = false;

            // One day of tolerance: a system date more than a day before the last tracked date
            // counts as clock tampering, and that check runs before every date check.
            if (trackDate.AddDays(-1) > systemDate)
            {
                this.State = ExpiringOptionState.AlteredSystemDateTime;
            }
            else if (this.StartDate > trackDate)
            {
                // All date checks use the track date, not the system date, so the state holds
                // between track date updates.
                this.State = ExpiringOptionState.NotStarted;
            }
            else if (this.EndDate > trackDate)
            {
                // Only this branch enables the option; every other outcome leaves it disabled.
                this.State = ExpiringOptionState.Enabled;
                this.Enabled = true;
            }
            else if (this.EndDate < trackDate)
            {
                // For option enabling/disabling expiration.
                this.State = ExpiringOptionState.Expired;
            }

            // Indicate if the state was modified.
            if (this.State != oldState)
            {
                // Only State is compared; Enabled is reset on each call and does not count as a
                // change by itself.
                stateChanged = true;
            }

            return stateChanged;
        }

        /// <summary>
        /// Creates a new copy of this instance.
        /// </summary>
        /// <returns>A reference to the newly cloned object.</returns>
        public override OptionInformation Clone()
        {
            return new ExpiringOptionInformation(this);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            ExpiringOptionInformation otherInformation = (ExpiringOptionInformation)obj;
            // Equality compares every field that takes part in the hash, the base ones included.
            return base.Equals(obj)
                && this.StartDate == otherInformation.StartDate
                && this.InitialDuration == otherInformation.InitialDuration
                && this.State == otherInformation.State;
        }

        /// <summary>
        /// Overrides the base method.
        /// </summary>
        /// <returns>A <see cref="System.Int32"/> containing the hash code for 
        /// the current instance.</returns>
        public override int GetHashCode()
        {
            // Different seed and multiplier from the base, and the base hash is folded in last, so
            // the shared fields still take part.
            int hash = 17;

            hash = (23 * hash) ^ this.StartDate.GetHashCode();
            hash = (23 * hash) ^ this.InitialDuration.GetHashCode();
            hash = (23 * hash) ^ this.State.GetHashCode();

            return (23 * hash) ^ base.GetHashCode();
        }

        /// <summary>
        /// Initializes the property values.
        /// </summary>
        /// <param name="startDate">The option's start date, based on system date.</param>
        /// <param name="initialDuration">Initial duration at the time of install/last time track date updated.</param>
        /// <param name="state">Determines state of the SW Licensing option.</param>
        private void Initialize(DateTime startDate, TimeSpan initialDuration, ExpiringOptionState state)
        {
            // No range check is made: a negative duration gives an EndDate before StartDate.
            this.StartDate = startDate;
            this.InitialDuration = initialDuration;
            this.State = state;
        }
    }
}
