namespace Ralsanex.Umm
{
    /// <summary>
    /// Optical element.
    /// </summary>
    internal interface IOpticalElement
    {
        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="pVisitor">The visitor to accept.</param>
        void Accept(IOpticalVisitor pVisitor);
    }
}
