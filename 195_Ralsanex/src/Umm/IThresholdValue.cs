/*
 * Defines one threshold with warning and fail limits and an applicability flag.
 */
namespace Ralsanex.Umm
{
	internal interface IThresholdValue
	{
		string Id { get; }
		bool Applicable { get; set; }
		double Warning { get; set; }
		double Fail { get; set; }
	}
}
