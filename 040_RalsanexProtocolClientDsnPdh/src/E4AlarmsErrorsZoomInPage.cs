/*
 * A page based on AlarmErrorPage that hosts one E4AlarmsErrorsAppControl and exposes it as
 * E4AlarmsErrorsView. The constructor builds the control and registers it with the base. The view
 * property is set on wrap and cleared on unwrap. The designer places the error injection strip
 * below the hosted control.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
  using System.ComponentModel;
  using Application.UI;  
  using Application.Core;

  public class E4AlarmsErrorsZoomInPage : AlarmErrorPage, IE4AlarmsErrorsZoomInView
  {
    #region Construction

    public E4AlarmsErrorsZoomInPage()
    {
      InitializeComponent();

      // Registration must follow InitializeComponent, because the field is null before it runs.
      RegisterApplicationControl(m_e4AlarmsErrorsAppControl);
    }
    #endregion

    #region Implementation of E4AlarmsErrorsZoomInPage

    protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
    {
      // Until this wrap step runs, E4AlarmsErrorsView is null, so presenters reading it earlier
      // get nothing.
      E4AlarmsErrorsView = m_e4AlarmsErrorsAppControl;
    }

    protected override void OnUnwrapControlsFromViewItems()
    {
      E4AlarmsErrorsView = null;
    }
    #endregion

    #region Implementation of IE4AlarmsErrorsZoomInView

    public IE4AlarmsErrorsView E4AlarmsErrorsView
    {
      get;
      private set;
    }
    #endregion

    #region Protected

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Private

    private IContainer components;
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_e4AlarmsErrorsAppControl = new E4AlarmsErrorsAppControl();
      this.SuspendLayout();
      // 
      // m_e4AlarmsErrorsAppControl
      // 
      this.m_e4AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_e4AlarmsErrorsAppControl.Location = new System.Drawing.Point(5, 5);
      this.m_e4AlarmsErrorsAppControl.Name = "m_e4AlarmsErrorsAppControl";
      this.m_e4AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 150);
      this.m_e4AlarmsErrorsAppControl.TabIndex = 2;
      // 
      // E4AlarmsErrorsZoomInPage
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.Controls.Add(this.m_e4AlarmsErrorsAppControl);
      this.ErrorinjectionStripPosition = new System.Drawing.Point(0, 315);
      this.Name = "E4AlarmsErrorsZoomInPage";
      this.Size = new System.Drawing.Size(666, 363);
      this.Controls.SetChildIndex(this.m_e4AlarmsErrorsAppControl, 0);
      this.ResumeLayout(false);

    }

    #endregion
    /// <summary>
    /// Created only inside InitializeComponent.
    /// </summary>
    private E4AlarmsErrorsAppControl m_e4AlarmsErrorsAppControl;
    #endregion
  }
}
