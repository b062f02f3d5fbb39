 using Ralsanex.Umm.Olts;
 using Ralsanex.Umm.PM;

 namespace Ralsanex.Umm.Orl
 {
     /// <summary>
     /// Measure data with ORL values. The FasTest data declares its own Reference, so
     /// FasTestMeasureData implements that one explicitly.
     /// </summary>
     public interface IOrlMeasureData : IOltsMeasureData
     {
         /// <summary>
         /// Gets the parasitic power value.
         /// </summary>
         IPowerValue ParasiticPower { get; }

         /// <summary>
         /// Gets the reflect power value.
         /// </summary>
         IPowerValue ReflectPower { get; }

         /// <summary>
         /// Gets the emitted power value.
         /// </summary>
         IPowerValue EmittedPower { get; }

         /// <summary>
         /// Gets the reference value.
         /// </summary>
         IPowerValue Reference { get; }

         /// <summary>
         /// Gets the ORL value.
         /// </summary>
         IPowerValue Orl { get; }

         /// <summary>
         /// Gets the sensitivity value.
         /// </summary>
         IPowerValue Sensitivity { get; }
     }
 }
