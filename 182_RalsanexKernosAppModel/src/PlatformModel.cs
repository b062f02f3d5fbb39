namespace Ralsanex.Kernos.AppModel
{
	/// <summary>
	/// Platform models, as PlatformModelExtensions names them. Platform.FromHardwareModel spells the
	/// v2 models in lower case; those spellings stand for the same models.
	/// </summary>
	public enum PlatformModel
	{
		Pc,
		Ftb500,
		Ftb1,
		Max700,
		Ftb200V2,
		Ov1000V2,
		Ftb2,
		Ftb2Pro,
		Ftb4,
		Ftb4Pro,
		Ftb1V2,
		Ftb1V2Pro,
		Ltb1,
		Ltb8,
		Mts5000,
		Ftb400v2,
		Ftb800v2,
		Ftb1600v2,
		Ftb200v2 = Ftb200V2,
		Ftb1v2 = Ftb1V2,
		Ftb1v2Pro = Ftb1V2Pro
	}
}
