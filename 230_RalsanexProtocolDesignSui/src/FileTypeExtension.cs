namespace Ralsanex.Protocol.Design.Sui
{
    /// <summary>
    /// File extensions used in the Test folder for save and open processing
    /// </summary>
    public enum FileTypeExtension
    {
        /// <summary>
        /// The member names double as the extension text, so renaming one changes the extension it
        /// stands for.
        /// </summary>
        html    = 0,
        csv     = 1,
        pdf     = 2,
        txt     = 3,
        cfg     = 4
    }
}
