namespace Ralsanex.Protocol.Application.Core
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;

    /// <summary>
    /// The test application selection page (built by ApplicationShellUILayoutOrganizer with
    /// TestApplicationSelectionPagePresenter): three category areas, each a caption over a fixed
    /// set of push-down button slots with their labels. Categories and slots stay hidden until the
    /// presenters fill them.
    /// </summary>
    public class TestApplicationSelectionPage : ApplicationPage, ITestApplicationSelectionView
    {
        private const int SlotsPerCategory = 8;
        private const int SlotsPerRow = 4;
        private const int ButtonSize = 72;
        private const int SlotWidth = 150;
        private const int SlotHeight = ButtonSize + 26;

        private readonly GroupBox[] m_categories = new GroupBox[3];
        private readonly List<ITestApplicationPushDownButtonViewControl>[] m_buttons =
            new List<ITestApplicationPushDownButtonViewControl>[3];

        public TestApplicationSelectionPage()
        {
            SuspendLayout();
            int top = 8;
            for (int category = 0; category < m_categories.Length; category++)
            {
                GroupBox box = new GroupBox { Location = new Point(8, top), Visible = false };
                box.Size = new Size(SlotsPerRow * SlotWidth + 16, (SlotsPerCategory / SlotsPerRow) * SlotHeight + 24);
                m_buttons[category] = new List<ITestApplicationPushDownButtonViewControl>();
                for (int slot = 0; slot < SlotsPerCategory; slot++)
                {
                    int left = 8 + (slot % SlotsPerRow) * SlotWidth;
                    int slotTop = 20 + (slot / SlotsPerRow) * SlotHeight;
                    PushdownButton button = new PushdownButton { Visible = false };
                    button.SetBounds(left + (SlotWidth - ButtonSize) / 2, slotTop, ButtonSize, ButtonSize);
                    Label label = new Label { Visible = false, TextAlign = ContentAlignment.TopCenter };
                    label.SetBounds(left, slotTop + ButtonSize + 2, SlotWidth - 4, 22);
                    box.Controls.Add(button);
                    box.Controls.Add(label);
                    m_buttons[category].Add(new TestApplicationPushDownButtonViewControl(button, label));
                }
                m_categories[category] = box;
                Controls.Add(box);
                top += box.Height + 8;
            }
            AutoScroll = true;
            ResumeLayout(false);
        }

        #region ITestApplicationSelectionView

        public string Category1String { set { m_categories[0].Text = value; } }

        public string Category2String { set { m_categories[1].Text = value; } }

        public string Category3String { set { m_categories[2].Text = value; } }

        public List<ITestApplicationPushDownButtonViewControl> AvailableCategory1Buttons { get { return m_buttons[0]; } }

        public List<ITestApplicationPushDownButtonViewControl> AvailableCategory2Buttons { get { return m_buttons[1]; } }

        public List<ITestApplicationPushDownButtonViewControl> AvailableCategory3Buttons { get { return m_buttons[2]; } }

        public bool Category1Visible { set { m_categories[0].Visible = value; } }

        public bool Category2Visible { set { m_categories[1].Visible = value; } }

        public bool Category3Visible { set { m_categories[2].Visible = value; } }

        #endregion
    }
}
