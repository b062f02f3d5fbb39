using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    // DbDataT50 string base view item presenter.
    public interface IDbDataT50ValueTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
        /// <summary>
        /// Maximum displayed character.
        /// </summary>
        int MaxChar { get; set; }

        /// <summary>
        /// Trace format used for display.
        /// </summary>
        TraceFormat TraceFormat { get; set; }
    }
}
