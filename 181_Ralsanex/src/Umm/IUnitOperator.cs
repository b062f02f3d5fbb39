namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines unit operator.
   /// </summary>
   public interface IUnitOperator : IOpticalElement
   {
      /// <summary>
      /// Gets or sets the location.
      /// </summary>
      string Location { get; set; }

      /// <summary>
      /// Gets or sets the operator.
      /// </summary>
      string Operator { get; set; }

      /// <summary>
      /// Gets the unit information.
      /// </summary>
      IUnitInformation UnitInformation { get; }

      /// <summary>
      /// Gets a value indicating whether to close to the CO.
      /// </summary>
      /// <value><c>true</c> if closer to the CO; otherwise, <c>false</c>.</value>
      bool CloserToCO { get; }
   }
}
