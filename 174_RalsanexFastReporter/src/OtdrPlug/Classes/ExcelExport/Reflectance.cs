/*
 * Names the reflectance columns for connectors A and B, each in both directions.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum Reflectance
	{
		OtdrConnectorFiberId,
		OtdrConnectorWavelength,
		OtdrAConnectorAB,
		OtdrAConnectorBA,
		OtdrBConnectorAB,
		OtdrBConnectorBA
	}
}
