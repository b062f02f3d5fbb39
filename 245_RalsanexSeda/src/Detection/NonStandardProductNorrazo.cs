namespace Ralsanex.Seda.Detection
{
	/// <summary>
	/// Non-standard product numbers (NSPN) of the modules built for Norrazo, which ModuleManifest
	/// names after them.
	/// </summary>
	internal enum NonStandardProductNorrazo
	{
		ST41 = 788,
		ST37 = 863,
		SD45 = 865,
		SD40 = 1054
	}
}
