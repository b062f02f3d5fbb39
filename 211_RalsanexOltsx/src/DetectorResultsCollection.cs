using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Represents a collection of <see cref="Ralsanex.Oltsx.DetectorResults" /> elements.
	/// </summary>
	/// <remarks>This class is a simple extension of <see cref="Collection{T}" />.</remarks>
	[ Serializable ]
	public class DetectorResultsCollection : Collection<DetectorResults>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
	{
		#region Private and protected fields
		
		private const byte FieldsStreamVersion = 1;

		/// <summary>
		/// Holds loaded items for deserialization.
		/// </summary>
		[ NonSerialized ]
		private DetectorResults[] loadedItems;

		#endregion

		#region Public constructors
		
		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		public DetectorResultsCollection()
		{
		}
		
		/// <summary>
		/// Constructor, explicitely specifying the parent
		/// </summary>
		public DetectorResultsCollection(IList<DetectorResults> list) : base(list)
		{
		}
		
		#endregion
		
		#region Serialization Constructor and GetObjectData methods

		/// <summary>
		/// Unique serializing constructor to rebuild the object from a byte stream.
		/// </summary>
		/// <remarks>This method is public for reflection purposes. It is not meant to be used by external code as it is not type-safe.</remarks>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		// Internal usage only: don't document in Sandcastle
		[ CLSCompliant(false) ]
		protected DetectorResultsCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			this.loadedItems = (DetectorResults[])info.GetValue("items", typeof(DetectorResults[]));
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
				foreach (DetectorResults item in loadedItems)
				{
					// This calls the overridable Add, whereas the pair collection calls base.Add.
					this.Add(item);
				}
				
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
			
			DetectorResults[] arr = new DetectorResults[this.Count];
			this.CopyTo(arr, 0);
			info.AddValue("items", arr);
		}

		internal static byte[] ToByteArray(DetectorResultsCollection coll)
		{
			if (coll != null)
			{
				using (MemoryStream ms = new MemoryStream())
				{
					using (BinaryWriter bw = new BinaryWriter(ms))
					{
						bw.Write(FieldsStreamVersion);
						bw.Write((short)coll.Count);
						foreach(DetectorResults obj in coll)
						{
							DetectorResults.WriteTo(obj, bw);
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

		
		internal static DetectorResultsCollection FromByteArray(byte[] bytes)
		{
			DetectorResultsCollection coll = null;

			if (bytes != null)
			{
				// Unlike the pair collection, this reads without FsReader: one version byte, then
				// a 16-bit count. It never checks the version's upper bound and never aligns.
				using (MemoryStream ms = new MemoryStream(bytes))
				{
					BinaryReader br = new BinaryReader(ms);
					ms.Position = 0;

					if (br.ReadByte() > 0)
					{
						coll = new DetectorResultsCollection();
						int count = br.ReadInt16();
						for (int i=0; i < count; i++)
						{
							coll.Add(DetectorResults.CreateFrom(br));
						}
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
			DetectorResultsCollection clonedObj = new DetectorResultsCollection();
            foreach (DetectorResults r in Items)
            {
                if (r != null)
                {
                    clonedObj.Add((DetectorResults)r.Clone());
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
