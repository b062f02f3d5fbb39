namespace Ralsanex.Seda.Detection
{
    using System;
    using System.Reflection;

    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Platform;

    /// <summary>
    /// represents information about the software options enabled on a Module
    /// </summary>
    [Serializable]
    public class OptionsInformation : Ralsanex.Kernos.Platform.OptionsInformation
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsInformation"/> class.
        /// </summary>
        /// <param name="address">The back plane address of the module.</param>
        /// <param name="softwareOptions">The software options informations</param>
        public OptionsInformation(object address, byte[] softwareOptions)
        {
            // Because the flag is always true, both options are always added, event
            // characterization first.
            bool isCwdmDwdm = true;
            if (isCwdmDwdm)
            {
                this.Options.Add(new EventCharacterizationOption(address, softwareOptions));
            }
            
            this.Options.Add(new SedaOption(address, softwareOptions));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsInformation"/> class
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
        protected OptionsInformation(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Populates a serialization information with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">
        /// The serialization information that contains
        /// a serialized <see cref="OptionsInformation"/> class object.
        /// </param>
        /// <param name="context">
        /// The streaming context containing serialization settings.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="info"/> is null reference.
        /// </exception>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        #endregion
        
        /// <summary>
        /// Activate the options
        /// </summary>
        /// <param name="keyFilePath">key filename (absolute path)</param>
        /// <param name="address">module back plane address</param>
        /// <returns>true if success</returns>
        public override bool Activate(string keyFilePath, object address)
        {
            // Builds "ID@index" entries joined by commas. For example, two options give "A@3,B@7",
            // and an empty list gives "".
            string options = string.Empty;
            for (int i = 0; i < this.Options.Count; i++)
            {
                options += this.Options[i].ID;
                options += "@";
                options += this.Options[i].OptionIndex.ToString();
                if (i != this.Options.Count - 1)
                {
                    options += ",";
                }
            }
            bool ok = false;
            // A null address skips activation and returns false.
            if (address != null)
            {
                try
                {
                    // The activation method is found by reflection. If it is absent, or any
                    // exception occurs, the method returns false.
                    MethodInfo method = typeof(Ralsanex.Kernos.Platform.OptionsInformation).GetMethod("ActivateOption",
                        BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(object), typeof(string), 
                            typeof(string) }, null);
                    if (method != null)
                    {
                        ok = (bool)method.Invoke(null, new object[] { address, keyFilePath, options });
                    }
                    else
                    {
                        // As option can be changed by the upgrade, we'll try to recall later but currently dont handle it.
                    }
                }
                catch{}
            }
            return ok;
        }

        /// <summary>
        /// Determines whether a specified option is activated, using 
        /// the software options passed in by the specified OptionsInformation
        /// </summary>
        /// <param name="softwareOptions">The software options</param>
        /// <param name="optionIndex">The option index.</param>
        /// <returns>true if the specified option is activated; otherwise, false.</returns>
        internal static bool IsOptionActivatedBytes(byte[] softwareOptions, Int32 optionIndex)
        {
            bool result = false;
            if (softwareOptions != null)
            {
                // Each byte holds eight options, low bit first. For example, index 10 tests bit 2
                // of byte 1.
                int byteIndex = optionIndex / 8;
                // An index beyond the array is reported as not activated, but a null array reports
                // every option as activated.
                if (byteIndex < softwareOptions.Length)
                {
                    result = ((softwareOptions[byteIndex] & (1 << (optionIndex % 8))) != 0);
                }
            }
            else
            {
                // The platform software version does not support the option.
                result = true;
            }
            return result;
        }
    }
}
