namespace Ralsanex.Olm
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Ralsanex.Kernos;

    using Optical;

    /// <summary>
    /// Represents an OLM multi-link element, which combines the common link element data with element
    /// type specific data.
    /// </summary>
    [Serializable]
    [DataContract(Name = "OlmMultiLinkElement")]
    public class MultiLinkElement : LinkElement
    {
        /// <summary>
        /// OTDR measurement of links attached to the A-port of the multi link.
        /// </summary>
        private LinksCollection links;

        /// <summary>
        /// Fault finding capability of the instrument.
        /// </summary>
        [OptionalField]
        private SplitterFaultIsolation splitterFaultIsolation;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiLinkElement"/> class.
        /// </summary>
        public MultiLinkElement()
        {
            this.links = new LinksCollection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiLinkElement"/> class wrapping an instance of <see cref="BaseLinkElement"/>.
        /// </summary>
        /// <param name="baseLinkElement">The base link element instance.</param>
        public MultiLinkElement(BaseLinkElement baseLinkElement)
            : base(baseLinkElement)
        {
            this.links = new LinksCollection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiLinkElement"/> class from serialization data.
        /// </summary>
        /// <param name="info">A <see cref="ISerializationInfo"/> instance that contains the serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        protected MultiLinkElement(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // Data written without these fields leaves the defaults in place. If "links" is
            // missing, the splitter value is not read either, and links stays null until the Links
            // getter creates it.
            try
            {
                this.links = (LinksCollection)info.GetValue("links", typeof(LinksCollection));
                this.splitterFaultIsolation = (SplitterFaultIsolation)info.GetInt32("splitterFaultIsolation");
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Gets serialization data for the item.
        /// </summary>
        /// <param name="info">A <see cref="ISerializationInfo"/> instance to which to add the serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            base.GetObjectData(info, context);
            info.AddValue("links", this.links);
            // The enum is stored as an int, so the reader must cast it back from GetInt32.
            info.AddValue("splitterFaultIsolation", (int)this.splitterFaultIsolation);
        }

        /// <summary>
        /// Creates a deep copy of referenced members.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            // Runs on the memberwise copy, so the replaced links reference belongs to the clone
            // only and the source keeps its own collection.
            base.CloneReferenceMembers();

            if (this.links != null)
            {
                this.links = (LinksCollection)this.links.Clone();
            }
        }

        #region Properties

        /// <summary>
        /// Gets or sets the collection of links attached to the A-port.
        /// </summary>
        /// <value>The collection of links attached to the A-port.</value>
        [DataMember(IsRequired = false)]
        [XmlArray("Links")]
        [XmlArrayItem("LinkElements")]
        public LinksCollection Links
        {
            get
            {
                // The field can be null after deserializing older data, so it is created on first
                // access.
                if (this.links == null)
                {
                    this.links = new LinksCollection();
                }

                return this.links;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.links = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the type of splitter fault isolation.
        /// </summary>
        /// <value>One of the SplitterFaultIsolation enumeration values.</value>
        [DataMember(IsRequired = false)]
        public SplitterFaultIsolation SplitterFaultIsolation
        {
            get
            {
                return this.splitterFaultIsolation;
            }

            set
            {
                this.splitterFaultIsolation = value;
            }
        }
        #endregion Properties
    }
}
