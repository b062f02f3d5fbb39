using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Label seen by automation under the ID given through ControlID.
    /// </summary>
    [ToolboxItem(true)]
    public class XLabel : Label, IAvsLabel, ISupportInitialize
    {
        private AvsControlID m_avsControlID;

        /// <summary>
        /// Name under which automation registers the label.
        /// </summary>
        public string AvsRegistrationName { get; set; }

        /// <summary>
        /// Keeps the label out of automation registration, as XCheckGroupBox.AvsExcluded.
        /// </summary>
        [DefaultValue(false)]
        public bool AvsExcluded { get; set; }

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

        // Designers bracket the control's initialisation with these; it needs nothing done at either end.
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
