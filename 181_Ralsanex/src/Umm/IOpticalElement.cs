namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines an optical element.
   /// </summary>
   public interface IOpticalElement
   {
      /// <summary>
      /// Accepts the specified visitor.
      /// </summary>
      /// <param name="pVisitor">The visitor.</param>
      void Accept(IOpticalVisitor pVisitor);
   }
}
