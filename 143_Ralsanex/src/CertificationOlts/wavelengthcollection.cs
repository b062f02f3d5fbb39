/*
 * Holds Wavelength items with custom serialization, cloning, lookup by nominal value and in-place
 * sorting. Serializing writes the items as one array under "items". On deserialization the
 * constructor only stores that array, and OnDeserialization later adds the items and drops the
 * stored array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.CertificationOlts
{
	[Serializable()]
	public class WavelengthCollection : Collection<Wavelength>, ISerializable, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		private Wavelength[] loadedItems;
		#region Constructors
		
		/// <summary>
		/// Wraps the framework SerializationInfo so both deserialization paths share the
		/// ISerializationInfo constructor.
		/// </summary>
		protected WavelengthCollection(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper (info), context)
		{
		}
		
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		
		public WavelengthCollection()
		{
		}
		
		public WavelengthCollection(IList<Wavelength> list) : base(list)
		{
		}
		
		[CLSCompliant(false)]
		protected WavelengthCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			// Items are not added here; they are held until OnDeserialization so they can be added
			// once the object graph is complete.
			loadedItems = (Wavelength[])info.GetValue("items", typeof(Wavelength[]));
		}
		#endregion
		
		#region IDeserializationCallback Members
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			if (loadedItems != null)
			{
				foreach (Wavelength item in loadedItems)
				{
					this.Add(item);
				}
				// Clearing the stored array makes a repeated callback add nothing.
				loadedItems = null;
			}
		}
		#endregion
		
		#region ISerializable Members
		
		[CLSCompliant(false)]
		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			Wavelength[] array = new Wavelength[this.Count];
			this.CopyTo(array, 0);
			info.AddValue("items", array);
		}
		#endregion
		#region ICloneable Members
		
		/// <summary>
		/// Items that implement ICloneable are cloned; all others are shared with the new
		/// collection.
		/// </summary>
		public object Clone()
		{
			WavelengthCollection newCollection = new WavelengthCollection();
			
			ICloneable cloneable;
			foreach (Wavelength item in Items)
			{
				cloneable = item as ICloneable;
				
				if (cloneable != null)
				{
					newCollection.Add((Wavelength)cloneable.Clone());
				}
				else
				{
					newCollection.Add(item);
				}
			}
			
			return newCollection;
		}
		#endregion
		
		#region Custom Methods
		
		/// <summary>
		/// Returns the first item with that nominal value, or null when none matches.
		/// </summary>
		public Wavelength FindByNominalValue(Int32 nominalValue)
		{
			foreach (Wavelength item in Items)
			{
				if (item.NominalValue == nominalValue)
				return item;
			}
			
			return null;
		}
		
		public void Sort()
		{
			// Sorts a copy using Wavelength's default comparison, then refills the inner list in
			// that order.
			List<Wavelength> tempList = new List<Wavelength>(Items);
			tempList.Sort();
			
			Items.Clear();
			foreach (Wavelength wavelength in tempList)
			{
				Items.Add(wavelength);
			}
		}
		#endregion
	}
}
