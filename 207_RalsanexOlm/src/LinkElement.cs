using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olm
{
	/// <summary>
	/// LinkElement.
	/// </summary>
	[Serializable]
	[DataContract(Name = "OlmLinkElement")]
	[XmlInclude(typeof(MultiLinkElement))]
	[KnownType(typeof(MultiLinkElement))]
	public class LinkElement : BaseLinkElement
	{
		#region Fields

		private SubLinkElementCollection subLinkElements;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public LinkElement()
		{
			// Constructors always create a non-null sub-element list.
			this.subLinkElements = new SubLinkElementCollection();
		}

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="baseElement">Base link element to copy</param>
		public LinkElement(BaseLinkElement baseElement)
			: this()
		{
			// Reference members are cloned so the new element does not share reports, events,
			// fiber section, Hrd or component with the source. Null optional parts stay null.
			this.Changed = baseElement.Changed;
			this.Comment = baseElement.Comment;
			this.LinkReports = (LinkReportCollection)baseElement.LinkReports.Clone();
			this.PhysicalEvents = (OlmPhysicalEventCollection)baseElement.PhysicalEvents.Clone();

			this.Position = baseElement.Position;

			if (baseElement.PreviousFiberSection != null)
				this.PreviousFiberSection = (OlmFiberSection)baseElement.PreviousFiberSection.Clone();

			this.SplitterRatio = baseElement.SplitterRatio;
			this.Ratio = baseElement.Ratio;
			this.TwoByNSplitter = baseElement.TwoByNSplitter;
			this.Status = baseElement.Status;
			this.Type = baseElement.Type;
			this.Tag = baseElement.Tag;

			this.ID = baseElement.ID;
			this.TypicalLoss = baseElement.TypicalLoss;
			this.Tag = baseElement.Tag;
			if (baseElement.Hrd != null)
				this.Hrd = (Hrd)baseElement.Hrd.Clone();

			this.CustomElementName = baseElement.CustomElementName;
			this.Hidden = baseElement.Hidden;

			if (baseElement.Component != null)
				this.Component = (LinkElementComponent)baseElement.Component.Clone();
		}

		#endregion Constructors

		#region Serialization

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="info"/> is <c>null</c>.</exception>
		[CLSCompliant(false)]
		[DebuggerNonUserCode]
		protected LinkElement(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			try
			{
				// Data without this entry throws SerializationException, which is swallowed. The
				// field then stays null until the getter creates it.
				this.subLinkElements = (SubLinkElementCollection)info.GetValue("subLinkElements", typeof(SubLinkElementCollection));
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data
		/// needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/>
		/// to populate with data.</param>
		/// <param name="context">The destination (see
		/// <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this
		/// serialization.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="info"/> is <c>null</c>.</exception>
		/// <exception cref="T:System.Security.SecurityException">
		/// The caller does not have the required permission.
		/// </exception>
		[CLSCompliant(false)]
		public override void GetObjectData(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			base.GetObjectData(info, context);

			info.AddValue("subLinkElements", this.subLinkElements);
		}

		/// <summary>
		/// CloneReferenceMembers
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers();

			// The sub-element list is deep-copied so a cloned element cannot change the original's
			// group.
			if (subLinkElements != null)
				subLinkElements = (SubLinkElementCollection)subLinkElements.Clone();
		}

		#endregion Serialization

		#region Properties

		/// <summary>
		/// SubLinkElements
		/// </summary>
		/// <value>SubLinkElementCollection</value>
		[DataMemberAttribute(IsRequired = false)]
		public SubLinkElementCollection SubLinkElements
		{
			get
			{
				// Created lazily so that deserialized elements lacking the entry never return
				// null.
				if (this.subLinkElements == null)
					this.subLinkElements = new SubLinkElementCollection();
				return this.subLinkElements;
			}
			set
			{
				// Null is rejected; to clear the group, pass an empty collection.
				if (value == null)
					throw new ArgumentNullException();
				this.subLinkElements = value;
			}
		}
		#endregion Properties

		#region Funcs & Procs

		/// <summary>
		/// From the collection of sub link elements, if there is at least one that is in the red span, then it is considered a group
		/// </summary>
		/// <returns>TRUE if a group</returns>
		public bool IsGroupWithSubElementInsideSpans()
		{
			// Only an element with a negative position and at least one sub-element with a
			// non-negative position counts as this kind of group.
			if (Position >= 0 || SubLinkElements.Count == 0)
				return false;

			foreach (SubLinkElement item in SubLinkElements)
			{
				if (item.Position >= 0)
					return true;
			}

			return false;
		}

		/// <summary>
		/// If the collection of sub link elements is not empty, then it is considered a group
		/// </summary>
		/// <returns>TRUE if a group</returns>
		public bool IsGroup()
		{
			return (SubLinkElements.Count > 0);
		}

		/// <summary>
		/// Get all Ids associated
		/// </summary>
		/// <returns>List of Ids</returns>
		public List<string> GetAllAssociatedIds()
		{
			List<string> result = new List<string>();

			// The element's own ID always comes first. Sub-element IDs follow in order, without
			// duplicates.
			result.Add(this.ID);

			if (SubLinkElements.Count > 0)
			{
				for (int i = 0; i < SubLinkElements.Count; i++)
				{
					if (!result.Contains(SubLinkElements[i].ID))
						result.Add(SubLinkElements[i].ID);
				}
			}

			return result;
		}

		/// <summary>
		/// Contains Type
		/// </summary>
		/// <param name="elementType">Element Type</param>
		/// <returns>TRUE the link element contains element type given</returns>
		public bool ContainsType(LinkElementType elementType)
		{
			// A group is matched only on its sub-elements' types; the element's own type is
			// checked only when it has no sub-elements.
			if (SubLinkElements.Count == 0)
				return (Type == elementType);

			foreach (SubLinkElement item in SubLinkElements)
			{
				if (item.Type == elementType)
					return true;
			}

			return false;
		}
		#endregion Funcs & Procs
	}
}
