using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Globalization;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using System.Xml.Serialization;

namespace Ralsanex.Otdr.Simulation
{
    /// <summary>
    /// Represents an optical element that can be used to build an OPM (Optical Path Model).
    /// </summary>
    [Serializable]
	public class OpticalElement : ICloneable
	{
		/// <summary>
		/// The separator that is by used by <see cref="Tags"/> in value strings.
		/// </summary>
		private static readonly char[] TagValuesSeparator = new char[] { ',' };

		/// <summary>
		/// Gets the tag that is by default used to store direction.
		/// </summary>
		public static readonly string DirectionTag = "Direction";

		/// <summary>
		/// Gets the value that is by default used to store the AB direction of this <see cref="OpticalElement"/>.
		/// </summary>
		public static readonly string DirectionAB = "AB";

		/// <summary>
		/// Gets the value that is by default used to store the BA direction of this <see cref="OpticalElement"/>.
		/// </summary>
		public static readonly string DirectionBA = "BA";

		/// <summary>
		/// Gets the tag that is used to store the port number of this <see cref="OpticalElement"/>.
		/// </summary>
		/// <remarks>
		/// The value store under this tag in the <see cref="Tags"/> collection will be the port number as specified in the TAG file.
		/// </remarks>
		public static readonly string PortTag = "Port";

        /// <summary>
		/// Gets the tag that is used to store the wavelength of this <see cref="OpticalElement"/>.
        /// </summary>
        /// <remarks>
        /// The value store under this tag in the <see cref="Tags"/> collection will be the wavelength, in meters, that the OpticalElement is expected to operate at.
        /// </remarks>
        public static readonly string WavelengthTag = "Wavelength";

		/// <summary>
		/// Gets the tag that is used by a Light Source <see cref="OpticalElement"/> to store the waveform frequency.
		/// </summary>
		public static readonly string FrequencyTag = "Frequency";

        /// <summary>
        /// Gets the separator to use between two elements in a reverse Optical Path Model.
        /// </summary>
        public static readonly String ReverseElementSymbol = "-";

        /// <summary>
        /// Gets the element symbol in the OMM.
        /// </summary>
        public static readonly String ConnectElementSymbol = ":";

        /// <summary>
        /// Gets the node symbol in the OMM.
        /// </summary>
        public static readonly String NodeSymbol = "+";

		/// <summary>
		/// Gets the tag that is used by a <see cref="Splitter"/> to store the original Output Port.
		/// </summary>
		/// <remarks>
		/// Due to the architecture of the simulator, it is often desirable to consider the input of a <see cref="Combiner"/> or the output of a <see cref="Splitter"/> as the only output of the OPM. In these cases, redundant outputs can be shut off to speed up processing. This tag identifies the original output (i.e., indicates what was intended by the user) when the simulator is told to only consider one output.
		/// </remarks>
		public static readonly string OutputPortTag = "OutputPort";

        /// <summary>
        /// Gets the tag that is used by an <see cref="InitialOutputPower"/> element to store the wavelength that is generated, if more than one.
		/// </summary>
		public static readonly string GenerateCountTag = "GenerateCount";

		/// <summary>
		/// Gets the tag that is used to group several parallel pipelines having multiple <see cref="GenerateCountTag"/> elements.
		/// </summary>
		public static readonly string PipelineIdTag = "PipelineId";

        /// <summary>
		/// Gets the tag that is used by an element to store the number of repetitions.
        /// </summary>
		public static readonly string ResetCountTag = "ResetCount";

        /// <summary>
		/// Gets the tag that is used <see cref="OpticalElement"/>s to suffix various things about the count.
        /// </summary>
		public static readonly string OpticalElementCountTagSuffix = "Count";

		/// <summary>
		/// Gets the tag that is used to store the origin of various things like ghosts.
		/// </summary>
		public static readonly string OriginTag = "Origin";

		/// <summary>
		/// Gets the tag that is used to store a break preset that triggers a fault expected in the OPM.
		/// </summary>
		public static readonly string FaultTag = "Fault";

