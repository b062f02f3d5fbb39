namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
   /// This component allow to set a booleen as check box value in a ReportTableRow.
   /// </summary>
	public class ReportTableRowCheckBoxItem : ReportTableRowItem
	{
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="isChecked">A bool specifying the check state.</param>
      public ReportTableRowCheckBoxItem(bool isChecked)
      {
         // The base default constructor first sets "---", which this call then replaces.
         SetcheckBox(isChecked);
      }

      /// <summary>
      /// Instantiate the check box.
      /// </summary>
      /// <param name="isChecked">A bool specifying the check state.</param>
      public void SetcheckBox(bool isChecked)
      {
         // Only two labels exist, so the cell never keeps the "---" placeholder.
         if(isChecked)
            Text="Enable";
         else
            Text="Disable";
      }
	}
}
