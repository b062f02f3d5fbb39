/*
 * Describes named, typed custom elements with their attached data, and keeps them in collections
 * that can be cloned and serialized. The collections also track renames and type changes so
 * callers can apply them. Setting Name or Type on an element records the first old value in a
 * non-serialized field. CustomElementCollection.GetChangedNames reads those pairs for one type and
 * ClearChanges resets them, so the expected order is edit, read the changes, apply them, then
 * clear. Both collections store their items as an array under the key "items" and park it in
 * loadedItems when read back; the deserialization callback then adds the items to the collection.
 * Clone on an element and on each collection copies items deeply and keeps null entries where they
 * were.
 */
namespace Ralsanex.Olm {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

	using Ralsanex.Kernos;
	using Ralsanex.Olm.Settings;

	/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElement"]/Constructors/Constructor/*' />
	[Serializable]
	[DataContract(Name = "OlmCustomElement")]
	public class CustomElement : ICloneable, ISerializableInfo {
		/// <summary>
		/// The name of the custom element.
		/// </summary>
		private string name = string.Empty;

		/// <summary>
		/// The name of the custom element, before renaming.
		/// </summary>
		[NonSerialized]
		private string previousName = string.Empty;

		/// <summary>
		/// The type of the custom element.
		/// </summary>
		private LinkElementType type;

		/// <summary>
		/// The type of the custom element, before changing.
		/// </summary>
		[NonSerialized]
		private LinkElementType previousType;

		/// <summary>
		/// Marked optional so stored data without this key still loads. The public constructor sets
		/// the default count, and the deserialization constructor replaces any out-of-range value
		/// with that default.
		/// </summary>
		[OptionalField]
		private int numberUsedForMaximumLinkLoss;

		/// <summary>
		/// Also optional, so it may be null after loading; the Datas getter handles that by
		/// creating an empty collection on first read.
		/// </summary>
		[OptionalField]
		private CustomElementDataCollection datas;

		public CustomElement() {
			numberUsedForMaximumLinkLoss = DefaultValues.DefaultCustomElementsCount;
			datas = new CustomElementDataCollection();
		}

		[CLSCompliant(false)]
		[System.Diagnostics.DebuggerNonUserCode]
		protected CustomElement(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			// Keys are read in order, and the first missing one aborts the rest. For example, a
			// missing "type" leaves numberUsedForMaximumLinkLoss at 0 and datas null. The range
			// check below runs either way.
			try {
				name = info.GetString("name");
				type = (LinkElementType)info.GetInt32("type");
				numberUsedForMaximumLinkLoss = info.GetInt32("numberUsedForMaximumLinkLoss");
				datas = (CustomElementDataCollection)info.GetValue("CustomElementDatas", typeof(CustomElementDataCollection));
			} catch (SerializationException) {
			}
			// An out-of-range count is reset to the default, not clipped to the nearest limit. A
			// count left at 0 by a missing key is reset too whenever 0 falls outside the range.
			if (numberUsedForMaximumLinkLoss < DefaultValues.MinimumCustomElementsCount || numberUsedForMaximumLinkLoss > DefaultValues.MaximumCustomElementsCount) {
				numberUsedForMaximumLinkLoss = DefaultValues.DefaultCustomElementsCount;
			}
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			// These keys must match the ones the deserialization constructor reads. previousName
			// and previousType are not written, so tracked changes do not survive a round trip.
			info.AddValue("name", (object)name);
			// The enum is stored as its int value and cast back on load.
			info.AddValue("type", unchecked((int)type));
			info.AddValue("numberUsedForMaximumLinkLoss", numberUsedForMaximumLinkLoss);
			info.AddValue("CustomElementDatas", (object)datas);
		}
		
		public virtual object Clone() {
			// MemberwiseClone copies every field, including the pending previous name and type.
			// CloneReferenceMembers then replaces the shared data collection, so edits to the
			// clone's Datas leave this element untouched.
			CustomElement cloned = ((CustomElement)(this.MemberwiseClone()));
			cloned.CloneReferenceMembers();
			return cloned;
		}
		
