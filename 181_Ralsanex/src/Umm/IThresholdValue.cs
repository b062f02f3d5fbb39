namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines a threshold value.
   /// </summary>
   public interface IThresholdValue
   {
      /// <summary>
      /// Gets the threshold identification.
      /// </summary>
      string Id { get; }

      /// <summary>
      /// Gets or sets a value indicating whether this <see cref="IThresholdValue"/> is applicable.
      /// </summary>
      /// <value><c>true</c> if applicable; otherwise, <c>false</c>.</value>
      bool Applicable { get; set; }

      /// <summary>
      /// Gets or sets the warning.
      /// </summary>
      /// <value>The warning.</value>
      double Warning { get; set; }

      /// <summary>
      /// Gets or sets the fail.
      /// </summary>
      /// <value>The fail.</value>
      double Fail { get; set; }
   }
}