		/// <summary>
		/// Gets the tag that is used to store the operation type of a switch (without loss between loops) or hrd (with return echo only loss between loops).
		/// </summary>
		public static readonly string OperationTypeTag = "OperationType";

		/// <summary>
		/// Gets the tag that is used to store the HRD count of various <see cref="OpticalElement"/>s.
		/// </summary>
		public static readonly string HrdCountTag = "HrdCount";

		/// <summary>
		/// Gets the tag that is used to store the switch count of various <see cref="OpticalElement"/>s.
		/// </summary>
		public static readonly string SwitchCountTag = "SwitchCount";

		/// <summary>
		/// Gets the tag that is used to store the type of the attenuation in the <see cref="OpticalElement"/>[
		/// </summary>
		public static readonly string TypeTag = "Type";

		/// <summary>
		/// Gets the tag that is used to store the loss in various <see cref="OpticalElement"/>s.
		/// </summary>
		public static readonly string LossTag = "Loss";

        /// <summary>
        /// The name of this instance.
        /// </summary>
        private String name = String.Empty;

		/// <summary>
		/// A related <see cref="Nullable{T}"/> field.
		/// </summary>
		private Nullable<Double> length;

		/// <summary>
		/// A related <see cref="Dictionary{TKey, TValue}"/> field.
		/// </summary>
		private Dictionary<string, string[]> tags;

		/// <summary>
		/// A related <see cref="PhysicalEventCollection"/> field.
		/// </summary>
		private PhysicalEventCollection physicalEvents;

		/// <summary>
		/// A related <see cref="OpticalElementCollection"/> field.
		/// </summary>
		private OpticalElementCollection childs;

		/// <summary>
		/// A related <see cref="PortMapCollection"/> field.
		/// </summary>
		private PortMapCollection portMappings;

		/// <summary>
		/// A related <c>bool</c> field.
		/// </summary>
		private bool hidden;
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="OpticalElement"/> class with the given name.
		/// </summary>
		/// <param name="name">The name.</param>
        public OpticalElement(String name)
            : this()
		{
			this.name = name;
		}

        /// <summary>
		/// Initializes a new instance of the <see cref="OpticalElement"/> class.
        /// </summary>
		public OpticalElement()
		{
			tags = new Dictionary<string, string[]>();
			physicalEvents = new PhysicalEventCollection();
			childs = new OpticalElementCollection();
			portMappings = new PortMapCollection();
		}
		#endregion

		#region Method section

		/// <summary>
		/// Returns a deep copy (recursive clone) of this instance.
		/// </summary>
		/// <returns>A recursive clone of this <see cref="OpticalElement"/>.</returns>
		public virtual object Clone()
		{
			// Get a shallow copy first
			OpticalElement result = (OpticalElement)MemberwiseClone();

			// Ask shallow copy to replace all references 
			// with recursive clone of each item in the graph.
			result.CloneReferenceMembers();

			// Return the cloned object.
			return result;
		}

		/// <summary>
		/// Replaces all references with recursive clone of each item in the graph.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// Clone the Tags (only Values, keys are readonly strings)
			if (tags != null)
			{
				Dictionary<string, string[]> clonedTags = new Dictionary<string, string[]>();

				foreach (KeyValuePair<string, string[]> pair in tags)
				{
					clonedTags.Add(pair.Key, (String[])pair.Value.Clone());
				}

				tags = clonedTags;
			}

			// Clone the PhysicalEvents
			if (physicalEvents != null)
			{
				physicalEvents = (PhysicalEventCollection)physicalEvents.Clone();
			}

			// Clone the Childs
			if (childs != null)
			{
				childs = (OpticalElementCollection)childs.Clone();
			}

			// Clone the PortMappings
			if (portMappings != null)
			{
				portMappings = (PortMapCollection)portMappings.Clone();
			}
		}

