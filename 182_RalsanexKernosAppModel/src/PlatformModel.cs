namespace Ralsanex.Kernos.AppModel
{
	/// <summary>
	/// Platform models, as PlatformModelExtensions names them.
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
		Ftb1600v2
	}
}
