/*
 * Declares the callback types for setting a threshold value, reading a threshold value, and
 * reading a member's alarm state or display state, so these operations can be passed around as
 * delegates.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public delegate void SetThresholdValueCallback(ISetterArgs setterArgs);

    /// <summary>
    /// The out modifier makes the getter covariant, so a callback returning a derived type fits
    /// where a base type is expected.
    /// </summary>
    public delegate T GetThresholdValueCallback<out T>();

    public delegate EAlarmState GetThresholdStatisticValueCallback(string memberName);

    public delegate DisplayState GetThresholdStatisticDisplayStateCallback(string memberName);

    public delegate DisplayState GetThresholdDisplayStateCallback();
}
