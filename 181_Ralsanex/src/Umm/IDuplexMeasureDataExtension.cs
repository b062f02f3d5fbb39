namespace Ralsanex.Umm
{
   /// <summary>
   /// None is the default zero value; the last two members give a direction between a central
   /// office and premises rather than between two units.
   /// </summary>
   public enum MeasureDirection
   {
      /// <summary>
      /// NoDirection
      /// </summary>
      None,
      /// <summary>
      /// Measured from ClientA to ClientB
      /// </summary>
      AtoB,
      /// <summary>
      /// Measured from ClientB to ClientA.
      /// </summary>
      BtoA,
      /// <summary>
      /// This direction and the next one name the link ends as central office and premises, not as
      /// clients A and B.
      /// </summary>
      COtoPremises,
      PremisesToCO,
      /// <summary>
      /// Measured in both directions.
      /// </summary>
      BOTH,
      // The directions the OLTS plug-in's statistics (153) tell apart: both legs of a bidirectional measure in
      // either order, the near and far ends of a FasTest (once or repeated), simplex and duplex measures.
      AToBandBToA = 6, BToAandAToB, NEAR, NEAR_REPEATED, FAR, FAR_REPEATED, Simplex, Simplex2, Duplex, Duplex2
   }

   /// <summary>
   /// Optional extension for measure data taken on a duplex port; the direction is set by the
   /// implementer and is read-only here.
   /// </summary>
   public interface IDuplexMeasureDataExtension
   {
      /// <summary>
      /// When the port is in duplex mode, the Direction provides information about the tested direction.
      /// </summary>
      MeasureDirection Direction { get; }
   }
}
