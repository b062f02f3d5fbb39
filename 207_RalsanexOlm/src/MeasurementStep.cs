namespace Ralsanex.Olm
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Basic;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Condition;
    using Ralsanex.Otdr.Value;

    /// <summary>
    /// Represents an OLM measurement step data of a "JavFile" element of an otdr.jav-File.
    /// It contains the data of a single measurement step, that is a measurement of the fiber
    /// under test with a set of configuraions for the OTDR.
    /// </summary>
    [Serializable]
    [DataContract(Name = "OlmMeasurementStep")]
    public class MeasurementStep : ICloneable, ISerializableInfo
    {
        /// <summary>
        /// The acquisitionData member represents the list of the OTDR acquisition results.
        /// </summary>
        private AcquisitionDataCollection acquisitionDatas;

        /// <summary>
        /// The stepType member represents the OLM-Jav step type. The type can be e.g. "OLM", "GinLink" or "GinCL4Res". 
        /// </summary>
        private string stepTypeName = String.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementStep"/> class.
        /// </summary>
        public MeasurementStep()
        {
            this.acquisitionDatas = new AcquisitionDataCollection();
        }

        #region ISerializationInfo members

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementStep"/> class from serialization data.
        /// </summary>
        /// <param name="info">A serialization info instance that contains the serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        protected MeasurementStep(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // Each field is read on its own, so a missing field leaves only that field at its default.
            // For example, a missing "acquisitionDatas" leaves the field null until the property getter creates it.
            try
            {
                this.stepTypeName = info.GetString("stepTypeName");
            }
            catch (SerializationException)
            {
            }

            try
            {
                this.acquisitionDatas = (AcquisitionDataCollection)info.GetValue("acquisitionDatas", typeof(AcquisitionDataCollection));
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Gets serialization data for the item.
        /// </summary>
        /// <param name="info">A serialization info instance to which to add the serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            info.AddValue("stepTypeName", this.stepTypeName);
            info.AddValue("acquisitionDatas", this.acquisitionDatas);
        }

        #endregion ISerializationInfo members

        /// <summary>
        /// Creates a deep copy of the <see cref="MeasurementStep" />.
        /// </summary>
        /// <returns>A deep copy of the <see cref="MeasurementStep" />.</returns>
        public virtual object Clone()
        {
            // MemberwiseClone shares the acquisition collection with the source until
            // CloneReferenceMembers replaces it on the copy. The string field needs no copy
            // because strings are immutable.
            MeasurementStep newOlmStepData = (MeasurementStep)this.MemberwiseClone();
            newOlmStepData.CloneReferenceMembers();

            return newOlmStepData;
        }

        /// <summary>
        /// Creates a deep copy of referenced members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (this.acquisitionDatas != null)
            {
                // Executes on the new instance, so only the clone's reference is swapped.
                this.acquisitionDatas = (AcquisitionDataCollection)this.acquisitionDatas.Clone();
            }
        }

        #region Properties

        /// <summary>
        /// Gets or sets the stepType of this measurement step. The type can be e.g. "OLM", "GinLink"
        /// or "GinCL4Res". 
        /// </summary>
        /// <value>String with name of the step type.</value>
        [DataMember(IsRequired = false)]
        public string StepTypeName
        {
            get
            {
                // Never returns null, even if deserialized data stored a null name.
                return this.stepTypeName ?? String.Empty;
            }

            set
            {
                this.stepTypeName = value ?? String.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the collection of OTDR acquisition data of this measurement step.
        /// </summary>
        /// <value>The collection of <see cref="AcquisitionData"/> items.</value>
        [DataMember(IsRequired = false)]
        public AcquisitionDataCollection AcquisitionDatas
        {
            get
            {
                // Lazily created because the deserialization constructor can leave the field null.
                if (this.acquisitionDatas == null)
                {
                    this.acquisitionDatas = new AcquisitionDataCollection();
                }

                return this.acquisitionDatas;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.acquisitionDatas = value;
            }
        }
        #endregion Properties
    }
}
