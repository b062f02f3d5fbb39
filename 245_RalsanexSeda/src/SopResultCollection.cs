/*
 * Ordered list of SopResult items that can deep-copy itself by cloning each element in turn.
 */
namespace Ralsanex.Seda
{
   using System.Collections.Generic;
   using System.Collections.ObjectModel;

   [System.Serializable()]
   public class SopResultCollection : Collection<SopResult>, System.ICloneable
   {
      public SopResultCollection()
      { }

      /// <summary>
      /// Collection&lt;T&gt;(IList&lt;T&gt;) wraps the given list rather than copying it, so later
      /// changes to either are seen by both.
      /// </summary>
      public SopResultCollection(IList<SopResult> list)
       : base(list)
      { }

      #region ICloneable Members

      public virtual System.Object Clone()
      {
         SopResultCollection sopResultCollection = new SopResultCollection();

         foreach (SopResult sopResult in Items)
         {
            // Null entries stay null at the same position, so the clone keeps the count and order.
            if (sopResult != null)
            {
               sopResultCollection.Add((SopResult)sopResult.Clone());
            }
            else
            {
               sopResultCollection.Add(sopResult);
            }
         }
         return sopResultCollection;
      }

      #endregion
   }
}
