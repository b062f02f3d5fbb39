/*
 * A shared UI item that hosts a ToolStripStatusIndicator as its internal control and forwards the
 * indicator icon to it through IToolStripStatusIndicatorView.
 */
namespace Ralsanex.Protocol.Application.UI
{
    public class ToolStripStatusIndicatorSharedUIItem : ToolStripHostedControlSharedUIItem<ToolStripSharedUIItemConfiguration>,
                                         IToolStripStatusIndicatorView
    {
        // IToolStripStatusIndicatorView
        System.Drawing.Image IToolStripStatusIndicatorView.IndicatorIcon
        {
            set
            {
                ToolStripIndicatorView.IndicatorIcon = value;
            }
        }

        /// <summary>
        /// The as-cast yields null if InternalControl does not implement the interface, and setting
        /// IndicatorIcon would then throw NullReferenceException.
        /// </summary>
        private IToolStripStatusIndicatorView ToolStripIndicatorView { get { return InternalControl as IToolStripStatusIndicatorView; } }

        public ToolStripStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
            : base(servicesProvider)
        {
            InternalControl = new ToolStripStatusIndicator();
        }
    }
}
