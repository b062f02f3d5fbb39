 #region - Using -


 using Ralsanex.Umm.FasTest;
 using Ralsanex.Umm.Olts;

 #endregion

 namespace Ralsanex.Umm.FasTest
 {
     public interface IFasTestMeasureData : IOltsMeasureData, IDuplexMeasureDataExtension
     {
         /// <summary>
         /// Gets the MeasureDirection.
         /// </summary>
         MeasureDirection Direction { get; }

         /// <summary>
         /// Gets the emitted power value.
         /// </summary>
         IPowerValue Emitted { get; }

         /// <summary>
         /// Gets the received the power value.
         /// </summary>
         IPowerValue Received { get; }

         /// <summary>
         /// Gets the offset value.
         /// </summary>
         IPowerValue Offset { get; }

         /// <summary>
         /// Gets the insertion loss value.
         /// </summary>
         IPowerValue InsertionLoss { get; }

         /// <summary>
         /// Gets the reference value.
         /// </summary>
         IPowerValue Reference { get; }

         /// <summary>
         /// Reports whether loss data is present; it is stored as a flag and is not derived from
         /// the power values.
         /// </summary>
         bool HasLossData { get; }
 
         /// <summary>
         /// Reports whether ORL data is present; it is stored as a flag and is not derived from the
         /// power values.
         /// </summary>
         bool HasOrlData { get; }
     }
 }
