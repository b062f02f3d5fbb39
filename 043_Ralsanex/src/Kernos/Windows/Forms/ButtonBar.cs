using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Forms.Properties;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Windows.Forms
{
    /// <summary>
    /// A control that displays buttons to call functions based on a menu hierarchy.
    /// </summary>

    public class ButtonBar : UserControl
    {
        private readonly Button backButton;
        private readonly Button mainMenuButton;
        private readonly Bitmap rightArrow;
        private readonly Bitmap leftArrow;
        private readonly Bitmap disabledRightArrow;
        private readonly Bitmap disabledLeftArrow;
        private readonly HeaderPanel headerPanel;
        private readonly Panel linePanel;
        private MenuItem displayedMenu;
        private readonly EventHandler eventHandlerButtonClick;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The defaults come from resources; the ShouldSerialize method compares against the same
        /// resource, so both must use one source.
        /// </summary>
        private string mainMenuButtonCaption = Resources.MainMenuButtonCaption
        , backButtonCaption = Resources.BackButtonCaption;
        private int backButtonRightMargin = 2;
        private int buttonHeight = 44;
        private BorderStyle buttonBorderStyle = BorderStyle.FixedSingle;
        private Color buttonBackColor = SystemColors.Control;
        private Color buttonActiveBackColor = SystemColors.ControlText;
        private Color buttonDisabledBackColor = SystemColors.Control;
        private Color buttonBorderColor = Color.Black;
        private Color buttonDisabledBorderColor = SystemColors.GrayText;
        private Font buttonFont = new Font("Tahoma", 9F, FontStyle.Regular);
        private Color buttonForeColor = Color.Black;
        private Color buttonActiveForeColor = Color.Silver;
        private Color buttonDisabledForeColor = SystemColors.GrayText;
        private ContentAlignment buttonTextAlign = ContentAlignment.MiddleCenter;
        private Color headerPanelColor = SystemColors.Control;
        private Color headerPanelTextColor = SystemColors.ControlText;
        private Color headerPanelBorderColor = SystemColors.ControlDarkDark;
        private Color headerPanelHeaderColor1 = SystemColors.ControlLightLight;
        private Color headerPanelHeaderColor2 = SystemColors.ControlDarkDark;
        private int headerPanelHeaderHeight = 24;
        private Font headerPanelFont = new Font("Tahoma", 8F, FontStyle.Regular);
        /// <summary>
        /// Root of the menu tree; it is always the first entry of menuArray and is never replaced.
        /// </summary>
        private readonly MenuItem mainMenu = new MenuItem();
        /// <summary>
        /// Path from the main menu down to the displayed menu; the last entry always equals
        /// displayedMenu.
        /// </summary>
        private readonly List<MenuItem> menuArray = new List<MenuItem>();
        /// <summary>
        /// Buttons are only ever appended and reused, never removed, so the count grows to the
        /// largest menu shown so far.
        /// </summary>
        private readonly List<Button> menuButtons = new List<Button>();

        /// <summary>
        /// Cleared by BeginUpdate and set by EndUpdate; while false, RefreshBar does nothing.
        /// </summary>
        private bool shouldRefresh = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonBar"></see> class.
        /// </summary>
        public ButtonBar()
        {
            InitializeComponent();

            // One shared handler instance is attached to every menu button.
            eventHandlerButtonClick = new EventHandler(button_Click);

            headerPanel = new HeaderPanel();
            headerPanel.Text = this.Text;
            headerPanel.Size = new Size(this.Width, this.Height);
            headerPanel.Location = new Point(0, 0);

            Controls.Add(headerPanel);

            headerPanel.Font = headerPanelFont;

            rightArrow = Resources.RightArrow;
            leftArrow = Resources.LeftArrow;
            disabledRightArrow = Resources.DisabledRightArrow;
            disabledLeftArrow = Resources.DisabledLeftArrow;

            linePanel = new Panel();
            linePanel.Visible = false;
            linePanel.BackColor = headerPanelBorderColor;

            backButton = new Button();
            backButton.Visible = false;
            backButton.Text = backButtonCaption;
            // The text sits to the right with only a small right margin, leaving room for the left
            // arrow image at the left.
            backButton.TextMargins.Left = 0;
            backButton.TextMargins.Top = 0;
            backButton.TextMargins.Right = backButtonRightMargin;
            backButton.TextMargins.Bottom = 0;
            backButton.TextAlign = ContentAlignment.MiddleRight;
            backButton.Image = leftArrow;
            backButton.DisabledImage = disabledLeftArrow;
            backButton.ImageAlign = ContentAlignment.MiddleLeft;
            backButton.Click += new EventHandler(backButton_Click);
            backButton.Font = buttonFont;

            mainMenuButton = new Button();
            mainMenuButton.Visible = false;
            mainMenuButton.Text = mainMenuButtonCaption;
            mainMenuButton.Font = buttonFont;
            mainMenuButton.Click += new EventHandler(mainButton_Click);

            // Seeds the navigation path so OnBackButtonClick always finds a menu beneath the
            // removed entry.
            menuArray.Add(mainMenu);
            displayedMenu = mainMenu;

            headerPanel.Controls.Add(linePanel);
            headerPanel.Controls.Add(mainMenuButton);
            headerPanel.Controls.Add(backButton);

            // Only additions to the main menu trigger a refresh; additions to submenus do not.
            mainMenu.MenuItemAdd += new EventHandler(mainMenu_MenuItemAdd);

            // Lays out the fixed controls before any menu button exists.
            ResizeControls();
        }

        /// <summary>
        /// Gets the stack of menus from the main menu to the displayed menu.
        /// </summary>
        protected List<MenuItem> MenuArray
        {
            get
            {
                return menuArray;
            }
        }

        /// <summary>
        /// Gets or sets the menu whose items are currently displayed.
        /// </summary>
        protected MenuItem DisplayedMenu
        {
            get
            {
                return displayedMenu;
            }
            set
            {
                displayedMenu = value;
            }
        }

        private void mainMenu_MenuItemAdd(object sender, EventArgs e)
        {
            RefreshBar();
        }

        /// <summary>
        /// Disables the ability for the ButtonBar to refresh itself temporarily.
        /// </summary>
        public void BeginUpdate()
        {
            shouldRefresh = false;
        }

        /// <summary>
        /// Reenables the ability for the ButtonBar to refresh itself and redraws the ButtonBar immediately.
        /// </summary>
        public void EndUpdate()
        {
            shouldRefresh = true;
            RefreshBar();
        }

        private void SetButtonProperties(Button menuButton)
        {
            menuButton.Visible = false;
            // The button is added hidden; RefreshBar makes it visible only when it carries a menu
            // item.
            headerPanel.Controls.Add(menuButton);
            menuButton.ActiveBackColor = buttonActiveBackColor;
            menuButton.ActiveForeColor = buttonActiveForeColor;
            menuButton.BorderStyle = buttonBorderStyle;
            menuButton.BorderColor = buttonBorderColor;
            menuButton.BackColor = buttonBackColor;
            menuButton.DisabledBackColor = buttonDisabledBackColor;
            menuButton.DisabledBorderColor = buttonDisabledBorderColor;
            menuButton.DisabledForeColor = buttonDisabledForeColor;
            menuButton.ForeColor = buttonForeColor;
            menuButton.Font = buttonFont;
            menuButton.TextAlign = buttonTextAlign;
            menuButton.ImageAlign = ContentAlignment.MiddleRight;
            menuButton.Click += eventHandlerButtonClick;
        }

        /// <summary>
        /// Determines whether the caption of the "home" button differs from its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeMainMenuButtonCaption()
        {
            // Ordinal comparison, so a caption differing only in case counts as changed and is
            // serialized.
            return !(string.CompareOrdinal(mainMenuButtonCaption, Resources.MainMenuButtonCaption) == 0);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private void ResetMainMenuButtonCaption()
        {
            mainMenuButtonCaption = Resources.MainMenuButtonCaption;
        }

        ///<summary>
        ///Gets or sets the text displayed on the "home" button of the ButtonBar.
        ///</summary>
        public string MainMenuButtonCaption
        {
            get
            {
                return mainMenuButtonCaption;
            }
            set
            {
                mainMenuButtonCaption = value;
                // Only the stored caption and button text change; no relayout is performed.
                mainMenuButton.Text = value;
            }
        }

        ///<summary>
        ///Gets or sets the text displayed on the "back" button of the ButtonBar.
        ///</summary>
        public string BackButtonCaption
        {
            get
            {
                return backButtonCaption;
            }
            set
            {
                backButtonCaption = value;
                backButton.Text = value;
            }
        }

        /// <summary>
        /// Sets the background color for active MenuButtons.
        /// </summary>
        public Color ButtonActiveBackColor
        {
            get
            {
                return buttonActiveBackColor;
            }
            set
            {
                buttonActiveBackColor = value;
                backButton.ActiveBackColor = value;
                mainMenuButton.ActiveBackColor = value;

                // Menu buttons created later pick up the stored value through SetButtonProperties.
                foreach (Button button in menuButtons)
                {
                    button.ActiveBackColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the background color for disabled MenuButtons.
        /// </summary>
        public Color ButtonDisabledBackColor
        {
            get
            {
                return buttonDisabledBackColor;
            }
            set
            {
                buttonDisabledBackColor = value;
                backButton.DisabledBackColor = value;
                mainMenuButton.DisabledBackColor = value;

                foreach (Button button in menuButtons)
                {
                    button.DisabledBackColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the border style for MenuButtons.
        /// </summary>
        public BorderStyle ButtonBorderStyle
        {
            get
            {
                return buttonBorderStyle;
            }
            set
            {
                buttonBorderStyle = value;
                backButton.BorderStyle = value;
                mainMenuButton.BorderStyle = value;

                foreach (Button button in menuButtons)
                {
                    button.BorderStyle = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color for the border of MenuButtons.
        /// </summary>
        public Color ButtonBorderColor
        {
            get
            {
                return buttonBorderColor;
            }
            set
            {
                buttonBorderColor = value;
                backButton.BorderColor = value;
                mainMenuButton.BorderColor = value;

                foreach (Button thisButton in menuButtons)
                {
                    thisButton.BorderColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the border color for disabled MenuButtons.
        /// </summary>
        public Color ButtonDisabledBorderColor
        {
            get
            {
                return buttonDisabledBorderColor;
            }
            set
            {
                buttonDisabledBorderColor = value;
                backButton.DisabledBorderColor = value;
                mainMenuButton.DisabledBorderColor = value;

                foreach (Button button in menuButtons)
                {
                    button.DisabledBorderColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the font for MenuButtons.
        /// </summary>
        public Font ButtonFont
        {
            get
            {
                return buttonFont;
            }
            set
            {
                buttonFont = value;
                backButton.Font = value;
                mainMenuButton.Font = value;

                foreach (Button thisButton in menuButtons)
                {
                    thisButton.Font = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the button text.
        /// </summary>
        public Color ButtonForeColor
        {
            get
            {
                return buttonForeColor;
            }
            set
            {
                buttonForeColor = value;
                backButton.ForeColor = value;
                mainMenuButton.ForeColor = value;

                foreach (Button thisButton in menuButtons)
                {
                    thisButton.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the button text when the button is active.
        /// </summary>
        public Color ButtonActiveForeColor
        {
            get
            {
                return buttonActiveForeColor;
            }
            set
            {
                buttonActiveForeColor = value;
                backButton.ActiveForeColor = value;
                mainMenuButton.ActiveForeColor = value;

                foreach (Button thisButton in menuButtons)
                {
                    thisButton.ActiveForeColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the button text when the button is disabled.
        /// </summary>
        public Color ButtonDisabledForeColor
        {
            get
            {
                return buttonDisabledForeColor;
            }
            set
            {
                buttonDisabledForeColor = value;
                backButton.DisabledForeColor = value;
                mainMenuButton.DisabledForeColor = value;

                foreach (Button thisButton in menuButtons)
                {
                    thisButton.DisabledForeColor = value;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeButtonTextAlign()
        {
            return !(buttonTextAlign == ContentAlignment.MiddleCenter);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private void ResetButtonTextAlign()
        {
            buttonTextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Gets or sets the alignment of the text on the button.
        /// </summary>
        public ContentAlignment ButtonTextAlign
        {
            get
            {
                return buttonTextAlign;
            }
            set
            {
                buttonTextAlign = value;

                // Only menu buttons are updated; the back and main menu buttons keep their own
                // alignment.
                foreach (Button thisButton in menuButtons)
                {
                    thisButton.TextAlign = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the buttons background color.
        /// </summary>
        public Color ButtonBackColor
        {
            get
            {
                return buttonBackColor;
            }
            set
            {
                buttonBackColor = value;
                backButton.BackColor = value;
                mainMenuButton.BackColor = value;

                foreach (Button thisButton in menuButtons)
                {
                    thisButton.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the height of MenuButtons.
        /// </summary>
        public int ButtonHeight
        {
            get
            {
                return buttonHeight;
            }
            set
            {
                buttonHeight = value;
                ResizeControls();
            }
        }

        /// <summary>
        /// Gets or sets the color of the border for the HeaderPanel.
        /// </summary>
        public Color HeaderPanelBorderColor
        {
            get
            {
                return headerPanelBorderColor;
            }
            set
            {
                headerPanelBorderColor = value;
                headerPanel.BorderColor = value;
                // The separator line below the back and home buttons shares the header border
                // color.
                linePanel.BackColor = headerPanelBorderColor;
            }
        }

        /// <summary>
        /// Gets or sets the color for the HeaderPanel background.
        /// </summary>
        public Color HeaderPanelColor
        {
            get
            {
                return headerPanelColor;
            }
            set
            {
                headerPanelColor = value;
                headerPanel.PanelColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the header text.
        /// </summary>
        public Color HeaderPanelTextColor
        {
            get
            {
                return headerPanelTextColor;
            }
            set
            {
                headerPanelTextColor = value;
                headerPanel.HeaderTextColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the first color band.
        /// </summary>
        public Color HeaderPanelHeaderColor1
        {
            get
            {
                return headerPanelHeaderColor1;
            }
            set
            {
                headerPanelHeaderColor1 = value;
                headerPanel.HeaderColor1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the second color band.
        /// </summary>
        public Color HeaderPanelHeaderColor2
        {
            get
            {
                return headerPanelHeaderColor2;
            }
            set
            {
                headerPanelHeaderColor2 = value;
                headerPanel.HeaderColor2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the header area of the connection bar.
        /// </summary>
        public int HeaderPanelHeaderHeight
        {
            get
            {
                return headerPanelHeaderHeight;
            }
            set
            {
                headerPanelHeaderHeight = value;
                headerPanel.HeaderHeight = value;
                ResizeControls();
            }
        }

        /// <summary>
        /// Gets or sets the font of the header text.
        /// </summary>
        public Font HeaderPanelFont
        {
            get
            {
                return headerPanelFont;
            }
            set
            {
                headerPanelFont = value;
                headerPanel.Font = value;
            }
        }

        /// <summary>
        /// Occurs when the <see cref="P:System.Windows.Forms.Control.Text"></see> property value changes.
        /// </summary>
        protected override void OnTextChanged(System.EventArgs e)
        {
            headerPanel.Text = this.Text;
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Gets an array of <see cref="MenuButton"></see> that contains references to <see cref="MenuButton"></see>, depending on the index value.
        /// </summary>
        public Button[] MenuButtons
        {
            get
            {
                // Returns a copy; changing the array does not change the buttons the bar owns.
                return menuButtons.ToArray();
            }
        }

        /// <summary>
        /// Gets a reference to the MenuButton used for the back button.
        /// </summary>
        public Button BackButton
        {
            get
            {
                return backButton;
            }
        }

        /// <summary>
        /// Gets a reference to the MenuButton used for the Main Menu button.
        /// </summary>
        public Button MainMenuButton
        {
            get
            {
                return mainMenuButton;
            }
        }

        /// <summary>
        /// Gets or sets the right margin of the BackButton.
        /// </summary>
        public int BackButtonRightMargin
        {
            get
            {
                return backButtonRightMargin;
            }
            set
            {
                backButtonRightMargin = value;
                backButton.TextMargins.Right = value;
            }
        }

        /// <summary>
        /// Gets a reference to the main MenuItem.
        /// </summary>
        public MenuItem MainMenu
        {
            get
            {
                return mainMenu;
            }
        }

        /// <summary>
        /// Clears all menu items from the main menu and refreshes the <see cref="ButtonBar"></see>.
        /// </summary>
        public void Clear()
        {
            // Does not reset navigation; if a submenu is displayed it stays displayed.
            mainMenu.MenuItems.Clear();
            RefreshBar();
        }

        /// <summary>
        /// Updates the buttons to show the items of the displayed menu.
        /// </summary>
        protected virtual void RefreshBar()
        {
            // During BeginUpdate/EndUpdate many menu additions cause a single redraw at EndUpdate.
            if (!shouldRefresh)
                return;

            int iChildOffset;

            // In a submenu the first row holds the back and home buttons, so items start at the
            // second button.
            if (displayedMenu != mainMenu)
            {
                linePanel.Visible = true;
                backButton.Visible = true;
                mainMenuButton.Visible = true;

                //when the displayedMenu isn't the mainMenu, the first menuButton is hidden
                //and holds no menu item, because the back and main menu buttons take its place.

                if (menuButtons.Count > 0)
                {
                    // The Tag is cleared so a click on this hidden button, or OnEnabledChanged,
                    // treats it as holding no item.
                    menuButtons[0].Tag = null;
                    menuButtons[0].Visible = false;
                }

                iChildOffset = 1;
            }

            else //hide the back and main menu buttons
            {
                backButton.Visible = false;
                mainMenuButton.Visible = false;
                linePanel.Visible = false;

                // On an empty main menu the first button stays hidden.
                if (menuButtons.Count > 0 && displayedMenu.MenuItems.Count > 0)
                    menuButtons[0].Visible = true;

                iChildOffset = 0;
            }

            //If the menuButtons collection doesn't have enough menuButtons to show every
            //item of the displayed menu, then append buttons until we have enough.

            Button menuButton;

            // One more button than items is kept because in a submenu the first button is skipped;
            // e.g. 3 items need 4 buttons.
            if (menuButtons.Count < displayedMenu.MenuItems.Count + 1)
            {
                while (menuButtons.Count < displayedMenu.MenuItems.Count + 1)
                {
                    menuButton = new Button();
                    SetButtonProperties(menuButton);
                    menuButtons.Add(menuButton);
                }

                // Only new buttons need placing; existing ones keep their positions.
                ResizeButtons();
            }

            //Loop through the displayItems and set their properties. Also make sure to hide all of
            //the other non-displayItem buttons, so they don't appear when the MenuBar
            //is refreshed.

            int iMenuIndex = 0;

            // Buttons past the item count are hidden and untagged so stale items cannot be
            // clicked.
            for (int i = iChildOffset; i < menuButtons.Count; i++)
            {
                Button button = menuButtons[i];

                if (iMenuIndex < displayedMenu.MenuItems.Count)
                {
                    MenuItem menuItem = displayedMenu.MenuItems[iMenuIndex];

                    // A disabled bar disables every item regardless of the item's own state.
                    if (Enabled)
                        button.Enabled = menuItem.Enabled;

                    else button.Enabled = false;

                    // An arrow marks items that open a submenu rather than act directly.
                    if (menuItem.MenuItems.Count > 0)
                    {
                        button.Image = rightArrow;
                        button.DisabledImage = disabledRightArrow;
                    }
                    else
                    {
                        button.Image = null;
                        button.DisabledImage = null;
                    }

                    button.Tag = menuItem;
                    button.Text = menuItem.Text;
                    button.Visible = true;
                }

                else
                {
                    button.Visible = false;
                    button.Tag = null;
                }

                iMenuIndex++;
            }
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            OnBackButtonClick(sender, e);
        }

        /// <summary>
        /// This method should be overridden in any subclasses to handle events in a custom way.
        /// The Click event of the BackButton is typically handled here.
        /// </summary>
        protected virtual void OnBackButtonClick(object sender, EventArgs e)
        {
            // Removes the displayed menu; the entry below becomes displayed. This relies on the
            // back button being visible only when the path holds more than the main menu.
            menuArray.RemoveAt(menuArray.Count - 1);
            displayedMenu = menuArray[menuArray.Count - 1];

            BuildPanelText();
            RefreshBar();
        }

        private void mainButton_Click(object sender, EventArgs e)
        {
            OnMainButtonClick(sender, e);
        }

        /// <summary>
        /// This method should be overridden in any subclasses to handle events in a custom way.
        /// The Click event of the Main Menu button is typically handled here.
        /// </summary>
        protected virtual void OnMainButtonClick(object sender, EventArgs e)
        {
            // The line panel is hidden here as well as in RefreshBar, so it also disappears while
            // updates are suspended.
            linePanel.Visible = false;
            menuArray.Clear();
            menuArray.Add(mainMenu);
            displayedMenu = mainMenu;

            BuildPanelText();
            RefreshBar();
        }

        private void button_Click(object sender, EventArgs e)
        {
            OnButtonClick(sender, e);
        }

        /// <summary>
        /// This method should be overridden in any subclasses to handle events in a custom way.
        /// The Click event of the MenuButtons is typically handled here.
        /// </summary>
        protected virtual void OnButtonClick(object sender, EventArgs e)
        {
            Button button = (Button)sender;

            // A button without a MenuItem tag, such as the hidden first row in a submenu, does
            // nothing when clicked.
            if (button.Tag is MenuItem itemClicked)
            {
                if (itemClicked.MenuItems.Count > 0)
                {
                    // The path and displayed menu are updated before PerformClick, so click
                    // handlers already see the submenu as displayed.
                    menuArray.Add(itemClicked);
                    displayedMenu = itemClicked;

                    itemClicked.PerformClick();
                    BuildPanelText();
                    RefreshBar();
                    return;
                }

                // A leaf item only runs its click; navigation and the header stay as they are.
                itemClicked.PerformClick();
            }
        }

        /// <summary>
        /// Builds the text displayed in the <see cref="Kernos.Windows.Forms.HeaderPanel"></see>.
        /// </summary>
        protected virtual void BuildPanelText()
        {
            if (displayedMenu == mainMenu)
            {
                headerPanel.Text = this.Text;
                return;
            }

            headerPanel.Text = string.Empty;

            using (Graphics g = CreateGraphics())
            {
                // Starts at 1 so the main menu's own text is left out of the breadcrumb; e.g. path
                // Main, A, B gives "A|B".
                for (int i = 1; i < menuArray.Count; i++)
                {
                    if (i >= 2)
                        headerPanel.Text += "|";

                    headerPanel.Text += menuArray[i].Text;
                }

                // Keeps a 10 pixel margin; when the breadcrumb is too wide it is rebuilt with
                // leading entries elided.
                if (g.MeasureString(headerPanel.Text, headerPanel.Font).Width >= headerPanel.Width - 10)
                    BuildOffsetPanelText();
            }
        }

        private void BuildOffsetPanelText()
        {
            using (Graphics g = CreateGraphics())
            {
                // An infinite width forces at least one pass of the loop.
                SizeF stringSize = new SizeF(Single.PositiveInfinity, 0);

                int removalCounter = 1;

                // Drops one more leading menu per pass; e.g. "...|A|B", then "...|B". The count
                // limit ends the loop when even "..." alone is too wide.
                while (stringSize.Width >= headerPanel.Width - 10 && removalCounter <= menuArray.Count)
                {
                    headerPanel.Text = "...";

                    for (int i = removalCounter; i < menuArray.Count; i++)
                        headerPanel.Text += "|" + menuArray[i].Text;

                    stringSize = g.MeasureString(headerPanel.Text, headerPanel.Font);
                    removalCounter++;
                }
            }
        }

        /// <summary>
        /// Forces the control to invalidate its client area and immediately redraw itself and any child controls.
        /// </summary>
        public override void Refresh()
        {
            RefreshBar();
            base.Refresh();
        }

        /// <summary>
        /// See <see cref="M:System.Windows.Forms.Control.OnResize(System.EventArgs)"></see> for more details.
        /// This method handles the resizing of the <see cref="ButtonBar"></see>.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            ResizeControls();
            base.OnResize(e);
        }

        private void ResizeControls()
        {
            // The header panel always fills the whole control; buttons are laid out from its
            // width.
            headerPanel.Size = this.Size;
            BuildPanelText();

            linePanel.Size = new Size(this.Width, 1);
            // Places the separator just below the back and home row: header height plus button
            // height plus 1.
            linePanel.Location = new Point(0, buttonHeight + 1 + headerPanelHeaderHeight);

            // The back button takes half the width less margins; the home button takes the rest,
            // so rounding of odd widths goes to the home button.
            backButton.Size = new Size((headerPanel.Width - 8) / 2, buttonHeight - 3);
            backButton.Location = new Point(3, headerPanelHeaderHeight + 2);

            int mainMenuButtonSize = headerPanel.Width - backButton.Width - 8;

            mainMenuButton.Size = new Size(mainMenuButtonSize, buttonHeight - 3);
            mainMenuButton.Location = new Point(headerPanel.Width / 2 + 1, headerPanelHeaderHeight + 2);

            ResizeButtons();
        }

        private void ResizeButtons()
        {
            int buttonOffset = 0;

            for (int i = 0; i < menuButtons.Count; i++)
            {
                // Rows start below the header with a 2 pixel gap between them; e.g. header 24 and
                // height 44 put rows at 26, 72, 118.
                menuButtons[i].Location = new Point(3, buttonOffset + headerPanelHeaderHeight + 2);
                menuButtons[i].Size = new Size(headerPanel.Width - 6, buttonHeight);

                buttonOffset += buttonHeight + 2;
            }
        }

        /// <summary>
        /// See <see cref="M:System.Windows.Forms.Control.OnEnabledChanged(System.EventArgs)"></see> for more details.
        /// This method handles changes in the Control's Enabled property for the <see cref="ButtonBar"></see>.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            backButton.Enabled = Enabled;
            mainMenuButton.Enabled = Enabled;

            foreach (Button menuButton in menuButtons)
            {
                if (Enabled)
                {
                    // Buttons without a menu item keep their current enabled state when the bar is
                    // re-enabled.
                    if (menuButton.Tag is MenuItem menuItem)
                    {
                        menuButton.Enabled = menuItem.Enabled;
                    }
                }

                else menuButton.Enabled = false;
            }

            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.UserControl and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
