/*
 * Presents a threshold database value both as text and as a state, and adds the unit the threshold
 * is expressed in.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Threshold Data ViewItem Presenter
    /// </summary>
    public interface IDbDataThresholdViewItemPresenter : IDbDataValueTextViewItemPresenter, IDbDataStateViewItemPresenter
    {
        ThresholdUnit ThresholdUnit { get; }
    }
}
