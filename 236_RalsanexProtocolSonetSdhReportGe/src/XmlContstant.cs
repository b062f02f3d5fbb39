namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Declared nowhere; the node names the queries append to a path of the instrument data model (the value
	/// node under a member, as QueryBaseObject's VALUE).
	/// </summary>
	public class XmlContstant
	{
		public const string VALUE = "/Value";
	}
}
