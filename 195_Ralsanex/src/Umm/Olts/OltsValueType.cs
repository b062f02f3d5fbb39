/*
 * Enumerates the kinds of value a threshold applies to; Other is the zero default.
 */
namespace Ralsanex.Umm.Olts
{
	internal enum OltsValueType
	{
		Other,
		AbsolutePower,
		ReferencedPower,
		Loss,
		LossPerLength,
	}
}
