/*
 * View contract for E3 errors, holding only the Fas error appendage item.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3ErrorsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem FasErrorViewItem { get; }
    }
}
