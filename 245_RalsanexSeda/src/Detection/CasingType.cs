namespace Ralsanex.Seda.Detection
{
	/// <summary>
	/// Casing codes of the CD/PMD module EEPROM (casing byte), as ModuleManifest writes and reads
	/// them; codes it does not list are stored as the ModuleCasing value itself.
	/// </summary>
	internal enum CasingType : byte
	{
		Si = 0,
		MIUCas1 = 1,
		MIUCas2 = 2,
		MIUCas3 = 3,
		CoronaSeda = 4,
		OSICAS1FullSize = 5,
		OSICAS1 = 6
	}
}
