/*
 * E1 error view with three appendage items for FAS, CRC4 and E-bit errors, of the same type as the
 * alarm view's items.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1ErrorsView : IApplicationViewContent
    {
        #region Properties - Public

        IAlarmErrorAppendageViewItem FasErrorViewItem { get; }

        IAlarmErrorAppendageViewItem Crc4ErrorViewItem { get; }

        IAlarmErrorAppendageViewItem EBitErrorViewItem { get; }

        #endregion
    }
}
