 using Ralsanex.Umm.Orl;

 namespace Ralsanex.Umm.FasTest
 {
     /// <summary>
     /// An ORL measure taken by a FasTest, whose measure data are IFasTestMeasureData.
     /// </summary>
     public interface IFasTestMeasure : IOrlMeasure
     {
     }
 }
