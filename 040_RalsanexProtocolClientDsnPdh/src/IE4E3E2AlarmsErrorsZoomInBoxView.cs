/*
 * Flat view contract for the joint E4/E3/E2 zoom-in box. It exposes the three title items
 * together, then the Lof, Ais, Rai and Fas appendage items for each of E4, E3 and E2 in turn, and
 * finally the zoom box. In the E3/E2 box each title comes just before its own group, but here all
 * three titles come first. Property order has no effect on implementers.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4E3E2AlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        ITextViewItem E4Title 
        {
            get;
        }

        ITextViewItem E3Title 
        {
            get;
        }

        ITextViewItem E2Title 
        {
            get;
        }

        /// <summary>
        /// Each group repeats the same four-item pattern, so adding an item type means adding one
        /// property per group.
        /// </summary>
        IAlarmErrorAppendageViewItem E4LofAlarmViewItem
        {
            get;
        }

        IAlarmErrorAppendageViewItem E4AisAlarmViewItem
        {
            get;
        }

        IAlarmErrorAppendageViewItem E4RaiAlarmViewItem
        {
            get;
        }

        IAlarmErrorAppendageViewItem E4FasErrorViewItem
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

        IZoomInBox E4E3E2ZoomBox 
        {
            get;
        }
    }
}
