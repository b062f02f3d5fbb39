namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Defines the needed constant for the 8100 Reports.
	/// </summary>
	public class ReportDefinitions
	{
        /// <summary>
        /// Define undefined value for this instrument.
        /// </summary>
        public const string UNDEFINED = "";
	}
}
