/*
 * A view contract exposing four get-only alarm and error appendage view items: CpBit, FBit, PBit
 * and Febe. Callers can use the items but cannot replace them.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDS3ErrorsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem CpBitErrorViewItem { get; }

        IAlarmErrorAppendageViewItem FBitErrorViewItem { get; }

        IAlarmErrorAppendageViewItem PBitErrorViewItem { get; }

        IAlarmErrorAppendageViewItem FebeErrorViewItem { get; }
    }
}
