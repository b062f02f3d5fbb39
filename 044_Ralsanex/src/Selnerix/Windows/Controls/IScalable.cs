namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// Interface providing a method to scale a control.
    /// </summary>
    public interface IScalable
    {
        /// <summary>
        /// Scales a control using the specified scale factor value and tye type of scale factor.
        /// </summary>
        /// <param name="scaleFactor">The value of the scaling factor to use for adjusting the control.</param>
        /// <param name="scaleFactorType">The type of scale factor to use, absolute or relative.</param>
        void Scale(ScaleFactor scaleFactor, ScaleFactorType scaleFactorType);
    }
}
