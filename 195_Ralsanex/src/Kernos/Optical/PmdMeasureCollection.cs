using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Optical
{
	// Either wraps a list it was given, as OpticalData's filtered views do, or owns its items.
	// Deserialized items are held back and added in OnDeserialization.
	[Serializable]
	[ComVisible (true)]
	[Guid ("64F0AB86-3F36-4334-936C-55FD5539F48F")]
	[ClassInterface (ClassInterfaceType.None)]
	[ComDefaultInterface (typeof (IPmdMeasureCollectionCom))]
#pragma warning disable 0612
	public class PmdMeasureCollection : Collection<PmdMeasure>, ICloneable, ISerializableInfo, IDeserializationCallback, IPmdMeasureCollectionCom, ISerializable
	{
		[NonSerialized]
		private PmdMeasure[] loadedItems = null;

		public PmdMeasureCollection ()
		{}

		public PmdMeasureCollection (IList<PmdMeasure> list)
			: base (list)
		{}

		[CLSCompliant (false)]
		protected PmdMeasureCollection (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}
			// The items are kept aside instead of added at once, because array elements may not be
			// fully deserialized yet inside the constructor.
			this.loadedItems = (PmdMeasure[]) info.GetValue ("items", typeof (PmdMeasure[]));
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		public virtual void OnDeserialization (object sender)
		{
			// Runs once. Clearing loadedItems stops a second callback from adding duplicates.
			if (this.loadedItems != null)
			{
				foreach (PmdMeasure item in this.loadedItems)
				{
					this.Add (item);
				}
				this.loadedItems = null;
			}
		}

		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}
			// Writes a snapshot array, so a collection built over a filtered view saves only the
			// items it shows.
			PmdMeasure[] array = new PmdMeasure[this.Count];
			this.CopyTo (array, 0);
			info.AddValue ("items", array);
		}

		public virtual object Clone ()
		{
			// The clone is a standalone collection that is not tied to any list this one wraps.
			PmdMeasureCollection collection = new PmdMeasureCollection ();
			foreach (PmdMeasure item in this.Items)
			{
				ICloneable cloneable = item as ICloneable;
				if (cloneable != null)
				{
					collection.Add ((PmdMeasure) cloneable.Clone ());
				}
				else
				{
					collection.Add (item);
				}
			}
			return collection;
		}

		IEnumerator IPmdMeasureCollectionCom.GetEnumerator ()
		{
			return base.GetEnumerator ();
		}

		#region serialization, deprecated

		protected PmdMeasureCollection (SerializationInfo info, StreamingContext context)
			: this (new SerializationInfoWrapper (info), context)
		{}

		[SecurityPermission (SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData (new SerializationInfoWrapper (info), context);
		}
		#endregion
	}
#pragma warning restore 0612
}
