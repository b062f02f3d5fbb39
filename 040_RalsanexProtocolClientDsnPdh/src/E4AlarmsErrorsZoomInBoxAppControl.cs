/*
 * A control that places condensed alarm and error controls inside a zoom-in box and exposes all
 * three through IE4AlarmsErrorsZoomInBoxView. The constructor builds the child controls and
 * registers the two condensed controls with the application control base. The view properties are
 * set only when the base asks to wrap controls into view items, and they are cleared on unwrap.
 * Outside that window, readers such as a presenter get null.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
  using System;
  using System.ComponentModel;
  using Application.FrameworkTypes;
  using Application.UI;

  public class E4AlarmsErrorsZoomInBoxAppControl : ApplicationControl, IE4AlarmsErrorsZoomInBoxView, IApplicationViewContent
  {
    #region Construction

    public E4AlarmsErrorsZoomInBoxAppControl()
    {
      InitializeComponent();

      // Registration has to follow InitializeComponent, because the fields are null until it runs.
      RegisterApplicationControl(m_e4AlarmsCondensedAppControl);
      RegisterApplicationControl(m_e4ErrorsCondensedAppControl);
    }
    #endregion

    #region Implementation of ApplicationControl

    protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
    {
      // Exposes the designer-created controls under their view interfaces; the zoom box is the box
      // that contains the other two.
      E4AlarmsView = m_e4AlarmsCondensedAppControl;
      E4ErrorsView = m_e4ErrorsCondensedAppControl;
      E4ZoomBox = m_zbE4;
    }

    protected override void OnUnwrapControlsFromViewItems()
    {
      // Clearing all three keeps the view from handing out controls after unwrap.
      E4AlarmsView = null;
      E4ErrorsView = null;
      E4ZoomBox = null;
    }
    #endregion

    #region Implementation of IE4AlarmsErrorsZoomInBoxView

    public IE4AlarmsView E4AlarmsView
    {
      get;
      private set;
    }

    public IE4ErrorsView E4ErrorsView
    {
      get;
      private set;
    }

    public IZoomInBox E4ZoomBox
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
      this.m_zbE4 = new ZoomInBox();
      this.m_e4ErrorsCondensedAppControl = new E4ErrorsCondensedAppControl();
      this.m_e4AlarmsCondensedAppControl = new E4AlarmsCondensedAppControl();
      this.m_zbE4.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_zbE4
      // 
      this.m_zbE4.Action = null;
      this.m_zbE4.Controls.Add(this.m_e4ErrorsCondensedAppControl);
      this.m_zbE4.Controls.Add(this.m_e4AlarmsCondensedAppControl);
      this.m_zbE4.ForeColor = System.Drawing.Color.White;
      this.m_zbE4.Location = new System.Drawing.Point(0, 0);
      this.m_zbE4.Margin = new System.Windows.Forms.Padding(0);
      this.m_zbE4.Name = "m_zbE4";
      this.m_zbE4.PaintSelection = false;
      this.m_zbE4.Size = new System.Drawing.Size(135, 130);
      this.m_zbE4.TabIndex = 1;
      // 
      // m_e4ErrorsCondensedAppControl
      // 
      this.m_e4ErrorsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
      this.m_e4ErrorsCondensedAppControl.Location = new System.Drawing.Point(25, 97);
      this.m_e4ErrorsCondensedAppControl.Name = "m_e4ErrorsCondensedAppControl";
      this.m_e4ErrorsCondensedAppControl.Size = new System.Drawing.Size(90, 22);
      this.m_e4ErrorsCondensedAppControl.TabIndex = 1;
      // 
      // m_e4AlarmsCondensedAppControl
      // 
      this.m_e4AlarmsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
      this.m_e4AlarmsCondensedAppControl.Location = new System.Drawing.Point(25, 29);
      this.m_e4AlarmsCondensedAppControl.Name = "m_e4AlarmsCondensedAppControl";
      this.m_e4AlarmsCondensedAppControl.Size = new System.Drawing.Size(90, 62);
      this.m_e4AlarmsCondensedAppControl.TabIndex = 0;
      // 
      // E4AlarmsErrorsZoomInBoxAppControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.Controls.Add(this.m_zbE4);
      this.Name = "E4AlarmsErrorsZoomInBoxAppControl";
      this.Size = new System.Drawing.Size(135, 130);
      this.m_zbE4.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
    /// <summary>
    /// Designer-created children; they are assigned only inside InitializeComponent.
    /// </summary>
    private E4AlarmsCondensedAppControl m_e4AlarmsCondensedAppControl;
    private E4ErrorsCondensedAppControl m_e4ErrorsCondensedAppControl;
    private ZoomInBox m_zbE4;
    #endregion
  }
}
