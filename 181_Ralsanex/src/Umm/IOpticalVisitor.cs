namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines an optical visitor.
   /// </summary>
   public interface IOpticalVisitor
   {
      /// <summary>
      /// Gets the type of the optical visitor.
      /// </summary>
      OpticalVisitorType OpticalVisitorType { get; }

      /// <summary>
      /// Visits the specified obj.
      /// </summary>
      /// <param name="pObj">The obj.</param>
      void Visit(IOpticalFile pObj);

      /// <summary>
      /// Visits the specified obj.
      /// </summary>
      /// <param name="pObj">The obj.</param>
      void Visit(IMeasure pObj);

      /// <summary>
      /// Visits the specified obj.
      /// </summary>
      /// <param name="pObj">The obj.</param>
      void Visit(IMeasureData pObj);

      /// <summary>
      /// Visits the specified obj.
      /// </summary>
      /// <param name="pObj">The obj.</param>
      void Visit(ICableInformation pObj);

      /// <summary>
      /// Visits the specified obj.
      /// </summary>
      /// <param name="pObj">The obj.</param>
      void Visit(IJobInformation pObj);

      /// <summary>
      /// Visits the specified obj.
      /// </summary>
      /// <param name="pObj">The obj.</param>
      void Visit(IFiberInformation pObj);

      /// <summary>
      /// Visits the specified obj.
      /// </summary>
      /// <param name="pObj">The obj.</param>
      void Visit(IUnitInformation pObj);

      /// <summary>
      /// Visits the specified obj.
      /// </summary>
      /// <param name="pObj">The obj.</param>
      void Visit(IUnitOperator pObj);

      /// <summary>
      /// Visits the specified obj.
      /// </summary>
      /// <param name="pObj">The obj.</param>
      void Visit(IThresholdGroup pObj);
   }
}
