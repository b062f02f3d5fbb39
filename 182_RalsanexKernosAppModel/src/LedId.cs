namespace Ralsanex.Kernos.AppModel
{
	/// <summary> Ids of the leds a platform may have; Empty is the led of <see cref="Led.Empty"/> </summary>
	public enum LedId
	{
		Empty,
		A1Alarm,
		A2Running,
		A3Injection,
		Alarm,
		History,
		PassFail
	}
}
