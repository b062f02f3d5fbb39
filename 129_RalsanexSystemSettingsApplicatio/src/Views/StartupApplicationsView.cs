namespace Ralsanex.SystemSettingsApplication.Views
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Platform;
    using SystemSettingsApplication.Properties;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.SystemSettingsApplication.Presenters;

	/// <summary>
	/// StartupApplicationsView class.
	/// </summary>
	public partial class StartupApplicationsView : NavigableZonePage, IStartupApplicationsView
	{
		#region Constants

        /// <summary>
		/// DEFAULT_ROW_HEIGHT
		/// </summary>
        static readonly int DEFAULT_ROW_HEIGHT  = 44;

		#endregion

		#region Fields

		/// <summary>
		/// Blink frequency
		/// </summary>
		private const int _blinkFrequency = 750;

		/// <summary>
		/// Max number of blink
		/// </summary>
		private const int _maxNumberOfBlinks = 50;

        /// <summary>
        /// Storage file name for the startup applications Toolbox
        /// </summary>
        private const string  ToolBoxStartupAppsStorageFileName = "ToolBoxStartupAppsStorage.bin";

        /// <summary>
        /// Presenter of this view
        /// </summary>
        private IStartupApplicationsPresenter presenter;

        /// <summary>
        /// Power notification registration
        /// </summary>
        private PowerNotification powerNotif;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="StartupApplicationsView"/> class.
		/// </summary>
        public StartupApplicationsView()
		{
			InitializeComponent();
            // Keeps the registration so suspend and resume broadcasts reach PowerEvent, which only
            // raises the presenter's resume flag.
            powerNotif = new PowerNotification(PowerNotificationTypes.Power, new PowerEvent(PowerEvent));
            labelModuleName.Visible = true;
            labelModuleName.Text = Resources.DetectingModules;                    
            labelModuleSerial.Text = "";
            // The timer starts before a presenter is set, so its ticks do nothing until Presenter
            // is assigned.
            timerUpdate.Enabled = true;
		}

		#endregion

		#region IStartupApplicationsView Interface members

		/// <summary>
		/// Presenter member
		/// </summary>
        public IStartupApplicationsPresenter Presenter
        {
            set { presenter = value; }
            get { return presenter; }
        }

        /// <summary>
        /// Gets the task view.
        /// </summary>
        /// <returns>StartupApplications page for the respective view</returns>
        public StartupApplicationsView GetView()
        {
            return this;
        }
		/// <summary>
		/// Method call to save in the view to set the AutoStartOnAC value in the User Interface State.
		/// </summary>
		/// <param name="checked">Boolean to set the AutoStartOnAC check box.</param>
        public void SetAutoStartOnAC(CheckState checkState)
		{
			checkBoxPowerOn.CheckState = checkState;
		}

		/// <summary>
		/// Method to call the View to diplay the module name in the task view.
		/// </summary>
		/// <param name="value"></param>
		public void SetModuleName(string value)
		{
			labelModuleName.Text = value;
			labelModuleName.Visible = true;
		}

		/// <summary>
		/// Method to call the View to diplay the module serial number in the task view.
		/// </summary>
		/// <param name="value"></param>
		public void SetModuleSerial(string value)
		{
			labelModuleSerial.Text = value;			
		}

		/// <summary>
		/// Method to call the view to display the module application in the list view.
		/// </summary>
		/// <param name="value"></param>
		public void AddModuleAppItem(XListViewItem item)
		{
            xListViewModuleApps.Items.Add(item);
		}

		/// <summary>
		/// Method to call the view to diplay the module application icon in the image list.
		/// </summary>
		/// <param name="icon"></param>
		public void AddModuleAppIcon(Icon icon)
		{			
			imgAppIcons.Images.Add(icon);
		} 

		/// <summary>
		/// Method to call the view to display the utility applications in the list view.
		/// </summary>
		/// <param name="icon"></param>
		public void AddUtilityAppItem(XListViewItem item)
		{
            xListViewUtilityApps.Items.Add(item);
		}

		/// <summary>
		/// Method to call the view to diplay the utility applications icons in the image list.
		/// </summary>
		/// <param name="icon"></param>
		public void AddUtilityAppIcon(Icon icon)
		{
			imageList1.Images.Add(icon);
		}

		/// <summary>
		/// Method to set the module application items
		/// </summary>
		/// <param name="value"></param>
		public void SetModuleAppItems(ListView.ListViewItemCollection value)
		{
            // Counts the rows added, used below to decide on scrolling and enabling.
            int count = 0;
            // set the controls invisible to prevent screen flashing while updating
            // ex: listview, information label, combobox
            xListViewModuleApps.Visible = false;
            scrollerControlModuleApp.Visible = false;
            xListViewUtilityApps.Visible = false;
            scrollerControlUtilityApp.Visible = false;

            // The list stays disabled unless at least one row is added, so an empty list cannot be
            // used.
            xListViewModuleApps.Enabled = false;
            xListViewModuleApps.ItemHeight = DEFAULT_ROW_HEIGHT;
            xListViewModuleApps.ColumnHeadersHeight = 0;
            xListViewModuleApps.MultiSelectable = false;
            xListViewModuleApps.Selectable = true;
            xListViewModuleApps.CheckBoxes = true;
            xListViewModuleApps.CursorNavigation = true;
            xListViewModuleApps.BackColor = SystemColors.Window;
            xListViewModuleApps.AutoAlternateRowsBackColor = false;
            xListViewModuleApps.AlignmentItems = StringAlignment.Far;
            xListViewModuleApps.ShowGridLines = false;
            xListViewModuleApps.AllowKeypadNavigation = true;
            xListViewModuleApps.SelectItemOnMouseMove = false;

            // add module & utility groupbox widthes and makes it according with the xlistview sub items width
            groupBoxModuleApplication.Width = (groupBoxAutomaticPowerOn.Width - 6)/2;
            // Both group boxes share the power-on box width less a 6 pixel gap; for example a
            // width of 406 gives two boxes of 200.
            groupBoxUtilityApplication.Width = (groupBoxAutomaticPowerOn.Width - 6)/2;

            // groupbox Utility  location
            groupBoxUtilityApplication.Location = new Point(
                groupBoxAutomaticPowerOn.Location.X + groupBoxModuleApplication.Width + 6,
                groupBoxUtilityApplication.Location.Y);

            // xlistview size
            xListViewModuleApps.Width = groupBoxModuleApplication.Width - 11 - 6 - scrollerControlModuleApp.Width;
            // The utility list takes the module list width, so both lists line up at the same
            // width.
            xListViewUtilityApps.Width = xListViewModuleApps.Width;

            // scrollbar controlsize
            scrollerControlModuleApp.Height = xListViewModuleApps.Height;
            // The scroller sits at the right edge of its list, which needs the list width set just
            // above.
            scrollerControlModuleApp.Location = new Point(
                xListViewModuleApps.Location.X + xListViewModuleApps.Width,
                xListViewModuleApps.Location.Y);
            scrollerControlUtilityApp.Height = xListViewUtilityApps.Height;
            scrollerControlUtilityApp.Location = new Point(
                xListViewUtilityApps.Location.X + xListViewUtilityApps.Width,
                xListViewUtilityApps.Location.Y);

            // add the column headers to the usage time listview
            // add icon column header
            XColumnHeader columnHeaderIcon = new XColumnHeader("");
            columnHeaderIcon.Width = 34;
            xListViewModuleApps.Columns.Add(columnHeaderIcon);

            // Add a blank column to add spacing between icon and name
            XColumnHeader columnHeaderSpace = new XColumnHeader("");
            columnHeaderSpace.Width = 40;
            xListViewModuleApps.Columns.Add(columnHeaderSpace);

            // add name column header
            XColumnHeader columnHeaderModuleApp = new XColumnHeader("");
            // The name column fills what remains after the 34 pixel icon and 40 pixel spacer; a
            // 300 pixel list leaves 226.
            columnHeaderModuleApp.Width = xListViewModuleApps.Width - columnHeaderIcon.Width - columnHeaderSpace.Width;
            xListViewModuleApps.Columns.Add(columnHeaderModuleApp);

            XListViewItem item = null;
            XListViewSubItem subItemIcon, subItemName;
            foreach (ListViewItem lvItem in value)  // config file
            {
                // Create the listview item
                item = new XListViewItem("");
                subItemIcon = new XListViewSubItem("");
                subItemName = new XListViewSubItem(lvItem.Text);

                // add sub items
                subItemIcon.Icon = imgAppIcons.Images[lvItem.ImageIndex];
                subItemIcon.IconHorizontalAlignment = HorizontalAlignment.Center;
                item.SubItems.Add(subItemIcon);
                item.SubItems.Add(subItemName);

                // hook
                item.CheckedChanged += new EventHandler(itemModuleApps_CheckedChanged);

                // add tag
                item.Tag = lvItem.Tag; // *.exe name

                // add item
                xListViewModuleApps.Items.Add(item);

                count++;
            }

            // Example: 5 rows of 44 pixels give 219, and the scroller is enabled only if that
            // exceeds the list height.
            int totalRowsHeight = count * xListViewModuleApps.ItemHeight - 1;

            // list view height
            if (totalRowsHeight > xListViewModuleApps.Height)
            {
                scrollerControlModuleApp.Enabled = true;
            }
            else
            {
                scrollerControlModuleApp.Enabled = false;
            }

            if (count > 0)
            {
                xListViewModuleApps.Enabled = true;
            }

		}

		/// <summary>
		/// Method to set the utility application items
		/// </summary>
		/// <param name="value"></param>
		public void SetUtilityAppItems(ListView.ListViewItemCollection value)
		{
            int count = 0;

            xListViewUtilityApps.Enabled = false;
            xListViewUtilityApps.ItemHeight = DEFAULT_ROW_HEIGHT;
            xListViewUtilityApps.ColumnHeadersHeight = 0;
            xListViewUtilityApps.MultiSelectable = false;
            xListViewUtilityApps.Selectable = true;
            xListViewUtilityApps.CheckBoxes = true;
            xListViewUtilityApps.CursorNavigation = true;
            xListViewUtilityApps.BackColor = SystemColors.Window;
            xListViewUtilityApps.AutoAlternateRowsBackColor = false;
            xListViewUtilityApps.AlignmentItems = StringAlignment.Far;
            xListViewUtilityApps.ShowGridLines = false;
            xListViewUtilityApps.AllowKeypadNavigation = true;
            xListViewUtilityApps.SelectItemOnMouseMove = false;        

            // add the column headers to the usage time listview
            // add icon column header
            XColumnHeader columnHeaderIcon = new XColumnHeader("");
            columnHeaderIcon.Width = 34;
            xListViewUtilityApps.Columns.Add(columnHeaderIcon);

            // Add a blank column to add spacing between icon and name
            XColumnHeader columnHeaderSpace = new XColumnHeader("");
            columnHeaderSpace.Width = 40;
            xListViewUtilityApps.Columns.Add(columnHeaderSpace);

            // add name column header
            XColumnHeader columnHeaderModuleApp = new XColumnHeader("");
            // Unlike the module list, no width is set here, so the columns use whatever width the
            // utility list already has.
            columnHeaderModuleApp.Width = columnHeaderModuleApp.Width = xListViewUtilityApps.Width - columnHeaderIcon.Width - columnHeaderSpace.Width;
            xListViewUtilityApps.Columns.Add(columnHeaderModuleApp);

            XListViewItem item = null;
            XListViewSubItem subItemIcon, subItemName;
            foreach (ListViewItem lvItem in value)  // config file
            {
                // Create the listview item
                item = new XListViewItem("");
                subItemIcon = new XListViewSubItem("");
                subItemName = new XListViewSubItem(lvItem.Text);

                // add sub items
                subItemIcon.Icon = imageList1.Images[lvItem.ImageIndex];
                subItemIcon.IconHorizontalAlignment = HorizontalAlignment.Center;
                item.SubItems.Add(subItemIcon);
                item.SubItems.Add(subItemName);

                // hook
                item.CheckedChanged += new EventHandler(itemUtilityApps_CheckedChanged);

                // add tag
                item.Tag = lvItem.Tag; // *.exe name

                // add item
                xListViewUtilityApps.Items.Add(item);

                count++;
            }


            int totalRowsHeight = count * xListViewUtilityApps.ItemHeight - 1;

            // list view height
            if (totalRowsHeight > xListViewUtilityApps.Height)
            {
                scrollerControlUtilityApp.Enabled = true;
            }
            else
            {
                scrollerControlUtilityApp.Enabled = false;
            }

            if (count > 0)
            {
                xListViewUtilityApps.Enabled = true;
            }

            // Both lists are shown again only here, so SetModuleAppItems must be followed by this
            // call or the lists stay hidden.
            xListViewModuleApps.Visible = true;
            scrollerControlModuleApp.Visible = true;
            xListViewUtilityApps.Visible = true;
            scrollerControlUtilityApp.Visible = true;

            // resize check box
            checkBoxPowerOn.Width = groupBoxAutomaticPowerOn.Width - 10;

            // set module name label width
            labelModuleName.Width = xListViewModuleApps.Width + scrollerControlModuleApp.Width
                - labelModuleName.Location.X;
		}

		/// <summary>
		/// Enables/ Disables the application items detection timer.
		/// </summary>
		public bool IsTimerUpdateEnabled 
		{ 
			get { return timerUpdate.Enabled; }
			set { timerUpdate.Enabled = value; }
		}

		#endregion

        /// <summary>
        /// Returns the list items list in Module App listview.
        /// </summary>
        /// <returns></returns>
        public XListViewItemCollection GetModuleAppsItemCollection()
        {
            return xListViewModuleApps.Items;
        }

        /// <summary>
        /// Returns the list items list in utility App listview.
        /// </summary>
        /// <returns></returns>
        public XListViewItemCollection GetUtilityAppsItemCollection()
        {
            return xListViewUtilityApps.Items;
        }

        /// <summary>
        /// Method to detect the available applications periodically.
        /// It also checks for the resume state and resets the resume state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            if (presenter != null)
            {
                // to handle the resumption 
                if (presenter.GetResumeStatus())
                {
                    // The flag is cleared first so that a tick during detection does not start a
                    // second pass.
                    presenter.SetResumeStatus(false);

                    // disable the timer untill detection is done
	                timerUpdate.Enabled = false;
                    
                    // everything is related to the module detection
                    // so basically initialize the scanning module parameter again
	                labelModuleName.Visible = true;
	                labelModuleName.Text = Resources.DetectingModules;                        
	                labelModuleSerial.Text = "";

	                // Items from before the sleep are cleared, so rows are rebuilt only from the
	                // new detection.
	                xListViewModuleApps.Items.Clear();
	                xListViewUtilityApps.Items.Clear();
	                xListViewModuleApps.Enabled = false;
                    xListViewUtilityApps.Enabled = false;

                    // Thread for 5 Secs to make sure that config is sent after 5 secs 
                    System.Threading.Thread.Sleep(5000);

                    presenter.StartDetection();

                    // re-enable the timer
                    timerUpdate.Enabled = true;
                }
                // Runs on every tick, so the check box follows the stored value; setting it raises
                // CheckStateChanged, which saves it again.
                checkBoxPowerOn.CheckState = presenter.LoadAutoStartOnAC();
            }
        }

        /// <summary>
        /// checkbox auto start on changed event.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void checkBoxPowerOn_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (presenter != null)
            {
                // Without a presenter the change is shown but not saved.
                presenter.SaveAutoStartOnAC(checkBoxPowerOn.CheckState);
            }
        }


        /// <summary>
        /// module application check box item change event handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemModuleApps_CheckedChanged(object sender, System.EventArgs e)
        {
            XCheckBox currentXCheckBox = (XCheckBox)sender;

            XCheckedListViewItemCollection checkedItems = xListViewModuleApps.CheckedItems;

            // allow only one check at a time
            if ((currentXCheckBox.Checked) && (checkedItems.Count > 1))
            {
                foreach (XListViewItem lvi in checkedItems)
                {
                    // Each uncheck raises this handler again; since the box is then unchecked,
                    // those calls only save and refresh.
                    lvi.Checked = false;
                }
                currentXCheckBox.Checked = true;
            }

            if (presenter != null)
            {
                // Saves after every change, including each inner uncheck from the loop above.
                presenter.SaveStartupAppsSettings();
            }

            // it's needed to refresh the list view to make it draw checkboxes correctly, when user selects
            // a check box by clicking it
            xListViewModuleApps.Refresh();
        }

        /// <summary>
        /// utility application check box item change event handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemUtilityApps_CheckedChanged(object sender, System.EventArgs e)
        {
            if (presenter != null)
            {
                presenter.SaveStartupUtilityAppsSettings();
            }

            // it's needed to refresh the list view to make it draw checkboxes correctly, when user selects
            // a check box by clicking it
            xListViewUtilityApps.Refresh();
        }

        /// <summary>
        /// PowerEvent handler
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private bool PowerEvent(PowerBroadcastStatus status)
        {
            // Is system resuming? set the resume variable in the UI intter state.
            switch (status)
            {
                // All three resume kinds set the same flag; suspend and other statuses are
                // ignored.
                case PowerBroadcastStatus.ResumeCritical:
                case PowerBroadcastStatus.ResumeSuspend:
                case PowerBroadcastStatus.ResumeAutomatic:
                    if (presenter != null)
                    {
                        presenter.SetResumeStatus(true);
                    }
                    break;
            }

            // Always returns true, whatever the status.
            return true;
        }

        /// <summary>
        /// Resizes startap applications innter content panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartupApplicationsView_Resize(object sender, EventArgs e)
        {
            // resize the group box based on the width of the available panel
            groupBoxModuleApplication.Left = 8;
            // Two boxes split the panel width less 24 pixels of margins and gap; a 424 pixel panel
            // gives two boxes of 200, the second starting at 216.
            groupBoxModuleApplication.Width = (panelStartupApplications.Width - 24 )/2;
            groupBoxUtilityApplication.Left = groupBoxModuleApplication.Width + 16;
            groupBoxUtilityApplication.Width = groupBoxModuleApplication.Width;
        }
	}
}
