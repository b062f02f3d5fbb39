using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// StatusStrip whose background paint tolerates GDI+ ExternalException by tracing it instead of
    /// crashing the paint cycle.
    /// </summary>
    class XStatusStrip : StatusStrip
    {
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                base.OnPaintBackground(e);
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                System.Diagnostics.Trace.WriteLine("Exception caught in status strip paint background");
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        // Needed to roll our own scaleling code because StatusStrip does not implmenet IScalable
        private ScaleFactor m_scaleFactor = new ScaleFactor();


        /// <summary>
        /// The accumulated absolute scale is tracked because StatusStrip does not propagate scaling
        /// to its items. Item fonts follow the strip font before scaling. For example, relative
        /// factors of 1.5 and then 2 give an absolute scale of 3.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            m_scaleFactor = m_scaleFactor.FromRelative(factor, specified);
            foreach (ToolStripItem i in Items)
            {
                i.Font = this.Font;
                IScalable iScalableItem = i as IScalable;
                if (iScalableItem != null)
                {
                    // IMPORTANT: we actually pass absolute scaling i.e. we don't care if we pass direct or relative scaling.  
                    // Actually relative scaling is garbled in display if we pass relative scaling.  I have no idea why because
                    // 1) scaling is kind of a hack to begin with
                    // 2) I don't understand the geometry of the toolstrip controls well enough.
                    iScalableItem.Scale(m_scaleFactor, ScaleFactorType.FromAbsoluteValue);
                }
            }
            // Base scaling runs last, after the items have already been resized.
            base.ScaleControl(factor, specified);
        }
    }
}