        /// <summary>
        /// Changes the mapping of a physical port.
        /// </summary>
        /// <param name="input">The input side of the element with 1 being the first port. Most elements have two sides.</param>
        /// <param name="output">The output side of the element with beging the first port.</param>
        public void ChangePortMapping(Int32 input, Int32 output)
        {
            Boolean found = false;
            Int32 index = 0;
			for (int i = 0; i < portMappings.Count; i++)
            {
				if (portMappings[i].Input == input)
                {
                    found = true;
                    index = i;
                }
			}

            if (!found)
            {
                portMappings.Add(new PortMap(input, output));
            }
            else
            {
                portMappings[index] = new PortMap(input, output);
            }
        }

		/// <summary>
        /// Swaps the input and output mappings of this <see cref="OpticalElement"/>.
        /// </summary>
		public void ReversePortMappings()
		{
            for (int i = 0; i < portMappings.Count; i++)
			{
				PortMap item = portMappings[i];
				portMappings[i] = new PortMap(item.Output, item.Input);
			}
        }

        /// <summary>
        /// Creates a new standard <see cref="PhysicalEvent"/> of this <see cref="OpticalElement"/>.
        /// </summary>
        public static PhysicalEvent CreatePhysicalEvent()
        {
            PhysicalEvent newPhysicalEvent = new PhysicalEvent();
            return newPhysicalEvent;
        }
		#endregion

