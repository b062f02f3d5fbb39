/*
 * Gives a form keyboard navigation between its controls with the arrow keys, and tracks which
 * control is selected and whether it is being edited. The constructor decides, from the
 * KeypadNavigationSupport value, whether the form registers with a zone activation manager; the
 * form then only handles navigation keys while that manager has activated it. Controls are
 * registered with an INavigableControl that supplies their container, painter, selection manager,
 * editor and key listener. ProcessDialogKey and the key events route keys to ProcessArrowKey,
 * ProcessEnterKey or the listener, and these all move the selection through SetFocusControl. The
 * edit fields stay in step across ProcessEnterKey, NotifyEnterEditMode, OnKeyUp and
 * OnEndControlEdition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls.Visual;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    public class XNavigableForm : Form, IActivableZone, IFocusObserver, IEditionObserver
    {

        #region OverrideNavigationOperation event

        /// <summary>
        /// Backing delegate for OverrideNavigationOperation, raised by
        /// OnOverrideNavigationOperation from ProcessArrowKey before the chosen target gets the
        /// selection.
        /// </summary>
        private NavigationOperationEventHandler _OverrideNavigationOperation;

        public event NavigationOperationEventHandler OverrideNavigationOperation
        {
            add { _OverrideNavigationOperation += value; }
            remove { _OverrideNavigationOperation -= value; }
        }

        #endregion // OverrideNavigationOperation event

        // Fields
        private IContainer components;
        /// <summary>
        /// Control that currently holds the navigation selection; null when nothing is selected and
        /// after the zone is deactivated.
        /// </summary>
        private Control m_focusControl;
        /// <summary>
        /// Controls registered through RegisterControlManager with their helpers; every Get* lookup
        /// and every stop-criteria check reads from here, and an unregistered control falls back to
        /// its TabStop value.
        /// </summary>
        private Dictionary<Control, INavigableControl> m_managedControls = new Dictionary<Control, INavigableControl>();
        private bool m_isActivated;
        private IZoneActivationManager m_zoneActivationManager;
        private int m_zonePriority;
        /// <summary>
        /// True while the selected control is in edit mode; ProcessEnterKey, NotifyEnterEditMode,
        /// OnEndControlEdition, ProcessArrowKey and Deactivate set or clear it.
        /// </summary>
        private bool m_isControlInEdition;
        /// <summary>
        /// Set when EnterEditModeOnKeyDown returned true, so that the next Return key-up finishes
        /// entering edit mode; OnKeyUp clears it on every key-up.
        /// </summary>
        private bool m_waitingKeyUpForEdition;
        /// <summary>
        /// Editor whose EndEditMode event is subscribed; it is unsubscribed before any other editor
        /// replaces it so one editor never holds two subscriptions.
        /// </summary>
        private IEditableControl m_editableControlInEdition;
        /// <summary>
        /// Control that owns m_editableControlInEdition; compared with m_focusControl to drop a
        /// stale edit state when the focus has moved away.
        /// </summary>
        private Control m_controlInEdition;
        /// <summary>
        /// Animation that drives the highlight alpha used by OnPaint; only created when keypad
        /// navigation is enabled in the constructor.
        /// </summary>
        private AlphaAnimation m_controlAnimation;
        private Color m_hightlightColor = RalsanexColors.DarkHoverBackColor;
        private bool m_zoneSelectionUserPaint;
        /// <summary>
        /// True after RegisterZone succeeded in the constructor, so Dispose unregisters the zone
        /// exactly once.
        /// </summary>
        private bool m_isZoneRegistered;
        /// <summary>
        /// When true, ProcessDialogKey returns false straight away and the base form does not see
        /// dialog keys either.
        /// </summary>
        private bool m_disableProcessDialogKey;
        private bool m_supportLeftKeyNavigation = true;
        private bool m_supportRightKeyNavigation = true;
        private bool m_supportUpKeyNavigation = true;
        private bool m_supportDownKeyNavigation = true;
        /// <summary>
        /// Set only by the constructor; the public ZoneNavigationEnabled setter ignores its value.
        /// </summary>
        private bool m_zoneNavigationEnabled;

        // Constructors
        public XNavigableForm()
            : this(KeypadNavigationSupport.Never)
        {
        }

        /// <summary>
        /// The zone activation manager is created whatever the support mode; registration, enabling
        /// and the animation happen only for Always, or for UseKeypadNavigationManagerValue when
        /// the global KeypadNavigationManager switch is on.
        /// </summary>
        public XNavigableForm(KeypadNavigationSupport keypadNavigationSupport)
        {
            if (m_zoneActivationManager == null)
            {
                m_zoneActivationManager = new ZoneActivationManager(this);
            }
            this.InitializeComponent();
            // With Never, the manager exists but stays disabled, so ProcessDialogKey falls back to
            // the normal form behavior.
            if ((keypadNavigationSupport == KeypadNavigationSupport.Always) || (keypadNavigationSupport == KeypadNavigationSupport.UseKeypadNavigationManagerValue && KeypadNavigationManager.KeypadNavigationEnabled))
            {
                m_zoneActivationManager.RegisterZone(this);
                m_isZoneRegistered = true;
                m_zoneNavigationEnabled = true;
                m_zoneActivationManager.Enabled = true;
                m_controlAnimation = new AlphaAnimation(new List<int>(new int[] {
                        60}), 400);
                // Each animation frame repaints the area around the selected control so the
                // highlight alpha can change.
                m_controlAnimation.ProcessFrame += new AlphaAnimationEventHandler(this.m_controlAnimation_ProcessFrame);
            }
        }

        /// <summary>
        /// Runs after the base load so child controls exist before the first zone is activated and
        /// a first control is selected.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (m_zoneActivationManager.Enabled)
            {
                m_zoneActivationManager.ActivateFirstZone();
            }
        }
        /// <summary>
        /// Lets other code in the assembly push a key through the same dialog-key routing as keys
        /// the form receives.
        /// </summary>
        internal bool InternalProcessDialogKeys(Keys keyData)
        {
            return ProcessDialogKey(keyData);
        }
        /// <summary>
        /// Returns true when the key was consumed. Order of checks: the disable switch, then an
        /// enabled manager with an inactive zone (key ignored), then a missing or disabled manager
        /// (standard form handling).
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (m_disableProcessDialogKey)
            {
                return false;
            }
            if (m_zoneActivationManager != null && m_zoneActivationManager.Enabled)
            {
                if (!m_isActivated)
                {
                    return false;
                }
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }
            // If an edit was recorded for a control that no longer holds the selection, the stale
            // edit state is dropped before the key is routed.
            if ((((m_isControlInEdition && (m_focusControl != null)) && (m_controlInEdition != null)) && !object.ReferenceEquals(m_controlInEdition, m_focusControl)))
            {
                m_controlInEdition = null;
                m_isControlInEdition = false;
            }
            // Tab and Shift+Tab are swallowed so the standard tab order cannot move focus out of
            // the arrow-key navigation.
            if (((keyData == (Keys.Tab | Keys.Shift)) || (keyData == Keys.Tab)))
            {
                return true;
            }
            if (keyData == Keys.Space)
            {
                return true;
            }
            // The selected control's key listener gets a chance before any built-in handling; a
            // key it declares handled never reaches arrow or Enter processing.
            if (ProcessKeyListener(keyData))
            {
                return true;
            }
            // keyData includes modifiers, so the switch only matches bare keys; Shift+Left passes
            // this test but matches no case and goes to the base handler, while Ctrl+Left skips
            // the switch entirely.
            if ((keyData & (Keys.Control | Keys.Alt)) == 0)
            {
                Keys keys = keyData;
                switch (keys)
                {
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        {
                            return this.ProcessArrowKey(keyData);
                        }
                    case Keys.Return:
                        {
                            return this.ProcessEnterKey();
                        }
                    default:
                        {
                            return base.ProcessDialogKey(keyData);
                        }
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Only direct children get their GotFocus hooked, so clicking or tabbing into them updates
        /// the navigation selection through NotifyFocusChange.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            
            if (!ZoneNavigationEnabled)
            {
                return;
            }
            e.Control.GotFocus += new EventHandler(this.OnControlGotFocus);
        }

        /// <summary>
        /// Unhooks before the base removal so a removed control no longer reports focus changes to
        /// this form.
        /// </summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            if (ZoneNavigationEnabled)
            {
                e.Control.GotFocus -= new EventHandler(this.OnControlGotFocus);
            }
            base.OnControlRemoved(e);
        }

        /// <summary>
        /// Draws the animated frame only for a selected direct child that has no painter of its
        /// own, and only while the zone is activated and the manager enabled; controls with a
        /// painter or inside a container draw their own selection.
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
            if (((m_zoneActivationManager != null) && !m_zoneActivationManager.Enabled))
            {
                return;
            }
            if (object.ReferenceEquals(m_focusControl.Parent, this))
            {
                ISelectionPainter painter = GetSelectionPainter(m_focusControl);

                if (painter == null)
                {
                    // Alpha comes from the animation, so repeated repaints from its frames change
                    // the frame's visibility.
                    Color color = Color.FromArgb(m_controlAnimation.AlphaLevel, m_hightlightColor);
                    Rectangle rectangle = m_focusControl.Bounds;
                    using (Pen pen = new Pen(color, 2f))
                    {
                        SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
                        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        Rectangle rectangle2 = rectangle;
                        // The four lines sit one pixel outside the bounds: for Bounds
                        // (10,20,30,40) they run along x=9 and x=41 from y=19 to y=61, and along
                        // y=19 and y=61 from x=9 to x=41.
                        e.Graphics.DrawLine(pen, rectangle.X - 1, rectangle.Y - 1, rectangle.X - 1, rectangle.Y + rectangle.Height + 1);
                        e.Graphics.DrawLine(pen, rectangle.X + rectangle.Width + 1, rectangle.Y - 1, rectangle.X + rectangle.Width + 1, rectangle.Y + rectangle.Height + 1);
                        e.Graphics.DrawLine(pen, rectangle.X - 1, rectangle.Y - 1, rectangle.X + rectangle.Width + 1, rectangle.Y - 1);
                        e.Graphics.DrawLine(pen, rectangle.X - 1, rectangle.Y + rectangle.Height + 1, rectangle.X + rectangle.Width + 1, rectangle.Y + rectangle.Height + 1);
                        e.Graphics.DrawRectangle(pen, rectangle2);
                        // The smoothing mode is restored so later painting on the same Graphics is
                        // unaffected.
                        e.Graphics.SmoothingMode = smoothingMode;
                    }
                }
            }
        }

        /// <summary>
        /// Inflating by 2 on each side covers the outer lines: Bounds (10,20,30,40) invalidates
        /// (8,18,34,44).
        /// </summary>
        private void m_controlAnimation_ProcessFrame(object sender, AlphaAnimationEventArgs args)
        {
            if (m_focusControl != null)
            {
                Rectangle rectangle = m_focusControl.Bounds;

                rectangle.Inflate(2, 2);
                this.Invalidate(rectangle);
            }
        }

        /// <summary>
        /// Returns false while the selected control is already in edit mode with an editor, so
        /// Enter reaches the editor instead of starting a new edit.
        /// </summary>
        private bool ProcessEnterKey()
        {
            if ((((m_isControlInEdition && (m_focusControl != null)) && m_managedControls.ContainsKey(m_focusControl)) && (m_managedControls[m_focusControl].EditableControl != null)))
            {
                return false;
            }
            // With no selection, Enter first selects the first navigable control.
            if (m_focusControl == null)
            {
                this.SelectFirstControl();
            }
            // When the control already has keyboard focus, focus goes to the form and then back to
            // the control, so the control receives focus again.
            if (((m_focusControl != null) && m_focusControl.Focused))
            {
                this.Focus();
            }
            if (m_focusControl == null)
            {
                return false;
            }
            m_focusControl.Focus();
            // m_focusControl is re-checked after focusing, before the field is used further.
            if (m_focusControl == null)
            {
                return false;
            }
            if (m_managedControls.ContainsKey(m_focusControl))
            {
                INavigableControl control = m_managedControls[m_focusControl];
                if (control.EditableControl != null)
                {
                    m_isControlInEdition = true;
                    // Any previous editor is unsubscribed before the new one is stored, so
                    // OnEndControlEdition only responds to the current editor.
                    if (m_editableControlInEdition != null)
                    {
                        m_editableControlInEdition.EndEditMode -= new EventHandler(this.OnEndControlEdition);
                    }
                    m_editableControlInEdition = control.EditableControl;
                    m_controlInEdition = m_focusControl;
                    m_editableControlInEdition.EndEditMode += new EventHandler(this.OnEndControlEdition);
                    // If the editor asks to wait for key-up, OnKeyUp completes entry when Return
                    // is released.
                    m_waitingKeyUpForEdition = m_editableControlInEdition.EnterEditModeOnKeyDown();
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the selected control has a key listener that claims the key; the
        /// listener then processes it.
        /// </summary>
        private bool ProcessKeyListener(Keys key)
        {
            if (m_focusControl!= null)
            {
                IKeyListener keyListener = GetKeyListener(m_focusControl);

                if (keyListener != null && keyListener.IsKeyHandled(key))
                {
                    keyListener.ProcessKey(key);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Arrow keys whose direction is switched off, and any other key, return false. For a
        /// supported direction it picks a search strategy, finds the next control, lets subscribers
        /// override the target, and always returns true.
        /// </summary>
        private bool ProcessArrowKey(Keys key)
        {
            bool returnValue = false;      
            bool processArrowKey = false;
            INearestControlFinderStrategy directionStrategy = null;
            NavigationDirection navigationDirection = NavigationDirection.Right;
            if (key == Keys.Up && m_supportUpKeyNavigation)
            {
                navigationDirection = NavigationDirection.Up;
                if(m_supportUpKeyNavigation)
                {
                    // The Up and Left strategies receive the form height or width; the Down and
                    // Right strategies take no argument.
                    directionStrategy = new UpDirectionSearchStrategy(Height);
                    processArrowKey = true;
                }
            }
            else if (key == Keys.Down && m_supportDownKeyNavigation)
            {
                returnValue = true;
                navigationDirection = NavigationDirection.Down;
                if(m_supportDownKeyNavigation)
                {
                    directionStrategy = new DownDirectionSearchStrategy();
                    processArrowKey = true;
                }                
            }
            else if (key == Keys.Left && m_supportLeftKeyNavigation)
            {
                returnValue = true;
                navigationDirection = NavigationDirection.Left;
                if(m_supportLeftKeyNavigation)
                {
                    directionStrategy = new LeftDirectionSearchStrategy(this.Width);
                    processArrowKey = true;
                }                
            }
            else if (key == Keys.Right && m_supportRightKeyNavigation)
            {
                returnValue = true;
                navigationDirection = NavigationDirection.Right;
                if(m_supportRightKeyNavigation)
                {
                    directionStrategy = new RightDirectionSearchStrategy();
                    processArrowKey = true;
                }                
            }
            else
            {
                return false;
            }
            if (processArrowKey)
            {
                returnValue = true;
                Control nextControl;
                // Without a selection, or when the selected control has left its parent,
                // navigation restarts from the first control instead of searching from a position.
                if (m_focusControl == null ||  m_focusControl.Parent == null)
                {
                    nextControl = GetFirstControl();
                } 
                else
                {
                    nextControl = FindNearestControl(directionStrategy);
                }
                NavigationOperation navigationOperation = new NavigationOperation(m_focusControl, nextControl, navigationDirection);
                // Subscribers may change NextFocusedControl; a null target leaves the selection
                // where it is.
                OnOverrideNavigationOperation(navigationOperation);
                if(navigationOperation != null && navigationOperation.NextFocusedControl != null)
                {
                    SetFocusControl(navigationOperation.NextFocusedControl);
                }
            }
            // Any arrow move ends the recorded edit and drops the EndEditMode subscription, so
            // OnEndControlEdition will not fire later for that editor.
            if (returnValue && m_isControlInEdition)
            {
                m_isControlInEdition = false;
                if (m_editableControlInEdition != null)
                {
                    m_editableControlInEdition.EndEditMode -= new EventHandler(this.OnEndControlEdition);
                    m_editableControlInEdition = null;
                }
            }
            return true;
        }

        protected virtual void OnOverrideNavigationOperation(NavigationOperation navigationOperation)
        {
            if (_OverrideNavigationOperation != null)
            {
                _OverrideNavigationOperation(this, navigationOperation);
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the editing child. While a control is in
        /// edit mode, the listener, then arrows, then Return are tried; KeyCode has no modifiers,
        /// and ProcessArrowKey returns false for Return, which lets ProcessEnterKey run.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (((ZoneNavigationEnabled && m_isActivated) && m_isControlInEdition))
            {
                if (this.ProcessKeyListener(e.KeyCode))
                {
                    return;
                }

                if ((e.KeyData & (Keys.Control | Keys.Alt)) == 0)
                {
                    if (!this.ProcessArrowKey(e.KeyCode) && e.KeyCode == Keys.Return)
                    {
                        this.ProcessEnterKey();
                    }
                }
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Completes the edit entry that EnterEditModeOnKeyDown deferred, only on the Return
            // key-up, and marks the key handled.
            if (((m_isActivated && ZoneNavigationEnabled) && m_isControlInEdition) && (m_waitingKeyUpForEdition && (e.KeyCode == Keys.Return)))
            {
                if (m_editableControlInEdition != null)
                {
                    m_editableControlInEdition.EnterEditModeOnKeyUp();
                    e.Handled = true;
                }
                else
                {
                    // Waiting for key-up with no editor stored means the edit state is
                    // inconsistent, so this throws.
                    throw new InvalidOperationException("An IEditableControl manager was unregiser for a control while the control was in edition mode.");
                }
            }
            // Cleared on every key-up, so a deferred entry never survives past the next key
            // release.
            m_waitingKeyUpForEdition = false;
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Clears all edit state when the current editor ends its edit. If the edited control has
        /// meanwhile become disabled or hidden, focus is moved to the form so keys keep reaching
        /// it.
        /// </summary>
        private void OnEndControlEdition(object sender, EventArgs e)
        {
            if (m_editableControlInEdition != null)
            {
                m_editableControlInEdition.EndEditMode -= new EventHandler(this.OnEndControlEdition);
                Control controlInEdition = m_controlInEdition;
                m_editableControlInEdition = null;
                m_controlInEdition = null;
                m_isControlInEdition = false;
                if (((controlInEdition != null) && (!controlInEdition.Enabled || !controlInEdition.Visible)))
                {
                    this.Focus();
                }
            }
        }

        /// <summary>
        /// Hooked on direct children in OnControlAdded; routes the focused child to
        /// NotifyFocusChange.
        /// </summary>
        private void OnControlGotFocus(object sender, EventArgs e)
        {
            NotifyFocusChange((Control) sender);
        }

        /// <summary>
        /// Removes the selection from a control. For a control inside a container, the container of
        /// the selected control's parent clears its highlight; for a direct child without a
        /// painter, the frame area is repainted. In both cases selection and any edit are
        /// cancelled.
        /// </summary>
        private void HideControlSelection(Control control)
        {
            if (((control != null) && !object.ReferenceEquals(control.Parent, this)))
            {
                INavigableContainer navigableContainer = this.GetNavigableContainer(m_focusControl.Parent);

                if (navigableContainer != null)
                {
                    navigableContainer.ClearHightlight();
                }
                ISelectionPainter painter = this.GetSelectionPainter(control);
                if (painter != null)
                {
                    painter.PaintSelection = false;
                }
                ISelectionManager selectionManager = this.GetSelectionManager(control);
                if (selectionManager != null)
                {
                    selectionManager.Selected = false;
                }
                IEditableControl editableControl = this.GetEditionControl(control);
                if (editableControl != null)
                {
                    editableControl.CancelEdition();
                    return;
                }
            }
            else if (control != null)
            {
                ISelectionPainter painter = this.GetSelectionPainter(control);
                if (painter != null)
                {
                    painter.PaintSelection = false;
                }
                else
                {
                    Rectangle rectangle = control.Bounds;
                    
                    // Inflating by 3 covers the frame drawn in OnPaint: Bounds (10,20,30,40)
                    // invalidates (7,17,36,46).
                    rectangle.Inflate(3, 3);
                    this.Invalidate(rectangle);
                }
                ISelectionManager selectionManager = this.GetSelectionManager(control);
                if (selectionManager != null)
                {
                    selectionManager.Selected = false;
                }
                IEditableControl editableControl = this.GetEditionControl(control);
                if (editableControl != null)
                {
                    editableControl.CancelEdition();
                }
            }
        }

        /// <summary>
        /// Setting the same control again does nothing. Otherwise the old selection is hidden, the
        /// animation restarts, and, only while activated, the new control is marked by its painter,
        /// by a frame repaint if it is a direct child, or by its container's highlight.
        /// </summary>
        private void SetFocusControl(Control control)
        {
            if (object.ReferenceEquals(m_focusControl, control))
            {
                return;
            }
            HideControlSelection(m_focusControl);
            m_focusControl = control;
            m_controlAnimation.Animate();
            if (m_isActivated)
            {
                ISelectionManager selectionManager = GetSelectionManager(control);

                if (selectionManager != null)
                {
                    selectionManager.Selected = true;
                }
                ISelectionPainter painter = this.GetSelectionPainter(m_focusControl);

                if (painter != null)
                {
                    painter.PaintSelection = true;
                }
                else if (object.ReferenceEquals(m_focusControl.Parent, this))
                {
                    Rectangle rectangle = m_focusControl.Bounds;
                    rectangle.Inflate(3, 3);
                    this.Invalidate(rectangle);
                }
                else
                {
                    INavigableContainer navigableContainer = this.GetNavigableContainer(m_focusControl.Parent);
                    if (navigableContainer != null)
                    {
                        navigableContainer.HighlightControl(control);
                    }
                }
            }
        }

        /// <summary>
        /// This and the four helpers below return null for a null or unregistered control, and
        /// otherwise the matching member of its INavigableControl, which may also be null.
        /// </summary>
        private INavigableContainer GetNavigableContainer(Control control)
        {
            if ((control != null) && m_managedControls.ContainsKey(control))
            {
                INavigableControl navigableControl = m_managedControls[control];

                return navigableControl.NavigableContainer;
            }
            return null;
        }

        private ISelectionManager GetSelectionManager(Control control)
        {
            if ((control != null) && m_managedControls.ContainsKey(control))
            {
                INavigableControl navigableControl = m_managedControls[control];

                return navigableControl.SelectionManager;
            }
            return null;
        }

        private ISelectionPainter GetSelectionPainter(Control control)
        {
            if ((control != null) && m_managedControls.ContainsKey(control))
            {
                INavigableControl navigableControl = m_managedControls[control];

                return navigableControl.SelectionPainter;
            }
            return null;
        }

        private IEditableControl GetEditionControl(Control control)
        {
            if ((control != null) && m_managedControls.ContainsKey(control))
            {
                INavigableControl navigableControl = m_managedControls[control];

                return navigableControl.EditableControl;
            }
            return null;
        }
        private IKeyListener GetKeyListener(Control control)
        {
            if ((control != null) && m_managedControls.ContainsKey(control))
            {
                INavigableControl navigableControl = m_managedControls[control];

                return navigableControl.KeyListener;
            }
            return null;
        }


        /// <summary>
        /// With a selection already present the selection is applied again; otherwise the first
        /// navigable control is chosen, and nothing happens when there is none.
        /// </summary>
        private void SelectFirstControl()
        {
            if (m_focusControl != null)
            {
                SetFocusControl(m_focusControl);
            }
            else
            {
                Control firstControl = GetFirstControl();
                if (firstControl != null)
                {
                    SetFocusControl(firstControl);
                }
            }
        }

        /// <summary>
        /// Returns null when no control is navigable; otherwise the finder searches from a 2 by 2
        /// rectangle at the form origin with FirstControlStrategy. Derived forms can override the
        /// starting control.
        /// </summary>
        protected virtual Control GetFirstControl()
        {
            List<RelativeControlLocation> navigableControls = GetNavigableControls();

            if (navigableControls.Count > 0)
            {
                NearestControlFinder finder = new NearestControlFinder(this, GetNavigableControls());
                Control control = finder.FindNearestControl(new Rectangle(0, 0, 2, 2), new FirstControlStrategy());
                return control;
            }
            return null;
        }

        /// <summary>
        /// Returns this form's top-level Form and throws when there is none; the argument is not
        /// read.
        /// </summary>
        private Form GetParentForm(Control control)
        {
            Form parentForm = this.TopLevelControl as Form;

            if (parentForm != null)
            {
                return parentForm;
            }
            throw new InvalidOperationException("The navigable zone is not added in a form.");
        }

        /// <summary>
        /// Searches from the selected control in the given direction over a fresh list of navigable
        /// controls.
        /// </summary>
        private Control FindNearestControl(INearestControlFinderStrategy directionStrategy)
        {
            NearestControlFinder finder = new NearestControlFinder(this, GetNavigableControls());

            return finder.FindNearestControl(m_focusControl, directionStrategy);
        }

        /// <summary>
        /// Builds the list on each call, starting at offset (0,0), so it reflects the current
        /// visibility and enabled state.
        /// </summary>
        private List<RelativeControlLocation> GetNavigableControls()
        {
            List<RelativeControlLocation> controls = new List<RelativeControlLocation>();
            AddControlsInContainer(this, controls, new Point(0, 0));
            return controls;
        }

        /// <summary>
        /// A child that is itself an activable zone with a manager is a separate navigation zone
        /// and is skipped, along with its children.
        /// </summary>
        private bool IsNavigableZone(Control control)
        {
            IActivableZone zone = control as IActivableZone;

            return ((zone != null) && (zone.ZoneActivationManager != null));
        }

        /// <summary>
        /// Walks children recursively and adds navigation stops with locations relative to this
        /// form. A visible, enabled container with children and a registered navigable container is
        /// descended instead of being added; a panel at (100,50) holding a button at (10,5) yields
        /// the button at (110,55).
        /// </summary>
        private void AddControlsInContainer(Control container, ICollection<RelativeControlLocation> controls, Point relativeLocation)
        {

            if (!container.HasChildren)
            {
                return;
            }
            foreach (Control control in container.Controls)
            {
                if (!IsNavigableZone(control))
                {
                    bool processChildren = false;

                    if (control.HasChildren && control.Visible && control.Enabled && GetNavigableContainer(control) != null)
                    {
                        processChildren = true;
                        AddControlsInContainer(control, controls, new Point(control.Left + relativeLocation.X, control.Top + relativeLocation.Y));
                    }
                    if (control.Visible && control.Enabled && !processChildren)
                    {
                        bool addControl = false;
                        if (m_managedControls.ContainsKey(control))
                        {
                            INavigableControl navigableControl = m_managedControls[control];

                            // UseTabStop follows TabStop, Always and RightStop always stop, Never
                            // never stops; any other value leaves the control out.
                            switch (navigableControl.NavigationStopCriteria)
                            {
                                case NavigationStopCriteria.UseTabStop:
                                    addControl = control.TabStop;
                                    break;
                                    
                                case NavigationStopCriteria.Always:
                                case NavigationStopCriteria.RightStop:
                                    addControl = true;
                                    break;

                                case NavigationStopCriteria.Never:
                                    addControl = false;
                                    break;

                                default:
                                    break;
                            }
                        }
                        else
                        {
                            addControl = control.TabStop;
                        }
                        if (addControl)
                        {
                            controls.Add(new RelativeControlLocation(control, new Point(control.Left + relativeLocation.X, control.Top + relativeLocation.Y)));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// See m_disableProcessDialogKey: while true the form neither navigates nor passes dialog
        /// keys to the base form.
        /// </summary>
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

        /// <summary>
        /// Changing the color repaints the whole form only while activated, since the frame is only
        /// drawn then.
        /// </summary>
        [DefaultValue(typeof(Color), "Orange")]
        public Color HighlightColor
        {
            get { return m_hightlightColor; }
            set
            {
                if (m_hightlightColor != value)
                {
                    m_hightlightColor = value;
                    if (m_isActivated)
                    {
                        this.Invalidate();
                    }
                }
            }
        }
                

        public AlphaAnimation ControlAnimation
        {
            get { return m_controlAnimation; }
        }

        /// <summary>
        /// When false, this arrow key makes ProcessArrowKey return false, so it goes to the base
        /// dialog-key handling; the three properties below act the same for their keys.
        /// </summary>
        public bool SupportLeftKeyNavigation
        {
            get { return m_supportLeftKeyNavigation; }
            set { m_supportLeftKeyNavigation = value; }
        }

        public bool SupportRightKeyNavigation
        {
            get { return m_supportRightKeyNavigation; }
            set { m_supportRightKeyNavigation = value; }
        }

        public bool SupportUpKeyNavigation
        {
            get { return m_supportUpKeyNavigation; }
            set { m_supportUpKeyNavigation = value; }
        }

        public bool SupportDownKeyNavigation
        {
            get { return m_supportDownKeyNavigation; }
            set { m_supportDownKeyNavigation = value; }
        }

        // Implementation of IActivableZone

        void IActivableZone.Activate(bool animate)
        {
            // Activating an already active zone does nothing, so the event fires only on a real
            // change.
            if (m_isActivated)
            {
                return;
            }

            m_isActivated = true;
            // Focus is posted to the message loop rather than set here, and only when animate is
            // true.
            this.BeginInvoke((MethodInvoker)delegate 
            {
                if (animate)
                {
                    this.Focus();
                } 
            });

            if (m_focusControl == null)
            {
                SelectFirstControl();
            }
            this.OnActivationStatusChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Clears the selection and edit flag and repaints the whole form so the frame disappears;
        /// a second call does nothing.
        /// </summary>
        void IActivableZone.Deactivate()
        {
            if (!m_isActivated)
            {
                return;
            }
            m_isActivated = false;
            HideControlSelection(m_focusControl);
            m_focusControl = null;
            m_isControlInEdition = false;
            this.OnActivationStatusChanged(EventArgs.Empty);
            this.Invalidate();
        }

        [Browsable(false)]
        bool IActivableZone.IsActivated
        {
            get { return m_isActivated; }
        }
        [Browsable(false)]
        bool IActivableZone.CanBeActivated
        {
            // A hidden form cannot be activated.
            get { return this.Visible; }
        }

        private EventHandler _ActivationStatusChanged;

        public event EventHandler ActivationStatusChanged
        {
            add { _ActivationStatusChanged += value; }
            remove { _ActivationStatusChanged -= value; }
        }

        protected void OnActivationStatusChanged(EventArgs e)
        {
            if (_ActivationStatusChanged != null)
            {
                _ActivationStatusChanged(this, e);
            }
        }

        [DefaultValue(null)]
        IZoneActivationManager IActivableZone.ZoneActivationManager
        {
            // Created on demand; the constructor normally creates it already. The setter ignores
            // its value.
            get
            {
                if (m_zoneActivationManager == null)
                {
                    m_zoneActivationManager = new ZoneActivationManager(this);
                }
                return m_zoneActivationManager;
            }
            set
            {
            }
        }

        [DefaultValue(0)]
        int IActivableZone.ZonePriority
        {
            get { return m_zonePriority; }
            set { m_zonePriority = value; }
        }

        /// <summary>
        /// Registering the same control twice throws. The form becomes the focus observer of the
        /// control's container and the edition observer of its editor, so their notifications reach
        /// NotifyFocusChange and NotifyEnterEditMode.
        /// </summary>
        void IActivableZone.RegisterControlManager(Control control, INavigableControl controlManager)
        {
            if (m_managedControls.ContainsKey(control))
            {
                throw new ArgumentOutOfRangeException("control", "The control his already registered.");
            }
            if (controlManager.NavigableContainer != null)
            {
                controlManager.NavigableContainer.SetFocusObserver(this);
            }
            if (controlManager.EditableControl != null)
            {
                controlManager.EditableControl.SetEditionObserver(this);
            }
            m_managedControls.Add(control, controlManager);
        }

        /// <summary>
        /// Detaches the observers and removes the entry; an unregistered control is ignored.
        /// </summary>
        void IActivableZone.UnregisterControlManager(Control control)
        {
            if (m_managedControls.ContainsKey(control))
            {
                INavigableControl navigableControl = m_managedControls[control];

                if (navigableControl.NavigableContainer != null)
                {
                    navigableControl.NavigableContainer.SetFocusObserver(null);
                }
                if (navigableControl.EditableControl != null)
                {
                    navigableControl.EditableControl.SetEditionObserver(null);
                }
                m_managedControls.Remove(control);
            }
        }

        /// <summary>
        /// Client area in screen coordinates.
        /// </summary>
        Rectangle IActivableZone.GetScreenNavigableArea()
        {
            return this.RectangleToScreen(this.ClientRectangle);
        }

        /// <summary>
        /// Reflects the value fixed in the constructor; assignments have no effect.
        /// </summary>
        public bool ZoneNavigationEnabled
        {
            get
            {
                return m_zoneNavigationEnabled;
            }
            set
            {
            }
        }

        /// <summary>
        /// Only acts while the manager is enabled. A disabled control is never navigable;
        /// UseTabStop and unregistered controls follow TabStop, Always counts, and Never and
        /// RightStop leave it not navigable. An inactive zone is activated before the control is
        /// selected.
        /// </summary>
        public void NotifyFocusChange(Control control)
        {
            if (m_zoneActivationManager != null && m_zoneActivationManager.Enabled)
            {
                bool isNavigable = false;
                if (control.Enabled)
                {
                    if (m_managedControls.ContainsKey(control))
                    {
                        INavigableControl navigableControl = m_managedControls[control];

                        switch (navigableControl.NavigationStopCriteria)
                        {
                            case NavigationStopCriteria.UseTabStop:
                                isNavigable = control.TabStop;
                                break;

                            case NavigationStopCriteria.Always:
                                isNavigable = true;
                                break;

                            case NavigationStopCriteria.Never:
                                isNavigable = false;
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        isNavigable = control.TabStop;
                    }
                }
                if (isNavigable)
                {
                    if (!m_isActivated)
                    {
                        m_zoneActivationManager.ActivateZone(this);
                        this.SetFocusControl(control);
                    }
                    else
                    {
                        this.SetFocusControl(control);
                    }
                }
            }
        }

        /// <summary>
        /// Called when a control enters edit mode by itself. The zone is activated if needed, the
        /// control selected, and the editor tracked as in ProcessEnterKey; since no key is pending,
        /// a requested key-up step is run at once.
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
                INavigableControl navigableControl = m_managedControls[control];
                if (navigableControl.EditableControl != null)
                {
                    if (!m_isActivated)
                    {
                        m_zoneActivationManager.ActivateZone(this);
                    }
                    m_isControlInEdition = true;
                    SetFocusControl(control);
                    if (m_editableControlInEdition != null)
                    {
                        m_editableControlInEdition.EndEditMode -= new EventHandler(this.OnEndControlEdition);
                    }
                    m_editableControlInEdition = navigableControl.EditableControl;
                    m_controlInEdition = control;
                    m_editableControlInEdition.EndEditMode += new EventHandler(this.OnEndControlEdition);
                    m_waitingKeyUpForEdition = m_editableControlInEdition.EnterEditModeOnKeyDown();
                    if (m_waitingKeyUpForEdition)
                    {
                        m_editableControlInEdition.EnterEditModeOnKeyUp();
                    }
                }
            }
        }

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

        // Methods
        protected override void Dispose(bool disposing)
        {
            // The animation and control references are only released on an explicit dispose with
            // components present.
            if (disposing && (this.components != null))
            {
                if (m_controlAnimation != null)
                {
                    m_controlAnimation.Dispose();
                    m_controlAnimation = null;
                }
                m_controlInEdition = null;
                m_focusControl = null;
                this.components.Dispose();
            }
            base.Dispose(disposing);
            // The zone is unregistered after the base dispose, whatever the disposing flag is.
            if (m_isZoneRegistered)
            {
                m_zoneActivationManager.UnregisterZone(this);
                m_isZoneRegistered = false;
            }
        }

        /// <summary>
        /// KeyPreview lets OnKeyDown and OnKeyUp see keys before the focused child, which edit mode
        /// handling relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.KeyPreview = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Text = "XNavigableForm";
        }
    }
}
