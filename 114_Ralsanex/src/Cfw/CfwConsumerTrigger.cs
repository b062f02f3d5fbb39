namespace Ralsanex.Cfw
{
	/// <summary>
	/// When a symbol consumer is notified.
	/// </summary>
	public enum CfwConsumerTrigger
	{
		AllSymbolSet,
		OneSymbolSet,
		FirstSymbolContainerAllSet
	}
}
