using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Threshold;

/// <summary>
/// Represents the state of a physical event in a fiber section.
/// </summary>
public sealed class FiberSectionState : ICloneable
{
	/// <summary>
	/// Overall state of the section; attenuation below holds the state of the attenuation measure
	/// alone.
	/// </summary>
	MeasureState state;
	MeasureState attenuation;

	/// <summary>
	/// Initializes a new instance of the class.
	/// </summary>
	public FiberSectionState() {
	}
	/// <summary>
	/// Creates a deep copy of the <see cref="FiberSectionState"/> instance.
	/// </summary>
	/// <returns>The cloned instance.</returns>
	public object Clone() {
		// MemberwiseClone is enough for a full copy here because both fields are MeasureState
		// values with no references to share.
		FiberSectionState fsst = (FiberSectionState)this.MemberwiseClone();
		return fsst;
	}
	/// <summary>
	/// Gets or sets the state of the fiber section.
	/// </summary>
	/// <value>
	/// A <see cref="MeasureState"/> value that represents the state of the fiber section.
	/// </value>
	public MeasureState State {
		get { return this.state; }
		set { this.state = value; }
	}
	/// <summary>
	/// Gets or sets the state of the attenuation.
	/// </summary>
	/// <value>
	/// A <see cref="MeasureState"/> value that represents the state of the attenuation.
	/// </value>
	public MeasureState Attenuation {
		get { return this.attenuation; }
		set { this.attenuation = value; }
	}

}
