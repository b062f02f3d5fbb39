using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Radio button seen by automation under the ID given through ControlID. It raises CheckedChangedCommitted
    /// only when a mouse click checks it; AvsRegistrationName is the name automation registers it under.
    /// </summary>
    [ToolboxItem(true)]
    public class XRadioButton : RadioButton, IAvsControl
    {
        private AvsControlID m_avsControlID;

        public event EventHandler CheckedChangedCommitted;

        public string AvsRegistrationName { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAvsControlID ControlID
        {
            get { return m_avsControlID; }
            // The cast throws InvalidCastException for another IAvsControlID type.
            set { m_avsControlID = (AvsControlID)value; }
        }

        public void Flash()
        {
            throw new NotSupportedException();
        }

        protected override void OnClick(EventArgs e)
        {
            bool wasChecked = Checked;
            base.OnClick(e);
            if (!wasChecked && Checked && CheckedChangedCommitted != null)
            {
                CheckedChangedCommitted(this, EventArgs.Empty);
            }
        }
    }
}
