/*
 * Presenter for a Lop number database item, whose SonetSdhMode callers push through a write-only
 * setter.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbDataLopNumberViewItemPresenter : IDbDataStateViewItemPresenter
    {
        SonetSdhMode Mode { set; }
    }
}
