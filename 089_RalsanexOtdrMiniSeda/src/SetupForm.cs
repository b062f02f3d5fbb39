/*
 * A modal settings dialog that stacks five setup panels in one settings panel and uses a five-item
 * menu list to switch between them, showing only the panel whose index is selected. The
 * constructor creates four panels placed like the designer-made application panel, fills the menu,
 * loads each panel from the given Setup, restores the last tab and then subscribes to the
 * configuration panel's events. When the dialog closes with OK, thresholds, acquisition and
 * preferences are validated in that order. The first failure selects its tab and cancels the
 * close; otherwise every panel is copied back into the Setup, which is written out. The Setup is
 * held in a static field shared by all instances.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ralsanex.Otdr.Seda.AppModel;
using Ralsanex.Kernos.Windows.Forms;
namespace Ralsanex.Otdr.MiniSeda
{
    ///<summary>
    /// Represent the set-up form.
    ///</summary>
	public class SetupForm : Form
	{
		/// <summary>
		/// Set from outside through LastControlLostFocus; btnKbd_Click gives focus back to this
		/// control after showing the on-screen keyboard.
		/// </summary>
		private Control lastControlLostFocus;
		private SetupAcquisitionCtrl setupAcquisition;
		private SetupThresholdsCtrl setupThresholds;
		private SetupPreferencesCtrl setupPreferences;
		private SetupConfigurationCtrl setupConfiguration;
        private System.ComponentModel.IContainer components;
		private Ralsanex.Kernos.Windows.Forms.Button btnKbd;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private HeaderPanel headerPanelTopic;
		private Ralsanex.Kernos.Windows.Forms.ListBox lbxMenu;
		private HeaderPanel headerPanelSettings;
		private SetupApplicationCtrl setupApplication;
		/// <summary>
		/// Static, so every SetupForm instance shares it; InitializeSubControl and UpdateForms
		/// replace it.
		/// </summary>
		public static Setup setup;

		public SetupForm(Setup inSetup)
		{     //
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Centres the form in the primary screen's working area, so it must run after
			// InitializeComponent has set Width and Height; e.g. a working width of 1024 and a
			// form width of 640 give x = 512 - 320 = 192.
			Location = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Width/2 - Width/2,
				Screen.PrimaryScreen.WorkingArea.Height/2 - Height/2);

			// Order matters: the panels and menu items must exist before InitializeSubControl
			// assigns data and sets SelectedIndex, and the handler attached in BuildMenu makes
			// that selection show its panel.
			BuildSetupControl();
			BuildMenu();

			InitializeSubControl(inSetup);
			SetTextProperties();

			// The configuration panel's events lead back into this form: validate, copy panels
			// into the setup, or reload panels from it.
			setupConfiguration.SetupValidation += new EventHandler(setupConfiguration_SetupValidation);
			setupConfiguration.UpdateSetup += new EventHandler(setupConfiguration_UpdateSetup);
			setupConfiguration.UpdateSetupForms += new EventHandler(setupConfiguration_UpdateSetupForms);
		}

		///<summary>
		///set names to controls.
		///</summary>
		private void SetTextProperties()
		{
		}
		///<summary>
		///Update the forms when the setupConfiguration raise an UpdateSetupForms event.
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		private void setupConfiguration_UpdateSetupForms(object sender, EventArgs e)
		{
			// Passes the static setup back in, so the panels are reloaded from the current Setup
			// object, possibly changed by the configuration panel.
			UpdateForms(setup);
		}

		private void setupConfiguration_UpdateSetup(object sender, EventArgs e)
		{
			UpdateSetup();
		}

		private void setupConfiguration_SetupValidation(object sender, EventArgs e)
		{
			// SetupValidation may switch tabs and show errors itself; here the configuration panel
			// is only told that the setup is invalid.
			if(!SetupValidation())
			{
				setupConfiguration.SetInvalidSetup();
			}
		}

		///<summary>
		///set the same size and position from an another control.
		///</summary>
		///<param name="baseControl">The base control which we get the parameters.</param>
		///<param name="newControl">The new control which we set the parameters.</param>
		private void SamePlace(Control baseControl,Control newControl)
		{
			newControl.Location = baseControl.Location;
			newControl.Size = baseControl.Size;
		}
		///<summary>
		///build all sub-User control for each menu item.
		///</summary>
		private void BuildSetupControl()
		{
			setupAcquisition = new SetupAcquisitionCtrl();
			// The designer-placed application panel is the template: each new panel takes its
			// location and size and starts hidden, so all five occupy the same spot.
			SamePlace(setupApplication,setupAcquisition);
			setupAcquisition.Visible = false;
			headerPanelSettings.Controls.Add(setupAcquisition);

			setupThresholds = new SetupThresholdsCtrl();
			SamePlace(setupApplication,setupThresholds);
			setupThresholds.Visible = false;
			headerPanelSettings.Controls.Add(setupThresholds);

			setupPreferences = new SetupPreferencesCtrl();
			SamePlace(setupApplication,setupPreferences);
			setupPreferences.Visible = false;
			headerPanelSettings.Controls.Add(setupPreferences);

			setupConfiguration = new SetupConfigurationCtrl();
			SamePlace(setupApplication,setupConfiguration);
			setupConfiguration.Visible = false;
			headerPanelSettings.Controls.Add(setupConfiguration);
		}
		///<summary>
		///Build the menu for the setupform.
		///</summary>
		private void BuildMenu()
		{
			// Item order fixes the indexes used by ShowTab and SetupValidation: 0 application, 1
			// acquisition, 2 thresholds, 3 preferences, 4 configuration.
			lbxMenu.Items.Clear();

			ListBoxItem lbxItem = new ListBoxItem();
			lbxItem.Text = Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupMenuApplication;
			lbxItem.BackColor = SystemColors.Window;
			lbxMenu.Items.Add(lbxItem);

			lbxItem = new ListBoxItem();
			lbxItem.Text = Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupMenuAcquisition;
			lbxItem.BackColor = SystemColors.Window;
			lbxMenu.Items.Add(lbxItem);

			lbxItem = new ListBoxItem();
			lbxItem.Text = Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupMenuThreshold;
			lbxItem.BackColor = SystemColors.Window;
			lbxMenu.Items.Add(lbxItem);

			lbxItem = new ListBoxItem();
			lbxItem.Text = Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupMenuPreferences;
			lbxItem.BackColor = SystemColors.Window;
			lbxMenu.Items.Add(lbxItem);

			lbxItem = new ListBoxItem();
			lbxItem.Text = Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupMenuConfiguration;
			lbxItem.BackColor = SystemColors.Window;
			lbxMenu.Items.Add(lbxItem);

			lbxMenu.SelectedIndexChanged += new EventHandler(lbxMenu_SelectedIndexChanged);
			// Replaces the Fixed3D border set by the designer.
			lbxMenu.BorderStyle = BorderStyle.FixedSingle;
		}
		///<summary>
		///Show and hide each control when we change the tab.
		///</summary>
		private void lbxMenu_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Hides every panel first so that at most one is visible after ShowTab.
			setupApplication.Visible = false;
			setupAcquisition.Visible = false;
			setupThresholds.Visible = false;
			setupPreferences.Visible = false;
			setupConfiguration.Visible = false;

			ShowTab(lbxMenu.SelectedIndex);
		}
		///<summary>
		///Show the control depending to the index selected.
		///</summary>
		///<param name="index">The index of the menu item to show.</param>
		private void ShowTab(int index)
		{
			// An index of -1 (no selection) or above 4 falls to default and leaves every panel
			// hidden.
			switch(index)
			{
				case 0:
					setupApplication.Visible = true;
					break;
				case 1:
					setupAcquisition.Visible = true;
					break;
				case 2:
					setupThresholds.Visible = true;
					break;
				case 3:
					setupPreferences.Visible = true;
					break;
				case 4:
					setupConfiguration.Visible = true;
					break;
				default:
					break;
			}
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			// Each branch opens the same help file read through RegistryInformations, once for
			// each visible panel.
			Ralsanex.Otdr.Seda.AppModel.RegistryInformations reg = new Ralsanex.Otdr.Seda.AppModel.RegistryInformations();
			if((setupAcquisition != null) && (setupAcquisition.Visible == true))
			{
				Ralsanex.Kernos.Windows.Forms.Help.ShowHelp(this,reg.HelpFile);
			}
			if((setupApplication != null) && (setupApplication.Visible == true))
			{
				Ralsanex.Kernos.Windows.Forms.Help.ShowHelp(this,reg.HelpFile);
			}
			if((setupConfiguration != null) && (setupConfiguration.Visible == true ))
			{
				Ralsanex.Kernos.Windows.Forms.Help.ShowHelp(this,reg.HelpFile);
			}
			if((setupPreferences != null) && (setupPreferences.Visible == true ))
			{
				Ralsanex.Kernos.Windows.Forms.Help.ShowHelp(this,reg.HelpFile);
			}
			if((setupThresholds != null) && (setupThresholds.Visible == true ))
			{
				Ralsanex.Kernos.Windows.Forms.Help.ShowHelp(this,reg.HelpFile);
			}
		}

		private void btnKbd_Click(object sender, EventArgs e)
		{
			// Late-bound COM call: creates the object registered under this ProgID and invokes its
			// public Show method by name through reflection.
			object automation = Activator.CreateInstance(Type.GetTypeFromProgID("TouchIt.Automation"));
			automation.GetType().InvokeMember("Show",
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
				null, automation, null);

			// Clicking the button moves focus to it, so focus is returned to the control that last
			// lost it.
			if (lastControlLostFocus != null)
				lastControlLostFocus.Focus();
		}

		public Control LastControlLostFocus
		{
			get { return lastControlLostFocus; }
			set { lastControlLostFocus = value; }
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Only an OK result triggers validation and saving; Cancel closes without either.
			if ((DialogResult == DialogResult.OK)&&(FormClosing() == false))
				e.Cancel = true;

			base.OnClosing (e);
		}

		private bool FormClosing()
		{
			// ok is never set to false, so a false return comes only from failed validation.
			bool ok = true;
			if (DialogResult == DialogResult.OK)
			
			{
				if (!SetupValidation())
				{
					return (false);
				}
				// Copies all panels into the setup before it is written; SetupValidation has
				// already copied thresholds, acquisition and preferences.
				UpdateSetup();
				try
				{
					// On an IOException a message is shown, but ok stays true, so the dialog still
					// closes; other exception types are not caught here.
					setup.WriteCurrent();
				}
				catch(System.IO.IOException)
				{
					MessageBox.Show(Ralsanex.Otdr.MiniSeda.Properties.Resources.SavingError,
						this.Name, 
						MessageBoxButtons.OK,	
						MessageBoxIcon.Exclamation, 
						MessageBoxDefaultButton.Button1);
				}	
				
				// Kept in a static field so the next SetupForm opens on the same tab.
				Setup.selectedTab = lbxMenu.SelectedIndex;
			}
			return ok;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupForm));
			this.btnKbd = new Ralsanex.Kernos.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.headerPanelTopic = new Ralsanex.Kernos.Windows.Forms.HeaderPanel();
			this.lbxMenu = new Ralsanex.Kernos.Windows.Forms.ListBox();
			this.headerPanelSettings = new Ralsanex.Kernos.Windows.Forms.HeaderPanel();
			this.setupApplication = new SetupApplicationCtrl();
			this.headerPanelTopic.SuspendLayout();
			this.headerPanelSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnKbd
			// 
			this.btnKbd.ActiveBackColor = SystemColors.ControlDark;
			this.btnKbd.ActiveForeColor = SystemColors.ControlText;
			resources.ApplyResources(this.btnKbd, "btnKbd");
			this.btnKbd.BorderColor = SystemColors.ControlDarkDark;
			this.btnKbd.DisabledBorderColor = SystemColors.ControlDark;
			this.btnKbd.Image = ((System.Drawing.Image)(resources.GetObject("btnKbd.Image")));
			this.btnKbd.Name = "btnKbd";
			this.btnKbd.Click += new System.EventHandler(this.btnKbd_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			// 
			// headerPanelTopic
			// 
			resources.ApplyResources(this.headerPanelTopic, "headerPanelTopic");
			this.headerPanelTopic.Controls.Add(this.lbxMenu);
			this.headerPanelTopic.Name = "headerPanelTopic";
			// 
			// lbxMenu
			// 
			resources.ApplyResources(this.lbxMenu, "lbxMenu");
			this.lbxMenu.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbxMenu.ItemHeight = 48;
			this.lbxMenu.Name = "lbxMenu";
			// 
			// headerPanelSettings
			// 
			resources.ApplyResources(this.headerPanelSettings, "headerPanelSettings");
			this.headerPanelSettings.Controls.Add(this.setupApplication);
			this.headerPanelSettings.Name = "headerPanelSettings";
			// 
			// setupApplication
			// 
			resources.ApplyResources(this.setupApplication, "setupApplication");
			this.setupApplication.Name = "setupApplication";
			// 
			// SetupForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.headerPanelTopic);
			this.Controls.Add(this.btnKbd);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.headerPanelSettings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupForm";
			this.headerPanelTopic.ResumeLayout(false);
			this.headerPanelSettings.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		///<summary>
		///initialize the sub forms of the setup form.
		///</summary>
		private void InitializeSubControl(Setup inSetup)
		{
			// The acquisition panel receives two objects, its acquisition settings and the fiber
			// type.
			setup = inSetup;
			setupApplication.SetupApplication = setup.SetupApplication;
			setupAcquisition.SetupAcquisition = setup.SetupAcquisition;
			setupThresholds.SetupThresholds = setup.SetupThresholds;
			setupPreferences.SetupPreferences = setup.SetupPreferences;
			setupAcquisition.SetupFiberType = setup.SetupFiberType;

			// Setting the index fires lbxMenu_SelectedIndexChanged, which shows the restored tab.
			lbxMenu.SelectedIndex = Setup.selectedTab;
		}
		///<summary>
		///update the setup data from the Ctrl.
		///</summary>
		private void UpdateSetup()
		{
			// The fiber type is copied before the acquisition settings.
			setupAcquisition.UpdateSetupFiberType();
			setupAcquisition.UpdateSetup();
			setupThresholds.UpdateSetup();
			setupApplication.UpdateSetup();
			setupPreferences.UpdateSetup();
		}
		///<summary>
		///Update the form value from the setup data.
		///</summary>
		public void UpdateForms(Setup inSetup)
		{
			// Unlike InitializeSubControl, this also calls each panel's UpdateForm to refresh the
			// displayed values, and it leaves the configuration panel and the selected tab
			// unchanged.
			setup = inSetup;

			setupApplication.SetupApplication = setup.SetupApplication;
			setupAcquisition.SetupAcquisition = setup.SetupAcquisition;
			setupThresholds.SetupThresholds = setup.SetupThresholds;
			setupPreferences.SetupPreferences = setup.SetupPreferences;
			setupAcquisition.SetupFiberType = setup.SetupFiberType;
			setupAcquisition.UpdateFormFiberType();
			setupPreferences.UpdateForm(setup.SetupPreferences);
			setupApplication.UpdateForm(setup.SetupApplication);
			setupAcquisition.UpdateForm(setup.SetupAcquisition);
			setupThresholds.UpdateForm(setup.SetupThresholds);
		}
		///<summary>
		///Enabled the ctrl for the intermediate data.
		///</summary>
		public void IntermediateData(bool enabled,bool check)
		{
			setupApplication.EnableIntermediateDataControl(enabled,check);
		}
		///<summary>
		///Validate all the subcontrol presents in the form.
		///</summary>
		///<returns>True if the Setup data are OK.</returns>
		public bool SetupValidation()
		{
			// One ErrorList is shared by the checks. Each passing stage commits its panel into the
			// setup before the next check; the first failing stage selects its menu index (2, 1 or
			// 3) and returns false, so later panels are not checked. The preferences check reports
			// no errors through the list, and no message is shown for it here.
			ErrorList errors = new ErrorList();
			setupThresholds.SetupThresholdsValidation(errors);
			if(!errors.HasError)
			{
				setupThresholds.UpdateSetup();
			}
			else
			{
				// Selecting the index fires the menu handler, which shows the panel holding the
				// errors before the message box appears.
				this.lbxMenu.SelectedIndex = 2;
				MessageForms.ShowErrors(this.Text,errors);
				return false;
			}

			setupAcquisition.SetupAcquisitionValidation(errors);
			if(!errors.HasError)
			{
				setupAcquisition.UpdateSetup();
			}
			else
			{
				this.lbxMenu.SelectedIndex = 1;
				MessageForms.ShowErrors(this.Text,errors);
				return false;
			}
			if(setupPreferences.SetupPreferencesValidation())
			{
				setupPreferences.UpdateSetup();
			}
			else
			{
				this.lbxMenu.SelectedIndex=3;
				return false;
			}
			return true;
		}
	}
}
