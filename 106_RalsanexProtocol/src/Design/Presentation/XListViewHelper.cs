/*
 * Fills a list view sub-item with a bandwidth element's transmit rate, choosing the text by the
 * element's display state.
 */
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Design.Presentation
{
    class XListViewHelper
    {
        /// <summary>
        /// Public Constructor
        /// </summary>
        public XListViewHelper()
        {

        }

        public void SetTransmitRate(IBandwidthModelElement bandwidthModelElement, XListViewSubItem subItem, Ethernet.SuiConversionEthernet.PortSpeed speed, SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            // Pending shows "--" and ReadOnly shows the value for the given port speed and rate
            // unit; any other state leaves the sub-item text as it was.
            switch (bandwidthModelElement.DisplayState)
            {
                case Services.UI.Controls.DisplayState.Pending:
                    subItem.Text = "--";
                    break;

                case Services.UI.Controls.DisplayState.ReadOnly:
                    subItem.Text = bandwidthModelElement.GetValue(speed, bandwidthRateUnit);
                    break;
            }
        }
    }
}
