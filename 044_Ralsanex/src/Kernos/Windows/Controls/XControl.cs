using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary> Represents a control that is able to automatically scale relatively according to the last applied 
    /// scale factor and to keep tracks of his own scale factor </summary>
    public class XControl : Control
    {
        /// <summary> Current scale factor applied on the control </summary>
        private ScaleFactor m_scaleFactor = new ScaleFactor(new SizeF(1f, 1f));

        /// <summary> Gets the current scale factor of the control </summary>
        public ScaleFactor ScaleFactor
        {
            get { return m_scaleFactor; }
        }

        /// <summary> Ctor </summary>
        protected XControl()
        {
        }

        /// <summary> Scale the control according to the new scale factor </summary>
        protected sealed override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // The relative factor is folded into the stored value before scaling. Overrides must
            // use OnScaleControl, because this method is sealed.
            m_scaleFactor = ScaleFactor.FromRelative(factor, specified);

            OnScaleControl(factor, specified);
        }

        protected virtual void OnScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
        }
    }
}
