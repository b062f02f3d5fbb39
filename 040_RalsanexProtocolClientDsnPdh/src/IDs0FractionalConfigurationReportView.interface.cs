/*
 * A read-only report view of Ds0 fractional configuration. Ds0 size, zero-code suppression, tone
 * frequency and idle each appear as a value text item paired with a label text item. Two text
 * arrays hold the transmit and receive content.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs0FractionalConfigurationReportView : IApplicationViewContent
    {
        /// <summary>
        /// Takes the direction configuration and a dual-receive flag in one call, beside the
        /// separate transmit and receive content arrays below.
        /// </summary>
        void SetDirection(DirectionConfiguration directionConfiguration, bool isDualRx);

        ITextViewItem Ds0SizeViewItem { get; }

        ITextViewItem Ds0SizeLabelViewItem { get; }

        ITextViewItem ZeroCodeSuppressionViewItem { get; }

        ITextViewItem ZeroCodeSuppressionLabelViewItem { get; }

        ITextViewItem ToneFrequencyViewItem { get; }

        ITextViewItem ToneFrequencyLabelViewItem { get; }

        ITextViewItem IdleViewItem { get; }

        ITextViewItem IdleLabelViewItem { get; }

        ITextViewItem[] ContentButtonsTx { get; }

        ITextViewItem[] ContentButtonsRx { get; }
    }
}
