/*
 * A group box whose caption line holds a check box. The inner XCheckBox sits at the top edge and
 * copies the box's text, colors and font whenever they change; it also supplies the Checked value
 * and the CheckedChanged event. The box takes part in control registration by passing itself and
 * its control ID to a registration object and tracking whether it is registered. It also gives the
 * inner check box a registration name nested under its own.
 */
namespace Ralsanex.Kernos.Windows.Controls {
  using System;
  using System.Windows.Forms;
  using System.Drawing;
  using System.ComponentModel;
  using Ralsanex.Kernos.UI.Automation;

  [System.ComponentModel.DefaultProperty("Checked"),
  System.ComponentModel.DefaultEvent("CheckedChanged")]
  public class XCheckGroupBox:GroupBox, IAvsCheckBox {
    private System.ComponentModel.IContainer components;

    private XCheckBox m_checkBox;
    private AvsControlID m_avsControlId;
    private bool m_isRegister;
    private EventHandler m_disconnectedEvent;

    protected override void Dispose( bool disposing ) {
      if ( disposing ) {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region IAvsControl Members

    IAvsControlID IAvsControl.ControlID {
      get { 
        return m_avsControlId; 
      }
      set{ 
        m_avsControlId = (AvsControlID)value; 
      }
    }

    void IAvsControl.Flash() {
      throw new NotImplementedException();
    }

    #endregion

    /// <summary>
    /// The check box starts with the box's current colors and font and the plain name "CheckBox";
    /// setting Parent puts it among this box's child controls.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();

      m_checkBox            = new XCheckBox();
      m_checkBox.BackColor  = this.BackColor;
      m_checkBox.ForeColor  = this.ForeColor;
      m_checkBox.Font       = this.Font;
      m_checkBox.Location   = new System.Drawing.Point( 6, 0 );
      m_checkBox.AvsRegistrationName = "CheckBox";

      m_checkBox.Parent     = this;
    }
	
    public XCheckGroupBox() {
      InitializeComponent();
    }
    #region Load/Unload Section

    #region IAvsControlRegistrationEntry Members

    /// <summary>
    /// Registering twice does nothing. The null check sits inside that branch, so a null
    /// registration throws only while the box is not yet registered, unlike Unregister, which
    /// always checks.
    /// </summary>
    void IAvsControlRegistrationEntry.Register( IAvsControlRegistration registration )
    {
      if (m_isRegister==false) {
        if( null == registration ) {
          throw new ArgumentNullException ("registration","Instance of IAvsControlRegistration cannot be NULL");
        }
        registration.RegisterControl( m_avsControlId, this );
        m_isRegister = true;
      }
    }

    void IAvsControlRegistrationEntry.Unregister( IAvsControlRegistration registration )
    {
      if( null == registration ) {
        throw new ArgumentNullException ("registration","Instance of IAvsControlRegistration cannot be NULL");
      }
      if (m_isRegister) {
        registration.UnregisterControl( m_avsControlId );
        m_isRegister = false;
      }
    }

    #endregion

    private string m_avsRegistrationName;

    public string AvsRegistrationName {
      get {
        return m_avsRegistrationName;
      }
      // For a name of "Options" the inner check box gets "Options.CheckBox"; a null name gives
      // ".CheckBox".
      set {
        m_avsRegistrationName = value;
        // Apply the registration namespace to the subordinate control
        m_checkBox.AvsRegistrationName = string.Format("{0}.{1}", m_avsRegistrationName, "CheckBox");
      }
    }

   private bool m_avsExcluded = false;

    [DefaultValue (false)]
    public bool AvsExcluded {
      get {
        return m_avsExcluded;
      }
      set {
        m_avsExcluded = value;
      }
    }

    bool IAvsControlRegistrationEntry.Connected{
      get { return m_isRegister; }
    }

    event EventHandler IAvsControlRegistrationEntry.Disconnected{
      add{ m_disconnectedEvent += value; }
      remove{ m_disconnectedEvent -= value; }
    }

    #endregion
    #region IAvsCheckBox Members

    [DefaultValue( false )]
    public bool Checked {
      get {
        return m_checkBox.Checked;
      }
      set {
        m_checkBox.Checked = value;
      }
    }


    /// <summary>
    /// The check box text and width are updated before the base call, so TextChanged handlers
    /// already see the resized check box.
    /// </summary>
    protected override void OnTextChanged (EventArgs e) {
      m_checkBox.Text = this.Text;
      this.SetCheckboxWidthBasedOnTextLenght();
      base.OnTextChanged (e);
    }

    /// <summary>
    /// Reading Handle creates the check box window if needed. The width is the measured text width
    /// truncated, plus 28 pixels; for example, text measuring 60.4 gives 60 + 28 = 88.
    /// </summary>
    private void SetCheckboxWidthBasedOnTextLenght(){
      using ( Graphics g = Graphics.FromHwnd( m_checkBox.Handle ) ) {
        SizeF sizeF = g.MeasureString(m_checkBox.Text, m_checkBox.Font);
        m_checkBox.Width = (int)sizeF.Width + 28;
      }
    }

    protected override void OnBackColorChanged(EventArgs e) {
      base.OnBackColorChanged (e);
      m_checkBox.BackColor  = this.BackColor;
    }

    protected override void OnForeColorChanged(EventArgs e) {
      base.OnForeColorChanged (e);
      m_checkBox.ForeColor  = this.ForeColor;
    }

    protected override void OnFontChanged(EventArgs e) {
      base.OnFontChanged (e);
      m_checkBox.Font       = this.Font;
    }

    /// <summary>
    /// Subscriptions go straight to the inner check box, so it raises CheckedChanged rather than
    /// this group box.
    /// </summary>
    public event EventHandler CheckedChanged {
      add {
        m_checkBox.CheckedChanged += value;
      }
      remove {
        m_checkBox.CheckedChanged -= value;
      }
    }

    #endregion

    #region IAvsControl Members

    bool IAvsControl.Enabled{
      get{ return Enabled; }
    }

    bool IAvsControl.Visible{
      get{return Visible; }
    }

    #endregion
  }
}
