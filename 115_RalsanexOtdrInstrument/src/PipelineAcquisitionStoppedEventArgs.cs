using Ralsanex.Kernos;
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Otdr.Instrument
{
	/// <summary>
	/// Contains event data for the stopped event.
	/// </summary>
	[Serializable]
	public class PipelineAcquisitionStoppedEventArgs : EventArgs, ISerializable, ISerializableInfo
	{
		private bool aborted;

		/// <summary>
		/// For future use.
		/// </summary>
		protected PipelineAcquisitionStoppedEventArgs(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// For future use.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Routes standard serialization through the wrapper, so both serialization paths write
			// the same single "aborted" entry.
			GetObjectData(new SerializationInfoWrapper(info), context);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PipelineAcquisitionStoppedEventArgs"/> class.
		/// </summary>
		/// <param name="aborted">Specifies whether acquisition was aborted.</param>
		public PipelineAcquisitionStoppedEventArgs(bool aborted)
		{
			this.aborted = aborted;
		}

		/// <summary>
		/// Constructor used by <see cref="ISerializableInfo"/> implementations.
		/// </summary>
		/// <param name="info">Object that holds the serialized object data set to be used to recreate the object.</param>
		/// <param name="context">Description of the source and destination of the serialized stream.</param>
		[CLSCompliant(false)]
		protected PipelineAcquisitionStoppedEventArgs(ISerializationInfo info, StreamingContext context)
		{
			// No fallback: a stream without this entry throws while the event data is rebuilt.
			aborted = info.GetBoolean("aborted");
		}

		/// <summary>
		/// Populates the specified <see cref="ISerializationInfo"/> object with the data required to serialize this instance.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> object to populate.</param>
		/// <param name="context">The destination for this serialization.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			// The entry name must match the key read in the deserializing constructor.
			info.AddValue("aborted", aborted);
		}

		/// <summary>
		/// Gets a value specifying whether the acquisition was aborted.
		/// </summary>
		/// <value><see langword="true"/> if the acquisition was aborted; otherwise <see langword="false"/>.</value>
		public bool Aborted
		{
			get
			{
				return aborted;
			}
		}
	}
}
