/*
 * Unit kinds used by the selection model; None is 0, so default(UnitType) is None.
 */
namespace Ralsanex.Protocol.Application.Core

{
	public enum UnitType

	{

		None = 0,



		Shell = 1,



		Director = 2,



		ScenarioManager = 3,



		Scenario = 4

	}

}
