namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Command ids of the optical connector threshold injection; the threshold value command
	/// follows as 201.
	/// </summary>
	public enum DbCommandID : uint
	{
		SetActiveThresholdUnit = 200
	}
}
