namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// A fixed separator character of a NonEditableCharGroup; like every BaseChar it is never
    /// added to nor deleted, only stepped over.
    /// </summary>
    internal class NonEditableChar : BaseChar
    {
        public NonEditableChar(char nonEditableChar)
            : base(nonEditableChar, true)
        {
        }
    }
}
