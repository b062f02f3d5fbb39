namespace Ralsanex.Kernos.Windows.Controls
{
    public enum NavigationStopCriteria
    {
        UseTabStop,
        Always,
        Never,
        /// <summary>
        /// A navigation stop whatever its TabStop says, like Always.
        /// </summary>
        RightStop
    }
}