		#region Property section

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
		public string Name
		{
			get { return name; }
			set { name = string.IsNullOrEmpty(value) ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the length of this <see cref="OpticalElement"/> in meters.
		/// </summary>
		/// <value>The length in meters or <see langword="null"/> if not used.</value>
		[Unit(Unit.m)]
		public Nullable<double> Length
		{
			get { return length; }
			set { length = value; }
		}

		/// <summary>
		/// Gets or sets the element tags, describing what this element head up to.
		/// </summary>
		/// <value>The dictionary representing all key-value pairs.</value>
		[XmlIgnore]
		public Dictionary<string, string[]> Tags
		{
            get { return tags; }
			set 
			{ 
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				tags = value; 
			}
		}

		/// <summary>
		/// XML Serialization friendly accessor for the <see cref="Tags"/> property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [XmlArray(ElementName = "Tags")]
        [XmlArrayItem(ElementName = "Tag")]
        [DefaultValue((string[])null)]
		public string[] XmlTags
		{ 
            get 
			{
                List<string> result = new List<string>();
                StringBuilder builder = new StringBuilder();
                foreach (KeyValuePair<string, string[]> pair in tags)
				{
                    builder.Length = 0;
                    builder.AppendFormat(CultureInfo.InvariantCulture, "{0}=", pair.Key);
                    bool first = true;
                    foreach (String value in pair.Value)
                    {
                        if (!first)
                        {
                            builder.Append(TagValuesSeparator);
                        }
                        builder.Append(value);
                        first = false;
                    }
                    result.Add(builder.ToString());
                }

                if (result.Count > 0)
                {
                    return result.ToArray();
                }
            return null;
		}
            set 
			{
                tags.Clear();
                if (value != null)
				{
                    foreach (String item in value)
					{
                        String[] splitItem = item.Split('=');
                        if (splitItem.Length >= 2)
                        {
                            var splitValues = splitItem[1].Split(OpticalElement.TagValuesSeparator);
                            if (splitValues.Length != 0)
                            {
                                for (int i = 0; i < splitValues.Length; i++)
                                {
                                    splitValues[i] = splitValues[i].Trim();
                                }

                                tags[splitItem[0]] = splitValues;
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Gets the <see cref="PhysicalEventCollection"/> of this <see cref="OpticalElement"/> that help defining the (leaf) elements properties.
		/// </summary>
		/// <value>The physical events.</value>
        public PhysicalEventCollection PhysicalEvents
		{
			get { return physicalEvents; }
			set 
			{ 
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				physicalEvents = value; 
			}
		}

		/// <summary>
		/// Gets the childs that are connected after this <see cref="OpticalElement"/>.
		/// </summary>
		/// <value>The connected childs.</value>
        public OpticalElementCollection Childs
		{
			get { return childs; }
			set 
			{ 
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				childs = value; 
			}
		}

		/// <summary>
		/// Gets or sets the port mappings.
		/// </summary>
		/// <value>The port mappings.</value>
		[XmlIgnore]
		public PortMapCollection PortMappings
		{
			get 
			{
                return portMappings;
            }
			set 
			{ 
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				portMappings = value; 
			}
		}

		/// <summary>
		/// XML Serialization friendly accessor for the <see cref="PortMappings"/> property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlArray(ElementName = "PortMappings")]
		[XmlArrayItem(ElementName = "PortMap")]
		[DefaultValue((string[])null)]
		public string[] XmlPortMappings
		{
			get
			{
				List<string> xmlPortMappings = new List<string>();

				foreach (PortMap portMapping in portMappings)
				{
					string mapping = String.Format(CultureInfo.InvariantCulture, "{0}:{1}", portMapping.Input, portMapping.Output);
					xmlPortMappings.Add(mapping);
				}

				if (xmlPortMappings.Count > 0)
				{
					return xmlPortMappings.ToArray();
				}
				return null;
			}
			set
			{
				portMappings.Clear();
				if (value != null)
				{
					foreach (String item in value)
					{
						String[] splitItem = item.Split(':');
						if (splitItem.Length >= 2)
						{
							portMappings.Add(Int32.Parse(splitItem[0], CultureInfo.InvariantCulture), Int32.Parse(splitItem[1], CultureInfo.InvariantCulture));
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="OpticalElement"/> is hidden.
		/// </summary>
		/// <value>
		/// 	<see langword="true"/> if hidden; otherwise, <see langword="false"/>.
		/// </value>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool Hidden
		{
			get { return hidden; }
			set { hidden = value; }
		}
        #endregion
        #region Nested Type: PhysicalEvent
        /// <summary>
        /// Provides a base type that presents a physical event of well defined boundaries of strict types.
        /// </summary>
        [Serializable]
        public class PhysicalEvent : ICloneable
        {
            private double position;
            private Nullable<double> loss;
            private Nullable<double> reflectance;
            /// <summary>
            /// Returns a deep copy (recursive clone) of this instance.
            /// </summary>
            /// <returns>A recursive clone of this <see cref="PhysicalEvent"/>.</returns>
            public virtual object Clone()
            {
                // Get a shallow copy first
                PhysicalEvent result = (PhysicalEvent)MemberwiseClone();

                // Return the cloned object.
                return result;
            }

            /// <summary>
            /// Gets or sets the position of this <see cref="PhysicalEvent"/>.
            /// </summary>
            /// <value>The positon in meters.</value>
            [Unit(Unit.m)]
            public double Position
            {
                get { return position; }
                set { position = value; }
            }


            /// <summary>
            /// Gets or sets the loss for this <see cref="PhysicalEvent"/>.
            /// </summary>
            [Unit(Unit.dB)]
            public Nullable<double> Loss
            {
                get { return loss; }
                set { loss = value; }
            }

            /// <summary>
            /// Gets or sets the reflectance of the fresnel reflection at the event.
            /// </summary>
            public Nullable<double> Reflectance
            {
                get { return reflectance; }
                set { reflectance = value; }
            }


        }
        #endregion
        #region Nested Type: PhysicalEventCollection
        /// <summary>
        /// Represents a strong-typed collection of <see cref="PhysicalEvent"/> objects.
        /// </summary>
        [Serializable]
        public class PhysicalEventCollection : Collection<PhysicalEvent>, ICloneable
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="PhysicalEventCollection"/> class.
            /// </summary>
            public PhysicalEventCollection()
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="PhysicalEventCollection"/> class that contains elements
            /// copied from the specified <see cref="IList{T}"/>.
            /// </summary>
            /// <param name="list">The <see cref="IList{T}"/> from which the elements are copied.</param>
            public PhysicalEventCollection(IList<PhysicalEvent> list)
                : base(list)
            {
            }

            /// <summary>
            /// Returns a deep copy (recursive clone) of this instance.
            /// </summary>
            /// <returns>A recursive clone of this <see cref="PhysicalEventCollection"/>.</returns>
            public virtual object Clone()
            {
                // Create a new collection
                PhysicalEventCollection result = new PhysicalEventCollection();

                // Fill the collection with recursive clones of all items
                foreach (PhysicalEvent item in Items)
                {
                    if (item != null)
                    {
                        result.Add((PhysicalEvent)item.Clone());
                    }
                    else
                    {
                        result.Add(item);
                    }
                }

                // Return the new collection with cloned items only.
                return result;
            }

            /// <summary>
            /// Sorts the <see cref="PhysicalEvent"/>s based on their position.
            /// </summary>
            public void Sort()
            {
                List<PhysicalEvent> items = new List<PhysicalEvent>(Items);
                items.Sort((x, y) => x.Position.CompareTo(y.Position));
                Clear();
                foreach (PhysicalEvent item in items)
                {
                    Add(item);
                }
            }

        }
        #endregion

		#region Nested Type: PortMap
		/// <summary>
		/// Represents a port map.
		/// </summary>
		[Serializable]
		public class PortMap : ICloneable
		{
			#region Constructors
			private Int32 input;

			private Int32 output;

			/// <summary>
			/// Initializes a new instance of the <see cref="PortMap"/> class.
			/// </summary>
			public PortMap()
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="PortMap"/> class with the input and output port mapping.
			/// </summary>
			/// <param name="input">The input.</param>
			/// <param name="output">The output.</param>
			public PortMap(int input, int output)
			{
				this.input = input;
				this.output = output;
			}
			#endregion

			#region Methods
			/// <summary>
			/// Returns a deep copy (recursive clone) of this instance.
			/// </summary>
			/// <returns>A recursive clone of this <see cref="PortMap"/>.</returns>
			public virtual object Clone()
			{
				// Get a shallow copy first
				PortMap result = (PortMap)this.MemberwiseClone();

				// Ask shallow copy to replace all references
				// with recursive clone of each item in the graph.
				result.CloneReferenceMembers();

				// Return the cloned object.
				return result;
			}

			/// <summary>
			/// Replaces all references with recursive clone of each item in the graph.
			/// </summary>
			protected virtual void CloneReferenceMembers()
			{
				// all are value types
			}

			/// <summary>
			/// Returns a <see cref="String"/> that represents the current <see cref="PortMap"/>.
			/// </summary>
			/// <returns>
			/// A <see cref="String"/> that represents the current <see cref="PortMap"/>.
			/// </returns>
			public override string ToString()
			{
				string s = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", input, output);
				return s;
			}
			#endregion

			#region Properties
			/// <summary>
			/// Gets or sets the input.
			/// </summary>
			/// <value>The input.</value>
			public int Input
			{
				get { return input; }
				set { input = value; }
			}

			/// <summary>
			/// Gets or sets the output.
			/// </summary>
			/// <value>The output.</value>
			public int Output
			{
				get { return output; }
				set { output = value; }
			}
			#endregion
		}

		/// <summary>
		/// Represents a strong-typed collection of <see cref="PortMap"/> objects.
		/// </summary>
		[Serializable]
		public class PortMapCollection : Collection<PortMap>, ICloneable
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="PortMapCollection"/> class.
			/// </summary>
			public PortMapCollection()
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="PortMapCollection"/> class that contains elements
			/// copied from the specified <see cref="IList{T}"/>.
			/// </summary>
			/// <param name="list">The <see cref="IList{T}"/> from which the elements are copied.</param>
			public PortMapCollection(IList<PortMap> list)
				: base(list)
			{
			}

			/// <summary>
			/// Returns a deep copy (recursive clone) of this instance.
			/// </summary>
			/// <returns>A recursive clone of this <see cref="PortMapCollection"/>.</returns>
			public virtual object Clone()
			{
				// Create a new collection
				PortMapCollection result = new PortMapCollection();

				// Fill the collection with recursive clones of all items
				foreach (PortMap item in Items)
				{
					if (item != null)
					{
						result.Add((PortMap)item.Clone());
					}
					else
					{
						result.Add(item);
					}
				}

				// Return the new collection with cloned items only.
				return result;
			}

			/// <summary>
			/// Adds a new maping with given input and output port numbers to this collection.
			/// </summary>
			/// <param name="input">The input.</param>
			/// <param name="output">The output.</param>
			public void Add(int input, int output)
			{
				this.Add(new PortMap(input, output));
			}
		}
        #endregion
    }

    /// <summary>
    /// Represents a strong-typed collection of <see cref="OpticalElement"/> objects.
    /// </summary>
    [Serializable]
    [XmlRootAttribute(ElementName = "OpticalElementCollection")]
    public class OpticalElementCollection : Collection<OpticalElement>, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpticalElementCollection"/> class.
        /// </summary>
        public OpticalElementCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpticalElementCollection"/> class that contains elements
        /// copied from the specified <see cref="IList{T}"/>.
        /// </summary>
        /// <param name="list">The <see cref="IList{T}"/> from which the elements are copied.</param>
        public OpticalElementCollection(IList<OpticalElement> list)
            : base(list)
        {
        }

        /// <summary>
		/// Returns a deep copy (recursive clone) of this instance.
        /// </summary>
		/// <returns>A recursive clone of this <see cref="OpticalElementCollection"/>.</returns>
        public virtual object Clone()
        {
            // Create a new collection
            OpticalElementCollection result = new OpticalElementCollection();

            // Fill the collection with recursive clones of all items
            foreach (OpticalElement item in Items)
            {
                if (item != null)
                {
                    result.Add((OpticalElement)item.Clone());
                }
                else
                {
                    result.Add(item);
                }
            }

            // Return the new collection with cloned items only.
            return result;
        }

        /// <summary>
        /// Gets the <see cref="OpticalElement"/> with the specified name.
        /// </summary>
        public OpticalElement this[string name]
        {
            get
            {
                String nm = name;
                if (name.StartsWith(OpticalElement.ReverseElementSymbol, StringComparison.Ordinal))
                {
                    nm = nm.Remove(0, OpticalElement.ReverseElementSymbol.Length);
                }
                foreach (OpticalElement item in this)
                {
                    if (item.Name == nm)
                    {
                        return item;
                    }
                }

                return null;
            }
        }

		/// <summary>
		/// Adds the given items to this collection or replaces existing ones with those that share them same names.
		/// </summary>
        public void Combine(IEnumerable<OpticalElement> newOpticalElements)
        {
            if (Count == 0)
            {
                // Fasttrack when emppty, just copy incoming collection over...
                foreach (OpticalElement element in newOpticalElements)
                {
                    Add(element);
                }
            }
            else
            {
                IList<OpticalElement> opticalElementsToBeAdded = new OpticalElementCollection();

                foreach (OpticalElement element in newOpticalElements)
                {
                    bool added = true;
                    for (int i = 0; i < Count; i++)
                    {
					    OpticalElement currentElement = this[i];
                        if (String.Equals(currentElement.Name, element.Name, StringComparison.Ordinal))
                        {
						    this[i] = element;
                            added = false;
                            break;
                        }
                    }

                    if (added)
                    {
                        opticalElementsToBeAdded.Add(element);
                    }
                }

                foreach (OpticalElement opticalElementToBeAdded in opticalElementsToBeAdded)
                {
                    Add(opticalElementToBeAdded);
                }
            }
        }

        /// <summary>
        /// Gets an array with all names of <see cref="OpticalElement"/>s that can be expanded.
        /// </summary>
        public String[] ExpandeableSimulatedLinks
        {
            get
            {
                var expandables = new List<String>();
                foreach (OpticalElement opticalElement in this)
                {
                    // Pick only those elements whose first child has a name...
                    if (opticalElement.Childs.Count > 0 && !String.IsNullOrEmpty(opticalElement.Childs[0].Name))
                    {
                        // Hidden elements are not available to expand
                        if (!opticalElement.Hidden)
                        {
                            expandables.Add(opticalElement.Name);
                        }
                    }
                }

                return expandables.ToArray();
            }
        }
	}
}
