/*
 * Shows a clock box: a black square, an arrow beside it, and labels for the clock interface and
 * clock mode, with the labels exposed as text view items through IClockBoxView. The wrap and
 * unwrap hooks create and clear those two items. The picture box and arrow are not wrapped; the
 * arrow is set directly by SetupArrowForClockMode instead.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Clock
{
    public partial class ClockBoxAppControl : ApplicationControl, IClockBoxView
    {
        public ClockBoxAppControl()
        {
            InitializeComponent();
            LoadStrings();
        }

        // ApplicationControl Overrides ==========================================================
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            InterfaceLbl = applicationUIFactory.CreateTextViewItem(m_lblInterface);
            ClockModeLbl = applicationUIFactory.CreateTextViewItem(m_lblClockMode);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceLbl = null;
            ClockModeLbl = null;
        }
        //=======================================================================================

        public ITextViewItem InterfaceLbl { get; private set; }
        public ITextViewItem ClockModeLbl { get; private set; }

        public void SetupArrowForClockMode(TestClockMode testClockMode)
        {
            // External points LeftWard, matching the designer default, and Internal points
            // RightWard. LoopTimed and Backplane hide the arrow. Any other value throws, so a new
            // TestClockMode member needs a case here.
            switch (testClockMode)
            {
                case TestClockMode.External: m_arrow.ArrowType = XArrow.Arrows.LeftWard; break;
                case TestClockMode.Internal: m_arrow.ArrowType = XArrow.Arrows.RightWard; break;
                case TestClockMode.LoopTimed:
                case TestClockMode.Backplane: m_arrow.ArrowType = XArrow.Arrows.None; break;
                default: throw new System.Exception("Unknow " + typeof(TestClockMode).Name + " behaviour for " + GetType().Name);
            }
        }

        // Private Methods =======================================================================
        private void LoadStrings()
        {
        }
    }
}
