namespace Ralsanex.Umm.Standard
{
   /// <summary>
   /// Defines a threshold standard.
   /// </summary>
   public interface IThresholdStandard
   {
      /// <summary>
      /// Gets the patch and play threshold group.
      /// </summary>
      IThresholdGroup Pnp { get; }

      /// <summary>
      /// Gets the network threshold group.
      /// </summary>
      IThresholdGroup Network { get; }

      /// <summary>
      /// Gets the cabling threshold group.
      /// </summary>
      IThresholdGroup Cabling { get; }
   }
}
