using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// The pattern-loss alarm and bit-error rows of both receive ports of a dual-receive test: one single-port
    /// pattern panel (018) per port, stacked, whose rows stand for the port's view items.
    /// </summary>
    // Declared nowhere; written from IPatternDualRxAlarmsErrorsView and the dual-receive alarm/error page and BERT
    // summary designers that place it.
    public class PatternDualRxAlarmsErrorsAppControl : ApplicationControl, IPatternDualRxAlarmsErrorsView
    {
        private readonly PatternSinglePortAlarmsErrorsAppControl m_port1 = new PatternSinglePortAlarmsErrorsAppControl();
        private readonly PatternSinglePortAlarmsErrorsAppControl m_port2 = new PatternSinglePortAlarmsErrorsAppControl();

        public PatternDualRxAlarmsErrorsAppControl()
        {
            SuspendLayout();
            m_port1.Name = "m_port1";
            m_port2.Name = "m_port2";
            m_port1.Dock = DockStyle.Top;
            m_port2.Dock = DockStyle.Top;
            Controls.Add(m_port2);
            Controls.Add(m_port1);
            AutoScroll = true;
            ResumeLayout(false);

            // The port panels wrap their rows with this control.
            RegisterApplicationControl(m_port1);
            RegisterApplicationControl(m_port2);
        }

        #region IPatternDualRxAlarmsErrorsView

        public IAlarmErrorAppendageViewItem PatternLossP1 { get { return m_port1.PatternLossAlarmViewItem; } }

        public IAlarmErrorAppendageViewItem BitErrorP1 { get { return m_port1.BitErrorViewItem; } }

        public IAlarmErrorAppendageViewItem PatternLossP2 { get { return m_port2.PatternLossAlarmViewItem; } }

        public IAlarmErrorAppendageViewItem BitErrorP2 { get { return m_port2.BitErrorViewItem; } }

        #endregion
    }
}
