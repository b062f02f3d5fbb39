using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx.PowerMeter.Manifest
{
	/// <summary>
	/// Specifies the properties of a power meter section.
	/// </summary>
	[Serializable()]
	public class Section : ICloneable, ISerializableInfo
	{
		private bool triggerInputPresent;
		private bool triggerOutputPresent;
		private bool synchronizationInputPresent;
		private bool synchronizationOutputPresent;
		/// <summary>
		/// Always set by the public constructor and the Channels setter. It can still be null after
		/// loading a stream that lacks "channels" or whose earlier keys fail.
		/// </summary>
		private ChannelCollection channels;

		/// <summary>
		/// Initializes a new instance of the Section class.
		/// </summary>
		public Section()
		{
			channels = new ChannelCollection();
		}

		/// <summary>
		/// Initializes a new instance of the Section class from serialized data.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The serialized stream context.</param>
		[CLSCompliant(false)]
		protected Section(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			// If a key is missing, the fields read before it keep their loaded values and the rest
			// keep their defaults. Because "channels" is read last, any earlier failure leaves it
			// null.
			try {
				triggerInputPresent = info.GetBoolean("triggerInputPresent");
				triggerOutputPresent = info.GetBoolean("triggerOutputPresent");
				synchronizationInputPresent = info.GetBoolean("synchronizationInputPresent");
				synchronizationOutputPresent = info.GetBoolean("synchronizationOutputPresent");
				channels = (ChannelCollection)info.GetValue("channels", typeof(ChannelCollection));
			} catch (SerializationException) {}
		}

		/// <summary>
		/// Saves the object data into the provided serialization stream.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The serialized stream context.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			info.AddValue("triggerInputPresent", triggerInputPresent);
			info.AddValue("triggerOutputPresent", triggerOutputPresent);
			info.AddValue("synchronizationInputPresent", synchronizationInputPresent);
			info.AddValue("synchronizationOutputPresent", synchronizationOutputPresent);
			// The whole ChannelCollection is written as one value, so its own GetObjectData
			// decides how the channels are stored.
			info.AddValue("channels", channels);
		}

		/// <summary>
		/// Creates a copy of the current object.
		/// </summary>
		/// <returns>The new object.</returns>
		public virtual object Clone()
		{
			// MemberwiseClone shares the channel collection with the original until
			// CloneReferenceMembers replaces it.
			Section cloned = (Section)MemberwiseClone();
			cloned.CloneReferenceMembers();
			return cloned;
		}

		/// <summary>
		/// Clones the references members for a new object after the MemberwiseClone method.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// The null check covers a section loaded without channels; the copy then also has
			// none.
			if (channels != null) {
				// Replaces the shared collection with a deep copy, so adding or changing channels
				// on the copy leaves the original untouched.
				channels = (ChannelCollection)channels.Clone();
			}
		}

		/// <summary>
		/// Gets or sets whether the section has an external trigger input.
		/// </summary>
		public bool TriggerInputPresent
		{
			get 
			{
				return triggerInputPresent;
			}
			set 
			{
				triggerInputPresent = value;
			}
		}
		
		/// <summary>
		/// Gets or sets whether the section has an external trigger output.
		/// </summary>
		public bool TriggerOutputPresent
		{
			get 
			{
				return triggerOutputPresent;
			}
			set 
			{
				triggerOutputPresent = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the section has an external synchronization input.
		/// </summary>
		public bool SynchronizationInputPresent
		{
			get 
			{
				return synchronizationInputPresent;
			}
			set 
			{
				synchronizationInputPresent = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the section has an external synchronization output.
		/// </summary>
		public bool SynchronizationOutputPresent
		{
			get 
			{
				return synchronizationOutputPresent;
			}
			set 
			{
				synchronizationOutputPresent = value;
			}
		}

		/// <summary>
		/// Gets or sets the channels present in the section.
		/// </summary>
		public ChannelCollection Channels
		{
			get 
			{
				return channels;
			}
			set 
			{
				// Null is rejected here, but the getter can still return null after an incomplete
				// load.
				if (value == null) {
					throw new ArgumentNullException("Channels");
				}
				channels = value;
			}
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Every section shows the same fixed text, whatever it contains.
			return "Power Meter";
		}
	}
}
