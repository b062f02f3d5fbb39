/*
 * Defines a visitable operator record that is linked back to its unit record.
 */
namespace Ralsanex.Umm
{
	internal interface IUnitOperator : IOpticalElement
	{
		string Location { get; set; }
		string Operator { get; set; }
		IUnitInformation UnitInformation { get; }
		bool CloserToCO { get; }
	}
}
