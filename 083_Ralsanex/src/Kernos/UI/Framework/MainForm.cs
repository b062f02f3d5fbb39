using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Configuration;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The application's main window, laid out from its configuration: the primary application
    /// workspace, a side bar on the right with the menu bar, tool bar, page folder and information button, an
    /// optional title in the side bar, and a status strip. It offers these to the application as
    /// work-context services (title bar, side bar, menu, tool bar, page folder, status strip, application
    /// buttons, window-procedure hook) and shows the primary workspace when it loads.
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
        private Label m_titleLabel;
        private FlowLayoutPanel m_menuBar;
        private Panel m_toolBar;
        private FlowLayoutPanel m_pageFolder;
        private Label m_pageFolderTitle;
        private int m_pageFolderSelectedIndex = -1;
        private Button m_informationButton;
        private XStatusStrip m_statusStrip;

        private IView m_primaryApplicationView;
        private IMessageFilter m_wndProcMessageFilter;
        private Ralsanex.Kernos.Framework.Core.Action m_informationButtonAction;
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
            m_pageFolder.Visible = false;
            m_pageFolder.Controls.Add(m_pageFolderTitle);

            m_informationButton = new Button();
            m_informationButton.Name = "m_informationButton";
            m_informationButton.Text = "i";
            m_informationButton.Dock = DockStyle.Bottom;
            m_informationButton.Height = 40;
            m_informationButton.Visible = false;
            m_informationButton.Click += new EventHandler(OnInformationButtonClick);

            m_sidePanel = new Controls.NavigableSidePanel();
            m_sidePanel.Name = "m_sidePanel";
            m_sidePanel.Dock = DockStyle.Right;
            m_sidePanel.Width = SideBarWidth;
            m_sidePanel.ZoneNavigationEnabled = false;
            m_sidePanel.Controls.Add(m_informationButton);
            m_sidePanel.Controls.Add(m_toolBar);
            m_sidePanel.Controls.Add(m_pageFolder);
            m_sidePanel.Controls.Add(m_menuBar);
            m_sidePanel.Controls.Add(m_titleLabel);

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
            services.RegisterService(this, typeof(IApplicationButtonsService), ApplicationServices.ApplicationButtonsService);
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
            m_menuBar.SetBounds(0, top + (m_titleLabel.Visible ? m_titleLabel.Height : 0), SideBarWidth, height);
            m_menuBar.Visible = true;
        }

        public void EnableToolBar(int leftMargin, int rightMargin, int top, int height)
        {
            m_toolBarLeftMargin = leftMargin;
            m_toolBar.SetBounds(0, top + (m_titleLabel.Visible ? m_titleLabel.Height : 0), SideBarWidth - rightMargin, height);
            m_toolBar.Visible = true;
        }

        public void EnablePageFolder(int top, int height)
        {
            m_pageFolder.SetBounds(0, top + (m_titleLabel.Visible ? m_titleLabel.Height : 0), SideBarWidth, height);
            m_pageFolder.Visible = true;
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
            Guard.ThrowIfParamNull(action, "action");
            MenuItemID id = new MenuItemID(name);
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
            MenuItemID id = Add(name, text, action);
            MenuBarItem item = m_menuItems[id];
            item.Visible = group.Open;
            group.Children.Add(item);
            m_menuBar.Controls.SetChildIndex(item, m_menuBar.Controls.GetChildIndex(group) + group.Children.Count);
            return id;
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
            MenuItemID id = new MenuItemID(name);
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

        public void NavigateHome()
        {
            foreach (MenuBarItem item in m_menuItems.Values)
            {
                item.Open = false;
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

        public Controls.IMenuItem GetMenuItem(MenuItemID id)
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
            Guard.ThrowIfParamNull(name, "name");
            Guard.ThrowIfParamNull(action, "action");
            PageFolderItem item = new PageFolderItem(this, m_pageFolderItems.Count, action);
            item.Text = text;
            item.Width = SideBarWidth - 8;
            item.Height = 40;
            m_pageFolderItems.Add(item);
            m_pageFolder.Controls.Add(item);
            return new PageFolderItemID(name);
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
                }
                if (value >= 0)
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

        /// <summary>
        /// Places the item's button at its grid cell: row and column count in cells of
        /// GridCellSize, and the item spans its number of rows and columns.
        /// </summary>
        public ToolBarItemID Add(string name, string text, GridPosition position, Image normalImage, Image pressedImage,
                                 Image disabledImage, Image hoverImage, Ralsanex.Kernos.Framework.Core.Action action)
        {
            Guard.ThrowIfParamNull(name, "name");
            Guard.ThrowIfParamNull(position, "position");
            ToolBarItemID id = new ToolBarItemID(name);
            Guard.ThrowIfTrue(m_toolBarItems.ContainsKey(id), new ArgumentException("A tool bar item with this name was already added.", "name"));
            ToolBarItem item = new ToolBarItem(id, action, normalImage, pressedImage, disabledImage, hoverImage);
            item.Text = text;
            item.SetBounds(m_toolBarLeftMargin + position.Column * m_gridCellSize.Width, position.Row * m_gridCellSize.Height,
                           position.NumberOfColumns * m_gridCellSize.Width, position.NumberOfRows * m_gridCellSize.Height);
            m_toolBarItems.Add(id, item);
            m_toolBar.Controls.Add(item);
            return id;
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
            get { return m_informationButtonAction; }
            set
            {
                m_informationButtonAction = value;
                m_informationButton.Visible = value != null;
            }
        }

        private void OnInformationButtonClick(object sender, EventArgs e)
        {
            if (m_informationButtonAction != null)
            {
                m_informationButtonAction.Execute();
            }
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
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A menu bar button that runs its action when clicked.
        /// </summary>
        private sealed class MenuBarItem : Button, Controls.IMenuItem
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
                    Open = !Open;
            }
        }

        /// <summary>
        /// An item of the page folder: clicking it chooses it.
        /// </summary>
        private sealed class PageFolderItem : Button
        {
            private readonly IPageFolderItemService m_pageFolder;
            private readonly int m_index;

            public PageFolderItem(IPageFolderItemService pageFolder, int index, Ralsanex.Kernos.Framework.Core.Action action)
            {
                m_pageFolder = pageFolder;
                m_index = index;
                Action = action;
            }

            public Ralsanex.Kernos.Framework.Core.Action Action { get; private set; }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                m_pageFolder.SelectedIndex = m_index;
            }
        }

        /// <summary>
        /// A tool bar button that runs its action when clicked, drawn with the image of its state
        /// (normal, hover, pressed, disabled).
        /// </summary>
        private sealed class ToolBarItem : Button, IActionExecutingToolBarItem
        {
            private readonly ToolBarItemID m_id;
            private readonly Image m_normalImage;
            private readonly Image m_pressedImage;
            private readonly Image m_disabledImage;
            private readonly Image m_hoverImage;
            private Ralsanex.Kernos.UI.Framework.Controls.ImageAndTextRelation m_imageTextRelation;

            public ToolBarItem(ToolBarItemID id, Ralsanex.Kernos.Framework.Core.Action action,
                               Image normalImage, Image pressedImage, Image disabledImage, Image hoverImage)
            {
                m_id = id;
                Action = action;
                m_normalImage = normalImage;
                m_pressedImage = pressedImage ?? normalImage;
                m_disabledImage = disabledImage ?? normalImage;
                m_hoverImage = hoverImage ?? normalImage;
                BackgroundImageLayout = ImageLayout.Stretch;
                BackgroundImage = m_normalImage;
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

            protected override void OnEnabledChanged(EventArgs e)
            {
                base.OnEnabledChanged(e);
                BackgroundImage = Enabled ? m_normalImage : m_disabledImage;
            }

            protected override void OnMouseEnter(EventArgs e)
            {
                base.OnMouseEnter(e);
                if (Enabled)
                {
                    BackgroundImage = m_hoverImage;
                }
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                BackgroundImage = Enabled ? m_normalImage : m_disabledImage;
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                BackgroundImage = m_pressedImage;
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                if (Action != null)
                {
                    Action.Execute();
                }
            }
        }
    }
}
