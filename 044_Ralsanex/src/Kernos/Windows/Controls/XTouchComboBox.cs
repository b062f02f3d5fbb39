/*
 * Replaces a combo box's native list with a popup list and reports entering and leaving edit mode
 * to an edition observer. WndProc turns native open requests into AutoDropDown, which toggles the
 * popup; ShowDropDown builds a fresh XTouchComboBoxDropDown from the current items, and
 * HideDropDown unhooks and closes it. A row chosen by Accept or by a full left click inside the
 * list is copied to SelectedIndex and raised as SelectionChangeCommitted. OnEndEditMode clears the
 * editing flag, raises EndEditMode and moves focus to the enclosing activable zone. While
 * ReadOnly, a docked read-only text box covers the control and mirrors its text, font, visibility
 * and enabled state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Ralsanex.Kernos.Windows.Controls
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(XTouchComboBox), "Resources.XComboBox.png")]
    public class XTouchComboBox : XComboBox, IEditableControl
    {
        #region Fields

        private const int TextOffsetX  = 4;
        private const int TextOffsetY  = 3;
        private const int ComboButtonTextOffset = 23;
        private const int ComboButtonWidth = 19;
        private const int ComboButtonHeight = 18;
        private const int SingleLineControlHeight = 21;
        private const int ListBoxItemHeight = 30;
        private const int ListBoxHeightMargin = 2;
        private const int MinimumItemDisplay = 6;

        /// <summary>
        /// Win32 codes compared in WndProc and PreProcessMessage; WM_COMMAND | WM_REFLECT is 0x0111
        /// | 0x2000 = 0x2111, the same as their sum because no bits overlap, and is the code of a
        /// WM_COMMAND notification reflected to this control.
        /// </summary>
        private const uint WM_COMMAND = 0x0111;
        private const uint WM_USER = 0x0400;
        private const uint WM_REFLECT = WM_USER + 0x1C00;
        private const uint WM_LBUTTONDOWN = 0x0201;
        private const int WM_CTLCOLORLISTBOX = 0x0134;
        private const uint CBN_DROPDOWN = 7;
        private const uint CBN_CLOSEUP = 8;
        private const int CB_SHOWDROPDOWN = 0x0014F;

        /// <summary>
        /// IsDroppedDown returns this flag, which tracks only the custom popup and is not the base
        /// DroppedDown state.
        /// </summary>
        bool m_bDroppedDown;
        /// <summary>
        /// The popup currently shown, or null; ShowDropDown builds a new one only while this is
        /// null and the flag is clear.
        /// </summary>
        XTouchComboBoxDropDown m_dropDown;
        // The last closed popup: disposed at the next show or with this control, once its own messages are handled.
        XTouchComboBoxDropDown m_closedDropDown;
        /// <summary>
        /// Receives NotifyEnterEditMode; while it is null, only EnterEditModeOnKeyDown sets
        /// m_editing.
        /// </summary>
        IEditionObserver m_editionObserver;
        /// <summary>
        /// Set when edit mode starts and cleared only by OnEndEditMode.
        /// </summary>
        bool m_editing;
        NavigableControl m_navigableControl;
        Font m_selectedItemFont;

        bool m_readOnly;
        XTextBox m_readOnlyTextBox;

        /// <summary>
        /// Starts at construction time, so a click within the double-click time of creating the
        /// control opens nothing.
        /// </summary>
        DateTime m_lastHideTime = DateTime.Now;
        /// <summary>
        /// Set by a left press inside the open list and cleared on mouse leave or any left release,
        /// so only a press and release that both stay in the list commit a row.
        /// </summary>
        bool m_isListBoxMouseDown;

        /// <summary>
        /// Static, so every XTouchComboBox shares it: the last time any instance showed its popup,
        /// used to drop CBN_CLOSEUP for one second afterwards.
        /// </summary>
        private static DateTime m_sShowTime = DateTime.Now;

        #endregion

        #region Constructor

        public XTouchComboBox()
            : base(false)
        {
            m_navigableControl = new NavigableControl(this, this, null, null, null);
            // These values match the DefaultValue attributes on Font, SelectedItemFont and
            // DropDownHeight below, so the designer treats them as defaults and does not serialize
            // them.
            Font = new Font("Tahoma", 9, FontStyle.Regular);
            SelectedItemFont = new Font("Tahoma", 9, FontStyle.Bold);
            DropDownHeight = 243;
        }

        #endregion

        #region Properties

        [DefaultValue(NavigationStopCriteria.UseTabStop)]
        public NavigationStopCriteria NavigationStopCriteria
        {
            get { return m_navigableControl.NavigationStopCriteria; }
            set { m_navigableControl.NavigationStopCriteria = value; }
        }

        public bool ReadOnly
        {
            get { return m_readOnly; }
            // Every assignment, even of the same value, refreshes the covering text box through
            // ShowReadOnlyTextBox.
            set { m_readOnly = value;
                ShowReadOnlyTextBox(); }
        }

        [global::System.ComponentModel.DefaultValue(243)]
        public new int DropDownHeight
        {
            get { return base.DropDownHeight; }
            set { base.DropDownHeight = value; }
        }

        [DefaultValue(typeof(Font), "Tahoma, 9pt, style=Bold")]
        public Font SelectedItemFont
        {
            get { return m_selectedItemFont; }
            set { m_selectedItemFont = value; }
        }

        [DefaultValue(typeof(Font), "Tahoma, 9pt")]
        public new Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        #endregion

        #region Methods

        private void ShowDropDown()
        {
            // While a popup exists or the flag says one is open, this does nothing, so repeated
            // requests never stack popups.
            if (m_dropDown == null && !IsDroppedDown)
            {
                if (!m_editing && m_editionObserver != null)
                {
                    m_editing = true;
                    m_editionObserver.NotifyEnterEditMode(this);
                }

                if (m_closedDropDown != null)
                    m_closedDropDown.Dispose();
                // A new popup is built on every opening, so its rows always reflect the current
                // Items and Font.
                m_dropDown = new XTouchComboBoxDropDown();
                XSortableDetailedListView listBox = m_dropDown.ListBox;
                // HideDropDown removes this same set of handlers, so a closed popup no longer
                // calls back into this control.
                m_dropDown.Closing += new ToolStripDropDownClosingEventHandler(m_dropDown_Closing);
                m_dropDown.LostFocus += new EventHandler(m_dropDown_LostFocus);
                listBox.MouseUp += new MouseEventHandler(listBox_MouseUp);
                listBox.MouseDown += new MouseEventHandler(listBox_MouseDown);
                listBox.MouseLeave += new EventHandler(listBox_MouseLeave);
                listBox.Cancel += new EventHandler(listBox_Cancel);
                listBox.Accept += new EventHandler(listBox_Accept);
                listBox.ShowGridLines = true;
                listBox.Font = this.Font;
                listBox.BorderStyle = BorderStyle.None;
                listBox.SelectItemOnMouseMove = true;

                listBox.AllowKeypadNavigation = true;
                listBox.DrawEditionArrow = false;
                listBox.CursorNavigation = false;
                listBox.SelectedIndexNavigation = true;

                m_bDroppedDown = true;
                listBox.Items.Clear();

                int selectedIndex = this.SelectedIndex;

                int i = 0;
                foreach (object item in this.Items)
                {
                    // Each item is copied as its ToString text, and only the row at the current
                    // SelectedIndex gets SelectedItemFont; with SelectedIndex 2, only the third
                    // row is bold.
                    listBox.Items.Add(new XListViewItem(item.ToString()));

                    listBox.Items[i].Font = (i == selectedIndex) ? m_selectedItemFont : Font;
                    ++i;
                }

                // An index past the copied rows is reset to -1; with no selection the list
                // highlights row 0 without changing SelectedIndex.
                if (this.SelectedIndex >= listBox.Items.Count)
                    this.SelectedIndex = -1;

                listBox.SelectedIndex = this.SelectedIndex >= 0 ? this.SelectedIndex : 0;
                listBox.Font = this.Font;
                // Rows are 30 pixels high, and the popup's ResizeFromContent derives its height
                // from this value and the row count.
                listBox.ItemHeight = ListBoxItemHeight;
                // The popup is anchored at the control's bottom-left corner in screen coordinates;
                // the control's height is passed too, so the popup can be moved above the control.
                Point point = this.PointToScreen(new Point(0, this.Height));
                m_dropDown.DropShadowEnabled = true;
                m_dropDown.Show(this, point.X, point.Y, this.Width, this.Height, DropDownWidth, DropDownHeight);
                // WndProc reads this stamp to ignore a CBN_CLOSEUP that arrives within a second of
                // this opening.
                m_sShowTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Commits the list's highlighted row. When a popup was open, HideDropDown already ends
        /// edit mode and clears m_editing, so the later OnEndEditMode call runs only if no popup
        /// was open.
        /// </summary>
        void listBox_Accept(object sender, EventArgs e)
        {
            SelectedIndex = m_dropDown.ListBox.SelectedIndex;
            HideDropDown();
            if (m_editing) OnEndEditMode();
            OnSelectionChangeCommitted(EventArgs.Empty);
        }

        void listBox_Cancel(object sender, EventArgs e)
        {
            HideDropDown();
            if (m_editing) OnEndEditMode();
        }

        void listBox_MouseLeave(object sender, EventArgs e)
        {
            m_isListBoxMouseDown = false;
        }

        void listBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_dropDown != null && IsDroppedDown)
                m_isListBoxMouseDown = true;
        }

        /// <summary>
        /// A left release commits the highlighted row only when the matching press started in the
        /// open list; the press flag is cleared on every left release either way.
        /// </summary>
        void listBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (m_dropDown != null && IsDroppedDown && m_isListBoxMouseDown)
                {
                    SelectedIndex = m_dropDown.ListBox.SelectedIndex;
                    HideDropDown();
                    OnSelectionChangeCommitted(EventArgs.Empty);
                }
                m_isListBoxMouseDown = false;
            }
        }

        /// <summary>
        /// Records the hide time for AutoDropDown's double-click guard. HideDropDown unhooks this
        /// handler before it calls Close, so that close does not re-enter here.
        /// </summary>
        void m_dropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            m_lastHideTime = DateTime.Now;
            HideDropDown();
        }

        /// <summary>
        /// Losing focus also stamps the hide time, so AutoDropDown opens no popup within the
        /// double-click time after it.
        /// </summary>
        void m_dropDown_LostFocus(object sender, EventArgs e)
        {
            m_lastHideTime = DateTime.Now;
        }

        [Browsable(false)]
        public bool IsDroppedDown
        {
            get
            {
                return m_bDroppedDown;
            }
        }
        private void HideDropDown()
        {
            if (m_dropDown != null && IsDroppedDown)
            {
                // Delegates compare equal by target and method, so these new instances remove the
                // handlers that ShowDropDown added.
                m_dropDown.Closing -= new ToolStripDropDownClosingEventHandler(m_dropDown_Closing);
                m_dropDown.ListBox.MouseUp -= new MouseEventHandler(listBox_MouseUp);
                m_dropDown.ListBox.MouseDown -= new MouseEventHandler(listBox_MouseDown);
                m_dropDown.ListBox.MouseLeave -= new EventHandler(listBox_MouseLeave);
                m_dropDown.ListBox.Cancel -= new EventHandler(listBox_Cancel);
                m_dropDown.ListBox.Accept -= new EventHandler(listBox_Accept);
                m_dropDown.LostFocus -= new EventHandler(m_dropDown_LostFocus);
                m_closedDropDown = m_dropDown;
                m_dropDown.Close();
                // The open state is cleared before OnEndEditMode, so EndEditMode handlers and the
                // focus change already see the popup as closed.
                m_bDroppedDown = false;
                m_dropDown = null;
                OnEndEditMode();
            }
        }

        /// <summary>
        /// Hiding here also ends edit mode, so EndEditMode can be raised during disposal if a popup
        /// was open.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            HideDropDown();
            if (disposing && m_closedDropDown != null)
                m_closedDropDown.Dispose();
        }

        /// <summary>
        /// Hiding or disabling the control closes its popup, and the read-only text box takes the
        /// new state.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            
            if (!this.Visible)
                HideDropDown();
            // m_readOnly becomes true only through the ReadOnly setter, which then creates the
            // text box, so it is non-null here.
            if (m_readOnly)
                m_readOnlyTextBox.Visible = this.Visible;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (!this.Enabled)
                HideDropDown();
            if (m_readOnly)
                m_readOnlyTextBox.Enabled = Enabled;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (m_readOnly)
                m_readOnlyTextBox.Font = Font;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (m_readOnly)
                m_readOnlyTextBox.Text = Text;
        }

        /// <summary>
        /// A selection made in code changes the text of a drop-down list without a TextChanged under Mono, so the
        /// read-only text box takes the selected text here too.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (m_readOnly)
                m_readOnlyTextBox.Text = Text;
        }

        /// <summary>
        /// Enter and the arrow keys are always consumed, so they neither move focus nor reach the
        /// base combo box; when an observer is present and edit mode is running, it ends first.
        /// Other keys go to the base.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Enter:
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                {
                    if (m_editionObserver != null && m_editing)
                        OnEndEditMode();

                    return true;
                }
            }
            
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Returns the upper 16 bits, where WM_COMMAND carries its notification code; for example,
        /// 0x00070005 gives 7, which is CBN_DROPDOWN.
        /// </summary>
        public static uint HIWORD(int n)
        {
            return (uint)((n >> 16) & 0xffff);
        }

        /// <summary>
        /// For a reflected CBN_DROPDOWN this returns false without base preprocessing; every other
        /// message goes through the base.
        /// </summary>
        public override bool PreProcessMessage(ref Message m)
        {
            if (m.Msg == (WM_COMMAND | WM_REFLECT))
            {
                if (HIWORD((int)m.WParam) == CBN_DROPDOWN)
                    return false;
            }

            return base.PreProcessMessage(ref m);
        }

        /// <summary>
        /// Toggles the popup. An open popup is closed. Otherwise the list opens only if more than the
        /// system double-click time has passed since the last hide, so the click that dismissed it
        /// doesn't reopen it.
        /// </summary>
        private void AutoDropDown()
        {
            if (m_dropDown != null && m_dropDown.Visible)
            {
                HideDropDown();
                return;
            }

            // With a 500 ms double-click time, a hide at t followed by a click at t+300 ms does
            // nothing, while a click at t+600 ms opens the list.
            if ((DateTime.Now - m_lastHideTime).TotalMilliseconds > SystemInformation.DoubleClickTime)
            {
                // Edit mode starts here only when there are items and an observer; ShowDropDown
                // then finds m_editing set and sends no second notification.
                if (!m_editing && m_editionObserver != null && Items.Count > 0)
                {
                    m_editing = true;
                    m_editionObserver.NotifyEnterEditMode(this);
                    Focus();
                }

                ShowDropDown();
            }
        }

        /// <summary>
        /// CB_SHOWDROPDOWN, a left-button press and a reflected CBN_DROPDOWN each go to
        /// AutoDropDown and never reach the base, so the native list does not open through them.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == CB_SHOWDROPDOWN)
            {
                AutoDropDown();
                return;
            }

            if (m.Msg == WM_LBUTTONDOWN)
            {
                AutoDropDown();
                return;
            }

            if (m.Msg == (WM_COMMAND | WM_REFLECT))
            {
                switch (HIWORD((int)m.WParam))
                {
                    case CBN_DROPDOWN:
                        AutoDropDown();
                        return;
                    // A reflected CBN_CLOSEUP hides the popup only if more than one second has
                    // passed since any instance last showed one, so one at 0.4 s is dropped;
                    // either way it does not reach the base.
                    case CBN_CLOSEUP:
                        if ((DateTime.Now - m_sShowTime).TotalSeconds > 1)
                            HideDropDown();
                        return;
                }
            }

            // WM_CTLCOLORLISTBOX returns here without reaching the base WndProc.
            if (m.Msg == (WM_CTLCOLORLISTBOX))
                return;
            
            base.WndProc(ref m);
        }

        /// <summary>
        /// Enters edit mode with the same checks as AutoDropDown, before the base raises DropDown.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            if (!m_editing && Items.Count > 0 && m_editionObserver != null)
            {
                m_editing = true;
                m_editionObserver.NotifyEnterEditMode(this);
            }

            base.OnDropDown(e);
        }

        /// <summary>
        /// Ends edit mode after the base raises DropDownClosed, whatever m_editing was.
        /// </summary>
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            OnEndEditMode();
        }

        #endregion

        #region IEditableControl Members

        /// <summary>
        /// Always returns false, and does nothing while read-only. With items and no edit mode
        /// running, setting DroppedDown sends CB_SHOWDROPDOWN, which WndProc routes to
        /// AutoDropDown; m_editing is then set even without an observer. With no items, edit mode
        /// ends at once.
        /// </summary>
        public bool EnterEditModeOnKeyDown()
        {
            if (ReadOnly) return false;

            if (Items.Count > 0)
            {
                if (!m_editing)
                    DroppedDown = true;
                m_editing = true;
            }
            else
            {
                OnEndEditMode();
            }

            return false;
        }

        public bool EnterEditModeOnKeyUp()
        {
            return false;
        }

        public void SetEditionObserver(IEditionObserver editionObserver)
        {
            m_editionObserver = editionObserver;
        }

        public void CancelEdition()
        {

        }

        public event EventHandler EndEditMode;

        /// <summary>
        /// It does not check m_editing first, so every call raises EndEditMode. Focus then goes to
        /// the nearest enclosing zone with zone navigation enabled, or, if there is none, to this
        /// control when it has a parent.
        /// </summary>
        protected void OnEndEditMode()
        {
            m_editing = false;
            if (EndEditMode != null)
                EndEditMode(this, EventArgs.Empty);

            IActivableZone activableZone = GetActivableZone(this);

            if (activableZone != null)
                ((Control)activableZone).Focus();
            else if (Parent != null)
                Focus();
                
        }

        /// <summary>
        /// Walks up the parent chain from control, skipping this control itself, and returns the
        /// first IActivableZone whose ZoneNavigationEnabled is true, or null once it passes the
        /// top-level control.
        /// </summary>
        protected IActivableZone GetActivableZone(Control control)
        {
            if (control == null)
                return null;

            if (control != this)
            {
                IActivableZone activableZone = control as IActivableZone;
                if (activableZone != null && activableZone.ZoneNavigationEnabled)
                    return activableZone;
            }

            return GetActivableZone(control.Parent);
        }

        /// <summary>
        /// Creates the covering text box on first use, docked to fill this control, and syncs its
        /// visibility, enabled state and text; clearing ReadOnly only hides it, so the same box is
        /// reused later.
        /// </summary>
        private void ShowReadOnlyTextBox()
        {
            if (m_readOnly)
            {
                if (m_readOnlyTextBox == null)
                {
                    m_readOnlyTextBox = new XTextBox();
                    m_readOnlyTextBox.Parent = this;
                    m_readOnlyTextBox.Dock = DockStyle.Fill;
                    m_readOnlyTextBox.ReadOnly = true;
                    m_readOnlyTextBox.AutoSize = false;
                    m_readOnlyTextBox.Font = Font;
                }

                m_readOnlyTextBox.Visible = this.Visible;
                m_readOnlyTextBox.Enabled = this.Enabled;
                m_readOnlyTextBox.Text = this.Text;
            }
            else
            {
                if (m_readOnlyTextBox != null)
                    m_readOnlyTextBox.Visible = false;
            }
        }

        #endregion
    }
}
