/*
 * Single-port interface view: a link icon and link alarm, plus per-lane lists for laser state,
 * wavelength, Rx and Tx power, and power range with its minimum and maximum.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ISinglePortInterfaceView : IApplicationViewContent
    {
		IBooleanViewItem LinkIcon { get; }
		IList<IBooleanViewItem> LaserLane { get; }
		IList<ITextViewItem> WavelengthLane { get; }
		IList<ITextViewItem> RxPowerLane { get; }
		IList<ITextViewItem> TxPowerLane { get; }
		IList<ITextViewItem> PowerRangeLane { get; }
		IList<ITextViewItem> PowerRangeMinLane { get; }
		IList<ITextViewItem> PowerRangeMaxLane { get; }
		IAlarmErrorAppendageViewItem LinkAlarmView { get; }

		void DisplayAppropriateLanesToScreen(int i);
		/// <summary>
		/// Raised when the lasers on/off button is clicked; subscribers receive the standard
		/// EventHandler arguments.
		/// </summary>
		event EventHandler LasersOnOffButtonClick;
        void DisplayTxFrequencyToScreen(bool isLinkPresent);
    }
}
