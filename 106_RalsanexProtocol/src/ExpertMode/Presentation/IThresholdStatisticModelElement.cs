/*
 * Describes a model element that reports threshold alarm results looked up by a string member id,
 * as an alarm state, a display state or an alarm error state.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public interface IThresholdStatisticModelElement : IModelElement
    {
        EAlarmState GetValueTyped(string memderId);
        DisplayState GetState(string memderId);
        EAlarmErrorState GetValueType(string memderId);
    }
}
