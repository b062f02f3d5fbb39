 #region - Using -


 #endregion

 namespace Ralsanex.Umm.FasTest
 {
     /// <summary>
     /// Static container class of all power value ids used by FasTest.
     /// </summary>
     public sealed class FasTestIds
     {
         /// <summary>
         /// These ids are the keys used by the measure-data indexer and the ComputedValue
         /// functions; changing one breaks the lookups.
         /// </summary>
         public const string EmittedPowerId = "FasTestEmittedPower";
         public const string ReceivedPowerId = "FasTestReceivedPower";
         public const string OffsetId = "FasTestOffset";
         public const string InsertionLossId = "FasTestInsertionLoss";
         public const string ReferenceId = "FasTestReference";

         // not instantiable.
         private FasTestIds() { }
     }
 }
