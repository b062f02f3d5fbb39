using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Defines a component of a link element in the OLM representation. This class is supposed to be used
	/// from BaseLinkElement exposed as a part of an OlmDocument.
	/// </summary>
	/// <remarks>
	/// A SubLinkElement has the same fields as a LinkElement. Howerver there are some differences that
	/// makes it worth doing both kinds of elements.
	/// <para>
	/// The post processing algorithm needs to analyze the input trace and compare different link elements.
	/// This is mush easier when no extra information is stored in theselink elements. Because of this, and
	/// because the LinkElement is being used directly by both the GUI application and the embedded wizard,
	/// it was decided to have a base class for both, represented by this class.
	/// </para>
	/// </remarks>
	[Serializable]
	[DataContract (Name = "OlmSubLinkElement")]
	public class SubLinkElement : BaseLinkElement
	{
		/// <summary>
		/// Initializes a new instance of SubLinkElement.
		/// </summary>
		public SubLinkElement ()
		{
		}


		/// <summary>
		/// Initializes a new instance of SubLinkElement from another object.
		/// </summary>
		/// <param name="baseElement">The other element to copy from.</param>
		public SubLinkElement (BaseLinkElement baseElement)
		{
			// Each reference member is cloned so the new element shares no mutable state with
			// baseElement, except where a reference is assigned directly.
			Changed              = baseElement.Changed;
			Comment              = baseElement.Comment;
			// LinkReports and PhysicalEvents are cloned without a null check, so baseElement must
			// have both set.
			LinkReports          = (LinkReportCollection) baseElement.LinkReports.Clone ();
			PhysicalEvents       = (OlmPhysicalEventCollection)baseElement.PhysicalEvents.Clone ();
			Position             = baseElement.Position;
			// Skipped when null, leaving this constructor's default instead of copying null.
			if (baseElement.PreviousFiberSection != null)
				PreviousFiberSection = (OlmFiberSection) baseElement.PreviousFiberSection.Clone ();

			SplitterRatio        = baseElement.SplitterRatio;
			Ratio                = baseElement.Ratio;
			TwoByNSplitter       = baseElement.TwoByNSplitter;
			Status               = baseElement.Status;
			Type                 = baseElement.Type;
			ID                   = baseElement.ID;
			Hidden               = baseElement.Hidden;
			Tag                  = baseElement.Tag;
			TypicalLoss          = baseElement.TypicalLoss;
			if (baseElement.Hrd != null)
				Hrd = (Hrd) baseElement.Hrd.Clone ();
			CustomElementName    = baseElement.CustomElementName;
			if (baseElement.Component != null)
				Component = (LinkElementComponent) baseElement.Component.Clone ();
		}
		#region SerializationConstructors

		/// <summary>
		/// Deserializes an instance of Ralsanex.Olm.SubLinkElement.
		/// </summary>
		[CLSCompliant(false)]
		protected SubLinkElement (ISerializationInfo info, StreamingContext context)
			: base (info, context)
		{
			// Checked after the base constructor has already used info, so a null info fails in
			// the base first.
			if (info == null)
				throw new ArgumentNullException ("info");
		}
		#endregion

		/// <summary>
		/// Populates the given info with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">Object where to store serialized data.</param>
		/// <param name="context">The destination of the serialization.</param>
		[CLSCompliant(false)]
		public override void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException ("info");
			// All data is written by the base class; this type adds no fields of its own.
			base.GetObjectData (info, context);
		}
	}
}
