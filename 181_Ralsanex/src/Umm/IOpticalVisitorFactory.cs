using System;

namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines an optical visitor factory.
   /// </summary>
   public interface IOpticalVisitorFactory
   {
      /// <summary>
      /// Creates the visitor.
      /// </summary>
      /// <param name="pOpticalVisitorType">Type of the optical visitor.</param>
      /// <returns></returns>
      IOpticalVisitor CreateVisitor(OpticalVisitorType pOpticalVisitorType);
   }
}
