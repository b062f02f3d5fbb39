namespace Ralsanex.Umm.Olts
{
   /// <summary>
   /// Defines the power value.
   /// </summary>
   public interface IPowerValue
   {
      /// <summary>
      /// Gets Uid of the power value
      /// </summary>
      string Id { get; }

      /// <summary>
      /// Gets the display factor.
      /// </summary>
      double DisplayFactor { get; }

      /// <summary>
      /// Gets the absolute value.
      /// </summary>
      double Value { get; }

      /// <summary>
      /// Value after correction, shown separately from the raw absolute Value.
      /// </summary>
      double CorrectedValue { get; }

      /// <summary>
      /// Gets a value indicating whether this <see cref="IPowerValue"/> is persisted.
      /// </summary>
      /// <value><c>true</c> if persisted; otherwise, <c>false</c>.</value>
      bool Persisted { get; }

      /// <summary>
      /// Gets the power unit.
      /// </summary>
      PowerUnit PowerUnit { get; }

      /// <summary>
      /// Gets the measure data.
      /// </summary>
      IOltsMeasureData MeasureData { get; }

      /// <summary>
      /// Gets resolution of power value in given unit
      /// </summary>
      /// <param name="pUnit"></param>
      /// <returns></returns>
      decimal GetResolution(PowerUnit pUnit);
   }
}
