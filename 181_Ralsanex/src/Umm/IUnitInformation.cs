namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines unit information.
   /// </summary>
   public interface IUnitInformation : IOpticalElement
   {
      /// <summary>
      /// Gets or sets the name of the unit model.
      /// </summary>
      string ModelName { get; set; }

      /// <summary>
      /// Gets or sets the unit serial number.
      /// </summary>
      string SerialNumber { get; set; }

      /// <summary>
      /// Gets the unit operator.
      /// </summary>
      IUnitOperator UnitOperator { get; }

      /// <summary>
      /// Gets a value indicating whether [unit A].
      /// </summary>
      /// <value><c>true</c> if [unit A]; otherwise, <c>false</c>.</value>
      bool UnitA { get; }
   }
}
