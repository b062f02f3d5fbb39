/*
 * Shows a drill-down menu as a control, with a header strip naming the current level and a column
 * of buttons for the selected item's children. Clicking an item that has children makes it the
 * selected item, swaps the displayed collection and shows a back button in the first row slot.
 * Back and home move to the parent or the root. The number of button slots comes from the
 * control's height, so a resize disposes and rebuilds every button, and RefreshMenuButtons then
 * binds the current items to them. _suspendPaint is shared by BeginUpdate, EndUpdate and
 * PaintRequest to hold off painting while updates are batched.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms {
    public class MenuBar : Ralsanex.Kernos.UI.WinForms.XControl {

        #region Constants

        private const int MenuItemVerticalGap = -1;
        private const int ItemHeight = 38;
        private const int HeaderHeight = 16;
        internal const int EdgeRadius = 7;

        #endregion


        private readonly MenuItem _rootItem;
        private readonly MenuItem _backItem;
        private readonly MenuItemCollection _items;

        private MenuItemButton _backButton = null;
        private MenuItem _selectedItem = null;
        private string _menuPath;
        private MenuItemCollection _displayedItems;
        private MenuItemButton[] _displayedButtons;
        /// <summary>
        /// Number of row slots that fit under the header. The back button shares the first slot, so
        /// inside a submenu only _maxDisplayedItems - 1 child items can show and any further
        /// children get no button.
        /// </summary>
        protected int _maxDisplayedItems;
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        private System.Drawing.Printing.Margins _margins;
        private Color _headerForeColor;
        private Color _borderColor;

        /// <summary>
        /// While true, OnPaint draws nothing and PaintRequest(MenuItem) ignores item changes.
        /// </summary>
        private bool _suspendPaint = false;

        private bool toggleCheckStyle = false;

        public MenuBar()
            : base() {
            _rootItem = new MenuItem();
            _rootItem.Text = Properties.Resources.MenuBarText;
            _rootItem.MenuBar = this;
            _selectedItem = _rootItem;

            _suspendPaint = true;

            _items = new MenuItemCollection(_rootItem);

            _displayedItems = new MenuItemCollection(_rootItem);
            _displayedItems = _items;
            _displayedItems.IsCurrentlyDisplayed = true;

            _backItem = new MenuItem();
            _backItem.MenuBar = this;
            // The back entry belongs to no collection; PaintRequest(MenuItem) recognises it by
            // reference and redraws _backButton.
            _backItem.IsBackItem = true;

            _margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);

            base.BackColor = RalsanexColors.PanelBack;
            _borderColor = RalsanexColors.Border;
            base.Text = Properties.Resources.MenuBarText;
            base.Font = RalsanexFonts.CreateDefault(RalsanexFonts.MenuHeaderSize);
            _menuPath = _rootItem.Text;
            _backItem.Text = Properties.Resources.MenuBarBackText;
            _headerForeColor = RalsanexColors.HeaderText;
            _suspendPaint = false;

            // CalculateMaxDisplayableMenuItems reads Bounds.Height, so a size must be set before
            // it runs.
            Bounds = new Rectangle(0, 0, 150, 150);

            CalculateMaxDisplayableMenuItems();

            DoubleBuffered = true;
            InitializeMenuButtons();
            RefreshMenuButtons();

            // A control only accepts Color.Transparent as BackColor once
            // SupportsTransparentBackColor is set, so the style goes first.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
            BackColor = Color.Transparent;
        }


        public event MenuItemClickedHandler MenuItemClicked;
        public event EventHandler BackMenuItemClicked;
        public event EventHandler HomeMenuItemClicked;

        public bool ToggleCheckStyle {
            get { return toggleCheckStyle; }
            set {
                if (value != toggleCheckStyle) {
                    toggleCheckStyle = value;
                    Invalidate();
                }
            }
        }

        public ContentAlignment TextAlign {
            get { return _textAlign; }
            set {
                _textAlign = value;
                PaintRequest();
            }
        }

        public System.Drawing.Printing.Margins Margins {
            get {
                return _margins;
            }
            set {
                _margins = value;
                PaintRequest();
            }
        }

        public MenuItemCollection DisplayedItems {
            get {
                return _displayedItems;
            }
        }

        public MenuItem SelectedItem {
            get {
                return _selectedItem;
            }
        }

        public string MenuPath {
            get {
                return _menuPath;
            }
        }

        public Color HeaderForeColor {
            get {
                return _headerForeColor;
            }
            set {
                if (_headerForeColor != value) {
                    _headerForeColor = value;
                    PaintRequest();
                }
            }
        }

        public Color BorderColor {
            get { return _borderColor; }
            set {
                if (_borderColor != value) {
                    _borderColor = value;
                    PaintRequest();
                }
            }
        }

        public MenuItem BackMenuItem {
            get {
                return _backItem;
            }
        }

        public MenuItemCollection Items {
            get {
                return _rootItem.Items;
            }
        }

        /// <summary>
        /// Jumps straight to an item without raising any event. Passing the current item does
        /// nothing, and null falls back to NavigateHome, which does raise HomeMenuItemClicked. The
        /// header then shows the item's own text, not a full path.
        /// </summary>
        public void NavigateTo(MenuItem item) {
            if (item == _selectedItem) return;
            if (item == null) {
                NavigateHome();
                return;
            }

            _menuPath = item.Text;
            _selectedItem = item;
            ShowCurrentMenuItems();
        }

        /// <summary>
        /// Does nothing when the selected item has no parent, so a call at that level raises no
        /// BackMenuItemClicked.
        /// </summary>
        public void NavigateBack() {
            if (_selectedItem.ParentItem != null) {
                OnBackMenuItemClicked();
            }
        }

        public void NavigateHome() {
            OnMainMenuItemClicked();
        }

        /// <summary>
        /// Pair with EndUpdate: between the two calls the bar does not paint, and EndUpdate rebinds
        /// the displayed collection from the selected item in one pass.
        /// </summary>
        public void BeginUpdate() {
            _suspendPaint = true;
        }

        public void EndUpdate() {
            _suspendPaint = false;
            ShowCurrentMenuItems();
        }

        private void ShowCurrentMenuItems() {

            if (_selectedItem == null) {
                _selectedItem = _rootItem;
            }

            // Clears the flag on the old collection before switching, so only the collection now
            // shown carries IsCurrentlyDisplayed.
            _displayedItems.IsCurrentlyDisplayed = false;

            _displayedItems = _selectedItem.Items;
            _displayedItems.IsCurrentlyDisplayed = true;

            PaintRequest();
        }

        private void OnBackMenuItemClicked() {
            _selectedItem = _selectedItem.ParentItem;
            _menuPath = _selectedItem.Text;

            ShowCurrentMenuItems();

            if (BackMenuItemClicked != null) {
                BackMenuItemClicked.Invoke(this, EventArgs.Empty);
            }

        }

        private void OnMainMenuItemClicked() {
            _selectedItem = _rootItem;
            _menuPath = _rootItem.Text;

            ShowCurrentMenuItems();

            if (HomeMenuItemClicked != null) {
                HomeMenuItemClicked.Invoke(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// Disabled items are ignored entirely. An item with children is entered first, then
        /// MenuItemClicked is raised and the item's Action runs. Both fire for parent items as well
        /// as leaves, and handlers already see the new SelectedItem.
        /// </summary>
        private void OnMenuItemClicked(MenuItem item) {

            if (!item.Enabled) {
                return;
            }

            if (item.Items.Count > 0) {
                _selectedItem = item;
                _menuPath = item.Text;
                ShowCurrentMenuItems();
            }

            if (MenuItemClicked != null) {
                MenuItemClicked(this, new MenuItemEventArgs(item));
            }

            if (item.Action != null) {
                item.Action();
            }

        }

        private void CalculateMaxDisplayableMenuItems() {
            // Rows are ItemHeight plus a gap of -1, so neighbours share one pixel. At the default
            // 150 height: (150 - 16) / 37 = 3.62, floored to 3 rows. Heights are scaled the same
            // way as in button layout.
            _maxDisplayedItems = (int)Math.Floor((double)(Bounds.Height - ScaleFactor.ScaleHeight(HeaderHeight)) / (ScaleFactor.ScaleHeight(ItemHeight) + MenuItemVerticalGap));

            // Values below 1 are clamped to 0. On a control shorter than the header the division
            // is negative, and a negative array size in InitializeMenuButtons would throw.
            if (_maxDisplayedItems < 1) {
                _maxDisplayedItems = 0;
            }

        }

        #region Appearance

        public override string Text {
            get {
                return base.Text;
            }
            set {
                base.Text = value;
                _rootItem.Text = value;
                // The header draws MenuPath, so it only follows the new text while the root level
                // is shown.
                if (_selectedItem == _rootItem) {
                    _menuPath = value;
                }
                Invalidate();
            }
        }

        #endregion


        /// <summary>
        /// The slot count depends on the height, so every button is disposed and recreated in this
        /// order: recount the slots, create the buttons, then bind the items.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            if (_displayedButtons != null) {
                foreach (MenuItemButton btn in _displayedButtons) {
                    btn.Dispose();
                }
            }
            if (_backButton != null) {
                _backButton.Dispose();
            }
            Controls.Clear();
            CalculateMaxDisplayableMenuItems();
            InitializeMenuButtons();
            RefreshMenuButtons();

            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e) {
            if (_suspendPaint) return;

            DrawMenuBar(e.Graphics);

            base.OnPaint(e);
        }

        public void PaintRequest() {
            // Keeps the caller's suspend state, so a PaintRequest made during BeginUpdate leaves
            // painting suspended afterwards.
            bool wasSuspended = _suspendPaint;
            _suspendPaint = true;
            RefreshMenuButtons();
            _suspendPaint = wasSuspended;
            Invalidate();
        }

        /// <summary>
        /// Redraws only the button bound to the changed item, which is found by Equals. An item
        /// with no button, or any change made while suspended, triggers nothing.
        /// </summary>
        public void PaintRequest(MenuItem menuItem) {
            if (!_suspendPaint) {

                if (menuItem == _backItem) {
                    _backButton.MenuItem = _backItem;
                    _backButton.Invalidate();
                    return;
                }

                foreach (MenuItemButton btn in _displayedButtons) {
                    if ((btn.MenuItem != null) && (btn.MenuItem.Equals(menuItem))) {
                        btn.MenuItem = menuItem;
                        btn.Invalidate();
                        return;
                    }
                }
            }

        }

        private void OnDisplayedButtonClicked(object sender, EventArgs e) {
            MenuItemButton button = sender as MenuItemButton;
            if (button != null) {
                // Entering a submenu moves focus to the back button. BeginInvoke defers this until
                // after OnMenuItemClicked has refreshed the buttons and made the back button
                // visible, because a hidden control cannot take focus.
                if (button.MenuItem.Items.Count > 0) {
                    BeginInvoke(new Action(SetFocusOnBackButton));
                }

                OnMenuItemClicked(button.MenuItem);
            }
        }

        private void SetFocusOnBackButton() {
            _backButton.Focus();
            _backButton.Invalidate();
        }

        private void OnBackButtonClicked(object sender, EventArgs e) {
            OnBackMenuItemClicked();
            // After going back, focus goes to the first row button, which holds the first item of
            // the level now shown.
            _displayedButtons[0].Focus();
        }

        private void RefreshMenuButtons() {
            if ((_displayedButtons != null) && (_displayedButtons.Length > 0)) {
                // 0 at the root; 1 in a submenu, where button 0 is hidden and the back button
                // takes its slot. Example with 3 slots and a submenu of 5 items: buttons 1 and 2
                // show items 0 and 1, and items 2 to 4 get no button. At the root with 2 items:
                // buttons 0 and 1 show them and button 2 is hidden.
                int correctMenuIndex = 0;

                if (_selectedItem != _rootItem) {
                    _displayedButtons[0].Visible = false;
                    _backButton.Visible = true;
                    correctMenuIndex = 1;
                }
                else {
                    _backButton.Visible = false;
                }

                for (int i = correctMenuIndex; i < _maxDisplayedItems; i++) {
                    if ((i < _displayedItems.Count + correctMenuIndex)) {
                        _displayedButtons[i].MenuItem = _displayedItems[i - correctMenuIndex];
                        _displayedButtons[i].Visible = true;
                    }
                    else {
                        _displayedButtons[i].Visible = false;
                    }
                }
            }

            Invalidate();
            if (Parent != null) {
                Parent.Invalidate(); // Repaint the background area.
            }
        }

        private void InitializeMenuButtons() {
            _backButton = new MenuItemButton();
            _backButton.Visible = false;
            _backButton.MenuItem = BackMenuItem;
            _backButton.ScaleFactor = ScaleFactor;
            _backButton.Click += new EventHandler(OnBackButtonClicked);
            Controls.Add(_backButton);

            _displayedButtons = new MenuItemButton[_maxDisplayedItems];
            for (int i = 0; i < _maxDisplayedItems; i++) {
                _displayedButtons[i] = new MenuItemButton();
                _displayedButtons[i].ScaleFactor = ScaleFactor;
                _displayedButtons[i].Click += new EventHandler(OnDisplayedButtonClicked);
                _displayedButtons[i].DoubleClick += new EventHandler(OnDisplayedButtonClicked);
                _displayedButtons[i].Visible = false;
                Controls.Add(_displayedButtons[i]);
            }

            SetMenuButtonsBounds();
        }

        private void SetMenuButtonsBounds() {
            int scaledItemHeight = ScaleFactor.ScaleHeight(ItemHeight);
            int itemX = ClientRectangle.X + Margins.Left;
            // Rows start two pixels above the header's bottom edge, from the -1 gap plus a further
            // -1. Example with a scaled header of 16, item height 38 and zero margins: rows sit at
            // y 14, 51 and 88, each step 37, so neighbours overlap by one pixel. The back button
            // takes the first row's bounds.
            int itemY = ClientRectangle.Y + Margins.Top + ScaleFactor.ScaleHeight(HeaderHeight) + MenuItemVerticalGap - 1;
            int itemWidth = ClientRectangle.Width - Margins.Left - Margins.Right;
            _backButton.Bounds = new Rectangle(itemX, itemY, itemWidth, scaledItemHeight);

            for (int i = 0; i < _maxDisplayedItems; i++) {
                _displayedButtons[i].Bounds = new Rectangle(itemX, itemY, itemWidth, scaledItemHeight);
                itemY = itemY + scaledItemHeight + MenuItemVerticalGap;
            }
        }

        private void DrawMenuBar(Graphics g) {
            int scaledHeaderHeight = ScaleFactor.ScaleHeight(HeaderHeight);

            // Draw background box:
            Rectangle rect = new Rectangle(0, 0, ClientRectangle.Width - 1, scaledHeaderHeight);

            ExtendedGraphics graphics = new ExtendedGraphics(g);
            using (SolidBrush backgroundBrush = new SolidBrush(BorderColor)) {
                using (Pen borderPen = new Pen(BorderColor)) {
                    // The header strip is both filled and outlined in BorderColor, with EdgeRadius
                    // and AnchorStyles.Top passed through to ExtendedGraphics.
                    graphics.DrawFillHalfRoundedRect(backgroundBrush, borderPen, 0, 0, rect.Width + 1, rect.Height, EdgeRadius, AnchorStyles.Top);
                }
            }

            Rectangle textPadding = new Rectangle(Margins.Left, Margins.Top, ClientRectangle.Width - Margins.Right - Margins.Left, scaledHeaderHeight);
            string text = MenuPath;
            SizeF size = g.MeasureString(text, Font);
            float x, y;

            // The header text is placed middle-left with 3-pixel padding inside the strip, which
            // is inset by the control's margins.
            ControlPainter.GetTextLocation(size, ContentAlignment.MiddleLeft, textPadding, new System.Drawing.Printing.Margins(3, 3, 3, 3), out x, out y);
            RectangleF textRectangle = new RectangleF(x, y, size.Width, size.Height);

            using (Brush brush = new SolidBrush(HeaderForeColor)) {
                g.DrawString(text, Font, brush, textRectangle);
            }
        }
    }

}
