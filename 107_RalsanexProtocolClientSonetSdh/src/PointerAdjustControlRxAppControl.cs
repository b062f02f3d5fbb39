using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Receive-side pointer panel: the current pointer value, the cumulative offset and the
    /// seconds and counts of each pointer event, shown as read-only values.
    /// </summary>
    public class PointerAdjustControlRxAppControl : ApplicationControl, IPointerAdjustControlRxView
    {
        private const int RowHeight = 24;

        private readonly Label m_lblTitle = new Label();
        private readonly Label m_lblCurrentValue = new Label();
        private readonly Label m_lblCummulativeOffset = new Label();
        private readonly Label m_lblIncrementSeconds = new Label();
        private readonly Label m_lblIncrementCount = new Label();
        private readonly Label m_lblDecrementSeconds = new Label();
        private readonly Label m_lblDecrementCount = new Label();
        private readonly Label m_lblNdfSeconds = new Label();
        private readonly Label m_lblNdfCount = new Label();
        private readonly Label m_lblNoNdfSeconds = new Label();
        private readonly Label m_lblNoNdfCount = new Label();

        public PointerAdjustControlRxAppControl()
        {
            BackColor = Color.FromArgb(242, 242, 242);
            Size = new Size(320, 9 * RowHeight);

            m_lblTitle.SetBounds(0, 0, 320, RowHeight);
            Controls.Add(m_lblTitle);
            AddRow(1, LanguageResources.PtrAdjCurrentValue, m_lblCurrentValue, null);
            AddRow(2, LanguageResources.PtrAdjTxManualPointervalue + " +/-", m_lblCummulativeOffset, null);
            AddRow(3, string.Empty, CreateLabel(LanguageResources.Seconds), CreateLabel(LanguageResources.Count));
            AddRow(4, LanguageResources.PtrAdjIncrement, m_lblIncrementSeconds, m_lblIncrementCount);
            AddRow(5, LanguageResources.PtrAdjDecrement, m_lblDecrementSeconds, m_lblDecrementCount);
            AddRow(6, LanguageResources.PtrAdjTxManualNewPointer + " (NDF)", m_lblNdfSeconds, m_lblNdfCount);
            AddRow(7, LanguageResources.PtrAdjTxManualNewPointer + " (no NDF)", m_lblNoNdfSeconds, m_lblNoNdfCount);
        }

        public string Title
        {
            set { m_lblTitle.Text = value; }
        }

        public ITextViewItem CurrentValueViewItem { get; private set; }
        public ITextViewItem CummulativePtrOffsetViewItem { get; private set; }
        public ITextViewItem PtrIncrementSecondsViewItem { get; private set; }
        public ITextViewItem PtrDecrementSecondsViewItem { get; private set; }
        public ITextViewItem NewPtrNdfSecondsViewItem { get; private set; }
        public ITextViewItem NewPtrNoNdfSecondsViewItem { get; private set; }
        public ITextViewItem PtrIncrementCountViewItem { get; private set; }
        public ITextViewItem PtrDecrementCountViewItem { get; private set; }
        public ITextViewItem NewPtrNdfCountViewItem { get; private set; }
        public ITextViewItem NewPtrNoNdfCountViewItem { get; private set; }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            CurrentValueViewItem = applicationUIFactory.CreateTextViewItem(m_lblCurrentValue);
            CummulativePtrOffsetViewItem = applicationUIFactory.CreateTextViewItem(m_lblCummulativeOffset);
            PtrIncrementSecondsViewItem = applicationUIFactory.CreateTextViewItem(m_lblIncrementSeconds);
            PtrDecrementSecondsViewItem = applicationUIFactory.CreateTextViewItem(m_lblDecrementSeconds);
            NewPtrNdfSecondsViewItem = applicationUIFactory.CreateTextViewItem(m_lblNdfSeconds);
            NewPtrNoNdfSecondsViewItem = applicationUIFactory.CreateTextViewItem(m_lblNoNdfSeconds);
            PtrIncrementCountViewItem = applicationUIFactory.CreateTextViewItem(m_lblIncrementCount);
            PtrDecrementCountViewItem = applicationUIFactory.CreateTextViewItem(m_lblDecrementCount);
            NewPtrNdfCountViewItem = applicationUIFactory.CreateTextViewItem(m_lblNdfCount);
            NewPtrNoNdfCountViewItem = applicationUIFactory.CreateTextViewItem(m_lblNoNdfCount);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            CurrentValueViewItem = null;
            CummulativePtrOffsetViewItem = null;
            PtrIncrementSecondsViewItem = null;
            PtrDecrementSecondsViewItem = null;
            NewPtrNdfSecondsViewItem = null;
            NewPtrNoNdfSecondsViewItem = null;
            PtrIncrementCountViewItem = null;
            PtrDecrementCountViewItem = null;
            NewPtrNdfCountViewItem = null;
            NewPtrNoNdfCountViewItem = null;
        }

        private static Label CreateLabel(string text)
        {
            return new Label { Text = text };
        }

        /// <summary>A caption on the left, then one or two value columns.</summary>
        private void AddRow(int row, string caption, Label first, Label second)
        {
            var captionLabel = CreateLabel(caption);
            captionLabel.SetBounds(0, row * RowHeight, 160, RowHeight);
            Controls.Add(captionLabel);
            first.SetBounds(160, row * RowHeight, 80, RowHeight);
            Controls.Add(first);
            if (second != null)
            {
                second.SetBounds(240, row * RowHeight, 80, RowHeight);
                Controls.Add(second);
            }
        }
    }
}
