/*
 * Shows an About page in the base form's workspace area, with two buttons stacked to its right:
 * the licence button opens the agreement as a modal popup and OK closes the dialog. The
 * constructor builds the buttons, places the workspace view and registers the page under view id
 * 1. Pressing F1 asks the help service to show the help page.
 */
namespace Ralsanex.Platform.UpdateManager
{
    using System;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;

    public class AboutForm_FTB1 : SingleWorkspaceForm
    {
        private DeckWorkspaceBuilder m_builder = null;
        private EULAForm m_EULAForm = null;

        private readonly System.ComponentModel.IContainer components = null;
        private XButton m_btnLicense;
        private XButton m_btnOk;

        public AboutForm_FTB1( IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder )
            : base( workContext, formWorkspaceBuilder )
        {
            this.InitializeComponent( );

            // The view spans x 6 to 576 and y 6 to 356, which leaves a strip right of x 576 for
            // the buttons.
            this.WorkspaceView.GetControl( ).Size = new System.Drawing.Size( 570, 350 );
            this.WorkspaceView.GetControl( ).Location = new System.Drawing.Point( 6, 6 );

            formWorkspaceBuilder.Controller.AddView( new PageBuilder<AboutViews_FTB1>( this.WorkContext, new ViewID( typeof( AboutViews_v2 ), 1 ) ), new ViewInfo( "About", String.Empty ) );

            // Key preview lets F1 reach the form even when a button has focus.
            this.KeyPreview = true;
            this.KeyUp += new KeyEventHandler( this.AboutForm_KeyUp );
        }

        private void AboutForm_KeyUp( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.F1 && this.WorkContext != null )
            {
                // Show the help page for this form.
                this.WorkContext.Services.GetService<IHelpActivationService>( ApplicationServices.HelpActivationService ).ShowHelpPage( );
            }
        }

        private void m_btnLicense_Click( object sender, EventArgs e )
        {
            if ( this.m_builder == null )
            {
                this.m_builder = new DeckWorkspaceBuilder( new ViewID( typeof( DeckWorkspace ), new ViewContext( "Popup" ) ), false, false );
            }

            if ( this.m_EULAForm == null )
            {
                this.m_EULAForm = new EULAForm( this.WorkContext, this.m_builder );
                this.m_EULAForm.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.EULA_LicenseAgreement;
            }

            // ShowDialog blocks until the popup closes; the popup is then disposed and both fields
            // are cleared, so each click builds a new builder and a new form.
            this.m_EULAForm.ShowDialog( );
            this.m_EULAForm.Dispose( );
            this.m_EULAForm = null;
            this.m_builder = null;
        }

        private void m_btnOk_Click( object sender, EventArgs e )
        {
            this.Close( );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && this.components != null )
            {
                this.components.Dispose( );
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Both buttons sit at x 582 with width 113 and end at 695, inside the 700 client width.
        /// The licence button spans y 275 to 315 and OK spans 320 to 355, inside height 360. The
        /// chained font assignment on OK also sets the form's Font.
        /// </summary>
        private void InitializeComponent( )
        {
            this.SuspendLayout( );
            this.m_btnLicense = new XButton( );
            this.m_btnOk = new XButton( );

            this.m_btnLicense.ControlID = null;
            this.m_btnLicense.ForeColor = System.Drawing.Color.FromArgb( 0, 0, 0 );
            this.m_btnLicense.ImageMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
            this.m_btnLicense.Location = new System.Drawing.Point( 582, 275 );
            this.m_btnLicense.Name = "m_btnLicense";
            this.m_btnLicense.Size = new System.Drawing.Size( 113, 40 );
            this.m_btnLicense.TabIndex = 6;
            this.m_btnLicense.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0 );
            this.m_btnLicense.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.EULA_ViewEULA;
            this.m_btnLicense.TextMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
            this.m_btnLicense.UseVisualStyleBackColor = true;
            this.m_btnLicense.WaitForUpdate = false;
            this.m_btnLicense.WaitForUpdateTimeout = 1000;
            this.m_btnLicense.Click += new EventHandler( this.m_btnLicense_Click );

            this.m_btnOk.ControlID = null;
            this.m_btnOk.ForeColor = System.Drawing.Color.FromArgb( 0, 0, 0 );
            this.m_btnOk.ImageMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
            this.m_btnOk.Location = new System.Drawing.Point( 582, 320 );
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size( 113, 35 );
            this.m_btnOk.TabIndex = 7;
            this.m_btnOk.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.Button_Ok;
            this.m_btnOk.Font = this.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0 );
            this.m_btnOk.TextMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.WaitForUpdate = false;
            this.m_btnOk.WaitForUpdateTimeout = 1000;
            this.m_btnOk.Click += new EventHandler( this.m_btnOk_Click );

            this.ClientSize = new System.Drawing.Size( 700, 360 );
            this.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
            this.Controls.Add( this.m_btnLicense );
            this.Controls.Add( this.m_btnOk );
            this.StartPosition = FormStartPosition.CenterParent;
            this.Padding = new Padding( 10 );
            this.Name = "About";
            this.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About;
            this.ShowInTaskbar = false;
            this.ResumeLayout( false );
        }
    }   
}
