/*
 * View contract for E4 errors, holding only the Fas error appendage item.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4ErrorsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem FasErrorViewItem { get; }
    }
}
