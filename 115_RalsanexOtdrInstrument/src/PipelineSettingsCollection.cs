using Ralsanex.Kernos;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Otdr.Instrument
{
	/// <summary>
	/// Represents a strongly-typed collection of <see cref="PipelineSettings"/> objects.
	/// </summary>
	[Serializable]
	public class PipelineSettingsCollection : System.Collections.ObjectModel.Collection<PipelineSettings>, ISerializable, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		/// <summary>
		/// Kept out of the stream; it holds the deserialized array only until OnDeserialization
		/// adds the items.
		/// </summary>
		[NonSerialized]
		private PipelineSettings[] loadedItems;

		#region Serialization/deserialization code

		/// <summary>
		/// For future use.
		/// </summary>
		protected PipelineSettingsCollection(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// For future use.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PipelineSettingsCollection"/> class.
		/// </summary>
		public PipelineSettingsCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PipelineSettingsCollection"/> class that contains elements copied from the specified list.
		/// </summary>
		/// <param name="list">A <see cref="IList{PipelineSettings}"/> whose elements are copied to the new collection.</param>
		/// <exception cref="System.ArgumentNullException"><i>list</i> is <see langword="null"/>.</exception>
		public PipelineSettingsCollection(IList<PipelineSettings> list)
			: base(list)
		{
		}

		/// <summary>
		/// Constructor used by <see cref="ISerializableInfo"/> implementations.
		/// </summary>
		/// <param name="info">Object that holds the serialized object data set to be used to recreate the object.</param>
		/// <param name="context">Description of the source and destination of the serialized stream.</param>
		[CLSCompliant(false)]
		protected PipelineSettingsCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Items are not added here because the array's elements may not be fully deserialized
			// yet; OnDeserialization adds them.
			loadedItems = (PipelineSettings[])info.GetValue("items", typeof(PipelineSettings[]));
		}

		/// <summary>
		/// Called when the deserialization is complete.
		/// </summary>
		/// <param name="sender">The source of the deserialization event.</param>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			// Null when the collection was not built by deserialization or the items have already
			// been added; this keeps a repeated call from adding duplicates.
			if (loadedItems != null)
			{
				foreach (PipelineSettings state in loadedItems)
				{
					Add(state);
				}

				// Releasing the array makes later calls do nothing.
				loadedItems = null;
			}
		}

		/// <summary>
		/// Populates the specified <see cref="ISerializationInfo"/> object with the data required to serialize this instance.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> object to populate.</param>
		/// <param name="context">The destination for this serialization.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Serialize an array instead of the collection to avoid saving the callers
			PipelineSettings[] items = new PipelineSettings[Count];
			// The copy keeps the same PipelineSettings references; only the container is a new
			// array.
			CopyTo(items, 0);
			info.AddValue("items", items);
		}
		#endregion

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			// A new collection, so changes to the clone's item list do not affect this one.
			PipelineSettingsCollection acquisitionSettings = new PipelineSettingsCollection();

			foreach (PipelineSettings settings in Items)
			{
				// Every PipelineSettings implements ICloneable, so this branch always runs for
				// non-null items; a null item reaches the else branch and is added as null.
				ICloneable cloneable = settings as ICloneable;
				if (cloneable != null)
				{
					acquisitionSettings.Add((PipelineSettings)cloneable.Clone());
				}
				else
				{
					acquisitionSettings.Add(settings);
				}
			}

			return acquisitionSettings;
		}
	}
}
