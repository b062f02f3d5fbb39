/*
 * Declares delegate types for threshold item and wavelength edit events, each taking a sender and
 * its own event-args class. It also declares ThresholdItemFieldChanged, which says which group of
 * fields changed. Most of its members pair two names, such as IsApplyOrIsApplyMin, so one value
 * stands for either field.
 */
#region Using Directives

using Ralsanex.FastReporter.Contracts;

#endregion

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public delegate void ThresholdItemAddedDeletedEventHandler(object sender, ThresholdItemAddedDeletedEventArgs e);
    public delegate void WavelengthAddedEventHandler(object sender, WavelengthAddedEventArgs e);
    public delegate void WavelengthRemovedEventHandler(object sender, WavelengthRemovedEventArgs e);
    public delegate void WavelengthChangedEventHandler(object sender, WavelengthChangedEventArgs e);
    public delegate void ThresholdItemChangedEventHandler(object sender, ThresholdItemChangedEventArgs e);
    public delegate void UpdatedFieldsEventHandler(object sender, UpdatedFieldsEventArgs e);

    #region Threshold Item Field Changed enum
    public enum ThresholdItemFieldChanged
    {
        All,
        IsApplyOrIsApplyMin,
        FailOrFailMin,
        WarningOrIsApplyMax,
        FailMax
    }
    #endregion ThresholdItemFieldChanged enum
}