		/// <summary>
		/// This runs on the fresh clone, so the assignment swaps the clone's reference and not the
		/// source's. Overrides should call the base so the data copy still happens.
		/// </summary>
		protected virtual void CloneReferenceMembers() {
			if (datas != null) {
				datas = (CustomElementDataCollection)datas.Clone();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlIgnore]
		internal string PreviousName {
			get {
				return previousName;
			}
			set {
				previousName = value;
			}
		}
		[DataMember(IsRequired = false)]
		public string Name {
			get {
				return name ?? string.Empty;
			}
			// Only the first rename since the last ClearChanges is recorded. Example: a name "A"
			// set to "B" stores previousName "A"; a later set to "C" keeps "A", so GetChangedNames
			// reports A to C. A new element named for the first time has an empty old name, so
			// nothing is recorded and it is not reported as a rename. Null is stored as an empty
			// string.
			set {
				if (string.IsNullOrEmpty(previousName)) {
					previousName = name;
				}
				name = value ?? string.Empty;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlIgnore]
		internal LinkElementType PreviousType {
			get {
				return this.previousType;
			}
			set {
				this.previousType = value;
			}
		}
		[DataMember(IsRequired = false)]
		public LinkElementType Type {
			get {
				return type;
			}
			// Records the type held before the first change, as long as previousType still reads
			// Unknown. ClearChanges puts it back to Unknown.
			set {
				if (previousType == LinkElementType.Unknown) {
					previousType = type;
				}
				type = value;
			}
		}
		/// <summary>
		/// The setter stores the value without a range check; the range is enforced only when
		/// loading.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int NumberUsedForMaximumLinkLoss {
			get {
				return numberUsedForMaximumLinkLoss;
			}
			set {
				numberUsedForMaximumLinkLoss = value;
			}
		}
		
		[DataMember(IsRequired = false)]
		public CustomElementDataCollection Datas {
			get {
				if (this.datas == null) {
					this.datas = new CustomElementDataCollection();
				}
				return this.datas;
			}
			// Null is rejected, so once set the field stays non-null. The getter covers the case
			// where loading left it null.
			set {
				if ((value == null)) {
					throw new ArgumentNullException();
				}
				this.datas = value;
			}
		}
	}
	
	/// <summary>
	/// This class represents a strongly typed collection of <see cref="CustomElement" /> objects.
	/// </summary>
	[Serializable()]
	[CollectionDataContract(Name = "OlmCustomElementCollection")]
	public class CustomElementCollection : System.Collections.ObjectModel.Collection<CustomElement>, ICloneable, ISerializableInfo, IDeserializationCallback {
		
