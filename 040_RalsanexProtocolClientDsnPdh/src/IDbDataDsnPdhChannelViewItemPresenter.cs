using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presenter of a DSn/PDH channel entry (the position container shown as text).
    /// </summary>
    public interface IDbDataDsnPdhChannelViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
