 using Ralsanex.Umm.Olts;

 namespace Ralsanex.Umm.Orl
 {
     /// <summary>
     /// An OLTS measure whose measure data are ORL values (IOrlMeasureData).
     /// </summary>
     public interface IOrlMeasure : IOltsMeasure
     {
     }
 }
