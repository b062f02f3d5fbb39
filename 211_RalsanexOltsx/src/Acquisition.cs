using System;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Represents the test results for the A→B and B→A directions.
	/// </summary>
	[ Serializable ]
	public class Acquisition : ICloneable, ISerializableInfo
	{
	#region Private fields
		
		private TxRxCollection ab;
		private TxRxCollection ba;
		
	#endregion

	#region Public constructors
		
		/// <summary>
		/// Ctor.
		/// </summary>
		public Acquisition()
		{
		}
		
	#endregion

	#region Serialization-constructor and GetObjectData method

		/// <summary>
		/// Handled by SerializationLoader
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		// Internal usage only: don't document in Sandcastle
		[ CLSCompliant(false) ]
		protected Acquisition(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Both fields are read in one try block, so data written before these fields existed
			// leaves both null, and the AB and BA getters then create empty collections on demand.
			try
			{
				ab = (TxRxCollection)info.GetValue("ab", typeof(TxRxCollection));
				ba = (TxRxCollection)info.GetValue("ba", typeof(TxRxCollection));
			}
			// may not be able to read since this data is new in version 1.2
			catch (System.Runtime.Serialization.SerializationException)
			{}
		}
		
		/// <summary>
		/// Handled by SerializationLoader
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		// Internal usage only: don't document in Sandcastle
		[ CLSCompliant(false) ]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue("ab", ab);
			info.AddValue("ba", ba);
		}
		
	#endregion

	#region Copy/Clone
		
		/// <summary>
		/// Clones the current object so that it can be reused. Provided by the <see cref="ICloneable" /> interface.
		/// </summary>
		/// <returns>An object that can be cast to this type.</returns>
		public virtual object Clone()
		{
			// MemberwiseClone copies the field references as they are, so CloneReferenceMembers
			// must run next or the clone would share its direction collections with the original.
			Acquisition clonedObj = (Acquisition)MemberwiseClone();
			clonedObj.CloneReferenceMembers();
			return clonedObj;
		}

		/// <summary>
		/// Method provided so that reference fields can be cloned without clone the entire object (i.e. after a MemberwiseClone)
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			if (ab != null)
			{
				ab = (TxRxCollection)ab.Clone();
			}
			
			if (ba != null)
			{
				ba = (TxRxCollection)ba.Clone();
			}
		}
		
	#endregion

	#region Public properties

		/// <summary>
		/// Represents the A to B results (forward direction).
		/// </summary>
		/// <value>A <see cref="TxRxCollection">TxRxCollection</see> that contains the AB data.</value>
		public TxRxCollection AB
		{
			get
			{
				// A null field is replaced with an empty collection on first read, so callers
				// never see null here even after loading older data.
				if (ab == null)
				{
					ab = new TxRxCollection();
				}
				
				return ab;
			}
			set
			{
				ab = value;
			}
		}
		
		/// <summary>
		/// Represents the B to A results (backward direction).
		/// </summary>
		/// <value>A <see cref="TxRxCollection">TxRxCollection</see> that contains the BA data.</value>
		public TxRxCollection BA
		{
			get
			{
				if (ba == null)
				{
					ba = new TxRxCollection();
				}
				
				return ba;
			}
			set
			{
				ba = value;
			}
		}
		
	#endregion

	#region Public methods
		
		/// <summary>
		/// Clears the preceding data. Automatically called at the beginning of a new acquisition. This method clears the data of AB/BA <see cref="TxRxCollection" />s.
		/// </summary>
		public void Clear()
		{
			// Only clears collections that already exist, so clearing never creates either
			// direction.
			if (ab != null)
			{
				ab.Clear();
			}
			
			if (ba != null)
			{
				ba.Clear();
			}
		}

	#endregion

	}
}
