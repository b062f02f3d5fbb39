namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// Summary description for ReportTitle.
	/// </summary>
	public class ReportTitle : ReportComponentText
	{
      /// <summary>
      /// Default constructor ("---" is used as the title).
      /// </summary>
      public ReportTitle():base("TITLE","---")
      {
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="text">The table title.</param>
      public ReportTitle(string text):base("TITLE",text)
      {
      }
   }
}
