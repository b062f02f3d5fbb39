namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Label border's style
    /// </summary>
    public enum LabelBorderStyle
    {
        /// <summary>
        /// Shows a normal border around the label
        /// </summary>
        Normal,
       
        /// <summary>
        /// Shows a solid border around the label
        /// </summary>
        Solid,
        
        /// <summary>
        /// Shows a double solid border around the label
        /// </summary>
        SolidDouble
    }
}
