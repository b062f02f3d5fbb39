/*
 * Abstract base holding paired horizontal and vertical double arrays that only derived classes can
 * read or replace through X and Y. The setters store the given array references, so later changes
 * to a caller's array show through.
 */
using System;

namespace Ralsanex.Seda.SignalProcessing
   {
   public abstract class DataTable
      {
      #region Fields

      private Double[] xData; //horyzontal data
      private Double[] yData; //vertical data

      #endregion Fields

      #region Methods

      protected DataTable ()
         {
         }

      #endregion Methods

      #region Properties

      protected Double[] X
         {
         get
            {
            return this.xData;
            }
         set
            {
            this.xData = value;
            }
         }

      protected Double[] Y
         {
         get
            {
            return this.yData;
            }
         set
            {
            this.yData = value;
            }
         }
      #endregion Properties
      }
   }
