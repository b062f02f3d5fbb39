using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Configuration;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The application's main window, laid out from its configuration: the primary application
    /// workspace, a side bar on the right with the menu bar, tool bar, page folder, start button, the controls
    /// the application adds and the information button, an
    /// optional title in the side bar, and a status strip. It offers these to the application as
    /// work-context services (title bar, side bar, menu, tool bar, page folder, status strip, application
    /// buttons, window-procedure hook, and the start button while it is enabled) and shows the primary
    /// workspace when it loads.
    /// </summary>
    public class MainForm : Form, ITitleBarService, IMainFormHookService, ISideBarService, IMenuBuilderService, IMenuBrowserService,
                            IMenuItemService, IToolBarItemService, IToolBarBuilderService, IToolBarLayoutConfigurationService,
                            IStatusStripService, IApplicationButtonsService, IPageFolderBuilderService, IPageFolderItemService
    {
        private const int SideBarWidth = 150;

        private readonly IWorkContext m_workContext;
        private readonly IViewBuilder m_primaryApplicationWorkspaceBuilder;
        private readonly IMainFormConfiguration m_mainFormConfiguration;
        private readonly Dictionary<MenuItemID, MenuBarItem> m_menuItems = new Dictionary<MenuItemID, MenuBarItem>();
        private readonly Dictionary<ToolBarItemID, ToolBarItem> m_toolBarItems = new Dictionary<ToolBarItemID, ToolBarItem>();
        private readonly List<PageFolderItem> m_pageFolderItems = new List<PageFolderItem>();
        private readonly Dictionary<Control, SidebarControlAttributes> m_sideBarControls = new Dictionary<Control, SidebarControlAttributes>();
        private readonly string[] m_serviceNames =
        {
            ApplicationServices.TitleBarService, ApplicationServices.MainFormHookService, ApplicationServices.SideBarService,
            ApplicationServices.MenuBuilderService, ApplicationServices.MenuItemService, ApplicationServices.MenuBrowserService, ApplicationServices.ToolBarItemService,
            ApplicationServices.ToolBarBuilderService, ApplicationServices.ToolBarLayoutConfigurationService,
            ApplicationServices.StatusStripService, ApplicationServices.ApplicationButtonsService,
            ApplicationServices.PageFolderBuilderService, ApplicationServices.PageFolderItemService
        };

        private Panel m_applicationWorkspaceAreaPanel;
        private Controls.NavigableSidePanel m_sidePanel;
        private Panel m_sideBarContent;
        private StartButton m_startButton;
        private StartButton m_disabledStartButton;
        private Label m_titleLabel;
        private FlowLayoutPanel m_menuBar;
        private Panel m_toolBar;
        private FlowLayoutPanel m_pageFolder;
        private Label m_pageFolderTitle;
        private int m_pageFolderSelectedIndex = -1;
        private ApplicationButtonsManager m_applicationButtons;
        private XStatusStrip m_statusStrip;

        private IView m_primaryApplicationView;
        private IMessageFilter m_wndProcMessageFilter;
        private Icon m_titleImage;
        private int m_zoneNavigationPriority;
        private int m_toolBarLeftMargin;
        private Size m_gridCellSize = new Size(SideBarWidth, 45);

        public MainForm(IWorkContext workContext, IViewBuilder primaryApplicationWorkspaceBuilder)
            : this(workContext, primaryApplicationWorkspaceBuilder, new PcPlatformMainFormConfiguration())
        {
        }

        public MainForm(IWorkContext workContext, IViewBuilder primaryApplicationWorkspaceBuilder, IMainFormConfiguration mainFormConfiguration)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(primaryApplicationWorkspaceBuilder, "primaryApplicationWorkspaceBuilder");
            Guard.ThrowIfParamNull(mainFormConfiguration, "mainFormConfiguration");
            m_workContext = workContext;
            m_primaryApplicationWorkspaceBuilder = primaryApplicationWorkspaceBuilder;
            m_mainFormConfiguration = mainFormConfiguration;

            InitializeComponent();
            ApplyConfiguration(mainFormConfiguration);
            RegisterServices();
        }

        public IMainFormConfiguration Configuration
        {
            get { return m_mainFormConfiguration; }
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            m_applicationWorkspaceAreaPanel = new Panel();
            m_applicationWorkspaceAreaPanel.Name = "m_applicationWorkspaceAreaPanel";
            m_applicationWorkspaceAreaPanel.Dock = DockStyle.Fill;

            m_titleLabel = new Label();
            m_titleLabel.Name = "m_titleLabel";
            m_titleLabel.Dock = DockStyle.Top;
            m_titleLabel.Height = 32;
            m_titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            m_titleLabel.ForeColor = Color.White;
            m_titleLabel.Visible = false;

            m_menuBar = new FlowLayoutPanel();
            m_menuBar.Name = "m_menuBar";
            m_menuBar.FlowDirection = FlowDirection.TopDown;
            m_menuBar.WrapContents = false;
            m_menuBar.AutoScroll = true;
            m_menuBar.Visible = false;

            m_toolBar = new Panel();
            m_toolBar.Name = "m_toolBar";
            m_toolBar.Visible = false;

            m_pageFolderTitle = new Label();
            m_pageFolderTitle.Name = "m_pageFolderTitle";
            m_pageFolderTitle.Width = SideBarWidth - 8;
            m_pageFolderTitle.TextAlign = ContentAlignment.MiddleCenter;

            m_pageFolder = new FlowLayoutPanel();
            m_pageFolder.Name = "m_pageFolder";
            m_pageFolder.FlowDirection = FlowDirection.TopDown;
            m_pageFolder.WrapContents = false;
            m_pageFolder.AutoScroll = true;
            m_pageFolder.Visible = false;
            m_pageFolder.Controls.Add(m_pageFolderTitle);

            // The side bar's items stand in this panel, whose origin is just below the title; the
            // information button is drawn over its bottom.
            m_sideBarContent = new Panel();
            m_sideBarContent.Name = "m_sideBarContent";
            // The page folder stands above the tool bar: the layouts' tool bar height reaches into the
            // page folder's title, below the tool bar's buttons.
            m_sideBarContent.Controls.Add(m_pageFolder);
            m_sideBarContent.Controls.Add(m_toolBar);
            m_sideBarContent.Controls.Add(m_menuBar);

            m_sidePanel = new Controls.NavigableSidePanel();
            m_sidePanel.Name = "m_sidePanel";
            m_sidePanel.Dock = DockStyle.Right;
            m_sidePanel.Width = SideBarWidth;
            m_sidePanel.ZoneNavigationEnabled = false;
            m_applicationButtons = new ApplicationButtonsManager(this, m_sidePanel);
            m_sidePanel.Controls.Add(m_sideBarContent);
            m_sidePanel.Controls.Add(m_titleLabel);
            m_sidePanel.Layout += new LayoutEventHandler(OnSidePanelLayout);

            m_statusStrip = new XStatusStrip();
            m_statusStrip.Name = "m_statusStrip";
            m_statusStrip.Dock = DockStyle.Bottom;
            // The strip starts with the host's status label, which applications read (042) or replace (050).
            m_statusStrip.Items.Add(new ToolStripStatusLabel());

            // Docking is laid out from the back of the z-order: the status strip spans the whole
            // width, the side bar takes the right, the workspace fills what is left.
            Controls.Add(m_applicationWorkspaceAreaPanel);
            Controls.Add(m_sidePanel);
            Controls.Add(m_statusStrip);

            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }

        private void OnSidePanelLayout(object sender, LayoutEventArgs e)
        {
            int top = m_titleLabel.Visible ? m_titleLabel.Height : 0;
            m_sideBarContent.SetBounds(0, top, m_sidePanel.ClientSize.Width, Math.Max(0, m_sidePanel.ClientSize.Height - top));
        }

        private void ApplyConfiguration(IMainFormConfiguration configuration)
        {
            Size = configuration.Size;
            MinimumSize = configuration.Size;
            WindowState = configuration.InitialMainFormWindowState;

            switch (configuration.TitleBarStyle)
            {
                case MainFormTitleBarStyle.SideBarTop:
                case MainFormTitleBarStyle.SideBarTopWithBattery:
                    FormBorderStyle = FormBorderStyle.None;
                    m_titleLabel.Visible = true;
                    break;
                default:
                    FormBorderStyle = FormBorderStyle.Sizable;
                    m_titleLabel.Visible = false;
                    break;
            }

            switch (configuration.StatusBarStyle)
            {
                case MainFormStatusBarStyle.None:
                    m_statusStrip.Visible = false;
                    break;
                case MainFormStatusBarStyle.UnderPrimaryAppWorkspace:
                    // Brought in front of the side bar, the strip stays under the workspace only.
                    m_statusStrip.Visible = true;
                    m_statusStrip.BringToFront();
                    m_applicationWorkspaceAreaPanel.BringToFront();
                    break;
                default:
                    m_statusStrip.Visible = true;
                    break;
            }
        }

        private void RegisterServices()
        {
            IServices services = m_workContext.Services;
            services.RegisterService(this, typeof(ITitleBarService), ApplicationServices.TitleBarService);
            services.RegisterService(this, typeof(IMainFormHookService), ApplicationServices.MainFormHookService);
            services.RegisterService(this, typeof(ISideBarService), ApplicationServices.SideBarService);
            services.RegisterService(this, typeof(IMenuBuilderService), ApplicationServices.MenuBuilderService);
            services.RegisterService(this, typeof(IMenuItemService), ApplicationServices.MenuItemService);
            services.RegisterService(this, typeof(IMenuBrowserService), ApplicationServices.MenuBrowserService);
            services.RegisterService(this, typeof(IToolBarItemService), ApplicationServices.ToolBarItemService);
            services.RegisterService(this, typeof(IToolBarBuilderService), ApplicationServices.ToolBarBuilderService);
            services.RegisterService(this, typeof(IToolBarLayoutConfigurationService), ApplicationServices.ToolBarLayoutConfigurationService);
            services.RegisterService(this, typeof(IStatusStripService), ApplicationServices.StatusStripService);
            services.RegisterService(m_applicationButtons, typeof(IApplicationButtonsService), ApplicationServices.ApplicationButtonsService);
            services.RegisterService(this, typeof(IPageFolderBuilderService), ApplicationServices.PageFolderBuilderService);
            services.RegisterService(this, typeof(IPageFolderItemService), ApplicationServices.PageFolderItemService);
        }

        /// <summary>
        /// The primary workspace is built before the Load event is raised, so Load handlers can
        /// load the views registered in it, and shown after them: a view they loaded stays, else
        /// the workspace shows its first one.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            bool created = m_primaryApplicationView == null;
            if (created)
            {
                m_primaryApplicationView = m_primaryApplicationWorkspaceBuilder.CreateView<IView>();
                Control primaryAppControl = m_primaryApplicationView.GetControl();
                primaryAppControl.Dock = DockStyle.Fill;
                m_applicationWorkspaceAreaPanel.Controls.Add(primaryAppControl);
            }
            base.OnLoad(e);
            if (created)
            {
                m_primaryApplicationView.ShowView(null);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m_wndProcMessageFilter != null && !m_wndProcMessageFilter.PreFilterMessage(ref m))
            {
                return;
            }
            base.WndProc(ref m);
        }

        #region ITitleBarService

        public Icon TitleImage
        {
            get { return m_titleImage ?? Icon; }
            set { m_titleImage = value; Icon = value; }
        }

        public string TitleText
        {
            get { return Text; }
            set { Text = value; m_titleLabel.Text = value; }
        }

        public Font TitleTextFont
        {
            get { return m_titleLabel.Font; }
            set { m_titleLabel.Font = value; }
        }

        public bool ControlBoxVisible
        {
            get { return ControlBox; }
            set { ControlBox = value; }
        }

        public bool MaximizeBoxVisible
        {
            get { return MaximizeBox; }
            set { MaximizeBox = value; }
        }

        public bool MinimizeBoxVisible
        {
            get { return MinimizeBox; }
            set { MinimizeBox = value; }
        }

        #endregion

        #region IMainFormHookService

        public void RegisterWndProcMessageFilter(IMessageFilter messageFilter)
        {
            Guard.ThrowIfTrue(m_wndProcMessageFilter != null,
                new InvalidOperationException("A message filter was already registered. Unregister it before registering a new one."));
            m_wndProcMessageFilter = messageFilter;
        }

        public void UnregisterWndProcMessageFilter()
        {
            m_wndProcMessageFilter = null;
        }

        #endregion

        #region ISideBarService

        public void EnableMenuBar(int top, int height)
        {
            m_menuBar.SetBounds(0, top, SideBarWidth, height);
            m_menuBar.Visible = true;
        }

        public void EnableToolBar(int leftMargin, int rightMargin, int top, int height)
        {
            m_toolBarLeftMargin = leftMargin;
            m_toolBar.SetBounds(0, top, SideBarWidth - rightMargin, height);
            m_toolBar.Visible = true;
            foreach (ToolBarItem placed in m_toolBarItems.Values)
            {
                PlaceToolBarItem(placed);
            }
        }

        public void EnablePageFolder(int top, int height)
        {
            m_pageFolder.SetBounds(0, top, SideBarWidth, height);
            m_pageFolder.Visible = true;
        }

        public void DisablePageFolder()
        {
            m_pageFolder.Visible = false;
        }

        /// <summary>
        /// Shows the start button at the top given, as wide as the side bar, and offers it as the
        /// start button service until DisableStartButton. Enabling it again reshapes the same
        /// button: the side bar item (079) keeps the service, its handlers and colours across a
        /// re-enable that changes the size, style or transition mode.
        /// </summary>
        public void EnableStartButton(int top, StartButtonSize size, StartButtonStyle style, StartButtonTransitionMode transitionMode)
        {
            DisableStartButton();
            m_startButton = m_disabledStartButton ?? new StartButton(size, style, transitionMode);
            m_disabledStartButton = null;
            m_startButton.Reshape(size, style, transitionMode);
            m_startButton.Name = "m_startButton";
            m_startButton.SetBounds(0, top, SideBarWidth, size == StartButtonSize.Large ? 64 : 40);
            m_sideBarContent.Controls.Add(m_startButton);
            m_startButton.BringToFront();
            m_workContext.Services.RegisterService(m_startButton, typeof(IStartButtonService), ApplicationServices.StartButtonService);
        }

        public void DisableStartButton()
        {
            if (m_startButton != null)
            {
                m_workContext.Services.UnregisterService(ApplicationServices.StartButtonService);
                m_sideBarContent.Controls.Remove(m_startButton);
                m_disabledStartButton = m_startButton;
                m_startButton = null;
            }
        }

        bool ISideBarService.Enabled
        {
            get { return m_sidePanel.Enabled; }
            set { m_sidePanel.Enabled = value; }
        }

        Size ISideBarService.Size
        {
            get { return new Size(m_sidePanel.Width, m_sideBarContent.Height); }
        }

        public SidebarControlAttributes MenuBarAttributes
        {
            get { return new SidebarControlAttributes(m_menuBar); }
        }

        public SidebarControlAttributes ToolBarAttributes
        {
            get { return new SidebarControlAttributes(m_toolBar); }
        }

        public SidebarControlAttributes PageFolderAttributes
        {
            get { return new SidebarControlAttributes(m_pageFolder); }
        }

        public SidebarControlAttributes StartButtonAttributes
        {
            get { return m_startButton == null ? null : new SidebarControlAttributes(m_startButton); }
        }

        public IDictionary<Control, SidebarControlAttributes> ControlAttributes
        {
            get { return new ReadOnlyDictionary<Control, SidebarControlAttributes>(m_sideBarControls); }
        }

        /// <summary>
        /// Places an application's control in the side bar at the bounds given.
        /// </summary>
        void ISideBarService.Add(Control control, Rectangle bounds)
        {
            Guard.ThrowIfParamNull(control, "control");
            Guard.ThrowIfTrue(m_sideBarControls.ContainsKey(control), new ArgumentException("The control is already in the side bar.", "control"));
            control.Bounds = bounds;
            m_sideBarContent.Controls.Add(control);
            control.BringToFront();
            m_sideBarControls.Add(control, new SidebarControlAttributes(control));
        }

        void ISideBarService.Remove(Control control)
        {
            if (control != null && m_sideBarControls.Remove(control))
            {
                m_sideBarContent.Controls.Remove(control);
            }
        }

        bool ISideBarService.Contains(Control control)
        {
            return control != null && m_sideBarControls.ContainsKey(control);
        }

        /// <summary>
        /// With zone navigation on, the side bar is a zone of the primary workspace's zone
        /// activation manager, reached by the keypad like the workspace's own zones.
        /// </summary>
        public bool ZoneNavigationEnabled
        {
            get { return m_sidePanel.ZoneNavigationEnabled; }
            set
            {
                if (value && m_sidePanel.ZoneActivationManager == null)
                {
                    m_sidePanel.ZonePriority = m_zoneNavigationPriority;
                    m_sidePanel.ZoneActivationManager = m_workContext.Services.GetService<IPrimaryApplicationWorkspaceService>().ZoneActivationManager;
                }
                m_sidePanel.ZoneNavigationEnabled = value;
            }
        }

        public int ZoneNavigationPriority
        {
            get { return m_zoneNavigationPriority; }
            set
            {
                m_zoneNavigationPriority = value;
                m_sidePanel.ZonePriority = value;
            }
        }

        #endregion

        #region IMenuBuilderService / IMenuItemService

        public MenuItemID Add(string name, string text, Ralsanex.Kernos.Framework.Core.Action action)
        {
            Guard.ThrowIfParamNull(name, "name");
            return AddItem(new MenuItemID(MenuHome + "/" + name), text, action);
        }

        // A menu item's ID is its path from the menu's home: "Home/<group>/<name>".
        private const string MenuHome = "Home";

        private MenuItemID AddItem(MenuItemID id, string text, Ralsanex.Kernos.Framework.Core.Action action)
        {
            Guard.ThrowIfParamNull(action, "action");
            Guard.ThrowIfTrue(m_menuItems.ContainsKey(id), new ArgumentException("A menu item with this name was already added.", "name"));
            MenuBarItem item = new MenuBarItem(id, action);
            item.Text = text;
            item.Width = SideBarWidth - 8;
            item.Height = 40;
            m_menuItems.Add(id, item);
            m_menuBar.Controls.Add(item);
            return id;
        }

        /// <summary>
        /// Adds an item under a group, after the group's other items; it shows while the group is open.
        /// </summary>
        public MenuItemID Add(string name, string text, MenuItemID parent, Ralsanex.Kernos.Framework.Core.Action action)
        {
            Guard.ThrowIfFalse(Contains(parent), new ArgumentException("No menu item with this ID.", "parent"));
            MenuBarItem group = m_menuItems[parent];
            Guard.ThrowIfParamNull(name, "name");
            MenuItemID id = AddItem(new MenuItemID(parent + "/" + name), text, action);
            MenuBarItem item = m_menuItems[id];
            item.Visible = group.Open;
            group.Children.Add(item);
            m_menuBar.Controls.SetChildIndex(item, m_menuBar.Controls.GetChildIndex(group) + group.Children.Count);
            return id;
        }

        /// <summary>Adds a group at the end of the menu bar.</summary>
        public MenuItemID Add(string name, string text)
        {
            return Insert(name, m_menuBar.Controls.Count, text);
        }

        /// <summary>Inserts a group at the index of the menu bar.</summary>
        public MenuItemID Insert(string name, int index, string text)
        {
            return Insert(name, index, text, null);
        }

        /// <summary>Inserts an item at the index of the menu bar; without an action it is a group.</summary>
        public MenuItemID Insert(string name, int index, string text, Ralsanex.Kernos.Framework.Core.Action action)
        {
            Guard.ThrowIfParamNull(name, "name");
            MenuItemID id = new MenuItemID(MenuHome + "/" + name);
            Guard.ThrowIfTrue(m_menuItems.ContainsKey(id), new ArgumentException("A menu item with this name was already added.", "name"));
            MenuBarItem item = new MenuBarItem(id, action);
            item.Text = text;
            item.Width = SideBarWidth - 8;
            item.Height = 40;
            m_menuItems.Add(id, item);
            m_menuBar.Controls.Add(item);
            m_menuBar.Controls.SetChildIndex(item, index);
            return id;
        }

        // An open group stands alone on the menu bar with its items; closed, the bar shows every group again.
        private void ShowMenuGroup(MenuBarItem group)
        {
            foreach (MenuBarItem item in m_menuItems.Values)
            {
                bool child = false;
                foreach (MenuBarItem other in m_menuItems.Values)
                {
                    if (other.Children.Contains(item))
                        child = true;
                }
                if (!child && item != group)
                    item.Visible = !group.Open;
            }
        }

        public void NavigateHome()
        {
            foreach (MenuBarItem item in m_menuItems.Values)
            {
                item.Open = false;
            }
            foreach (MenuBarItem item in m_menuItems.Values)
            {
                if (item.Children.Count > 0)
                    ShowMenuGroup(item);
            }
        }

        public void Remove(MenuItemID id)
        {
            MenuBarItem item;
            if (id != null && m_menuItems.TryGetValue(id, out item))
            {
                m_menuItems.Remove(id);
                m_menuBar.Controls.Remove(item);
                item.Dispose();
            }
        }

        public bool Contains(MenuItemID id)
        {
            return id != null && m_menuItems.ContainsKey(id);
        }

        public IActionExecutingMenuItem GetMenuItem(MenuItemID id)
        {
            Guard.ThrowIfFalse(Contains(id), new ArgumentException("No menu item with this ID.", "id"));
            return m_menuItems[id];
        }

        #endregion

        #region IPageFolderBuilderService / IPageFolderItemService

        string IPageFolderBuilderService.Text
        {
            get { return m_pageFolderTitle.Text; }
            set { m_pageFolderTitle.Text = value; }
        }

        /// <summary>
        /// Adds an item under the page folder's title, after the ones already added.
        /// </summary>
        PageFolderItemID IPageFolderBuilderService.Add(string name, string text, Ralsanex.Kernos.Framework.Core.Action action)
        {
            return ((IPageFolderBuilderService)this).Insert(name, m_pageFolderItems.Count, text, action);
        }

        ContentAlignment IPageFolderBuilderService.TextAlign
        {
            get { return m_pageFolderTitle.TextAlign; }
            set { m_pageFolderTitle.TextAlign = value; }
        }

        /// <summary>
        /// Inserts an item at the index of the page folder; the chosen item stays chosen.
        /// </summary>
        PageFolderItemID IPageFolderBuilderService.Insert(string name, int index, string text, Ralsanex.Kernos.Framework.Core.Action action)
        {
            Guard.ThrowIfParamNull(name, "name");
            Guard.ThrowIfParamNull(action, "action");
            PageFolderItemID id = new PageFolderItemID(name);
            Guard.ThrowIfTrue(FindPageFolderItem(id) != null, new ArgumentException("A page folder item with this name was already added.", "name"));
            Guard.ThrowIfTrue(index < 0 || index > m_pageFolderItems.Count, new ArgumentOutOfRangeException("index"));
            PageFolderItem item = new PageFolderItem(this, id, action);
            item.Text = text;
            item.Width = SideBarWidth - 8;
            // The title and three items (Setup, Results, Functions) fit the 150 high page folder of 095's layout.
            item.Height = 34;
            m_pageFolderItems.Insert(index, item);
            m_pageFolder.Controls.Add(item);
            // The title stays first.
            m_pageFolder.Controls.SetChildIndex(item, index + 1);
            if (m_pageFolderSelectedIndex >= index)
            {
                m_pageFolderSelectedIndex++;
            }
            return id;
        }

        void IPageFolderBuilderService.Remove(PageFolderItemID id)
        {
            PageFolderItem item = FindPageFolderItem(id);
            if (item == null)
            {
                return;
            }
            int index = m_pageFolderItems.IndexOf(item);
            m_pageFolderItems.RemoveAt(index);
            m_pageFolder.Controls.Remove(item);
            item.Dispose();
            if (m_pageFolderSelectedIndex == index)
            {
                m_pageFolderSelectedIndex = -1;
            }
            else if (m_pageFolderSelectedIndex > index)
            {
                m_pageFolderSelectedIndex--;
            }
        }

        bool IPageFolderItemService.Contains(PageFolderItemID id)
        {
            return FindPageFolderItem(id) != null;
        }

        IActionExecutingPageFolderItem IPageFolderItemService.GetPageFolderItem(PageFolderItemID id)
        {
            PageFolderItem item = FindPageFolderItem(id);
            Guard.ThrowIfTrue(item == null, new ArgumentException("No page folder item with this ID.", "id"));
            return item;
        }

        List<PageFolderItemID> IPageFolderItemService.GetPageFolderItems()
        {
            return m_pageFolderItems.ConvertAll(delegate(PageFolderItem item) { return item.ID; });
        }

        private PageFolderItem FindPageFolderItem(PageFolderItemID id)
        {
            return id == null ? null : m_pageFolderItems.Find(delegate(PageFolderItem item) { return item.ID == id; });
        }

        /// <summary>
        /// Choosing another item draws it in bold and runs its action; -1 chooses none. Clicking an
        /// item chooses it.
        /// </summary>
        public int SelectedIndex
        {
            get { return m_pageFolderSelectedIndex; }
            set
            {
                Guard.ThrowIfTrue(value < -1 || value >= m_pageFolderItems.Count, new ArgumentOutOfRangeException("value"));
                if (value == m_pageFolderSelectedIndex)
                {
                    return;
                }
                m_pageFolderSelectedIndex = value;
                for (int i = 0; i < m_pageFolderItems.Count; i++)
                {
                    m_pageFolderItems[i].Font = new Font(m_pageFolderItems[i].Font, i == value ? FontStyle.Bold : FontStyle.Regular);
                    m_pageFolderItems[i].Selected = i == value;
                }
                if (value >= 0 && m_pageFolderItems[value].Action != null)
                {
                    m_pageFolderItems[value].Action.Execute();
                }
            }
        }

        #endregion

        #region IToolBarItemService

        public bool Contains(ToolBarItemID id)
        {
            return id != null && m_toolBarItems.ContainsKey(id);
        }

        public IActionExecutingToolBarItem GetItem(ToolBarItemID id)
        {
            Guard.ThrowIfFalse(Contains(id), new ArgumentException("No tool bar item with this ID.", "id"));
            return m_toolBarItems[id];
        }

        public ToolBarItemID Add(string name, string text, GridPosition position, Image normalImage, Image pressedImage,
                                 Image disabledImage, Image hoverImage, Ralsanex.Kernos.Framework.Core.Action action)
        {
            Guard.ThrowIfParamNull(name, "name");
            Guard.ThrowIfParamNull(position, "position");
            ToolBarItemID id = new ToolBarItemID(name);
            Guard.ThrowIfTrue(m_toolBarItems.ContainsKey(id), new ArgumentException("A tool bar item with this name was already added.", "name"));
            ToolBarItem item = new ToolBarItem(this, id, action, normalImage, pressedImage, disabledImage, hoverImage);
            item.Text = text;
            item.Row = position.Row;
            item.Column = position.Column;
            item.NumberOfRows = position.NumberOfRows;
            item.NumberOfColumns = position.NumberOfColumns;
            m_toolBarItems.Add(id, item);
            m_toolBar.Controls.Add(item);
            foreach (ToolBarItem placed in m_toolBarItems.Values)
            {
                PlaceToolBarItem(placed);
            }
            return id;
        }

        public ToolBarItemID Add(string name, string text, GridPosition position, Image image, Ralsanex.Kernos.Framework.Core.Action action)
        {
            return Add(name, text, position, image, null, null, null, action);
        }

        public void Remove(ToolBarItemID id)
        {
            ToolBarItem item;
            if (id != null && m_toolBarItems.TryGetValue(id, out item))
            {
                m_toolBarItems.Remove(id);
                m_toolBar.Controls.Remove(item);
                item.Dispose();
            }
        }

        /// <summary>
        /// Places the item's button at its grid cell: row and column count in cells of
        /// GridCellSize, and the item spans its number of rows and columns.
        /// </summary>
        private void PlaceToolBarItem(ToolBarItem item)
        {
            // The columns share the tool bar's width: cells wider than it allows for the columns in use are narrowed.
            int columns = 1;
            foreach (ToolBarItem placed in m_toolBarItems.Values)
            {
                columns = Math.Max(columns, placed.Column + placed.NumberOfColumns);
            }
            int cellWidth = Math.Min(m_gridCellSize.Width, (m_toolBar.Width - m_toolBarLeftMargin) / columns);
            item.SetBounds(m_toolBarLeftMargin + item.Column * cellWidth, item.Row * m_gridCellSize.Height,
                           item.NumberOfColumns * cellWidth, item.NumberOfRows * m_gridCellSize.Height);
        }

        /// <summary>
        /// A tool bar item in radio button mode is the only checked one among them.
        /// </summary>
        private void CheckRadioToolBarItem(ToolBarItem checkedItem)
        {
            foreach (ToolBarItem item in m_toolBarItems.Values)
            {
                if (item != checkedItem && item.RadioButtonMode)
                {
                    item.Checked = false;
                }
            }
        }

        public Size GridCellSize
        {
            get { return m_gridCellSize; }
            set { m_gridCellSize = value; }
        }

        #endregion

        #region IStatusStripService / IApplicationButtonsService

        public StatusStrip MainFormStatusStrip
        {
            get { return m_statusStrip; }
        }

        public Ralsanex.Kernos.Framework.Core.Action InformationButtonAction
        {
            get { return m_applicationButtons.InformationButtonAction; }
            set { m_applicationButtons.InformationButtonAction = value; }
        }

        public Ralsanex.Kernos.Framework.Core.Action KeyboardButtonAction
        {
            get { return m_applicationButtons.KeyboardButtonAction; }
            set { m_applicationButtons.KeyboardButtonAction = value; }
        }

        public ApplicationButtonsMode Mode
        {
            get { return m_applicationButtons.Mode; }
            set { m_applicationButtons.Mode = value; }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_primaryApplicationView != null)
                {
                    m_applicationWorkspaceAreaPanel.Controls.Remove(m_primaryApplicationView.GetControl());
                    m_primaryApplicationView.DestroyView();
                    m_primaryApplicationView = null;
                }
                foreach (string name in m_serviceNames)
                {
                    m_workContext.Services.UnregisterService(name);
                }
                DisableStartButton();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A menu bar button that runs its action when clicked.
        /// </summary>
        private sealed class MenuBarItem : Button, IActionExecutingMenuItem
        {
            private readonly MenuItemID m_id;
            private readonly Ralsanex.Kernos.Framework.Core.Action m_action;

            private bool m_open;

            public MenuBarItem(MenuItemID id, Ralsanex.Kernos.Framework.Core.Action action)
            {
                m_id = id;
                m_action = action;
                Children = new List<MenuBarItem>();
            }

            /// <summary>The items of this group (an item without an action).</summary>
            public List<MenuBarItem> Children { get; private set; }

            /// <summary>Whether the group's items show.</summary>
            public bool Open
            {
                get { return m_open; }
                set
                {
                    m_open = value;
                    foreach (MenuBarItem child in Children)
                    {
                        if (!child.IsDisposed)
                            child.Visible = value;
                    }
                }
            }

            public MenuItemID ID
            {
                get { return m_id; }
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                if (m_action != null)
                    m_action.Execute();
                else
                {
                    Open = !Open;
                    MainForm owner = FindForm() as MainForm;
                    if (owner != null)
                        owner.ShowMenuGroup(this);
                }
            }
        }

        /// <summary>
        /// An item of the page folder: clicking it chooses it. Its back colour is the selected
        /// colour while chosen and the first hover colour under the mouse, when those are set.
        /// </summary>
        private sealed class PageFolderItem : Button, IActionExecutingPageFolderItem
        {
            private readonly MainForm m_owner;
            private readonly PageFolderItemID m_id;
            private Color m_backColor = Color.Empty;
            private Color m_hoverBackColor1 = Color.Empty;
            private Color m_hoverBackColor2 = Color.Empty;
            private Color m_selectedBackColor = Color.Empty;
            private bool m_selected;
            private bool m_hover;

            public PageFolderItem(MainForm owner, PageFolderItemID id, Ralsanex.Kernos.Framework.Core.Action action)
            {
                m_owner = owner;
                m_id = id;
                Action = action;
            }

            public PageFolderItemID ID
            {
                get { return m_id; }
            }

            public Ralsanex.Kernos.Framework.Core.Action Action { get; set; }

            public bool Selected
            {
                get { return m_selected; }
                set { m_selected = value; UpdateBackColor(); }
            }

            Color IActionExecutingPageFolderItem.BackColor
            {
                get { return m_backColor; }
                set { m_backColor = value; UpdateBackColor(); }
            }

            public Color HoverBackColor1
            {
                get { return m_hoverBackColor1; }
                set { m_hoverBackColor1 = value; UpdateBackColor(); }
            }

            public Color HoverBackColor2
            {
                get { return m_hoverBackColor2; }
                set { m_hoverBackColor2 = value; }
            }

            public Color SelectedBackColor
            {
                get { return m_selectedBackColor; }
                set { m_selectedBackColor = value; UpdateBackColor(); }
            }

            public Color SelectedBackColor2 { get; set; }

            private void UpdateBackColor()
            {
                if (m_backColor.IsEmpty && m_hoverBackColor1.IsEmpty && m_selectedBackColor.IsEmpty)
                {
                    // No colour set through the page folder: the item keeps the side bar's.
                    return;
                }
                if (m_selected && !m_selectedBackColor.IsEmpty)
                {
                    BackColor = m_selectedBackColor;
                }
                else if (m_hover && !m_hoverBackColor1.IsEmpty)
                {
                    BackColor = m_hoverBackColor1;
                }
                else
                {
                    BackColor = m_backColor;
                }
            }

            protected override void OnMouseEnter(EventArgs e)
            {
                m_hover = true;
                UpdateBackColor();
                base.OnMouseEnter(e);
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                m_hover = false;
                UpdateBackColor();
                base.OnMouseLeave(e);
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                ((IPageFolderItemService)m_owner).SelectedIndex = m_owner.m_pageFolderItems.IndexOf(this);
            }
        }

        /// <summary>
        /// A tool bar button at its grid cell that runs its action when clicked, drawn with the
        /// image of its state (normal, hover, pressed or checked, disabled).
        /// </summary>
        private sealed class ToolBarItem : Button, IActionExecutingToolBarItem
        {
            private readonly MainForm m_owner;
            private readonly ToolBarItemID m_id;
            private Image m_normalImage;
            private Image m_pressedImage;
            private Image m_disabledImage;
            private Image m_hoverImage;
            private Ralsanex.Kernos.UI.Framework.Controls.ImageAndTextRelation m_imageTextRelation;
            private int m_row;
            private int m_column;
            private int m_numberOfRows = 1;
            private int m_numberOfColumns = 1;
            private bool m_transparentImage;
            private Point m_transparentPixelPosition;
            private bool m_checked;
            private bool m_hover;
            private bool m_pressed;
            private Color m_buttonBorderColor = Color.Empty;
            private Color m_buttonBorderHoverColor = Color.Empty;

            public ToolBarItem(MainForm owner, ToolBarItemID id, Ralsanex.Kernos.Framework.Core.Action action,
                               Image normalImage, Image pressedImage, Image disabledImage, Image hoverImage)
            {
                m_owner = owner;
                m_id = id;
                Action = action;
                m_normalImage = normalImage;
                m_pressedImage = pressedImage;
                m_disabledImage = disabledImage;
                m_hoverImage = hoverImage;
                BackgroundImageLayout = ImageLayout.Stretch;
                UpdateImage();
            }

            public ToolBarItemID ID
            {
                get { return m_id; }
            }

            public Ralsanex.Kernos.Framework.Core.Action Action { get; set; }

            public Ralsanex.Kernos.UI.Framework.Controls.ImageAndTextRelation ImageTextRelation
            {
                get { return m_imageTextRelation; }
                set
                {
                    m_imageTextRelation = value;
                    TextAlign = value == Ralsanex.Kernos.UI.Framework.Controls.ImageAndTextRelation.ImageAboveText ? ContentAlignment.BottomCenter : ContentAlignment.MiddleCenter;
                }
            }

            public int Row
            {
                get { return m_row; }
                set { m_row = value; m_owner.PlaceToolBarItem(this); }
            }

            public int Column
            {
                get { return m_column; }
                set { m_column = value; m_owner.PlaceToolBarItem(this); }
            }

            public int NumberOfRows
            {
                get { return m_numberOfRows; }
                set { m_numberOfRows = value; m_owner.PlaceToolBarItem(this); }
            }

            public int NumberOfColumns
            {
                get { return m_numberOfColumns; }
                set { m_numberOfColumns = value; m_owner.PlaceToolBarItem(this); }
            }

            Image IActionExecutingToolBarItem.Image
            {
                get { return m_normalImage; }
                set { m_normalImage = value; UpdateImage(); }
            }

            public Image PressedImage
            {
                get { return m_pressedImage; }
                set { m_pressedImage = value; UpdateImage(); }
            }

            public Image DisabledImage
            {
                get { return m_disabledImage; }
                set { m_disabledImage = value; UpdateImage(); }
            }

            public Image HoverImage
            {
                get { return m_hoverImage; }
                set { m_hoverImage = value; UpdateImage(); }
            }

            public bool TransparentImage
            {
                get { return m_transparentImage; }
                set { m_transparentImage = value; UpdateImage(); }
            }

            public Point TransparentPixelPosition
            {
                get { return m_transparentPixelPosition; }
                set { m_transparentPixelPosition = value; UpdateImage(); }
            }

            public Color ButtonBackColor
            {
                get { return BackColor; }
                set { BackColor = value; }
            }

            public Color ButtonHoverColor
            {
                get { return FlatAppearance.MouseOverBackColor; }
                set { FlatStyle = FlatStyle.Flat; FlatAppearance.MouseOverBackColor = value; }
            }

            public Color ButtonBorderColor
            {
                get { return m_buttonBorderColor; }
                set { FlatStyle = FlatStyle.Flat; m_buttonBorderColor = value; UpdateBorderColor(); }
            }

            public Color ButtonBorderHoverColor
            {
                get { return m_buttonBorderHoverColor; }
                set { FlatStyle = FlatStyle.Flat; m_buttonBorderHoverColor = value; UpdateBorderColor(); }
            }

            public Size ButtonSize
            {
                get { return Size; }
                set { Size = value; }
            }

            public bool RadioButtonMode { get; set; }

            public bool Checked
            {
                get { return m_checked; }
                set { m_checked = value; UpdateImage(); }
            }

            /// <summary>
            /// Disabled shows the disabled image, pressed or checked the pressed one, hovered the
            /// hover one; a missing image falls back to the normal image.
            /// </summary>
            private void UpdateImage()
            {
                Image image = !Enabled ? m_disabledImage
                              : m_pressed || m_checked ? m_pressedImage
                              : m_hover ? m_hoverImage
                              : null;
                BackgroundImage = WithTransparency(image ?? m_normalImage);
            }

            private Image WithTransparency(Image image)
            {
                Bitmap bitmap = image as Bitmap;
                if (!m_transparentImage || bitmap == null
                    || m_transparentPixelPosition.X >= bitmap.Width || m_transparentPixelPosition.Y >= bitmap.Height)
                {
                    return image;
                }
                Bitmap transparent = new Bitmap(bitmap);
                transparent.MakeTransparent(bitmap.GetPixel(m_transparentPixelPosition.X, m_transparentPixelPosition.Y));
                return transparent;
            }

            private void UpdateBorderColor()
            {
                Color color = m_hover && !m_buttonBorderHoverColor.IsEmpty ? m_buttonBorderHoverColor : m_buttonBorderColor;
                if (!color.IsEmpty)
                {
                    FlatAppearance.BorderColor = color;
                    Invalidate();
                }
            }

            /// <summary>
            /// Mono draws no flat border over a background image, so a button with an image gets
            /// its border colour (the presenters' state colour, e.g. red for lasers on) drawn here.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (BackgroundImage != null && FlatStyle == FlatStyle.Flat && !FlatAppearance.BorderColor.IsEmpty)
                {
                    ControlPaint.DrawBorder(e.Graphics, ClientRectangle, FlatAppearance.BorderColor, ButtonBorderStyle.Solid);
                }
            }

            protected override void OnEnabledChanged(EventArgs e)
            {
                base.OnEnabledChanged(e);
                UpdateImage();
            }

            protected override void OnMouseEnter(EventArgs e)
            {
                base.OnMouseEnter(e);
                m_hover = true;
                UpdateImage();
                UpdateBorderColor();
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                m_hover = false;
                m_pressed = false;
                UpdateImage();
                UpdateBorderColor();
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                m_pressed = true;
                UpdateImage();
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                m_pressed = false;
                UpdateImage();
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                if (RadioButtonMode)
                {
                    Checked = true;
                    m_owner.CheckRadioToolBarItem(this);
                }
                if (Action != null)
                {
                    Action.Execute();
                }
            }
        }

        /// <summary>
        /// The side bar's start button. It shows "Start" or "Stop" in the colours of its state; a
        /// press in the Start state raises StartPressed, in the Stop state StopPressed. With the
        /// automatic transition a two-state button changes state itself when pressed, otherwise
        /// the application sets State.
        /// </summary>
        private sealed class StartButton : Button, IStartButtonService
        {
            private StartButtonSize m_size;
            private StartButtonStyle m_style;
            private StartButtonTransitionMode m_transitionMode;
            private StartButtonState m_state = StartButtonState.Start;
            private Color m_startBackColor = RalsanexColors.StartButtonBackColor;
            private Color m_startForeColor = RalsanexColors.NormalText;
            private Color m_stopBackColor = RalsanexColors.StopButtonBackColor;
            private Color m_stopForeColor = RalsanexColors.HightlightText;

            public event EventHandler StartPressed;
            public event EventHandler StopPressed;

            public StartButton(StartButtonSize size, StartButtonStyle style, StartButtonTransitionMode transitionMode)
            {
                FlatStyle = FlatStyle.Flat;
                Reshape(size, style, transitionMode);
            }

            public void Reshape(StartButtonSize size, StartButtonStyle style, StartButtonTransitionMode transitionMode)
            {
                m_size = size;
                m_style = style;
                m_transitionMode = transitionMode;
                Font = new Font(Font.FontFamily, size == StartButtonSize.Large ? 14f : 10f, FontStyle.Bold);
                UpdateLook();
            }

            /// <summary>
            /// A small button keeps its height whatever height its side bar item sets: the protocol
            /// layouts (095, 112) give it 75 but start the tool bar 3 under a 40 high one (81 + 40 + 3 = 124).
            /// </summary>
            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(x, y, width, m_size == StartButtonSize.Small ? 40 : height, specified);
            }

            public StartButtonSize StartButtonSize
            {
                get { return m_size; }
            }

            public StartButtonStyle StartButtonStyle
            {
                get { return m_style; }
            }

            public StartButtonTransitionMode StartButtonTransitionMode
            {
                get { return m_transitionMode; }
            }

            public Color StartButtonBackColor
            {
                get { return m_startBackColor; }
                set { m_startBackColor = value; UpdateLook(); }
            }

            public Color StartButtonForeColor
            {
                get { return m_startForeColor; }
                set { m_startForeColor = value; UpdateLook(); }
            }

            public Color StopButtonBackColor
            {
                get { return m_stopBackColor; }
                set { m_stopBackColor = value; UpdateLook(); }
            }

            public Color StopButtonForeColor
            {
                get { return m_stopForeColor; }
                set { m_stopForeColor = value; UpdateLook(); }
            }

            public StartButtonState State
            {
                get { return m_state; }
                set { m_state = value; UpdateLook(); }
            }

            private void UpdateLook()
            {
                bool start = m_state == StartButtonState.Start;
                Text = start ? "Start" : "Stop";
                BackColor = start ? m_startBackColor : m_stopBackColor;
                ForeColor = start ? m_startForeColor : m_stopForeColor;
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                bool automatic = m_transitionMode == StartButtonTransitionMode.AutoTransition && m_style == StartButtonStyle.TwoState;
                if (m_state == StartButtonState.Start)
                {
                    if (automatic)
                    {
                        State = StartButtonState.Stop;
                    }
                    if (StartPressed != null)
                    {
                        StartPressed(this, EventArgs.Empty);
                    }
                }
                else
                {
                    if (automatic)
                    {
                        State = StartButtonState.Start;
                    }
                    if (StopPressed != null)
                    {
                        StopPressed(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
