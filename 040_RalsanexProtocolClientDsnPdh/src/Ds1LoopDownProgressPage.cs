namespace Ralsanex.Protocol.Client.DsnPdh
{
    using System.Drawing;

    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;

    /// <summary>
    /// Page of the DS1 loop-down result popup (300 x 90): the progress of the loop code being
    /// sent and the state it reached.
    /// </summary>
    public class Ds1LoopDownProgressPage : ApplicationPage, IDs1LoopDownUpPageView
    {
        private readonly XLabel m_lblProgress = new XLabel();
        private readonly XLabel m_lblResult = new XLabel();

        public Ds1LoopDownProgressPage()
        {
            m_lblProgress.Location = new Point(10, 15);
            m_lblProgress.Size = new Size(280, 22);
            m_lblProgress.TextAlign = ContentAlignment.MiddleCenter;
            m_lblProgress.Font = new Font("Tahoma", 9F);
            m_lblResult.Location = new Point(10, 50);
            m_lblResult.Size = new Size(280, 22);
            m_lblResult.TextAlign = ContentAlignment.MiddleCenter;
            m_lblResult.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            Controls.Add(m_lblProgress);
            Controls.Add(m_lblResult);
            BackColor = Color.FromArgb(242, 242, 242);
            Name = "Ds1LoopDownProgressPage";
            Size = new Size(300, 90);
        }

        public ITextViewItem Progress { get; private set; }

        public ITextViewItem Result { get; private set; }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            Progress = factory.CreateTextViewItem(m_lblProgress);
            Result = factory.CreateTextViewItem(m_lblResult);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            Progress = null;
            Result = null;
        }
    }
}
