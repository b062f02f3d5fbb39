/*
 * Splash form that runs its own message loop on a separate thread. ShowSplash starts that thread
 * and blocks the caller until OnLoad signals that the form has loaded. CloseSplash sends the close
 * back onto the splash thread. The window is a bare fixed-size popup that disposes the background
 * image it was given.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms {
  public class SplashScreen : Form {

     private Thread splashThread = null; // stores the reference to the Splash Thread. used to dispose the splash
     private AutoResetEvent waitHandleFormReady; // Provides an execution lock to wait for the form to load
     private bool shown = false;
     private const uint WS_POPUP = 0x80000000;

     public SplashScreen(string text, Icon icon) : this(text, icon, null) {
     }

     public Form GetForm() {
       return this as Form;
     }

    /// <summary>
    /// A null text becomes empty, and a null icon hides the icon.
    /// </summary>
    public SplashScreen(string text, Icon icon, Image backgroundImage) {
      InitializeComponent();
      Text = text ?? string.Empty;
      Icon = icon;
      ShowIcon = icon != null;
      BackgroundImage = backgroundImage;
    }

    public void ShowSplash() {
      if (!shown) {
        shown = true;
        // The event must exist before the thread starts, because OnLoad sets it. The shown flag
        // turns repeated calls into no-ops.
        waitHandleFormReady = new AutoResetEvent( false );
        // Application.Run shows this form and pumps its messages on the new thread until the form
        // closes.
        splashThread = new Thread( delegate() { Application.Run(this); } ) ;
        splashThread.Start();
        // Wait for the form to load
        waitHandleFormReady.WaitOne();
        waitHandleFormReady.Close();
      }
    }

    public void CloseSplash() {
      if (shown) {
        shown = false;
        // BeginInvoke returns at once, and DoClose then runs on the splash thread.
        BeginInvokeIfRequired(new MethodInvoker(DoClose));
      }
    }

    protected override System.Windows.Forms.CreateParams CreateParams {
      [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
      [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
      [global::System.Diagnostics.DebuggerStepThrough]
      get {
        CreateParams createParams = base.CreateParams;
        // The whole style word is replaced by WS_POPUP, so caption and border bits set by the base
        // are dropped. unchecked is needed because 0x80000000 exceeds int.MaxValue.
        createParams.Style = unchecked((int) WS_POPUP);
        return createParams;
      }
    }

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      // set the event to indicate the form has loaded
      waitHandleFormReady.Set();
    }

    private void DoClose() {
      // Waits 200 ms on the splash thread, then Close ends the Application.Run loop there.
      Thread.Sleep(200);
      Close();
    }

    private void BeginInvokeIfRequired(MethodInvoker delegateToExecute){
      if (this.InvokeRequired) {
        this.BeginInvoke(delegateToExecute);
      } else {
        delegateToExecute();
      }
    }

    protected override void Dispose(bool disposing) {
      // The form owns the background image passed to its constructor and disposes it here.
      if (disposing && BackgroundImage != null) {
        BackgroundImage.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      // 
      // SplashScreen
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.SystemColors.ControlDark;
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.CausesValidation = false;
      this.ClientSize = new System.Drawing.Size(794, 452);
      this.ControlBox = false;
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SplashScreen";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.ResumeLayout(false);

    }
  }

}