		/// <summary>
		/// Holds the array read by the deserialization constructor until the callback adds its
		/// items. It is null at all other times.
		/// </summary>
		[NonSerialized]
		private CustomElement[] loadedItems;
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementCollection"]/Constructors/Constructor[@name=".ctor"]/*' />
		public CustomElementCollection() {
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementCollection"]/Constructors/Constructor[@name=".ctor2"]/*' />
		public CustomElementCollection(IList<CustomElement> list) : 
				base(list) {
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementCollection"]/Constructors/Constructor[@name=".ctor3"]/*' />
		[CLSCompliant(false)]
		protected CustomElementCollection(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			this.loadedItems = ((CustomElement[])(info.GetValue("items", typeof(CustomElement[]))));
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementCollection"]/Members/Member[@name="OnDeserialization"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender) {
			// Delegates to OnDeserialized. If both callbacks run, the second finds loadedItems
			// null and adds nothing, so items are never added twice.
			this.OnDeserialized(new StreamingContext());
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[OnDeserialized()]
		internal void OnDeserialized(StreamingContext context) {
			if ((this.loadedItems != null)) {
				CustomElement[] values = this.loadedItems;
				for (int i = 0; (i < values.Length); i = (i + 1)) {
					CustomElement current = values[i];
					// Add goes through Collection<T>.InsertItem, so a subclass that overrides it
					// sees each loaded item.
					this.Add(current);
				}
				this.loadedItems = null;
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementCollection"]/Members/Member[@name="GetObjectData"]/*' />
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			// The items are copied to a plain array, which the deserialization constructor reads
			// back under the same key.
			CustomElement[] values = new CustomElement[this.Count];
			this.CopyTo(values, 0);
			info.AddValue("items", values);
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementCollection"]/Members/Member[@name="Clone"]/*' />
		public virtual object Clone() {
			// Each non-null element is cloned, and each null entry is copied as null at the same
			// position, so the clone keeps the same Count and order.
			CustomElementCollection cloned = new CustomElementCollection();
			foreach (CustomElement item in this.Items) {
				if ((item != null)) {
					cloned.Add(((CustomElement)(item.Clone())));
				}
				else {
					cloned.Add(item);
				}
			}
			return cloned;
		}
		/// <summary>
		/// Names are returned in collection order and can repeat if two elements share a name and
		/// type. Null elements are skipped, and Count is only the initial capacity.
		/// </summary>
		public string[] GetNames(LinkElementType type) {
			List<string> names = new List<string>(Count);
			foreach (CustomElement elem in this) {
				if (elem != null && elem.Type == type) {
					names.Add(elem.Name);
				}
			}
			return names.ToArray();
		}
		/// <summary>
		/// The two arrays are parallel: previousNames[i] was renamed to newNames[i]. An element
		/// counts only if its recorded old name differs from the current one by a case-sensitive
		/// comparison, so "a" to "A" counts. It must also currently have the asked type, and its
		/// previous type must be Unknown or that same type. Example: an element renamed from A to B
		/// and moved from type X to Y appears in neither the X nor the Y result.
		/// </summary>
		internal void GetChangedNames(LinkElementType type, out string[] previousNames, out string[] newNames) {
			List<string> prevs = new List<string>(Count);
			List<string> news = new List<string>(Count);
			foreach (CustomElement elem in this) {
				if (elem != null && !string.IsNullOrEmpty(elem.PreviousName) && !elem.Name.Equals(elem.PreviousName) && elem.Type == type && (elem.PreviousType == LinkElementType.Unknown || elem.PreviousType == type)) {
					prevs.Add(elem.PreviousName);
					news.Add(elem.Name);
				}
			}
			previousNames = prevs.ToArray();
			newNames = news.ToArray();
		}
		/// <summary>
		/// Resets the rename and retype tracking after the changes have been applied. Like the
		/// other members, this skips null entries.
		/// </summary>
		internal void ClearChanges() {
			foreach (CustomElement elem in this) {
				if (elem == null) {
					continue;
				}
				elem.PreviousName = string.Empty;
				elem.PreviousType = LinkElementType.Unknown;
			}
		}
		/// <summary>
		/// Matches the name by ordinal comparison ignoring case, and the type exactly. It returns
		/// the first hit or null. A null name matches nothing, because Name never returns null.
		/// </summary>
		public CustomElement Find(string name, LinkElementType type) {
			foreach (CustomElement elem in this) {
				if (elem != null && string.Equals(elem.Name, name, StringComparison.OrdinalIgnoreCase) && elem.Type == type) {
					return elem;
				}
			}
			return null;
		}
	}
	/// <summary>
	/// This class represents a strongly typed collection of <see cref="CustomElementData" /> objects.
	/// </summary>
	[Serializable()]
	[CollectionDataContract(Name = "OlmCustomElementDataCollection")]
	public class CustomElementDataCollection : System.Collections.ObjectModel.Collection<CustomElementData>, ICloneable, ISerializableInfo, IDeserializationCallback {
		
		/// <summary>
		/// Same role as in CustomElementCollection: it holds the loaded array until
		/// OnDeserialization adds the items.
		/// </summary>
		[NonSerialized]
		private CustomElementData[] loadedItems;
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementDataCollection"]/Constructors/Constructor[@name=".ctor"]/*' />
		public CustomElementDataCollection() {
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementDataCollection"]/Constructors/Constructor[@name=".ctor2"]/*' />
		public CustomElementDataCollection(IList<CustomElementData> list) : 
				base(list) {
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementDataCollection"]/Constructors/Constructor[@name=".ctor3"]/*' />
		[CLSCompliant(false)]
		protected CustomElementDataCollection(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			this.loadedItems = ((CustomElementData[])(info.GetValue("items", typeof(CustomElementData[]))));
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementDataCollection"]/Members/Member[@name="OnDeserialization"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender) {
			// This class has no [OnDeserialized] method, so the items are added only when
			// OnDeserialization is called. Resetting loadedItems to null makes a repeated call add
			// nothing.
			if ((this.loadedItems != null)) {
				CustomElementData[] values = this.loadedItems;
				for (int i = 0; (i < values.Length); i = (i + 1)) {
					CustomElementData current = values[i];
					this.Add(current);
				}
				this.loadedItems = null;
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementDataCollection"]/Members/Member[@name="GetObjectData"]/*' />
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			CustomElementData[] values = new CustomElementData[this.Count];
			this.CopyTo(values, 0);
			info.AddValue("items", values);
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomElementDataCollection"]/Members/Member[@name="Clone"]/*' />
		public virtual object Clone() {
			// A deep copy with nulls kept in place, as in CustomElementCollection.Clone.
			CustomElementDataCollection cloned = new CustomElementDataCollection();
			foreach (CustomElementData item in this.Items) {
				if ((item != null)) {
					cloned.Add(((CustomElementData)(item.Clone())));
				}
				else {
					cloned.Add(item);
				}
			}
			return cloned;
		}
		/// <summary>
		/// Ordinal match on the data's name, ignoring case. It returns the first match, or null if
		/// there is none.
		/// </summary>
		public CustomElementData Find(string name) {
			foreach (CustomElementData data in this) {
				if (data != null && string.Equals(data.Name, name, StringComparison.OrdinalIgnoreCase)) {
					return data;
				}
			}
			return null;
		}
	}
}
