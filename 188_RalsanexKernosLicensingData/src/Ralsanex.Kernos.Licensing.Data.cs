/*
 * Defines licensing data records that each implement IXmlSerializable by hand, writing their
 * fields as named child elements and reading them back in a loop that consumes known children by
 * name and skips everything else. Two container documents hold ordered lists of association or
 * expiry-date records and pass list writing and reading to
 * Ralsanex.Kernos.Licensing.Data.Xml.Serializer together with the item type. Every class overrides
 * Equals and GetHashCode with field-by-field comparison and XOR-combined hashes. ReadXml expects
 * the reader to be positioned on the element that wraps the object's fields, and most versions
 * consume that element's end tag before returning.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Globalization;

namespace Ralsanex.Kernos.Licensing.Data {
  /// <summary>
  /// Pairs a product short name with the ordered list of modules it supports; the XML form is a
  /// SoftwareProductShortName element followed by a SupportedModules wrapper around the list items.
  /// </summary>
  [Serializable]
  public class ApplicationModulesAssociation : IXmlSerializable {
    private string softwareProductShortName;
    private List<AssociationModuleInformation> supportedModules;
    
    /// <summary>
    /// Defaults are an empty name and an empty list; ReadXml overwrites only the elements it
    /// actually finds, so missing or empty elements keep these values.
    /// </summary>
    public ApplicationModulesAssociation() {
      this.softwareProductShortName = string.Empty;
      this.supportedModules = new List<AssociationModuleInformation>();
    }

    /// <summary>
    /// Stores the list reference as given, so later changes the caller makes to that list show up
    /// in this object; a null list is accepted and Equals and GetHashCode handle it.
    /// </summary>
    public ApplicationModulesAssociation(string softwareProductShortName, List<AssociationModuleInformation> supportedModules) {
      this.softwareProductShortName = softwareProductShortName;
      this.supportedModules = supportedModules;
    }

    public string SoftwareProductShortName {
      get { return softwareProductShortName; }
      set { softwareProductShortName = value; }
    }

    public List<AssociationModuleInformation> SupportedModules {
      get { return supportedModules; }
      set { supportedModules = value; }
    }

    /// <summary>
    /// XORs the name's hash, the module count and each module's hash. Because XOR cancels pairs, a
    /// list holding the same module twice adds only its count: for [m, m] the loop adds h(m) ^ h(m)
    /// = 0, leaving nameHash ^ 2. The order of modules does not change the result.
    /// </summary>
    public override int GetHashCode() {
      int returnValue = 0;
      returnValue ^= this.softwareProductShortName.GetHashCode();
      if(this.supportedModules != null) {
        returnValue ^= this.supportedModules.Count;
        foreach(AssociationModuleInformation ami in this.supportedModules){
          returnValue ^= ami.GetHashCode(); 
        }
      }
      return returnValue;
    }

    /// <summary>
    /// Requires the exact same runtime type, an equal name by string value, and lists that are
    /// either both null or of equal length with pairwise equal modules in the same order; [a, b]
    /// and [b, a] are unequal even though their hashes match.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null || GetType() != obj.GetType()) {
        return false;
      }

      ApplicationModulesAssociation applicationModulesAssociation = (ApplicationModulesAssociation)obj;

      if (this.softwareProductShortName != applicationModulesAssociation.softwareProductShortName) {
        return false;
      }

      if (this.supportedModules == null && applicationModulesAssociation.supportedModules != null) {
        return false;
      }

      if (this.supportedModules != null && applicationModulesAssociation.supportedModules == null) {
        return false;
      }

      // The two mixed-null cases have returned already, so a null list here means both are null.
      if (this.supportedModules == null) {
        return true;
      }

      // Both lists are non-null from here, so Count and indexing on the other list are reached
      // only after that has been settled.
      if (this.supportedModules.Count != applicationModulesAssociation.supportedModules.Count) {
        return false;
      }

      for (int i = 0; i < this.supportedModules.Count; i++) {
        if (!this.supportedModules[i].Equals(applicationModulesAssociation.supportedModules[i])) {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Writes the name element, then opens a SupportedModules wrapper and passes the list with its
    /// item type to the shared list serializer before closing the wrapper.
    /// </summary>
    public void WriteXml(XmlWriter writer) {
      if (writer == null) {
        throw new ArgumentNullException("writer");
      }

      writer.WriteElementString("SoftwareProductShortName", this.SoftwareProductShortName);
      writer.WriteStartElement("SupportedModules");
      Ralsanex.Kernos.Licensing.Data.Xml.Serializer.SerializeList<AssociationModuleInformation>(writer, supportedModules);
      writer.WriteEndElement();
    }

    public void ReadXml(XmlReader reader) {
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      // Steps past the wrapping start tag onto its first child; the loop then reads children until
      // the wrapper's end tag or until the input runs out.
      reader.Read();

      // Each branch moves the reader forward: ReadElementContentAsString consumes its element and
      // Skip consumes unknown or empty ones, so an empty SoftwareProductShortName leaves the
      // current name in place.
      while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None) {
        if (reader.IsStartElement("SoftwareProductShortName") && !reader.IsEmptyElement) {
          this.softwareProductShortName = reader.ReadElementContentAsString();
        }
        else if (reader.IsStartElement("SupportedModules") && !reader.IsEmptyElement) {
          // Assigns the list returned by the deserializer, replacing the existing list object
          // rather than adding to it.
          supportedModules = Ralsanex.Kernos.Licensing.Data.Xml.Serializer.DeserializeList<AssociationModuleInformation>(reader, typeof(AssociationModuleInformation));
        }
        else {
          reader.Skip();
        }
      }

      // Consumes the wrapper's end tag so the caller's reader moves on to whatever follows this
      // object.
      reader.ReadEndElement();
    }

    /// <summary>
    /// Returns null; no schema is supplied for any of these IXmlSerializable types.
    /// </summary>
    public XmlSchema GetSchema() { return (null); }
  }

  /// <summary>
  /// Holds an ordered list of associations, written inside an ApplicationModulesAssociations
  /// wrapper element.
  /// </summary>
  [Serializable]
  public class ApplicationModulesAssociationDocument : IXmlSerializable {
    private List<ApplicationModulesAssociation> applicationModulesAssociations;

    /// <summary>
    /// Leaves the list null; Equals treats two documents with null lists as equal, and WriteXml
    /// passes that null on to the list serializer.
    /// </summary>
    public ApplicationModulesAssociationDocument() {

    }

    public List<ApplicationModulesAssociation> ApplicationModulesAssociations {
      get { return applicationModulesAssociations; }
      set { applicationModulesAssociations = value; }
    }

    /// <summary>
    /// Starts from the item count and XORs each association's hash; a null list and an empty list
    /// both give 0.
    /// </summary>
    public override int GetHashCode() {
      int returnValue = 0;
      if (this.applicationModulesAssociations != null) {
        returnValue = this.applicationModulesAssociations.Count;
        foreach (ApplicationModulesAssociation applicationModulesAssociation in this.applicationModulesAssociations) {
          returnValue ^= applicationModulesAssociation.GetHashCode();
        }
      }
      return returnValue;
    }

    /// <summary>
    /// Null lists on both sides are equal and one null side is unequal; otherwise the lengths and
    /// each position must match, so the order of associations matters.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null || GetType() != obj.GetType()) {
        return false;
      }

      ApplicationModulesAssociationDocument modulesAssociationDocument = (ApplicationModulesAssociationDocument)obj;

      if (this.ApplicationModulesAssociations == null && modulesAssociationDocument.ApplicationModulesAssociations == null) {
        return true;
      }

      if (this.ApplicationModulesAssociations == null || modulesAssociationDocument.ApplicationModulesAssociations == null) {
        return false;
      }

      if (this.ApplicationModulesAssociations.Count != modulesAssociationDocument.ApplicationModulesAssociations.Count) {
        return false;
      }

      for (int i = 0; i < this.ApplicationModulesAssociations.Count; i++) {
        if (!this.ApplicationModulesAssociations[i].Equals(modulesAssociationDocument.ApplicationModulesAssociations[i])) {
          return false;
        }
      }

      return true;
    }

    public void WriteXml(XmlWriter writer) {
      if (writer == null) {
        throw new ArgumentNullException("writer");
      }

      writer.WriteStartElement("ApplicationModulesAssociations");
      Ralsanex.Kernos.Licensing.Data.Xml.Serializer.SerializeList<ApplicationModulesAssociation>(writer, this.applicationModulesAssociations);
      writer.WriteEndElement();
    }

    public void ReadXml(XmlReader reader) {
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      reader.Read();

      while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None) {
        if (reader.IsStartElement("ApplicationModulesAssociations") && !reader.IsEmptyElement) {
          // A later ApplicationModulesAssociations element in the same input replaces the list
          // read earlier.
          this.applicationModulesAssociations = Ralsanex.Kernos.Licensing.Data.Xml.Serializer.DeserializeList<ApplicationModulesAssociation>(reader, typeof(ApplicationModulesAssociation));
        }
        else {
          reader.Skip();
        }
      }

      reader.ReadEndElement();
    }

    public XmlSchema GetSchema() { return (null); }
  }

  /// <summary>
  /// Wraps a single module identifier and serves as the item type of the SupportedModules list.
  /// </summary>
  [Serializable]
  public class AssociationModuleInformation : System.Xml.Serialization.IXmlSerializable, ICloneable {
    private string identifier;

    /// <summary>
    /// Sets the identifier to empty through the property, so GetHashCode has a non-null string to
    /// hash.
    /// </summary>
    public AssociationModuleInformation() {
      Identifier = string.Empty;
    }

    public AssociationModuleInformation(string identifier) {
      this.identifier = identifier;
    }

    /// <summary>
    /// Copy constructor used by Clone; a null source gives an empty identifier instead of throwing.
    /// </summary>
    public AssociationModuleInformation(AssociationModuleInformation associationModuleInformation) {
      if (associationModuleInformation == null) {
        this.identifier = string.Empty;
        return;
      }
      this.identifier = associationModuleInformation.identifier;
    }

    public string Identifier {
      get { return identifier; }
      set { identifier = value; }
    }

    public void WriteXml(XmlWriter writer) {
      if (writer == null) {
        throw new ArgumentNullException("writer");
      }

      writer.WriteElementString("Identifier", this.identifier);
    }

    public void ReadXml(XmlReader reader) {
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      // Enters the wrapper element; only Identifier is recognised, and all other children are
      // skipped.
      reader.Read();

      while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None) {
        if (reader.IsStartElement("Identifier") && !reader.IsEmptyElement) {
          this.identifier = reader.ReadElementContentAsString();
        }
        else {
          reader.Skip();
        }
      }

      reader.ReadEndElement();
    }

    public XmlSchema GetSchema() { return (null); }

    /// <summary>
    /// The hash is just the identifier's string hash, because XOR with the starting 0 leaves it
    /// unchanged.
    /// </summary>
    public override int GetHashCode() {
      int returnValue = 0;
      returnValue ^= this.identifier.GetHashCode();
      return returnValue;
    }

    /// <summary>
    /// Two instances are equal when their identifiers match by string value; the runtime types must
    /// also match exactly, so a derived instance never equals a base one.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null || GetType() != obj.GetType()) {
        return false;
      }

      AssociationModuleInformation amiObj = (AssociationModuleInformation)obj;

      return (this.identifier == amiObj.identifier);
    }

    /// <summary>
    /// Returns a new instance built by the copy constructor; sharing the identifier string is
    /// enough because strings cannot change.
    /// </summary>
    public object Clone() {
      return new AssociationModuleInformation(this);
    }
  }

  /// <summary>
  /// Maps option configurations to integer locations and keeps an identifier; the XML form is an
  /// OptionConfigurations list of OptionConfiguration entries, each with OptionName, Activated and
  /// Location.
  /// </summary>
  [Serializable]
  public class BinaryStaticOptionConfigurationDocument : IXmlSerializable {
    /// <summary>
    /// Keys rely on OptionConfiguration's own Equals and GetHashCode; the map stays null when no
    /// options were supplied or read.
    /// </summary>
    private Dictionary<OptionConfiguration, int> optionConfigurationLocationMap;

    public BinaryStaticOptionConfigurationDocument() {
      this.Identifier = null;
      this.optionConfigurationLocationMap = null;
    }

    /// <summary>
    /// Builds the map only when both arrays are non-null, non-empty and of equal length, pairing
    /// elements by index; otherwise the map stays null, so 2 options with 3 locations produce no
    /// map at all. Dictionary.Add throws ArgumentException if two options are equal as keys.
    /// </summary>
    public BinaryStaticOptionConfigurationDocument(string identifier, OptionConfiguration[] optionConfigurations, int[] optionLocations) {
      this.Identifier = identifier;

      if (optionConfigurations != null && optionLocations != null && optionConfigurations.Length != 0 && optionLocations.Length == optionConfigurations.Length) {
        this.optionConfigurationLocationMap = new Dictionary<OptionConfiguration, int>();
        for (int i = 0, length = optionConfigurations.Length; i < length; i++) {
          this.optionConfigurationLocationMap.Add(optionConfigurations[i], optionLocations[i]);
        }
      }
    }

    public string Identifier { get; set; }

    /// <summary>
    /// Collects the keys in dictionary enumeration order; returns null when there is no map and an
    /// empty array when the map exists but holds nothing.
    /// </summary>
    public OptionConfiguration[] GetOptionConfiguration() {
      List<OptionConfiguration> optionList = null;

      if (this.optionConfigurationLocationMap != null) {
        optionList = new List<OptionConfiguration>();
        foreach (KeyValuePair<OptionConfiguration, int> keyValuePair in this.optionConfigurationLocationMap) {
          optionList.Add(keyValuePair.Key);
        }
      }

      if (optionList == null) {
        return null;
      }

      return optionList.ToArray();
    }

    /// <summary>
    /// Returns the location of the first option whose name matches without regard to case, or -1
    /// when none matches or no map is present.
    /// </summary>
    public int GetOptionLocation(string optionName) {
      int returnValue = -1;
      if (this.optionConfigurationLocationMap == null) {
        return returnValue;
      }
      // A linear scan is needed because the map is keyed by the whole configuration, so a lookup
      // by name alone cannot use the dictionary's hashing.
      foreach (KeyValuePair<OptionConfiguration, int> keyValuePair in this.optionConfigurationLocationMap) {
        if (string.Compare(keyValuePair.Key.OptionName, optionName, StringComparison.OrdinalIgnoreCase) == 0) {
          returnValue = keyValuePair.Value;
          break;
        }
      }
      return returnValue;
    }

    /// <summary>
    /// Starts from the key count, XORs each key hash and location, then the identifier's length and
    /// each of its characters. For identifier "AB" that adds 2 ^ 65 ^ 66 = 1, and "BA" adds the
    /// same 1, so character order does not affect the hash; a null or empty identifier adds
    /// nothing.
    /// </summary>
    public override int GetHashCode() {
      int returnValue = 0;
      if (this.optionConfigurationLocationMap != null) {
        returnValue = this.optionConfigurationLocationMap.Keys.Count;
        foreach (KeyValuePair<OptionConfiguration, int> keyValuePair in this.optionConfigurationLocationMap) {
          returnValue ^= keyValuePair.Key.GetHashCode();
          returnValue ^= keyValuePair.Value.GetHashCode();
        }
      }

      if (!string.IsNullOrEmpty(this.Identifier)) {
        returnValue ^= this.Identifier.Length;
        foreach (char c in this.Identifier) {
          returnValue ^= c;
        }
      }

      return returnValue;
    }

    /// <summary>
    /// Combines CompareIdentifier and CompareOptions with short-circuit AND, so the option check
    /// runs only after the identifiers match.
    /// </summary>
    public override bool Equals(object obj) {
      bool returnValue = true;

      if (obj == null || GetType() != obj.GetType()) {
        returnValue = false;
      }
      else {
        BinaryStaticOptionConfigurationDocument otherDocument = (BinaryStaticOptionConfigurationDocument)obj;
        returnValue = returnValue && this.CompareIdentifier(otherDocument.Identifier);
        returnValue = returnValue && this.CompareOptions(otherDocument.optionConfigurationLocationMap);
      }

      return returnValue;
    }

    /// <summary>
    /// Writes Identifier, then the entries only when a map exists; Activated uses invariant bool
    /// text and Location is written as a typed integer. Without a map the OptionConfigurations
    /// element is left out, and ReadXml then leaves the map untouched.
    /// </summary>
    public void WriteXml(XmlWriter writer) {
      if (writer == null) {
        throw new ArgumentNullException("writer");
      }

      writer.WriteElementString("Identifier", this.Identifier);
      if (this.optionConfigurationLocationMap != null) {
        writer.WriteStartElement("OptionConfigurations");
        foreach (KeyValuePair<OptionConfiguration, int> keyValuePair in this.optionConfigurationLocationMap) {
          writer.WriteStartElement("OptionConfiguration");
          writer.WriteElementString("OptionName", keyValuePair.Key.OptionName);
          writer.WriteElementString("Activated", keyValuePair.Key.Activated.ToString(CultureInfo.InvariantCulture));
          writer.WriteStartElement("Location");
          writer.WriteValue(keyValuePair.Value);
          writer.WriteEndElement();
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
      }
    }

    public void ReadXml(XmlReader reader) {
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      reader.Read();

      while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None) {
        if (reader.IsStartElement("Identifier") && !reader.IsEmptyElement) {
          this.Identifier = reader.ReadElementContentAsString();
        }
        else if (reader.IsStartElement("OptionConfigurations") && !reader.IsEmptyElement) {
          // Enters the OptionConfigurations wrapper; every non-empty child element is taken as one
          // entry whatever its name, and empty children are skipped.
          reader.ReadStartElement(); //OptionConfigurations
          // Built in a local and assigned only after every entry has been read, so an exception
          // part-way through leaves the previous map in place.
          Dictionary<OptionConfiguration, int> constructedLocationMap = new Dictionary<OptionConfiguration, int>();
          while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None) {
            if (!reader.IsEmptyElement) {
              // Steps inside the entry element onto its first field.
              reader.Read(); //OptionConfiguration
              OptionConfiguration optionConfiguration = new OptionConfiguration();
              // Stays -1, the same value GetOptionLocation returns for no match, when an entry has
              // no Location element.
              long optionLocation = -1;
              while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None) {
                if (reader.IsStartElement("OptionName") && !reader.IsEmptyElement) {
                  optionConfiguration.OptionName = reader.ReadElementContentAsString();
                }
                else if (reader.IsStartElement("Activated") && !reader.IsEmptyElement) {
                  string activatedString = reader.ReadElementContentAsString();
                  // bool.Parse accepts the True or False text that WriteXml produces, ignoring
                  // case, and throws FormatException on any other text.
                  optionConfiguration.Activated = bool.Parse(activatedString);
                }
                else if (reader.IsStartElement("Location") && !reader.IsEmptyElement) {
                  // Read as a long and narrowed to int only when the entry is stored.
                  optionLocation = reader.ReadElementContentAsLong();
                }
                else {
                  reader.Skip();
                }
              }
              // Consumes the entry's end tag so the outer loop moves on to the next entry.
              reader.ReadEndElement();

              // Duplicate entries that compare equal as keys make Add throw ArgumentException.
              constructedLocationMap.Add(optionConfiguration, (int)optionLocation);
            }
            else {
              reader.Skip();
            }
          }

          this.optionConfigurationLocationMap = constructedLocationMap;

          // Consumes the OptionConfigurations end tag before the outer loop continues with the
          // remaining fields.
          reader.ReadEndElement();
        }
        else {
          reader.Skip();
        }
      }

      reader.ReadEndElement();
    }

    public XmlSchema GetSchema() { return (null); }

    /// <summary>
    /// Null matches only null; two non-null identifiers must be equal by ordinal comparison.
    /// </summary>
    private bool CompareIdentifier(string externalIdentifier) {
      bool returnValue = true;

      if (this.Identifier == null && externalIdentifier != null) {
        returnValue = false;
      }
      else if (this.Identifier != null && externalIdentifier == null) {
        returnValue = false;
      }
      else if (this.Identifier != null && externalIdentifier != null) {
        if (!string.Equals(this.Identifier, externalIdentifier)) {
          returnValue = false;
        }
      }

      return returnValue;
    }

    /// <summary>
    /// Equal key counts, plus every local key being found in the other map with the same location,
    /// means both maps hold the same pairs, since dictionary keys are unique. For example {A:1,
    /// B:2} equals {B:2, A:1} but not {A:1, B:3}.
    /// </summary>
    private bool CompareOptions(Dictionary<OptionConfiguration, int> externalOptions) {
      bool returnValue = true;

      if (this.optionConfigurationLocationMap == null && externalOptions != null) {
        returnValue = false;
      }
      else if (this.optionConfigurationLocationMap != null && externalOptions == null) {
        returnValue = false;
      }
      else if (this.optionConfigurationLocationMap != null && externalOptions != null) {
        if (this.optionConfigurationLocationMap.Keys.Count != externalOptions.Keys.Count) {
          returnValue = false;
        }
        else {
          foreach (KeyValuePair<OptionConfiguration, int> keyValuePair in this.optionConfigurationLocationMap) {
            int externalValue;
            bool foundValue = externalOptions.TryGetValue(keyValuePair.Key, out externalValue);
            if(foundValue) {
              if(keyValuePair.Value.CompareTo(externalValue) == 0) {
                continue;
              }
            }
            returnValue = false;
            break;
          }
        }
      }

      return returnValue;
    }
  }

  /// <summary>
  /// Holds one option configuration together with an identifier, a key byte array, an activation
  /// time and a duration.
  /// </summary>
  [Serializable]
  public class ExpiringOptionConfigurationDocument : IXmlSerializable {
    /// <summary>
    /// Not exposed as a property; callers get a copy through GetEphemeralKey.
    /// </summary>
    private byte[] ephemeralKey;

    public ExpiringOptionConfigurationDocument() {
    }

    public ExpiringOptionConfigurationDocument(string identifier, OptionConfiguration option, byte[] ephemeralKey, DateTime activation, TimeSpan duration) {
      this.Identifier = identifier;
      this.OptionConfiguration = option;
      this.ephemeralKey = ephemeralKey; //byte array reference but no secure need since only read out here
      this.Activation = activation;
      this.Duration = duration;
    }

    public string Identifier { get; set; }
    public OptionConfiguration OptionConfiguration { get; set; }
    public DateTime Activation { get; set; }
    public TimeSpan Duration { get; set; }

    /// <summary>
    /// Returns a copy so callers cannot change the stored bytes; a null key stays null.
    /// </summary>
    public byte[] GetEphemeralKey() {
      if (this.ephemeralKey != null) {
        return (byte[])this.ephemeralKey.Clone();
      }
      return null;
    }

    /// <summary>
    /// XORs the option's hash, the key length and its bytes, the identifier length and its
    /// characters, then the activation and duration hashes. Key bytes combine regardless of
    /// position: {1, 2} and {2, 1} both give 2 ^ 1 ^ 2 = 1.
    /// </summary>
    public override int GetHashCode() {
      int returnValue = 0;
      if (this.OptionConfiguration != null) {
        returnValue ^= this.OptionConfiguration.GetHashCode();
      }

      if (this.ephemeralKey != null) {
        returnValue ^= this.ephemeralKey.Length;
        foreach (byte b in this.ephemeralKey) {
          returnValue ^= b;
        }
      }

      if (!string.IsNullOrEmpty(this.Identifier)) {
        returnValue ^= this.Identifier.Length;
        foreach (char c in this.Identifier) {
          returnValue ^= c;
        }
      }

      returnValue ^= this.Activation.GetHashCode();
      returnValue ^= this.Duration.GetHashCode();

      return returnValue;
    }

    public override bool Equals(object obj) {

      // Starts false, so a null or differently typed argument fails; each later check runs only
      // while all earlier ones held.
      bool returnValue = false;

      if (obj != null && GetType() == obj.GetType()) {
        ExpiringOptionConfigurationDocument otherDocument = (ExpiringOptionConfigurationDocument)obj;

        returnValue = this.CompareIdentifier(otherDocument.Identifier);
        returnValue = (returnValue && this.CompareOption(otherDocument.OptionConfiguration));
        returnValue = (returnValue && CompareKey(this.ephemeralKey, otherDocument.ephemeralKey));
        // DateTime.Equals compares ticks only, so activation values that differ only in
        // DateTimeKind count as equal.
        returnValue = returnValue && this.Activation.Equals(otherDocument.Activation);
        returnValue = returnValue && this.Duration.Equals(otherDocument.Duration);
      }

      return returnValue;
    }

    /// <summary>
    /// Writes OptionConfiguration as a nested element holding OptionName and Activated, the key as
    /// Base64 text, Activation as a typed DateTime value and Duration as its tick count; a
    /// one-minute duration is written as 600000000.
    /// </summary>
    public void WriteXml(XmlWriter writer) {
      if (writer == null) {
        throw new ArgumentNullException("writer");
      }

      writer.WriteElementString("Identifier", this.Identifier);
      writer.WriteStartElement("OptionConfiguration");
      writer.WriteElementString("OptionName", this.OptionConfiguration.OptionName);
      writer.WriteElementString("Activated", this.OptionConfiguration.Activated.ToString(CultureInfo.InvariantCulture));
      writer.WriteEndElement();
      writer.WriteElementString("EphemeralKey", Convert.ToBase64String(this.ephemeralKey));
      writer.WriteStartElement("Activation");
      writer.WriteValue(this.Activation);
      writer.WriteEndElement();
      writer.WriteStartElement("Duration");
      writer.WriteValue(this.Duration.Ticks);
      writer.WriteEndElement();
    }

    public void ReadXml(XmlReader reader) {
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      reader.Read();

      while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None) {
        if (reader.IsStartElement("Identifier") && !reader.IsEmptyElement) {
          this.Identifier = reader.ReadElementContentAsString();
        }
        else if (reader.IsStartElement("OptionConfiguration") && !reader.IsEmptyElement) {
          // Enters the OptionConfiguration element; its fields sit directly inside it, so unlike
          // the binary document no per-entry Read is needed.
          reader.ReadStartElement();
          OptionConfiguration optionConfiguration = new OptionConfiguration();

          while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None) {
            if (!reader.IsEmptyElement) {
              if (reader.IsStartElement("OptionName") && !reader.IsEmptyElement) {
                optionConfiguration.OptionName = reader.ReadElementContentAsString();
              }
              else if (reader.IsStartElement("Activated") && !reader.IsEmptyElement) {
                string activatedString = reader.ReadElementContentAsString();
                optionConfiguration.Activated = bool.Parse(activatedString);
              }
              else {
                reader.Skip();
              }
            }
            else {
              reader.Skip();
            }
          }

          // A new OptionConfiguration replaces the previous one even when neither child element
          // was present.
          this.OptionConfiguration = optionConfiguration;

          reader.ReadEndElement();
        }
        else if (reader.IsStartElement("EphemeralKey") && !reader.IsEmptyElement) {
          string hashedString = (string)reader.ReadElementContentAsString();
          // Convert.FromBase64String throws FormatException on text that is not valid Base64.
          this.ephemeralKey = Convert.FromBase64String(hashedString);
        }
        else if (reader.IsStartElement("Activation") && !reader.IsEmptyElement) {
          this.Activation = reader.ReadElementContentAsDateTime();
        }
        else if (reader.IsStartElement("Duration") && !reader.IsEmptyElement) {
          // Rebuilds the duration from the tick count that WriteXml wrote.
          this.Duration = new TimeSpan(reader.ReadElementContentAsLong());
        }
        else {
          reader.Skip();
        }
      }

      reader.ReadEndElement();
    }

    public XmlSchema GetSchema() { return (null); }

    /// <summary>
    /// Static because it uses only the two arrays: null matches only null, and otherwise the
    /// lengths and every byte must match.
    /// </summary>
    private static bool CompareKey(byte[] instanceKey, byte[] externalKey) {
      bool returnValue = true;

      if (instanceKey == null && externalKey != null) {
        returnValue = false;
      }
      else if (instanceKey != null && externalKey == null) {
        returnValue = false;
      }
      else if (instanceKey != null && externalKey != null) {
        if (instanceKey.Length != externalKey.Length) {
          returnValue = false;
        }
        else {
          for (int i = 0; i < externalKey.Length; i++) {
            if (!instanceKey[i].Equals(externalKey[i])) {
              returnValue = false;
              break;
            }
          }
        }
      }

      return returnValue;
    }

    private bool CompareIdentifier(string externalIdentifier) {
      bool returnValue = true;

      if (this.Identifier == null && externalIdentifier != null) {
        returnValue = false;
      }
      else if (this.Identifier != null && externalIdentifier == null) {
        returnValue = false;
      }
      else if (this.Identifier != null && externalIdentifier != null) {
        if (!string.Equals(this.Identifier, externalIdentifier)) {
          returnValue = false;
        }
      }

      return returnValue;
    }

    /// <summary>
    /// Uses OptionConfiguration.Equals when both sides are set; null matches only null.
    /// </summary>
    private bool CompareOption(OptionConfiguration externalOption) {
      bool returnValue = true;

      if (this.OptionConfiguration == null && externalOption != null) {
        returnValue = false;
      }
      else if (this.OptionConfiguration != null && externalOption == null) {
        returnValue = false;
      }
      else if (this.OptionConfiguration != null && externalOption != null) {
        returnValue = this.OptionConfiguration.Equals(externalOption);
      }

      return returnValue;
    }
  }

  /// <summary>
  /// A date record tied to a serial number and an identifier, with a kind taken from
  /// ExpiryDateType.
  /// </summary>
  [Serializable]
  public class ExpiryDate : IXmlSerializable {
    private string serialNumber;
    private string identifier;
    private DateTime date;
    private ExpiryDateType type;

    /// <summary>
    /// Defaults are empty strings, DateTime.MinValue and ExpiryDateType.Unknown; ReadXml keeps any
    /// of these whose element is missing or empty.
    /// </summary>
    public ExpiryDate() {
      this.serialNumber = string.Empty;
      this.identifier = string.Empty;
      this.date = DateTime.MinValue;
      this.type = ExpiryDateType.Unknown;
    }

    public ExpiryDate(string serialNumber, string identifier, DateTime expiryDate, ExpiryDateType type) {
      this.serialNumber = serialNumber;
      this.identifier = identifier;
      this.date = expiryDate;
      this.type = type;
    }

    public ExpiryDateType Type {
      get { return type; }
      set { type = value; }
    }

    public DateTime Date {
      get { return date; }
      set { date = value; }
    }

    public string Identifier {
      get { return identifier; }
      set { identifier = value; }
    }

    public string SerialNumber {
      get { return serialNumber; }
      set { serialNumber = value; }
    }

    /// <summary>
    /// XOR of the four field hashes.
    /// </summary>
    public override int GetHashCode() {
      int returnValue = 0;

      returnValue ^= this.serialNumber.GetHashCode();
      returnValue ^= this.identifier.GetHashCode();
      returnValue ^= this.date.GetHashCode();
      returnValue ^= this.type.GetHashCode();

      return returnValue;
    }

    /// <summary>
    /// All four fields must match: strings by value, dates by their ticks, and the type by enum
    /// value.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null || GetType() != obj.GetType()) {
        return false;
      }

      ExpiryDate ed = (ExpiryDate)obj;

      return ((this.serialNumber == ed.serialNumber) && (this.identifier == ed.identifier) && (this.date == ed.date) && (this.type == ed.type));
    }

    public void WriteXml(XmlWriter writer) {
      if (writer == null) {
        throw new ArgumentNullException("writer");
      }

      writer.WriteElementString("SerialNumber", this.serialNumber);
      writer.WriteElementString("Identifier", this.identifier);
      // Writes the date in the round-trip "o" format and the type as its enum name.
      writer.WriteElementString("Date", this.date.ToString("o", CultureInfo.InvariantCulture));
      writer.WriteElementString("Type", this.type.ToString());
    }

    public void ReadXml(XmlReader reader) {
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      reader.Read();

      while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None) {
        if (reader.IsStartElement("SerialNumber") && !reader.IsEmptyElement) {
          serialNumber = reader.ReadElementContentAsString();
        }
        else if (reader.IsStartElement("Identifier") && !reader.IsEmptyElement) {
          identifier = reader.ReadElementContentAsString();
        }
        else if (reader.IsStartElement("Type") && !reader.IsEmptyElement) {
          // Parses the name case-insensitively; a name that ExpiryDateType does not define makes
          // Enum.Parse throw ArgumentException, which is not caught here.
          type = (ExpiryDateType)Enum.Parse(typeof(ExpiryDateType), reader.ReadElementContentAsString(), true);
        }
        else if (reader.IsStartElement("Date") && !reader.IsEmptyElement) {
          // Any failure while reading or parsing the date sets it to DateTime.MinValue instead of
          // ending the whole read.
          try {
            string dateString = reader.ReadElementContentAsString();
            // DateTime.Parse with the invariant culture reads the "o" text that WriteXml writes.
            date = DateTime.Parse(dateString, CultureInfo.InvariantCulture);
          }
          catch (Exception) {
            this.date = DateTime.MinValue;
          }
        }
        else {
          reader.Skip();
        }
      }

      reader.ReadEndElement();
    }

    public XmlSchema GetSchema() { return (null); }
  }

  /// <summary>
  /// Holds an ordered list of ExpiryDate records inside an ExpiryDates wrapper element.
  /// </summary>
  [Serializable]
  public class ExpiryDateDocument : IXmlSerializable {
    private List<ExpiryDate> expiryDates;

    public ExpiryDateDocument() {

    }

    public List<ExpiryDate> ExpiryDates {
      get { return expiryDates; }
      set { expiryDates = value; }
    }

    /// <summary>
    /// The count XORed with each record's hash; null and empty lists both hash to 0.
    /// </summary>
    public override int GetHashCode() {
      int returnValue = 0;
      if (this.expiryDates != null) {
        returnValue = this.expiryDates.Count;
        foreach (ExpiryDate expiryDate in this.expiryDates) {
          returnValue ^= expiryDate.GetHashCode();
        }
      }
      return returnValue;
    }

    /// <summary>
    /// Both lists null are equal and one null list is unequal; otherwise the lengths must match and
    /// the records must be pairwise equal in order.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null || GetType() != obj.GetType()) {
        return false;
      }

      ExpiryDateDocument expiryDateDocument = (ExpiryDateDocument)obj;

      if (this.expiryDates == null && expiryDateDocument.expiryDates == null) {
        return true;
      }

      if (this.expiryDates == null || expiryDateDocument.expiryDates == null) {
        return false;
      }

      if (this.expiryDates.Count != expiryDateDocument.expiryDates.Count) {
        return false;
      }

      for (int i = 0; i < this.expiryDates.Count; i++) {
        if (!this.expiryDates[i].Equals(expiryDateDocument.expiryDates[i])) {
          return false;
        }
      }

      return true;
    }

    public void WriteXml(XmlWriter writer) {
      if (writer == null) {
        throw new ArgumentNullException("writer");
      }

      writer.WriteStartElement("ExpiryDates");
      Ralsanex.Kernos.Licensing.Data.Xml.Serializer.SerializeList<ExpiryDate>(writer, expiryDates);
      writer.WriteEndElement();
    }

    public void ReadXml(XmlReader reader) {
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      reader.Read();

      while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None) {
        if (reader.IsStartElement("ExpiryDates") && !reader.IsEmptyElement) {
          // Assigns the list returned by the deserializer, replacing any earlier list.
          expiryDates = Ralsanex.Kernos.Licensing.Data.Xml.Serializer.DeserializeList<ExpiryDate>(reader, typeof(ExpiryDate));
        }
        else {
          reader.Skip();
        }
      }

      reader.ReadEndElement();
    }

    public XmlSchema GetSchema() { return (null); }
  }

  /// <summary>
  /// Carries a version number, a document type, a data string and an array of signature strings;
  /// its ReadXml switches on node type and element name instead of calling IsStartElement.
  /// </summary>
  [Serializable]
  public class LicensingDocument : IXmlSerializable {
    private int licensingSystemVersion;
    private string documentType;
    private string data;
    private string[] signatures;

    public LicensingDocument() {
      this.documentType = string.Empty;
      // Int32.MinValue is the version used when none was given.
      this.licensingSystemVersion = Int32.MinValue;
      this.data = string.Empty;
    }

    /// <summary>
    /// Copies the signatures into a new array so the copy and the source do not share it; the
    /// strings themselves are shared, since strings cannot change. A null source gives the same
    /// values as the parameterless constructor.
    /// </summary>
    public LicensingDocument(LicensingDocument licensingDocument) {
      if (licensingDocument == null) {
        this.documentType = string.Empty;
        this.licensingSystemVersion = Int32.MinValue;
        this.data = string.Empty;
        return;
      }
      this.documentType = licensingDocument.documentType;
      this.licensingSystemVersion = licensingDocument.licensingSystemVersion;
      this.data = licensingDocument.data;
      if (licensingDocument.signatures != null) {
        this.signatures = new string[licensingDocument.signatures.Length];
        for (int i = 0; i < licensingDocument.signatures.Length; i++) {
          this.signatures[i] = licensingDocument.signatures[i];
        }
      }
    }

    /// <summary>
    /// Stores the signatures array reference itself, so changes the caller makes afterwards are
    /// visible here.
    /// </summary>
    public LicensingDocument(int licensingSystemVersion, string documentType, string data, string[] signatures) {
      this.licensingSystemVersion = licensingSystemVersion;
      this.documentType = documentType;
      this.data = data;
      this.signatures = signatures;
    }

    public int LicensingSystemVersion {
      get { return licensingSystemVersion; }
      set { licensingSystemVersion = value; }
    }
    public string DocumentType {
      get { return documentType; }
      set { documentType = value; }
    }
    public string Data {
      get { return data; }
      set { data = value; }
    }
    /// <summary>
    /// Returns the stored array itself rather than a copy.
    /// </summary>
    public string[] Signatures {
      get { return signatures; }
      set { signatures = value; }
    }

    /// <summary>
    /// XORs the version, type, data and each signature's hash; the order of signatures does not
    /// affect the result.
    /// </summary>
    public override int GetHashCode() {
      int returnValue = 0;
      returnValue ^= this.licensingSystemVersion.GetHashCode();
      returnValue ^= this.documentType.GetHashCode();
      returnValue ^= this.data.GetHashCode();
      if (this.signatures != null) {
        for (int i = 0; i < this.signatures.Length; i++) {
          returnValue ^= this.signatures[i].GetHashCode();
        }
      }
      return returnValue;
    }

    /// <summary>
    /// Compares version, type and data, then the signatures: null matches only null, otherwise the
    /// lengths must match with equal strings at each index.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null || GetType() != obj.GetType()) {
        return false;
      }

      LicensingDocument licensingDoc = (LicensingDocument)obj;

      if (this.licensingSystemVersion != licensingDoc.licensingSystemVersion) {
        return false;
      }

      if (this.documentType != licensingDoc.documentType) {
        return false;
      }

      if (this.data != licensingDoc.data) {
        return false;
      }

      if (this.signatures == null && licensingDoc.signatures != null) {
        return false;
      }

      if (this.signatures != null && licensingDoc.signatures == null) {
        return false;
      }

      if (this.signatures != null) {
        if (this.signatures.Length != licensingDoc.signatures.Length) {
          return false;
        }

        for (int i = 0; i < licensingDoc.signatures.Length; i++) {
          if (this.signatures[i] != licensingDoc.signatures[i]) {
            return false;
          }
        }
      }

      return true;
    }

    public void WriteXml(XmlWriter writer) {
      if (writer == null) {
        throw new ArgumentNullException("writer");
      }

      // The version is written as invariant-culture text so that ReadElementContentAsInt can parse
      // it back.
      writer.WriteElementString("LicensingSystemVersion", this.licensingSystemVersion.ToString(CultureInfo.InvariantCulture));
      writer.WriteElementString("DocumentType", documentType);
      writer.WriteElementString("Data", data);
      writer.WriteStartElement("Signatures");
      // Signatures go inside a Signatures wrapper through the shared array serializer.
      Ralsanex.Kernos.Licensing.Data.Xml.Serializer.SerializeArray<string>(writer, signatures);
      writer.WriteEndElement();
    }

    public void ReadXml(XmlReader reader) {
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      // A self-closing wrapper has no children, so nothing is read and every field keeps its
      // current value.
      if (!reader.IsEmptyElement) {
        reader.Read();

        // Loops until an end tag; if the input runs out first, the None case below throws instead
        // of ending the loop.
        while (reader.NodeType != XmlNodeType.EndElement) {
          switch (reader.NodeType) {
            case (XmlNodeType.Element):
              // Matches on reader.Name, which includes any namespace prefix.
              if ((reader.Name == "LicensingSystemVersion") && !reader.IsEmptyElement) {
                // ReadElementContentAsInt throws if the text is not a valid integer.
                licensingSystemVersion = reader.ReadElementContentAsInt();
              }
              else if ((reader.Name == "DocumentType") && !reader.IsEmptyElement) {
                documentType = reader.ReadElementContentAsString();
              }
              else if ((reader.Name == "Data") && !reader.IsEmptyElement) {
                data = reader.ReadElementContentAsString();
              }
              else if ((reader.Name == "Signatures") && !reader.IsEmptyElement) {
                signatures = Ralsanex.Kernos.Licensing.Data.Xml.Serializer.DeserializeArray<string>(reader, typeof(string));
              }
              else {
                reader.Skip();
              }
              break;
            case (XmlNodeType.None):
              // Thrown when the reader reaches the end of input before the closing tag.
              throw new XmlException("XML data too short.");
            default:
              // Text, comments, whitespace and other non-element nodes are skipped.
              reader.Skip();
              break;
          }
        }
      }
    }

    public XmlSchema GetSchema() { return (null); }

    /// <summary>
    /// Copies through the copy constructor: a new signatures array holding the same strings.
    /// </summary>
    public object Clone() {
      return new LicensingDocument(this);
    }
  }
}
