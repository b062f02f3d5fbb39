namespace Ralsanex.Kernos.IO.IECBus
{
	/// <summary>
	/// Connector of a source, as the module EEPROM flags give it (see ModuleManifest).
	/// </summary>
	public enum ConnectorType
	{
		NotSpecified = 0,
		FC_PC = 1,
		FC_APC = 2,
		UCC,
		DIN_INT,
		DIN_PC,
		DIN_APC,
		SC_APC,
		Unknown,
	}
}
