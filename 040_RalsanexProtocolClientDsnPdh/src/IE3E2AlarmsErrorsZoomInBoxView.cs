/*
 * Flat view contract for the joint E3/E2 zoom-in box. The E3-only box reaches its items through
 * nested alarms and errors sub-views, but this contract exposes each item directly. It holds a
 * title with Lof, Ais, Rai and Fas items for E3, the same set for E2, and the zoom box itself.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3E2AlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        ITextViewItem E3Title 
        {
            get;
        }

        IAlarmErrorAppendageViewItem E3LofAlarmViewItem
        {
            get;
        }

        IAlarmErrorAppendageViewItem E3AisAlarmViewItem
        {
            get;
        }

        IAlarmErrorAppendageViewItem E3RaiAlarmViewItem
        {
            get;
        }

        IAlarmErrorAppendageViewItem E3FasErrorViewItem
        {
            get;
        }

        /// <summary>
        /// The E2 group repeats the E3 group's title and its four items in the same order.
        /// </summary>
        ITextViewItem E2Title 
        {
            get;
        }
        IAlarmErrorAppendageViewItem E2LofAlarmViewItem
        {
            get;
        }

        IAlarmErrorAppendageViewItem E2AisAlarmViewItem
        {
            get;
        }

        IAlarmErrorAppendageViewItem E2RaiAlarmViewItem
        {
            get;
        }

        IAlarmErrorAppendageViewItem E2FasErrorViewItem
        {
            get;
        }

        IZoomInBox E3E2ZoomBox 
        {
            get;
        }
    }
}
