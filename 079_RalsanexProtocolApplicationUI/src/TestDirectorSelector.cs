/*
 * A control that lays out one equally wide button per director in a row and reports the index of a
 * released button through SelectionChanged. Assigning DirectorCount disposes the old buttons and
 * builds new ones, while a resize only re-lays out the existing ones. Text and colors are set per
 * button by index, so callers must keep indexes below DirectorCount.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    public class TestDirectorSelector : Control, IDirectorSelectorView, IApplicationViewContent
    {
        public TestDirectorSelector() : this(0)
        {
        }

        public TestDirectorSelector(int count)
        {
            InitializeComponent();
            // This runs after InitializeComponent, so the 80x40 bounds and the Resize handler are
            // in place when the buttons are first laid out.
            DirectorCount = count;

            // Needed in order to have a solid GBG
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        private void InitializeComponent()
        {
            Bounds = new Rectangle(0, 0, 80, 40);
            Resize += new EventHandler(TestDirectorSelector_Resize);
        }
        #region public member functions
        public int DirectorCount
        {
            get { return m_count; }
            // Every assignment rebuilds all buttons, even one that repeats the current count.
            // Earlier text and colors are lost.
            set
            {
                m_count = value;
                InitializeButtons();
            }
        }

        public void SetDirectorButtonText(int index, string text)
        {
            // The index must be between 0 and DirectorCount-1, or the array access throws. With a
            // count of 0 the array is empty.
            m_buttons[index].Text = text;
        }

        /// <summary>
        /// Only the colors change. The button's Enabled state is untouched, so it still reports
        /// MouseUp.
        /// </summary>
        public void EnableDirectorButton(int index)
        {
            m_buttons[index].BackColor = RalsanexColors.PanelBackColor;
            m_buttons[index].ForeColor = RalsanexColors.HightlightText;
        }
        
        public void DisableDirectorButton(int index)
        {
            m_buttons[index].BackColor = RalsanexColors.CompactDarkSelectedBackColor;
            m_buttons[index].ForeColor = RalsanexColors.NormalText;
        }
        #endregion

        #region IDirectorSelectorView Members

        bool IDirectorSelectorView.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        bool IDirectorSelectorView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        public int CurrentSelection
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public event DirectorSelectionChangedDelegate SelectionChanged;
        #endregion

        #region private member functions

        #region Drawing helper member functions
        /// <summary>
        /// The old buttons are cleared before new ones are created, and handlers are attached last,
        /// so each button has exactly one MouseUp subscription.
        /// </summary>
        private void InitializeButtons()
        {
            SuspendLayout();
            ClearButtons();
            CreateButtons();
            SetButtonsPositions();
            SetButtonsEvents();
            ResumeLayout();
        }

        private void CreateButtons()
        {
            // The index is stored in Tag, and TestDirectorSelector_MouseUp reads it back as the
            // selection.
            m_buttons = new XButton[m_count];
            for (int i = 0; i < m_count; i++)
            {
                m_buttons[i] = new XButton();
                m_buttons[i].Tag = i;
                m_buttons[i].Parent = this;
                m_buttons[i].ButtonDrawingMode = DrawingMode.Standard;
            }
        }

        private void ClearButtons()
        {
            if (m_buttons != null)
            {
                for (int i = 0; i < m_buttons.Length; i++)
                {    
                    // The handler is detached and the button removed from this control before
                    // disposal, so a disposed button stays neither a child nor a listener.
                    m_buttons[i].MouseUp -= TestDirectorSelector_MouseUp;
                    m_buttons[i].Parent = null;
                    m_buttons[i].Dispose();
                    m_buttons[i] = null;
                }
                m_buttons = null;
            }
        }

        private void SetButtonsPositions()
        {
            // A count of 0 skips layout, which also avoids dividing by zero.
            if (m_count > 0)
            {
                // Each slot is Width/count pixels, and 2 of them form the gap. With Width 80 and 3
                // buttons: 80/3=26, so each button is 24 wide at lefts 1, 27 and 53.
                int width = Width / m_count - 2;
                int left = 1;
                for (int i = 0; i < m_count; i++)
                {
                    m_buttons[i].Bounds = new Rectangle(left, 0, width, Height);
                    left += width + 2;
                }
            }
        }

        private void SetButtonsEvents()
        {
            if (m_count > 0)
            {
                for (int i = 0; i < m_count; i++)
                {
                    m_buttons[i].MouseUp += TestDirectorSelector_MouseUp;
                }
            }
        }
        #endregion

        #region Execution helper member functions
        private void OnSelectionChanged(int index)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(index);
            }
        }

        /// <summary>
        /// A resize recomputes positions only. The buttons themselves are kept.
        /// </summary>
        private void TestDirectorSelector_Resize(object sender, EventArgs e)
        {
            SetButtonsPositions();
        }

        private void TestDirectorSelector_MouseUp(object sender, MouseEventArgs e)
        {
            // MouseUp fires for any mouse button. The index is unboxed from the Tag set in
            // CreateButtons.
            XButton button = sender as XButton;
            if (button != null)
            {
                OnSelectionChanged((int)button.Tag);
            }
        }
        #endregion

        #endregion

        // Attributes
        private int m_count;
        private XButton[] m_buttons;
    }
}
