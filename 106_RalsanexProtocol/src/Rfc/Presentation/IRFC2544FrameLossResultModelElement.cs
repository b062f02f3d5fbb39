/*
 * Defines the read side of frame loss results, indexed by step. Average, current, minimum, maximum
 * and frame size each give formatted text, a typed number and a display state, while step rate
 * gives only text and state. The two delegates let a value or a display state come from a
 * parameterless callback.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public delegate T GetRfcFrameLossResultValueCallback<T>();
    public delegate DisplayState  GetRfcFrameLossResultDisplayStateCallback();

    public interface IRFC2544FrameLossResultModelElement : IModelElement
    {
        string GetAverageValue(Int32 stepIndex);
        Double GetAverageValueTyped(Int32 stepIndex);
        DisplayState GetAverageDisplayState(Int32 stepIndex);

        string GetCurrentValue(Int32 stepIndex);
        Double GetCurrentValueTyped(Int32 stepIndex);
        DisplayState GetCurrentDisplayState(Int32 stepIndex);

        string GetMinimumValue(Int32 stepIndex);
        Double GetMinimumValueTyped(Int32 stepIndex);
        DisplayState GetMinimumDisplayState(Int32 stepIndex);

        string GetMaximumValue(Int32 stepIndex);
        Double GetMaximumValueTyped(Int32 stepIndex);
        DisplayState GetMaximumDisplayState(Int32 stepIndex);

        string GetFrameSizeValue(Int32 stepIndex);
        /// <summary>
        /// Frame size is typed as UInt32, while the other typed values are Double.
        /// </summary>
        UInt32 GetFrameSizeValueTyped(Int32 stepIndex);
        DisplayState GetFrameSizeDisplayState(Int32 stepIndex);

        string GetStepRateValue(Int32 stepIndex);
        DisplayState GetStepRateDisplayState(Int32 stepIndex);
    }
}
