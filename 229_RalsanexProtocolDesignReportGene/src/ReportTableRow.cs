using System;
using System.Xml;
namespace Ralsanex.Protocol.Design.ReportGenerator
{
   /// <summary>
   /// This class represents a table row.
   /// </summary>
   public class ReportTableRow : ReportComposite
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="numberOfColumns">The number of columns (defines the number of row items to create).</param>
      public ReportTableRow(int numberOfColumns):base("ROW")
      {
         // Every column gets a default item up front, so each index from 0 to numberOfColumns-1
         // exists afterwards; zero or a negative count leaves the row empty.
         for(int i=0;i<numberOfColumns;i++)
         {
            this.AddComponent(new ReportTableRowItem());
         }
      }

      /// <summary>
      /// Get/Set the item (column) specified.
      /// </summary>
      /// <param name="index">The item (column) index (begin at 0).</param>
      /// <returns>The row item (column).</returns>
      public ReportTableRowItem this[int index]
      {
         get
         {
            // Only indices created by the constructor are valid, so a column can be read or
            // replaced but never added.
            if(m_componentList.ContainsKey(index))
            {
               return (ReportTableRowItem)m_componentList[index];
            }
            else
            {
               ReportGenerationException error = new ReportGenerationException("ReportTableRow","The item (column) index specified is out of bounds.");
               throw error;
            }
         }
         set
         {
            if(m_componentList.ContainsKey(index))
            {
               // Replaces the column in place, so the number of columns never changes.
               m_componentList[index] = value;
            }
            else
            {
               ReportGenerationException error = new ReportGenerationException("ReportTableRow","The item (column) index specified is out of bounds. The number of items (columns) per row cannot be changed once a ReportTableRow is created.");
               throw error;
            }
         }
      }

      /// <summary>
      /// Get the number of columns in the row.
      /// Each column represent a ReportTableRowItem.
      /// </summary>
      public int Count
      {
         get
         {
            return m_componentList.Count;
         }
      }






      /// <summary>
      /// Set the specified row items (columns).
      /// </summary>
      /// <param name="rowItems">An array of string items (columns).</param>
      public void SetRow(params string[] rowItems)
      {
         // Fewer values than columns is allowed: only the leading columns change and the rest keep
         // their current items.
         if(rowItems.Length <= m_componentList.Count)
         {
            for(int rowIndex=0;rowIndex<rowItems.Length;rowIndex++)
            {
               // Each value goes through ReportTableRowItem, so an empty string shows as the "---"
               // placeholder.
               this[rowIndex]=new ReportTableRowItem(rowItems[rowIndex]);
            }
         }
         else
         {
            ReportGenerationException error = new ReportGenerationException("ReportTableRow","The number row item values provided exceed the number of row items (columns) defined for this table row.");
            throw error;
         }
      }

      /// <summary>
      /// Generate the output node from the input node.
      /// </summary>
      /// <param name="inputData">The input data.</param>
      /// <param name="outputDocument">The output document (xml, ...).</param>
      public override void GenerateOutputNode(XmlDocument inputData,XmlDocument outputDocument)
      {
         base.GenerateOutputNode(inputData,outputDocument);
      }
   }
}
