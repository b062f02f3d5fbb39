/*
 * Ordered list of Trace items that deep-copies itself, and whose text form shows the count and the
 * first trace.
 */
namespace Ralsanex.Seda
{
   using System.Collections.Generic;
   using System.Collections.ObjectModel;

   [System.Serializable()]
   public class TraceCollection : Collection<Trace>, System.ICloneable
   {
      public TraceCollection()
      { }

      public TraceCollection(IList<Trace> list)
       : base(list)
      { }

      #region ICloneable Members

      public virtual System.Object Clone()
      {
         TraceCollection traces = new TraceCollection();

         foreach (Trace trace in Items)
         {
            if (trace != null)
            {
               // Each Trace.Clone gives its own sample arrays, so the collection copy shares no
               // samples with the source.
               traces.Add((Trace)trace.Clone());
            }
            else
            {
               traces.Add(trace);
            }
         }
         return traces;
      }
      #endregion

      #region Methods extended

      public override string ToString()
      {
         // A null argument is formatted as empty text, so an empty collection prints
         // "MultiPulseAcquisition Count = 0 [0]->"; otherwise the first trace's ToString follows
         // the arrow.
         return string.Format("MultiPulseAcquisition Count = {0} [0]->{1}",
                              this.Count, this.Count > 0 ? this[0] : null);
      }

      #endregion
   }
}
