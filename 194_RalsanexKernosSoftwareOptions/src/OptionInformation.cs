namespace Ralsanex.Kernos.SoftwareOptions
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Represents the option and its current state.
    /// </summary>
    [Serializable]
    public class OptionInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see 
        /// cref="Ralsanex.Kernos.SoftwareOptions.OptionInformation"/> class.
        /// </summary>
        public OptionInformation()
        {
            // Empty strings rather than null let GetHashCode call GetHashCode on each string
            // without a null check.
            this.Name = string.Empty;
            this.DisplayName = string.Empty;
            this.Description = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="Ralsanex.Kernos.SoftwareOptions.OptionInformation"/> class 
        /// using the specified parameters.
        /// </summary>
        /// <param name="name">The internal name of the option.</param>
        /// <param name="displayName">The name used for display purposes.</param>
        /// <param name="description">A short description of the option.</param>
        /// <param name="visible">Indicates whether option is to be displayed.</param>
        /// <param name="enabled">Indicates whether the option's functionality should apply.</param>
        public OptionInformation(string name, string displayName, string description, bool enabled, bool visible)
        {
            // No null check is made here; a null name, display name or description makes
            // GetHashCode throw.
            this.Name = name;
            this.DisplayName = displayName;
            this.Description = description;
            this.Enabled = enabled;
            this.Visible = visible;
        }

        /// <summary>
        /// Initializes a new instance of the <see 
        /// cref="Ralsanex.Kernos.SoftwareOptions.OptionInformation"/> class.
        /// </summary>
        /// <param name="option">The option with which to initialize the new instance.</param>
        public OptionInformation(OptionInformation option)
        {
            // A null source leaves every property at its default, with Name, DisplayName and
            // Description null, so hashing that copy throws.
            if (option != null)
            {
                this.Name = option.Name;
                this.DisplayName = option.DisplayName;
                this.Description = option.Description;
                this.Enabled = option.Enabled;
                this.Visible = option.Visible;
            }
        }

        /// <summary>
        /// Gets or sets option's internal name.
        /// </summary>
        /// <value>
        /// <para>(Required)</para>
        /// Identifies an option internally.
        /// This value must not change between releases, and
        /// must not change when the option is committed.
        /// </value>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets option's display name.
        /// </summary>
        /// <value>
        /// <para>(Required)</para>
        /// Enables options listing to display the descriptive name 
        /// to the user instead of its internal name.
        /// </value>
        public string DisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets option's description.
        /// </summary>
        /// <value>
        /// <para>(Required)</para>
        /// A short description of what the option is 
        /// or what it does for the user.
        /// </value>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether option's 
        /// functionality is to be working.
        /// </summary>
        public bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether option's is displayed for viewing
        /// or modification.
        /// <para>Indicates whether an option is displayed 
        /// for viewing or modification.</para>
        /// </summary>
        public bool Visible
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a new copy of this instance.
        /// </summary>
        /// <returns>A reference to the newly cloned object.</returns>
        public virtual OptionInformation Clone()
        {
            // Derived types override Clone so a copy keeps its runtime type; Equals compares
            // GetType and would otherwise fail against the copy.
            return new OptionInformation(this);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Exact type matching keeps a base instance from equalling a derived one with the same
            // shared fields.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            OptionInformation otherInformation = (OptionInformation)obj;
            // Equality compares every field that takes part in the hash.
            return string.Equals(this.Name, otherInformation.Name)
                && string.Equals(this.DisplayName, otherInformation.DisplayName)
                && string.Equals(this.Description, otherInformation.Description)
                && this.Enabled == otherInformation.Enabled
                && this.Visible == otherInformation.Visible;
        }

        /// <summary>
        /// Overrides the base method.
        /// </summary>
        /// <returns>A <see cref="System.Int32"/> containing the hash code for 
        /// the current instance.</returns>
        public override int GetHashCode()
        {
            // Every field takes part in the hash, so changing any of them, including Enabled or
            // Visible, changes equality.
            int hash = 7;

            hash = (11 * hash) ^ this.Name.GetHashCode();
            hash = (11 * hash) ^ this.DisplayName.GetHashCode();
            hash = (11 * hash) ^ this.Description.GetHashCode();
            hash = (11 * hash) ^ this.Enabled.GetHashCode();

            return (11 * hash) ^ this.Visible.GetHashCode();
        }
    }
}
