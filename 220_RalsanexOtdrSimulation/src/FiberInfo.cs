/*
 * Holds the simulated fiber description: a collection of physical events, a collection of fiber
 * characteristics, the live fiber power in watts and a first event node. Serialization writes and
 * reads only the power and the two collections, so the node is null after deserialization. Clone
 * copies the object member by member and then swaps in clones of both collections, which leaves
 * the node reference shared between the original and the clone.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Simulation
{
	[Serializable()]
	public class FiberInfo : ICloneable, ISerializableInfo
	{
		/// <summary>
		/// Created empty by the public constructor and guarded against null by the setters, so a
		/// default-built instance can be enumerated without null checks.
		/// </summary>
		private PhysicalEventCollection physicalEvents;
		private PhysicalFiberCharacteristicsCollection physicalFiberCharacteristics;
		/// <summary>
		/// NaN marks an unset power; it is serialized and restored unchanged.
		/// </summary>
		private double liveFiberPower = double.NaN;
		private PhysicalEventNode firstPhysicalEventNode = null;

		public FiberInfo()
		{
			this.physicalEvents = new PhysicalEventCollection();
			this.physicalFiberCharacteristics = new PhysicalFiberCharacteristicsCollection();
		}

		#region Serialization

		/// <summary>
		/// Serialization constructor
		/// </summary>
		[CLSCompliant(false)]
		protected FiberInfo(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			if (info == null) 
			{
				throw new ArgumentNullException("info");
			}
			this.liveFiberPower = info.GetDouble("liveFiberPower");
			this.physicalEvents = (PhysicalEventCollection)info.GetValue("physicalEvents", typeof(PhysicalEventCollection));
			this.physicalFiberCharacteristics = (PhysicalFiberCharacteristicsCollection)info.GetValue("physicalFiberCharacteristics", typeof(PhysicalFiberCharacteristicsCollection));

		} // constructor

		/// <summary>
		/// Helper method to support serialization of this object.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			if (info == null) 
			{
				throw new ArgumentNullException("info");
			}
				

			info.AddValue("liveFiberPower", this.liveFiberPower);
			info.AddValue("physicalEvents", this.physicalEvents);
			info.AddValue("physicalFiberCharacteristics", this.physicalFiberCharacteristics);
		} // GetObjectData


		#endregion Serialization

		#region ICloneable Members

		/// <summary>
		/// Returns a clone of the object.
		/// </summary>
		public virtual object Clone() 
		{
			FiberInfo clone = (FiberInfo)this.MemberwiseClone ();
			clone.CloneReferenceMembers ();
			return clone;
		} // Clone

		/// <summary>
		/// Helper method to support the Clone method.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// This runs on the clone, so these assignments replace the clone's fields and leave
			// the original's collections untouched; null fields stay null.
			if (this.physicalEvents != null)
			{
				this.physicalEvents = (PhysicalEventCollection)this.physicalEvents.Clone();
			}
			if (this.physicalFiberCharacteristics != null)
			{
				this.physicalFiberCharacteristics = (PhysicalFiberCharacteristicsCollection)this.physicalFiberCharacteristics.Clone();
			}
		}

		#endregion // ICloneable Members


		#region properties
		[Unit(Unit.W)]
		public double LiveFiberPower 
		{
			get { return this.liveFiberPower; }
			set { this.liveFiberPower = value; }
		}	

		public PhysicalEventCollection PhysicalEvents 
		{
			get { return this.physicalEvents; }
			set 
			{
				// Rejecting null keeps the non-null state that the public constructor establishes.
				if ( value == null )
				{
					throw new ArgumentNullException();
				}
				this.physicalEvents = value; 
			}
		}
		public PhysicalFiberCharacteristicsCollection  PhysicalFiberCharacteristics 
		{
			get { return this.physicalFiberCharacteristics; }
			set 
			{
				if ( value == null )
				{
					throw new ArgumentNullException();
				}
				this.physicalFiberCharacteristics = value; 
			}
		}

		public PhysicalEventNode FirstPhysicalEventNode
		{
			get { return this.firstPhysicalEventNode; }
			set { this.firstPhysicalEventNode = value;}
		}
		#endregion properties
	}
}
