/*
 * Turns a panel into a keyboard navigation zone: arrow keys move a highlighted focus among its
 * navigable descendants, Enter starts edit mode on the focused control, and an external activation
 * manager decides which zone is active. Keys arrive through ProcessDialogKey and through
 * KeyDown/KeyUp of the top-level form; both paths check activation, offer the key to the focused
 * control's key listener, then route arrows to ProcessArrowKey and Enter to ProcessEnterKey.
 * Per-control behaviour comes from INavigableControl entries in m_managedControls. SetFocusControl
 * and HideControlSelection keep the highlight in step with m_focusControl, while three edit fields
 * track the control in edition.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.Kernos.Windows.Controls
{
  [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
  [Designer("System.Windows.Forms.Design.UserControlDocumentDesigner, System.Design, "+
                 "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
              typeof(IRootDesigner))]
  [ToolboxItem (true)]
  public class NavigableZone :
    XPanel,
    IActivableZone, IFocusObserver, IEditionObserver
  {
    #region Events
    /// <summary>
    /// Raised by ProcessArrowKey before focus moves; a handler receives the proposed move and the
    /// zone then focuses whatever NextFocusedControl holds, or stays put if it is null.
    /// </summary>
    public event NavigationOperationEventHandler OverrideNavigationOperation;
    #endregion //Events

    #region Members
    /// <summary>
    /// The control currently highlighted by the zone; it can sit at any depth below the zone, not
    /// only as a direct child.
    /// </summary>
    private Control m_focusControl;                                      // 'm_' Stands for member.
    private bool m_isActivated;
    private IZoneActivationManager m_zoneActivationManager;
    private int m_zonePriority;
    private bool m_isControlInEdition;
    /// <summary>
    /// Set when EnterEditModeOnKeyDown asks to finish entering edit mode on key release;
    /// OnParentFormKeyUp consumes it on Return and clears it on every key up while activated.
    /// </summary>
    private bool m_waitingKeyUpForEdition;
    /// <summary>
    /// Per-control behaviour keyed by control; every Get* helper returns null for controls missing
    /// here, and such controls fall back to TabStop for navigation.
    /// </summary>
    private Dictionary<Control, INavigableControl> m_managedControls = new Dictionary<Control, INavigableControl>();
    private IEditableControl m_editableControlInEdition;
    /// <summary>
    /// Remembered separately from m_focusControl so ProcessDialogKey can cancel edition when focus
    /// moves to another control of the same zone.
    /// </summary>
    private Control m_controlInEdition;
    private bool m_isListeningToFormKeyEvents;
    /// <summary>
    /// The form whose key events are subscribed; kept so OnParentChanged and Dispose unsubscribe
    /// from the same instance even after the parent chain changes.
    /// </summary>
    private Form m_listenedForm;
    private System.Drawing.Color m_hightlightColor = RalsanexColors.DarkHoverBackColor;
    private AlphaAnimation m_controlAnimation;
    private bool m_zoneSelectionUserPaint;
    /// <summary>
    /// Tracks whether RegisterZone was called on the current manager, so the setter and Dispose
    /// unregister only once.
    /// </summary>
    private bool m_isZoneRegistered = false;
    private bool m_disableProcessDialogKey = false;
    private System.ComponentModel.IContainer components;
    #endregion //Members

    #region Constructors
    public NavigableZone()
    {
      InitializeComponent();
      ZoneNavigationEnabled = true;
      // Each animation frame invalidates the outline area around the focus control, and OnPaint
      // reads AlphaLevel to draw it.
      m_controlAnimation = new AlphaAnimation(
        new List<int>(new int[] { 60 }), 400);
      this.ControlAnimation.ProcessFrame += m_controlAnimation_ProcessFrame;
    }
    #endregion //Constructors

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }

    internal bool InternalProcessDialogKeys(Keys keyData)
    {
      return this.ProcessDialogKey(keyData);
    }
    /// <summary>
    /// Order of checks matters: the disable flag wins, then an enabled manager blocks keys while
    /// the zone is inactive, then edition is cancelled if focus moved, and only then are keys
    /// consumed or routed.
    /// </summary>
    protected override bool ProcessDialogKey(Keys keyData)
    {
      if(m_disableProcessDialogKey)
      {
        return false;
      }

      // With an enabled manager an inactive zone returns false and lets the key go elsewhere; with
      // no manager or a disabled one the standard WinForms handling runs.
      if (this.ZoneActivationManager != null &&
          this.ZoneActivationManager.Enabled)
      {
        if (!m_isActivated)
        {
          return false;
        }
      }
      else
      {
        // If no activation manager, we should not prevent navigation.. it might provoke infinite loop
        // when clicking with mouse the NavigableZone located at the top left.
        return base.ProcessDialogKey(keyData);
      }

      // Edition belongs to one control; once focus has moved to a different control the edit state
      // is dropped without calling CancelEdition.
      if(m_isControlInEdition &&
          m_focusControl != null &&
          m_controlInEdition != null &&
          (object)m_controlInEdition != m_focusControl)
      {
        //Cancel edition.. we are navigating in another control of the same zone.
        m_controlInEdition = null;
        m_isControlInEdition = false;
      }

      // Tab's enum value equals LButton | Back, so the first comparison is Shift+Tab; both Tab
      // directions are consumed and never leave the zone.
      if (keyData == (Keys.LButton | Keys.Back | Keys.Shift) ||
          keyData == Keys.Tab)
      {
        return true;
      }

      if (keyData == Keys.Space)
      {
        return true;
      }

      if (this.ProcessKeyListener(keyData))
      {
        return true;
      }

      // Arrows and Enter are matched against the full keyData, so with Shift held they miss these
      // cases and fall through to the base handler.
      if ((keyData & (Keys.Control | Keys.Alt)) == 0)
      {
        switch (keyData)
        {
          case Keys.Left:
          case Keys.Up:
          case Keys.Right:
          case Keys.Down:
            return this.ProcessArrowKey(keyData);

          case Keys.Enter:
            return this.ProcessEnterKey();
        }
      }
      return base.ProcessDialogKey(keyData);
    }

    /// <summary>
    /// The top-level form usually exists only once the control is created, so subscription is
    /// attempted here and again whenever the parent changes.
    /// </summary>
    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      TryRegisterToFormKeyEvents();
    }
    protected override void OnParentChanged(EventArgs e)
    {
      base.OnParentChanged(e);
      // Moving to another form drops the old subscription first, so the zone never listens to two
      // forms.
      if (m_isListeningToFormKeyEvents && (object)m_listenedForm != this.TopLevelControl)
      {
        UnregisterFromFormKeyEvents();
      }
      if (!m_isListeningToFormKeyEvents)
      {
        TryRegisterToFormKeyEvents();
      }
    }
    /// <summary>
    /// This subscribes once, to the top-level form found. The cast throws if the
    /// top-level control is not a Form. KeyPreview is forced on so the form raises KeyDown and
    /// KeyUp before its child controls handle them.
    /// </summary>
    private void TryRegisterToFormKeyEvents()
    {
      if (m_isListeningToFormKeyEvents)
      {
        return;
      }
      Form topLevelFormControl = (Form)this.TopLevelControl;
      if (topLevelFormControl != null)
      {
        m_isListeningToFormKeyEvents = true;
        m_listenedForm = topLevelFormControl;
        topLevelFormControl.KeyPreview = true;
        topLevelFormControl.KeyDown += new System.Windows.Forms.KeyEventHandler(OnParentFormKeyDown);
        topLevelFormControl.KeyUp += new KeyEventHandler(OnParentFormKeyUp);
      }
    }

    /// <summary>
    /// Safe to call repeatedly; the listening flag is reset even when no form was stored.
    /// </summary>
    private void UnregisterFromFormKeyEvents()
    {
      if (m_listenedForm != null)
      {
        m_listenedForm.KeyDown -= OnParentFormKeyDown;
        m_listenedForm.KeyUp -= OnParentFormKeyUp;
        m_listenedForm = null;
      }
      m_isListeningToFormKeyEvents = false;
    }

    /// <summary>
    /// Only direct children are hooked here; their GotFocus routes into NotifyFocusChange.
    /// </summary>
    protected override void OnControlAdded(ControlEventArgs e)
    {
      base.OnControlAdded(e);
      e.Control.GotFocus += OnControlGotFocus;
    }

    protected override void OnControlRemoved(ControlEventArgs e)
    {
      e.Control.GotFocus -= OnControlGotFocus;
      base.OnControlRemoved(e);
    }

    /// <summary>
    /// Draws the highlight only for an activated zone whose focus control is a direct child without
    /// its own selection painter; nested controls are highlighted by their containers or painters.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (m_focusControl == null)
      {
        return;
      }
      if (!m_isActivated)
      {
        return;
      }
      // A present but disabled manager hides the outline; with no manager at all the outline is
      // still drawn.
      if(m_zoneActivationManager != null &&
        !m_zoneActivationManager.Enabled)
      {
        return;
      }
      if ((object)m_focusControl.Parent == this)
      {
        ISelectionPainter painter = GetSelectionPainter(m_focusControl);
        if (painter == null)
        {
          // The alpha comes from the running animation, so the outline fades while HighlightColor
          // keeps its RGB.
          Color color = Color.FromArgb(ControlAnimation.AlphaLevel, m_hightlightColor);
          Rectangle zoneRect = m_focusControl.Bounds;
          using (Pen pen = new Pen(color, 2f))
          {
            var oldSmoothing = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Rectangle rect = zoneRect;
            // The four lines sit one pixel outside Bounds; for Bounds (10,10,50,20) they run along
            // x=9, x=61, y=9 and y=31, and a rectangle is also drawn on Bounds itself.
            e.Graphics.DrawLine(pen, zoneRect.X - 1, zoneRect.Y - 1, zoneRect.X - 1, zoneRect.Y + zoneRect.Height + 1);
            e.Graphics.DrawLine(pen, zoneRect.X + zoneRect.Width + 1, zoneRect.Y - 1, zoneRect.X + zoneRect.Width + 1, zoneRect.Y + zoneRect.Height + 1);
            e.Graphics.DrawLine(pen, zoneRect.X - 1, zoneRect.Y - 1, zoneRect.X + zoneRect.Width + 1, zoneRect.Y - 1);
            e.Graphics.DrawLine(pen, zoneRect.X - 1, zoneRect.Y + zoneRect.Height + 1, zoneRect.X + zoneRect.Width + 1, zoneRect.Y + zoneRect.Height + 1);
            e.Graphics.DrawRectangle(pen, rect);
            e.Graphics.SmoothingMode = oldSmoothing;
          }
        }
      }
    }

    private void m_controlAnimation_ProcessFrame
    (object sender,AlphaAnimationEventArgs args)
    {
      if (m_focusControl != null)
      {
        Rectangle rect = m_focusControl.Bounds;
        // Inflating by 2 covers the outline drawn one pixel outside with a 2px pen: Bounds
        // (10,10,50,20) becomes (8,8,54,24), reaching x=62.
        rect.Inflate(2, 2);
        this.Invalidate(rect);
      }
    }

    #region Methods
    /// <summary>
    /// Returns false to let the focused control handle Enter itself while it is already editing;
    /// otherwise selects a control if none, gives it real focus and starts edition when the control
    /// has an editable part.
    /// </summary>
    private bool ProcessEnterKey()
    {
      if (m_isControlInEdition &&
          m_focusControl != null &&
          m_managedControls.ContainsKey(m_focusControl) &&
          m_managedControls[m_focusControl].EditableControl != null)
      {
        return false; //Leave the control to do its own job.
      }

      if (m_focusControl == null)
      {
        SelectFirstControl();
      }

      // Ensuring the focus control gets focus to activate its editor.
      if (m_focusControl != null && m_focusControl.Focused)
      {
        Focus();
      }

      if (m_focusControl == null)
      {
        return false;
      }
      m_focusControl.Focus();

      // Checked again because Focus can raise focus events that run back into this zone's handlers
      // before returning.
      if (m_focusControl == null)
        return false;

      if (m_managedControls.ContainsKey(m_focusControl))
      {
        INavigableControl controlManager = m_managedControls[m_focusControl];
        if (controlManager.EditableControl != null)
        {
          m_isControlInEdition = true;
          // The previous editable control is unsubscribed before replacing it, so
          // OnEndControlEdition is never attached to two editors.
          if (m_editableControlInEdition != null)
          {
            m_editableControlInEdition.EndEditMode -= OnEndControlEdition;
          }
          m_editableControlInEdition = controlManager.EditableControl;
          m_controlInEdition = m_focusControl;
          m_editableControlInEdition.EndEditMode += OnEndControlEdition;
          // When this returns true the edit start is completed by EnterEditModeOnKeyUp on the
          // Return key release in OnParentFormKeyUp.
          m_waitingKeyUpForEdition = m_editableControlInEdition.EnterEditModeOnKeyDown();
        }
      }
      return true;
    }

    /// <summary>
    /// Returns true only when the focus control's registered listener claims the key, after letting
    /// it process the key.
    /// </summary>
    private bool ProcessKeyListener(Keys key)
    {
      if (m_focusControl != null)
      {
        IKeyListener listener = GetKeyListener(m_focusControl);
        if (listener != null && listener.IsKeyHandled(key))
        {
          listener.ProcessKey(key);
          return true;
        }
      }
      return false;
    }

    private bool m_supportLeftKeyNavigation = true;
    public bool SupportLeftKeyNavigation
    {
      get { return m_supportLeftKeyNavigation; }
      set { m_supportLeftKeyNavigation = value; }
    }

    private bool m_supportRightKeyNavigation = true;
    public bool SupportRightKeyNavigation
    {
      get { return m_supportRightKeyNavigation; }
      set { m_supportRightKeyNavigation = value; }
    }

    private bool m_supportUpKeyNavigation = true;
    public bool SupportUpKeyNavigation
    {
      get { return m_supportUpKeyNavigation; }
      set { m_supportUpKeyNavigation = value; }
    }

    private bool m_supportDownKeyNavigation = true;
    public bool SupportDownKeyNavigation
    {
      get { return m_supportDownKeyNavigation; }
      set { m_supportDownKeyNavigation = value; }
    }

    /// <summary>
    /// Returns false only for a non-arrow key or a direction switched off by its Support flag; a
    /// supported arrow returns true even when no target control is found.
    /// </summary>
    private bool ProcessArrowKey(Keys key)
    {
      bool updateFocusControl = false;
      bool changeControl = false;
      INearestControlFinderStrategy searchStrategy = null;
      NavigationDirection navDirection = NavigationDirection.Right;

      if (key == Keys.Up && m_supportUpKeyNavigation)
      {
        navDirection = NavigationDirection.Up;
        updateFocusControl = true;

        if (m_supportUpKeyNavigation)
        {
          // Up and Left strategies receive the zone's height or width, while Down and Right
          // strategies are built without arguments.
          searchStrategy = new UpDirectionSearchStrategy(this.Height);
          changeControl = true;
        }
      }
      else if (key == Keys.Down && m_supportDownKeyNavigation)
      {
        updateFocusControl = true;
        navDirection = NavigationDirection.Down;

        if (m_supportDownKeyNavigation)
        {
          searchStrategy = new DownDirectionSearchStrategy();
          changeControl = true;
        }
      }
      else if (key == Keys.Left && m_supportLeftKeyNavigation)
      {
        updateFocusControl = true;
        navDirection = NavigationDirection.Left;

        if (m_supportLeftKeyNavigation)
        {
          searchStrategy = new LeftDirectionSearchStrategy(this.Width);
          changeControl = true;
        }
      }
      else if (key == Keys.Right && m_supportRightKeyNavigation)
      {
        updateFocusControl = true;
        navDirection = NavigationDirection.Right;

        if (m_supportRightKeyNavigation)
        {
          searchStrategy = new RightDirectionSearchStrategy();
          changeControl = true;
        }
      }
      else
      {
        return false;
      }

      if (changeControl)
      {
        updateFocusControl = true;

        Control newControl;
        // With no focus control, or one detached from any parent, navigation restarts from the
        // first control instead of searching relative to a stale position.
        if (m_focusControl == null || m_focusControl.Parent == null)
        {
          // Get the first available control in the view
          // (its top and left must be equal to zero
          newControl = GetFirstControl();
        }
        else
        {
          // Calculate the nearest control according to the movement
          newControl = FindNearestControl(searchStrategy);
        }

		    // newControl may be null here; the event still fires so handlers can supply a target.
		    NavigationOperation args = new NavigationOperation(m_focusControl, newControl, navDirection);
        this.OnOverrideNavigationOperation(args);
        if(args != null &&
          args.NextFocusedControl != null)
        {
          SetFocusControl(args.NextFocusedControl);
        }
      }

      // Cancel edition
      if (updateFocusControl && m_isControlInEdition)
      {
        m_isControlInEdition = false;
        if (m_editableControlInEdition != null)
        {
          m_editableControlInEdition.EndEditMode -= OnEndControlEdition;
          m_editableControlInEdition = null;
        }
      }
      return true;
    }

    protected virtual void OnOverrideNavigationOperation(
      NavigationOperation navigationOperation)
    {
      if(this.OverrideNavigationOperation != null)
        this.OverrideNavigationOperation(this,navigationOperation);
    }

    /// <summary>
    /// Runs for keys pressed anywhere in the form because KeyPreview is on; it stays silent while
    /// the zone is inactive or a control is editing, so the editor keeps arrows and Enter.
    /// </summary>
    private void OnParentFormKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (!m_isActivated)
      {
        return;
      }
      if (m_isControlInEdition)
      {
        return;
      }
      if (this.ProcessKeyListener(e.KeyCode))
      {
        return;
      }
      if ((e.KeyData & (Keys.Control | Keys.Alt)) == 0)
      {
        // ProcessArrowKey returns false for Enter, which lets the same KeyCode reach
        // ProcessEnterKey.
        if (!this.ProcessArrowKey(e.KeyCode) &&
          e.KeyCode == Keys.Enter)
        {
          this.ProcessEnterKey();
        }
      }
    }

    private void OnParentFormKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (!m_isActivated)
      {
        return;
      }
      // Completes the two-step edit start only for the Return release that follows a key-down
      // request; a missing editor at that point throws.
      if (m_isControlInEdition &&
          m_waitingKeyUpForEdition &&
          e.KeyCode == Keys.Return)
      {
        if (m_editableControlInEdition != null)
        {
          m_editableControlInEdition.EnterEditModeOnKeyUp();
          e.Handled = true;
        }
        else
        {
          throw new InvalidOperationException("An IEditableControl manager was unregiser for a control while the control was in edition mode.");
        }
      }
      m_waitingKeyUpForEdition = false;
    }

    /// <summary>
    /// Clears all three edit fields together; if the edited control ended up disabled or hidden,
    /// the zone takes focus so keyboard input still reaches it.
    /// </summary>
    private void OnEndControlEdition(object sender, EventArgs e)
    {
      if (m_editableControlInEdition != null)
      {
        m_editableControlInEdition.EndEditMode -= OnEndControlEdition;
        Control oldControl = m_controlInEdition;
        m_editableControlInEdition = null;
        m_controlInEdition = null;
        m_isControlInEdition = false;

        if (oldControl != null)
        {
          if (!oldControl.Enabled ||
            !oldControl.Visible)
          {
            this.Focus();
          }
        }
      }
    }

    /// <summary>
    /// Sender is a direct child hooked in OnControlAdded, so the cast holds.
    /// </summary>
    private void OnControlGotFocus(object sender, EventArgs e)
    {
      NotifyFocusChange((Control)sender);
    }

    /// <summary>Hide the selection rectangle of the control</summary>
    private void HideControlSelection(Control control)
    {
      if (control != null && (object)control.Parent != this)
      {
        // Looks up the container through m_focusControl, which equals control in the callers
        // SetFocusControl and Deactivate.
        INavigableContainer container = GetNavigableContainer(m_focusControl.Parent);
        if (container != null)
        {
          container.ClearHightlight();
        }

        ISelectionPainter painter = GetSelectionPainter(control);
        if (painter != null)
        { // Unselect the control.
          painter.PaintSelection = false;
        }

        ISelectionManager manager = GetSelectionManager(control);
        if (manager != null)
        {
          manager.Selected = false;
        }

        IEditableControl editable = GetEditionControl(control);
        if (editable != null)
        {
          editable.CancelEdition();
        }
      }
      // The case where the focus control is directly within this control.
      // Still needs its own selection paint.
      else if(control != null)
      {
        ISelectionPainter painter = GetSelectionPainter(control);
        if(painter != null)
        {
          painter.PaintSelection = false;
        }
        else
        {
          Rectangle rect = control.Bounds;
          rect.Inflate(3, 3);
          this.Invalidate(rect);
        }

        ISelectionManager manager = GetSelectionManager(control);
        if (manager != null)
        {
          manager.Selected = false;
        }

        IEditableControl editable = GetEditionControl(control);
        if (editable != null)
        {
          editable.CancelEdition();
        }
      }
    }

    /// <summary>
    /// Repeated calls with the current control do nothing; otherwise the old highlight is removed
    /// and the animation restarts even when the zone is inactive.
    /// </summary>
    private void SetFocusControl(Control control)
    {
      if (m_focusControl == control)
      {
        return;
      }

      // Remove the little highlight of the old focus control ('a.k.a') the blue rectangle around the control.
      HideControlSelection(m_focusControl);
      //Change the current focus control. 
      m_focusControl = control;
      //Start animation.
      ControlAnimation.Animate();
      // Paint the control is the zone is activated.
      if (m_isActivated)
      {
        // Set the focus control
        ISelectionManager manager = GetSelectionManager(control);
        if (manager != null)
        {
          manager.Selected = true;
        }
        // Paint the selection
        ISelectionPainter painter = GetSelectionPainter(m_focusControl);
        if (painter != null)
        {
          // Select the control.
          painter.PaintSelection = true;
        }
        else
        {
          // If the control is directly in this navigable zone, then we use the ZoneSelectionPainter
          if ((object)m_focusControl.Parent == this)
          {
            Rectangle rect = m_focusControl.Bounds;
            rect.Inflate(3, 3);
            this.Invalidate(rect);
          }
          else
          {
            INavigableContainer container = GetNavigableContainer(m_focusControl.Parent);
            if (container != null)
            {
              container.HighlightControl(control);
            }
          }
        }
      }
    }

    /// <summary>Get the navigable container</summary>
    private INavigableContainer GetNavigableContainer(Control control)
    {
      if (control != null && m_managedControls.ContainsKey(control))
      {
        INavigableControl managedControl = m_managedControls[control];
        return managedControl.NavigableContainer;
      }
      return null;
    }

    /// <summary>Get the selection manager for the control</summary>
    private ISelectionManager GetSelectionManager(Control control)
    {
      if (control != null && m_managedControls.ContainsKey(control))
      {
        INavigableControl managedControl = m_managedControls[control];
        return managedControl.SelectionManager;
      }
      return null;
    }

    /// <summary>Get the selection painter for the control</summary>
    private ISelectionPainter GetSelectionPainter(Control control)
    {
      if (control != null && m_managedControls.ContainsKey(control))
      {
        INavigableControl managedControl = m_managedControls[control];
        return managedControl.SelectionPainter;
      }
      return null;
    }

    /// <summary>Get the edition control for the control</summary>
    private IEditableControl GetEditionControl(Control control)
    {
      if (control != null && m_managedControls.ContainsKey(control))
      {
        INavigableControl managedControl = m_managedControls[control];
        return managedControl.EditableControl;
      }
      return null;
    }

    /// <summary>
    /// Same lookup pattern as the other Get* helpers: null for a null or unregistered control.
    /// </summary>
    private IKeyListener GetKeyListener(Control control)
    {
      if (control != null && m_managedControls.ContainsKey(control))
      {
        INavigableControl managedControl = m_managedControls[control];
        return managedControl.KeyListener;
      }
      return null;
    }

    /// <summary>Select the first visible control in the zone</summary>
    private void SelectFirstControl()
    {
      if(m_focusControl != null)
      {
        SetFocusControl(m_focusControl);
      }
      else
      {
        Control control = GetFirstControl();
        if (control != null)
        {
          SetFocusControl(control);
        }
      }
    }

    /// <summary>
    /// Returns the first Control being navigable, within the NavigableZone. 
    /// It can be overriden, in order to give a specific behavior to the navigation within the Zone.
    /// </summary>
    /// <returns>First control being navigable</returns>
    protected virtual Control GetFirstControl()
    {
      // A 2x2 rectangle at the zone's origin is the reference point given to FirstControlStrategy;
      // an empty navigable list returns null without searching.
      List<RelativeControlLocation> controls = GetNavigableControls();
      if (controls.Count > 0)
      {
        NearestControlFinder navFinder = new NearestControlFinder(this, GetNavigableControls());
        Control control = navFinder.FindNearestControl(new Rectangle(0, 0, 2, 2), new FirstControlStrategy());
        return control;
      }
      return null;
    }

    /// <summary>Get the base form</summary>
    private Form ParentForm
    {
      get
      {
        return GetParentForm(this);
      }
    }

    /// <summary>Get the parent form for any control</summary>
    private Form GetParentForm(Control control)
    {
      Form form = this.TopLevelControl as Form;
      if (form != null)
      {
        return form;
      }
      throw new InvalidOperationException("The navigable zone is not added in a form.");
    }

    private Control FindNearestControl(INearestControlFinderStrategy directionStrategy)
    {
      NearestControlFinder navFinder = new NearestControlFinder(this, GetNavigableControls());
      return navFinder.FindNearestControl(m_focusControl, directionStrategy);
    }

    /// <summary>
    /// Locations are expressed in the zone's coordinates, starting from offset (0,0).
    /// </summary>
    private List<RelativeControlLocation> GetNavigableControls()
    {
      List<RelativeControlLocation> controls = new List<RelativeControlLocation>();
      AddControlsInContainer(this, controls, new Point(0, 0));
      return controls;
    }

    /// <summary>
    /// Returns true, if the Control given is a NavigableZone and it has an Activation Manager.
    /// </summary>
    /// <param name="control">The control being tested if it is a point to split navigations</param>
    /// <returns>True is the control is a possible split navigation point</returns>
    private bool IsNavigableZone(Control control)
    {
      NavigableZone nZone = control as NavigableZone;
      return nZone != null &&
              nZone.ZoneActivationManager != null;
    }

    /// <summary>
    /// Walks children recursively, adding each offset: a registered container at (100,50) holding a
    /// child at (10,5) yields a child location of (110,55).
    /// </summary>
    private void AddControlsInContainer
    (Control container, ICollection<RelativeControlLocation> controls, Point relativeLocation)
    {
      if (!container.HasChildren)
      {
        return;
      }

      bool navigateContainer;

      foreach (Control control in container.Controls)
      {
        // Do not consider control for navigation if the control is a navigable zone, since
        // links NavigableZone navigations must split.. but the first control returned to the 
        // navigation pool is a navigable zone, we should consider it for navigation.
        if(IsNavigableZone(control))
        {
          continue;
        }

        navigateContainer = false;
        // We're looking for the control inside a container only if the container has children
        // Otherwise it is a control like TextBox.
        if (control.HasChildren &&
            control.Visible &&
            control.Enabled &&
            GetNavigableContainer(control) != null
            )
        {
          navigateContainer = true;
          AddControlsInContainer(control,
            controls,
            new Point(control.Left + relativeLocation.X, control.Top + relativeLocation.Y));
        }

        // The container is also considered as a control.
        if (control.Visible &&
            control.Enabled &&
            !navigateContainer)
        {
          bool validForNavigation = false;
          if (m_managedControls.ContainsKey(control))
          {
            INavigableControl manager = m_managedControls[control];
            // Stop criteria decide eligibility for registered controls; unregistered ones use
            // TabStop, the same rule NotifyFocusChange applies.
            switch (manager.NavigationStopCriteria)
            {
              case NavigationStopCriteria.UseTabStop:
                validForNavigation = control.TabStop;
                break;
              case NavigationStopCriteria.Always:
                validForNavigation = true;
                break;
              case NavigationStopCriteria.Never:
                validForNavigation = false;
                break;
            }
          }
          else
          {
            validForNavigation = control.TabStop;
          }

          if (validForNavigation)
          {
            controls.Add(new RelativeControlLocation(control,
              new Point(control.Left + relativeLocation.X, control.Top + relativeLocation.Y)));
          }
        }
      }
    }
    #endregion //Methods
    
    #region Properties
    public bool DisableProcessDialogKey
    {
      get
      {
        return m_disableProcessDialogKey;
      }
      set
      {
        m_disableProcessDialogKey = value;
      }
    }

    protected bool ZoneSelectionUserPaint
    {
      get { return m_zoneSelectionUserPaint; }
      set { m_zoneSelectionUserPaint = value; }
    }

    [System.ComponentModel.DefaultValue(typeof(Color), "Orange")]
    public Color HighlightColor
    {
      get { return m_hightlightColor; }
      // A change only repaints immediately while the zone is activated, since the outline is
      // hidden otherwise.
      set
      {
        if (m_hightlightColor != value)
        {
          m_hightlightColor = value;
          if (m_isActivated)
          {
            Invalidate();
          }
        }
      }
    }

    public AlphaAnimation ControlAnimation
    {
      get { return m_controlAnimation; }
    }

    #endregion //Properties

    #region IActivableZone Members

    /// <summary>
    /// Ignored when already active; the zone selects a control if it has none and raises
    /// ActivationStatusChanged.
    /// </summary>
    public void Activate(bool animate)
    {
      if (m_isActivated)
      {
        return;
      }

      m_isActivated = true;
      //if animate = true we're changing screen and animation will take place.
      this.BeginInvoke((MethodInvoker)delegate
        {
          // Lets do the focus asynchonously after screen change, has top level often is
          // a Form and its associated Animation that should complete.
          if (animate)
          {                                                       // This Focus here, will trigger the NavigableZone.Paint(..) function
            this.Focus();
          }
        });

      if (m_focusControl == null)
      {
        SelectFirstControl();
      }
      OnActivationStatusChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Clears the highlight, focus control and edition flag, then repaints so OnPaint stops drawing
    /// the outline.
    /// </summary>
    public void Deactivate()
    {
      if (!m_isActivated)
      {
        return;
      }

      m_isActivated = false;
      HideControlSelection(m_focusControl);
      m_focusControl = null;
      m_isControlInEdition = false;
      OnActivationStatusChanged(EventArgs.Empty);
      this.Invalidate();
    }

    [Browsable(false)]
    public bool IsActivated
    {
      get { return m_isActivated; }
    }

    [Browsable(false)]
    public bool CanBeActivated
    {
      // Requires being visible and parented; it does not look at Enabled or the activation
      // manager.
      get
      {
        return
          Visible &&
          Parent != null;
      }
    }

    public event EventHandler ActivationStatusChanged;
    protected void OnActivationStatusChanged(EventArgs e)
    {
      if (ActivationStatusChanged != null)
      {
        ActivationStatusChanged(this, e);
      }
    }

    [System.ComponentModel.DefaultValue(null)]
    public IZoneActivationManager ZoneActivationManager
    {
      get
      {
        return m_zoneActivationManager;
      }
      // Assigning a manager, even the same one, unregisters from the previous one first and
      // registers with the new one; assigning null leaves the zone unregistered.
      set
      {
        if (m_zoneActivationManager != null &&
          m_isZoneRegistered)
        {
          m_zoneActivationManager.UnregisterZone(this);
          m_isZoneRegistered = false;
        }
        m_zoneActivationManager = value;
        if (m_zoneActivationManager != null)
        {
          m_zoneActivationManager.RegisterZone(this);
          m_isZoneRegistered = true;
        }
      }
    }

    [System.ComponentModel.DefaultValue(0)]
    public int ZonePriority
    {
      get
      {
        return m_zonePriority;
      }
      set
      {
        m_zonePriority = value;
      }
    }

    #endregion

    #region IActivableZone Members

    /// <summary>
    /// Duplicates throw; the zone becomes focus observer of the container and edition observer of
    /// the editable part before the entry is stored.
    /// </summary>
    public void RegisterControlManager(Control control, INavigableControl controlManager)
    {
      if (m_managedControls.ContainsKey(control))
      {
        throw new ArgumentOutOfRangeException("control", "The control his already registered.");
      }
      // Registers the navigable zone as the observer (focus, edition) of the container, only if the container exists.
      if (controlManager.NavigableContainer != null)
        controlManager.NavigableContainer.SetFocusObserver(this);
      // Registers the navigable zone as the observer (focus, edition) of the edition control, only if the container exists.
      if (controlManager.EditableControl != null)
        controlManager.EditableControl.SetEditionObserver(this);
      m_managedControls.Add(control, controlManager);
    }
    /// <summary>
    /// Unknown controls are ignored; observers are reset to null before the entry is removed.
    /// </summary>
    public void UnregisterControlManager(Control control)
    {
      if (m_managedControls.ContainsKey(control))
      {
        INavigableControl controlManager = m_managedControls[control];
        // Unregister the navigable zone as the observer (focus, edition) of the container, only if the container exists.
        if (controlManager.NavigableContainer != null) controlManager.NavigableContainer.SetFocusObserver(null);
        // Unregister the navigable zone as the observer (focus, edition) of the edition control, only if the container exists.
        if (controlManager.EditableControl != null) controlManager.EditableControl.SetEditionObserver(null);
        m_managedControls.Remove(control);
      }
    }

    #endregion

    #region ILocalDeviceControlObserver Members

    /// <summary>
    /// The client area converted to screen coordinates.
    /// </summary>
    public virtual Rectangle GetScreenNavigableArea()
    {
      return this.RectangleToScreen(this.ClientRectangle);
    }
    #endregion

    #region IActivableZone Members


    public bool ZoneNavigationEnabled { get; set; }

    #endregion

    #region IFocusObserver Members

    /// <summary>
    /// Does nothing without an activation manager; a disabled or non-stop control leaves focus
    /// unchanged, and an inactive zone asks its manager to activate it before taking the control.
    /// </summary>
    public void NotifyFocusChange(Control control)
    {
      if (m_zoneActivationManager != null)
      {
        bool validForNavigation = false;
        if (control.Enabled)
        {
          if (m_managedControls.ContainsKey(control))
          {
            INavigableControl manager = m_managedControls[control];
            switch (manager.NavigationStopCriteria)
            {
              case NavigationStopCriteria.UseTabStop:
                validForNavigation = control.TabStop;
                break;
              case NavigationStopCriteria.Always:
                validForNavigation = true;
                break;
              case NavigationStopCriteria.Never:
                validForNavigation = false;
                break;
            }
          }
          else
          {
            validForNavigation = control.TabStop;
          }
        }

        if (validForNavigation)
        {
          if (!m_isActivated)
          {
            m_zoneActivationManager.ActivateZone(this);
            SetFocusControl(control);
          }
          else
          {
            SetFocusControl(control);
          }
        }
      }
    }
    #endregion

    #region IEditionObserver Members

    /// <summary>
    /// Handles edition started by the control itself: the zone activates if needed, focuses the
    /// control and replaces any previous editor subscription.
    /// </summary>
    public void NotifyEnterEditMode(Control control)
    {
      if (m_zoneActivationManager == null)
      {
        return;
      }
      if (!m_zoneActivationManager.Enabled)
      {
        return;
      }

      if (m_managedControls.ContainsKey(control))
      {
        INavigableControl controlManager = m_managedControls[control];
        if (controlManager.EditableControl != null)
        {
          if (!m_isActivated)
          {
            m_zoneActivationManager.ActivateZone(this);
          }

          m_isControlInEdition = true;
          SetFocusControl(control);
          if (m_editableControlInEdition != null)
          {
            m_editableControlInEdition.EndEditMode -= OnEndControlEdition;
          }
          m_editableControlInEdition = controlManager.EditableControl;
          m_controlInEdition = control;
          m_editableControlInEdition.EndEditMode += OnEndControlEdition;
          m_waitingKeyUpForEdition = m_editableControlInEdition.EnterEditModeOnKeyDown();
          // No key release is pending on this path, so a requested key-up step is completed at
          // once.
          if (this.m_waitingKeyUpForEdition)
          {
            m_editableControlInEdition.EnterEditModeOnKeyUp();
            m_waitingKeyUpForEdition = false;
          }
        }
      }
    }

    #endregion


    #region IActivableZone Members

    /// <summary>
    /// False when no manager is set; otherwise mirrors the manager's Enabled state.
    /// </summary>
    public bool IsNavigationEnabled
    {
      get
      {
        if (m_zoneActivationManager == null)
        {
          return false;
        }
        return m_zoneActivationManager.Enabled;
      }
    }

    #endregion

    #region IDisposable Members

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      if (disposing)
      {
        UnregisterFromFormKeyEvents();
      }
      base.Dispose(disposing);
      // The zone leaves its manager after base disposal, whether or not disposing is true.
      if (m_isZoneRegistered)
      {
        m_zoneActivationManager.UnregisterZone(this);
        m_isZoneRegistered = false;
      }
    }

    #endregion
  }

  /// <summary>
  /// Handlers receive the zone and the proposed operation; the zone reads NextFocusedControl from
  /// it after the event returns.
  /// </summary>
  public delegate void NavigationOperationEventHandler(object sender, NavigationOperation navigationOperation);
}
