/*
 * Modal dialog that hosts a ThresholdApplyWavelengthPage above a bottom strip of OK and Cancel
 * buttons, and hands a wavelength and threshold configuration to the threshold apply-wavelength
 * presenter. The constructor stores both values, sizes the form, builds the button strip and
 * registers the page as a navigable zone. OnLoad fetches the presenter from the factory, passes it
 * the stored values, then enables zone navigation. OK calls ApplyConfiguration and closes with OK;
 * on an exception it shows ThreadExceptionDialog, and only an Abort from that dialog closes this
 * one.
 */
namespace Ralsanex.Otdr.F200.UI
{
	using System;
	using System.Drawing;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Framework.Controls;
	using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Otdr.F200.UI.Presenter;
    using Ralsanex.Otdr.F200.UI.Service;
	using	View = Ralsanex.Otdr.F200.UI.View;

	/// <summary>
	/// Dialog box responsible for copying the threshold configuration to other wavelengths.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ThresholdApplyWavelengthDialog : WorkspaceForm
    {
		#region Designer Methods

		/// <summary>
		/// Control initialization currently set by designer mode.
		/// </summary>
		private void InitializeDesigner()
		{
				//form
				this.CancelButton			= (System.Windows.Forms.IButtonControl)this.buttonCancel;
				this.ShowInTaskbar			= false;
				this.StartPosition			= System.Windows.Forms.FormStartPosition.CenterParent;
				//
				// ClientSize
				//
				this.ClientSize				= new System.Drawing.Size(282, 290);
		}

		protected override Rectangle InitializeWorkspaceViewBounds()
		{
			Size viewSize = this.ClientSize;
			Rectangle viewBound = base.InitializeWorkspaceViewBounds();
			// The page keeps the base location but is 48 pixels shorter than the client area, the
			// height of the docked button strip; with the 282 by 290 client size it becomes 282 by
			// 242.
			viewBound.Size = new Size(viewSize.Width, viewSize.Height - 48);
			return viewBound;
		}

		#endregion

        /// <summary>
		/// Control initialization.
		/// </summary>
		private void InitializeControl()
		{
			// applyWavelengthDialog
			this.Text								= Properties.Resources.CopyToOtherWavelengths;
			
			// navigableZone
			this.Controls.Add(this.navigableZone);
			
			// NAVIGABLE DEACTIVATE SUPPORT
			this.navigableZone.DisableProcessDialogKey				= false;
			
			this.navigableZone.Dock									= System.Windows.Forms.DockStyle.Bottom;
			this.navigableZone.HighlightColor						= System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(211)), ((System.Byte)(147)));
			this.navigableZone.Left									= 0;
			// Matches the 48 pixels taken off the page height in InitializeWorkspaceViewBounds, so
			// the page height and the strip height add up to the client height.
			this.navigableZone.Height								= 48;
			this.navigableZone.SupportDownKeyNavigation				= true;
			this.navigableZone.SupportLeftKeyNavigation				= true;
			this.navigableZone.SupportRightKeyNavigation			= true;
			this.navigableZone.SupportUpKeyNavigation				= true;
			this.navigableZone.TabIndex								= 0;
			this.navigableZone.Controls.Add(this.buttonOk);
			this.navigableZone.Controls.Add(this.buttonCancel);
			
			// buttonCancel
			this.buttonCancel.DialogResult							= System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Text									= Properties.Resources.ButtonCancel;
			this.buttonCancel.TabIndex								= 2;
			
			// buttonOk
			this.buttonOk.Text										= Properties.Resources.ButtonOk;
			// Only OK has a click handler and it sets DialogResult itself, so the dialog stays
			// open when applying fails, while Cancel closes through its DialogResult alone.
			this.buttonOk.Click										+= new System.EventHandler(this.buttonOk_Click);
			this.buttonOk.TabIndex									= 1;
			
