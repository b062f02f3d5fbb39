namespace Ralsanex.Olm
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Ralsanex.Kernos;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Value;

    /// <summary>
    /// A link report attached to an HRD.
    /// </summary>
    [Serializable]
    [DataContract(Name = "OlmLinkReport")]
    public class LinkReport : ICloneable, ISerializableInfo
    {
        /// <summary>
        /// Individual culture data.
        /// </summary>
        [OptionalField]
        private CultureDependentData cultureDependent;

        /// <summary>
        /// Suffix properties in classes with this name.
        /// </summary>
        private const string LinkReportTypeNameSuffix = "LinkReport";

        /// <summary>
        /// The date and time stamp, Utc.
        /// </summary>
        private DateTime dateTime;

        /// <summary>
        /// Identifies if the link report should be visible in the UI.
        /// </summary>
        private bool visible = true;

        /// <summary>
        /// The HRD's position in meters.
        /// </summary>
        private double position = double.NaN;

        /// <summary>
        /// The link report's otdr formatter.
        /// </summary>
        [NonSerialized]
        private OtdrFormatter formatter = null;

        /// <summary>
        /// The custom data.
        /// </summary>
        [NonSerialized]
        private LinkReportData data = null;

        /// <summary>
        /// The link report type.
        /// </summary>
        [NonSerialized]
        private LinkReportType type;

        /// <summary>
        /// The title of the link report.
        /// </summary>
        [OptionalField]
        private string title = string.Empty;

        /// <summary>
        /// The description of the link report.
        /// </summary>
        [OptionalField]
        private string description = string.Empty;

        /// <summary>
        /// If undefined, the TypeName is overloaded.
        /// </summary>
        [NonSerialized]
        private string typeName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkReport"/> class.
        /// </summary>
        public LinkReport()
        {
            // New reports are stamped with the current time in UTC, which matches the DateTime
            // setter's UTC-only rule.
            this.dateTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkReport"/> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        [CLSCompliant(false)]
        protected LinkReport(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // As with Hrd, a missing key stops reading at that point and is swallowed. Title and
            // description are read last so that older data without them still loads everything
            // before them.
            try
            {
                this.dateTime = info.GetDateTime("dateTime");
                this.visible = info.GetBoolean("visible");
                this.position = info.GetDouble("position");

                // Handle custom data
                if (this.GetType().Equals(typeof(LinkReport)))
                {
                    // Unknown entries can only be gathered when the info wraps a real
                    // SerializationInfo that can be enumerated; otherwise, extra stored fields are
                    // dropped.
                    SerializationInfoWrapper siw = info as SerializationInfoWrapper;
                    if (siw != null)
                    {
                        SerializationInfo si = siw.SerializationInfo;
                        SerializationInfoEnumerator enumerator = si.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            SerializationEntry entry = enumerator.Current;
                            // The stored type name is kept so GetTyped can later turn this plain
                            // report into the matching subclass.
                            if (entry.Name == "typeName")
                            {
                                this.typeName = (string)entry.Value;
                            }
                            else if (entry.Name != "dateTime" &&
                                     entry.Name != "visible" &&
                                     entry.Name != "position" &&
                                     entry.Name != "title" &&
                                     entry.Name != "description")
                            {
                                // Other fields aren't available in LinkReport, since they go into derived classes.
                                if (this.data == null)
                                {
                                    this.data = new LinkReportData();
                                }

                                // Every stored entry without a base field name is kept as custom
                                // data, which lets the fields of a subclass that is not loaded
                                // survive a load and save cycle. Duplicate keys would follow
                                // LinkReportData.Add's behaviour.
                                this.data.Add(entry.Name, entry.Value);
                            }
                        }
                    }
                }

                this.title = info.GetString("title");
                this.description = info.GetString("description");
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Gets the object's individual culture data.
        /// </summary>
        /// <value>The culture dependent data.</value>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(IsRequired = false)]
        public CultureDependentData CultureDependent
        {
            get { return this.cultureDependent; }
            set { this.cultureDependent = value; }
        }

        /// <summary>
        /// Gets or sets the date and time stamp in UTC.
        /// </summary>
        /// <value>The date and time stamp.</value>
        [DataMember(IsRequired = false)]
        public DateTime DateTime
        {
            get { return this.dateTime; }

            set
            {
                // Unspecified values are treated as UTC, and Local values are refused, so the
                // stored stamp is always UTC.
                if (value.Kind == DateTimeKind.Unspecified)
                {
                    value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }
                else if (value.Kind != DateTimeKind.Utc)
                {
                    throw new ArgumentException("The given DateTime is not UTC.");
                }

                this.dateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the link report should be visible in the UI.
        /// </summary>
        /// <value>If true link report is visible.</value>
        [DataMember(IsRequired = false)]
        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; }
        }

        /// <summary>
        /// Gets or sets the position of this HRD in meters.
        /// </summary>
        /// <value>The position in meters.</value>
        [DataMember(IsRequired = false)]
        [Kernos.Unit(Unit.m)]
        public double Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        /// <summary>
        /// Gets the link report's type name.
        /// </summary>
        /// <value>The name of the type.</value>
        [DataMember(IsRequired = false)]
        public string TypeName
        {
            get
            {
                // Only a plain LinkReport returns its stored name. A subclass computes its name
                // from its own type and ignores the setter.
                if (this.GetType().Equals(typeof(LinkReport)))
                {
                    return this.typeName ?? string.Empty;
                }
                else
                {
                    string typeName;
                    // Types from this assembly give a short name with the "LinkReport" suffix
                    // removed; for example, "FooLinkReport" becomes "Foo". Types from other
                    // assemblies give the full assembly-qualified name so they can be found again.
                    if (this.GetType().Assembly == typeof(LinkReport).Assembly)
                    {
                        typeName = this.GetType().Name;
                        if (typeName.EndsWith(LinkReportTypeNameSuffix))
                        {
                            typeName = typeName.Remove(typeName.Length - LinkReportTypeNameSuffix.Length, LinkReportTypeNameSuffix.Length);
                        }
                    }
                    else
                    {
                        typeName = this.GetType().AssemblyQualifiedName;
                    }

                    return typeName;
                }
            }

            set
            {
                this.typeName = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the link report's custom data.
        /// </summary>
        /// <value>The data.</value>
        [XmlIgnore]
        [DataMember(IsRequired = false)]
        public virtual LinkReportData Data
        {
            get { return this.data; }
            set { this.data = value; }
        }

        /// <summary>
        /// Gets or sets the link report's custom data for xml serialization.
        /// </summary>
        /// <value>The data.</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlArray("Data")]
        [XmlArrayItem("KeyValueOfstringanyType")]
        public DictionaryEntry[] XmlData
        {
            get
            {
                DictionaryEntry[] data;
                // Dictionary entries cannot be written by XmlSerializer, so the data is copied
                // into an array of DictionaryEntry structs. The array is indexed in place because
                // the elements are value types.
                if (this.data != null)
                {
                    data = new DictionaryEntry[this.data.Count];
                    int index = 0;
                    foreach (KeyValuePair<string, object> kvp in this.data)
                    {
                        data[index].Key = kvp.Key;
                        data[index].Value = kvp.Value;
                        index++;
                    }
                }
                else
                {
                    // NOTE: If you do not define at least one item, you will get error messages when reading the file, something like:
                    // "Cannot find the type of array item [0]. Source  url(3,9)" because it hasn't found the array itself.
                    data = new DictionaryEntry[0];
                }

                return data;
            }

            set
            {
                // An empty or missing array keeps the existing data. Entries with a null key are
                // skipped because the dictionary needs a string key.
                if (value != null && value.Length > 0)
                {
                    this.data = new LinkReportData();
                    foreach (DictionaryEntry de in value)
                    {
                        if (de.Key != null)
                        {
                            this.data.Add(de.Key.ToString(), de.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the link report's otdr formatter.
        /// This property is cached serialized.
        /// </summary>
        /// <value>The formatter.</value>
        [XmlIgnore]
        public OtdrFormatter Formatter
        {
            // Without its own formatter, the report uses the formatter that is current when the
            // property is read.
            get { return this.formatter ?? Ralsanex.Otdr.OtdrFormatter.CurrentFormatter; }
            set { this.formatter = value; }
        }

        /// <summary>
        /// Gets or sets the link report's type.
        /// </summary>
        /// <value>The link report type.</value>
        [DataMember(IsRequired = false)]
        public virtual LinkReportType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Gets or sets the link report's title.
        /// </summary>
        /// <value>The title.</value>
        [DataMember(IsRequired = false)]
        public virtual string Title
        {
            get
            {
                return this.title ?? string.Empty;
            }

            set
            {
                this.title = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the link report's description.
        /// </summary>
        /// <value>The description.</value>
        [DataMember(IsRequired = false)]
        public virtual string Description
        {
            get
            {
                return this.description ?? string.Empty;
            }

            set
            {
                this.description = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Writes the object's serialized data.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("dateTime", this.dateTime);
            info.AddValue("visible", this.visible);
            info.AddValue("position", this.position);

            // Always serialize typeName as OLM types regardless of assembly version, since the new types are renamed.
            string typeName = this.TypeName;
            if (typeName != null)
            {
                int versionIndex = typeName.IndexOf("Ralsanex.Olm, Version=", StringComparison.OrdinalIgnoreCase);
                if (versionIndex >= 0)
                {
                    typeName = typeName.Substring(0, versionIndex) + "Ralsanex.Olm, Version=1.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688";
                }
            }

            info.AddValue("typeName", typeName);

            // Custom data is written as top-level entries only for a plain report. This mirrors
            // the serialization constructor, which collects any unknown entries back into data. A
            // key equal to a base field name would clash with that field's entry.
            if (this.data != null && this.GetType().Equals(typeof(LinkReport)))
            {
                foreach (KeyValuePair<string, object> kvp in this.data)
                {
                    info.AddValue(kvp.Key, kvp.Value);
                }
            }

            // These are written last so the constructor can read every other field before reaching
            // them.
            info.AddValue("title", this.title);
            info.AddValue("description", this.description);
        }

        /// <summary>
        /// Called when the object is deserializing.
        /// </summary>
        /// <param name="context">The serialization context.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserializing]
        internal void OnDeserializing(StreamingContext context)
        {
            // This restores the field initializer values that deserialization skips, so data
            // lacking these keys keeps a visible report and a NaN position.
            this.visible = true;
            this.position = double.NaN;
        }

        /// <summary>
        /// Clones this link report.
        /// </summary>
        /// <returns>The cloned link report.</returns>
        public virtual object Clone()
        {
            LinkReport clone = (LinkReport)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clones the culture dependent data.
        /// </summary>
        private void CloneCultureDependent()
        {
            if (this.cultureDependent != null)
            {
                this.cultureDependent = (CultureDependentData)this.cultureDependent.Clone();
            }
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            this.CloneCultureDependent();
        }

        /// <summary>
        /// Clones the culture dependent.
        /// </summary>
        /// <param name="src">The source.</param>
        /// <param name="dest">The destination.</param>
        private static void CloneCultureDependent(LinkReport src, LinkReport dest)
        {
            if (src.cultureDependent != null)
            {
                dest.cultureDependent = (CultureDependentData)src.cultureDependent.Clone();
            }
        }

        /// <summary>
        /// Converts a typed link report to untyped link report.
        /// </summary>
        /// <param name="linkReport">The link report.</param>
        /// <returns>The untyped link report.</returns>
        internal static LinkReport GetUntyped(LinkReport linkReport)
        {
            // Null and already plain reports are returned as they are, not copied.
            if (linkReport == null || linkReport.GetType().Equals(typeof(LinkReport)))
            {
                return linkReport;
            }

            LinkReport untypedLinkReport = new LinkReport();
            untypedLinkReport.dateTime = linkReport.dateTime;
            untypedLinkReport.visible = linkReport.visible;
            untypedLinkReport.position = linkReport.position;
            // TypeName is read before conversion, so a subclass gives its computed name; storing
            // that name lets GetTyped rebuild the same subclass later.
            untypedLinkReport.typeName = linkReport.TypeName;
            untypedLinkReport.type = linkReport.Type;
            untypedLinkReport.title = null;
            untypedLinkReport.description = null;
            if (untypedLinkReport.typeName != null)
            {
                int versionIndex = untypedLinkReport.typeName.IndexOf("Ralsanex.Olm, Version=", StringComparison.OrdinalIgnoreCase);
                if (versionIndex >= 0)
                {
                    untypedLinkReport.typeName = untypedLinkReport.typeName.Substring(0, versionIndex) + "Ralsanex.Olm, Version=1.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688";
                }
            }

            // The data object is shared with the source report, not copied.
            untypedLinkReport.data = linkReport.Data;
            CloneCultureDependent(linkReport, untypedLinkReport);
            return untypedLinkReport;
        }

        /// <summary>
        /// Creates the culture data.
        /// </summary>
        /// <param name="src">The source.</param>
        /// <param name="dest">The destination.</param>
        private static void CreateCultureData(LinkReport src, LinkReport dest)
        {
            if (src.cultureDependent != null)
            {
                // The culture text is rebuilt from the new typed instance, not copied, so it
                // reflects that type's own Title and Description.
                dest.cultureDependent = new CultureDependentData(dest);
            }
        }

        /// <summary>
        /// Finds the correct type for the given link report, if possible.
        /// </summary>
        /// <param name="linkReport">The untyped link report to control.</param>
        /// <returns>The typed link report, or null if the given type has not been referenced yet.</returns>
        internal static LinkReport GetTyped(LinkReport linkReport)
        {
            LinkReport typedLinkReport = linkReport;
            // Only plain reports are converted; typed ones are returned as they are. If no type
            // can be resolved, the plain report is returned too.
            if (linkReport != null && linkReport.GetType().Equals(typeof(LinkReport)))
            {
                System.Type t = null;
                string typeName = linkReport.TypeName;
                if (linkReport.TypeName != null)
                {
                    // Names carrying an assembly version are pointed at the loaded assembly. Short
                    // names are first tried as "Ralsanex.Olm.LinkReports.<name>LinkReport", and
                    // otherwise as a type in this assembly.
                    int versionIndex = linkReport.TypeName.IndexOf("Ralsanex.Olm, Version=", StringComparison.OrdinalIgnoreCase);
                    if (versionIndex >= 0)
                    {
                        typeName = typeName.Substring(0, versionIndex) + typeof(LinkReport).Assembly.FullName;
                    }
                    else if (!typeName.StartsWith("Ralsanex.Olm.") && !typeName.EndsWith(LinkReport.LinkReportTypeNameSuffix))
                    {
                        string typeName2 = "Ralsanex.Olm.LinkReports." + typeName + LinkReport.LinkReportTypeNameSuffix + ", " + typeof(LinkReport).Assembly.FullName;
                        t = System.Type.GetType(typeName2);
                        if (t != null)
                        {
                            typeName = typeName2;
                        }
                        else
                        {
                            typeName = typeName + ", " + typeof(LinkReport).Assembly.FullName;
                        }
                    }
                    else
                    {
                        typeName = typeName + ", " + typeof(LinkReport).Assembly.FullName;
                    }
                }

                if (t == null)
                {
                    t = System.Type.GetType(typeName);
                }

                if (t != null)
                {
                    // The type needs a public parameterless constructor. Only the base fields and
                    // the data are carried across, and the data object is shared rather than
                    // copied.
                    typedLinkReport = (LinkReport)Activator.CreateInstance(t);
                    typedLinkReport.dateTime = linkReport.dateTime;
                    typedLinkReport.visible = linkReport.visible;
                    typedLinkReport.position = linkReport.position;
                    typedLinkReport.Data = linkReport.Data;
                    CreateCultureData(linkReport, typedLinkReport);
                }
            }

            return typedLinkReport;
        }

        /// <summary>
        /// Returns the link report's title.
        /// </summary>
        /// <returns>The title.</returns>
        public override string ToString()
        {
            return this.Title;
        }

        /// <summary>
        /// Gets variations of this instance if possible. Null otherwise.
        /// </summary>
        /// <returns>Gets all possible instances of this link report.</returns>
        public virtual List<LinkReport> GetAllPossibleInstanceVariations()
        {
            // The base type has a single variation, the instance itself, and not a copy of it.
            return new List<LinkReport> { this };
        }

        /// <summary>
        /// Represents a link report' culture dependent data.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "OlmLinkReportCultureDependentData")]
        [DataContract(Name = "OlmLinkReportCultureDependentData")]
        public class CultureDependentData : ICloneable
        {
            /// <summary>
            /// The textual HRD's position in meters.
            /// </summary>
            private string position = string.Empty;

            /// <summary>
            /// The link report's textual title.
            /// </summary>
            private string title = string.Empty;

            /// <summary>
            /// The link report's textual description.
            /// </summary>
            private string description = string.Empty;

            /// <summary>
            /// Initializes a new instance of the CultureDependentData class.
            /// </summary>
            public CultureDependentData()
            {
            }

            /// <summary>
            /// Initializes a new instance of the CultureDependentData class.
            /// </summary>
            /// <param name="obj">The object to construct the class' values with.</param>
            public CultureDependentData(LinkReport obj)
            {
                this.position = new Distance(obj.Position).ToString();
                // Title and description are copied as they are, not formatted; only the position
                // is turned into culture text.
                this.title = obj.Title;
                this.description = obj.Description;
            }

            /// <summary>
            /// Gets or sets the textual HRD's position in meters.
            /// </summary>
            /// <value>The position.</value>
            [DataMember(IsRequired = false)]
            public string Position
            {
                get
                {
                    return this.position ?? string.Empty;
                }

                set
                {
                    this.position = string.IsNullOrEmpty(value) ? string.Empty : value;
                }
            }

            /// <summary>
            /// Gets or sets the link report's textual title.
            /// </summary>
            /// <value>The title.</value>
            [DataMember(IsRequired = false)]
            public string Title
            {
                get
                {
                    return this.title ?? string.Empty;
                }

                set
                {
                    this.title = string.IsNullOrEmpty(value) ? string.Empty : value;
                }
            }

            /// <summary>
            /// Gets or sets the link report's textual description.
            /// </summary>
            /// <value>The description.</value>
            [DataMember(IsRequired = false)]
            public string Description
            {
                get
                {
                    return this.description ?? string.Empty;
                }

                set
                {
                    this.description = string.IsNullOrEmpty(value) ? string.Empty : value;
                }
            }

            /// <summary>
            /// Clones the culture dependent data.
            /// </summary>
            /// <returns>The cloned data.</returns>
            public virtual object Clone()
            {
                CultureDependentData clone = (CultureDependentData)this.MemberwiseClone();
                clone.CloneReferenceMembers();
                return clone;
            }

            /// <summary>
            /// Clones the reference members.
            /// </summary>
            protected virtual void CloneReferenceMembers()
            {
            }
        }
    }
}
