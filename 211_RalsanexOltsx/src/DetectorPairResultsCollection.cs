using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Represents a collection of <see cref="Ralsanex.Oltsx.DetectorPairResults" /> elements.
	/// </summary>
	/// <remarks>This class is a simple extension of <see cref="Collection{T}" />.</remarks>
	[ Serializable ]
	public class DetectorPairResultsCollection : Collection<DetectorPairResults>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
	{
	#region Private and protected fields
		
		private const byte FieldsStreamVersion = 1;

		/// <summary>
		/// Holds loaded items for deserialization.
		/// </summary>
		[ NonSerialized ]
		private DetectorPairResults[] loadedItems;

		#endregion
		
	#region Public constructors
		
		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		public DetectorPairResultsCollection()
		{
		}
		
		/// <summary>
		/// Constructor, explicitely specifying the parent list.
		/// </summary>
		public DetectorPairResultsCollection(IList<DetectorPairResults> list) : base(list)
		{
		}
		
	#endregion
		
	#region Serialization Constructor and GetObjectData, OnDeserialization methods

		/// <summary>
		/// Unique serializing constructor to rebuild the object from a byte stream.
		/// </summary>
		/// <remarks>This method is public for reflection purposes. It is not meant to be used by external code as it is not type-safe.</remarks>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		// Internal usage only: don't document in Sandcastle
		[ CLSCompliant(false) ]
		protected DetectorPairResultsCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Items are held until OnDeserialization because nested objects may not be fully
			// deserialized while this constructor runs.
			this.loadedItems = (DetectorPairResults[])info.GetValue("items", typeof(DetectorPairResults[]));
		}

		/// <summary>
		/// Standard method for .NET objects implementing <see cref="System.Runtime.Serialization.IDeserializationCallback" />. Invoked by the runtime when the instance is deserialized.
		/// </summary>
		/// <param name="sender">All callbacks receive the parameter sender. This parameter is currently not used. Specify a null reference. For more information, see <see cref="System.Runtime.Serialization.IDeserializationCallback" />.</param>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void OnDeserialization(object sender)
		{
			if (loadedItems != null)
			{
				foreach (DetectorPairResults item in loadedItems)
				{
					base.Add(item);
				}
				
				// The buffer is cleared so a second callback cannot add the items again.
				loadedItems = null;
			}
		}

		/// <summary>
		/// Standard serializing method to convert the instance to a byte stream
		/// </summary>
		/// <remarks>This method is public for reflection purposes. It is not meant to be used by external code as it is not type-safe.</remarks>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		// Internal usage only: don't document in Sandcastle
		[ CLSCompliant(false) ]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			
			DetectorPairResults[] arr = new DetectorPairResults[this.Count];
			CopyTo(arr, 0);
			info.AddValue("items", arr);
		}
		
		internal static byte[] ToByteArray(DetectorPairResultsCollection coll)
		{
			if (coll != null)
			{
				using (MemoryStream ms = new MemoryStream())
				{
					using (BinaryWriter bw = new BinaryWriter(ms))
					{
						bw.Write(FieldsStreamVersion);
						// The count is written as a 16-bit value, so collections with more than
						// 32767 items do not round-trip correctly.
						bw.Write((short)coll.Count);
						foreach(DetectorPairResults obj in coll)
						{
							DetectorPairResults.WriteTo(obj, bw);
						}
						
						return ms.ToArray();
					}
				}
			}
			else
			{
				return null;
			}
		}

		
		internal static DetectorPairResultsCollection FromByteArray(byte[] bytes)
		{
			DetectorPairResultsCollection coll = null;

			if (bytes != null)
			{
				using (FsReader fs = new FsReader(bytes, FieldsStreamVersion, FieldsStreamVersion))
				{
					if (fs.Version > 0)
					{
						BinaryReader br=fs.BinaryReader;

						coll = new DetectorPairResultsCollection();

						int count = br.ReadInt16();

						for (int i=0; i < count; i++)
						{
							// CreateFrom returns null for null markers, so the loaded collection
							// can contain null entries.
							coll.Add(DetectorPairResults.CreateFrom(br));
						}
						
						fs.Align();
					}
				}
			}

			return coll;
		}
	
		#endregion

	#region Copy/Clone
		
		/// <summary>
		/// Clones this object. Provided by the <see cref="ICloneable">ICloneable</see> interface.
		/// </summary>
		/// <returns>A clone of this object.</returns>
		public virtual object Clone()
		{
			DetectorPairResultsCollection clonedObj = new DetectorPairResultsCollection();
            // Clones each non-null element, but keeps null entries in place so positions and count
            // stay the same.
            foreach (DetectorPairResults r in Items)
            {
                if (r != null)
                {
                    clonedObj.Add((DetectorPairResults)r.Clone());
                }
                else
                {
                    clonedObj.Add(r);
                }
            }
			
			return clonedObj;
		}
	
		#endregion
	}
}
