/*
 * Holds the default OLM configuration: custom ID settings, thresholds, OTDR parameters, custom
 * elements and expected link elements. It is serialized through ISerializationInfo under fixed key
 * names. Every restore path ends in OnDeserialized, which replaces any null member with an empty
 * instance. If a read fails during deserialization, ResetToDefaultSetup loads values from
 * ThresholdsConfigHelper.GetDefaultSetup instead. Clone produces a copy whose members are cloned
 * rather than shared, and the property setters reject null so that assigned fields stay non-null.
 */
namespace Ralsanex.Olm
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    
    
    
    [Serializable()]    
    public class OlmDefaultConfig : 
        System.ICloneable, ISerializableInfo, IDeserializationCallback 
    {
        /// <summary>
        /// OptionalField lets data written without this field still deserialize, after which
        /// OnDeserialized supplies an empty instance.
        /// </summary>
        [OptionalField()]
        private Ralsanex.Kernos.Optical.CustomIDConfigurationCollection customIDConfigurationList;
        
        [OptionalField()]
        private OtdrParametersCollection otdrParameters;
        
        [OptionalField()]
        private Thresholds thresholds;
        
        [OptionalField()]
        private CustomElementCollection customElements;
        
        [OptionalField()]
        private LinkElementCollection expectedLinkElements;
        
        public OlmDefaultConfig()
        {
            // thresholds is not created here, so a freshly constructed instance returns null from
            // Thresholds until it is assigned or OnDeserialized runs.
            this.customIDConfigurationList = new Ralsanex.Kernos.Optical.CustomIDConfigurationCollection();
            this.otdrParameters = new OtdrParametersCollection();            
            this.customElements = new CustomElementCollection();
            this.expectedLinkElements = new LinkElementCollection();
        }

        [System.CLSCompliant(false)]
        protected OlmDefaultConfig(ISerializationInfo info, StreamingContext context) 
        {
            // All five reads share one try block, so if any of them throws SerializationException,
            // the values already read are discarded and ResetToDefaultSetup replaces every field.
            try {
                this.customIDConfigurationList = (Ralsanex.Kernos.Optical.CustomIDConfigurationCollection)info.GetValue("customIDConfigurationList", typeof(Ralsanex.Kernos.Optical.CustomIDConfigurationCollection));
                this.thresholds = (Thresholds)info.GetValue("thresholds", typeof(Thresholds));
                this.otdrParameters = (OtdrParametersCollection)info.GetValue("otdrParameters", typeof(OtdrParametersCollection));
                this.customElements = (CustomElementCollection)info.GetValue("customElements", typeof(CustomElementCollection));
                this.expectedLinkElements = (LinkElementCollection)info.GetValue("expectedLinkElements", typeof(LinkElementCollection));
            }
            catch (SerializationException) {
                this.ResetToDefaultSetup();
            }
            // Runs after either path, so any field still null, whether it was read as null or left
            // null by the default setup, gets an empty instance.
            this.OnDeserialized(context);
        }

        [System.CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }
            // These key names must match the ones read in the protected constructor exactly,
            // otherwise that read throws and the whole object falls back to the default setup.
            info.AddValue("customIDConfigurationList", this.customIDConfigurationList);
            info.AddValue("thresholds", this.thresholds);
            info.AddValue("otdrParameters", this.otdrParameters);            
            info.AddValue("customElements", this.customElements);
            info.AddValue("expectedLinkElements", this.expectedLinkElements);
        }
        
        /// <summary>
        /// Does nothing, so no state is prepared before deserialization starts.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserializing()]
        internal void OnDeserializing(StreamingContext context) { }
        
        /// <summary>
        /// This is the IDeserializationCallback entry point; it reuses OnDeserialized with a
        /// default StreamingContext, which that method ignores.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender) {
            this.OnDeserialized(new StreamingContext());
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized()]
        internal void OnDeserialized(StreamingContext context) {
            // Each check is independent, so only null members are replaced and members that
            // already hold contents are kept.
            if ((this.customIDConfigurationList == null)) {
                this.customIDConfigurationList = new Ralsanex.Kernos.Optical.CustomIDConfigurationCollection();
            }
            if ((this.thresholds == null)) {
                this.thresholds = new Thresholds();
            }
            if ((this.otdrParameters == null)) {
                this.otdrParameters = new OtdrParametersCollection();
            }
            if ((this.customElements == null)) {
                this.customElements = new CustomElementCollection();
            }
            if ((this.expectedLinkElements == null)) {
                this.expectedLinkElements = new LinkElementCollection();
            }
        }
        
        public virtual object Clone() {
            // MemberwiseClone copies only the field references, so until CloneReferenceMembers
            // runs the clone shares every member with the original.
            OlmDefaultConfig clone = ((OlmDefaultConfig)(this.MemberwiseClone()));
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Works on this, replacing each non-null field with its own Clone(). Clone calls it on the
        /// new copy and never on the source, so the original keeps its instances. How deep the copy
        /// goes depends on each member's Clone, and because the method is virtual a derived class
        /// can extend it.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
            if ((this.customIDConfigurationList != null)) {
                this.customIDConfigurationList = ((Ralsanex.Kernos.Optical.CustomIDConfigurationCollection)(this.customIDConfigurationList.Clone()));
            }
            if ((this.thresholds != null)) {
                this.thresholds = ((Thresholds)(this.thresholds.Clone()));
            }
            if ((this.otdrParameters != null)) {
                this.otdrParameters = ((OtdrParametersCollection)(this.otdrParameters.Clone()));
            }
            if ((this.customElements != null)) {
                this.customElements = ((CustomElementCollection)(this.customElements.Clone()));
            }
            if ((this.expectedLinkElements != null)) {
                this.expectedLinkElements = ((LinkElementCollection)(this.expectedLinkElements.Clone()));
            }
        }
        
        /// <summary>
        /// Each setter throws ArgumentNullException, without a parameter name, on null. Each getter
        /// returns the live instance, so changes made through it alter this configuration directly.
        /// </summary>
        public Ralsanex.Kernos.Optical.CustomIDConfigurationCollection CustomIDConfigurationList
        {
            get { return this.customIDConfigurationList; }
            set {
                if ((value == null)) {
                    throw new System.ArgumentNullException();
                }
                this.customIDConfigurationList = value;
            }
        }        
        
        public Thresholds Thresholds
        {
            get { return this.thresholds; }
            set {
                if ((value == null)) {
                    throw new System.ArgumentNullException();
                }
                this.thresholds = value;
            }
        }
        
        public OtdrParametersCollection OtdrParameters
        {
            get { return this.otdrParameters; }
            set {
                if ((value == null)) {
                    throw new System.ArgumentNullException();
                }
                this.otdrParameters = value;
            }
        }       
        
        public CustomElementCollection CustomElements
        {
            get { return this.customElements; }
            set {
                if ((value == null)) {
                    throw new System.ArgumentNullException();
                }
                this.customElements = value;
            }
        }

        public LinkElementCollection ExpectedLinkElements
        {
            get { return this.expectedLinkElements; }
            set
            {
                if ((value == null))
                {
                    throw new System.ArgumentNullException();
                }
                this.expectedLinkElements = value;
            }
        }

        public void ResetToDefaultSetup()
        {
			// The default measurement is fetched again on each call.
			OlmMeasurement measurement = ThresholdsConfigHelper.GetDefaultSetup();

	        // The references from the measurement are stored as returned, with no cloning here.
	        // customElements, unlike the others, gets a new empty collection rather than a value
	        // from the measurement.
	        this.customIDConfigurationList = measurement.CustomIDConfigurationList;
	        this.thresholds = measurement.Thresholds;
	        this.otdrParameters = measurement.OtdrParameters;
	        this.customElements = new CustomElementCollection();
	        this.expectedLinkElements = measurement.ExpectedLinkElements;        
        }
    }
}
