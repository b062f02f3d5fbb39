/*
 * Enumerates the visitor kinds the factory can be asked for; Unknown is zero.
 */
namespace Ralsanex.Umm
{
	internal enum OpticalVisitorType
	{
		Unknown,
		Report,
		Validator,
		Merger,
	}
}
