namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Help topic names of the SUI's own popups.
	/// </summary>
	public class HelpTopicIdFactory : HelpTopicIdFactoryBase
	{
		public const string POPUP_PANEL_CONFIGURATION = "POPUP_PANEL_CONFIGURATION";
	}
}
