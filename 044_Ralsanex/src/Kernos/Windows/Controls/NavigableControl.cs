using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Ties one control to the navigation framework. It finds the nearest enclosing zone that is an
    /// IActivableZone with ZoneNavigationEnabled, registers itself there, and re-registers when the
    /// control's parent chain changes.
    /// </summary>
    public class NavigableControl : System.ComponentModel.Component, INavigableControl
    {
        #region Private data members
        private System.ComponentModel.IContainer components;
        private Control m_control;
        private RadioButton m_managedRadioButton;
        private IEditableControl m_editableControl;
        private ISelectionPainter m_selectionPainter;
        private IKeyListener m_keyListener;
        private INavigableContainer m_navigableContainer;
        private ISelectionManager m_selectionManager;
        /// <summary>
        /// Guards against registering twice. It is only set once the zone has accepted the
        /// registration.
        /// </summary>
        private bool m_isManagerRegistered;
        private IActivableZone m_activableZone;
        private NavigationStopCriteria m_navigationStopCriteria;
        #endregion

        #region Constructors
        /// <summary>
        /// Dispose the object.
        /// </summary>
        /// <param name="disposing">
        /// if the unmanaged and managed code :True; otherwise if this methode has been called only from the garbage collector: false
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cleanup is skipped entirely if components is null. InitializeComponent, which
                // every constructor runs, always sets it.
                if (components != null)
                {
                    // Release managed resources
                    components.Dispose();

                    // Unregister manager from the zone
                    UnregisterManager();

                    // Release ref to this object
                    m_editableControl = null;
                    // The manager references are cleared after UnregisterManager, which still
                    // needs Control to unregister from the zone.
                    m_selectionPainter = null;
                    m_keyListener = null;
                    m_navigableContainer = null;
                    m_selectionManager = null;

                    // Keep this order of operation
                    Control = null;
                }
            }
            // The Control setter runs ControlChanged, which calls the overridable
            // OnControlChanged, so derived classes see a final change to null.
            base.Dispose(disposing);
           }

        
       /// <summary>
        /// Component initialization.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// constructor.
        /// </summary>
        public NavigableControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">the control</param>
        public NavigableControl(Control control)
            : this(control, null, null, null, null)
        {
        }

        /// <summary>
        /// Constructs a Navigable control object using a specific NavigationStopCriteria
        /// </summary>
        /// <param name="control">the control</param>
        /// <param name="navigationStopCriteria">NavigationStopCriteria</param>
        public NavigableControl( Control control, NavigationStopCriteria navigationStopCriteria )
            : this( control, navigationStopCriteria, null, null, null, null, null )
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">the control</param>
        /// <param name="editableControl">the EditableControl</param>
        /// <param name="selectionPainter">the SelectionPainter</param>
        /// <param name="keyListener">the KeyListener</param>
        /// <param name="navigableContainer">the NavigableContainer</param>
        public NavigableControl(Control control, IEditableControl editableControl, ISelectionPainter selectionPainter)
            : this(control, editableControl, selectionPainter, null, null)
        {
        }

        public NavigableControl(Control control, IEditableControl editableControl, ISelectionPainter selectionPainter, IKeyListener keyListener, INavigableContainer navigableContainer)
            : this(control, NavigationStopCriteria.UseTabStop, editableControl, selectionPainter, keyListener, navigableContainer, null)
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">the control</param>
        /// <param name="editableControl">the EditableControl</param>
        /// <param name="selectionPainter">the selectionPainter</param>
        /// <param name="keyListener">the KeyListener</param>
        /// <param name="navigableContainer">the NavigableContainer</param>
        /// <param name="selectionManager">the selectionManager</param>
        public NavigableControl(Control control, IEditableControl editableControl, ISelectionPainter selectionPainter, IKeyListener keyListener, INavigableContainer navigableContainer, ISelectionManager selectionManager)
            : this(control, NavigationStopCriteria.UseTabStop, editableControl, selectionPainter, keyListener, navigableContainer, selectionManager)
        {
        }

        /// <summary>
        /// Constructs a fully characterized NavigableControl
        /// </summary>
        /// <param name="control">the control</param>
        /// <param name="navigationStopCriteria">NavigationStopCriteria</param>
        /// <param name="editableControl">the EditableControl</param>
        /// <param name="selectionPainter">the selectionPainter</param>
        /// <param name="keyListener">the KeyListener</param>
        /// <param name="navigableContainer">the NavigableContainer</param>
        /// <param name="selectionManager">the selectionManager</param>
        public NavigableControl(Control control, NavigationStopCriteria navigationStopCriteria, IEditableControl editableControl, ISelectionPainter selectionPainter, IKeyListener keyListener, INavigableContainer navigableContainer, ISelectionManager selectionManager)
        {
            InitializeComponent();
            // The control is assigned before the managers are set. While it is being assigned, the
            // manager fields are still null.
            Control = control;
            // The criteria is stored after the Control setter has already run, so registration
            // during that setter sees the default value.
            m_navigationStopCriteria = navigationStopCriteria;

            // A null selectionManager is stored as null, not replaced with anything.
            SetManagers(editableControl, selectionPainter, keyListener, navigableContainer, selectionManager);
        }
        #endregion

        public void SetManagers(IEditableControl editableControl, ISelectionPainter selectionPainter, IKeyListener keyListener, INavigableContainer navigableContainer )
        {
            SetManagers(editableControl, selectionPainter, keyListener, navigableContainer, null);
        }

        /// <summary>
        /// Sets the editableControl, SelectionPainter, KeyListener and the container for this controlm according to the filter.
        /// </summary>
        /// <param name="editableControl">the EditableControl</param>
        /// <param name="selectionPainter">the SelectionPainter</param>
        /// <param name="keyListener">the KeyListener</param>
        /// <param name="navigableContainer">the NavigableContainer</param>
        /// <param name="selectionManager">the SelectionManager</param>
        public void SetManagers(IEditableControl editableControl, ISelectionPainter selectionPainter, IKeyListener keyListener, INavigableContainer navigableContainer, ISelectionManager selectionManager)
        {
            // Every call replaces all five references, including setting the ones passed as null
            // back to null.
            m_editableControl = editableControl;
            m_selectionPainter = selectionPainter;
            m_keyListener = keyListener;
            m_navigableContainer = navigableContainer;
            m_selectionManager = selectionManager;
        }

        #region Protected functions

        /// <summary>
        /// Register for additionnal events if necessary
        /// </summary>
        /// <remarks>
        /// Must be overriden by inheritors that wants to register additionnal events.
        /// This function is called after registration for den standard events and in the control has changed.
        /// </remarks>
        protected virtual void OnRegisterControlEvents()
        {
        }

        /// <summary>
        /// Unregister additionnal events if necessary
        /// </summary>
        /// <remarks>
        /// Must be overriden by inheritors that wants to unregister additionnal events
        /// This function is called before the unregistration of the standard events and before the control was changed.
        /// </remarks>
        protected virtual void OnUnregisterControlEvents()
        {
        }

        /// <summary>
        /// Called when the control has changed
        /// </summary>
        /// <remarks>
        /// Called before the control is effectively changed. If you need to test the control property in an inheritor,
        /// use it's private value.
        /// </remarks>
        protected virtual void OnControlChanged()
        {
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Called when the control is changed.
        /// </summary>
        private void ControlChanged()
        {
            // The hook runs before the radio-button wiring is updated, while the previous radio
            // button is still tracked in m_managedRadioButton. By this point m_control already
            // holds the new control.
            OnControlChanged();
            // Deal with radio buttons
            if (m_managedRadioButton != null)
            {
                // The handler is detached from the previous radio button so that only the current
                // control is ever hooked.
                m_managedRadioButton.PreviewKeyDown -= new PreviewKeyDownEventHandler(m_managedRadioButton_PreviewKeyDown);
            }

            m_managedRadioButton = m_control as RadioButton;
            if (m_managedRadioButton != null)
            {
                m_managedRadioButton.PreviewKeyDown += new PreviewKeyDownEventHandler(m_managedRadioButton_PreviewKeyDown);
            }
        }

        /// <summary>
        /// Usefull for radio button: tell the control that the keys are not input key so that it will trigger the OnKey*
        /// events instead of just moving the state of the button.
        /// </summary>
        private void m_managedRadioButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking these keys as non-input keys lets the form's key handling see them instead
            // of the radio button consuming them. Other keys are left as they are.
            switch (e.KeyCode)
            {
                case Keys.Right:
                case Keys.Left:
                    e.IsInputKey = false;
                    break;
                case Keys.Up:
                case Keys.Down:
                case Keys.Return:
                case Keys.LButton:
                case Keys.RButton:
                    e.IsInputKey = false;
                    break;
            }
        }

        /// <summary>
        /// Register control events
        /// </summary>
        private void RegisterControlEvents()
        {
            // ParentChanged handles the control being moved under another zone. HandleCreated
            // covers controls that were invisible when assigned.
            m_control.ParentChanged += new EventHandler(OnParentChanged);
            m_control.HandleCreated += new EventHandler(OnHandleCreated);

            OnRegisterControlEvents();
        }

        /// <summary>
        /// Unregister control events
        /// </summary>
        private void UnregisterControlEvents()
        {
            m_control.ParentChanged -= new EventHandler(OnParentChanged);
            m_control.HandleCreated -= new EventHandler(OnHandleCreated);

            // The derived class's hook runs after the standard handlers have been removed.
            OnUnregisterControlEvents();
        }

        /// <summary>
        /// Attempts to register the manager to it's zone
        /// </summary>
        private void RegisterManager()
        {
            // Do not attempt to register more than once.
            if (m_isManagerRegistered)
                return;

            // The zone is looked up from the control itself, but the control itself is never
            // accepted as its own zone.
            m_activableZone = GetActivableZone(Control);
            if (m_activableZone != null)
            {
                m_activableZone.RegisterControlManager(Control, this);
                // The flag is only set when a zone was found. Otherwise a later HandleCreated or
                // parent change will try again.
                m_isManagerRegistered = true;
            }
        }

        /// <summary>
        /// Unregister the manager from it's current zone
        /// </summary>
        private void UnregisterManager()
        {
            if (!m_isManagerRegistered)
            {
                return;
            }

            // If there is no zone, the flag stays set, so registration will not be retried.
            if(m_activableZone != null)
            {
                m_activableZone.UnregisterControlManager(Control);
                m_isManagerRegistered = false;
            }
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Returns the parent that implements IActivatableZone
        /// </summary>
        /// <param name="control">The control</param>
        private IActivableZone GetActivableZone(Control control)
        {
            // Recurses up the Parent chain and returns the first ancestor that is a zone with
            // navigation enabled.
            if (control == null)
                return null;

            // Dont rely on the current control: it will be tested later in this function
            if ((object)control != (object)Control)
            {
                // A zone with navigation disabled is skipped, and the search continues to its
                // parent.
                IActivableZone zone = control as IActivableZone;
                if (zone != null && zone.ZoneNavigationEnabled)
                    return zone;
            }

            // Get the parent
            if (control.Parent != null)
                return GetActivableZone(control.Parent);
            else
            {
                // Register for an handle creation
                control.HandleCreated -= new EventHandler(OnParentHandleCreated);
                control.HandleCreated += new EventHandler(OnParentHandleCreated);
                // The top of the chain is not yet placed on a form, so one-shot handlers are
                // hooked here to retry once it gets a handle or a parent. At most one pair of
                // these handlers is kept on a given control.
                control.ParentChanged -= new EventHandler(OnParentParentChanged);
                control.ParentChanged += new EventHandler(OnParentParentChanged);
            }

            return null;
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Called after the handle of a control has been created: try to register the manager
        /// </summary>
        private void OnHandleCreated(object sender, EventArgs e)
        {
            // Covers a control that was invisible when assigned, so RegisterManager was skipped in
            // the Control setter.
            if(!m_isManagerRegistered)
                RegisterManager();
        }

        /// <summary>
        /// Called when the parent's handle of a non-visible control is created.
        /// </summary>
        /// <remarks>
        /// Called when the handler has been created outside the activ zone to ensure that a late visible would not
        /// fail.
        /// </remarks>
        private void OnParentHandleCreated(object sender, EventArgs e)
        {
            (sender as Control).HandleCreated -= new EventHandler(OnParentHandleCreated);
            (sender as Control).ParentChanged -= new EventHandler(OnParentParentChanged);
            if(!m_isManagerRegistered)
                RegisterManager();
        }

        /// <summary>
        /// Called when the topmost parent of the control gets a parent itself.
        /// </summary>
        private void OnParentParentChanged(object sender, EventArgs e)
        {
            (sender as Control).ParentChanged -= new EventHandler(OnParentParentChanged);
            (sender as Control).HandleCreated -= new EventHandler(OnParentHandleCreated);
            if (!m_isManagerRegistered)
                RegisterManager();
        }

        /// <summary>
        /// Called when the parent changed: try to register the manager
        /// </summary>
        private void OnParentChanged(object sender, EventArgs e)
        {
            // The manager is unregistered from the old zone before looking up the zone of the new
            // parent chain.
            if (m_isManagerRegistered)
                UnregisterManager();

            RegisterManager();
        }
        #endregion


        #region Public functions

        public NavigationStopCriteria NavigationStopCriteria
        {
            get
            {
                return m_navigationStopCriteria;
            }
            set
            {
                m_navigationStopCriteria = value;
            }
        }
        #endregion

        public System.Windows.Forms.Control Control
        {
            get
            {
                return m_control;
            }
            set
            {
                // Assigning the same instance does nothing, so no handlers are registered twice.
                if ((object)m_control == (object)value)
                    return;

                // Unregister the old ones
                if (m_control != null)
                {
                    UnregisterControlEvents();
                    // The old control still has to be in m_control here, because UnregisterManager
                    // passes Control to the zone.
                    UnregisterManager();
                }

                m_control = value;

                // Register the news ones
                if (m_control != null)
                {
                    RegisterControlEvents();

                    // Only a visible control registers right away. Invisible ones wait for
                    // HandleCreated.
                    if (m_control.Visible)
                    {
                        RegisterManager();
                    }
                }
                else
                {
                    // When m_control is null, UnregisterManager would call
                    // UnregisterControlManager(null). It is normally already a no-op here because
                    // the flag was cleared earlier in this setter.
                    UnregisterManager();
                }

                ControlChanged();
            }
        }

        public IEditableControl EditableControl
        {
            get { return m_editableControl; }
        }

        public ISelectionPainter SelectionPainter
        {
            get { return m_selectionPainter; }
        }

        public INavigableContainer NavigableContainer
        {
            get { return m_navigableContainer; }
        }

        public IKeyListener KeyListener
        {
            get { return m_keyListener; }
        }

        public ISelectionManager SelectionManager
        {
            get { return m_selectionManager; }
        }
    }
}
