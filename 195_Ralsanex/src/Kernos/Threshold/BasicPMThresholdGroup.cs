using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ralsanex.Umm;
using Ralsanex.Umm.Olts;

namespace Ralsanex.Kernos.Threshold
{
	/// <summary>
	/// Represents a group of power meter elements used by an optical loss test set.
	/// </summary>
	[Serializable]
	[ComVisible(true), Guid("69ED4BDC-3A3B-4e30-B53C-60FDF80BC804")]
	public class BasicPMThresholdGroup : ICloneable, ISerializableInfo, IThresholdGroup
	{
		/// <summary>
		/// Id.
		/// </summary>
		private string id;

		/// <summary>
		/// Internal Power meters Thresholds Collection.
		/// </summary>
		private BasicPMThresholdCollection pmElements;

		/// <summary>
		/// Unified view over pmElements, rebuilt from it by SetupUnifiedMeasureModelAPI; not
		/// serialized, so every constructor and clone must rebuild it.
		/// </summary>
		[NonSerialized()]
		private ICollection<IThresholdElement> elements;

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.BasicPMThresholdGroup class.
		/// </summary>
		public BasicPMThresholdGroup()
		{
			// A new group has no pmElements, so this view starts as an empty standalone
			// collection.
			SetupUnifiedMeasureModelAPI();
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.BasicPMThresholdGroup class with serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		protected BasicPMThresholdGroup(ISerializationInfo info,
										System.Runtime.Serialization.StreamingContext context)
		{
			if(info == null)
				throw new ArgumentNullException("info");

			// Keys "id" and "elements" must match those written by GetObjectData, or saved groups
			// will not load.
			this.id = info.GetString("id");
			this.pmElements = (BasicPMThresholdCollection)info.GetValue("elements", typeof(BasicPMThresholdCollection));

			// Must run after pmElements is restored, because the elements view is not serialized.
			SetupUnifiedMeasureModelAPI();
		}

		/// <summary>
		/// Gets and sets an object that holds all the data needed to serialize or deserialize the Ralsanex.Kernos.Threshold.BasicPMThresholdGroup.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if(info == null)
				throw new ArgumentNullException("info");

			info.AddValue("id", this.id);

			info.AddValue("elements", this.pmElements);
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.BasicPMThresholdGroup class with serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		protected BasicPMThresholdGroup(System.Runtime.Serialization.SerializationInfo info,
										System.Runtime.Serialization.StreamingContext context)
											: this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Gets and sets an object that holds all the data needed to serialize or deserialize the Ralsanex.Kernos.Threshold.BasicPMThresholdGroup.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
										  System.Runtime.Serialization.StreamingContext context)
		{
			// Routes the framework call through the wrapper so both serialization paths write the
			// same keys.
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual object Clone()
		{
			// MemberwiseClone shares pmElements and the elements view with the original;
			// CloneReferenceMembers replaces both.
			BasicPMThresholdGroup clone = (BasicPMThresholdGroup)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Clone reference members of this object (default implementation performs a deep clone).
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			ICloneable clonablePmElements = this.pmElements;
			if(clonablePmElements != null)
				this.pmElements = (BasicPMThresholdCollection)clonablePmElements.Clone();

			// Rebuilds the view over the cloned collection; without this the clone's view would
			// still wrap the original's elements.
			SetupUnifiedMeasureModelAPI();
		}

		/// <summary>
		/// Wraps pmElements as IThresholdElement items with casts both ways; when pmElements is
		/// null the view is an empty collection that is not linked to any storage.
		/// </summary>
		private void SetupUnifiedMeasureModelAPI()
		{
			if(pmElements != null)
			{
				// Adding an IThresholdElement through this view casts it to BasicPMThreshold, so
				// an item of another type fails on insert.
				elements = new CovarianceCollection<BasicPMThreshold, IThresholdElement>(pmElements,
					delegate(IThresholdElement pObj) { return (BasicPMThreshold)pObj; },
					delegate(BasicPMThreshold pObj) { return pObj; });
			}
			else
				elements = new Collection<IThresholdElement>();
		}

		/// <summary>
		/// Gets or sets an identification of this optical element.
		/// </summary>
		public string Id
		{
			get { return this.id; }
			set { this.id = value; }
		}

		/// <summary>
		/// Error thresholds for various optical measures.
		/// </summary>
		public BasicPMThresholdCollection Elements
		{
			get { return this.pmElements; }
			// Replacing the collection must rebuild the view, or IThresholdGroup.Elements would
			// still show the old items.
			set { this.pmElements = value; SetupUnifiedMeasureModelAPI(); }
		}

		string IThresholdGroup.Id {
			get { return this.id; }
			set { this.id = value; }
		}

		bool IThresholdGroup.ReadOnly {
			get { return false; }
		}

		ICollection<IThresholdElement> IThresholdGroup.Elements {
			get { return elements; }
		}

		void IOpticalElement.Accept(IOpticalVisitor pVisitor)
		{
			// The cast selects the IThresholdGroup overload of Visit.
			pVisitor.Visit((IThresholdGroup)this);
		}
	}
}
