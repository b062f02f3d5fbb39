namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represents an AVS control ID
    /// </summary>
    public interface IAvsControlID
    {
        /// <summary>
        /// Gets the current control ID value 
        /// </summary>
        string ID
        {
            // The text by which the control is identified.
            get;
        }
    }
}
