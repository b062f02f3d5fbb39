namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
   /// This component allow to set a value in a ReportTableRow.
	/// </summary>
	public class ReportTableRowItem : ReportComponentText
   {
      /// <summary>
      /// Default constructor.
      /// </summary>
      public ReportTableRowItem():base("ITEM","---")
      {
      }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="text">The item text.</param>
      public ReportTableRowItem(string text):base("ITEM",text)
      {
         // An empty string shows the same placeholder as the default constructor.
         if(text=="")
            Text = "---";
      }
   }
}
