/*
 * Navigation and edit handler for a radio button. Each constructor passes the object itself as the
 * first argument of SetManagers and sets NavigationStopCriteria to Always. The edit-mode keys
 * become a space press and release sent to the managed Control through Mouse, and EndEditMode is
 * raised on key up.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Kernos.Windows.Controls
{
    public class RadioButtonKeypadManager : NavigableControl, IEditableControl
    {
        private IContainer components;

        #region Constructors
        
        public RadioButtonKeypadManager()
        {
            InitializeComponent();
            SetManagers(this, null, null, null);
            NavigationStopCriteria = NavigationStopCriteria.Always;
        }

        public RadioButtonKeypadManager(IContainer container)
        {
            // Joins the container before initialisation, so the container disposes it together
            // with its other components.
            container.Add(this);
            InitializeComponent();
            SetManagers(this, null, null, null);
            NavigationStopCriteria = NavigationStopCriteria.Always;
        }

        public RadioButtonKeypadManager(System.Windows.Forms.Control control)
            : base(control)
        {
            InitializeComponent();
            SetManagers(this, null, null, null);
            NavigationStopCriteria = NavigationStopCriteria.Always;
        }

        #endregion

        #region IEditableControl Members

        public void CancelEdition()
        {
        }
    
        public bool EnterEditModeOnKeyDown()
        {
            // Key down only presses space and returns true; the release and the EndEditMode event
            // come in EnterEditModeOnKeyUp.
            Mouse.SendSpaceKeyDown(Control);

            return true;
        }

        public bool EnterEditModeOnKeyUp()
        {
            // Releases the space pressed on key down, then raises EndEditMode; unlike key down,
            // this method returns false.
            Mouse.SendSpaceKeyUp(Control);
            OnEndEditMode();
            return false;
        }

        public void SetEditionObserver(IEditionObserver editionObserver)
        {
            //not used
        }

        #endregion

        public event EventHandler EndEditMode;
        protected void OnEndEditMode()
        {
            if (EndEditMode != null)
            {
                EndEditMode(this, EventArgs.Empty);
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
