namespace Ralsanex.Protocol.Application.Core

{
	/// <summary>
	/// Unit kinds; None is 0 so a default value means no unit.
	/// </summary>
	public enum UnitType

	{

		None = 0,



		Shell = 1,



		Director = 2,



		ScenarioManager = 3,



		Scenario = 4,



		// The shell's selection unit (ApplicationShellInstaller) names it Local.
		Local = Shell,

		// 112's Ethernet scenario installer and availability processor name the scenario and scenario manager units so.
		Kernos = Scenario,
		Ethernet = ScenarioManager

	}

}
