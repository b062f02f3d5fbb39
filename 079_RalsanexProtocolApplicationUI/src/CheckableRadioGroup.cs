using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// This class groups IRadioButtons together to simulate a traditional RadioButton group
    /// The normal RadioButton class does not give user control over which Button is selected by
    /// default.  This clas is intended to be used with a CheckBox or RadioButton. 
    /// </summary>
    [DesignerCategory("Controls")]
    public class CheckableRadioGroup : Component
    {
        private readonly List<ICheckableControl> m_controls;
        private ICheckableControl m_currentlySelectedControl;

        /// <summary>
        /// Initializes a new instance of the CheckableRadioGroup class.
        /// </summary>
        public CheckableRadioGroup()
        {
            m_controls = new List<ICheckableControl>();
        }

        /// <summary>
        /// Sets the controls.
        /// </summary>
        /// <param name="controls">The controls.</param>
        public void SetControls(List<ICheckableControl> controls)
        {
            // Previous controls are unsubscribed first, so a control passed again is not wired
            // twice. The current selection is reset as well.
            ClearControls();
            m_currentlySelectedControl = null;
            foreach (ICheckableControl control in controls)
            {
                m_controls.Add(control);
                control.CheckedChanged += control_CheckedChanged;
                // The first control found checked becomes the selection, and every later one is
                // forced off. This keeps at most one checked control.
                if (m_currentlySelectedControl == null &&
                    control.Checked)
                {
                    m_currentlySelectedControl = control;
                }
                else
                {
                    // This runs after subscribing, so unchecking an already-checked control raises
                    // CheckedChanged here.
                    control.Checked = false;
                }
            }
        }
        /// <summary>
        /// Clears the controls.
        /// </summary>
        public void ClearControls()
        {
            foreach (ICheckableControl control in m_controls)
            {
                control.CheckedChanged -= control_CheckedChanged;
            }
            m_controls.Clear();
        }

        /// <summary>
        /// Only allow one to be set..others get sets to false
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void control_CheckedChanged(object sender, EventArgs e)
        {
            ICheckableControl sentControl = sender as ICheckableControl;
            if (sentControl != null && sentControl.Checked)
            {
                if (m_currentlySelectedControl != null && m_currentlySelectedControl != sentControl)
                {
                    // The handler is detached while the previous control is unchecked. Otherwise
                    // setting Checked to false would re-enter this handler and raise the group
                    // event a second time.
                    m_currentlySelectedControl.CheckedChanged -= control_CheckedChanged;
                    m_currentlySelectedControl.Checked = false;
                    m_currentlySelectedControl.CheckedChanged += control_CheckedChanged;
                }
                // Unchecking the selected control leaves it recorded as the selection. Only
                // checking another control replaces it.
                m_currentlySelectedControl = sentControl;
            }

            // We will have counted a 'checked changed' because one could be 
            // set to false prior to this event being wired up -- don't have 
            // a way to auto hook up on setting... 
            if (CheckedChanged != null)
            {
                // This is raised for every change, both checks and unchecks, with the group as
                // sender.
                CheckedChanged(this, e);
            }
        }

        /// <summary>
        /// Selecteds the item.
        /// </summary>
        /// <returns>The selected item.</returns>
        public ICheckableControl SelectedItem()
        {
            return m_currentlySelectedControl;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CheckableRadioGroup"/> is checked.
        /// </summary>
        /// <value><c>true</c> if checked; otherwise, <c>false</c>.</value>
        private bool Checked { get; set; }

        /// <summary>
        /// Raised when the checked state is changed
        /// </summary>
        public event EventHandler CheckedChanged;

    }   
}
