namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Enumeration with all the border number for the ButtonBorderStyle.
    /// </summary>
    public enum ButtonBorderStyle : int
    {
    #region Member's Declation
        /// <summary>
        /// Normal style of border.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// A solid border with one line.
        /// </summary>
        Solid = 1,
        /// <summary>
        /// A solid border with two lines.
        /// </summary>
        SolidDouble = 2
    #endregion
    }
}
