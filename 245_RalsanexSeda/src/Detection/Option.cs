namespace Ralsanex.Seda.Detection
{
    using System;
    using System.Reflection;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Platform;

    /// <summary>
    /// Base class representing a software option of a Platform module.
    /// </summary>
    [Serializable]
    public class Option : Ralsanex.Kernos.Platform.Option
    {
        #region Members

        bool status;         //valid or not valid
        string id;
        int optionIndex;
        bool visible;
        string typeName;

        /// <summary>
        /// Unserializable
        /// </summary>
        [NonSerialized]
        Ralsanex.Kernos.Platform.Option typedOption;
        
        /// <summary>
        /// Unserializable
        /// </summary>
        [NonSerialized]
        bool loadTypedDone;

        #endregion

        #region Constructors

        /// <summary>
        /// For options derived from this class (EventCharacterizationOption): the option is its own
        /// typed option, so its type name is recorded.
        /// </summary>
        internal Option()
        {
            this.typeName = GetType().AssemblyQualifiedName;
        }

        /// <summary>
        /// This wraps an already typed option and records its assembly-qualified type name so it
        /// can be rebuilt after deserialization.
        /// </summary>
        internal Option(Ralsanex.Kernos.Platform.Option typedOption)
        {
            this.typedOption = typedOption;
            this.status = typedOption.Status;
            this.id = typedOption.ID;
            this.optionIndex = typedOption.OptionIndex;
            this.visible = typedOption.Visible;
            this.typeName = typedOption.GetType().AssemblyQualifiedName;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="Option"/> class
        /// with the specified serialization information and streaming context.
        /// </summary>
        /// <param name="info">
        /// The serialization information that contains
        /// a serialized <see cref="Option"/> class object.
        /// </param>
        /// <param name="context">
        /// The streaming context containing serialization settings.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="info"/> is null reference.
        /// </exception>
        [CLSCompliant(false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        protected Option(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));
            // If a field is missing from an older stream, the fields after it stay at their
            // defaults. A null typeName then gives no TypedOption.
            try
            {
                status = info.GetBoolean(nameof(status));
                id = info.GetString(nameof(id));
                optionIndex = info.GetInt32(nameof(optionIndex));
                visible = info.GetBoolean(nameof(visible));
                typeName = info.GetString(nameof(typeName));
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // migration:
                // this manifest version is not good for deserialization
                // but will be updated later
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Populates a serialization information with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">
        /// The serialization information that contains
        /// a serialized <see cref="Option"/> class object.
        /// </param>
        /// <param name="context">
        /// The streaming context containing serialization settings.
        /// </param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(status), status);
            info.AddValue(nameof(id), id);
            info.AddValue(nameof(optionIndex), optionIndex);
            info.AddValue(nameof(visible), visible);
            info.AddValue(nameof(typeName), typeName);
        }

        /// <summary>
        /// Perform a deep copy of this <see cref="Option"/> object.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            // A typed option that does not implement ICloneable stays shared with the clone.
            ICloneable cloneable = typedOption as ICloneable;
            if (cloneable != null)
            {
                typedOption = (Ralsanex.Kernos.Platform.Option)(cloneable).Clone();
            }
        }

        #endregion

        #region Properties
                
        /// <summary>
        /// Gets a description of this <see cref="Option"/> and its use.
        /// </summary>
        public override string Description
        {
            get
            {
                Ralsanex.Kernos.Platform.Option typedOption = this.TypedOption;
                if (typedOption != null)
                    return typedOption.Description;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the name of this <see cref="Option"/>.
        /// </summary>
        public override string Name
        {
            get
            {
                Ralsanex.Kernos.Platform.Option typedOption = this.TypedOption;
                if (typedOption != null)
                    return typedOption.Name;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the ID of this <see cref="Option"/>.
        /// </summary>
        public override string ID
        {
            get 
            {
                // When the typed option resolves, its value overwrites the cached field. Otherwise
                // the value from the stream is returned.
                Ralsanex.Kernos.Platform.Option typedOption = this.TypedOption;
                if (typedOption != null)
                    id = typedOption.ID;
                return id;
            }
        }

        /// <summary>
        /// Gets the option's index.
        /// </summary>
        public override int OptionIndex
        {
            get
            {
                Ralsanex.Kernos.Platform.Option typedOption = this.TypedOption;
                if (typedOption != null)
                    optionIndex = typedOption.OptionIndex;
                return optionIndex;
            }
        }

        /// <summary>
        /// Gets the status of this <see cref="Option"/>.
        /// </summary>
        public override bool Status
        {
            get
            {
                Ralsanex.Kernos.Platform.Option typedOption = this.TypedOption;
                if (typedOption != null)
                    status = typedOption.Status;
                return status;
            }
        }
                
        /// <summary>
        /// Gets a boolean indicating if this option can be activated.
        /// </summary>
        public override bool Visible
        {
            get
            {
                Ralsanex.Kernos.Platform.Option typedOption = this.TypedOption;
                if (typedOption != null)
                    visible = typedOption.Visible;
                return visible;
            }
        }

        /// <summary>
        /// Updates the activation status of this <see cref="Option"/>.
        /// </summary>
        public override void UpdateStatus()
        {
        }

        #endregion

        #region Non-API Members

        /// <summary>
        /// Gets the name of the Type of this option
        /// </summary>
        public string TypeName
        {
            get { return this.typeName; }
        }

        /// <summary>
        /// Gets the option represented as the right type
        /// </summary>
        public Ralsanex.Kernos.Platform.Option TypedOption
        {
            get
            {
                // Resolution is tried only once. After a failure, later calls return null without
                // using reflection again.
                if (this.typedOption == null && !this.loadTypedDone)
                {
                    // The type must be loadable and must have a constructor taking one Option,
                    // public or not. Otherwise the result stays null.
                    Type type = this.typeName == null ? null : Type.GetType(this.typeName, false);
                    if (type != null)
                    {
                        ConstructorInfo cinfo = type.GetConstructor(
                            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                            new Type[] { typeof(Option) }, null);
                        if (cinfo != null)
                            this.typedOption = (Ralsanex.Kernos.Platform.Option)cinfo.Invoke(new Object[] { this });
                    }
                    this.loadTypedDone = true;
                }

                // if creation is not possible, means the current libraries
                // doesn't include this option kind, so typedOption remains null
                return this.typedOption;
            }
        }

        /// <summary>
        /// Converts <see cref="Option"/> to 
        /// a <see cref="Ralsanex.Kernos.Platform.Option"/>
        /// </summary>
        /// <returns></returns>
        public static Ralsanex.Kernos.Platform.Option ToTypedOption(Ralsanex.Kernos.Platform.Option option)
        {
            // Options that are not of this wrapper type, or whose type cannot be resolved, are
            // returned unchanged, so callers can always test the result with is or as.
            Ralsanex.Kernos.Platform.Option result = option;
            // By Design: We are already safe there is no way to access this object
            // Using dynamic here might be easier but for now it is not compatible with Net Core Standard 2.0. (issue with internal communication in Silversky uiservice client)
            Option detectedOption = option as Option;
            if (detectedOption != null)
            {
                Ralsanex.Kernos.Platform.Option internalOption = detectedOption.TypedOption;
                if (internalOption != null)
                {
                    result = internalOption;
                }
            }
            
            return result;
        }

        /// <summary>
        /// gets the internal state of this option
        /// </summary>
        internal bool GetStatus()
        {
            return this.status;
        }

        #endregion
    }
}
