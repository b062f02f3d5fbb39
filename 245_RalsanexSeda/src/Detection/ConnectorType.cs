namespace Ralsanex.Seda.Detection
{
	/// <summary>
	/// The output connector of a CD/PMD laser, stored in the two low bits of its connector byte in
	/// the module EEPROM (ModuleManifest), so members keep their numbers.
	/// </summary>
	public enum ConnectorType
	{
		SCUPC = 0,
		SCUPC45 = 1
	}
}
