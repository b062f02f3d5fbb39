using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Threshold;

/// <summary>
/// Represents the state of a physical event.
/// </summary>
public sealed class PhysicalEventState : ICloneable
{
	/// <summary>
	/// Overall event state, kept apart from the loss and reflectance states so each measure can be
	/// rated on its own.
	/// </summary>
	MeasureState state;
	MeasureState loss;
	MeasureState reflectance;

	/// <summary>
	/// Initializes a new instance of the class.
	/// </summary>
	public PhysicalEventState() {
	}
	/// <summary>
	/// Creates a deep copy of the <see cref="PhysicalEventState"/> instance.
	/// </summary>
	/// <returns>The cloned instance.</returns>
	public object Clone() {
		// MemberwiseClone copies the three MeasureState fields by value, so the clone shares no
		// state with the original.
		PhysicalEventState pest = (PhysicalEventState)this.MemberwiseClone();
		return pest;
	}
	/// <summary>
	/// Gets or sets the state of the event.
	/// </summary>
	/// <value>
	/// A <see cref="MeasureState"/> value that represents the state of the event.
	/// </value>
	public MeasureState State {
		get { return this.state; }
		set { this.state = value; }
	}
	/// <summary>
	/// Gets or sets the state of the event's loss.
	/// </summary>
	/// <value>
	/// A <see cref="MeasureState"/> value that represents the state of the event's loss.
	/// </value>
	public MeasureState Loss {
		get { return this.loss; }
		set { this.loss = value; }
	}
	/// <summary>
	/// Gets or sets the state of the event's reflectance.
	/// </summary>
	/// <value>
	/// A <see cref="MeasureState"/> value that represents the state of the event's reflectance.
	/// </value>
	public MeasureState Reflectance {
		get { return this.reflectance; }
		set { this.reflectance = value; }
	}

}
