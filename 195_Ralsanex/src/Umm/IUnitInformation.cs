/*
 * Defines a visitable instrument record that is linked to its operator record.
 */
namespace Ralsanex.Umm
{
	internal interface IUnitInformation : IOpticalElement
	{
		string ModelName { get; set; }
		string SerialNumber { get; set; }
		IUnitOperator UnitOperator { get; }
		bool UnitA { get; }
	}
}