			// NAVIGABLE SUPPORT
			this.navigableZone.ZoneActivationManager				= base.WorkspaceRoot.ZoneActivationManager;
			// Positions come from the zone's current width: Cancel's right edge is 8 pixels from
			// it and OK ends 8 pixels before Cancel, both 96 by 32 and 8 pixels below the strip
			// top.
			this.buttonCancel.Bounds								= new System.Drawing.Rectangle(this.navigableZone.Width - 104, 8, 96, 32);
			this.buttonOk.Bounds									= new System.Drawing.Rectangle(this.navigableZone.Width - 208, 8, 96, 32);
		}

		private NavigableZone navigableZone = new NavigableZone();
		private XButton buttonOk = new XButton();
		private XButton buttonCancel = new XButton();

        /// <summary>
        /// Set in OnLoad and used by the OK handler; if it is null, OK closes with OK without
        /// applying anything.
        /// </summary>
        private IThresholdApplyWavelengthPresenter presenter;
        private IWorkContext mainContext;
        private double wavelength;
        private Configuration.Threshold thresholdConfiguration;
        private System.ComponentModel.IContainer components;

        public ThresholdApplyWavelengthDialog(IWorkContext workContext, double wavelength, Configuration.Threshold thresholdConfiguration) : base(workContext,CreateWorkspace())
        {
            //initialize
            this.mainContext = workContext;
            this.wavelength = wavelength;
            this.thresholdConfiguration = thresholdConfiguration;
			InitializeComponent();
			InitializeDesigner();
            InitializeControl();

			//view registration
			ViewID thresholdApplyWavelengthViewId = new ViewID(typeof(ThresholdApplyWavelengthPage), new ViewContext("thresholdApplyWavelengthViewId"));
			// Registers the page to be built as a navigable zone under the same zone activation
			// manager the button strip uses.
			base.WorkspaceRoot.ViewRegistration.Add(new NavigableZonePageBuilder<ThresholdApplyWavelengthPage>(workContext,thresholdApplyWavelengthViewId,base.WorkspaceRoot.ZoneActivationManager,1,false),new ViewInfo());
        }

        private static WorkspaceBuilder CreateWorkspace()
        {
            return new DeckWorkspaceBuilder( new ViewID(typeof(DeckWorkspace),new ViewContext("thresholdApplyWavelengthDialog")),false,false);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            Factory factory = this.mainContext.Services.GetService<Factory>(Service.Name.PresenterFactory);
            this.presenter = factory.GetPresenter(Presenter.Name.ThresholdApplyWavelength) as IThresholdApplyWavelengthPresenter;
            if (this.presenter != null)
            {
                // If the factory returns no matching presenter, the values are not passed on, but
                // zone navigation below is still enabled.
                this.presenter.Wavelength = this.wavelength;
                this.presenter.ThresholdConfiguration = this.thresholdConfiguration;

            }
            // Enabled after base.OnLoad has run, then the first registered zone is activated.
            this.WorkspaceRoot.ZoneActivationManager.Enabled = true;
			this.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }

        
        
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset in finally, so it is restored whether applying succeeds
                // or fails, and after the error dialog closes.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (this.presenter != null)
                {
                    this.presenter.ApplyConfiguration();
                }
                // Reached only if ApplyConfiguration did not throw; setting DialogResult closes
                // the modal dialog with OK.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;

            }
            catch (Exception ex)
            {
                using (ThreadExceptionDialog tedialog = new ThreadExceptionDialog(this.mainContext,ex))
                {
                    // Abort comes from the error dialog's Quit button, which also sets
                    // Program.QuitOnError, and this dialog then closes with Abort too; Continue
                    // returns Ignore and leaves this dialog open.
                    if (tedialog.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
                    {
                        this.DialogResult = tedialog.DialogResult;
                    }
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// The unmanaged code is released and optionally release the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release 
        /// only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializacion.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = false;
        } // InitializeComponent()
    }
}
