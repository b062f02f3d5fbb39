/*
 * Holds a link's elements in one collection, with custom and data-contract serialization and a
 * deep Clone. KnownType and XmlInclude register DistributedTapTopology so serializers accept that
 * derived type where a LinkTopology is declared.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olm.Topology {
	[Serializable]
	[DataContract(Name = "OlmLinkTopology")]
	[KnownType(typeof(DistributedTapTopology))]
	[XmlInclude(typeof(DistributedTapTopology))]
	public class LinkTopology : ICloneable, ISerializableInfo {

		private LinkElementCollection linkElements;

		#region Constructors
		public LinkTopology()
			: base() {
			linkElements = new LinkElementCollection();
		}

		[CLSCompliant(false)]
		[DebuggerNonUserCode]
		protected LinkTopology(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			// A missing key is swallowed and leaves linkElements null; the LinkElements getter
			// then creates an empty collection on first use.
			try {
				linkElements = (LinkElementCollection)info.GetValue("linkElements", typeof(LinkElementCollection));
			}
			catch(SerializationException) { }
		}
		#endregion


		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			info.AddValue("linkElements", linkElements);
		}

		public virtual object Clone()
		{
			// CloneReferenceMembers gives the copy the result of LinkElementCollection.Clone, so
			// the two objects do not share one collection reference.
			LinkTopology clone = (LinkTopology)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		protected virtual void CloneReferenceMembers()
		{
			if (linkElements != null)
				linkElements = (LinkElementCollection)linkElements.Clone();
		}

		#region Public Properties
		[DataMember(IsRequired = false)]
		public LinkElementCollection LinkElements {
			get {
				if (linkElements == null) {
					linkElements = new LinkElementCollection();
				}
				return linkElements;
			}
			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				linkElements = value;
			}
		}

		/// <summary>
		/// This base version returns a new empty collection on each call, independent of
		/// LinkElements; it is virtual so derived topologies can override it.
		/// </summary>
		public virtual LinkElementCollection GetExpectedLinkElements() {
			LinkElementCollection expectedLinkElements = new LinkElementCollection();

			return expectedLinkElements;
		}
		#endregion
	}
}
