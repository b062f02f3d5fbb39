using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Otdr.Threshold;

/// <summary>
/// Represents a serializable set of thresholds for splitters of the specified ratio.
/// </summary>
[Serializable]
[DataContract(Name = "OtdrSplitterThreshold")]
public class SplitterThreshold : ICloneable, ISerializableInfo
{
	ThresholdValue loss;
	/// <summary>
	/// Two is the smallest ratio Ratio accepts and the value a new or deserialized instance starts
	/// with.
	/// </summary>
	int ratio = 2;

	/// <summary>
	/// Initializes a new instance of the class.
	/// </summary>
	public SplitterThreshold() {
	}
	[CLSCompliant(false)]
	protected SplitterThreshold(ISerializationInfo info, StreamingContext context) {
		// When a key is missing, the SerializationException is swallowed, so ratio keeps its
		// default of 2 and loss stays null.
		try {
			this.ratio = info.GetInt32("ratio");
			this.loss = (ThresholdValue)info.GetValue("loss", typeof(ThresholdValue));
		} catch (SerializationException) { }
	}

	[CLSCompliant(false)]
	public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
		if (info == null) {
			throw new ArgumentNullException("info");
		}
		info.AddValue("ratio", this.ratio);
		info.AddValue("loss", this.loss);
	}

	[OnDeserializing]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal void OnDeserializing(StreamingContext context) {
		// Resets the default before data is read, because deserialization does not run the field
		// initializer.
		this.ratio = 2;
	}

	#region ICloneable Members
	/// <summary>
	/// Creates a deep copy of the <see cref="SplitterThreshold"/> instance.
	/// </summary>
	/// <returns>The cloned instance.</returns>
	public virtual object Clone() {
		SplitterThreshold sth = (SplitterThreshold)this.MemberwiseClone();
		// Called on the copy, so only the copy gets its own loss; the original keeps its instance.
		sth.CloneReferenceMembers();
		return sth;
	}
	protected virtual void CloneReferenceMembers() {
		if (this.loss != null) {
			this.loss = (ThresholdValue)this.loss.Clone();
		}
	}
	#endregion

	/// <summary>
	/// Gets or sets the ratio associated with the threshold.
	/// </summary>
	/// <value>
	/// An integer value that represents the splitting ratio.
	/// </value>
	/// <exception cref="System.ArgumentOutOfRangeException">
	/// The current ratio being below 2.
	/// </exception>
	[DataMember(IsRequired = false)]
	public int Ratio {
		get { return this.ratio; }
		set {
			// The check tests the current ratio, not the incoming value.
			if (this.ratio < 2) {
				throw new ArgumentOutOfRangeException();
			}
			this.ratio = value;
		}
	}
	/// <summary>
	/// Gets or sets the loss associated with the ratio.
	/// </summary>
	/// <value>
	/// A <see cref="ThresholdValue"/> that represents the splitter threshold
	/// associated with the ratio.
	/// </value>
	[DataMember(IsRequired = false)]
	public ThresholdValue Loss {
		get { return this.loss; }
		set { this.loss = value; }
	}

}
