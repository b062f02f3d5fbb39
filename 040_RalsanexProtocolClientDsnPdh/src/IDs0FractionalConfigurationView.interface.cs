/*
 * An editable Ds0 fractional configuration view. Ds0 size, zero-code suppression, payload content
 * and tone are list items with text labels, while idle shows as text. There are booleans for idle
 * binary format and Rx/Tx timeslot sync, set-all and close buttons, per-direction content list
 * arrays and a write-only channel-mismatch warning. Form-closing and help events complete the
 * contract.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs0FractionalConfigurationView : IApplicationViewContent
    {
        void SetDirection(DirectionConfiguration directionConfiguration, bool isDualRx);

        IListViewItem Ds0SizeViewItem { get; }

        ITextViewItem Ds0SizeLabelViewItem { get; }

        IListViewItem ZeroCodeSuppressionViewItem { get; }

        ITextViewItem ZeroCodeSuppressionLabelViewItem { get; }

        IListViewItem PayloadContentViewItem { get; }

        ITextViewItem PayloadContentLabelViewItem { get; }

        IListViewItem ToneViewItem { get; }

        ITextViewItem ToneLabelViewItem { get; }

        ITextViewItem IdleViewItem { get; }

        ITextViewItem IdleLabelViewItem { get; }

        IBooleanViewItem IdleBinaryViewItem { get; }

        IBooleanViewItem SyncTimeslotRxTx { get; }

        IButtonViewItem SetAllButton { get; }

        IButtonViewItem CloseButton { get; }

        IListViewItem[] ContentButtonsTx { get; }

        IListViewItem[] ContentButtonsRx { get; }

        /// <summary>
        /// Setter only, so callers that need the current warning state must track it themselves.
        /// </summary>
        bool ShowChannelMismatchWarning { set; }

        /// <summary>
        /// Uses the Windows Forms handler type, so subscribers receive FormClosingEventArgs and can
        /// set Cancel to keep the form open.
        /// </summary>
        event FormClosingEventHandler FormClosing;

        event EventHandler HelpClicked;
    }
}
