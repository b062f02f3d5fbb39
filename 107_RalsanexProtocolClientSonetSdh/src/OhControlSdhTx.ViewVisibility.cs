/*
 * Lets callers holding the view interface show or hide this control by forwarding a write-only
 * Visible to the inherited property.
 */
using System.Windows.Forms;

using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class OhControlSdhTx : ApplicationControl, IOhSdhTxView
    {
        /// <summary>
        /// Explicit implementation: only callers typed as IOhSdhTxView reach it, and they cannot
        /// read visibility back.
        /// </summary>
        bool IOhSdhTxView.Visible
        {
            set
            {
                base.Visible = value;
            }
        }
    }
}
