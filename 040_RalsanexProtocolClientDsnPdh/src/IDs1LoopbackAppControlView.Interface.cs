/*
 * A Ds1 loopback control view. It has a config label, three buttons (send loop up, send loop down,
 * modify loop codes), text items for both loop codes and a loopback type list.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs1LoopbackAppControlView : IApplicationViewContent
    {
        ITextViewItem LoopbackConfigLabel { get; }

        IButtonViewItem SendLoopUp { get; }

        IButtonViewItem SendLoopDown { get; }

        IButtonViewItem ModifyLoopcodes { get; }

        ITextViewItem LoopUpCode { get; }

        ITextViewItem LoopDownCode { get; }

        IListViewItem LoopbackType { get; }
    }
}
